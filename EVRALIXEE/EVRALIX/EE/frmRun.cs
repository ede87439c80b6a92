/*
 * Configures and starts a model run from a Windows form. The constructor loads saved settings into
 * static fields that all instances of the form share: the run executable, the MPI launcher and the
 * host file. RefreshUI copies the model's timing, restart, transport and decomposition values into
 * the controls. Cores_ValueChanged keeps the total-core box current. CommitChanges writes the MPI
 * controls back into the grid's decomposition, validates it, saves it to mpi_run.bat and raises
 * GridUpdated. WriteBatchFile then writes a cmd script that launches the executable directly or
 * through the MPI launcher.
 */
using PelriRio;
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmRun : Form
    {
        #region Variables
        Model m_Model;
        Act_License m_Lic;
        /// <summary>
        /// Taken from the model's grid in the constructor and may be null, so every use below
        /// checks it first.
        /// </summary>
        Decomposition m_Decomp;

        List<Host> m_Hosts = new List<Host>();

        /// <summary>
        /// Static, so a path found or saved by one form instance is still set when the next
        /// instance opens.
        /// </summary>
        public static string EFDC_EXE;
        public static string INTEL_MPI_EXE;
        public static string HOST_FILE;
        public static int numOutputLines;

        /// <summary>
        /// Handler passed to the constructor; CommitChanges invokes it with null sender and args
        /// after saving the decomposition.
        /// </summary>
        private EventHandler GridUpdated;

        public Form parent;
        #endregion

        #region Controls
        /// <summary>
        /// Designer-created controls; InitializeComponent must run before any of them is touched,
        /// which is why the constructor calls it first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl tabControl_run;
        private CheckBox chkRestart;
        private GroupBox grp_Display;
        private Label lbl_ISHPRT;
        private TextBox txt_ISHPRT;
        private Label lbl_JCShow;
        private TextBox txt_JCShow;
        private Label lbl_ICShow;
        private TextBox txt_ICShow;
        private Label lbl_Display;
        private GroupBox m_RunPanel;
        private Label lbl_TimeOffset;
        private TextBox txt_timeoffset;
        private Label lbl_SimMinutes;
        private TextBox txtSimMinutes;
        private NumericUpDown numUD_Cores;
        private Label lbl_Cores;
        private CheckBox chkK_log_disable;
        private Button btn_Run;
        private Button btn_Browse_EXE;
        private Button btn_Close;
        private TextBox txt_EFDC_EXE;
        private Label lbl_EFDC_EXE;
        private TabPage tab_wc;
        private Panel panel_wc;
        private ListBox lst_wc;
        private TabPage tab_linkage;
        private GroupBox grp_Linkage;
        private CheckBox chkGroupCells;
        private TextBox txtLinkageMinutes;
        private Label lbl_LinkageMinutes;
        private CheckBox m_NWV;
        private TabPage tab_timing;
        private GroupBox grp_Timing;
        private Label lbl_DTMAX;
        private TextBox txt_DTMAX;
        private Label lbl_NUPSTEP;
        private TextBox txt_NUPSTEP;
        private Label lbl_DTSSDHDT;
        private TextBox txt_DTSSDHDT;
        private Label lbl_NRAMPUP;
        private TextBox txt_NRAMPUP;
        private Label lbl_DTSSFAC;
        private TextBox txt_DTSSFAC;
        private Label lbl_NTSPTC;
        private TextBox txt_NTSPTC;
        private Label lbl_TREF;
        private TextBox txt_TREF;
        private Label lbl_NTC;
        private TextBox txt_NTC;
        private Label lbl_TBEGIN;
        private TextBox txt_TBEGIN;
        private GroupBox grp_TimeSeries;
        private CheckBox chkAllTS;
        private GroupBox grp_Restart;
        private TextBox txt_NTSMMT;
        private Label lbl_NTSMMT;
        private CheckBox chkBalancedVel;
        private GroupBox grp_Options;
        private CheckBox chkNegativeDepths;
        private CheckBox chkBofile;
        private CheckBox m_NMC;
        private ToolTip toolTip;
        private TabPage tab_run;
        private GroupBox grp_Run;
        private TextBox txt_Run;
        private Label lbl_Cell_ID;
        private TextBox txt_Cell_ID;
        private ComboBox cbo_NSTYPE;
        private ComboBox cbo_Transport;
        private Label lbl_QuantityGroup;
        private Label lbl_NSTYPE;
        private TextBox txt_RunNote;
        private Button btn_Order;
        private Panel panel_Run;
        private GroupBox grp_MPI;
        private Button btn_Decompose;
        private CheckBox chk_I_host_file;
        private TextBox txt_cores;
        private Label lbl_TotalCores;
        private Label lbl_RowHeight;
        private Label lbl_ColumnWidth;
        private TextBox tb_RowHeight;
        private TextBox tb_ColumnWidth;
        private Label lbl_MPICores;
        private Panel panel_MPI;
        private Panel panel_MPISettings;
        private CheckBox chk_mpi_enable;
        private NumericUpDown numUD_MPIRows;
        private NumericUpDown numUD_MPIColumns;
        private NumericUpDown numUD_MPICores;
        private ComboBox cbo_MPIType;
        private Label lbl_MPIType;
        private TabPage tab_hosts;
        private Panel panel_Hosts;
        private GroupBox grp_Hosts;
        private DataGridView dgv_Hosts;
        private Button btn_AddHost;
        private Button btn_SaveHosts;
        private CheckBox chk_UseHosts;
        private Label lbl_HostFile;
        private TextBox tbox_HostFile;
        private Panel panel_HostFile;
        private DataGridViewTextBoxColumn col_HostName;
        private DataGridViewTextBoxColumn col_HostAddress;
        private DataGridViewTextBoxColumn col_HostCores;
        private DataGridViewTextBoxColumn col_HostStatus;
        private DataGridViewButtonColumn col_HostRemove;
        private CheckBox chk_HostOption;
        #endregion

        #region Events
        public event EventHandler OnExited;
        public event EventHandler OnBrowseEFDCExe;
        #endregion

        #region Init
        /// <summary>
        /// Use for basic EFDC runs
        /// </summary>
        public frmRun(Model model, EventHandler OnRefreshEventHandler, Act_License lic)
        {
            // Must come first, since the lines below set control values such as numUD_Cores.Value.
            InitializeComponent();

            m_Model = model;
            m_Decomp = m_Model.Grid.Decomp;
            m_Lic = lic;
            GridUpdated = OnRefreshEventHandler;
            // Runs before anything reads EFDC_EXE, so RefreshUI and WriteBatchFile see the saved
            // or discovered path.
            InitEFDCEXE();

            // The saved per-domain core count, defaulting to 1. NumericUpDown throws
            // ArgumentOutOfRangeException if the value lies outside the control's Minimum..Maximum
            // range.
            numUD_Cores.Value = (decimal)CommonLib.GetSetting("Cores", 1);
            // For the cloud variant the local run panel is disabled and the count is forced to one
            // core.
            if (m_Model.IsEFDC_GVC)
            {
                m_RunPanel.Enabled = false;
                numUD_Cores.Value = 1;
            }

            // Falls back to the current static value, which is null until some instance sets it.
            INTEL_MPI_EXE = CommonLib.GetSetting("Intel_MPI", INTEL_MPI_EXE);

            HOST_FILE = CommonLib.GetSetting("Host_File", HOST_FILE);

            // Called directly with null arguments, which the handler ignores, so txt_cores is
            // filled and the core setting saved before the form is shown.
            Cores_ValueChanged(null, null);
        }

        /// <summary>
        /// Find a valid EFDC_*.exe file
        /// </summary>
        private void InitEFDCEXE()
        {
            // The saved path wins; otherwise the previous static value is kept as the default.
            EFDC_EXE = CommonLib.GetSetting("EFDC.exe", EFDC_EXE);
            // File.Exists is false for a null or empty path, so an unset setting also starts the
            // search.
            if (!File.Exists(EFDC_EXE))
            {
                // Searches only the top level of the application's own folder.
                foreach (string file in Directory.GetFiles(Path.GetDirectoryName(Application.ExecutablePath), "*.exe"))
                {
                    // Contains is case-sensitive, so only lower-case "efdc_" matches. The first
                    // match in GetFiles order is kept and saved. With no match, EFDC_EXE stays
                    // unchanged.
                    if (file.Contains("efdc_"))
                    {
                        EFDC_EXE = file;
                        CommonLib.SaveSetting("EFDC.exe", EFDC_EXE);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Refresh form UI
        /// </summary>
        private void RefreshUI()
        {
            // Model scenario or run screen
            InitUIFromModel();

            // With no work path, the restart check is skipped and chkRestart keeps its current
            // state.
            if (m_Model.WorkPath != null)
            {
                if (File.Exists((Path.Combine(m_Model.WorkPath, "Restart.inp"))))
                {
                    chkRestart.Visible = true;
                    chkRestart.ForeColor = Color.Red;
                }
                else
                {
                    chkRestart.Visible = false;
                }
            }

            // ISINWV 2 checks this box; ISINWV 1 instead checks chkNegativeDepths below.
            m_NWV.Checked = m_Model.HydroModule.ISINWV == 2;

            // For RunID "R1" this gives "EFDC Run - R1*", or "Cloud_EFDC Run - R1*" for the cloud
            // variant.
            this.Text = (m_Model.IsEFDC_GVC ? "Cloud_" : "") + "EFDC Run - " + m_Model.RunID + "*";

            // common tab
            txt_Run.Text = m_Model.RunTitle;
            string path = EFDC_EXE;
            txt_EFDC_EXE.Text = Path.GetFileName(path);
            txt_ICShow.Text = m_Model.ICShow.ToString();
            txt_JCShow.Text = m_Model.JCShow.ToString();
            // Looks the cell up from the text just written, with ParseInt falling back to 0. If no
            // cell is found, the ID box keeps its old text.
            Cell c = m_Model.Grid.Cell(Utilities.ParseInt(txt_ICShow.Text, 0), Utilities.ParseInt(txt_JCShow.Text, 0));
            if(c!=null)
                txt_Cell_ID.Text = c.ID.ToString();

            txt_ISHPRT.Text = m_Model.ISHPRT.ToString();
            txtLinkageMinutes.Text = m_Model.Linkage.Linkage_Minutes.ToString();
            txtSimMinutes.Text = string.Format("{0}", SimMinutes());
            //
            txt_TBEGIN.Text = m_Model.Timing.TBEGIN.ToString();
            // TREF is held in seconds and shown in hours: 86400 is shown as "24.00".
            txt_TREF.Text = string.Format("{0:0.00}", m_Model.Timing.TREF / 3600.0);
            txt_NTC.Text = m_Model.Timing.NTC.ToString();
            // Values below 0.00001, including zero and negatives, are shown raw, which avoids
            // dividing by zero. Otherwise the box shows TREF / NTSPTC: 86400 / 1440 gives "60".
            if (m_Model.Timing.NTSPTC < 0.00001)
                txt_NTSPTC.Text = m_Model.Timing.NTSPTC.ToString();
            else
                txt_NTSPTC.Text = string.Format("{0:0}", (float)m_Model.Timing.TREF / m_Model.Timing.NTSPTC);
            txt_NRAMPUP.Text = m_Model.Timing.NRAMPUP.ToString();
            txt_DTSSFAC.Text = m_Model.Timing.DTSSFAC.ToString();
            txt_DTSSDHDT.Text = m_Model.Timing.DTSSDHDT.ToString();
            txt_NUPSTEP.Text = m_Model.Timing.NUPSTEP.ToString();
            txt_DTMAX.Text = m_Model.Timing.DTMAX.ToString();

            //
            m_NMC.Checked = m_Model.Restart.ISMMC < 0;
            // ISLOG of 1 or more checks the log box. A positive ISNEGH, or ISINWV 1, checks the
            // negative-depth box.
            chkBofile.Checked = m_Model.Restart.ISLOG >= 1;
            chkNegativeDepths.Checked = m_Model.Restart.ISNEGH > 0 || m_Model.HydroModule.ISINWV == 1;
            chkBalancedVel.Checked = (m_Model.Restart.ISBAL == 1);
            txt_NTSMMT.Text = m_Model.Timing.NTSMMT.ToString();
            chkAllTS.Checked = m_Model.CheckAllTimeSeriesForTiming;

            // transport tab
            tabControl_run.TabPages.Remove(tab_wc);
            int nstype = 0;

            // NSTYPE above 100 packs a type in the hundreds and a one-based class selection in the
            // units. Hundreds above 4 are shifted down by one: 503 gives 5, then 4; 302 gives 3.
            // An NSTYPE of exactly 100 takes the else branch and maps to an empty name.
            if (m_Model.NSTYPE > 100)
            {
                nstype = (m_Model.NSTYPE / 100 > 4) ? (m_Model.NSTYPE / 100) - 1 : m_Model.NSTYPE / 100;
            }
            else 
            {
                nstype = m_Model.NSTYPE;
            }
            cbo_NSTYPE.Text = parentWQTypeString(nstype);
            // Must follow the cbo_NSTYPE.Text assignment, because RefreshGroupSelection branches
            // on that text.
            RefreshGroupSelection();

            chkGroupCells.Checked = m_Model.isAutoGen;

            // Cloud restriction
            bool isindustry = false;
            // Only a licence with PMCBypass shows the order button.
            if (m_Lic.PMCBypass)
                isindustry = true;

            btn_Order.Visible = isindustry;

            // MPI tab
            int ncores = 1;
            // Tries mpi_run.sh first, then mpi_run.bat, which is the file CommitChanges writes.
            string fileMPI = m_Model.WorkPath == null ? null : Path.Combine(m_Model.WorkPath, "mpi_run.sh");
            if (fileMPI != null && !File.Exists(fileMPI))
                fileMPI = Path.Combine(m_Model.WorkPath, "mpi_run.bat");

            // LoadJSON runs only when the file exists and a decomposition is present. Its result
            // decides whether the MPI controls are filled; otherwise they keep their designer
            // values and ncores stays 1.
            if(File.Exists(fileMPI) && m_Decomp!=null && m_Decomp!=null && m_Decomp.LoadJSON(fileMPI))
            {
                // For example, NH 3 and NV 2 give 6 domains.
                ncores = m_Decomp.NH * m_Decomp.NV;
                numUD_MPICores.Value = ncores;
                numUD_MPIColumns.Value = m_Decomp.NH;
                numUD_MPIRows.Value = m_Decomp.NV;
                tb_ColumnWidth.Text = m_Decomp.WidthList;
                tb_RowHeight.Text = m_Decomp.HeightList;
                chk_mpi_enable.Checked = ncores > 1;
                // The limits are a quarter of LC and half of IC and JC, never below 1. For
                // example, LC 100 gives a limit of 25.
                numUD_MPICores.Maximum = Math.Max(1, m_Model.Grid.LC / 4);
                numUD_MPIColumns.Maximum = Math.Max(1, m_Model.Grid.IC / 2);
                numUD_MPIRows.Maximum = Math.Max(1, m_Model.Grid.JC / 2);
            }
            // The total is domains times per-domain cores, so 6 domains with 2 cores each shows
            // "12".
            int corecount = (int)(ncores * numUD_Cores.Value);
            txt_cores.Text = corecount.ToString();
            tbox_HostFile.Text = HOST_FILE;
        }

        /// <summary>The constituent lists' texts of the shown constituent, by NSTYPE's type index.</summary>
        private string parentWQTypeString(int nstype)
        {
            string[] names = { EFDC.Constants.Sedimentation, EFDC.Constants.Salinity, EFDC.Constants.Temperature, EFDC.Constants.Dye,
                EFDC.Constants.Toxics, EFDC.Constants.Cohesive, EFDC.Constants.Noncohesive, EFDC.Constants.WaterQuality };
            // Maps indices 0 to 7 onto the names list; any other index yields an empty string.
            return nstype >= 0 && nstype < names.Length ? names[nstype] : string.Empty;
        }

        /// <summary>The run's length in minutes: NTC reference periods of TREF seconds.</summary>
        private double SimMinutes()
        {
            // For example, NTC 2 and TREF 3600 give 120 minutes.
            return m_Model.Timing.NTC * m_Model.Timing.TREF / 60.0;
        }

        /// <summary>The constituent list holds the model's transported constituents.</summary>
        private void InitUIFromModel()
        {
            SetAlternateRadioButtonState();
        }

        /// <summary>
        /// Total cores: the MPI domains (one without MPI) times the threads of each.
        /// </summary>
        private void Cores_ValueChanged(object sender, EventArgs e)
        {
            // Domains count only while MPI is enabled: 4 domains with 2 cores gives "8". Only the
            // per-domain count is saved, not the total.
            int domains = chk_mpi_enable.Checked ? (int)numUD_MPICores.Value : 1;
            txt_cores.Text = (domains * (int)numUD_Cores.Value).ToString();
            CommonLib.SaveSetting("Cores", ((int)numUD_Cores.Value).ToString());
        }

        /// <summary>The decomposition controls from the grid's decomposition, within the grid's size.</summary>
        private void initMPIOptions()
        {
            // Maximums are set before values so the clamping below uses the new limits. NH 0
            // becomes 1, and NH 50 on a grid with IC 40 becomes 20.
            numUD_MPICores.Maximum = Math.Max(1, m_Model.Grid.LC / 4);
            numUD_MPIColumns.Maximum = Math.Max(1, m_Model.Grid.IC / 2);
            numUD_MPIRows.Maximum = Math.Max(1, m_Model.Grid.JC / 2);
            if (m_Decomp == null) return;
            numUD_MPIColumns.Value = Math.Min(numUD_MPIColumns.Maximum, Math.Max(1, m_Decomp.NH));
            numUD_MPIRows.Value = Math.Min(numUD_MPIRows.Maximum, Math.Max(1, m_Decomp.NV));
            tb_ColumnWidth.Text = m_Decomp.WidthList;
            tb_RowHeight.Text = m_Decomp.HeightList;
        }

        private void ShowRunHelp()
        {
            CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// Copies from the controls into m_Decomp, not the reverse: core count into ND, columns
        /// into NH, rows into NV, plus the width and height lists.
        /// </summary>
        private void InitUIFromDecomposition()
        {
            if (m_Decomp != null)
            {
                m_Decomp.ND = (int)numUD_MPICores.Value;
                m_Decomp.NH = (int)numUD_MPIColumns.Value;
                m_Decomp.NV = (int)numUD_MPIRows.Value;
                m_Decomp.WidthList = tb_ColumnWidth.Text;
                m_Decomp.HeightList = tb_RowHeight.Text;
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Returns true when MPI is off. When it is on, it returns whether the decomposition passes
        /// both the core-count check and the grid-size check.
        /// </summary>
        private bool CommitChanges()
        {
            bool valid = true;
            if (chk_mpi_enable.Checked)
            {
                int nd = (int)numUD_MPICores.Value;
                // The controls must be copied into the decomposition first, since IsValid checks
                // those copied values.
                InitUIFromDecomposition();
                if(m_Decomp != null)
                {
                    valid = m_Decomp.IsValid(nd) && m_Decomp.IsValid(m_Model.Grid.IC, m_Model.Grid.JC);
                }

                if (valid)
                {
                    if(m_Decomp != null)
                        m_Decomp.UpdateGrid();
                }
                else
                    MessageBox.Show("Error: width-height product does not equal total number of MPI cores.\nTotal MPI cores set to 1.",
                        "Domain Decomposition Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if(m_Decomp!=null)
                m_Decomp.Init(); // set back to default

            // Saved whenever a decomposition exists, whether or not it passed validation. WorkPath
            // must be non-null here, since Path.Combine throws on null.
            if (m_Decomp != null)
                m_Decomp.SaveJSON(Path.Combine(m_Model.WorkPath, "mpi_run.bat"));

            // Listeners are notified after saving, on both the valid and invalid paths.
            if (GridUpdated != null)
                GridUpdated(null, null);

            return valid;
        }

        private void RefreshGroupSelection()
        {
            // The units part of a packed NSTYPE is the one-based class selection; it is -1 when
            // NSTYPE is 100 or less.
            int currentsel = m_Model.NSTYPE > 100 ? m_Model.NSTYPE % 100 : -1;
            lbl_QuantityGroup.Visible = true;
            cbo_Transport.Visible = true;
            // Cleared before rebinding so the combo never keeps the previous type's list.
            cbo_Transport.DataSource = null;
            // Branches on the displayed type text; any text not listed hides the class label and
            // combo.
            if (cbo_NSTYPE.Text == "Dye")
                cbo_Transport.DataSource = m_Model.DyeModule.Classes;
            else if (cbo_NSTYPE.Text == "Toxic/Algae")
                cbo_Transport.DataSource = m_Model.ToxicModule.Classes;
            else if (cbo_NSTYPE.Text == "Sed Cohesive")
                cbo_Transport.DataSource = m_Model.SedimentModule.Classes.Take(m_Model.NSED).ToList();
            else if (cbo_NSTYPE.Text == "Sed NonCohesive")
                cbo_Transport.DataSource = m_Model.SedimentModule.Classes.Skip(m_Model.NSED).ToList();
            else if (cbo_NSTYPE.Text == "WQ")
            {
                List<string> groupsWQ = new List<string>();
                List<ComboboxItem> WQ_items = new List<ComboboxItem>();
                // Builds one item per water-quality variable, with the index as a string Value.
                // The group list must hold at least NWQV entries, or indexing throws.
                groupsWQ = m_Model.Parameters.QuantityGroupsWQ(false);
                for (int t = 0; t < m_Model.WQModule.NWQV; t++)
                {
                    ComboboxItem comboItemWQ = new ComboboxItem();
                    comboItemWQ.Text = groupsWQ[t];
                    comboItemWQ.Value = t.ToString();
                    WQ_items.Add(comboItemWQ);
                }
                cbo_Transport.DataSource = WQ_items;
            }
            else
            {
                lbl_QuantityGroup.Visible = false;
                cbo_Transport.Visible = false;
            }

            // Converts the one-based selection to an index: NSTYPE 503 gives currentsel 3 and
            // SelectedIndex 2. A units value of 0 sets index -1, which clears the selection.
            if (currentsel != -1 && cbo_Transport.Items.Count > 0 && currentsel - 1 < cbo_Transport.Items.Count)
                cbo_Transport.SelectedIndex = currentsel - 1;
        }

        /// <summary>
        /// Returns false when the host file is missing or writing fails, and true once every line
        /// has been written.
        /// </summary>
        private bool WriteBatchFile(string workdir, string runfile, bool mpi)
        {
            string temp = EFDC_EXE;
            int cores = (int)numUD_Cores.Value;
            int timeoffset = 0;
            // A failed parse leaves the offset at 0.
            int.TryParse(txt_timeoffset.Text, out timeoffset);
            //Note: purpose for %$ at the end of the EFDC command for tdstat is that Windows run command sometimes takes more than 6 arguments to execute.
            //While adding extra arguments will display it as an error, it may be significant on the server
            string efdc_args = string.Format("-tdstat={0:0000}-%$", cores);
            try
            {
                // Overwrites runfile. The using block closes the file even on the early return
                // below, leaving whatever lines were already written.
                using (System.IO.StreamWriter outfile = new System.IO.StreamWriter(runfile))
                {
                    outfile.WriteLine("cd \"{0}\"", Path.GetDirectoryName(temp));
                    if (!mpi)
                    {
                        // The time offset goes into FORT_TMP only for non-MPI runs.
                        outfile.WriteLine("set FORT_TMP_ON=1\r\nset FORT_TMP=\"{0}\"", timeoffset);
                        outfile.WriteLine();
                    }
                    outfile.WriteLine("cd " + workdir);
                    // cmd's cd does not switch drives, so the first two characters, such as "D:",
                    // switch the drive before the quoted cd. A path shorter than two characters
                    // throws here, and the catch turns that into false.
                    outfile.WriteLine(workdir.Substring(0, 2));
                    outfile.WriteLine("cd \"" + workdir + "\"");
                    // The MPI launch is used only with a decomposition of at least one domain;
                    // otherwise the plain start line is written.
                    if (mpi && m_Decomp != null && m_Decomp.ND > 0)
                    {
                        // intel mpi settings
                        bool mflag = cores > 1;
                        bool chkhflag = chk_I_host_file.Checked;
                        int ndom = m_Decomp.ND;
                        // Only the launcher's file name is written, so cmd must resolve it from
                        // the work directory or PATH.
                        string mpiexec = string.Format("\"{0}\" -n {1}",
                            Path.GetFileName(INTEL_MPI_EXE), ndom);

                        if (chkhflag)
                        {
                            // A missing host file unchecks the option, reports the problem and
                            // abandons the script.
                            if (!File.Exists(HOST_FILE))
                            {
                                chk_I_host_file.Checked = false;
                                MessageBox.Show("Error: \"Use Host File\" is checked but Host File is invalid. Please select a valid Host File.",
                                "MPI Run Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            string hdir = Path.GetDirectoryName(HOST_FILE);
                            // If the host file contains the [EEGRIDDIR] token and sits in the work
                            // directory, it is referenced as "[ABSPATH]\name"; without the token,
                            // by its bare name. From another folder it uses the full path in both
                            // cases. Folders are compared case-insensitively.
                            if (File.ReadAllText(HOST_FILE).Contains("[EEGRIDDIR]"))
                            {
                                if (hdir.ToLower() == workdir.ToLower())
                                    mpiexec += string.Format(" -f \"[ABSPATH]\\{0}\"",
                                        Path.GetFileName(HOST_FILE));
                                else
                                    mpiexec += string.Format(" -f \"{0}\"",
                                        HOST_FILE);
                            }
                            else
                            {
                                if (hdir.ToLower() == workdir.ToLower())
                                    mpiexec += string.Format(" -f \"{0}\"",
                                        Path.GetFileName(HOST_FILE));
                                else
                                    mpiexec += string.Format(" -f \"{0}\"",
                                        HOST_FILE);
                            }
                            
                        }

                        // add cores for openmpi
                        if (mflag)
                        {
                            // The value is twice the per-domain core count: 4 cores gives " -np
                            // 8".
                            mpiexec += string.Format(" -np {0}",
                                cores * 2);
                        }

                        // With ND 4 and 2 cores, the line reads: the quoted launcher name, "-n 4
                        // -np 4", the quoted executable name, the tdstat argument, then
                        // "-mpi-run".
                        mpiexec += string.Format(" \"{0}\" {1} -mpi-run",
                            Path.GetFileName(temp), efdc_args);
                        outfile.WriteLine(mpiexec);
                    }
                    else
                    {
                        // The non-MPI path uses the full executable path; /wait makes the script
                        // block until the run ends.
                        outfile.WriteLine("start /B /wait \"\" \"" + EFDC_EXE + "\" " + efdc_args);
                    }
                    if (!chkK_log_disable.Checked) // Log to File
                    {
                        // Written after the run line, so with /wait it runs only once the model
                        // has finished.
                        outfile.WriteLine("start /B /wait psfile.exe %CD% -accepteula >> psfile.log");
                    }
                }
            }
            catch (Exception exception)
            {
                // A write error is reported and the method returns false.
                CommonLib.ShowReadWriteFileError(runfile, exception, true);
                return false;
            }
            return true;
        }
        #endregion
    }
}
