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
        void SwitchToOutputTab()
        {
            // The output tab is shown only when there are messages to read, and the page is added
            // once so it is never duplicated.
            if (this.G6TDpB2aBam.Items.Count > 0)
            {
                if (!this.wM8DpnpXhdT.Contains(this.OCQDpSxF2bB))
                {
                    this.wM8DpnpXhdT.TabPages.Add(OCQDpSxF2bB);
                }

                this.G6TDpB2aBam.IntegralHeight = true;

                this.wM8DpnpXhdT.SelectedTab = this.OCQDpSxF2bB;
            }
        }

        private int GetSelectedRadioButton()
        {
            if (bHRD4v1g5NN.Text.Equals(EVRALIX.EFDC.Constants.Sedimentation))
            {
                return 0;
            }
            else if (bHRD4v1g5NN.Text.Equals(EVRALIX.EFDC.Constants.Salinity))
            {
                return 1;
            }
            else if (bHRD4v1g5NN.Text.Equals(EVRALIX.EFDC.Constants.Temperature))
            {
                return 2;
            }
            else if (bHRD4v1g5NN.Text.Equals(EVRALIX.EFDC.Constants.Dye))
            {
                return 3;
            }
            else if (bHRD4v1g5NN.Text.Equals(EVRALIX.EFDC.Constants.Toxics))
            {
                return 4;
            }
            else if (bHRD4v1g5NN.Text.Equals(EVRALIX.EFDC.Constants.Cohesive))
            {
                return 5;
            }
            else if (bHRD4v1g5NN.Text.Equals(EVRALIX.EFDC.Constants.Noncohesive))
            {
                return 6;
            }
            else if (bHRD4v1g5NN.Text.Equals(EVRALIX.EFDC.Constants.WaterQuality))
            {
                return 7;
            }
            // Returns -1 when the selected text matches none of the known constituents, which
            // leaves NSTYPE unchanged in Run.
            return -1;
        }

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
            // Indexes outside 0 to 7 give an empty string.
            return "";
        }

        private void SetAlternateRadioButtonState()
        {
            // The list is rebuilt in the same order used by GetSelectedRadioButton, so the two
            // must be kept in step.
            bHRD4v1g5NN.Items.Clear();

            if (m1pDpmWln3w.IsSedimentOn)
            {
                bHRD4v1g5NN.Items.Add(EVRALIX.EFDC.Constants.Sedimentation);
            }
            if (m1pDpmWln3w.IsSalinityOn)
            {
                bHRD4v1g5NN.Items.Add(EVRALIX.EFDC.Constants.Salinity);
            }
            if (m1pDpmWln3w.IsTemperatureOn)
            {
                bHRD4v1g5NN.Items.Add(EVRALIX.EFDC.Constants.Temperature);
            }
            if (m1pDpmWln3w.IsDyeOn)
            {
                bHRD4v1g5NN.Items.Add(EVRALIX.EFDC.Constants.Dye);
            }
            if (m1pDpmWln3w.IsToxicsOn)
            {
                bHRD4v1g5NN.Items.Add(EVRALIX.EFDC.Constants.Toxics);
            }
            if (m1pDpmWln3w.IsCohesiveOn)
            {
                bHRD4v1g5NN.Items.Add(EVRALIX.EFDC.Constants.Cohesive);
            }
            if (m1pDpmWln3w.IsNoncohesiveOn)
            {
                bHRD4v1g5NN.Items.Add(EVRALIX.EFDC.Constants.Noncohesive);
            }
            if (m1pDpmWln3w.IsWaterQualityOn)
            {
                bHRD4v1g5NN.Items.Add(EVRALIX.EFDC.Constants.WaterQuality);
            }
        }

        private void DeleteAllFiles(string path)
        {
            DirectoryInfo directory = new DirectoryInfo(path);
            // Any failure, such as a locked file, stops the remaining deletions without notice,
            // leaving some old results in place.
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

        void runBtn_Click(object sender, System.EventArgs e)
        {
            string emxu = EFDC_EXE;
            string cloud = $"{EFDC_Constants.EFDC10CloudVersion}{Act_Program.ProdVersion}";

            String upperName = Path.GetFileNameWithoutExtension(emxu).ToUpper();
            //if model is not EFDC_GVC or the cloud version 
            //info check if active executable is compatible with cloud
            //notify user if it is not and erequest choice of action
            if (!m1pDpmWln3w.IsEFDC_GVC && upperName.IndexOf(cloud.ToUpper())<0)
            {
                DialogResult result = MessageBox.Show(string.Format(EVRALIX.EFDC.Constants.EFDCVersionIncompatibleWithCloud, cloud), "Cloud File Incompatible!",
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);

                if(result != DialogResult.Yes) 
                {
                    return;
                }
            }

            if (!System.IO.File.Exists(emxu))
            {
                // A missing executable opens the picker, but the run continues whether or not a
                // file is chosen.
                runSelectEFDC_Click(sender, e);
            }

            String scenDir;
            String controlFile;

            if (m1pDpmWln3w.WorkPath != null)
            {
                // A false result from this check stops the run before any output is cleared.
                if (Ex8Dmksh8JF() == false)
                {
                    return;
                }

                //check Domain input vs logical processor count
                if (WU3D4BoK5vW.Checked && ej2D4OBulKj.Value > 1)
                {
                    string mpiRestrictionMessage = "";
                    if(!m1pDpmWln3w.CheckMPIRestrictions(ref mpiRestrictionMessage))
                    {
                        System.Windows.Forms.MessageBox.Show(mpiRestrictionMessage, "MPI Restriction Violation!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                System.Console.SetOut(new EVRALIX.ListBoxWriter(G6TDpB2aBam));
                scenDir = System.IO.Path.Combine(m1pDpmWln3w.WorkPath, "EE_Run.WQ");
                controlFile = Path.Combine(new string[] { scenDir + "\\EE_RunNow.bat" });

                //if the control file exists
                if (System.IO.File.Exists(controlFile))
                {
                    // An existing control file means a run is already set up; unless the box is
                    // ticked the user is sent to the options tab instead of starting.
                    if (cMXDpV1NFpT.Checked == false)
                    {
                        MessageBox.Show(EVRALIX.EFDC.Constants.EFDC10WillNotStart, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        wM8DpnpXhdT.SelectedTab = P7YD4VNMWkv;
                        return;
                    }
                    else
                    {
                        // Old result files are removed only when restart or continue is off, so a
                        // continuing restart keeps the files it reads.
                        if ((m1pDpmWln3w.Restart.ISRESTI <= 0) || (m1pDpmWln3w.Restart.ICONTINUE <= 0))
                        {
                            DeleteAllFiles(scenDir);
                        }
                    }
                }
            }

            // Demo mode permits one process only; the value is reset to 1 and the user must press
            // run again.
            if (PelriRio.LicInfo.IsActivated && UieDppxUvxk.IsFeatDemo() && buwDpXEiYFf.Value > 1)
            {
                MessageBox.Show("For the demo version only single process runs are implemented. To enable multiple processes you must obtain a license and disable demo mode.", "License Requirement Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                buwDpXEiYFf.Value = 1;
                return;
            }
            // An empty or invalid core count is treated as 1, so any process count of 1 or more
            // triggers the warning.
            int domains = Utilities.ParseInt(jKCDpglFcwe.Text, 1);
            if (buwDpXEiYFf.Value >= domains)
            {
                if (System.Windows.Forms.MessageBox.Show("The number of MPI Processes is greater then the number of cores being used. Continue?", "Process Check", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }

            G6TDpB2aBam.Items.Clear();

            m1pDpmWln3w.CheckAllTimeSeriesForTiming = o3dDpFQEr6y.Checked;

            // When the box is ticked the input check is skipped and the run starts directly.
            if (this.cVMD4y4tpdD.Checked == false)
            {
                if (m1pDpmWln3w.CheckEFDCData(o3dDpFQEr6y.Checked) == EVRALIX.EFDC.Model.CheckEFDCDataResult.Complete)
                {
                    Run(WU3D4BoK5vW.Checked);
                }
                else
                {
                    SwitchToOutputTab();

                    // Despite the wording, answering Yes continues the run and No abandons it.
                    DialogResult result = System.Windows.Forms.MessageBox.Show("WARNING: Input control problems exist! Times may not be calculated consistently. Do you want to correct?", EE_Config.ApplicationName(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);

                    if (result == DialogResult.Yes)
                    {
                        Run(WU3D4BoK5vW.Checked);
                    }
                }
            }
            else
            {
                Run(WU3D4BoK5vW.Checked);
            }

            (parent as frmMain).SetLogConsole();

            m1pDpmWln3w.isAutoGen = CQcDpOIJHFb.Checked;
        }

        int getNumber()
        {
            // The combo index is offset by 4 before lookup, so index 0 maps to 5, index 16 maps to
            // 21, and any index above 16 (or none selected, -1 maps to 4) falls through the table;
            // index -1 gives 4 and -5 or lower gives 0.
            switch (gJlD4826wwW.SelectedIndex + 4)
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

        private void Run(bool runExe)
        {
            float s;
            bool hasChanged = false;

            int.TryParse(GVdDpN1sab4.Text, out m1pDpmWln3w.ICShow);
            int.TryParse(MmfDpvY3oad.Text, out m1pDpmWln3w.JCShow);

            this.Cursor = Cursors.WaitCursor;

            string currentDir = System.IO.Directory.GetCurrentDirectory();
            string modelDir = m1pDpmWln3w.WorkPath != null ? m1pDpmWln3w.WorkPath : currentDir;
            if (String.IsNullOrEmpty(modelDir))
            {
                MessageBox.Show("Please select an EFDC Input Directory to run the model with.", EE_Config.ApplicationName());
                this.Cursor = Cursors.Default;
                return;
            }

            System.IO.Directory.SetCurrentDirectory(modelDir);
            string fullControl = System.IO.Path.Combine(modelDir, EVRALIX.EFDC.Constants.RunNowFile);

            String runTitle = ehnD4c1o7cu.Text;
            double TBegin = m1pDpmWln3w.Timing.TBEGIN;
            double TREF = m1pDpmWln3w.Timing.TREF;
            // Seeds the time step as TREF divided by steps per reference period, e.g. TREF 86400
            // with NTSPTC 8640 gives 10 seconds; the text box value below replaces it when it
            // parses.
            double result = (double)m1pDpmWln3w.Timing.TREF / m1pDpmWln3w.Timing.NTSPTC;
            double DTSSFAC = m1pDpmWln3w.Timing.DTSSFAC;
            double DTSSDHDT = m1pDpmWln3w.Timing.DTSSDHDT;
            int NTC = m1pDpmWln3w.Timing.NTC;
            int NTSPTC = m1pDpmWln3w.Timing.NTSPTC;
            int NRAMPUP = m1pDpmWln3w.Timing.NRAMPUP;
            int NUPSTEP = m1pDpmWln3w.Timing.NUPSTEP;
            double DTMAX = m1pDpmWln3w.Timing.DTMAX;
            int ISMMC = m1pDpmWln3w.Restart.ISMMC;
            int ISLOG = m1pDpmWln3w.Restart.ISLOG;
            int ISINWV= m1pDpmWln3w.HydroModule.ISINWV;
            int ISBAL = m1pDpmWln3w.Restart.ISBAL;
            int NTSMMT = m1pDpmWln3w.Timing.NTSMMT;

            double.TryParse(pO0Dpfu5Is3.Text, out TBegin);
            double.TryParse(uPDDpa21Ryn.Text, out TREF);
            // The text box holds hours while the model stores seconds, so 24 becomes 86400; this
            // must run before NTSPTC is derived from TREF.
            TREF *= 3600.0f;

            int.TryParse(l4kDp1T62rf.Text, out NTC);
            double.TryParse(V5lDpKdCj42.Text, out result);

            // Guards against dividing by zero or a near-zero step; when the step is below this
            // threshold NTSPTC keeps the model's current value.
            if (result >= 0.00001)
            {
                // Truncates rather than rounds, e.g. TREF 86400 with step 7 gives 12342 steps, not
                // 12342.857.
                NTSPTC = (int)(TREF / result);
            }

            int.TryParse(OWlDpbPtoJA.Text, out NRAMPUP);
            double.TryParse(SP9DpIM5YUE.Text, out DTSSFAC);
            double.TryParse(UI1Dp0Yr6yc.Text, out DTSSDHDT);
            int.TryParse(QBvDpYjDtQ9.Text, out NUPSTEP);
            double.TryParse(nKdDp3FlCpX.Text, out DTMAX);
            ISMMC = (ibxD47tcQaD.Checked) ? -1 : 0;
            ISLOG = (GGcD4Zqcx4r.Checked) ? 1 : 0;
            ISBAL = (zLLD449rmTX.Checked) ? 1 : 0;
            int.TryParse(hYxD4mLSlZh.Text, out NTSMMT);
            // The first check box wins over the second: when it is ticked ISINWV is 2 regardless
            // of the second one.
            if(tyVDprwemrO.Checked) ISINWV=2;
            else ISINWV=(fSgD4Ap9u3e.Checked) ? 1 : 0;

            // Only a real difference against the model marks it changed, which decides whether the
            // master file is rewritten further down.
            if ((TBegin != m1pDpmWln3w.Timing.TBEGIN) || (TREF != m1pDpmWln3w.Timing.TREF) || (NTC != m1pDpmWln3w.Timing.NTC) ||(NTSPTC != m1pDpmWln3w.Timing.NTSPTC) || (NRAMPUP != m1pDpmWln3w.Timing.NRAMPUP) || (NUPSTEP != m1pDpmWln3w.Timing.NUPSTEP) || (DTSSFAC != m1pDpmWln3w.Timing.DTSSFAC) || (DTSSDHDT != m1pDpmWln3w.Timing.DTSSDHDT) || (DTMAX != m1pDpmWln3w.Timing.DTMAX) || (ISMMC != m1pDpmWln3w.Restart.ISMMC) || (ISLOG != m1pDpmWln3w.Restart.ISLOG) || (ISINWV != m1pDpmWln3w.HydroModule.ISINWV) || (ISBAL != m1pDpmWln3w.Restart.ISBAL) || (NTSMMT != m1pDpmWln3w.Timing.NTSMMT) || (runTitle != m1pDpmWln3w.RunTitle))
            {
                m1pDpmWln3w.Timing.TBEGIN = TBegin;
                m1pDpmWln3w.Timing.TREF = TREF;
                m1pDpmWln3w.Timing.NTC = NTC;
                m1pDpmWln3w.Timing.NTSPTC = NTSPTC;
                m1pDpmWln3w.Timing.NRAMPUP = NRAMPUP;
                m1pDpmWln3w.Timing.DTSSFAC = DTSSFAC;
                m1pDpmWln3w.Timing.DTSSDHDT = DTSSDHDT;
                m1pDpmWln3w.Timing.NUPSTEP = NUPSTEP;
                m1pDpmWln3w.Timing.DTMAX = DTMAX;
                m1pDpmWln3w.Restart.ISMMC = ISMMC;
                m1pDpmWln3w.Restart.ISLOG = ISLOG;
                m1pDpmWln3w.HydroModule.ISINWV = ISINWV;
                m1pDpmWln3w.Restart.ISBAL = ISBAL;
                m1pDpmWln3w.Timing.NTSMMT = NTSMMT;

                hasChanged = true;
            }

            // These four flags follow the same check box that sets ISINWV to 1, so they are
            // switched together and never left in a mixed state.
            if (fSgD4Ap9u3e.Checked)
            {
                m1pDpmWln3w.Restart.ISNEGH = 2;
                m1pDpmWln3w.HydroModule.ISCCA = 1;
                m1pDpmWln3w.HydroModule.ISCFL = 1;
                m1pDpmWln3w.HydroModule.ISCFLM = 1;
            }
            else
            {
                m1pDpmWln3w.Restart.ISNEGH = 0;
                m1pDpmWln3w.HydroModule.ISCCA = 0;
                m1pDpmWln3w.HydroModule.ISCFL = 0;
                m1pDpmWln3w.HydroModule.ISCFLM = 0;
            }

            if (!m1pDpmWln3w.IsEFDC_GVC)
            {
                // Only the first three selections use the index directly; the rest encode a base
                // of 300 to 800 plus the one-based item chosen in the second list, e.g. Toxics
                // with the third item gives 503.
                switch (GetSelectedRadioButton())
                {
                    case 0:
                    case 1:
                    case 2:
                        m1pDpmWln3w.NSTYPE = GetSelectedRadioButton();
                        break;
                    case 3:
                        m1pDpmWln3w.NSTYPE = 300 + (this.gJlD4826wwW.SelectedIndex + 1);
                        break;
                    case 4:
                        m1pDpmWln3w.NSTYPE = 500 + (this.gJlD4826wwW.SelectedIndex + 1);
                        break;
                    case 5:
                        m1pDpmWln3w.NSTYPE = 600 + (this.gJlD4826wwW.SelectedIndex + 1);
                        break;
                    case 6:
                        m1pDpmWln3w.NSTYPE = 700 + (this.gJlD4826wwW.SelectedIndex + 1);
                        break;
                    case 7:
                        m1pDpmWln3w.NSTYPE = 800 + (this.gJlD4826wwW.SelectedIndex + 1);
                        break;
                    default:
                        break;
                }
            }

            float.TryParse(A1RDpjBYBPw.Text, out s);
            // Any change in linkage minutes recomputes the output counts, e.g. TREF 86400 with 60
            // minutes gives round(86400/60/60) = 24 per reference period.
            if (s != m1pDpmWln3w.Linkage.Linkage_Minutes)
            {
                m1pDpmWln3w.Linkage.Linkage_Minutes = s;
                m1pDpmWln3w.Linkage.NPPPH = (int)Math.Round(m1pDpmWln3w.Timing.TREF / m1pDpmWln3w.Linkage.Linkage_Minutes / 60.0f, 0);

                // Rounding can reach zero when the linkage interval exceeds TREF, so the count is
                // held at a minimum of one.
                if (m1pDpmWln3w.Linkage.NPPPH < 1)
                {
                    m1pDpmWln3w.Linkage.NPPPH = 1;
                }

                m1pDpmWln3w.Linkage.ISPPH = 1;
                m1pDpmWln3w.Linkage.IPPHXY = 3;

                m1pDpmWln3w.Dummy.NPVPH = m1pDpmWln3w.Linkage.NPPPH;
                m1pDpmWln3w.Dummy.ISVPH = 1;
                m1pDpmWln3w.Dummy.IVPHXY = 3;

                // Seven entries are set in lockstep with the linkage count, so the arrays must
                // hold at least seven items.
                for (int i = 0; i < 7; i++)
                {
                    m1pDpmWln3w.Dummy.ISSPH[i] = 1;
                    m1pDpmWln3w.Dummy.NPSPV[i] = m1pDpmWln3w.Linkage.NPPPH;
                }

                hasChanged = true;
            }

            // Re-applies the first check box after the edits above, so ISINWV 2 is cleared back to
            // 0 only when that box is unticked.
            if((tyVDprwemrO.Checked && m1pDpmWln3w.HydroModule.ISINWV != 1) || (!tyVDprwemrO.Checked && m1pDpmWln3w.HydroModule.ISINWV == 2))
            {
                if(tyVDprwemrO.Checked)
                    m1pDpmWln3w.HydroModule.ISINWV = 2;
                else
                    m1pDpmWln3w.HydroModule.ISINWV = 0;

                hasChanged = true;
            }

 

            if (hasChanged)
            {
                // Writes the master file only when one of the fields above changed, so an
                // unchanged run leaves it untouched.
                String fname = Path.Combine(m1pDpmWln3w.WorkPath, EVRALIX.EFDC.Constants.Filename_Master);
                EVRALIX.EFDC.MasterWrite.WriteToFile(m1pDpmWln3w, fname);
            }

            m1pDpmWln3w.ICShow = Utilities.ParseInt(this.GVdDpN1sab4.Text, m1pDpmWln3w.ICShow);
            m1pDpmWln3w.JCShow = Utilities.ParseInt(this.MmfDpvY3oad.Text, m1pDpmWln3w.JCShow);
            // Unlike the neighbouring reads this parse throws on empty or non-numeric text, which
            // aborts the run before settings are saved or the batch file starts.
            m1pDpmWln3w.ISHPRT = long.Parse(this.TaVDpLeiiup.Text);

            m1pDpmWln3w.Linkage.WriteShow(m1pDpmWln3w.WorkPath, EVRALIX.EFDC.Constants.Filename_Link);
            EVRALIX.CommonLib.SaveSetting(EE_Config.ApplicationName() + ":EFDC_EXE", EFDC_EXE);
            EVRALIX.CommonLib.SaveSetting(EE_Config.ApplicationName() + ":INTEL_MPI_EXE", buwDpXEiYFf.Value.ToString());
            EVRALIX.CommonLib.SaveSetting(EE_Config.ApplicationName() + ":INTEL_MPI_HOST_FILE", INTEL_MPI_EXE);
            EVRALIX.CommonLib.SaveSetting(EE_Config.ApplicationName() + ":INTEL_MPI_HOST_FILE2", HOST_FILE);

            // Analytics failures are reported to Sentry and swallowed so they never stop the run
            // from launching.
            try
            {
                //log simulation info to analytics
                var  simulation = new Analytics.DataModels.Simulation()
                {
                    Cores = EVRALIX.Utilities.ParseInt(this.UwxD4JAeE9n.Text, 0),
                    EfdcVersion = Path.GetFileName(EFDC_EXE),
                    Is_Mpi = WU3D4BoK5vW.Checked,
                    DomainCount = (int)ej2D4OBulKj.Value
                };
                Analytics.Controller.Instance.AddSimulation(simulation, m1pDpmWln3w);
            }
            catch (Exception e)
            {
                SentrySdk.CaptureException(e);
            }

            // The batch file is started only when the preparation call returns true; a launch
            // failure is silently ignored.
            if (DIvDmguMcjp(modelDir, fullControl, runExe))
            {
                try
                {
                    Process.Start(fullControl);
                }
                catch
                {
                }
            }

            try
            {
                Analytics.Controller.Instance.AddModel(m1pDpmWln3w);
            }
            catch (Exception e)
            {
                SentrySdk.CaptureException(e);
            }

            // Restores the working directory changed at the start of the run so later relative
            // paths resolve against the application folder.
            System.IO.Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            this.Cursor = Cursors.Default;
            Close();
        }

        private void OnBrowseEFDCExeClick(object sender, EventArgs e)
        {
            MessageBox.Show("DEPRECATED: BrowseEFDCExeClick is no longer available in the latest version of EFDC_Explorer.");
            if (wAVDpADmtky != null)
                wAVDpADmtky(this, e);
        }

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
                    fileName = open.FileName;
                    YvLDplIyu1G.Text = Path.GetFileName(fileName);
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

            // Assumes the tab control has at least four pages.
            this.wM8DpnpXhdT.SelectedIndex = 3;

            // Ten seconds is used both for the process wait and for each of the two output waits
            // in the finally block.
            int timeout = 10000;
            StringBuilder consoleResultBuilder = new StringBuilder();
            processOutput.StdOut = "";

            using (AutoResetEvent waitHandle = new AutoResetEvent(false))
            using (AutoResetEvent errorWaitHandle = new AutoResetEvent(false))
            {
                using (Process p = new Process())
                {
                    p.StartInfo = pStartInfo;
                    p.OutputDataReceived += processOutput.StandardOutputhandler;
                    p.ErrorDataReceived += (sender, e) =>
                    {
                        // A null line marks the end of the error stream, which releases the wait
                        // below.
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
                        errorWaitHandle.WaitOne(timeout);
                    }
                }
            }

            return StandardOutput;
        }

        /// <summary>
        /// The check runs for its side effects only; its result is ignored and the dialog closes
        /// regardless.
        /// </summary>
        void OnCancelClick(object sender, System.EventArgs e)
        {
            Ex8Dmksh8JF();
            Close();
        }

        void OnQuestionClick(object sender, System.EventArgs e)
        {
            OvNDmeEQR1k();
        }

    }

    public class ProcessOutput
    {
        public string StdOut { get; set; }


        public void StandardOutputhandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            if (outLine.Data != null)
            {
                // Appends each non-null line with a line break, so the end-of-stream null adds
                // nothing.
                StdOut = StdOut + outLine.Data + Environment.NewLine;
            }
        }
    }
}
