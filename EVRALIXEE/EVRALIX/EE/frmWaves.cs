/*
 * Edits a hydrodynamic model's wave settings in a Windows Forms dialog. SetControls copies the
 * model's wave module into a working copy, oWaveModule, and fills the controls from it and from
 * the model's ISWAVE mode. The buttons change the working copy by polygon cell selection, wave
 * import, interpolation or SWAN result import, or export and run SWAN. When OK is clicked,
 * GetControls reads the controls back into the working copy, turns the radio and polygon choices
 * into ISWAVE, switches the related model quantities on or off, and copies the working copy into
 * the model. The Cancel button has no handler here, so values held only in the working copy are
 * not written back.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Resources;

namespace EVRALIX.EE
{
    /// <summary>
    /// Wave settings dialog: SetControls must run with a model before GetControls or any button
    /// handler, since they all use mvarModel and oWaveModule.
    /// </summary>
    public class frmWaves : System.Windows.Forms.Form
    {
        private EVRALIX.EFDC.Model mvarModel;
        /// <summary>
        /// Count of grid cells flagged in the working copy's WaveCells, counted once in SetControls
        /// and shown read-only in txtWaveCells.
        /// </summary>
        private int iActive = 0;

        /// <summary>
        /// Drives the status label and progress bar; it is handed to the SWAN export dialog and to
        /// ExportToSwan, and reset with Done after SWAN results are imported.
        /// </summary>
        private EVRALIX.EFDC.IODiagnostic oIOdiagnostic;

        /// <summary>
        /// Working copy of the model's wave data; every edit in this dialog lands here until
        /// GetControls copies it into mvarModel.WaveModule.
        /// </summary>
        private EVRALIX.EFDC.WaveModule oWaveModule;
        /// <summary>
        /// Control file path returned by the last SWAN export in this dialog; passed to the run
        /// dialog and null until an export succeeds.
        /// </summary>
        string sSWANControlPath;

        /// <summary>
        /// Callback raised after OK so the caller can refresh its views; null means no refresh.
        /// </summary>
        private System.EventHandler OnRefreshEventHandler; //for on changed events

        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.TextBox txtWaveCells;
        internal System.Windows.Forms.GroupBox gbWaveChoice;
        internal System.Windows.Forms.RadioButton rbCMS;
        internal System.Windows.Forms.RadioButton rbSwan;
        internal System.Windows.Forms.CheckBox cbPolyline;
        internal System.Windows.Forms.CheckBox chkWaveCell;
        internal System.Windows.Forms.GroupBox gbAvailableWave;
        internal System.Windows.Forms.Button btnSWANRun;
        internal System.Windows.Forms.Button Cancel_Button;
        internal System.Windows.Forms.Button OK_Button;
        internal System.Windows.Forms.GroupBox gbBulkParameter;
        internal System.Windows.Forms.TextBox txtRoughness;
        internal System.Windows.Forms.Label Label31;
        internal System.Windows.Forms.TextBox txtWVLSX;
        internal System.Windows.Forms.TextBox txtWVLSH;
        internal System.Windows.Forms.TextBox txtWVDISV;
        internal System.Windows.Forms.TextBox txtNTSWV;
        internal System.Windows.Forms.TextBox txtWVPRD;
        internal System.Windows.Forms.Label Label32;
        internal System.Windows.Forms.Label Label30;
        internal System.Windows.Forms.Label lblWVDISV;
        internal System.Windows.Forms.Label Label28;
        internal System.Windows.Forms.Label Label27;
        internal System.Windows.Forms.Button btnInterpolate;
        internal System.Windows.Forms.Button btnImport;
        internal System.Windows.Forms.Button btnSWANExport;
        internal System.Windows.Forms.GroupBox gbSWAN;
        internal System.Windows.Forms.GroupBox gbPolygon;
        internal System.Windows.Forms.TextBox txtPolyFile;
        internal System.Windows.Forms.Button btnPolyFile;
        internal System.Windows.Forms.Label label41;
        internal System.Windows.Forms.StatusStrip ssStatus;
        internal System.Windows.Forms.ToolStripStatusLabel lblStatusMsg;
        internal System.Windows.Forms.ToolStripProgressBar pgLongProcess;
        internal System.Windows.Forms.ToolTip ToolTip1;
        private CheckBox cbSWVSD;
        private CheckBox cbRSR;
        private CheckBox cbRSI;
        private CheckBox cbSWBL;
        private CheckBox cbLCal;
        private CheckBox cbStead;
        private Button btnSWANParams;
        private ComboBox cbTypeSWTIN;


        /// <summary>
        /// Moving gbAvailableWave onto gbPolygon's spot lets the two groups share one area;
        /// cbSWAN_VisibleChanged later sets the top of whichever group is shown.
        /// </summary>
        public frmWaves()
        {
            InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            oIOdiagnostic = new EVRALIX.EFDC.IODiagnostic(ssStatus, lblStatusMsg, pgLongProcess.ProgressBar, "");

            gbAvailableWave.Location = gbPolygon.Location;
        }

        /// <summary>
        /// Controls are filled before the refresh handler is stored, so change events raised while
        /// filling them never reach the caller.
        /// </summary>
        public frmWaves(EVRALIX.EFDC.Model model, System.EventHandler OnRefreshEventHandler) : this()
        {
            this.SetControls(model);
            this.OnRefreshEventHandler = OnRefreshEventHandler;
        }

        /// <summary>
        /// With a null model the form keeps its designer defaults and GetControls does nothing.
        /// </summary>
        public void SetControls(EVRALIX.EFDC.Model model)
        {
            if (model == null)
            {
                return;
            }

            mvarModel = model;

            // The working copy is built from the model and then loaded from the model's own wave
            // module, so the model is untouched until GetControls.
            oWaveModule = new EVRALIX.EFDC.WaveModule(mvarModel);
            oWaveModule.GetDataFrom(mvarModel.WaveModule);

            foreach (EVRALIX.EFDC.Cell cell in mvarModel.Grid.Cells)
            {
                // Cell IDs are one-based and WaveCells is zero-based, so ID 1 reads index 0; with
                // 500 flags a cell with ID 501 is skipped by the length check.
                if (cell.ID - 1 < oWaveModule.WaveCells.Length && oWaveModule.WaveCells[cell.ID - 1] == true)
                {
                    iActive++;
                }
            }

            // ISWAVE 3 or 4 selects SWAN; setting Checked raises rbSwan_CheckedChanged when the
            // value changes.
            rbSwan.Checked = mvarModel.ISWAVE >= 3;
            rbSwan.Enabled = true;
            rbCMS.Checked = false;

            txtWaveCells.Text = iActive.ToString();
            gbSWAN.Visible = false;

            this.gbAvailableWave.Visible = false;
            
            // Both layout calls use the radio states set above; CMSShow runs last, so its
            // visibility settings win where the two overlap.
            WaveShow(rbSwan.Checked);

            CMSShow(rbCMS.Checked);

            if (mvarModel.IsEFDC_GVC == true)
            {
                if (mvarModel.ISWAVE > 2)
                {
                    // The model's own ISWAVE is reset here, not only the dialog's copy.
                    mvarModel.ISWAVE = 0;  // SWAN not supported for GVC
                }
                rbSwan.Enabled = false;
            }

            if (mvarModel.ISWAVE == 1 || mvarModel.ISWAVE == 2)
            {
                // rbCMS was cleared above, so this change raises rbCMS_CheckedChanged and lays out
                // the CMS controls again.
                rbCMS.Checked = true;
            }

            if (mvarModel.ISWAVE == 1 || mvarModel.ISWAVE == 2)
            {
                // cmsflow or cmsflowmud
                if (mvarModel.ISWAVE == 1)
                {
                    cbPolyline.Checked = false;
                    // For ISWAVE 1 the same text box holds the integer ISDZBR; for every other
                    // value it holds WVDISV. GetControls reads it back the same way, keyed on the
                    // mode chosen in the dialog.
                    txtWVDISV.Text = oWaveModule.ISDZBR.ToString();
                }
                else
                {
                    cbPolyline.Checked = true;
                    txtWVDISV.Text = oWaveModule.WVDISV.ToString();
                    // Any nonzero ISWCBL ticks the box, and GetControls stores a ticked box as 2,
                    // so for example a stored 1 comes back as 2.
                    cbSWBL.Checked = (oWaveModule.ISWCBL == 0 ? false : true);
                }
            }
            else if (mvarModel.ISWAVE >= 3)
            {
                // ISWAVE 3 leaves the polygon option off and 4 turns it on; a change raises
                // cbType_CheckedChanged, which relabels and refills txtWVDISV.
                cbPolyline.Checked = (mvarModel.ISWAVE == 3 ? false : true);
                txtPolyFile.Text = oWaveModule.PolyFile;
            }

            // Any positive ISWVSD ticks the box, which GetControls writes back as 1.
            cbSWVSD.Checked = (oWaveModule.ISWVSD > 0 ? true : false);
            txtRoughness.Text = string.Format("{0}", oWaveModule.KS_Rough.ToString());
            txtWVPRD.Text = oWaveModule.WVPRD.ToString();
            // These flags count as on only when exactly 1; a stored 2 shows unticked and is saved
            // as 0.
            cbRSR.Checked = (oWaveModule.ISWRSR == 1 ? true : false);
            cbRSI.Checked = (oWaveModule.ISWRSI == 1 ? true : false);
            cbLCal.Checked = (oWaveModule.WVLCAL == 1 ? true : false);
            txtWVLSH.Text = oWaveModule.WVLSH.ToString();
            txtWVLSX.Text = oWaveModule.WVLSX.ToString();
            txtNTSWV.Text = oWaveModule.NTSWV.ToString();
            cbStead.Checked = (oWaveModule.ISSTEAD == 1 ? true : false);

            // Setting this raises chkWaveCell_CheckedChanged when the value changes, which shows
            // the polygon group only under SWAN.
            chkWaveCell.Checked = mvarModel.UseWaveCells;

            // Relabels txtWVDISV and refills it to match the chosen mode: ISDZBR for CMS without
            // the polygon option, WVDISV otherwise.
            lblWVDISV_Changed();
        }

        /// <summary>
        /// Reads every control into the working copy, sets ISWAVE and quantity activation, then
        /// copies the working copy into the model.
        /// </summary>
        public void GetControls()
        {
            if (mvarModel != null)
            {
                // The box holds ISDZBR exactly when CMS is chosen without the polygon option, as
                // lblWVDISV_Changed fills it, so it is read back under the mode chosen here.
                if (rbCMS.Checked == true && cbPolyline.Checked == false)
                {
                    // TryParse writes 0 when the text does not parse, so "abc" is stored as ISDZBR
                    // 0.
                    Int32.TryParse(txtWVDISV.Text, out oWaveModule.ISDZBR);
                }
                else
                {
                    double.TryParse(txtWVDISV.Text, out oWaveModule.WVDISV);
                    // ISWCBL is only rewritten on this branch; in CMS mode without the polygon
                    // option it keeps its previous value.
                    oWaveModule.ISWCBL = (cbSWBL.Checked == false ? 0 : 2);
                }
                oWaveModule.ISWVSD = (cbSWVSD.Checked == false ? 0 : 1);
                // Each TryParse below stores 0 on text that does not parse, replacing the previous
                // value.
                float.TryParse(txtWVPRD.Text, out oWaveModule.WVPRD);
                oWaveModule.ISWRSI = (cbRSI.Checked == false ? 0 : 1);
                oWaveModule.ISWRSR = (cbRSR.Checked == false ? 0 : 1);
                oWaveModule.WVLCAL = (cbLCal.Checked ? 1 : 0);
                double.TryParse(txtWVLSH.Text, out oWaveModule.WVLSH);
                double.TryParse(txtWVLSX.Text, out oWaveModule.WVLSX);
                double.TryParse(txtRoughness.Text, out oWaveModule.KS_Rough);
                Int32.TryParse(txtNTSWV.Text, out oWaveModule.NTSWV);
                oWaveModule.ISSTEAD = (cbStead.Checked == false ? 0 : 1);

                // Read before ISWAVE is reassigned below, so the flag reflects the model's state
                // on entry to this method.
                bool bActivateFlag = mvarModel.IsWaveOn;

                // CMS Settings
                if (rbCMS.Checked == true && cbPolyline.Checked == false)
                {
                    // Mode table: CMS without polygon gives 1, CMS with polygon gives 2, SWAN
                    // without polygon gives 3, SWAN with polygon gives 4; with neither radio
                    // checked ISWAVE stays as it was.
                    mvarModel.ISWAVE = 1; // cmsflow
                }
                else if (rbCMS.Checked == true && cbPolyline.Checked == true)
                {
                    mvarModel.ISWAVE = 2; // cmsflowmud
                }
                else if (rbSwan.Checked == true)
                {
                    if (cbPolyline.Checked == false)
                    {
                        mvarModel.ISWAVE = 3; //SWANCtlFile
                    }
                    else
                    {
                        mvarModel.ISWAVE = 4;// SWANPolyFile
                    }
                }
                // The polygon path is stored whatever mode is chosen.
                oWaveModule.PolyFile = txtPolyFile.Text;
                // Every quantity is switched with the same flag, and both numeric arguments are
                // NaN in every call here.
                mvarModel.Parameters.ActivateQuantity(EVRALIX.EFDC.Parameters.ISWAVE, bActivateFlag, float.NaN, float.NaN);
                mvarModel.Parameters.ActivateQuantity(EVRALIX.EFDC.Parameters.IWVSHP, bActivateFlag, float.NaN, float.NaN);

                mvarModel.Parameters.ActivateQuantity(EVRALIX.EFDC.Parameters.WVPRD, bActivateFlag, float.NaN, float.NaN);
                mvarModel.Parameters.ActivateQuantity(EVRALIX.EFDC.Parameters.KS_WAVE, bActivateFlag, float.NaN, float.NaN);
                mvarModel.Parameters.ActivateQuantity(EVRALIX.EFDC.Parameters.WAVEFT, bActivateFlag, float.NaN, float.NaN);
                mvarModel.Parameters.ActivateQuantity(EVRALIX.EFDC.Parameters.WVLCAL, bActivateFlag, float.NaN, float.NaN);
                mvarModel.Parameters.ActivateQuantity(EVRALIX.EFDC.Parameters.WVLSH, bActivateFlag, float.NaN, float.NaN);
                mvarModel.Parameters.ActivateQuantity(EVRALIX.EFDC.Parameters.WVLSX, bActivateFlag, float.NaN, float.NaN);

                // activate alternate paramters if cmsflowmud
                if (mvarModel.ISWAVE == 2 || mvarModel.ISWAVE == 4) // mud deposition
                {
                    // These three quantities are only touched for modes 2 and 4; in other modes
                    // their activation state is left as it was.
                    mvarModel.Parameters.ActivateQuantity(EVRALIX.EFDC.Parameters.BMUD, bActivateFlag, float.NaN, float.NaN);
                    mvarModel.Parameters.ActivateQuantity(EVRALIX.EFDC.Parameters.TCRE, bActivateFlag, float.NaN, float.NaN);
                    mvarModel.Parameters.ActivateQuantity(EVRALIX.EFDC.Parameters.TAUMECT, bActivateFlag, float.NaN, float.NaN);
                }
                mvarModel.Parameters.ActivateQuantity(EVRALIX.EFDC.Parameters.ISWVSD, bActivateFlag, float.NaN, float.NaN);

                // Must come after all writes to oWaveModule above, or those edits would not reach
                // the model.
                mvarModel.WaveModule.GetDataFrom(oWaveModule);

                mvarModel.UseWaveCells = chkWaveCell.Checked;
            }
        }

        private void OK_Button_Click(object sender, System.EventArgs e)
        {
            // The button's DialogResult closes the dialog after this handler; the refresh callback
            // gets the button as sender and null event data.
            GetControls();

            if (OnRefreshEventHandler != null)
            {
                OnRefreshEventHandler(sender, null);
            }
        }

        /// <summary>
        /// Only a Yes answer goes on; No and Cancel leave the working copy unchanged.
        /// </summary>
        private void WaveImport(object sender, System.EventArgs e)
        {

            if (MessageBox.Show("The import function assumes the input conditions are fixed in both time and space." +
                 "\nExisting conditions will be overwritten." + 
                 "\nA uniform wave may be defined as a special case by entering a height, " +
                 "followed by specifying a 'Generic' Wave Generation function, " +
                 "and finally selecting all cells and using the 'Generate Wave' function." +
                 "\n\nDo you want to continue with the operation?", EE_Config.ApplicationName(),
                 MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    OpenFileDialog fd = new OpenFileDialog();
                    fd.Filter = "Polygon Files|*.pol";
                    fd.Title = "Open Polygon File";

                    fd.InitialDirectory = FolderSettings.GetWorkingFolder(mvarModel.AnalysisPath);

                    if (fd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // IFWAVE is set before reading, so it stays 0 even if ReadWaves throws;
                        // the working folder is only updated after a read that did not throw.
                        oWaveModule.IFWAVE = 0;
                        oWaveModule.ReadWaves(fd.FileName, null);
                        FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(fd.FileName));
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// frmInterpWave works on the model, so the working copy's values are pushed into
        /// mvarModel.WaveModule first; those writes stay in the model even when the interpolation
        /// dialog is cancelled.
        /// </summary>
        private void WaveInterpolation(object sender, System.EventArgs e)
        {
            // store into controls for proper transfer in dialog box
            mvarModel.WaveModule.Height = oWaveModule.Height;
            mvarModel.WaveModule.Direction = oWaveModule.Direction;
            mvarModel.WaveModule.Period = oWaveModule.Period;
            mvarModel.WaveModule.Length = oWaveModule.Length;
            mvarModel.WaveModule.Dissipation = oWaveModule.Dissipation;

            frmInterpWave f = new frmInterpWave(mvarModel);

            //check results
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the interpolated values are pulled back into the working copy and IFWAVE
                // is set to 0.
                oWaveModule.IFWAVE = 0;
                oWaveModule.Height = mvarModel.WaveModule.Height;
                oWaveModule.Direction = mvarModel.WaveModule.Direction;
                oWaveModule.Period = mvarModel.WaveModule.Period;
                oWaveModule.Length = mvarModel.WaveModule.Length;
                oWaveModule.Dissipation = mvarModel.WaveModule.Dissipation;
            }
        }

        /// <summary>
        /// Imports SWAN results through frmWaveImportSWAN and, on OK, copies the SWAN files into
        /// the model's work folder under fixed names.
        /// </summary>
        private void btnSWANParams_Click(object sender, EventArgs e)
        {

            // Captured before the dialog opens; the source file names and folder for the copies
            // below come from this object.
            EVRALIX.EFDC.SwanModel swanModel = oWaveModule.SwanModel;

            frmWaveImportSWAN f = new frmWaveImportSWAN(oWaveModule, 0);
            EVRALIX.Utilities.SetControlCenter(this, f);
            if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Marks the working copy as SWAN-sourced and syncs the steady-state box with the
                // ISSTEAD chosen in the dialog.
                oWaveModule.IFWAVE = 1;
                
                cbStead.Checked = (oWaveModule.ISSTEAD == 1 ? true : false);
                string sLocation;
                // System files
                if (oWaveModule.ISSTEAD == 0)
                {//.tim
                    sLocation = System.IO.Path.Combine(swanModel.FilePath, swanModel.FileTimes);
                    try
                    {
                        // Overwrites any existing target; a failed copy is ignored and the
                        // remaining copies still run.
                        File.Copy(sLocation, System.IO.Path.Combine(mvarModel.WorkPath, EFDC.Constants.SWAN_WAVEFILE_TIM), true);
                    }
                    catch { }
                }
                // SWANGRP 1 copies the single output file; any other value copies the points file
                // and the table file.
                if (oWaveModule.SWANGRP == 1)
                {//.out
                    sLocation = System.IO.Path.Combine(swanModel.FilePath, swanModel.FileOutput);
                    try
                    {
                        File.Copy(sLocation, System.IO.Path.Combine(mvarModel.WorkPath, EFDC.Constants.SWAN_WAVEFILE_OUT), true);
                    }
                    catch { }
                }
                else
                {//.tab
                    sLocation = System.IO.Path.Combine(swanModel.FilePath, swanModel.FilePoints);
                    try
                    {
                        File.Copy(sLocation, System.IO.Path.Combine(mvarModel.WorkPath, EFDC.Constants.SWAN_WAVEFILE_TAB), true);
                    }
                    catch { }
                    sLocation = System.IO.Path.Combine(swanModel.FilePath, swanModel.FileTable);
                    try
                    {
                        File.Copy(sLocation, System.IO.Path.Combine(mvarModel.WorkPath, EFDC.Constants.SWAN_WAVEFILE_TABFLDS), true);
                    }
                    catch { }
                }
                oIOdiagnostic.Done();
            }
        }

        private void btnSWANExport_Click(object sender, EventArgs e)
        {
            frmWaveExportSWAN f = new frmWaveExportSWAN(mvarModel, oIOdiagnostic);
            EVRALIX.Utilities.SetControlCenter(this, f);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                // Export mode 0 is passed; the returned control path is kept for btnSWANRun_Click.
                this.sSWANControlPath = oWaveModule.SwanModel.ExportToSwan(mvarModel, 0, oIOdiagnostic);
            }
        }

        private void btnSWANRun_Click(object sender, EventArgs e)
        {
            // Receives null as the control path when no export has run in this dialog.
            frmWaveRunSWAN f = new frmWaveRunSWAN(mvarModel, sSWANControlPath);
            EVRALIX.Utilities.SetControlCenter(this, f);
            f.ShowDialog(this);
        }

        /// <summary>
        /// Opens the SWAN import dialog with mode 1 and only re-syncs cbStead; no files are copied
        /// and IFWAVE is left as it was.
        /// </summary>
        private void btnSWANParamTS_Click(object sender, EventArgs e)
        {
            frmWaveImportSWAN f = new frmWaveImportSWAN(oWaveModule, 1);
            EVRALIX.Utilities.SetControlCenter(this, f);
            if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                cbStead.Checked = (oWaveModule.ISSTEAD == 1 ? true : false);
            }
        }

        /// <summary>
        /// CMS layout: shows the source selector, hides the wave-cell option, then picks between
        /// the SWAN and wave-file groups.
        /// </summary>
        private void CMSShow(bool visible)
        {
            cbStead.Visible = visible;
            gbAvailableWave.Visible = visible;
            gbSWAN.Visible = visible;
            chkWaveCell.Visible = !visible;
            cbTypeSWTIN.Visible = visible;

            // With no selection the selector defaults to index 0 ("SWAN Model"), which
            // cbSWAN_VisibleChanged needs to choose a group.
            if (cbTypeSWTIN.SelectedIndex < 0) cbTypeSWTIN.SelectedIndex = 0;
            cbSWAN_VisibleChanged(null, null);

            // Runs last, so its Tag rules override the visibility set above for controls inside
            // gbBulkParameter such as cbStead.
            UpdateWPControls(cbPolyline.Checked, visible);
        }

        // SWAN
        private void WaveShow(bool visible)
        {
            chkWaveCell.Visible = visible;
            cbStead.Visible = !visible;
            gbAvailableWave.Visible = !visible;
            gbSWAN.Visible = !visible;
            gbPolygon.Visible = visible && chkWaveCell.Checked;
            cbTypeSWTIN.Visible = !visible;

            UpdateWPControls(cbPolyline.Checked, !visible);
        }

        private void chkWaveCell_CheckedChanged(Object eventSender, System.EventArgs eventArgs)
        {
            gbPolygon.Visible = rbSwan.Checked && chkWaveCell.Checked;
        }

        /// <summary>
        /// Shows or hides each control in gbBulkParameter by the number in its Tag; an untagged
        /// control converts to 0.
        /// </summary>
        private void UpdateWPControls(bool isChecked, bool isCMS)
        {
            int iVis = 0;
            foreach (Control c in gbBulkParameter.Controls)
            {
                iVis = Convert.ToInt16(c.Tag);

                // handle specific controls
                if ((iVis == 7 && c is System.Windows.Forms.Label))
                {
                    c.Text = "Wave Height";
                }


                // With the polygon option on, everything shows except tag 2 under CMS, or tags 2,
                // 5, 6 and 9 under SWAN; so txtWVLSH and cbStead (tag 2) are hidden either way.
                if (isChecked == true)
                {
                    // polgon
                    c.Visible = true;
                    if (isCMS == true)
                    {
                        if (iVis == 2)
                        {
                            c.Visible = false;
                        }
                    }
                    else
                    {
                        if (iVis == 2 || iVis == 5 || iVis == 6 || iVis == 9)
                        {
                            c.Visible = false;
                        }
                    }
                }
                else
                {
                    // single controls
                    c.Visible = false;
                    if (isCMS == true)
                    {
                        if (iVis == 1 || (iVis >= 5 && iVis <= 8))
                        {
                            c.Visible = true;
                            if (iVis == 7 && c is System.Windows.Forms.Label)
                            {
                                // When called from cbType_CheckedChanged this label is then
                                // overwritten by lblWVDISV_Changed.
                                c.Text = "Significant Wave Height";
                            }
                        }

                    }
                    else
                    {
                        if (iVis == 1 || iVis == 7 || iVis == 8)
                        {
                            c.Visible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks a polygon file and rebuilds the wave-cell flags from it; the path is also kept in
        /// txtPolyFile for GetControls.
        /// </summary>
        private void btnPolyFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fd = new OpenFileDialog();
                fd.Title = "Open Polygon file";
                fd.Filter = "Polygon Files (*.pol)|*.pol";
                fd.FilterIndex = 1;
                fd.Multiselect = false;
                fd.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");              

                if (fd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    txtPolyFile.Text = fd.FileName;

                    EVRALIX.OverlayLayer tmpLayer = new EVRALIX.OverlayLayer(1, false);
                    tmpLayer.ReadFromFile(fd.FileName, true);

                    // Reset only after the file has been read, so a read failure leaves the
                    // previous flags in place.
                    oWaveModule.WaveCells = Enumerable.Repeat(false, mvarModel.Grid.LC).ToArray();

                    // Objects other than Polyline3D are skipped; a cell inside any polyline is
                    // flagged, so several polygons give their union.
                    foreach (object obj in tmpLayer.Objects)
                    {
                        if (obj is EVRALIX.Polyline3D)
                        {
                            EVRALIX.Polyline3D poly = obj as EVRALIX.Polyline3D;
                            for (int ptID = 0; ptID < mvarModel.Grid.LC; ptID++)
                            {
                                EVRALIX.EFDC.Cell cell = mvarModel.Grid.Cells[ptID];
                                // The test uses the cell centre at z = 0, so a cell that a polygon
                                // crosses only partly counts only when its centre is inside.
                                if (EVRALIX.PointInPolygon.CrossingsTest(new EVRALIX.Point3D(cell.Xc, cell.Yc, 0), poly.Points, false))
                                {
                                    oWaveModule.WaveCells[ptID] = true;
                                }
                            }
                        }
                    }
                    EVRALIX.FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(fd.FileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void rbSwan_CheckedChanged(object sender, EventArgs e)
        {
            WaveShow(rbSwan.Checked);

            EVRALIX.TrackLogs.InsertCode(75001, "");
        }

        private void rbCMS_CheckedChanged(object sender, EventArgs e)
        {
            CMSShow(rbCMS.Checked);
            EVRALIX.TrackLogs.InsertCode(75002, "");
        }

        /// <summary>
        /// Wired to the selector's SelectedIndexChanged; it acts only under CMS, showing gbSWAN for
        /// index 0 and gbAvailableWave otherwise.
        /// </summary>
        private void cbSWAN_VisibleChanged(object sender, EventArgs e)
        {
            if (rbCMS.Checked == true)
            {
                if (cbTypeSWTIN.SelectedIndex == 0)
                {
                    gbSWAN.Visible = true;
                    // The shown group sits 6 pixels under gbWaveChoice: 33 + 70 + 6 = 109 with the
                    // designer sizes.
                    gbSWAN.Top = gbWaveChoice.Top+ gbWaveChoice.Height + 6;
                    gbAvailableWave.Visible = false;

                }
                else
                {
                    gbSWAN.Visible = false;
                    gbAvailableWave.Visible = true;
                    gbAvailableWave.Top = gbWaveChoice.Top + gbWaveChoice.Height + 6;
                }
            }
        }

        /// <summary>
        /// Shared by the polygon, steady-state, boundary-layer, wave-length and both
        /// radiation-stress boxes.
        /// </summary>
        private void cbType_CheckedChanged(object sender, EventArgs e)
        {
            UpdateWPControls(cbPolyline.Checked, rbCMS.Checked);

            lblWVDISV_Changed();

            EVRALIX.TrackLogs.InsertCode(75003, "");
        }

        /// <summary>
        /// Reloads the box from the working copy, so text typed but not yet saved with OK is
        /// discarded when the polygon option or mode changes.
        /// </summary>
        private void lblWVDISV_Changed()
        {
            if (rbCMS.Checked == true)
            {
                if (cbPolyline.Checked == true)
                {
                    txtWVDISV.Text = oWaveModule.WVDISV.ToString();
                    lblWVDISV.Text = "Wave Height";
                    ToolTip1.SetToolTip(txtWVDISV, "Uniform Significant Wave Height (blank=use wg fn)");
                }
                else
                {
                    txtWVDISV.Text = oWaveModule.ISDZBR.ToString();
                    lblWVDISV.Text = "Minimum Wave Height";
                    ToolTip1.SetToolTip(txtWVDISV, "Minimum Wave Height");
                }
            }
            else
            {
                ToolTip1.SetToolTip(txtWVDISV, "Uniform Significant Wave Height (blank=use wg fn)");
                lblWVDISV.Text = "Wave Height";
                txtWVDISV.Text = oWaveModule.WVDISV.ToString();
            }
        }

        private void SetHelpTag()
        {
            // Chosen when help is asked for, replacing the designer's Tag so the help topic
            // follows the selected model.
            this.Tag = (rbSwan.Checked ? "Waves_SWAN" : "Waves_CMS");
        }

        private void frmWaves_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            SetHelpTag();
            EVRALIX.CommonLib.ShowHelp(this);
        }

        private void frmWaves_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SetHelpTag();
            EVRALIX.CommonLib.ShowHelp(this);
            // Marks the request handled so it is not passed on to parent controls.
            hlpevent.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the Tag numbers given to the gbBulkParameter controls here are the keys
        /// UpdateWPControls uses to show or hide them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Label3 = new System.Windows.Forms.Label();
            this.txtWaveCells = new System.Windows.Forms.TextBox();
            this.gbWaveChoice = new System.Windows.Forms.GroupBox();
            this.cbTypeSWTIN = new System.Windows.Forms.ComboBox();
            this.rbCMS = new System.Windows.Forms.RadioButton();
            this.rbSwan = new System.Windows.Forms.RadioButton();
            this.cbPolyline = new System.Windows.Forms.CheckBox();
            this.chkWaveCell = new System.Windows.Forms.CheckBox();
            this.gbAvailableWave = new System.Windows.Forms.GroupBox();
            this.btnInterpolate = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.gbPolygon = new System.Windows.Forms.GroupBox();
            this.txtPolyFile = new System.Windows.Forms.TextBox();
            this.btnPolyFile = new System.Windows.Forms.Button();
            this.label41 = new System.Windows.Forms.Label();
            this.btnSWANRun = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.OK_Button = new System.Windows.Forms.Button();
            this.gbBulkParameter = new System.Windows.Forms.GroupBox();
            this.cbSWVSD = new System.Windows.Forms.CheckBox();
            this.cbStead = new System.Windows.Forms.CheckBox();
            this.cbSWBL = new System.Windows.Forms.CheckBox();
            this.cbLCal = new System.Windows.Forms.CheckBox();
            this.cbRSI = new System.Windows.Forms.CheckBox();
            this.cbRSR = new System.Windows.Forms.CheckBox();
            this.txtWVLSX = new System.Windows.Forms.TextBox();
            this.txtWVLSH = new System.Windows.Forms.TextBox();
            this.txtWVDISV = new System.Windows.Forms.TextBox();
            this.txtNTSWV = new System.Windows.Forms.TextBox();
            this.txtWVPRD = new System.Windows.Forms.TextBox();
            this.txtRoughness = new System.Windows.Forms.TextBox();
            this.Label32 = new System.Windows.Forms.Label();
            this.Label30 = new System.Windows.Forms.Label();
            this.lblWVDISV = new System.Windows.Forms.Label();
            this.Label28 = new System.Windows.Forms.Label();
            this.Label27 = new System.Windows.Forms.Label();
            this.Label31 = new System.Windows.Forms.Label();
            this.btnSWANExport = new System.Windows.Forms.Button();
            this.gbSWAN = new System.Windows.Forms.GroupBox();
            this.btnSWANParams = new System.Windows.Forms.Button();
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.lblStatusMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.pgLongProcess = new System.Windows.Forms.ToolStripProgressBar();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbWaveChoice.SuspendLayout();
            this.gbAvailableWave.SuspendLayout();
            this.gbPolygon.SuspendLayout();
            this.gbBulkParameter.SuspendLayout();
            this.gbSWAN.SuspendLayout();
            this.ssStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(28, 7);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(224, 20);
            this.Label3.TabIndex = 1;
            this.Label3.Text = "Wave Cells";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWaveCells
            // 
            this.txtWaveCells.Location = new System.Drawing.Point(254, 8);
            this.txtWaveCells.Name = "txtWaveCells";
            this.txtWaveCells.ReadOnly = true;
            this.txtWaveCells.Size = new System.Drawing.Size(64, 20);
            this.txtWaveCells.TabIndex = 2;
            // 
            // gbWaveChoice
            // 
            this.gbWaveChoice.Controls.Add(this.cbTypeSWTIN);
            this.gbWaveChoice.Controls.Add(this.rbCMS);
            this.gbWaveChoice.Controls.Add(this.rbSwan);
            this.gbWaveChoice.Location = new System.Drawing.Point(10, 33);
            this.gbWaveChoice.Name = "gbWaveChoice";
            this.gbWaveChoice.Size = new System.Drawing.Size(312, 70);
            this.gbWaveChoice.TabIndex = 3;
            this.gbWaveChoice.TabStop = false;
            this.gbWaveChoice.Text = "Wave Option";
            // 
            // cbTypeSWTIN
            // 
            this.cbTypeSWTIN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeSWTIN.FormattingEnabled = true;
            this.cbTypeSWTIN.Items.AddRange(new object[] {
            "SWAN Model",
            "Wave File"});
            this.cbTypeSWTIN.Location = new System.Drawing.Point(187, 38);
            this.cbTypeSWTIN.Name = "cbTypeSWTIN";
            this.cbTypeSWTIN.Size = new System.Drawing.Size(121, 21);
            this.cbTypeSWTIN.TabIndex = 4;
            this.cbTypeSWTIN.Visible = false;
            this.cbTypeSWTIN.SelectedIndexChanged += new System.EventHandler(this.cbSWAN_VisibleChanged);
            // 
            // rbCMS
            // 
            this.rbCMS.AutoSize = true;
            this.rbCMS.Location = new System.Drawing.Point(6, 42);
            this.rbCMS.Name = "rbCMS";
            this.rbCMS.Size = new System.Drawing.Size(127, 17);
            this.rbCMS.TabIndex = 2;
            this.rbCMS.TabStop = true;
            this.rbCMS.Text = "CMS Wave";
            this.rbCMS.UseVisualStyleBackColor = true;
            this.rbCMS.CheckedChanged += new System.EventHandler(this.rbCMS_CheckedChanged);
            // 
            // rbSwan
            // 
            this.rbSwan.AutoSize = true;
            this.rbSwan.Location = new System.Drawing.Point(6, 19);
            this.rbSwan.Name = "rbSwan";
            this.rbSwan.Size = new System.Drawing.Size(80, 17);
            this.rbSwan.TabIndex = 1;
            this.rbSwan.TabStop = true;
            this.rbSwan.Tag = "Waves_SWAN";
            this.rbSwan.Text = "SWAN";
            this.ToolTip1.SetToolTip(this.rbSwan, "SWAN wave model");
            this.rbSwan.UseVisualStyleBackColor = true;
            this.rbSwan.CheckedChanged += new System.EventHandler(this.rbSwan_CheckedChanged);
            // 
            // cbPolyline
            // 
            this.cbPolyline.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbPolyline.Location = new System.Drawing.Point(142, 19);
            this.cbPolyline.Name = "cbPolyline";
            this.cbPolyline.Size = new System.Drawing.Size(207, 17);
            this.cbPolyline.TabIndex = 3;
            this.cbPolyline.Tag = "1";
            this.cbPolyline.Text = "Use Polygon File";
            this.cbPolyline.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbPolyline.UseVisualStyleBackColor = true;
            this.cbPolyline.CheckedChanged += new System.EventHandler(this.cbType_CheckedChanged);
            // 
            // chkWaveCell
            // 
            this.chkWaveCell.AutoSize = true;
            this.chkWaveCell.Location = new System.Drawing.Point(28, 137);
            this.chkWaveCell.Name = "chkWaveCell";
            this.chkWaveCell.Size = new System.Drawing.Size(185, 17);
            this.chkWaveCell.TabIndex = 7;
            this.chkWaveCell.Text = "Use Wave Cells from Polygon";
            this.chkWaveCell.UseVisualStyleBackColor = true;
            this.chkWaveCell.CheckedChanged += new System.EventHandler(this.chkWaveCell_CheckedChanged);
            // 
            // gbAvailableWave
            // 
            this.gbAvailableWave.Controls.Add(this.btnInterpolate);
            this.gbAvailableWave.Controls.Add(this.btnImport);
            this.gbAvailableWave.Location = new System.Drawing.Point(10, 320);
            this.gbAvailableWave.Name = "gbAvailableWave";
            this.gbAvailableWave.Size = new System.Drawing.Size(312, 81);
            this.gbAvailableWave.TabIndex = 9;
            this.gbAvailableWave.TabStop = false;
            this.gbAvailableWave.Text = "Wave Conditions";
            this.gbAvailableWave.Visible = false;
            // 
            // btnInterpolate
            // 
            this.btnInterpolate.Location = new System.Drawing.Point(62, 53);
            this.btnInterpolate.Name = "btnInterpolate";
            this.btnInterpolate.Size = new System.Drawing.Size(180, 21);
            this.btnInterpolate.TabIndex = 6;
            this.btnInterpolate.Text = "Interpolate Waves";
            this.btnInterpolate.UseVisualStyleBackColor = true;
            this.btnInterpolate.Click += new System.EventHandler(this.WaveInterpolation);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(62, 25);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(180, 21);
            this.btnImport.TabIndex = 4;
            this.btnImport.Text = "Import Waves";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.WaveImport);
            // 
            // gbPolygon
            // 
            this.gbPolygon.Controls.Add(this.txtPolyFile);
            this.gbPolygon.Controls.Add(this.btnPolyFile);
            this.gbPolygon.Controls.Add(this.label41);
            this.gbPolygon.Location = new System.Drawing.Point(10, 229);
            this.gbPolygon.Name = "gbPolygon";
            this.gbPolygon.Size = new System.Drawing.Size(312, 85);
            this.gbPolygon.TabIndex = 8;
            this.gbPolygon.TabStop = false;
            this.gbPolygon.Text = "Polygon";
            // 
            // txtPolyFile
            // 
            this.txtPolyFile.Location = new System.Drawing.Point(14, 33);
            this.txtPolyFile.Name = "txtPolyFile";
            this.txtPolyFile.Size = new System.Drawing.Size(284, 20);
            this.txtPolyFile.TabIndex = 2;
            // 
            // btnPolyFile
            // 
            this.btnPolyFile.Location = new System.Drawing.Point(223, 56);
            this.btnPolyFile.Name = "btnPolyFile";
            this.btnPolyFile.Size = new System.Drawing.Size(75, 23);
            this.btnPolyFile.TabIndex = 3;
            this.btnPolyFile.Text = "Browse";
            this.btnPolyFile.UseVisualStyleBackColor = true;
            this.btnPolyFile.Click += new System.EventHandler(this.btnPolyFile_Click);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(12, 16);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(57, 13);
            this.label41.TabIndex = 1;
            this.label41.Text = "Polygon File";
            // 
            // btnSWANRun
            // 
            this.btnSWANRun.Location = new System.Drawing.Point(62, 47);
            this.btnSWANRun.Name = "btnSWANRun";
            this.btnSWANRun.Size = new System.Drawing.Size(172, 23);
            this.btnSWANRun.TabIndex = 2;
            this.btnSWANRun.Text = "Run SWAN";
            this.btnSWANRun.UseVisualStyleBackColor = true;
            this.btnSWANRun.Click += new System.EventHandler(this.btnSWANRun_Click);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_Button.Location = new System.Drawing.Point(612, 345);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new System.Drawing.Size(75, 23);
            this.Cancel_Button.TabIndex = 47;
            this.Cancel_Button.Text = "Cancel";
            this.Cancel_Button.UseVisualStyleBackColor = true;
            // 
            // OK_Button
            // 
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_Button.Location = new System.Drawing.Point(497, 345);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new System.Drawing.Size(75, 23);
            this.OK_Button.TabIndex = 46;
            this.OK_Button.Text = "OK";
            this.OK_Button.UseVisualStyleBackColor = true;
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // gbBulkParameter
            // 
            this.gbBulkParameter.Controls.Add(this.cbSWVSD);
            this.gbBulkParameter.Controls.Add(this.cbStead);
            this.gbBulkParameter.Controls.Add(this.cbSWBL);
            this.gbBulkParameter.Controls.Add(this.cbLCal);
            this.gbBulkParameter.Controls.Add(this.cbRSI);
            this.gbBulkParameter.Controls.Add(this.cbRSR);
            this.gbBulkParameter.Controls.Add(this.cbPolyline);
            this.gbBulkParameter.Controls.Add(this.txtWVLSX);
            this.gbBulkParameter.Controls.Add(this.txtWVLSH);
            this.gbBulkParameter.Controls.Add(this.txtWVDISV);
            this.gbBulkParameter.Controls.Add(this.txtNTSWV);
            this.gbBulkParameter.Controls.Add(this.txtWVPRD);
            this.gbBulkParameter.Controls.Add(this.txtRoughness);
            this.gbBulkParameter.Controls.Add(this.Label32);
            this.gbBulkParameter.Controls.Add(this.Label30);
            this.gbBulkParameter.Controls.Add(this.lblWVDISV);
            this.gbBulkParameter.Controls.Add(this.Label28);
            this.gbBulkParameter.Controls.Add(this.Label27);
            this.gbBulkParameter.Controls.Add(this.Label31);
            this.gbBulkParameter.Location = new System.Drawing.Point(328, 8);
            this.gbBulkParameter.Name = "gbBulkParameter";
            this.gbBulkParameter.Size = new System.Drawing.Size(359, 326);
            this.gbBulkParameter.TabIndex = 10;
            this.gbBulkParameter.TabStop = false;
            this.gbBulkParameter.Text = "Wave Parameters";
            // 
            // cbSWVSD
            // 
            this.cbSWVSD.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbSWVSD.Location = new System.Drawing.Point(45, 59);
            this.cbSWVSD.Name = "cbSWVSD";
            this.cbSWVSD.Size = new System.Drawing.Size(304, 17);
            this.cbSWVSD.TabIndex = 1;
            this.cbSWVSD.Text = "Wave Induced Sediment Transport";
            this.cbSWVSD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbSWVSD.UseVisualStyleBackColor = true;
            // 
            // cbStead
            // 
            this.cbStead.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbStead.Location = new System.Drawing.Point(192, 140);
            this.cbStead.Name = "cbStead";
            this.cbStead.Size = new System.Drawing.Size(157, 17);
            this.cbStead.TabIndex = 3;
            this.cbStead.Tag = "2";
            this.cbStead.Text = "Steady State Waves";
            this.cbStead.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbStead.UseVisualStyleBackColor = true;
            this.cbStead.CheckedChanged += new System.EventHandler(this.cbType_CheckedChanged);
            // 
            // cbSWBL
            // 
            this.cbSWBL.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbSWBL.Location = new System.Drawing.Point(169, 117);
            this.cbSWBL.Name = "cbSWBL";
            this.cbSWBL.Size = new System.Drawing.Size(180, 17);
            this.cbSWBL.TabIndex = 3;
            this.cbSWBL.Text = "Wave Boundary Layer";
            this.cbSWBL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbSWBL.UseVisualStyleBackColor = true;
            this.cbSWBL.CheckedChanged += new System.EventHandler(this.cbType_CheckedChanged);
            // 
            // cbLCal
            // 
            this.cbLCal.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLCal.Location = new System.Drawing.Point(137, 40);
            this.cbLCal.Name = "cbLCal";
            this.cbLCal.Size = new System.Drawing.Size(212, 17);
            this.cbLCal.TabIndex = 3;
            this.cbLCal.Tag = "6";
            this.cbLCal.Text = "Compute Wave Length";
            this.cbLCal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLCal.UseVisualStyleBackColor = true;
            this.cbLCal.CheckedChanged += new System.EventHandler(this.cbType_CheckedChanged);
            // 
            // cbRSI
            // 
            this.cbRSI.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbRSI.Location = new System.Drawing.Point(143, 97);
            this.cbRSI.Name = "cbRSI";
            this.cbRSI.Size = new System.Drawing.Size(206, 17);
            this.cbRSI.TabIndex = 3;
            this.cbRSI.Text = "Radiation Stress (ISWRSI)";
            this.cbRSI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbRSI.UseVisualStyleBackColor = true;
            this.cbRSI.CheckedChanged += new System.EventHandler(this.cbType_CheckedChanged);
            // 
            // cbRSR
            // 
            this.cbRSR.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbRSR.Location = new System.Drawing.Point(144, 78);
            this.cbRSR.Name = "cbRSR";
            this.cbRSR.Size = new System.Drawing.Size(205, 17);
            this.cbRSR.TabIndex = 3;
            this.cbRSR.Text = "Radiation Stress (ISWRSR)";
            this.cbRSR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbRSR.UseVisualStyleBackColor = true;
            this.cbRSR.CheckedChanged += new System.EventHandler(this.cbType_CheckedChanged);
            // 
            // txtWVLSX
            // 
            this.txtWVLSX.Location = new System.Drawing.Point(295, 215);
            this.txtWVLSX.Name = "txtWVLSX";
            this.txtWVLSX.Size = new System.Drawing.Size(54, 20);
            this.txtWVLSX.TabIndex = 11;
            this.txtWVLSX.Tag = "5";
            this.txtWVLSX.Text = "0";
            // 
            // txtWVLSH
            // 
            this.txtWVLSH.Location = new System.Drawing.Point(295, 267);
            this.txtWVLSH.Name = "txtWVLSH";
            this.txtWVLSH.Size = new System.Drawing.Size(54, 20);
            this.txtWVLSH.TabIndex = 10;
            this.txtWVLSH.Tag = "2";
            this.txtWVLSH.Text = "0";
            // 
            // txtWVDISV
            // 
            this.txtWVDISV.Location = new System.Drawing.Point(295, 189);
            this.txtWVDISV.Name = "txtWVDISV";
            this.txtWVDISV.Size = new System.Drawing.Size(54, 20);
            this.txtWVDISV.TabIndex = 8;
            this.txtWVDISV.Tag = "7";
            this.txtWVDISV.Text = "0";
            // 
            // txtNTSWV
            // 
            this.txtNTSWV.Location = new System.Drawing.Point(295, 241);
            this.txtNTSWV.Name = "txtNTSWV";
            this.txtNTSWV.Size = new System.Drawing.Size(54, 20);
            this.txtNTSWV.TabIndex = 7;
            this.txtNTSWV.Tag = "8";
            this.txtNTSWV.Text = "0";
            // 
            // txtWVPRD
            // 
            this.txtWVPRD.Location = new System.Drawing.Point(295, 293);
            this.txtWVPRD.Name = "txtWVPRD";
            this.txtWVPRD.Size = new System.Drawing.Size(54, 20);
            this.txtWVPRD.TabIndex = 3;
            this.txtWVPRD.Tag = "3";
            this.txtWVPRD.Text = "0";
            // 
            // txtRoughness
            // 
            this.txtRoughness.Location = new System.Drawing.Point(295, 163);
            this.txtRoughness.Name = "txtRoughness";
            this.txtRoughness.Size = new System.Drawing.Size(54, 20);
            this.txtRoughness.TabIndex = 2;
            this.txtRoughness.Tag = "9";
            this.txtRoughness.Text = "0";
            // 
            // Label32
            // 
            this.Label32.Location = new System.Drawing.Point(5, 218);
            this.Label32.Name = "Label32";
            this.Label32.Size = new System.Drawing.Size(288, 16);
            this.Label32.TabIndex = 0;
            this.Label32.Tag = "5";
            this.Label32.Text = "Wave Length Scale (WVLSX)";
            this.Label32.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Label30
            // 
            this.Label30.Location = new System.Drawing.Point(5, 270);
            this.Label30.Name = "Label30";
            this.Label30.Size = new System.Drawing.Size(288, 19);
            this.Label30.TabIndex = 0;
            this.Label30.Tag = "2";
            this.Label30.Text = "Wave Length Scale (WVLSH)";
            this.Label30.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblWVDISV
            // 
            this.lblWVDISV.Location = new System.Drawing.Point(5, 192);
            this.lblWVDISV.Name = "lblWVDISV";
            this.lblWVDISV.Size = new System.Drawing.Size(288, 16);
            this.lblWVDISV.TabIndex = 0;
            this.lblWVDISV.Tag = "7";
            this.lblWVDISV.Text = "Wave Height";
            this.lblWVDISV.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Label28
            // 
            this.Label28.Location = new System.Drawing.Point(5, 244);
            this.Label28.Name = "Label28";
            this.Label28.Size = new System.Drawing.Size(288, 16);
            this.Label28.TabIndex = 0;
            this.Label28.Tag = "8";
            this.Label28.Text = "Number of Wave Time Steps (NTSWV)";
            this.Label28.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Label27
            // 
            this.Label27.Location = new System.Drawing.Point(5, 296);
            this.Label27.Name = "Label27";
            this.Label27.Size = new System.Drawing.Size(288, 13);
            this.Label27.TabIndex = 0;
            this.Label27.Tag = "3";
            this.Label27.Text = "Wave Period";
            this.Label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Label31
            // 
            this.Label31.Location = new System.Drawing.Point(5, 166);
            this.Label31.Name = "Label31";
            this.Label31.Size = new System.Drawing.Size(288, 15);
            this.Label31.TabIndex = 0;
            this.Label31.Tag = "9";
            this.Label31.Text = "Roughness Height";
            this.Label31.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnSWANExport
            // 
            this.btnSWANExport.Location = new System.Drawing.Point(62, 19);
            this.btnSWANExport.Name = "btnSWANExport";
            this.btnSWANExport.Size = new System.Drawing.Size(172, 23);
            this.btnSWANExport.TabIndex = 1;
            this.btnSWANExport.Text = "Export SWAN Files";
            this.btnSWANExport.UseVisualStyleBackColor = true;
            this.btnSWANExport.Click += new System.EventHandler(this.btnSWANExport_Click);
            // 
            // gbSWAN
            // 
            this.gbSWAN.Controls.Add(this.btnSWANExport);
            this.gbSWAN.Controls.Add(this.btnSWANParams);
            this.gbSWAN.Controls.Add(this.btnSWANRun);
            this.gbSWAN.Location = new System.Drawing.Point(10, 112);
            this.gbSWAN.Name = "gbSWAN";
            this.gbSWAN.Size = new System.Drawing.Size(312, 105);
            this.gbSWAN.TabIndex = 5;
            this.gbSWAN.TabStop = false;
            this.gbSWAN.Text = "SWAN";
            // 
            // btnSWANParams
            // 
            this.btnSWANParams.Location = new System.Drawing.Point(62, 76);
            this.btnSWANParams.Name = "btnSWANParams";
            this.btnSWANParams.Size = new System.Drawing.Size(172, 23);
            this.btnSWANParams.TabIndex = 2;
            this.btnSWANParams.Text = "Import SWAN Results";
            this.btnSWANParams.UseVisualStyleBackColor = true;
            this.btnSWANParams.Click += new System.EventHandler(this.btnSWANParams_Click);
            // 
            // ssStatus
            // 
            this.ssStatus.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatusMsg,
            this.pgLongProcess});
            this.ssStatus.Location = new System.Drawing.Point(0, 405);
            this.ssStatus.Name = "ssStatus";
            this.ssStatus.Size = new System.Drawing.Size(693, 22);
            this.ssStatus.TabIndex = 52;
            this.ssStatus.Text = "StatusStrip1";
            // 
            // lblStatusMsg
            // 
            this.lblStatusMsg.Name = "lblStatusMsg";
            this.lblStatusMsg.Size = new System.Drawing.Size(42, 17);
            this.lblStatusMsg.Text = "Ready";
            // 
            // pgLongProcess
            // 
            this.pgLongProcess.Name = "pgLongProcess";
            this.pgLongProcess.Size = new System.Drawing.Size(100, 16);
            // 
            // frmWaves
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(693, 427);
            this.Controls.Add(this.ssStatus);
            this.Controls.Add(this.gbSWAN);
            this.Controls.Add(this.gbBulkParameter);
            this.Controls.Add(this.gbAvailableWave);
            this.Controls.Add(this.Cancel_Button);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.chkWaveCell);
            this.Controls.Add(this.gbWaveChoice);
            this.Controls.Add(this.gbPolygon);
            this.Controls.Add(this.txtWaveCells);
            this.Controls.Add(this.Label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWaves";
            this.Tag = "Waves_SWAN";
            this.Text = "Wave Settings";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmWaves_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmWaves_HelpRequested);
            this.gbWaveChoice.ResumeLayout(false);
            this.gbWaveChoice.PerformLayout();
            this.gbAvailableWave.ResumeLayout(false);
            this.gbPolygon.ResumeLayout(false);
            this.gbPolygon.PerformLayout();
            this.gbBulkParameter.ResumeLayout(false);
            this.gbBulkParameter.PerformLayout();
            this.gbSWAN.ResumeLayout(false);
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
