using System;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The particle tracking (drifter) form's layout (its designer code is not in the code base):
    /// the run's timing and random walk, the vertical and horizontal tracking options and
    /// diffusivities, the drifter groups with their release window and oil totals, the search area
    /// and the weathering options, with OK and Cancel; a group's release (horizontal and vertical
    /// seeding, search area or polygon, drifters added to it). The controls are the fields
    /// frmLPTInputSetting.cs declares and those its pieces .DrifterRelease and .Designer use (declared below),
    /// wired to the handlers they hold; the group helpers it calls (GetGroupControls,
    /// InitializeTimeseries, SaveTimeseries) stand here.
    /// </summary>
    public partial class frmLPTInputSetting
    {
        // The controls of the pieces .DrifterRelease and .Designer (their names as the pieces give them).
        private bool mLoadingGroup;   // set while a group is loaded into the controls
        private CheckBox chkAllAtGroupTimes, chkBedFix, chkOilSpill, chkUsePoly, chkEnableGroupSettings, chkShallowBottomPartialDistribution;
        private Button btnSetDateRange, btnReleasePoint, btnGetDrifterShapefile, btnDriftVariables;
        private Button btnDrifters, btn_add_new, btnRemove, btn_clear, bt_UnitConvert, btnApplyMovementSettings;
        private Label lblReleaseBy, lblSettlingVelocity, lblSeedD, lblSeedHMode, lblSeedHFraction, lblOilVol, lblOilMass;
        private TextBox txtSettlingVelocity, txtGroupVolume, txtGroupMass, txtGroupDrifters, txtPolyFile, txtDelX, txtDelY;
        private TextBox txtSeedD, txtGroupDIT, txtCurrentDIT, txtDriftersToAdd, BCQpaGhMxO4, LTapaCrB7E7, ptxpa1TcSNI;
        private TextBox kJlpahV6XTT, aJypt4GX1CT, ITLptmrYllX;
        private RadioButton rdbUniform, rdbRandom, rdbCenterLine, rdbMainChannel, rdbChannelStreamLine, rdbDistributedZLevel;
        private RadioButton rdbSEEDHActive, rdbSEEDHDepth;
        private ComboBox cboMovementSettings;
        private TabControl tabReleaseOptions;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip1 = new ToolTip(components);
            C1 = new ErrorProvider(components) { ContainerControl = this };

            tabControl1 = new TabControl { Name = "tabControl1", Dock = DockStyle.Fill };
            tabPage12 = new TabPage("Settings");
            tabPage13 = new TabPage("Drifter Groups");
            tabControl1.TabPages.AddRange(new[] { tabPage12, tabPage13 });

            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            cmdOK = new Button { Name = "cmdOK", Text = "OK", Width = 75, Location = new Point(520, 8) };
            button2 = new Button { Name = "button2", Text = "Cancel", Width = 75, Location = new Point(602, 8), DialogResult = DialogResult.Cancel };
            bottom.Controls.AddRange(new Control[] { cmdOK, button2 });
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            toolStripProgressBar1 = new ToolStripProgressBar();
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, toolStripProgressBar1, toolStripStatusLabel2 });

            // Settings: timing and random walk.
            groupBox9 = Group(tabPage12, "Timing", 6, 6, 340, 140);
            chkRandomWalk = Check(groupBox9, "chkRandomWalk", "Random walk", 0);
            label22 = Caption(groupBox9, "Number of drifters", 1);
            tprRandomWalk = Box(groupBox9, "tprRandomWalk", 1);
            tprRandomWalk.ReadOnly = true;
            label20 = Caption(groupBox9, "Release begin (days)", 2);
            m_drifterBeg = Box(groupBox9, "m_drifterBeg", 2);
            label21 = Caption(groupBox9, "Release end (days)", 3);
            m_drifterEnd = Box(groupBox9, "m_drifterEnd", 3);
            label23 = Caption(groupBox9, "Output interval (hours)", 4);
            tprIDELT = Box(groupBox9, "tprIDELT", 4);

            groupBox10 = Group(tabPage12, "Vertical Position", 350, 6, 340, 140);
            chkLid = Check(groupBox10, "chkLid", "Fix the drifters' depth", 0);
            radioSurface = Radio(groupBox10, "radioSurface", "Surface", 10, 1);
            radioBottom = Radio(groupBox10, "radioBottom", "Bottom", 110, 1);
            radioAverage = Radio(groupBox10, "radioAverage", "Depth average", 210, 1);
            rdbRungeKutta4 = Radio(groupBox10, "rdbRungeKutta4", "Runge-Kutta 4 tracking", 10, 2);

            groupBox7 = Group(tabPage12, "Vertical Tracking", 6, 150, 340, 90);
            rdbFixed = Radio(groupBox7, "rdbFixed", "Fixed depth", 10, 0);
            rdbSigma = Radio(groupBox7, "rdbSigma", "Sigma layers", 150, 0);
            chkADJ = Check(groupBox7, "chkADJ", "Vertical advection and settling", 1);

            groupBox6 = Group(tabPage12, "Depth Option", 350, 150, 340, 90);
            rdbEDi = Radio(groupBox6, "rdbEDi", "Elevation", 10, 0);
            rdbEulerOiler = Radio(groupBox6, "rdbEulerOiler", "Depth below surface", 150, 0);

            groupBox8 = Group(tabPage12, "Diffusion", 6, 244, 684, 116);
            rdbAlpha = Radio(groupBox8, "rdbAlpha", "Constant diffusivity", 10, 0);
            rdbBeta = Radio(groupBox8, "rdbBeta", "Model diffusivity", 200, 0);
            label13 = Caption(groupBox8, "Horizontal diffusivity (m2/s)", 1);
            txtDrifterOXY = Box(groupBox8, "txtDrifterOXY", 1);
            label14 = Caption(groupBox8, "Vertical diffusivity (m2/s)", 2);
            txtDrifterOZ = Box(groupBox8, "txtDrifterOZ", 2);
            label24 = Caption(groupBox8, "Wind slip factor", 3);
            txtDrifterOSlip = Box(groupBox8, "txtDrifterOSlip", 3);

            groupBox12 = Group(tabPage12, "Oil Spill Weathering", 6, 364, 684, 92);
            label27 = Caption(groupBox12, "Weathering option", 0);
            cmbOSWD = new ComboBox { Name = "cmbOSWD", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(200, Row(0)), Width = 100 };
            cmbOSWD.Items.AddRange(new object[] { "0", "1", "2" });
            groupBox12.Controls.Add(cmbOSWD);
            label26 = Caption(groupBox12, "Coefficient A", 1);
            txtOSWDA = Box(groupBox12, "txtOSWDA", 1);
            label25 = Caption(groupBox12, "Coefficient B", 2);
            txtOSWDB = Box(groupBox12, "txtOSWDB", 2);

            // Drifter groups.
            groupBox1 = Group(tabPage13, "Groups", 6, 6, 684, 178);
            m_drifter = new Label { Name = "m_drifter", AutoSize = true, Location = new Point(10, Row(0) + 3) };
            groupOil = new Label { Name = "groupOil", AutoSize = true, Location = new Point(350, Row(0) + 3) };
            groupBox1.Controls.AddRange(new Control[] { m_drifter, groupOil });
            label2 = Caption(groupBox1, "Group", 1);
            cmbOil = new ComboBox { Name = "cmbOil", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(200, Row(1)), Width = 200 };
            m_mouseCounter = new NumericUpDown { Name = "m_mouseCounter", Location = new Point(410, Row(1)), Width = 60 };
            btnDriftVariables = new Button { Name = "btnDriftVariables", Text = "Properties...", Location = new Point(480, Row(1) - 2), Width = 100 };
            groupBox1.Controls.AddRange(new Control[] { cmbOil, m_mouseCounter, btnDriftVariables });
            label3 = Caption(groupBox1, "Group release begin (days)", 2);
            tprBegT = Box(groupBox1, "tprBegT", 2);
            chkAllAtGroupTimes = Check(groupBox1, "chkAllAtGroupTimes", "All at the group's times", 2, 310);
            label4 = Caption(groupBox1, "Group release end (days)", 3);
            tprEndT = Box(groupBox1, "tprEndT", 3);
            btnSetDateRange = Push(groupBox1, "btnSetDateRange", "Distribute...", 310, 3);
            lblReleaseBy = Caption(groupBox1, "", 3, 400);
            chkWriteTS = Check(groupBox1, "chkWriteTS", "Write the groups' time series", 4);
            btnLIstOilInfo = new Button { Name = "btnLIstOilInfo", Text = "List", Location = new Point(310, Row(4) - 2), Width = 80 };
            btnOptionalTSFlag = new CheckBox { Name = "btnOptionalTSFlag", Text = "No optional series", AutoSize = true, Location = new Point(400, Row(4)) };
            btnOptionalTS = new Button { Name = "btnOptionalTS", Text = "Series...", Location = new Point(560, Row(4) - 2), Width = 80 };
            groupBox1.Controls.AddRange(new Control[] { btnLIstOilInfo, btnOptionalTSFlag, btnOptionalTS });
            btn_add_new = Push(groupBox1, "btn_add_new", "Add group...", 10, 5);
            btnRemove = Push(groupBox1, "btnRemove", "Remove group", 100, 5);
            btn_clear = Push(groupBox1, "btn_clear", "Remove all", 190, 5);

            // The selected group's settings.
            var groupSettings = Group(tabPage13, "Group Settings", 6, 188, 684, 180);
            chkOilSpill = Check(groupSettings, "chkOilSpill", "Oil spill", 0);
            chkBedFix = Check(groupSettings, "chkBedFix", "Fixed to the bed", 0, 200);
            lblSettlingVelocity = Caption(groupSettings, "Settling velocity (m/s)", 1);
            txtSettlingVelocity = Box(groupSettings, "txtSettlingVelocity", 1);
            txtGroupDrifters = Box(groupSettings, "txtGroupDrifters", 1, 460);
            Caption(groupSettings, "Drifters", 1, 350);
            Caption(groupSettings, "Volume (m3)", 2);
            txtGroupVolume = Box(groupSettings, "txtGroupVolume", 2);
            Caption(groupSettings, "Mass", 2, 350);
            txtGroupMass = Box(groupSettings, "txtGroupMass", 2, 460);
            foreach (TextBox box in new[] { txtGroupDrifters, txtGroupVolume, txtGroupMass }) box.ReadOnly = true;
            chkEnableGroupSettings = Check(groupSettings, "chkEnableGroupSettings", "Group settings", 3);
            BCQpaGhMxO4 = Box(groupSettings, "BCQpaGhMxO4", 3);
            LTapaCrB7E7 = Box(groupSettings, "LTapaCrB7E7", 3, 310);
            ptxpa1TcSNI = Box(groupSettings, "ptxpa1TcSNI", 3, 420);
            chkShallowBottomPartialDistribution = Check(groupSettings, "chkShallowBottomPartialDistribution", "Partial vertical distribution at shallow bottom", 4);
            kJlpahV6XTT = Box(groupSettings, "kJlpahV6XTT", 4, 420);
            cboMovementSettings = new ComboBox { Name = "cboMovementSettings", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, Row(5)), Width = 180 };
            cboMovementSettings.Items.AddRange(new object[] { "0", "1", "2" });
            groupSettings.Controls.Add(cboMovementSettings);
            aJypt4GX1CT = Box(groupSettings, "aJypt4GX1CT", 5);
            ITLptmrYllX = Box(groupSettings, "ITLptmrYllX", 5, 310);
            btnApplyMovementSettings = Push(groupSettings, "btnApplyMovementSettings", "Apply", 420, 5);
            aJypt4GX1CT.Enabled = ITLptmrYllX.Enabled = BCQpaGhMxO4.Enabled = LTapaCrB7E7.Enabled = ptxpa1TcSNI.Enabled = false;
            kJlpahV6XTT.Visible = false;

            groupBox5 = Group(tabPage13, "Totals", 6, 372, 684, 92);
            lblOilVol = Caption(groupBox5, "Total volume (m3)", 0);
            txtOilVol = Box(groupBox5, "txtOilVol", 0);
            lblOilMass = Caption(groupBox5, "Total mass (t)", 1);
            txtOilMass = Box(groupBox5, "txtOilMass", 1);
            label18 = Caption(groupBox5, "Drifters released", 2);
            txtReleased = Box(groupBox5, "txtReleased", 2);
            foreach (TextBox box in new[] { txtOilVol, txtOilMass, txtReleased }) box.ReadOnly = true;

            // The group's release: horizontal (pattern, search area or polygon, drifters to add)
            // and vertical seeding.
            var tabRelease = new TabPage("Release");
            tabControl1.TabPages.Add(tabRelease);
            tabReleaseOptions = new TabControl { Name = "tabReleaseOptions", Dock = DockStyle.Fill };
            var horizontal = new TabPage("Horizontal");
            var vertical = new TabPage("Vertical");
            tabReleaseOptions.TabPages.AddRange(new[] { horizontal, vertical });
            tabRelease.Controls.Add(tabReleaseOptions);

            var pattern = Group(horizontal, "Pattern", 6, 6, 670, 150);
            rdbUniform = Radio(pattern, "rdbUniform", "Uniform", 10, 0);
            rdbRandom = Radio(pattern, "rdbRandom", "Random", 150, 0);
            Caption(pattern, "X step", 1);
            txtDelX = Box(pattern, "txtDelX", 1);
            Caption(pattern, "Y step", 2);
            txtDelY = Box(pattern, "txtDelY", 2);
            chkUsePoly = Check(pattern, "chkUsePoly", "Polygon", 3);
            txtPolyFile = Box(pattern, "txtPolyFile", 3);
            txtPolyFile.Width = 300;
            btnGetDrifterShapefile = Push(pattern, "btnGetDrifterShapefile", "...", 510, 3);
            btnGetDrifterShapefile.Visible = false;
            Caption(pattern, "Drifters to add", 4);
            txtDriftersToAdd = Box(pattern, "txtDriftersToAdd", 4);
            btnDrifters = Push(pattern, "btnDrifters", "Add drifters", 310, 4);
            bt_UnitConvert = Push(pattern, "bt_UnitConvert", "Units...", 400, 4);

            groupBox4 = Group(horizontal, "Search Area", 6, 160, 670, 144);
            label9 = Caption(groupBox4, "X minimum", 0);
            txtMinX = Box(groupBox4, "txtMinX", 0);
            label10 = Caption(groupBox4, "X maximum", 1);
            txtMaxX = Box(groupBox4, "txtMaxX", 1);
            label11 = Caption(groupBox4, "Y minimum", 2);
            txtMinY = Box(groupBox4, "txtMinY", 2);
            label12 = Caption(groupBox4, "Y maximum", 3);
            txtMaxY = Box(groupBox4, "txtMaxY", 3);
            label19 = Caption(groupBox4, "Symbol", 4);
            txtSYMBOL = Box(groupBox4, "txtSYMBOL", 4);
            btnReleasePoint = Push(groupBox4, "btnReleasePoint", "Grid extent", 310, 0);

            var flow = Group(horizontal, "Seeding", 6, 308, 670, 100);
            rdbSEEDHActive = Radio(flow, "rdbSEEDHActive", "Active", 10, 0);
            rdbSEEDHDepth = Radio(flow, "rdbSEEDHDepth", "Depth", 150, 0);
            lblSeedHMode = Caption(flow, "", 0, 300);
            lblSeedHFraction = Caption(flow, "", 1);
            txtGroupDIT = Box(flow, "txtGroupDIT", 1);
            txtCurrentDIT = Box(flow, "txtCurrentDIT", 2);

            // Vertical seeding: each option's Tag is the group's SEEDV.
            var seeding = Group(vertical, "Vertical Seeding", 6, 6, 670, 150);
            rdbCenterLine = Radio(seeding, "rdbCenterLine", "Center line", 10, 0);
            rdbMainChannel = Radio(seeding, "rdbMainChannel", "Main channel", 10, 1);
            rdbChannelStreamLine = Radio(seeding, "rdbChannelStreamLine", "Channel stream line", 10, 2);
            rdbDistributedZLevel = Radio(seeding, "rdbDistributedZLevel", "Distributed Z-level", 10, 3);
            rdbCenterLine.Tag = 0; rdbMainChannel.Tag = 1; rdbChannelStreamLine.Tag = 2; rdbDistributedZLevel.Tag = 3;
            lblSeedD = Caption(seeding, "", 4);
            txtSeedD = Box(seeding, "txtSeedD", 4);

            cmdOK.Click += m_btnOK_Click;
            btnDriftVariables.Click += m_btnDriftVariables_Click;
            cmbOil.SelectedIndexChanged += cboOil_SelectedIndexChanged;
            m_mouseCounter.ValueChanged += nudSelectGroup_ValueChanged;
            chkAllAtGroupTimes.CheckedChanged += distributeDrifterGroupEquallyToolStripMenuItem_Click;
            btnSetDateRange.Click += btnSetDateRange_Click;
            chkOilSpill.CheckedChanged += useStartingGroupPolygonRegin_CheckedChanged;
            chkUsePoly.CheckedChanged += Usepoly_CheckedChanged;
            btnReleasePoint.Click += BtnReleasePoint_Click;
            btnGetDrifterShapefile.Click += btnGetDrifterShapefile_Click;
            rdbCenterLine.CheckedChanged += rdbCenterLine_CheckedChanged;
            rdbMainChannel.CheckedChanged += rdbMainChannel_CheckedChanged;
            rdbChannelStreamLine.CheckedChanged += rdbChannelStreamLine_CheckedChanged;
            rdbDistributedZLevel.CheckedChanged += rbDistributedZLevel_CheckedChanged;
            rdbSEEDHActive.CheckedChanged += rdbSEEDHActive_CheckedChanged;
            rdbSEEDHDepth.CheckedChanged += rdbSEEDHDepth_CheckedChanged;
            chkEnableGroupSettings.CheckedChanged += chkEnableGroupSettings_CheckedChanged;
            chkShallowBottomPartialDistribution.CheckedChanged += ShallowBottomPartialVerticalDistributionCkK_CheckedChanged;
            btnApplyMovementSettings.Click += btnApplyMovementSettings_Click;
            btnDrifters.Click += btnDrifters_Click;
            btn_add_new.Click += btn_add_new_Click;
            btnRemove.Click += btnRemove_Click;
            btn_clear.Click += btn_clear_Click;
            bt_UnitConvert.Click += bt_UnitConvert_Click;
            // Not wired: btnAddGroup_Click (it removes the selected group; the remove buttons call it
            // after their question), cb_StartGroups_SelectedIndexChanged (renames the group through
            // an input box, so not on each change of the list), rdbPoint_CheckedChanged and the
            // help-code handlers of region, corner, swept-line and shapefile controls that no piece
            // names.
            HelpRequested += frmLPTInputSetting_HelpRequested;
            HelpButtonClicked += frmLPTInputSetting_HelpButtonClicked;
            chkWriteTS.CheckedChanged += (s, e) => btnLIstOilInfo.Enabled = chkWriteTS.Checked;
            btnOptionalTSFlag.CheckedChanged += (s, e) => btnOptionalTS.Enabled = !btnOptionalTSFlag.Checked;
            rdbSigma.CheckedChanged += (s, e) => chkADJ.Visible = rdbSigma.Checked;

            CancelButton = button2;
            ClientSize = new Size(704, 580);
            Controls.Add(tabControl1);
            Controls.Add(bottom);
            Controls.Add(statusStrip1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmLPTInputSetting";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Lagrangian Particle Tracking";
        }

        static int Row(int row) { return 20 + 26 * row; }

        static GroupBox Group(Control parent, string text, int x, int y, int width, int height)
        {
            var group = new GroupBox { Text = text, Location = new Point(x, y), Size = new Size(width, height) };
            parent.Controls.Add(group);
            return group;
        }

        static Label Caption(Control parent, string text, int row, int x = 10)
        {
            var label = new Label { Text = text, AutoSize = true, Location = new Point(x, Row(row) + 3) };
            parent.Controls.Add(label);
            return label;
        }

        static TextBox Box(Control parent, string name, int row, int x = 200)
        {
            var box = new TextBox { Name = name, Location = new Point(x, Row(row)), Width = 100 };
            parent.Controls.Add(box);
            return box;
        }

        static CheckBox Check(Control parent, string name, string text, int row, int x = 10)
        {
            var check = new CheckBox { Name = name, Text = text, AutoSize = true, Location = new Point(x, Row(row)) };
            parent.Controls.Add(check);
            return check;
        }

        static Button Push(Control parent, string name, string text, int x, int row)
        {
            var button = new Button { Name = name, Text = text, Location = new Point(x, Row(row) - 2), Width = 84 };
            parent.Controls.Add(button);
            return button;
        }

        static RadioButton Radio(Control parent, string name, string text, int x, int row)
        {
            var radio = new RadioButton { Name = name, Text = text, AutoSize = true, Location = new Point(x, Row(row)) };
            parent.Controls.Add(radio);
            return radio;
        }

        /// <summary>The group the list shows, or null.</summary>
        EEDrifterGroup SelectedGroup
        {
            get { return mDrifterGrpList != null && mGrpIndex >= 0 && mGrpIndex < mDrifterGrpList.Count ? mDrifterGrpList[mGrpIndex] : null; }
        }

        /// <summary>Shows the selected group: its release window and settings (.DrifterRelease's Init_Input).</summary>
        private void InitializeTimeseries()
        {
            Init_Input();
        }

        /// <summary>Keeps the release window typed for the selected group (text that does not parse keeps the old value).</summary>
        private void SaveTimeseries()
        {
            EEDrifterGroup group = SelectedGroup;
            if (group == null) return;
            group.DayStart = Utilities.ParseDbl(tprBegT.Text, group.DayStart);
            group.DayEnd = Utilities.ParseDbl(tprEndT.Text, group.DayEnd);
        }

        /// <summary>
        /// Keeps the selected group's controls in its list item (.DrifterRelease's SetModelXY); the edited groups
        /// and drifters are then to be handed to the model (true), which OK does, unless the
        /// group's release window lies outside the run's release window (false).
        /// </summary>
        private bool GetGroupControls()
        {
            return SetModelXY();
        }
    }
}
