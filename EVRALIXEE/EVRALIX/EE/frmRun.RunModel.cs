/*
 * Drives the run tab of the model form. It checks the chosen solver executable, MPI settings,
 * license mode and leftover run files, copies timing, restart and output settings from the text
 * boxes into m_Model, writes changed control files, and starts a batch file that runs the model.
 * runBtn_Click is the entry point: it passes through checks and dialogs, then calls Run, which
 * saves settings, records analytics, builds and starts the batch file through WriteBatchFile and
 * StartRunFile, and closes the form. SetAlternateRadioButtonState fills the combo box whose text
 * GetSelectedRadioButton turns into the index that Run encodes into NSTYPE. RunCommand and
 * ProcessOutput separately run a hidden process and collect its standard output.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Text;
using EVRALIX.EFDC;
using Analytics;
using Sentry;
using EVRALIX;

namespace EVRALIX.EE
{
    public partial class frmRun : System.Windows.Forms.Form
    {
        /// <summary>
        /// Brings the check output list to the front after console output has reached it; nothing
        /// happens while the list is empty.
        /// </summary>
        void SwitchToOutputTab()
        {
            if (this.lst_wc.Items.Count > 0)
            {
                // The tab page may have been taken out of the tab control, so it is added back
                // before being selected; otherwise setting SelectedTab to a page outside the
                // collection would not show it.
                if (!this.tabControl_run.Contains(this.tab_wc))
                {
                    this.tabControl_run.TabPages.Add(tab_wc);
                }

                this.lst_wc.IntegralHeight = true;

                this.tabControl_run.SelectedTab = this.tab_wc;
            }
        }

        /// <summary>
        /// Maps the current text of cbo_NSTYPE to a fixed index from 0 to 7, in the same order
        /// SetAlternateRadioButtonState uses to add the items. It returns -1 when the text matches
        /// none of the eight constants, for example when the box is empty because no module is on.
        /// Run uses the index to pick the NSTYPE encoding.
        /// </summary>
        private int GetSelectedRadioButton()
        {
            if (cbo_NSTYPE.Text.Equals(EVRALIX.EFDC.Constants.Sedimentation))
            {
                return 0;
            }
            else if (cbo_NSTYPE.Text.Equals(EVRALIX.EFDC.Constants.Salinity))
            {
                return 1;
            }
            else if (cbo_NSTYPE.Text.Equals(EVRALIX.EFDC.Constants.Temperature))
            {
                return 2;
            }
            else if (cbo_NSTYPE.Text.Equals(EVRALIX.EFDC.Constants.Dye))
            {
                return 3;
            }
            else if (cbo_NSTYPE.Text.Equals(EVRALIX.EFDC.Constants.Toxics))
            {
                return 4;
            }
            else if (cbo_NSTYPE.Text.Equals(EVRALIX.EFDC.Constants.Cohesive))
            {
                return 5;
            }
            else if (cbo_NSTYPE.Text.Equals(EVRALIX.EFDC.Constants.Noncohesive))
            {
                return 6;
            }
            else if (cbo_NSTYPE.Text.Equals(EVRALIX.EFDC.Constants.WaterQuality))
            {
                return 7;
            }
            return -1;
        }

        /// <summary>
        /// Maps an index from 0 to 7, the same range GetSelectedRadioButton returns, to the
        /// matching letter constant. Any other index, including -1, falls through to the final
        /// return.
        /// </summary>
        private string GetEFDC_Letter(int index)
        {
            if (index == 0)
            {
                return EVRALIX.EFDC.Constants.EFDC_Letter_A;
            }
            else if (index == 1)
            {
                return EVRALIX.EFDC.Constants.EFDC_Letter_B;
            }
            else if (index == 2)
            {
                return EVRALIX.EFDC.Constants.EFDC_Letter_C;
            }
            else if (index == 3)
            {
                return EVRALIX.EFDC.Constants.EFDC_Letter_D;
            }
            else if (index == 4)
            {
                return EVRALIX.EFDC.Constants.EFDC_Letter_E;
            }
            else if (index == 5)
            {
                return EVRALIX.EFDC.Constants.EFDC_Letter_F;
            }
            else if (index == 6)
            {
                return EVRALIX.EFDC.Constants.EFDC_Letter_G;
            }
            else if (index == 7)
            {
                return EVRALIX.EFDC.Constants.EFDC_Letter_H;
            }
            return "";
        }

        /// <summary>
        /// Rebuilds the choices in cbo_NSTYPE from the modules that are switched on in m_Model.
        /// Items are cleared first so that repeated calls never duplicate entries, and they are
        /// added in the order that GetSelectedRadioButton's indices assume.
        /// </summary>
        private void SetAlternateRadioButtonState()
        {
            cbo_NSTYPE.Items.Clear();

            if (m_Model.IsSedimentOn)
            {
                cbo_NSTYPE.Items.Add(EVRALIX.EFDC.Constants.Sedimentation);
            }
            if (m_Model.IsSalinityOn)
            {
                cbo_NSTYPE.Items.Add(EVRALIX.EFDC.Constants.Salinity);
            }
            if (m_Model.IsTemperatureOn)
            {
                cbo_NSTYPE.Items.Add(EVRALIX.EFDC.Constants.Temperature);
            }
            if (m_Model.IsDyeOn)
            {
                cbo_NSTYPE.Items.Add(EVRALIX.EFDC.Constants.Dye);
            }
            if (m_Model.IsToxicsOn)
            {
                cbo_NSTYPE.Items.Add(EVRALIX.EFDC.Constants.Toxics);
            }
            if (m_Model.IsCohesiveOn)
            {
                cbo_NSTYPE.Items.Add(EVRALIX.EFDC.Constants.Cohesive);
            }
            if (m_Model.IsNoncohesiveOn)
            {
                cbo_NSTYPE.Items.Add(EVRALIX.EFDC.Constants.Noncohesive);
            }
            if (m_Model.IsWaterQualityOn)
            {
                cbo_NSTYPE.Items.Add(EVRALIX.EFDC.Constants.WaterQuality);
            }
        }

        /// <summary>
        /// Deletes the files in the scenario directory that match four search patterns, one pattern
        /// after another. The empty catch means the first failure, such as a locked file or a
        /// missing directory, silently ends the whole cleanup, so files matching later patterns
        /// stay in place.
        /// </summary>
        private void DeleteAllFiles(string path)
        {
            DirectoryInfo directory = new DirectoryInfo(path);
            try
            {
                foreach (FileInfo file in directory.GetFiles("FILE_PATTERN_1"))
                {
                    file.Delete();
                }
                foreach (FileInfo file in directory.GetFiles("FILE_PATTERN_2"))
                {
                    file.Delete();
                }
                foreach (FileInfo file in directory.GetFiles("FILE_PATTERN_3"))
                {
                    file.Delete();
                }
                foreach (FileInfo file in directory.GetFiles("FILE_PATTERN_4"))
                {
                    file.Delete();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Entry point of the Run button. Each check below can return early, so Run is reached only
        /// when every dialog is answered in favour of going on.
        /// </summary>
        void runBtn_Click(object sender, System.EventArgs e)
        {
            string emxu = EFDC_EXE;
            string cloud = $"{EFDC_Constants.EFDC10CloudVersion}{Act_Program.ProdVersion}";

            // The version test works on the executable's file name without its extension. For
            // example, a name that contains the cloud version string in any letter case passes,
            // because both sides are upper-cased before IndexOf.
            String upperName = Path.GetFileNameWithoutExtension(emxu).ToUpper();
            //if model is not EFDC_GVC or the cloud version 
            //info check if active executable is compatible with cloud
            //notify user if it is not and erequest choice of action
            if (!m_Model.IsEFDC_GVC && upperName.IndexOf(cloud.ToUpper())<0)
            {
                DialogResult result = MessageBox.Show(string.Format(EVRALIX.EFDC.Constants.EFDCVersionIncompatibleWithCloud, cloud), "Cloud File Incompatible!",
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);

                // The dialog offers Yes, No and Cancel, but only Yes carries on with the run; No
                // and Cancel both abort.
                if(result != DialogResult.Yes) 
                {
                    return;
                }
            }

            // A missing executable opens the file chooser, and the click goes on afterwards
            // whatever the user picks there.
            if (!System.IO.File.Exists(emxu))
            {
                runSelectEFDC_Click(sender, e);
            }

            String scenDir;
            String controlFile;

            // Without a work path, the commit, the MPI check and the control-file check are all
            // skipped, and the flow goes straight to the license and core checks.
            if (m_Model.WorkPath != null)
            {
                if (CommitChanges() == false)
                {
                    return;
                }

                //check Domain input vs logical processor count
                if (chk_mpi_enable.Checked && numUD_MPICores.Value > 1)
                {
                    string mpiRestrictionMessage = "";
                    if(!m_Model.CheckMPIRestrictions(out mpiRestrictionMessage))
                    {
                        System.Windows.Forms.MessageBox.Show(mpiRestrictionMessage, "MPI Restriction Violation!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // From here on, Console output from this process goes to lst_wc, which is the list
                // that SwitchToOutputTab later brings into view.
                System.Console.SetOut(new EVRALIX.ListBoxWriter(lst_wc));
                scenDir = System.IO.Path.Combine(m_Model.WorkPath, "EE_Run.WQ");
                controlFile = Path.Combine(new string[] { scenDir + "\\EE_RunNow.bat" });

                //if the control file exists
                if (System.IO.File.Exists(controlFile))
                {
                    // An existing control file blocks a fresh start. The user is sent to the
                    // timing tab, where the restart option is set.
                    if (chkRestart.Checked == false)
                    {
                        MessageBox.Show(EVRALIX.EFDC.Constants.EFDC10WillNotStart, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tabControl_run.SelectedTab = tab_timing;
                        return;
                    }
                    else
                    {
                        // Even with restart checked, old output files are removed unless both
                        // ISRESTI and ICONTINUE are positive, so only a true continuation keeps
                        // them.
                        if ((m_Model.Restart.ISRESTI <= 0) || (m_Model.Restart.ICONTINUE <= 0))
                        {
                            DeleteAllFiles(scenDir);
                        }
                    }
                }
            }

            // Demo mode allows one process only. The core count is reset to 1 and the click ends,
            // so the user has to press Run again.
            if (PelriRio.LicInfo.IsActivated && m_Lic.IsFeatDemo() && numUD_Cores.Value > 1)
            {
                MessageBox.Show("For the demo version only single process runs are implemented. To enable multiple processes you must obtain a license and disable demo mode.", "License Requirement Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                numUD_Cores.Value = 1;
                return;
            }
            // The core count falls back to 1 when the text box does not hold an integer. For
            // example, with 4 in the text box and numUD_Cores at 4, the comparison is true and the
            // confirmation dialog appears.
            int domains = Utilities.ParseInt(txt_cores.Text, 1);
            if (numUD_Cores.Value >= domains)
            {
                if (System.Windows.Forms.MessageBox.Show("The number of MPI Processes is greater then the number of cores being used. Continue?", "Process Check", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }

            // Clearing the list before the data check means that any lines SwitchToOutputTab later
            // shows come from this check alone.
            lst_wc.Items.Clear();

            m_Model.CheckAllTimeSeriesForTiming = chkAllTS.Checked;

            // With the skip box unchecked, the data check runs first. A failed check shows the
            // output and asks the user; answering Yes still starts the run.
            if (this.chkSkipCheck.Checked == false)
            {
                if (m_Model.CheckEFDCData(chkAllTS.Checked) == EVRALIX.EFDC.Model.CheckEFDCDataResult.OK)
                {
                    Run(chk_mpi_enable.Checked);
                }
                else
                {
                    SwitchToOutputTab();

                    DialogResult result = System.Windows.Forms.MessageBox.Show("WARNING: Input control problems exist! Times may not be calculated consistently. Do you want to correct?", EE_Config.ApplicationName(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);

                    if (result == DialogResult.Yes)
                    {
                        Run(chk_mpi_enable.Checked);
                    }
                }
            }
            else
            {
                Run(chk_mpi_enable.Checked);
            }

            (parent as frmMain).SetLogConsole();

            // The grouping choice is stored on the model after the run attempt, whether or not Run
            // was reached.
            m_Model.isAutoGen = chkGroupCells.Checked;
        }

        /// <summary>
        /// Adds 4 to the selected index and maps each result from 0 to 20 to one more than itself;
        /// anything else gives 0. For example, index 0 gives case 4 and returns 5, and index 17
        /// gives 21, which is outside the cases and returns 0.
        /// </summary>
        int getNumber()
        {
            switch (cbo_Transport.SelectedIndex + 4)
            {
                case 0:
                    return 1;
                case 1:
                    return 2;
                case 2:
                    return 3;
                case 3:
                    return 4;
                case 4:
                    return 5;
                case 5:
                    return 6;
                case 6:
                    return 7;
                case 7:
                    return 8;
                case 8:
                    return 9;
                case 9:
                    return 10;
                case 10:
                    return 11;
                case 11:
                    return 12;
                case 12:
                    return 13;
                case 13:
                    return 14;
                case 14:
                    return 15;
                case 15:
                    return 16;
                case 16:
                    return 17;
                case 17:
                    return 18;
                case 18:
                    return 19;
                case 19:
                    return 20;
                case 20:
                    return 21;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Copies the form's settings into m_Model, writes the control files that changed, records
        /// the run, then builds and starts the batch file and closes the form. The argument is
        /// passed on to WriteBatchFile.
        /// </summary>
        private void Run(bool runExe)
        {
            float s;
            bool hasChanged = false;

            // int.TryParse writes 0 into the target when the text does not parse, so these two
            // fields can be zeroed here; they are parsed again with a fallback further down.
            int.TryParse(txt_ICShow.Text, out m_Model.ICShow);
            int.TryParse(txt_JCShow.Text, out m_Model.JCShow);

            this.Cursor = Cursors.WaitCursor;

            // The process working directory is switched to the model directory for the run and set
            // back to the application directory at the end. The early return below happens before
            // the switch, so it needs no restore.
            string currentDir = System.IO.Directory.GetCurrentDirectory();
            string modelDir = m_Model.WorkPath != null ? m_Model.WorkPath : currentDir;
            if (String.IsNullOrEmpty(modelDir))
            {
                MessageBox.Show("Please select an EFDC Input Directory to run the model with.", EE_Config.ApplicationName());
                this.Cursor = Cursors.Default;
                return;
            }

            System.IO.Directory.SetCurrentDirectory(modelDir);
            string fullControl = System.IO.Path.Combine(modelDir, EVRALIX.EFDC.Constants.RunNowFile);

            String runTitle = txt_Run.Text;
            double TBegin = m_Model.Timing.TBEGIN;
            double TREF = m_Model.Timing.TREF;
            // The model's current step length, TREF divided by NTSPTC, is seeded here. The step
            // text box is then read as seconds per step, not as a step count.
            double result = (double)m_Model.Timing.TREF / m_Model.Timing.NTSPTC;
            double DTSSFAC = m_Model.Timing.DTSSFAC;
            double DTSSDHDT = m_Model.Timing.DTSSDHDT;
            int NTC = m_Model.Timing.NTC;
            int NTSPTC = m_Model.Timing.NTSPTC;
            int NRAMPUP = m_Model.Timing.NRAMPUP;
            int NUPSTEP = m_Model.Timing.NUPSTEP;
            double DTMAX = m_Model.Timing.DTMAX;
            int ISMMC = m_Model.Restart.ISMMC;
            int ISLOG = m_Model.Restart.ISLOG;
            int ISINWV= m_Model.HydroModule.ISINWV;
            int ISBAL = m_Model.Restart.ISBAL;
            int NTSMMT = m_Model.Timing.NTSMMT;

            // Each TryParse falls back to 0 on text that does not parse. That would show as a
            // change in the comparison below, so the zero is written to the model.
            double.TryParse(txt_TBEGIN.Text, out TBegin);
            double.TryParse(txt_TREF.Text, out TREF);
            // The text box value is multiplied by 3600 before it is compared with the model's
            // TREF. For example, 1 becomes 3600 seconds.
            TREF *= 3600.0f;

            int.TryParse(txt_NTC.Text, out NTC);
            double.TryParse(txt_NTSPTC.Text, out result);

            // The step count is worked out from the period and the step length. For example, TREF
            // 3600 and 10 seconds per step give NTSPTC = 360. A step length below 0.00001,
            // including the 0 left by a failed parse, keeps the model's existing value.
            if (result >= 0.00001)
            {
                NTSPTC = (int)(TREF / result);
            }

            int.TryParse(txt_NRAMPUP.Text, out NRAMPUP);
            double.TryParse(txt_DTSSFAC.Text, out DTSSFAC);
            double.TryParse(txt_DTSSDHDT.Text, out DTSSDHDT);
            int.TryParse(txt_NUPSTEP.Text, out NUPSTEP);
            double.TryParse(txt_DTMAX.Text, out DTMAX);
            // The check boxes map to the model's integer flags. ISINWV is 2 when m_NWV is checked,
            // otherwise 1 or 0 from the negative-depth box.
            ISMMC = (m_NMC.Checked) ? -1 : 0;
            ISLOG = (chkBofile.Checked) ? 1 : 0;
            ISBAL = (chkBalancedVel.Checked) ? 1 : 0;
            int.TryParse(txt_NTSMMT.Text, out NTSMMT);
            if(m_NWV.Checked) ISINWV=2;
            else ISINWV=(chkNegativeDepths.Checked) ? 1 : 0;

            // The model is updated, and marked for writing, only when at least one field or the
            // run title differs from what it already holds.
            if ((TBegin != m_Model.Timing.TBEGIN) || (TREF != m_Model.Timing.TREF) || (NTC != m_Model.Timing.NTC) ||(NTSPTC != m_Model.Timing.NTSPTC) || (NRAMPUP != m_Model.Timing.NRAMPUP) || (NUPSTEP != m_Model.Timing.NUPSTEP) || (DTSSFAC != m_Model.Timing.DTSSFAC) || (DTSSDHDT != m_Model.Timing.DTSSDHDT) || (DTMAX != m_Model.Timing.DTMAX) || (ISMMC != m_Model.Restart.ISMMC) || (ISLOG != m_Model.Restart.ISLOG) || (ISINWV != m_Model.HydroModule.ISINWV) || (ISBAL != m_Model.Restart.ISBAL) || (NTSMMT != m_Model.Timing.NTSMMT) || (runTitle != m_Model.RunTitle))
            {
                m_Model.Timing.TBEGIN = TBegin;
                m_Model.Timing.TREF = TREF;
                m_Model.Timing.NTC = NTC;
                m_Model.Timing.NTSPTC = NTSPTC;
                m_Model.Timing.NRAMPUP = NRAMPUP;
                m_Model.Timing.DTSSFAC = DTSSFAC;
                m_Model.Timing.DTSSDHDT = DTSSDHDT;
                m_Model.Timing.NUPSTEP = NUPSTEP;
                m_Model.Timing.DTMAX = DTMAX;
                m_Model.Restart.ISMMC = ISMMC;
                m_Model.Restart.ISLOG = ISLOG;
                m_Model.HydroModule.ISINWV = ISINWV;
                m_Model.Restart.ISBAL = ISBAL;
                m_Model.Timing.NTSMMT = NTSMMT;
                m_Model.RunTitle = runTitle;

                hasChanged = true;
            }

            // The negative-depth option sets ISNEGH to 2 and three hydrodynamic flags to 1
            // together, and clearing it sets all four to 0. This runs on every call and does not
            // set hasChanged.
            if (chkNegativeDepths.Checked)
            {
                m_Model.Restart.ISNEGH = 2;
                m_Model.HydroModule.ISCCA = 1;
                m_Model.HydroModule.ISCFL = 1;
                m_Model.HydroModule.ISCFLM = 1;
            }
            else
            {
                m_Model.Restart.ISNEGH = 0;
                m_Model.HydroModule.ISCCA = 0;
                m_Model.HydroModule.ISCFL = 0;
                m_Model.HydroModule.ISCFLM = 0;
            }

            // NSTYPE is encoded from the selected type. Indices 0 to 2 are stored as they are, and
            // 3 to 7 become a hundreds base plus the transport index plus 1. For example, Toxics
            // with transport index 2 gives 503, and with nothing selected (index -1) gives 500. An
            // index of -1 leaves NSTYPE unchanged.
            if (!m_Model.IsEFDC_GVC)
            {
                switch (GetSelectedRadioButton())
                {
                    case 0:
                    case 1:
                    case 2:
                        m_Model.NSTYPE = GetSelectedRadioButton();
                        break;
                    case 3:
                        m_Model.NSTYPE = 300 + (this.cbo_Transport.SelectedIndex + 1);
                        break;
                    case 4:
                        m_Model.NSTYPE = 500 + (this.cbo_Transport.SelectedIndex + 1);
                        break;
                    case 5:
                        m_Model.NSTYPE = 600 + (this.cbo_Transport.SelectedIndex + 1);
                        break;
                    case 6:
                        m_Model.NSTYPE = 700 + (this.cbo_Transport.SelectedIndex + 1);
                        break;
                    case 7:
                        m_Model.NSTYPE = 800 + (this.cbo_Transport.SelectedIndex + 1);
                        break;
                    default:
                        break;
                }
            }

            // A linkage interval that does not parse becomes 0 and counts as a change whenever the
            // model holds a different value.
            float.TryParse(txtLinkageMinutes.Text, out s);
            if (s != m_Model.Linkage.Linkage_Minutes)
            {
                m_Model.Linkage.Linkage_Minutes = s;
                // Works out the output count per reference period from TREF in seconds and the
                // interval in minutes. For example, 3600 / 15 / 60 = 4. Rounded results below 1,
                // such as 3600 / 120 / 60 = 0.5, are raised to 1.
                m_Model.Linkage.NPPPH = (int)Math.Round(m_Model.Timing.TREF / m_Model.Linkage.Linkage_Minutes / 60.0f, 0);

                if (m_Model.Linkage.NPPPH < 1)
                {
                    m_Model.Linkage.NPPPH = 1;
                }

                m_Model.Linkage.ISPPH = 1;
                m_Model.Linkage.IPPHXY = 3;

                m_Model.Dummy.NPVPH = m_Model.Linkage.NPPPH;
                m_Model.Dummy.ISVPH = 1;
                m_Model.Dummy.IVPHXY = 3;

                // Seven ISSPH and NPSPV slots are given the same output count as the linkage, so
                // the arrays need at least seven elements.
                for (int i = 0; i < 7; i++)
                {
                    m_Model.Dummy.ISSPH[i] = 1;
                    m_Model.Dummy.NPSPV[i] = m_Model.Linkage.NPPPH;
                }

                hasChanged = true;
            }

            // Sets ISINWV again from m_NWV alone: checked gives 2 unless the flag is already 1,
            // and unchecked turns a 2 into 0.
            if((m_NWV.Checked && m_Model.HydroModule.ISINWV != 1) || (!m_NWV.Checked && m_Model.HydroModule.ISINWV == 2))
            {
                if(m_NWV.Checked)
                    m_Model.HydroModule.ISINWV = 2;
                else
                    m_Model.HydroModule.ISINWV = 0;

                hasChanged = true;
            }

 

            // The main control file is rewritten only when a setting above changed. The show file
            // and the saved settings below are written on every run.
            if (hasChanged)
            {
                String fname = Path.Combine(m_Model.WorkPath, EVRALIX.EFDC.Constants.FILE_CSC);
                EVRALIX.EFDC.MasterWrite.WriteToFile(m_Model, fname, null, null);
            }

            m_Model.ICShow = Utilities.ParseInt(this.txt_ICShow.Text, m_Model.ICShow);
            m_Model.JCShow = Utilities.ParseInt(this.txt_JCShow.Text, m_Model.JCShow);
            // Unlike the TryParse calls above, long.Parse needs the text to be a valid integer.
            m_Model.ISHPRT = long.Parse(this.txt_ISHPRT.Text);

            m_Model.Linkage.WriteShow(m_Model.WorkPath, EVRALIX.EFDC.Constants.FILE_LID, null);
            // Stores the executable path and the MPI values under keys prefixed with the
            // application name, so they can be read back on the next run.
            EVRALIX.CommonLib.SaveSetting(EE_Config.ApplicationName() + ":EFDC_EXE", EFDC_EXE);
            EVRALIX.CommonLib.SaveSetting(EE_Config.ApplicationName() + ":INTEL_MPI_EXE", numUD_Cores.Value.ToString());
            EVRALIX.CommonLib.SaveSetting(EE_Config.ApplicationName() + ":INTEL_MPI_HOST_FILE", INTEL_MPI_EXE);
            EVRALIX.CommonLib.SaveSetting(EE_Config.ApplicationName() + ":INTEL_MPI_HOST_FILE2", HOST_FILE);

            // Analytics failures go to Sentry and never stop the run. The text box for cores falls
            // back to 0 here, not 1.
            try
            {
                //log simulation info to analytics
                var  simulation = new Analytics.DataModels.Simulation()
                {
                    Cores = EVRALIX.Utilities.ParseInt(this.txt_cores.Text, 0),
                    EfdcVersion = Path.GetFileName(EFDC_EXE),
                    Is_Mpi = chk_mpi_enable.Checked,
                    DomainCount = (int)numUD_MPICores.Value
                };
                Analytics.Controller.Instance.AddSimulation(simulation, m_Model);
            }
            catch (Exception e)
            {
                SentrySdk.CaptureException(e);
            }

            // The batch file is started only when WriteBatchFile reports success. Any exception
            // from starting it is swallowed, and the form closes either way.
            if (WriteBatchFile(modelDir, fullControl, runExe))
            {
                try
                {
                    StartRunFile(fullControl);
                }
                catch
                {
                }
            }

            try
            {
                Analytics.Controller.Instance.AddModel(m_Model);
            }
            catch (Exception e)
            {
                SentrySdk.CaptureException(e);
            }

            // The working directory is put back before the form closes, so later relative paths in
            // the application resolve against its own folder.
            System.IO.Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            this.Cursor = Cursors.Default;
            Close();
        }

        /// <summary>
        /// Starts the control batch file (RunFiles.Start); the run form's owner hears of the end of
        /// the run through OnExited.
        /// </summary>
        private void StartRunFile(string runFile)
        {
            // No Exited handler is attached when RunFiles.Start returns no process. The handler
            // and owner are captured now because the form closes straight after this call.
            Process process = RunFiles.Start(runFile);
            if (process == null) return;
            EventHandler exited = OnExited;
            Form owner = parent;
            process.EnableRaisingEvents = true;
            // Exited is raised off the UI thread. When the owner's handle exists, the callback is
            // queued onto its thread with BeginInvoke; otherwise it is called directly on the
            // raising thread.
            process.Exited += (s, e) =>
            {
                if (exited == null) return;
                if (owner != null && owner.IsHandleCreated) owner.BeginInvoke(exited, this, EventArgs.Empty);
                else exited(this, EventArgs.Empty);
            };
        }

        /// <summary>
        /// Shows the deprecation message, then still raises OnBrowseEFDCExe when a handler is
        /// attached.
        /// </summary>
        private void OnBrowseEFDCExeClick(object sender, EventArgs e)
        {
            MessageBox.Show("DEPRECATED: BrowseEFDCExeClick is no longer available in the latest version of EFDC_Explorer.");
            if (OnBrowseEFDCExe != null)
                OnBrowseEFDCExe(this, e);
        }

        /// <summary>
        /// Lets the user pick the solver executable. The dialog opens in the current executable's
        /// folder when that file exists, and in the application's folder otherwise. Cancelling
        /// changes nothing, and any exception is shown in a message box.
        /// </summary>
        void runSelectEFDC_Click(object sender, System.EventArgs e)
        {
            try
            {
                string fileName = EFDC_EXE;
                OpenFileDialog open = new OpenFileDialog();
                open.FileName = Path.GetFileName(fileName);
                open.InitialDirectory = (File.Exists(fileName) ? Path.GetDirectoryName(fileName) : Path.GetDirectoryName(Application.ExecutablePath));

                if (open.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the file name goes into the text box, while the full path goes into
                    // EFDC_EXE and the saved setting.
                    fileName = open.FileName;
                    txt_EFDC_EXE.Text = Path.GetFileName(fileName);
                    EFDC_EXE = fileName;
                    CommonLib.SaveSetting(EE_Config.ApplicationName() + ":EFDC_EXE", EFDC_EXE);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, EE_Config.ApplicationName(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Run the specified program on System shell.
        /// </summary>
        /// <param name="Command">The command.</param> <param name="args">The arguments.</param>
        /// <returns>The string result.</returns>
        public string RunCommand(string Command, string args)
        {
            // Runs the command hidden with all three streams redirected and waits up to ten
            // seconds for it to exit. It returns whatever standard output ProcessOutput gathered,
            // one line per entry, each followed by a newline.
            ProcessOutput processOutput = new ProcessOutput();
            string StandardOutput = string.Empty;

            // Disable multi thread exception.
            Control.CheckForIllegalCrossThreadCalls = false;

            ProcessStartInfo pStartInfo = new ProcessStartInfo(Command);
            pStartInfo.UseShellExecute = false;
            pStartInfo.Arguments = args;
            pStartInfo.RedirectStandardInput = true;
            pStartInfo.RedirectStandardOutput = true;
            pStartInfo.RedirectStandardError = true;
            pStartInfo.CreateNoWindow = true;

            // Selects the fourth tab before the process starts.
            this.tabControl_run.SelectedIndex = 3;

            int timeout = 10000;
            StringBuilder consoleResultBuilder = new StringBuilder();
            // StdOut is set to an empty string first, so the first appended line is not preceded
            // by a null value.
            processOutput.StdOut = "";

            using (AutoResetEvent waitHandle = new AutoResetEvent(false))
            using (AutoResetEvent errorWaitHandle = new AutoResetEvent(false))
            {
                using (Process p = new Process())
                {
                    p.StartInfo = pStartInfo;
                    // Two handlers share the output event. One appends each line to processOutput,
                    // and the other signals waitHandle when the null end-of-stream line arrives.
                    p.OutputDataReceived += processOutput.StandardOutputhandler;
                    p.OutputDataReceived += (sender, e) =>
                    {
                        // A null line marks the end of the output stream, which releases the wait
                        // below.
                        if (e.Data == null)
                        {
                            waitHandle.Set();
                        }
                    };
                    // Error lines are read but not kept; the handler exists only to signal
                    // errorWaitHandle at the end of the stream, which the finally block waits for.
                    p.ErrorDataReceived += (sender, e) =>
                    {
                        if (e.Data == null)
                        {
                            errorWaitHandle.Set();
                        }
                    };

                    try
                    {
                        p.Start();
                        p.BeginOutputReadLine();
                        p.BeginErrorReadLine();
                        // A timeout does not kill the process. A message is shown, and the waits
                        // in the finally block give the streams up to another ten seconds each.
                        if (p.WaitForExit(timeout))
                        {
                            int exitCode = p.ExitCode;
                        }
                        else
                        {
                            // Timed out.
                            MessageBox.Show("Running last simulation with latest EFDC executable timed out……");
                        }

                        consoleResultBuilder.ToString();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        // Ensure that we process any additional output notifications after the
                        // synchronous process execution has finished.  This is necessary because
                        // the notifications will be handled in another thread and we won't otherwise
                        // be able to capture all of the output before returning.
                        waitHandle.WaitOne(timeout);
                        // The two waits add up to at most twenty more seconds. They return early
                        // once both streams have sent their null end marker.
                        errorWaitHandle.WaitOne(timeout);
                    }
                }
            }

            // The returned text is whatever arrived before the waits ended, so a process that is
            // still writing may return partial output.
            StandardOutput = processOutput.StdOut;
            return StandardOutput;
        }

        /// <summary>
        /// Cancelling still commits the form's pending changes before closing; it does not run the
        /// model.
        /// </summary>
        void OnCancelClick(object sender, System.EventArgs e)
        {
            CommitChanges();
            Close();
        }

        void OnQuestionClick(object sender, System.EventArgs e)
        {
            ShowRunHelp();
        }

    }

    /// <summary>
    /// Collects a process's standard output lines into one string as they arrive from the
    /// asynchronous read events.
    /// </summary>
    public class ProcessOutput
    {
        public string StdOut { get; set; }


        /// <summary>
        /// Appends each line followed by a newline, so three lines give three trailing newlines.
        /// The null Data that marks the end of the stream adds nothing.
        /// </summary>
        public void StandardOutputhandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            if (outLine.Data != null)
            {
                StdOut = StdOut + outLine.Data + Environment.NewLine;
            }
        }
    }
}
