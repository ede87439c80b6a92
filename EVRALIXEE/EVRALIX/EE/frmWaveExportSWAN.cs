/*
 * Builds the dialog for SWAN export settings. The constructor refreshes the model's stored SWAN
 * settings, copies them into a private working SwanModel and shows them through ShowModel. Edits
 * to the two day fields update the calendar dates shown beside them. The Settings and Boundary
 * Conditions dialogs are given the working instance, not the model's stored one. btnOK_Click
 * parses and checks the window and time step, writes each check box back by its Tag, and then
 * copies the working instance into mdl.WaveModule.SwanModel; Cancel has no handler and never
 * reaches that copy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Dialog that edits a working SwanModel copy and writes it back to the model's wave module
    /// only when OK passes validation.
    /// </summary>
    public class frmWaveExportSWAN : System.Windows.Forms.Form
    {
        /// <summary>
        /// Model being edited. Its Timing bounds clamp and check the window, its DateBase anchors
        /// the day-to-date display, and its WaveModule.SwanModel receives the result on OK.
        /// </summary>
        private EVRALIX.EFDC.Model mdl;
        /// <summary>
        /// Working copy filled in the constructor. The child dialogs and btnOK_Click receive this
        /// instance, so mdl keeps its stored settings until OK succeeds.
        /// </summary>
        private EVRALIX.EFDC.SwanModel swan;
        IODiagnostic diag;
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBoxOutput;
        private System.Windows.Forms.CheckBox chkCellFaceInfo;
        private System.Windows.Forms.CheckBox chkJet;
        private System.Windows.Forms.CheckBox chkBlock;
        private System.Windows.Forms.CheckBox chkBaffel;
        private System.Windows.Forms.CheckBox chkCellCenter;
        private System.Windows.Forms.CheckBox chkCDHE;
        private System.Windows.Forms.CheckBox chkQHSE;
        private System.Windows.Forms.CheckBox chkPoints;
        private System.Windows.Forms.CheckBox chkBoundaries;
        private System.Windows.Forms.GroupBox groupBoxTS;


        /// <summary>
        /// Holds swan.TimeStep, whatever its name. btnOK_Click checks it against the length of the
        /// day window.
        /// </summary>
        private System.Windows.Forms.TextBox txtGridScale;
        private System.Windows.Forms.TextBox txtDateMax;
        /// <summary>
        /// Start and end of the window, as a number of days after mdl.Timing.DateBase.
        /// </summary>
        private System.Windows.Forms.TextBox txtDateMin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTimeInterval;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnBC;
        private GroupBox groupBox1;
        /// <summary>
        /// Save directory text, loaded from and stored to swan.FilePath.
        /// </summary>
        private TextBox textBox1;
        private Button btnFilePath;
        private Button btnOK;
        private Button btnCancel;
        private TextBox txtDaysMax;
        /// <summary>
        /// Calendar dates for txtDateMin and txtDateMax, written by the TextChanged handlers.
        /// Nothing in this class reads them back.
        /// </summary>
        private TextBox txtDays;
        /// <summary>
        /// Without an access modifier this field is private. It sits in groupBoxOutput with Tag 9,
        /// so the Tag loops map it to Used[9] like the named boxes.
        /// </summary>
        CheckBox checkBox4;

        public frmWaveExportSWAN(EVRALIX.EFDC.Model model, IODiagnostic diag)
        {
            // Must run first, because ShowModel and the event handlers use the controls it
            // creates.
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            mdl = model;
            // Works on a separate instance so that Cancel leaves mdl.WaveModule.SwanModel as it
            // was after the refresh on the next line.
            swan = new EVRALIX.EFDC.SwanModel(mdl);
            // Refreshes the stored SWAN settings from the current model before they are copied
            // into the working instance.
            mdl.WaveModule.SwanModel.GetDataFromModel(mdl);
            swan.GetDataFrom(mdl.WaveModule.SwanModel);
            this.diag = diag;
            this.ShowModel();
        }
        /// <summary>
        /// Clamps the stored time window to the model's TBEGIN..TEND and copies the settings into
        /// the controls.
        /// </summary>
        private void ShowModel()
        {
            // The order of these four clamps matters. A NaN fails every comparison, so it is only
            // replaced on the NaN checks. Example: TBEGIN 0, TEND 10, begin 12, end 5 gives begin
            // 5, end 5.
            if (this.swan.TimeBegin > this.swan.TimeEnd) this.swan.TimeBegin = this.swan.TimeEnd;
            if (double.IsNaN(this.swan.TimeBegin) || this.swan.TimeBegin < this.mdl.Timing.TBEGIN) this.swan.TimeBegin = this.mdl.Timing.TBEGIN;
            // Reached only when begin was raised to TBEGIN above a stored end. The end is then
            // widened to the full model end.
            if (this.swan.TimeBegin > this.swan.TimeEnd) this.swan.TimeEnd = this.mdl.Timing.TEND;
            // Example with TBEGIN 0 and TEND 10: a NaN begin and an end of 4 give begin 0 and end
            // 4; a begin of 3 and an end of 15 give begin 3 and end 10.
            if (double.IsNaN(this.swan.TimeEnd) || this.swan.TimeEnd > this.mdl.Timing.TEND) this.swan.TimeEnd = this.mdl.Timing.TEND;
            // A changed Text raises txtDateMin_TextChanged, which fills txtDays. The designer
            // attaches that handler after setting its own initial Text, so it first runs here,
            // once mdl is set. The format keeps at least one decimal: 3 shows as 3.0 and 1.25 as
            // 1.25.
            this.txtDateMin.Text = this.swan.TimeBegin.ToString("0.0#####");
            this.txtDateMax.Text = this.swan.TimeEnd.ToString("0.0#####");

            this.btnBC.Enabled = this.mdl.BcGroupLevel.Count > 0;

            this.textBox1.Text = this.swan.FilePath;
            // ToString and the TryParse in btnOK_Click both use the current culture, so the value
            // reads back the same way.
            this.txtGridScale.Text = this.swan.TimeStep.ToString();

            // Every CheckBox in groupBoxOutput must have a non-null Tag, because Tag.ToString() is
            // called without a check.
            foreach (Control c in groupBoxOutput.Controls)
            {
                if (c is CheckBox)
                {
                    CheckBox checkbox = (CheckBox)c;
                    int i = 0;
                    // A Tag that does not parse leaves i at 0, so that checkbox maps to Used[0].
                    // The designer tags run from 0 to 9.
                    int.TryParse(checkbox.Tag.ToString(), out i);
                    // Used needs at least ten entries for Tags 0 to 9. Setting Checked to a new
                    // value raises that box's CheckedChanged handler, so usage codes are logged
                    // while the dialog loads as well as on clicks.
                    checkbox.Checked = this.swan.Used[i];
                }
            }

            // Runs the baffle handler, so btnBC ends up enabled from chkBaffel and the
            // BcGroupLevel test above is replaced.
            this.CheckedChanged(null, null);
        }


        private void txtDateMin_TextChanged(object sender, System.EventArgs e)
        {
            DateTime date;
            double d;
            // Unparsable text leaves d at 0, so the shown date is DateBase itself.
            double.TryParse(this.txtDateMin.Text, out d);

            // The fraction becomes a time of day. Example: 1.5 gives DateBase plus one day and 12
            // hours.
            date = mdl.Timing.DateBase.AddDays(d);
            this.txtDays.Text = date.ToString(StringConstants.FormatDateTime);
        }

        private void txtDateMax_TextChanged(object sender, System.EventArgs e)
        {
            DateTime date;
            double d;
            // Same conversion as txtDateMin_TextChanged, for the end of the window.
            double.TryParse(this.txtDateMax.Text, out d);

            date = mdl.Timing.DateBase.AddDays(d);
            this.txtDaysMax.Text = date.ToString(StringConstants.FormatDateTime);
        }
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog FileDialog = new System.Windows.Forms.OpenFileDialog();
                // The file dialog serves as a folder picker. Only the directory of the typed or
                // chosen name is kept, so the file need not exist.
                FileDialog.ValidateNames = false;
                FileDialog.CheckFileExists = false;
                FileDialog.CheckPathExists = true;

                FileDialog.InitialDirectory = this.mdl.AnalysisPath;
                FileDialog.FileName = "Save Files here.At least 8 letter name";

                if (FileDialog.ShowDialog() == DialogResult.OK)
                {
                    // GetDirectoryName drops the file part, so the placeholder name is discarded.
                    // Example: runs\swan\name.txt gives runs\swan.
                    this.textBox1.Text = Path.GetDirectoryName(FileDialog.FileName);
                }

            }
            catch (Exception ex)
            {
                // Any exception while building or showing the file dialog is reported here, and
                // textBox1 keeps its text.
                MessageBox.Show(ex.Message, "Invalid directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSettings_Click(object sender, System.EventArgs e)
        {
            // Modal and owned by this form. Its result is ignored, and whatever it leaves in swan
            // is kept unless this dialog is cancelled.
            EVRALIX.EE.frmSWANSettings frm = new frmSWANSettings(this.swan);
            EVRALIX.Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);
        }

        private void btnBC_Click(object sender, System.EventArgs e)
        {
            // Gets both the model and the working swan. It can open only while chkBaffel is
            // checked, because CheckedChanged controls btnBC.
            frmWaveBcSWAN frm = new EVRALIX.EE.frmWaveBcSWAN(this.mdl, this.swan);
            EVRALIX.Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);

        }
        /// <summary>
        /// Validates the window and time step and copies the choices into swan. Then it pushes them
        /// to the model.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            double d;
            // Text that does not parse gives 0, which passes this check whenever TBEGIN is 0 or
            // less.
            double.TryParse(this.txtDateMin.Text, out d);
            // Only the lower bound is tested here. The start's position relative to the end is
            // tested indirectly by the time-step check below.
            if (d < this.mdl.Timing.TBEGIN)
            {
                MessageBox.Show(string.Format("Min Date is out of range. {0} - {1}", mdl.Timing.TBEGIN, mdl.Timing.TEND));

                this.txtDateMin.Focus();
                // btnOK carries DialogResult.OK, so resetting to None keeps the dialog open after
                // a failed check.
                this.DialogResult = DialogResult.None;
                return;
            }
            double dd;
            // The end is tested only against TEND. Text that does not parse gives 0.
            double.TryParse(this.txtDateMax.Text,out dd);
            if (dd > this.mdl.Timing.TEND)
            {
                MessageBox.Show(string.Format("Max date is out of range. {0} - {1}", mdl.Timing.TBEGIN, mdl.Timing.TEND));

                this.txtDateMax.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            
            // The dates are stored before the time-step check. If that check fails, swan keeps the
            // new dates while the dialog stays open.
            this.swan.TimeBegin = d;
            this.swan.TimeEnd = dd;

            double gs;
            double.TryParse(this.txtGridScale.Text, out gs);

            // The window is in days and the step in hours. Example: start 0, end 2 allows a step
            // up to (2-0)*24 = 48. An unparsable step gives 0 and is rejected.
            if (gs <= 0 || gs > (dd-d)*24)
            {
                // A reversed window makes the limit negative, so any positive step fails with the
                // second message. Example: start 5 and end 3 give (3-5)*24 = -48.
                if(gs<=0) MessageBox.Show(string.Format("Invalid TIMESTEP."));
                else MessageBox.Show(string.Format("TIMESTEP must be smaller than SIMULATION period"));

                this.txtGridScale.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            this.swan.TimeStep = gs;

            foreach (Control c in groupBoxOutput.Controls)
            {
                if (c is CheckBox)
                {
                    CheckBox checkbox = (CheckBox)c;
                    int i = 0;
                    int.TryParse(checkbox.Tag.ToString(), out i);
                    // Writes each box back to the same Used slot that ShowModel read it from. The
                    // Tag indices must match both ways.
                    this.swan.Used[i]=checkbox.Checked;
                }
            }
            // This only ever sets IsQuadruplet. Unchecking CDHE does not clear a value already
            // true.
            if (this.chkCDHE.Checked) this.swan.IsQuadruplet = true;

            // Any non-empty text passes, whether or not the folder exists. Empty text keeps the
            // previous FilePath.
            if (Directory.Exists(this.textBox1.Text) || !string.IsNullOrEmpty(this.textBox1.Text))
            {
                // The text is stored as typed. It is not trimmed or made into a full path.
                this.swan.FilePath = this.textBox1.Text;
            }
            // Copies the validated working settings into the model. Nothing reaches the model
            // before this line.
            this.mdl.WaveModule.SwanModel.GetDataFrom(this.swan) ;
           
               
        }
        private void CheckedChanged(object sender, System.EventArgs e)
        {
            // Shared handler for chkBaffel and the initial call from ShowModel. The Boundary
            // Conditions button follows only this box.
            this.btnBC.Enabled = this.chkBaffel.Checked;
            // Usage codes 76001 to 76009 identify which checkbox changed. This one is shared with
            // the call from ShowModel.
            TrackLogs.InsertCode(76006, "");
        }

        /// <summary>
        /// The title-bar help button and F1 open the same help through CommonLib.ShowHelp.
        /// </summary>
        private void frmWaveExportSWAN_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        private void frmWaveExportSWAN_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            CommonLib.ShowHelp(this);
            // Marking the request handled stops it from being passed on to a parent control's
            // HelpRequested handler.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// These codes do not follow the Tag values: chkCDHE has Tag 4 but logs 76005.
        /// chkCellFaceInfo and checkBox4 have no handler, so they log nothing.
        /// </summary>
        private void chkBoundaries_CheckedChanged(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(76001, "");
        }

        private void chkPoints_CheckedChanged(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(76002, "");
        }

        private void chkQHSE_CheckedChanged(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(76003, "");
        }

        private void chkCDHE_CheckedChanged(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(76005, "");
        }

        private void chkJet_CheckedChanged(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(76007, "");
        }

        private void chkCellCenter_CheckedChanged(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(76008, "");
        }

        private void chkBlock_CheckedChanged(object sender, System.EventArgs e)
        {
            TrackLogs.InsertCode(76009, "");
        }

        #region Standard Form Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout. The Tag strings on the groupBoxOutput check boxes are the Used indices
        /// that ShowModel and btnOK_Click depend on. btnOK's DialogResult of OK is what closes the
        /// dialog after a successful click. The initial Checked and Text values set here are
        /// overwritten by ShowModel.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxOutput = new System.Windows.Forms.GroupBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.chkCellFaceInfo = new System.Windows.Forms.CheckBox();
            this.chkJet = new System.Windows.Forms.CheckBox();
            this.chkBlock = new System.Windows.Forms.CheckBox();
            this.chkBaffel = new System.Windows.Forms.CheckBox();
            this.chkCellCenter = new System.Windows.Forms.CheckBox();
            this.chkCDHE = new System.Windows.Forms.CheckBox();
            this.chkQHSE = new System.Windows.Forms.CheckBox();
            this.chkPoints = new System.Windows.Forms.CheckBox();
            this.chkBoundaries = new System.Windows.Forms.CheckBox();
            this.groupBoxTS = new System.Windows.Forms.GroupBox();
            this.txtGridScale = new System.Windows.Forms.TextBox();
            this.txtDaysMax = new System.Windows.Forms.TextBox();
            this.txtDateMax = new System.Windows.Forms.TextBox();
            this.txtDays = new System.Windows.Forms.TextBox();
            this.txtDateMin = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTimeInterval = new System.Windows.Forms.TextBox();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnBC = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnFilePath = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxOutput.SuspendLayout();
            this.groupBoxTS.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxOutput
            // 
            this.groupBoxOutput.Controls.Add(this.checkBox4);
            this.groupBoxOutput.Controls.Add(this.chkCellFaceInfo);
            this.groupBoxOutput.Controls.Add(this.chkJet);
            this.groupBoxOutput.Controls.Add(this.chkBlock);
            this.groupBoxOutput.Controls.Add(this.chkBaffel);
            this.groupBoxOutput.Controls.Add(this.chkCellCenter);
            this.groupBoxOutput.Controls.Add(this.chkCDHE);
            this.groupBoxOutput.Controls.Add(this.chkQHSE);
            this.groupBoxOutput.Controls.Add(this.chkPoints);
            this.groupBoxOutput.Controls.Add(this.chkBoundaries);
            this.groupBoxOutput.Location = new System.Drawing.Point(12, 12);
            this.groupBoxOutput.Name = "groupBoxOutput";
            this.groupBoxOutput.Size = new System.Drawing.Size(489, 114);
            this.groupBoxOutput.TabIndex = 0;
            this.groupBoxOutput.TabStop = false;
            this.groupBoxOutput.Text = "Spaero Components";
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(11, 88);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(77, 17);
            this.checkBox4.TabIndex = 10;
            this.checkBox4.Tag = "9";
            this.checkBox4.Text = "SWAN_4.5";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // chkCellFaceInfo
            // 
            this.chkCellFaceInfo.AutoSize = true;
            this.chkCellFaceInfo.Enabled = false;
            this.chkCellFaceInfo.Location = new System.Drawing.Point(147, 19);
            this.chkCellFaceInfo.Name = "chkCellFaceInfo";
            this.chkCellFaceInfo.Size = new System.Drawing.Size(130, 17);
            this.chkCellFaceInfo.TabIndex = 2;
            this.chkCellFaceInfo.Tag = "1";
            this.chkCellFaceInfo.Text = "Cell && Face Information";
            this.chkCellFaceInfo.UseVisualStyleBackColor = true;
            // 
            // chkJet
            // 
            this.chkJet.AutoSize = true;
            this.chkJet.Enabled = false;
            this.chkJet.Location = new System.Drawing.Point(314, 19);
            this.chkJet.Name = "chkJet";
            this.chkJet.Size = new System.Drawing.Size(147, 17);
            this.chkJet.TabIndex = 3;
            this.chkJet.Tag = "2";
            this.chkJet.Text = "Jets                       (JETINFO)";
            this.chkJet.UseVisualStyleBackColor = true;
            this.chkJet.CheckedChanged += new System.EventHandler(this.chkJet_CheckedChanged);
            // 
            // chkBlock
            // 
            this.chkBlock.AutoSize = true;
            this.chkBlock.Checked = true;
            this.chkBlock.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBlock.Enabled = false;
            this.chkBlock.Location = new System.Drawing.Point(314, 65);
            this.chkBlock.Name = "chkBlock";
            this.chkBlock.Size = new System.Drawing.Size(107, 17);
            this.chkBlock.TabIndex = 9;
            this.chkBlock.Tag = "8";
            this.chkBlock.Text = "Block Information";
            this.chkBlock.UseVisualStyleBackColor = true;
            this.chkBlock.CheckedChanged += new System.EventHandler(this.chkBlock_CheckedChanged);
            // 
            // chkBaffel
            // 
            this.chkBaffel.AutoSize = true;
            this.chkBaffel.Location = new System.Drawing.Point(147, 65);
            this.chkBaffel.Name = "chkBaffel";
            this.chkBaffel.Size = new System.Drawing.Size(152, 17);
            this.chkBaffel.TabIndex = 8;
            this.chkBaffel.Tag = "7";
            this.chkBaffel.Text = "Baffles                     (BFINFO)";
            this.chkBaffel.UseVisualStyleBackColor = true;
            this.chkBaffel.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // chkCellCenter
            // 
            this.chkCellCenter.AutoSize = true;
            this.chkCellCenter.Enabled = false;
            this.chkCellCenter.Location = new System.Drawing.Point(314, 42);
            this.chkCellCenter.Name = "chkCellCenter";
            this.chkCellCenter.Size = new System.Drawing.Size(96, 17);
            this.chkCellCenter.TabIndex = 6;
            this.chkCellCenter.Tag = "5";
            this.chkCellCenter.Text = "Cell Centroids";
            this.chkCellCenter.UseVisualStyleBackColor = true;
            this.chkCellCenter.CheckedChanged += new System.EventHandler(this.chkCellCenter_CheckedChanged);
            // 
            // chkCDHE
            // 
            this.chkCDHE.AutoSize = true;
            this.chkCDHE.Location = new System.Drawing.Point(147, 42);
            this.chkCDHE.Name = "chkCDHE";
            this.chkCDHE.Size = new System.Drawing.Size(94, 17);
            this.chkCDHE.TabIndex = 5;
            this.chkCDHE.Tag = "4";
            this.chkCDHE.Text = "CDHE(CDHDT)";
            this.chkCDHE.UseVisualStyleBackColor = true;
            this.chkCDHE.CheckedChanged += new System.EventHandler(this.chkCDHE_CheckedChanged);
            // 
            // chkQHSE
            // 
            this.chkQHSE.AutoSize = true;
            this.chkQHSE.Checked = true;
            this.chkQHSE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkQHSE.Location = new System.Drawing.Point(11, 65);
            this.chkQHSE.Name = "chkQHSE";
            this.chkQHSE.Size = new System.Drawing.Size(119, 17);
            this.chkQHSE.TabIndex = 7;
            this.chkQHSE.Tag = "6";
            this.chkQHSE.Text = "QSUMDT(QSUME)";
            this.chkQHSE.UseVisualStyleBackColor = true;
            this.chkQHSE.CheckedChanged += new System.EventHandler(this.chkQHSE_CheckedChanged);
            // 
            // chkPoints
            // 
            this.chkPoints.AutoSize = true;
            this.chkPoints.Checked = true;
            this.chkPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPoints.Location = new System.Drawing.Point(11, 42);
            this.chkPoints.Name = "chkPoints";
            this.chkPoints.Size = new System.Drawing.Size(115, 17);
            this.chkPoints.TabIndex = 4;
            this.chkPoints.Tag = "3";
            this.chkPoints.Text = "Sensor Points(XYIJ)";
            this.chkPoints.UseVisualStyleBackColor = true;
            this.chkPoints.CheckedChanged += new System.EventHandler(this.chkPoints_CheckedChanged);
            // 
            // chkBoundaries
            // 
            this.chkBoundaries.AutoSize = true;
            this.chkBoundaries.Checked = true;
            this.chkBoundaries.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoundaries.Location = new System.Drawing.Point(11, 19);
            this.chkBoundaries.Name = "chkBoundaries";
            this.chkBoundaries.Size = new System.Drawing.Size(85, 17);
            this.chkBoundaries.TabIndex = 1;
            this.chkBoundaries.Tag = "0";
            this.chkBoundaries.Text = "Boundaries";
            this.chkBoundaries.UseVisualStyleBackColor = true;
            this.chkBoundaries.CheckedChanged += new System.EventHandler(this.chkBoundaries_CheckedChanged);
            // 
            // groupBoxTS
            // 
            this.groupBoxTS.Controls.Add(this.txtGridScale);
            this.groupBoxTS.Controls.Add(this.txtDaysMax);
            this.groupBoxTS.Controls.Add(this.txtDateMax);
            this.groupBoxTS.Controls.Add(this.txtDays);
            this.groupBoxTS.Controls.Add(this.txtDateMin);
            this.groupBoxTS.Controls.Add(this.label3);
            this.groupBoxTS.Controls.Add(this.label2);
            this.groupBoxTS.Controls.Add(this.label4);
            this.groupBoxTS.Location = new System.Drawing.Point(12, 132);
            this.groupBoxTS.Name = "groupBoxTS";
            this.groupBoxTS.Size = new System.Drawing.Size(330, 108);
            this.groupBoxTS.TabIndex = 1;
            this.groupBoxTS.TabStop = false;
            this.groupBoxTS.Text = "SWAN Time Intervals";
            // 
            // txtGridScale
            // 
            this.txtGridScale.Location = new System.Drawing.Point(129, 71);
            this.txtGridScale.Name = "txtGridScale";
            this.txtGridScale.Size = new System.Drawing.Size(54, 20);
            this.txtGridScale.TabIndex = 8;
            this.txtGridScale.Text = "0.001";
            // 
            // txtDaysMax
            // 
            this.txtDaysMax.Location = new System.Drawing.Point(189, 45);
            this.txtDaysMax.Name = "txtDaysMax";
            this.txtDaysMax.Size = new System.Drawing.Size(136, 20);
            this.txtDaysMax.TabIndex = 6;
            // 
            // txtDateMax
            // 
            this.txtDateMax.Location = new System.Drawing.Point(129, 45);
            this.txtDateMax.Name = "txtDateMax";
            this.txtDateMax.Size = new System.Drawing.Size(54, 20);
            this.txtDateMax.TabIndex = 5;
            this.txtDateMax.Text = "7300.0";
            this.txtDateMax.TextChanged += new System.EventHandler(this.txtDateMax_TextChanged);
            // 
            // txtDays
            // 
            this.txtDays.Location = new System.Drawing.Point(189, 19);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(136, 20);
            this.txtDays.TabIndex = 3;
            // 
            // txtDateMin
            // 
            this.txtDateMin.Location = new System.Drawing.Point(129, 19);
            this.txtDateMin.Name = "txtDateMin";
            this.txtDateMin.Size = new System.Drawing.Size(54, 20);
            this.txtDateMin.TabIndex = 2;
            this.txtDateMin.Text = "0.0";
            this.txtDateMin.TextChanged += new System.EventHandler(this.txtDateMin_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 20);
            this.label3.TabIndex = 7;
            this.label3.Text = "Simulation Period End:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "Simulation Period Start:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(5, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 20);
            this.label4.TabIndex = 1;
            this.label4.Text = "Hydrodynamic Period Start:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(348, 140);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 20);
            this.label5.TabIndex = 3;
            this.label5.Text = "Time Interval:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTimeInterval
            // 
            this.txtTimeInterval.Location = new System.Drawing.Point(438, 139);
            this.txtTimeInterval.Name = "txtTimeInterval";
            this.txtTimeInterval.Size = new System.Drawing.Size(54, 20);
            this.txtTimeInterval.TabIndex = 4;
            this.txtTimeInterval.Text = "0.001";
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(371, 174);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(120, 23);
            this.btnSettings.TabIndex = 5;
            this.btnSettings.Text = "Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnBC
            // 
            this.btnBC.Location = new System.Drawing.Point(371, 216);
            this.btnBC.Name = "btnBC";
            this.btnBC.Size = new System.Drawing.Size(120, 23);
            this.btnBC.TabIndex = 6;
            this.btnBC.Text = "Boundary Conditions";
            this.btnBC.UseVisualStyleBackColor = true;
            this.btnBC.Click += new System.EventHandler(this.btnBC_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.btnFilePath);
            this.groupBox1.Location = new System.Drawing.Point(12, 247);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(489, 47);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Save directory";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(11, 19);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(368, 20);
            this.textBox1.TabIndex = 0;
            // 
            // btnFilePath
            // 
            this.btnFilePath.Location = new System.Drawing.Point(382, 17);
            this.btnFilePath.Name = "btnFilePath";
            this.btnFilePath.Size = new System.Drawing.Size(75, 23);
            this.btnFilePath.TabIndex = 2;
            this.btnFilePath.Text = "...";
            this.btnFilePath.UseVisualStyleBackColor = true;
            this.btnFilePath.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(307, 312);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(426, 312);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmExportSwanShapefile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 345);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBC);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.groupBoxTS);
            this.Controls.Add(this.groupBoxOutput);
            this.Controls.Add(this.txtTimeInterval);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportSwanShapefile";
            this.Tag = "169396";
            this.Text = "Export SWAN Input Files";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmWaveExportSWAN_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmWaveExportSWAN_HelpRequested);
            this.groupBoxOutput.ResumeLayout(false);
            this.groupBoxOutput.PerformLayout();
            this.groupBoxTS.ResumeLayout(false);
            this.groupBoxTS.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
