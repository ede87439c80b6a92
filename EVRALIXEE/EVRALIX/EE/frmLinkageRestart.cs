/*
 * Runs the restart-options dialog for an EFDC model. It copies the model's Restart flags into
 * three start modes (cold start, hot start from chosen files, or continuation from an SST restart
 * file in the work folder's "restart" subfolder) and writes the choices back into the model. The
 * constructor calls OutputValues, which fills the controls and the restart-file list. The radio
 * handlers call UpdateControlStates to show the controls for the chosen mode. "Select Files..."
 * runs a chain of file prompts that copy and read initial-condition files, then adjusts model
 * flags and the time base. OK calls SaveValues. Every handler uses the shared pEFDC, pRestart and
 * pStatus, so the form must be built with the model constructor before any event fires.
 */
using System;
using System.Windows.Forms;
using System.IO;

using EVRALIX.EFDC;

using System.Drawing;
namespace EVRALIX.EE
{
    /// <summary>
    /// Reads and writes the model directly, so its changes take effect on the model as they are
    /// made. Cancel does not undo flags already set by UpdateControlStates or btnSelect_Click.
    /// </summary>
    public class frmLinkageRestart : Form
    {
        /// <summary>
        /// True only while the model constructor is filling the controls.
        /// </summary>
        private bool bWindowCreating = false;

        /// <summary>
        /// Model edited by every handler; most methods dereference it without a null check.
        /// </summary>
        private EVRALIX.EFDC.Model pEFDC = null;
        /// <summary>
        /// Taken from pEFDC.Restart in the constructor and used as the restart settings for the
        /// rest of the form's life.
        /// </summary>
        private EVRALIX.EFDC.Restart pRestart = null;
        /// <summary>
        /// Diagnostic sink passed to CheckOutput and the file readers; SaveValues also writes a
        /// warning into its Text.
        /// </summary>
        private EVRALIX.EFDC.IODiagnostic pStatus = null;

        /// <summary>
        /// Owns the tooltip so Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbxInitial;
        private System.Windows.Forms.GroupBox gbxHotStart;
        private System.Windows.Forms.RadioButton optRestartUnused;
        private System.Windows.Forms.RadioButton optSingleFile;
        private System.Windows.Forms.RadioButton optColdStart;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtRestartFrequency;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.CheckBox chkExtendScenario;
        private System.Windows.Forms.CheckBox chkOverWrite;
        /// <summary>
        /// The first entry is a fixed text item; each later entry is the name of an .rst file whose
        /// name contains "SST".
        /// </summary>
        private System.Windows.Forms.ComboBox cboInitialFile;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.CheckBox chkWriteRestartFiles;
        private System.Windows.Forms.CheckBox chkOutputResults;
        /// <summary>
        /// Tooltips on the date, frequency and file-list controls are rewritten at run time by
        /// UpdateInitialFilesList.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;


        /// <summary>
        /// Builds the controls and takes the window icon from the running executable. On its own it
        /// leaves pEFDC null, so the handlers cannot run until a model is supplied.
        /// </summary>
        public frmLinkageRestart()
        {
            InitializeComponent();

            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }


        /// <summary>
        /// The model must not be null, because its Restart is read at once. The fields are set
        /// before OutputValues, which reads all three.
        /// </summary>
        public frmLinkageRestart(EVRALIX.EFDC.Model model, EVRALIX.EFDC.IODiagnostic diag) : this()
        {
            bWindowCreating = true;

            pEFDC = model;
            pStatus = diag;
            // All later restart reads and writes go through this reference.
            pRestart = pEFDC.Restart;

            // Setting radio and check states here fires their CheckedChanged handlers during
            // construction.
            OutputValues();

            bWindowCreating = false;
        }


        /// <summary>
        /// A null model is ignored. pRestart is not refreshed here, so it still refers to the
        /// Restart taken in the constructor.
        /// </summary>
        public void SetControls(EVRALIX.EFDC.Model model)
        {
            if (model == null) return;
            pEFDC = model;
        }


        /// <summary>
        /// Hides the mode-specific controls, then shows those for the checked radio and sets the
        /// per-constituent ISCI flags for indices 1 to 8. The argument is read only in the
        /// continuation branch.
        /// </summary>
        private void UpdateControlStates(bool a_bDateColdReasonable = false)
        {
            // Reset first so that switching modes never leaves another mode's controls visible.
            btnSelect.Visible = false;
            chkOverWrite.Visible = false;
            chkExtendScenario.Visible = false;
            cboInitialFile.Visible = false;

            // Hot start shows the file picker and the overwrite and extend options.
            if (optSingleFile.Checked)
            {
                btnSelect.Visible = true;
                chkOverWrite.Visible = true;
                chkExtendScenario.Visible = true;
            }
            else if (optRestartUnused.Checked)
            {

                cboInitialFile.Visible = true;

                // The warning and the flag rewrite happen only when the caller asks for it and the
                // model is not already in continuation (ICONTINUE 0). On load with ICONTINUE above
                // 0, no message appears.
                if (a_bDateColdReasonable && pRestart.ICONTINUE == 0)
                {
                    MessageBox.Show("Restart files were found." + "\n" + "\n" +
                                    "The EFDC Model will use the inital conditions saved in this file by default " +
                                    "as if the Cold Start option was specfied.  The inital start date " +
                                    "has been reset to the begining time date of the restart file.  In " +
                                    "the event the restart file was created for a starting date that does " +
                                    "not preceed the starting date of current EFDC WS, the restart will be ignored." +
                                    "\n" + "\n" +
                                    "If your intention was to extend the EFDC WS Model as a continuous simulation " +
                                    "the beginning time of the WS will automatically be reset to the ending time of " +
                                    "the restart file when you write the EFDC WS n_files and run the model.",
                                    "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // ISCI[k] becomes 1 only when both ISTRAN[k] and ISCO[k] are positive. For
                    // example, ISTRAN[2]=1 with ISCO[2]=0 gives ISCI[2]=0. Index 0 is not touched.
                    for (int k = 1; k < 9; k++)
                    {
                        pRestart.ISCI[k] = (pEFDC.ISTRAN[k] > 0 && pRestart.ISCO[k] > 0) ? 1 : 0;
                    }
                }
            }
            else if (optColdStart.Checked)
            {
                // Cold start clears ISCI for indices 1 to 8 so no constituent is taken from a
                // restart.
                for (int k = 1; k < 9; k++)
                {
                    pRestart.ISCI[k] = 0;
                }
            }
        }


        /// <summary>
        /// CheckedChanged fires both when this radio is checked and when it is unchecked, so
        /// UpdateControlStates runs for both transitions of a mode switch.
        /// </summary>
        private void optColdStart_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlStates();

            // Each radio handler logs its own numeric code through TrackLogs after the controls
            // are updated.
            TrackLogs.InsertCode(88001);
        }


