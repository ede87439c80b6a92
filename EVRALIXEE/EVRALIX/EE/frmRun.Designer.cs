using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmRun
    {
        // Controls the form's code uses beside those declared with the others in frmRun.cs.
        private CheckBox chkSkipCheck;
        private ListBox cbx;
        private TextBox tbxTransPol;
        private Label lbl_EXEList;

        /// <summary>
        /// The run form's controls: the Run page (title, shown cell, solver and threads, the
        /// buttons), Timing (time steps, ramp-up, restart and option switches), Linkage, MPI and
        /// hosts, and the output page the run's messages go to (shown when there are messages).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new ToolTip(this.components);
            this.tabControl_run = new TabControl { Dock = DockStyle.Fill, Name = "tabControl_run" };
            this.tab_run = new TabPage("Run") { Name = "tab_run" };
            this.tab_timing = new TabPage("Timing") { Name = "tab_timing" };
            this.tab_linkage = new TabPage("Linkage") { Name = "tab_linkage" };
            this.tab_hosts = new TabPage("MPI") { Name = "tab_hosts" };
            this.tab_wc = new TabPage("Output") { Name = "tab_wc" };
            this.tabControl_run.TabPages.AddRange(new[] { this.tab_run, this.tab_timing, this.tab_linkage, this.tab_hosts, this.tab_wc });

            // Run page
            this.panel_Run = new Panel { Dock = DockStyle.Fill, Name = "panel_Run" };
            this.tab_run.Controls.Add(this.panel_Run);
            this.grp_Run = Group("grp_Run", "Run", 6, 6, 560, 110);
            this.txt_Run = Box("txt_Run", 10, 20, 540);
            this.txt_RunNote = Box("txt_RunNote", 10, 48, 540);
            this.txt_RunNote.Multiline = true;
            this.txt_RunNote.Height = 52;
            this.grp_Run.Controls.AddRange(new Control[] { this.txt_Run, this.txt_RunNote });

            this.grp_Display = Group("grp_Display", "Display", 6, 120, 560, 110);
            this.lbl_Display = Caption("lbl_Display", "Shown cell", 10, 22);
            this.lbl_ICShow = Caption("lbl_ICShow", "I", 100, 22);
            this.txt_ICShow = Box("txt_ICShow", 115, 19, 50);
            this.lbl_JCShow = Caption("lbl_JCShow", "J", 175, 22);
            this.txt_JCShow = Box("txt_JCShow", 190, 19, 50);
            this.lbl_Cell_ID = Caption("lbl_Cell_ID", "Cell", 250, 22);
            this.txt_Cell_ID = Box("txt_Cell_ID", 285, 19, 60);
            this.lbl_ISHPRT = Caption("lbl_ISHPRT", "Print steps", 360, 22);
            this.txt_ISHPRT = Box("txt_ISHPRT", 440, 19, 60);
            this.lbl_NSTYPE = Caption("lbl_NSTYPE", "Shown constituent", 10, 52);
            this.cbo_NSTYPE = new ComboBox { Name = "cbo_NSTYPE", Location = new Point(130, 49), Width = 150 };
            this.tbxTransPol = Box("tbxTransPol", 290, 49, 60);
            this.tbxTransPol.ReadOnly = true;
            this.lbl_QuantityGroup = Caption("lbl_QuantityGroup", "Class", 10, 82);
            this.cbo_Transport = new ComboBox { Name = "cbo_Transport", Location = new Point(130, 79), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
            this.grp_Display.Controls.AddRange(new Control[] { this.lbl_Display, this.lbl_ICShow, this.txt_ICShow, this.lbl_JCShow, this.txt_JCShow,
                this.lbl_Cell_ID, this.txt_Cell_ID, this.lbl_ISHPRT, this.txt_ISHPRT, this.lbl_NSTYPE, this.cbo_NSTYPE, this.tbxTransPol,
                this.lbl_QuantityGroup, this.cbo_Transport });

            this.m_RunPanel = Group("m_RunPanel", "Model solver", 6, 234, 560, 200);
            this.lbl_EFDC_EXE = Caption("lbl_EFDC_EXE", "Solver", 10, 22);
            this.txt_EFDC_EXE = Box("txt_EFDC_EXE", 90, 19, 380);
            this.txt_EFDC_EXE.ReadOnly = true;
            this.btn_Browse_EXE = new Button { Name = "btn_Browse_EXE", Text = "...", Location = new Point(478, 18), Size = new Size(30, 22) };
            this.lbl_Cores = Caption("lbl_Cores", "Threads", 10, 52);
            this.numUD_Cores = new NumericUpDown { Name = "numUD_Cores", Location = new Point(90, 49), Width = 60, Minimum = 1, Maximum = 256, Value = 1 };
            this.lbl_TotalCores = Caption("lbl_TotalCores", "Total cores", 170, 52);
            this.txt_cores = Box("txt_cores", 250, 49, 50);
            this.txt_cores.ReadOnly = true;
            this.lbl_TimeOffset = Caption("lbl_TimeOffset", "Time offset", 320, 52);
            this.txt_timeoffset = Box("txt_timeoffset", 400, 49, 60);
            this.txt_timeoffset.Text = "0";
            this.lbl_SimMinutes = Caption("lbl_SimMinutes", "Simulation (min)", 10, 82);
            this.txtSimMinutes = Box("txtSimMinutes", 120, 79, 100);
            this.txtSimMinutes.ReadOnly = true;
            this.chkK_log_disable = Check("chkK_log_disable", "No open-file log", 240, 80);
            this.chkK_log_disable.Checked = true;
            this.chkRestart = Check("chkRestart", "Restart", 10, 108);
            this.chkSkipCheck = Check("chkSkipCheck", "Skip the input check", 120, 108);
            this.lbl_EXEList = Caption("lbl_EXEList", "Solvers", 10, 138);
            this.cbx = new ListBox { Name = "cbx", Location = new Point(90, 134), Size = new Size(380, 56),
                DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable, SelectionMode = SelectionMode.MultiExtended };
            this.m_RunPanel.Controls.AddRange(new Control[] { this.lbl_EFDC_EXE, this.txt_EFDC_EXE, this.btn_Browse_EXE, this.lbl_Cores,
                this.numUD_Cores, this.lbl_TotalCores, this.txt_cores, this.lbl_TimeOffset, this.txt_timeoffset, this.lbl_SimMinutes,
                this.txtSimMinutes, this.chkK_log_disable, this.chkRestart, this.chkSkipCheck, this.lbl_EXEList, this.cbx });

            this.btn_Run = new Button { Name = "btn_Run", Text = "Run", Location = new Point(330, 442), Size = new Size(75, 26) };
            this.btn_Order = new Button { Name = "btn_Order", Text = "Order", Location = new Point(250, 442), Size = new Size(75, 26), Visible = false };
            this.btn_Close = new Button { Name = "btn_Close", Text = "Close", Location = new Point(410, 442), Size = new Size(75, 26) };
            this.panel_Run.Controls.AddRange(new Control[] { this.grp_Run, this.grp_Display, this.m_RunPanel, this.btn_Order, this.btn_Run, this.btn_Close });

            // Timing page
            this.grp_Timing = Group("grp_Timing", "Timing", 6, 6, 560, 190);
            this.lbl_TBEGIN = Caption("lbl_TBEGIN", "TBEGIN", 10, 22); this.txt_TBEGIN = Box("txt_TBEGIN", 100, 19, 90);
            this.lbl_TREF = Caption("lbl_TREF", "TREF (hours)", 10, 52); this.txt_TREF = Box("txt_TREF", 100, 49, 90);
            this.lbl_NTC = Caption("lbl_NTC", "NTC", 10, 82); this.txt_NTC = Box("txt_NTC", 100, 79, 90);
            this.lbl_NTSPTC = Caption("lbl_NTSPTC", "Step (s)", 10, 112); this.txt_NTSPTC = Box("txt_NTSPTC", 100, 109, 90);
            this.lbl_DTMAX = Caption("lbl_DTMAX", "DTMAX", 10, 142); this.txt_DTMAX = Box("txt_DTMAX", 100, 139, 90);
            this.lbl_NRAMPUP = Caption("lbl_NRAMPUP", "NRAMPUP", 280, 22); this.txt_NRAMPUP = Box("txt_NRAMPUP", 380, 19, 90);
            this.lbl_NUPSTEP = Caption("lbl_NUPSTEP", "NUPSTEP", 280, 52); this.txt_NUPSTEP = Box("txt_NUPSTEP", 380, 49, 90);
            this.lbl_DTSSFAC = Caption("lbl_DTSSFAC", "DTSSFAC", 280, 82); this.txt_DTSSFAC = Box("txt_DTSSFAC", 380, 79, 90);
            this.lbl_DTSSDHDT = Caption("lbl_DTSSDHDT", "DTSSDHDT", 280, 112); this.txt_DTSSDHDT = Box("txt_DTSSDHDT", 380, 109, 90);
            this.grp_Timing.Controls.AddRange(new Control[] { this.lbl_TBEGIN, this.txt_TBEGIN, this.lbl_TREF, this.txt_TREF, this.lbl_NTC,
                this.txt_NTC, this.lbl_NTSPTC, this.txt_NTSPTC, this.lbl_DTMAX, this.txt_DTMAX, this.lbl_NRAMPUP, this.txt_NRAMPUP,
                this.lbl_NUPSTEP, this.txt_NUPSTEP, this.lbl_DTSSFAC, this.txt_DTSSFAC, this.lbl_DTSSDHDT, this.txt_DTSSDHDT });
            this.grp_TimeSeries = Group("grp_TimeSeries", "Time series", 6, 200, 270, 50);
            this.chkAllTS = Check("chkAllTS", "Check all time series", 10, 20);
            this.grp_TimeSeries.Controls.Add(this.chkAllTS);
            this.grp_Restart = Group("grp_Restart", "Mass balance", 290, 200, 276, 80);
            this.lbl_NTSMMT = Caption("lbl_NTSMMT", "NTSMMT", 10, 22); this.txt_NTSMMT = Box("txt_NTSMMT", 90, 19, 80);
            this.chkBalancedVel = Check("chkBalancedVel", "Balanced velocities", 10, 50);
            this.grp_Restart.Controls.AddRange(new Control[] { this.lbl_NTSMMT, this.txt_NTSMMT, this.chkBalancedVel });
            this.grp_Options = Group("grp_Options", "Options", 6, 284, 560, 80);
            this.chkNegativeDepths = Check("chkNegativeDepths", "Negative depth checks", 10, 20);
            this.chkBofile = Check("chkBofile", "Log file", 200, 20);
            this.m_NMC = Check("m_NMC", "No mass conservation check", 10, 48);
            this.m_NWV = Check("m_NWV", "Wetting and drying by velocity", 280, 48);
            this.grp_Options.Controls.AddRange(new Control[] { this.chkNegativeDepths, this.chkBofile, this.m_NMC, this.m_NWV });
            this.tab_timing.Controls.AddRange(new Control[] { this.grp_Timing, this.grp_TimeSeries, this.grp_Restart, this.grp_Options });

            // Linkage page
            this.grp_Linkage = Group("grp_Linkage", "Linkage", 6, 6, 560, 90);
            this.lbl_LinkageMinutes = Caption("lbl_LinkageMinutes", "Linkage interval (min)", 10, 22);
            this.txtLinkageMinutes = Box("txtLinkageMinutes", 160, 19, 90);
            this.chkGroupCells = Check("chkGroupCells", "Group cells", 10, 52);
            this.grp_Linkage.Controls.AddRange(new Control[] { this.lbl_LinkageMinutes, this.txtLinkageMinutes, this.chkGroupCells });
            this.tab_linkage.Controls.Add(this.grp_Linkage);

            // MPI page: the domain decomposition and the hosts
            this.panel_MPI = new Panel { Name = "panel_MPI", Dock = DockStyle.Fill };
            this.grp_MPI = Group("grp_MPI", "MPI", 6, 6, 560, 170);
            this.chk_mpi_enable = Check("chk_mpi_enable", "Run with MPI", 10, 20);
            this.panel_MPISettings = new Panel { Name = "panel_MPISettings", Location = new Point(6, 44), Size = new Size(548, 120) };
            this.lbl_MPICores = Caption("lbl_MPICores", "Domains", 4, 6);
            this.numUD_MPICores = new NumericUpDown { Name = "numUD_MPICores", Location = new Point(80, 3), Width = 60, Minimum = 1, Value = 1 };
            this.lbl_ColumnWidth = Caption("lbl_ColumnWidth", "Columns", 160, 6);
            this.numUD_MPIColumns = new NumericUpDown { Name = "numUD_MPIColumns", Location = new Point(230, 3), Width = 60, Minimum = 1, Value = 1, Tag = 1 };
            this.lbl_RowHeight = Caption("lbl_RowHeight", "Rows", 310, 6);
            this.numUD_MPIRows = new NumericUpDown { Name = "numUD_MPIRows", Location = new Point(360, 3), Width = 60, Minimum = 1, Value = 1, Tag = 2 };
            this.tb_ColumnWidth = Box("tb_ColumnWidth", 80, 33, 200);
            this.tb_RowHeight = Box("tb_RowHeight", 300, 33, 200);
            this.lbl_MPIType = Caption("lbl_MPIType", "Layout", 4, 66);
            this.cbo_MPIType = new ComboBox { Name = "cbo_MPIType", Location = new Point(80, 63), Width = 200, Enabled = false, DropDownStyle = ComboBoxStyle.DropDownList };
            this.btn_Decompose = new Button { Name = "btn_Decompose", Text = "Decompose", Location = new Point(300, 62), Size = new Size(90, 24) };
            this.chk_I_host_file = Check("chk_I_host_file", "Use host file", 4, 94);
            this.panel_MPISettings.Controls.AddRange(new Control[] { this.lbl_MPICores, this.numUD_MPICores, this.lbl_ColumnWidth,
                this.numUD_MPIColumns, this.lbl_RowHeight, this.numUD_MPIRows, this.tb_ColumnWidth, this.tb_RowHeight, this.lbl_MPIType,
                this.cbo_MPIType, this.btn_Decompose, this.chk_I_host_file });
            this.grp_MPI.Controls.AddRange(new Control[] { this.chk_mpi_enable, this.panel_MPISettings });
            this.grp_Hosts = Group("grp_Hosts", "Hosts", 6, 180, 560, 260);
            this.panel_HostFile = new Panel { Name = "panel_HostFile", Location = new Point(6, 18), Size = new Size(548, 56) };
            this.chk_UseHosts = Check("chk_UseHosts", "Use hosts", 4, 4);
            this.chk_HostOption = Check("chk_HostOption", "Hosts of the host file only", 150, 4);
            this.lbl_HostFile = Caption("lbl_HostFile", "Host file", 4, 32);
            this.tbox_HostFile = Box("tbox_HostFile", 70, 29, 300);
            this.btn_AddHost = new Button { Name = "btn_AddHost", Text = "Open", Location = new Point(378, 28), Size = new Size(70, 24) };
            this.btn_SaveHosts = new Button { Name = "btn_SaveHosts", Text = "Save", Location = new Point(454, 28), Size = new Size(70, 24) };
            this.panel_HostFile.Controls.AddRange(new Control[] { this.chk_UseHosts, this.chk_HostOption, this.lbl_HostFile, this.tbox_HostFile,
                this.btn_AddHost, this.btn_SaveHosts });
            this.panel_Hosts = new Panel { Name = "panel_Hosts", Location = new Point(6, 78), Size = new Size(548, 176) };
            this.dgv_Hosts = new DataGridView { Name = "dgv_Hosts", Dock = DockStyle.Fill, AutoGenerateColumns = false };
            // The host list's code reads the columns by these names.
            this.col_HostName = new DataGridViewTextBoxColumn { Name = "User", HeaderText = "Host", DataPropertyName = "Name" };
            this.col_HostAddress = new DataGridViewTextBoxColumn { Name = "Host", HeaderText = "Address", DataPropertyName = "Name", Visible = false };
            this.col_HostCores = new DataGridViewTextBoxColumn { Name = "Slots", HeaderText = "Slots", DataPropertyName = "Slots" };
            this.col_HostStatus = new DataGridViewTextBoxColumn { Name = "ColMax_Cores", HeaderText = "Max slots", DataPropertyName = "MaxSlots" };
            this.col_HostRemove = new DataGridViewButtonColumn { Name = "Test", HeaderText = "Test", Text = "Ping", UseColumnTextForButtonValue = true };
            this.dgv_Hosts.Columns.AddRange(new DataGridViewColumn[] { this.col_HostName, this.col_HostAddress, this.col_HostCores, this.col_HostStatus, this.col_HostRemove });
            this.panel_Hosts.Controls.Add(this.dgv_Hosts);
            this.grp_Hosts.Controls.AddRange(new Control[] { this.panel_HostFile, this.panel_Hosts });
            this.panel_MPI.Controls.AddRange(new Control[] { this.grp_MPI, this.grp_Hosts });
            this.tab_hosts.Controls.Add(this.panel_MPI);

            // Output page: the run's messages
            this.panel_wc = new Panel { Name = "panel_wc", Dock = DockStyle.Fill };
            this.lst_wc = new ListBox { Name = "lst_wc", Dock = DockStyle.Fill, HorizontalScrollbar = true };
            this.panel_wc.Controls.Add(this.lst_wc);
            this.tab_wc.Controls.Add(this.panel_wc);

            // Events
            this.btn_Run.Click += new EventHandler(this.runBtn_Click);
            this.btn_Close.Click += new EventHandler(this.OnCancelClick);
            this.btn_Browse_EXE.Click += new EventHandler(this.runSelectEFDC_Click);
            this.btn_Order.Click += new EventHandler(this.compCells);
            this.btn_Decompose.Click += new EventHandler(this.bbvButtonDecompose_Click);
            this.numUD_Cores.ValueChanged += new EventHandler(this.Cores_ValueChanged);
            this.numUD_MPICores.ValueChanged += new EventHandler(this.numND_ValueChanged);
            this.numUD_MPIColumns.ValueChanged += new EventHandler(this.numNXY_ValueChanged);
            this.numUD_MPIRows.ValueChanged += new EventHandler(this.numNXY_ValueChanged);
            this.cbo_MPIType.SelectedIndexChanged += new EventHandler(this.cbxMPICuts_SelectedIndexChanged);
            this.chk_UseHosts.CheckedChanged += new EventHandler(this.cbxMPIRun_CheckedChanged);
            this.btn_AddHost.Click += new EventHandler(this.btnOpen_Click);
            this.btn_SaveHosts.Click += new EventHandler(this.btnSave_Click);
            this.dgv_Hosts.CellContentClick += new DataGridViewCellEventHandler(this.dgHosts_CellContentClick);
            this.cbo_NSTYPE.SelectedIndexChanged += new EventHandler(this.cbx_transport_selection_changed);
            this.cbo_Transport.SelectedIndexChanged += new EventHandler(this.cbxPolicy_selection_changed);
            this.txt_Cell_ID.LostFocus += new EventHandler(this.tbxEDCell_LostFocus);
            this.txt_ICShow.LostFocus += new EventHandler(this.tbxEDC_LostFocus);
            this.txt_JCShow.LostFocus += new EventHandler(this.tbxEDR_LostFocus);
            this.cbx.DrawItem += new DrawItemEventHandler(this.cbx_DrawItem);
            this.cbx.MeasureItem += new MeasureItemEventHandler(this.cbx_MeasureItem);
            this.cbx.KeyDown += new KeyEventHandler(this.cbx_KeyDown);

            // frmRun
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            // The load takes the MPI group's height off while MPI is off.
            this.ClientSize = new Size(590, 700);
            this.Controls.Add(this.tabControl_run);
            this.AcceptButton = this.btn_Run;
            this.CancelButton = this.btn_Close;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRun";
            this.Text = "Run";
            this.Load += new EventHandler(this.frmRun_Load);
            this.HelpRequested += new HelpEventHandler(this.frmRun_HelpRequested);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmRun_HelpRequested);
        }

        static GroupBox Group(string name, string text, int x, int y, int w, int h)
        {
            return new GroupBox { Name = name, Text = text, Location = new Point(x, y), Size = new Size(w, h) };
        }

        static Label Caption(string name, string text, int x, int y)
        {
            return new Label { Name = name, Text = text, Location = new Point(x, y), AutoSize = true };
        }

        static TextBox Box(string name, int x, int y, int w)
        {
            return new TextBox { Name = name, Location = new Point(x, y), Width = w };
        }

        static CheckBox Check(string name, string text, int x, int y)
        {
            return new CheckBox { Name = name, Text = text, Location = new Point(x, y), AutoSize = true };
        }
    }
}