        private void optSingleFile_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlStates();

            TrackLogs.InsertCode(88002);
        }


        /// <summary>
        /// Passes true so that entering continuation can show the warning and rebuild ISCI. When
        /// this radio is being unchecked, its branch in UpdateControlStates is not taken, so the
        /// flag has no effect.
        /// </summary>
        private void optRestartUnused_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlStates(true);

            TrackLogs.InsertCode(88003);
        }


        private void chkWriteRestartFiles_CheckedChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// btnOK has DialogResult OK, so the form closes after SaveValues returns. If SaveValues
        /// throws, the model may be partly updated.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveValues();
        }

        /// <summary>
        /// Refills cboInitialFile from WorkPath\restart and selects the last SST entry found. It
        /// returns early, before clearing the list, when WorkPath is null or the folder does not
        /// exist; the previous items and optRestartUnused visibility then stay as they were.
        /// </summary>
        void UpdateInitialFilesList()
        {
            toolTip1.SetToolTip(this.txtRestartFrequency,
                "The option to extend a previous simulation (Hot Start) requires you select a valid restart file.");

            if (pEFDC.WorkPath == null) return;
            string folder = Path.Combine(pEFDC.WorkPath, "restart");
            if (!Directory.Exists(folder)) return;

            // Files come in the order Directory.GetFiles returns them, so "last" below means last
            // in that order, not newest.
            string[] files = Directory.GetFiles(folder, "*.rst");
            cboInitialFile.Items.Clear();
            // The fixed first item is always present after a refill, which is why a count above 1
            // means at least one SST restart file was found.
            cboInitialFile.Items.Add("SST_536.ic  (provides all necessary ICs for the 5/17/2014 stage hotstart restart WS file)");

            foreach (string rstFile in files)
            {
                FileInfo fi = new FileInfo(rstFile);
                // Case-insensitive match on the file name only. For example, "run_sst_2.rst" is
                // kept and "run2.rst" is skipped.
                if (fi.Name.ToUpper().IndexOf("SST") != -1)
                {
                    cboInitialFile.Items.Add(fi.Name);
                }
            }

            // Default start-date text, kept when no SST file is found.
            this.txtDate.Text = "10";
            toolTip1.SetToolTip(this.txtDate, "Start date of the initial conditions.");

            // Continuation is offered only when at least one SST file exists.
            optRestartUnused.Visible = false;

            // With the fixed entry plus SST_1.rst and SST_2.rst, Count is 3 and index 2
            // (SST_2.rst) is selected.
            if (cboInitialFile.Items.Count > 1)
            {

                optRestartUnused.Visible = true;

                toolTip1.SetToolTip(this.cboInitialFile, cboInitialFile.Items[cboInitialFile.Items.Count - 1].ToString());

                string restartFile = Path.Combine(folder, cboInitialFile.Items[cboInitialFile.Items.Count - 1].ToString());

                // Setting SelectedIndex fires cboInitialFile_SelectedIndexChanged, which also
                // writes txtDate; the next line then writes it again from the same file.
                cboInitialFile.SelectedIndex = (cboInitialFile.Items.Count - 1);

                // The start date shown is the last date stored in the selected restart file, as
                // returned by Restart.GetLastDate.
                txtDate.Text = pRestart.GetLastDate(restartFile).ToString();
                toolTip1.SetToolTip(this.txtDate, "Defined by the 'SST' restart date.");
            }
            else
            {
                toolTip1.SetToolTip(this.cboInitialFile, "Found no 'SST' initial conditions file (*.ic) in the current 'restart' folder.");
            }
        }

        /// <summary>
        /// Loads the model's restart settings into the controls. The frequency text and file list
        /// are filled before the mode radios are set, because the continuation branch needs the
        /// list to be populated.
        /// </summary>
        void OutputValues()
        {

            // Runs the model's output check first, so the values read below reflect it.
            pEFDC.CheckOutput(pStatus);

            // Setting Checked fires chkOutputResults_CheckedChanged, which shows or hides the
            // frequency controls. No event fires when the value stays false, and those controls
            // start hidden.
            chkOutputResults.Checked = (pRestart.ISRESTO > 0);
            chkWriteRestartFiles.Checked = (pRestart.ISGREGOR > 0);

            // ------------------------------------ RESTART VALUES -------------------------------------------

            txtRestartFrequency.Text = pRestart.ISRESTO.ToString();
            // Must run before the Enabled test below, which depends on the item count.
            UpdateInitialFilesList();

            // Continuation needs both a ready results output and at least one SST file in the
            // list.
            optRestartUnused.Enabled = ((pEFDC.Results.IsOutputWSReady) && (cboInitialFile.Items.Count > 1));

            // ISRESTI above 0 means a restart is used. Continuation is chosen only when ICONTINUE
            // is set, the option is enabled, and a file name is stored; otherwise it falls back to
            // hot start.
            if (pRestart.ISRESTI > 0)
            {
                if (pRestart.ICONTINUE > 0 && optRestartUnused.Enabled && pRestart.RSTFile != null)
                {
                    // FindStringExact returns -1 when the stored name is not in the list, which
                    // leaves no item selected.
                    cboInitialFile.SelectedIndex = cboInitialFile.FindStringExact(pRestart.RSTFile);
                    optRestartUnused.Checked = true;
                }
                else
                {
                    // Hot start also restores the overwrite option from ISRESTIOPT equal to 1.
                    optSingleFile.Checked = true;
                    chkOverWrite.Checked = pRestart.ISRESTIOPT == 1;
                }

            }
            else
            {
                // Cold Start is already checked by the designer, so this assignment may not raise
                // CheckedChanged.
                optColdStart.Checked = true;
            }
            // Called directly so the visible controls and ISCI match the radio state even when no
            // CheckedChanged fired above.
            UpdateControlStates();

            // Extend is shown as checked when ISTOPT[3] is above 1; SaveValues writes 2 back when
            // it is checked.
            chkExtendScenario.Checked = (pEFDC.ISTOPT[3] > 1);// 3 = Diagenesis
        }

        /// <summary>
        /// Writes the control state back into Restart, the WQ module and the sediment model: first
        /// the restart-output settings, then the start mode.
        /// </summary>
        void SaveValues()
        {
            // restart values...........................
            int iRestart = 0;
            // Non-numeric text parses to 0, which is then treated as "no restart output".
            Int32.TryParse(txtRestartFrequency.Text, out iRestart);
            // The WQ restart flags change only when restart output is switched on or off. For
            // example, ISRESTO 0 and text "24" set SD.iRST and IWQRST to 1, while "24" to "48"
            // leaves them unchanged.
            if (pRestart.ISRESTO != iRestart)
            {
                if ((iRestart != 0) && (pRestart.ISRESTO == 0))
                {
                    pEFDC.WQModule.SD.iRST = 1;
                    pEFDC.WQModule.IWQRST = 1;
                }
                else if ((iRestart == 0) && (pRestart.ISRESTO != 0))
                {
                    pEFDC.WQModule.SD.iRST = 0;
                    pEFDC.WQModule.IWQRST = 0;
                }
            }
            pRestart.ISRESTO = iRestart;

            // With Write checked, a frequency below 1 (empty, "abc", "-5") is forced to 1 and a
            // warning is put into pStatus.
            if (chkOutputResults.Checked && pRestart.ISRESTO < 1)
            {
                pStatus.Text = "When the 'Output Restart' checkbox is selected, the restart frequency must be set to something other than 0.  The model code does not consider the option of continuing a Hot Start run, unless an the restart file is written.";
                pRestart.ISRESTO = 1;
                txtRestartFrequency.Text = "1";
            }
            else if (!chkOutputResults.Checked)
            {
                // With Write unchecked, any typed frequency is discarded and the WQ restart flags
                // are cleared.
                pRestart.ISRESTO = 0;
                pEFDC.WQModule.SD.iRST = 0;
                pEFDC.WQModule.IWQRST = 0;
            }

            // ISGREGOR follows the Write Files box directly.
            pRestart.ISGREGOR = chkWriteRestartFiles.Checked == true ? 1 : 0;


            // initial files...........................
            pRestart.ISRESTIOPT = 0;
            // ISRESTIOPT was zeroed just before, so only hot start with Overwrite checked leaves
            // it at 1.
            if (optColdStart.Checked)
            {
                pRestart.ISRESTI = 0;
                pRestart.ICONTINUE = 0;
                // The SedZLJ hot-start flag is touched only when both the sediment module and
                // SedZLJ exist.
                if (pEFDC.SedimentModule != null && pEFDC.SedZLJ != null) pEFDC.SedZLJ.IHTSTRT = 0;

            }
            else if (optSingleFile.Checked)
            {
                // Hot start: read initial conditions but do not continue the earlier run's
                // timeline.
                pRestart.ISRESTI = 1;

                // 050317 ZLJ support for IC file in Sediment Transport
                if (pEFDC.SedimentModule != null && pEFDC.SedZLJ != null) pEFDC.SedZLJ.IHTSTRT = 1;

                pRestart.ICONTINUE = 0;// hotstart continuation is off

                if (chkOverWrite.Checked) pRestart.ISRESTIOPT = 1;
                pEFDC.WQModule.IWQICI = 2;// allow hourly restart
                // Raises ISTOPT[3] to 2 only when diagenesis is already on and Extend is checked;
                // unchecking Extend does not lower it here.
                if (pEFDC.ISTOPT[3] > 0 && chkExtendScenario.Checked) pEFDC.ISTOPT[3] = 2;// continuation of sediment diagenesis WQ run
            }
            else if (optRestartUnused.Checked)
            {
                // Continuation: same restart read as hot start, plus ICONTINUE 1.
                pRestart.ISRESTI = 1;

                // 050317 ZLJ support for IC file in Sediment Transport
                if (pEFDC.SedimentModule != null && pEFDC.SedZLJ != null) pEFDC.SedZLJ.IHTSTRT = 1;

                pRestart.ICONTINUE = 1;
                pEFDC.WQModule.IWQICI = 2;// 2 - allows hourly restart of WQ and Diagenesis states

                // The header is read only when the selected entry names an existing file in
                // WorkPath\restart; otherwise RSTDate and RSTVer are left unchanged.
                if (cboInitialFile.SelectedItem != null && File.Exists(Path.Combine(pEFDC.WorkPath, "restart", cboInitialFile.SelectedItem.ToString())))
                using (StreamReader sr = new StreamReader(new FileStream(Path.Combine(pEFDC.WorkPath, "restart", cboInitialFile.SelectedItem.ToString()), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    string[] arr;
                    // Splits the trimmed first line on runs of whitespace. For example, "123  45.5
                    // 1000" gives ["123", "45.5", "1000"].
                    arr = System.Text.RegularExpressions.Regex.Split(sr.ReadLine().Trim(), @"\s+");
                    long liteFileLength = 0;
                    Int64.TryParse(arr[0], out liteFileLength);

                    // RSTVer is reset first, so a header with fewer than three tokens leaves it at
                    // 0.0.
                    pEFDC.Restart.RSTVer = 0.0;
                    // The second token goes to RSTDate and the third to RSTVer; each ParseDbl call
                    // is given the current value as its second argument.
                    if (arr.Length >= 2) pEFDC.Restart.RSTDate = Utilities.ParseDbl(arr[1], pEFDC.Restart.RSTDate);
                    if (arr.Length > 2) pEFDC.Restart.RSTVer = Utilities.ParseDbl(arr[2], pEFDC.Restart.RSTVer);
                }

            }

            // [E] Reference name of restart file
            if (pRestart.ISRESTI > 0) pRestart.RSTFile = cboInitialFile.Text;
        }


        /// <summary>
        /// Keeps txtDate in step with the chosen restart file: the file's last date for a real
        /// file, or "10" for the fixed first entry.
        /// </summary>
        private void cboInitialFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex -1 (after a clear or a failed FindStringExact) gives a null item and
            // no update.
            if (cboInitialFile.SelectedItem == null) return;

            // Compares against the exact text of the fixed first item added by
            // UpdateInitialFilesList; both strings must stay identical.
            if (cboInitialFile.SelectedItem.ToString() != "SST_536.ic  (provides all necessary ICs for the 5/17/2014 stage hotstart restart WS file)")
            {
                string restartFile = Path.Combine(pEFDC.WorkPath, "restart", cboInitialFile.SelectedItem.ToString());
                txtDate.Text = pRestart.GetLastDate(restartFile).ToString();
                return;
            }
            txtDate.Text = "10";
        }


        // DYNAMIC RESTART

        private void btnSelect_Click(object sender, EventArgs e)
        {

            // Handles "Select Files...". It prompts for the main .ic file, then for each extra
            // initial-condition file that the model's options need, copies each into WorkPath,
            // reads it, and finally applies flag and time-base adjustments. Cancelling the first
            // prompt ends the handler; cancelling a later prompt jumps to ApplyRestartSettings.
            string sFilter;
            string sFullFile;

            string sFolder = pEFDC.WorkPath;
            string sRestartFile = "";
            EVRALIX.EFDC.Restart rst = pEFDC.Restart;

            // n counts files copied into WorkPath, not files read; a file read in place does not
            // count.
            int k, n = 0;

            //************** OpenFileDialog Begin ***************
            try
            {
                // An exception anywhere in this block is shown in a message box, and the handler
                // then continues to the next prompts.
                using (OpenFileDialog OpenFileDialog1 = new OpenFileDialog())
                {
                    OpenFileDialog1.InitialDirectory = sFolder;
                    OpenFileDialog1.Title = "Load initial conditions (*.ic)";
                    sFilter = "EFDC Initial Conditions (*.ic)|*.ic|All Files (*.*)|*.*";
                    OpenFileDialog1.Filter = sFilter;
                    OpenFileDialog1.FileName = "";
                    OpenFileDialog1.RestoreDirectory = true;
                    //************** Display **************
                    if (OpenFileDialog1.ShowDialog() != DialogResult.OK) return; // Show the open dialog box
                    //****** Open the file ********
                    rst.ISRESTI = 1;

                    // Unlike UpdateControlStates, every transported constituent (ISTRAN[k] above
                    // 0, k 1 to 8) is marked for restart without checking ISCO.
                    for (k = 1; k < 9; k++)
                    {
                        rst.ISCI[k] = (pEFDC.ISTRAN[k] > 0) ? 1 : 0;
                    }
                    string sFile = OpenFileDialog1.FileName;
                    // Remembered for the time rebase at the end; stays "" unless this dialog
                    // returns OK.
                    sRestartFile = OpenFileDialog1.FileName;
                    sFullFile = OpenFileDialog1.FileName;
                    FileInfo fiIC = new FileInfo(OpenFileDialog1.FileName);
                    string sExtIC = fiIC.Extension;
                    // Folder comparison is case-insensitive. A file is copied when it lies outside
                    // WorkPath or has extension .ics, which is renamed to .ic.
                    if ((fiIC.DirectoryName.ToUpper() != pEFDC.WorkPath.ToUpper()) || (sExtIC.ToUpper() == ".ICS"))
                    {    //.......... now we need to copy the file................
                        if (sExtIC.ToUpper() == ".ICS") sExtIC = ".ic";
                        // The test runs on the full path, folder names included. For example,
                        // D:\SSTdata\init.ics becomes WorkPath\SST.ic, while D:\data\init.ic
                        // becomes WorkPath\init.ic.
                        if (sFile.ToUpper().IndexOf("SST") != -1)
                        {
                            sFullFile = pEFDC.WorkPath + "\\" + "SST" + sExtIC;
                        }
                        else
                        {
                            sFullFile = Path.Combine(pEFDC.WorkPath, Path.GetFileNameWithoutExtension(fiIC.Name) + sExtIC);
                        }
                        // if file exists, delete it so we can replace it
                        Utilities.DeleteFile(sFullFile);

                        // copy the IC file to the working directory
                        File.Copy(OpenFileDialog1.FileName, sFullFile);
                        // read into EFDC............... flag a variable to confirm restart file is being used
                        pRestart.ReadMainRestart(pEFDC, sFullFile, pStatus); // serves data to pEFD can should serve as common method
                        // The copy in WorkPath, not the picked file, is what ReadMainRestart
                        // reads.
                        n++;
                    }
                    else
                    {
                        // The file is already in WorkPath with a non-.ics extension, so it is read
                        // where it is.
                        pRestart.ReadMainRestart(pEFDC, sFullFile, pStatus); // serves data to pEFD can should serve as common method
                    }
                    // Later prompts open in the folder of the last file picked.
                    sFolder = Path.GetDirectoryName(OpenFileDialog1.FileName);
                }
            }
            catch (Exception ex)
            {
                // Read or copy errors are reported but do not stop the remaining prompts.
                MessageBox.Show(ex.Message, "Read error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // .................... check for b.ic file................

            if ((Math.Abs(pEFDC.HydroModule.ISDRY) > 10) && rst.RSTVer < 1000.0)
            {
                // Prompted only when the absolute value of HydroModule.ISDRY is above 10 and the
                // restart version read so far is below 1000.0. This file is copied but not read
                // here.
                try
                {
                    using (OpenFileDialog opdEKTibic = new OpenFileDialog())
                    {
                        opdEKTibic.InitialDirectory = sFolder;
                        opdEKTibic.Title = "Load EKTib IC file";
                        sFilter = "EKTib IC Files (*ektib.ic)|*ektib.ic|All Files (*.*)|*.*";
                        opdEKTibic.Filter = sFilter;
                        opdEKTibic.FileName = "";
                        opdEKTibic.RestoreDirectory = true;
                        //************** Display **************
                        if (opdEKTibic.ShowDialog() != DialogResult.OK) goto ApplyRestartSettings;
                        string sFile = opdEKTibic.FileName;
                        sFullFile = opdEKTibic.FileName;
                        FileInfo fiIC = new FileInfo(opdEKTibic.FileName);
                        string sExtIC = fiIC.Extension;
                        if ((fiIC.DirectoryName.ToUpper() != pEFDC.WorkPath.ToUpper()) || (sExtIC.ToUpper() == ".ICS"))
                        {    //.......... now we need to copy the file................
                            if (sExtIC.ToUpper() == ".ICS") sExtIC = ".ic";
                            // Renamed to "bictib" plus the extension when the full path contains
                            // BICTIB; otherwise the base name is kept.
                            if (sFile.ToUpper().IndexOf("BICTIB") != -1)
                            {
                                sFullFile = pEFDC.WorkPath + "\\" + "bictib" + sExtIC;
                            }
                            else
                            {
                                sFullFile = Path.Combine(pEFDC.WorkPath, Path.GetFileNameWithoutExtension(fiIC.Name) + sExtIC);
                            }
                            // if file exists, delete it so we can replace it
                            Utilities.DeleteFile(sFullFile);

                            // copy the IC file to the working directory
                            File.Copy(opdEKTibic.FileName, sFullFile);
                            // Counts the copy even though no reader is called for this file.
                            n++;
                        }
                        sFolder = Path.GetDirectoryName(opdEKTibic.FileName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Read error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // ....................... check for bstres.ic file................

            if (pEFDC.IsTemperatureOn == true && rst.ISCI[2] > 0 && rst.RSTVer < 720.0)
            {
                // Prompted when temperature is on, ISCI[2] is set, and the restart version is
                // below 720.0.
                try
                {
                    using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                    {


                        openFileDialog1.InitialDirectory = sFolder;
                        openFileDialog1.Title = "Load bstres.ic File";
                        sFilter = "Bottom stress initial conditions (*.ic)|*.ic|All Files (*.*)|*.*";
                        openFileDialog1.Filter = sFilter;
                        openFileDialog1.FileName = "";
                        openFileDialog1.RestoreDirectory = true;

                        //************** Display **************
                        if (openFileDialog1.ShowDialog() != DialogResult.OK) goto ApplyRestartSettings;
                        // Naming follows the same copy rule as the main file, with "bstres" as the
                        // fixed name.
                        string sFile = openFileDialog1.FileName;
                        sFullFile = openFileDialog1.FileName;
                        FileInfo fiIC = new FileInfo(openFileDialog1.FileName);
                        string sExtIC = fiIC.Extension;
                        if ((fiIC.DirectoryName.ToUpper() != pEFDC.WorkPath.ToUpper()) || (sExtIC.ToUpper() == ".ICS"))
                        {    //.......... now we need to copy the file................
                            if (sExtIC.ToUpper() == ".ICS") sExtIC = ".ic";
                            if (sFile.ToUpper().IndexOf("BSTRES") != -1)
                            {
                                sFullFile = pEFDC.WorkPath + "\\" + "bstres" + sExtIC;
                            }
                            else
                            {
                                sFullFile = Path.Combine(pEFDC.WorkPath, Path.GetFileNameWithoutExtension(fiIC.Name) + sExtIC);
                            }
                            // if file exists, delete it so we can replace it
                            Utilities.DeleteFile(sFullFile);

                            // copy the IC file to the working directory
                            File.Copy(openFileDialog1.FileName, sFullFile);
                            // read into EFDC............... flag a variable to confirm restart file is being used
                            n++;
                            // ReadTempRestart runs only in the copy branch; a bstres file already
                            // in WorkPath is not read by this handler.
                            pRestart.ReadTempRestart(pEFDC, sFullFile, pStatus); // serves data to pEFD can should serve as common method
                        }
                        sFolder = Path.GetDirectoryName(openFileDialog1.FileName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Read error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

            // ...................... Cohesive .................
            // SedFLUME_IC(1).csv
            if (pEFDC.IsCohesiveOn == true && pEFDC.SedimentBed.NSEDFLUME > 0)
            {
                // Prompted when cohesive sediment is on and the bed has at least one SedFLUME
                // layer count (NSEDFLUME above 0).
                try
                {
                    using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                    {


                        openFileDialog1.InitialDirectory = sFolder;
                        openFileDialog1.Title = "Load SedFLUME initial conditions";
                        // The first filter matches SedFLUME_IC*.csv, so the usual extension is
                        // .csv and is kept when copied.
                        sFilter = "SedFLUME initial conditions" + "|SedFLUME_IC*.csv|" + "All Files (*.*)|*.*";

                        openFileDialog1.Filter = sFilter;
                        openFileDialog1.FileName = "";
                        openFileDialog1.RestoreDirectory = true;

                        //************** Display **************
                        if (openFileDialog1.ShowDialog() != DialogResult.OK) goto ApplyRestartSettings;
                        string sFile = openFileDialog1.FileName;
                        sFullFile = openFileDialog1.FileName;
                        FileInfo fiIC = new FileInfo(openFileDialog1.FileName);
                        string sExtIC = fiIC.Extension;
                        if ((fiIC.DirectoryName.ToUpper() != pEFDC.WorkPath.ToUpper()) || (sExtIC.ToUpper() == ".ICS"))
                        {    //.......... now we need to copy the file................
                            if (sExtIC.ToUpper() == ".ICS") sExtIC = ".ic";
                            // A path containing SEDFLUME is copied as SedFLUME_IC plus its
                            // extension, for example SedFLUME_IC.csv.
                            if (sFile.ToUpper().IndexOf("SEDFLUME") != -1)
                            {
                                sFullFile = pEFDC.WorkPath + "\\" + "SedFLUME_IC" + sExtIC;
                            }
                            else
                            {
                                sFullFile = Path.Combine(pEFDC.WorkPath, Path.GetFileNameWithoutExtension(fiIC.Name) + sExtIC);
                            }
                            // if file exists, delete it so we can replace it
                            Utilities.DeleteFile(sFullFile);

                            // copy the IC file to the working directory
                            File.Copy(openFileDialog1.FileName, sFullFile);
                            // read into EFDC............... flag a variable to confirm restart file is being used
                            pEFDC.SedZLJ.IHTSTRT = 1;
                            // The SedZLJ hot-start flag is set only when a file was copied.
                            n++;

                        }
                        sFolder = Path.GetDirectoryName(openFileDialog1.FileName);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Read error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }


            // ....................... check for Water Quality state restart ic file................

            if (pEFDC.IsWaterQualityOn && optSingleFile.Checked)
            {
                // Prompted when water quality is on and Hot Start is selected. The diagenesis and
                // RPEM prompts below are nested here, so a cancel at this prompt also skips them.
                try
                {
                    using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                    {


                        openFileDialog1.InitialDirectory = sFolder;
                        openFileDialog1.Title = "Load water quality ic.inp file";
                        sFilter = "Water quality initial conditions (*.inp)|*.inp|All Files (*.*)|*.*";
                        openFileDialog1.Filter = sFilter;
                        openFileDialog1.FileName = "";
                        openFileDialog1.RestoreDirectory = true;
                        //************** Display **************
                        if (openFileDialog1.ShowDialog() != DialogResult.OK) goto ApplyRestartSettings;
                        string sFile = openFileDialog1.FileName;
                        sFullFile = openFileDialog1.FileName;
                        FileInfo fiIC = new FileInfo(openFileDialog1.FileName);
                        string sExtIC = fiIC.Extension;
                        // Nothing is read when the chosen file is already in WorkPath with a
                        // non-.ics extension.
                        if ((fiIC.DirectoryName.ToUpper() != pEFDC.WorkPath.ToUpper()) || (sExtIC.ToUpper() == ".ICS"))
                        {    //.......... now we need to copy the file................
                            if (sExtIC.ToUpper() == ".ICS") sExtIC = ".ic";

                            /* Note: WQ and WQICI are read in during EFDCInp read even though WQ is off. */
                            if (sFile.ToUpper().IndexOf("SST") != -1 || sFile.ToUpper().IndexOf("WQIC") != -1)
                            {
                                // A path containing SST or WQIC is copied as SST plus its
                                // extension, and IWQICI is set to 2.
                                sFullFile = pEFDC.WorkPath + "\\" + "SST" + sExtIC;
                                pEFDC.WQModule.IWQICI = 2; // restart hourly data
                            }
                            else
                            {
                                // Any other name keeps its base name, and IWQICI is set to 1.
                                sFullFile = Path.Combine(pEFDC.WorkPath, Path.GetFileNameWithoutExtension(fiIC.Name) + sExtIC);
                                pEFDC.WQModule.IWQICI = 1; // requires selection of a new (non dynamic restart) file to load data
                            }

                            // if file exists, delete it so we can replace it
                            Utilities.DeleteFile(sFullFile);

                            // copy the IC file to the working directory
                            File.Copy(openFileDialog1.FileName, sFullFile);
                            // read into EFDC............... flag a variable to confirm restart file is being used
                            pEFDC.WQModule.Read_WQ_Restart(pEFDC.WorkPath, pStatus); // serves data to pEFD can should serve as common method
                            // After the WQ restart is read, the open-boundary WQ data of each
                            // group in BcGroupLevel is re-initialised.
                            foreach (BoundaryGroup bg in pEFDC.BcGroupLevel)
                            {
                                if (pEFDC.IsWaterQualityOn) WaterQualityModule.Initialize_WQBC_Open(pEFDC, bg);// update direction data
                            }
                            n++;
                        }
                        sFolder = Path.GetDirectoryName(openFileDialog1.FileName);
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Read error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Diagenesis ICs are prompted only when the WQ benthic option IWQBEN is 1.
                if (pEFDC.IsWaterQualityOn && pEFDC.WQModule.IWQBEN == 1 && optSingleFile.Checked)
                {
                    try
                    {
                        using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                        {
                            openFileDialog1.InitialDirectory = sFolder;
                            openFileDialog1.Title = "Load diagen.inp file";
                            sFilter = "Diagenesis initial conditions (*.inp)|*.inp|All Files (*.*)|*.*";
                            openFileDialog1.Filter = sFilter;
                            openFileDialog1.FileName = "";
                            openFileDialog1.RestoreDirectory = true;
                            //************** Display **************
                            if (openFileDialog1.ShowDialog() != DialogResult.OK) goto ApplyRestartSettings;
                            string sFile = openFileDialog1.FileName;
                            sFullFile = openFileDialog1.FileName;
                            FileInfo fiIC = new FileInfo(openFileDialog1.FileName);
                            string sExtIC = fiIC.Extension;

                            // iICI is chosen before the copy test from the lower-case full path:
                            // "diagen" gives 2; otherwise any "ic" gives 1; otherwise iICI is left
                            // unchanged.
                            if (sFile.ToLower().IndexOf("diagen") != -1)
                            {
                                pEFDC.WQModule.SD.iICI = 2;// restart hourly data
                            }
                            else if (sFile.ToLower().IndexOf("ic") != -1)
                            {
                                pEFDC.WQModule.SD.iICI = 1;// requires selection of a new (non dynamic restart) file to load data
                            }

                            // As in the other prompts, reading happens only when the file is
                            // copied.
                            if (fiIC.DirectoryName.ToUpper() != pEFDC.WorkPath.ToUpper() || sExtIC.ToUpper() == ".ICS")
                            {    //.......... now we need to copy the file................
                                if (sExtIC.ToUpper() == ".ICS") sExtIC = ".ic";


                                // A path containing DIAGEN or SST is copied as "diagen" plus its
                                // extension.
                                if (sFile.ToUpper().IndexOf("DIAGEN") != -1 || sFile.ToUpper().IndexOf("SST") != -1)
                                {
                                    sFullFile = pEFDC.WorkPath + "\\" + "diagen" + sExtIC;
                                }
                                else
                                {
                                    sFullFile = Path.Combine(pEFDC.WorkPath, Path.GetFileNameWithoutExtension(fiIC.Name) + sExtIC);
                                }

                                // if file exists, delete it so we can replace it
                                Utilities.DeleteFile(sFullFile);

                                // copy the IC file to the working directory
                                File.Copy(openFileDialog1.FileName, sFullFile);
                                // read into EFDC............... flag a variable to confirm restart file is being used
                                pEFDC.WQModule.SD.Read_WQ_DiagenICI(sFullFile, pEFDC.WQModule.SD.iICI); // serves data to pEFD can should serve as common method
                                // The reader receives the iICI chosen above.
                                n++;
                            }
                            sFolder = Path.GetDirectoryName(openFileDialog1.FileName);
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Read error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // RPEM ICs are prompted only when ISRPEM is above 0.
                if (pEFDC.IsWaterQualityOn && pEFDC.WQModule.ISRPEM > 0 && optSingleFile.Checked)
                {
                    try
                    {
                        using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                        {
                            openFileDialog1.InitialDirectory = sFolder;
                            openFileDialog1.Title = "Load RPEM_IC.inp file";
                            sFilter = "RPEM initial conditions (*.inp)|*.inp|All Files (*.*)|*.*";
                            openFileDialog1.Filter = sFilter;
                            openFileDialog1.FileName = "";
                            openFileDialog1.RestoreDirectory = true;
                            //************** Display **************
                            if (openFileDialog1.ShowDialog() != DialogResult.OK) goto ApplyRestartSettings;
                            string sFile = openFileDialog1.FileName;
                            sFullFile = openFileDialog1.FileName;
                            FileInfo fiIC = new FileInfo(openFileDialog1.FileName);
                            string sExtIC = fiIC.Extension;

                            if (fiIC.DirectoryName.ToUpper() != pEFDC.WorkPath.ToUpper() || sExtIC.ToUpper() == ".ICS")
                            {    //.......... now we need to copy the file................
                                if (sExtIC.ToUpper() == ".ICS") sExtIC = ".ic";

                                // Name and INITRPEM are chosen together: a path containing
                                // "rpem_ic" gives RPEM_IC and 2; one containing "ic" gives IC(1)
                                // and 1; any other name keeps its base name and leaves INITRPEM
                                // unchanged.
                                if (sFile.ToLower().IndexOf("rpem_ic") != -1)
                                {
                                    sFullFile = pEFDC.WorkPath + "\\" + "RPEM_IC" + sExtIC;
                                    pEFDC.WQModule.RPEM.INITRPEM = 2;
                                }
                                else if (sFile.ToLower().IndexOf("ic") != -1)
                                {
                                    sFullFile = pEFDC.WorkPath + "\\" + "IC(1)" + sExtIC;
                                    pEFDC.WQModule.RPEM.INITRPEM = 1;
                                }
                                else
                                {
                                    sFullFile = Path.Combine(pEFDC.WorkPath, Path.GetFileNameWithoutExtension(fiIC.Name) + sExtIC);
                                }

                                // if file exists, delete it so we can replace it
                                Utilities.DeleteFile(sFullFile);

                                // copy the IC file to the working directory
                                File.Copy(openFileDialog1.FileName, sFullFile);
                                // read into EFDC............... flag a variable to confirm restart file is being used
                                InputWQRPEM.ReadFromICFile(pEFDC, pEFDC.WQModule.RPEM, pEFDC.WorkPath, sFullFile, pEFDC.WQModule.RPEM.INITRPEM); // serves data and manages files for reading restart
                                // The reader is given the INITRPEM just set, or the earlier value
                                // when neither name rule matched.
                                n++;
                            }
                            sFolder = Path.GetDirectoryName(openFileDialog1.FileName);
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Read error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }

            // support fixed bed salinity restart in surface water quality................


            ApplyRestartSettings:
            if (pEFDC.IsSalinityOn && pRestart.ISCI[1] > 0 && pEFDC.ISTOPT[1] < 1) pEFDC.ISTOPT[1] = 1;// support ICs for surface water quality
            // For salinity (ISCI[1]) and temperature (ISCI[2]), ISTOPT is raised to at least 1
            // when the constituent is restarted; higher values are kept.
            if (pEFDC.IsTemperatureOn && pRestart.ISCI[2] > 0 && pEFDC.ISTOPT[2] < 1) pEFDC.ISTOPT[2] = 1;
            // For diagenesis, ISTOPT[3] is set to 1 even when it was 2.
            if (pEFDC.IsDiagenesisOn && pRestart.ISCI[3] > 0) pEFDC.ISTOPT[3] = 1;// temporarily set to 1
            if (pEFDC.IsToxicsOn && pRestart.ISCI[5] > 0)
            {
                // Sets ICFLAG to 3 for toxic classes 1 through NTOX-1.
                for (k = 1; k < pEFDC.NTOX; k++)
                {
                    pEFDC.ToxicModule.Classes[k].ICFLAG = 3;
                }
            }

            // A restart of cohesive (ISCI[6]) or non-cohesive (ISCI[7]) sediment switches both
            // sediment init options and calls CleanSedimentBeds(1.0f).
            if ((pEFDC.IsCohesiveOn && pRestart.ISCI[6] > 0) ||
                (pEFDC.IsNoncohesiveOn && pRestart.ISCI[7] > 0))
            {
                pEFDC.SedORG.ISEDINT = 3;
                pEFDC.SedORG.ISEDBINT = 1;
                pEFDC.SedimentBed.CleanSedimentBeds(1.0f);
            }
            // A WQ IC option below 1 is raised to 2.
            if (pEFDC.IsWaterQualityOn && pEFDC.WQModule.IWQICI < 1) pEFDC.WQModule.IWQICI = 2; // value of 2 force load of WQIC data during hot start
            // =======================================================
            // Adjust model time base in hotstart or continuation mode
            // =======================================================
            double dStartDate = pEFDC.Timing.TBEGIN;

            // sRestartFile is set only after the first dialog returns OK. Cancelling the first dialog
            // returns from the whole handler, so this rebase, the flag adjustments above and the
            // count message are then all skipped. Cancelling a later dialog skips only the remaining prompts.
            if (File.Exists(sRestartFile))
            {
                // Moves the model start to the last date stored in the main restart file and shows
                // it in txtDate.
                pEFDC.Timing.TBEGIN = rst.GetLastDate(sRestartFile);
                txtDate.Text = pEFDC.Timing.TBEGIN.ToString();
            }
            // Shortens NTC by the shift in start time. For example, TBEGIN 0 moved to 10 with NTC
            // 30 gives 20. A shift of 2.5 gives 27.5, which the int cast truncates to 27. Without
            // a restart file the shift is 0 and NTC is unchanged.
            pEFDC.Timing.NTC = (int)(pEFDC.Timing.NTC - (pEFDC.Timing.TBEGIN - dStartDate));

            // The count covers only files copied into WorkPath.
            if (n > 0) MessageBox.Show(String.Format("{0} initial condition file(s) loaded.", n));

        }


        /// <summary>
        /// The frequency label, box and Write Files option are shown only while Write is checked;
        /// their values are kept when hidden.
        /// </summary>
        private void chkOutputResults_CheckedChanged(object sender, EventArgs e)
        {
            bool visible = chkOutputResults.Checked;

            this.lblFrequency.Visible = visible ;
            this.txtRestartFrequency.Visible = visible ;
            chkWriteRestartFiles.Visible = visible;
        }

        private void frmLinkageRestart_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows help for this form through CommonLib when the title-bar help button is clicked.
        /// </summary>
        private void frmLinkageRestart_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// Same help display as the title-bar button, raised by F1.
        /// </summary>
        private void fmRestart_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            EVRALIX.CommonLib.ShowHelp(this);
            // set this u set to true to document that the event was handled because hlpevent is passed by reference
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Releases the component container (the tooltip) before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two group boxes and the OK and Cancel buttons, and wires the handlers. Cold
        /// Start starts checked, the frequency controls and Write Files start hidden, txtDate is
        /// read-only display (disabled), and the file list is DropDownList so only listed names can
        /// be chosen. The help button shows because minimize and maximize are both off.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbxInitial = new System.Windows.Forms.GroupBox();
            this.cboInitialFile = new System.Windows.Forms.ComboBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.chkExtendScenario = new System.Windows.Forms.CheckBox();
            this.chkOverWrite = new System.Windows.Forms.CheckBox();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.optRestartUnused = new System.Windows.Forms.RadioButton();
            this.optSingleFile = new System.Windows.Forms.RadioButton();
            this.optColdStart = new System.Windows.Forms.RadioButton();
            this.gbxHotStart = new System.Windows.Forms.GroupBox();
            this.chkWriteRestartFiles = new System.Windows.Forms.CheckBox();
            this.chkOutputResults = new System.Windows.Forms.CheckBox();
            this.txtRestartFrequency = new System.Windows.Forms.TextBox();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbxInitial.SuspendLayout();
            this.gbxHotStart.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxInitial
            // 
            this.gbxInitial.Controls.Add(this.cboInitialFile);
            this.gbxInitial.Controls.Add(this.btnSelect);
            this.gbxInitial.Controls.Add(this.chkExtendScenario);
            this.gbxInitial.Controls.Add(this.chkOverWrite);
            this.gbxInitial.Controls.Add(this.txtDate);
            this.gbxInitial.Controls.Add(this.lblDate);
            this.gbxInitial.Controls.Add(this.optRestartUnused);
            this.gbxInitial.Controls.Add(this.optSingleFile);
            this.gbxInitial.Controls.Add(this.optColdStart);
            this.gbxInitial.Location = new System.Drawing.Point(12, 12);
            this.gbxInitial.Name = "gbxInitial";
            this.gbxInitial.Size = new System.Drawing.Size(493, 117);
            this.gbxInitial.TabIndex = 9;
            this.gbxInitial.TabStop = false;
            this.gbxInitial.Text = "Initial Conditions";
            // 
            // cboInitialFile
            // 
            this.cboInitialFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInitialFile.FormattingEnabled = true;
            this.cboInitialFile.Location = new System.Drawing.Point(111, 85);
            this.cboInitialFile.Name = "cboInitialFile";
            this.cboInitialFile.Size = new System.Drawing.Size(168, 21);
            this.cboInitialFile.TabIndex = 7;
            this.toolTip1.SetToolTip(this.cboInitialFile, "Select the restart file to continue from.");
            this.cboInitialFile.SelectedIndexChanged += new System.EventHandler(this.cboInitialFile_SelectedIndexChanged);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(111, 55);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(85, 23);
            this.btnSelect.TabIndex = 4;
            this.btnSelect.Text = "Select Files...";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // chkExtendScenario
            // 
            this.chkExtendScenario.AutoSize = true;
            this.chkExtendScenario.Location = new System.Drawing.Point(371, 56);
            this.chkExtendScenario.Name = "chkExtendScenario";
            this.chkExtendScenario.Size = new System.Drawing.Size(93, 17);
            this.chkExtendScenario.TabIndex = 6;
            this.chkExtendScenario.Text = "Extend Scenario";
            this.chkExtendScenario.UseVisualStyleBackColor = true;
            // 
            // chkOverWrite
            // 
            this.chkOverWrite.AutoSize = true;
            this.chkOverWrite.Location = new System.Drawing.Point(208, 56);
            this.chkOverWrite.Name = "chkOverWrite";
            this.chkOverWrite.Size = new System.Drawing.Size(126, 17);
            this.chkOverWrite.TabIndex = 5;
            this.chkOverWrite.Text = "Overwrite Output";
            this.chkOverWrite.UseVisualStyleBackColor = true;
            // 
            // txtDate
            // 
            this.txtDate.Enabled = false;
            this.txtDate.Location = new System.Drawing.Point(430, 84);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(57, 20);
            this.txtDate.TabIndex = 9;
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(306, 84);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(118, 20);
            this.lblDate.TabIndex = 8;
            this.lblDate.Text = "Start Date:";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // optRestartUnused
            // 
            this.optRestartUnused.AutoSize = true;
            this.optRestartUnused.Location = new System.Drawing.Point(13, 86);
            this.optRestartUnused.Name = "optRestartUnused";
            this.optRestartUnused.Size = new System.Drawing.Size(84, 17);
            this.optRestartUnused.TabIndex = 3;
            this.optRestartUnused.Text = "Continuation";
            this.optRestartUnused.UseVisualStyleBackColor = true;
            this.optRestartUnused.CheckedChanged += new System.EventHandler(this.optRestartUnused_CheckedChanged);
            // 
            // optSingleFile
            // 
            this.optSingleFile.AutoSize = true;
            this.optSingleFile.Location = new System.Drawing.Point(12, 55);
            this.optSingleFile.Name = "optSingleFile";
            this.optSingleFile.Size = new System.Drawing.Size(59, 17);
            this.optSingleFile.TabIndex = 2;
            this.optSingleFile.Text = "Hot Start";
            this.optSingleFile.UseVisualStyleBackColor = true;
            this.optSingleFile.CheckedChanged += new System.EventHandler(this.optSingleFile_CheckedChanged);
            // 
            // optColdStart
            // 
            this.optColdStart.AutoSize = true;
            this.optColdStart.Checked = true;
            this.optColdStart.Location = new System.Drawing.Point(12, 24);
            this.optColdStart.Name = "optColdStart";
            this.optColdStart.Size = new System.Drawing.Size(71, 17);
            this.optColdStart.TabIndex = 0;
            this.optColdStart.TabStop = true;
            this.optColdStart.Text = "Cold Start";
            this.optColdStart.UseVisualStyleBackColor = true;
            this.optColdStart.CheckedChanged += new System.EventHandler(this.optColdStart_CheckedChanged);
            // 
            // gbxHotStart
            // 
            this.gbxHotStart.Controls.Add(this.chkWriteRestartFiles);
            this.gbxHotStart.Controls.Add(this.chkOutputResults);
            this.gbxHotStart.Controls.Add(this.txtRestartFrequency);
            this.gbxHotStart.Controls.Add(this.lblFrequency);
            this.gbxHotStart.Location = new System.Drawing.Point(12, 135);
            this.gbxHotStart.Name = "gbxHotStart";
            this.gbxHotStart.Size = new System.Drawing.Size(493, 56);
            this.gbxHotStart.TabIndex = 10;
            this.gbxHotStart.TabStop = false;
            this.gbxHotStart.Text = "Restart Output";
            // 
            // chkWriteRestartFiles
            // 
            this.chkWriteRestartFiles.AutoSize = true;
            this.chkWriteRestartFiles.Location = new System.Drawing.Point(111, 27);
            this.chkWriteRestartFiles.Name = "chkWriteRestartFiles";
            this.chkWriteRestartFiles.Size = new System.Drawing.Size(82, 17);
            this.chkWriteRestartFiles.TabIndex = 2;
            this.chkWriteRestartFiles.Text = "Write Files";
            this.chkWriteRestartFiles.UseVisualStyleBackColor = true;
            this.chkWriteRestartFiles.Visible = false;
            this.chkWriteRestartFiles.CheckedChanged += new System.EventHandler(this.chkWriteRestartFiles_CheckedChanged);
            // 
            // chkOutputResults
            // 
            this.chkOutputResults.AutoSize = true;
            this.chkOutputResults.Location = new System.Drawing.Point(13, 26);
            this.chkOutputResults.Name = "chkOutputResults";
            this.chkOutputResults.Size = new System.Drawing.Size(45, 17);
            this.chkOutputResults.TabIndex = 1;
            this.chkOutputResults.Text = "Write";
            this.chkOutputResults.UseVisualStyleBackColor = true;
            this.chkOutputResults.CheckedChanged += new System.EventHandler(this.chkOutputResults_CheckedChanged);
            // 
            // txtRestartFrequency
            // 
            this.txtRestartFrequency.Location = new System.Drawing.Point(430, 23);
            this.txtRestartFrequency.Name = "txtRestartFrequency";
            this.txtRestartFrequency.Size = new System.Drawing.Size(57, 20);
            this.txtRestartFrequency.TabIndex = 4;
            this.txtRestartFrequency.Visible = false;
            // 
            // lblFrequency
            // 
            this.lblFrequency.Location = new System.Drawing.Point(257, 23);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(167, 20);
            this.lblFrequency.TabIndex = 3;
            this.lblFrequency.Text = "Restart Frequency:";
            this.lblFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFrequency.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(294, 197);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 59;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(401, 197);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 60;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // frmLinkageRestart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 229);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.gbxHotStart);
            this.Controls.Add(this.gbxInitial);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLinkageRestart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Restart";
            this.Text = "Restart Options";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmLinkageRestart_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmLinkageRestart_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.fmRestart_HelpRequested);
            this.gbxInitial.ResumeLayout(false);
            this.gbxInitial.PerformLayout();
            this.gbxHotStart.ResumeLayout(false);
            this.gbxHotStart.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
