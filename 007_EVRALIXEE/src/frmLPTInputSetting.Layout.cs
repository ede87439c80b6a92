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
    /// and the weathering options, with OK and Cancel. The controls are the fields
    /// frmLPTInputSetting.cs declares, wired to the handlers it holds; the group helpers it calls
    /// (GetGroupControls, InitializeTimeseries, SaveTimeseries) stand here.
    /// </summary>
    public partial class frmLPTInputSetting
    {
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
            groupBox1 = Group(tabPage13, "Groups", 6, 6, 684, 150);
            m_drifter = new Label { Name = "m_drifter", AutoSize = true, Location = new Point(10, Row(0) + 3) };
            groupOil = new Label { Name = "groupOil", AutoSize = true, Location = new Point(350, Row(0) + 3) };
            groupBox1.Controls.AddRange(new Control[] { m_drifter, groupOil });
            label2 = Caption(groupBox1, "Group", 1);
            cmbOil = new ComboBox { Name = "cmbOil", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(200, Row(1)), Width = 200 };
            m_mouseCounter = new NumericUpDown { Name = "m_mouseCounter", Location = new Point(410, Row(1)), Width = 60 };
            button7 = new Button { Name = "button7", Text = "Properties...", Location = new Point(480, Row(1) - 2), Width = 100 };
            groupBox1.Controls.AddRange(new Control[] { cmbOil, m_mouseCounter, button7 });
            label3 = Caption(groupBox1, "Group release begin (days)", 2);
            tprBegT = Box(groupBox1, "tprBegT", 2);
            label4 = Caption(groupBox1, "Group release end (days)", 3);
            tprEndT = Box(groupBox1, "tprEndT", 3);
            chkWriteTS = Check(groupBox1, "chkWriteTS", "Write the groups' time series", 4);
            btnLIstOilInfo = new Button { Name = "btnLIstOilInfo", Text = "List", Location = new Point(310, Row(4) - 2), Width = 80 };
            btnOptionalTSFlag = new CheckBox { Name = "btnOptionalTSFlag", Text = "No optional series", AutoSize = true, Location = new Point(400, Row(4)) };
            btnOptionalTS = new Button { Name = "btnOptionalTS", Text = "Series...", Location = new Point(560, Row(4) - 2), Width = 80 };
            groupBox1.Controls.AddRange(new Control[] { btnLIstOilInfo, btnOptionalTSFlag, btnOptionalTS });

            groupBox5 = Group(tabPage13, "Totals", 6, 160, 684, 92);
            label17 = Caption(groupBox5, "Total volume (m3)", 0);
            txtOilVol = Box(groupBox5, "txtOilVol", 0);
            label16 = Caption(groupBox5, "Total mass (kg)", 1);
            txtOilMass = Box(groupBox5, "txtOilMass", 1);
            label18 = Caption(groupBox5, "Drifters released", 2);
            txtReleased = Box(groupBox5, "txtReleased", 2);
            foreach (TextBox box in new[] { txtOilVol, txtOilMass, txtReleased }) box.ReadOnly = true;

            groupBox4 = Group(tabPage13, "Search Area", 6, 256, 684, 144);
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

            cmdOK.Click += m_btnOK_Click;
            button7.Click += m_btnDriftVariables_Click;
            cmbOil.SelectedIndexChanged += cboOil_SelectedIndexChanged;
            chkWriteTS.CheckedChanged += (s, e) => btnLIstOilInfo.Enabled = chkWriteTS.Checked;
            btnOptionalTSFlag.CheckedChanged += (s, e) => btnOptionalTS.Enabled = !btnOptionalTSFlag.Checked;
            rdbSigma.CheckedChanged += (s, e) => chkADJ.Visible = rdbSigma.Checked;

            CancelButton = button2;
            ClientSize = new Size(704, 540);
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

        static Label Caption(Control parent, string text, int row)
        {
            var label = new Label { Text = text, AutoSize = true, Location = new Point(10, Row(row) + 3) };
            parent.Controls.Add(label);
            return label;
        }

        static TextBox Box(Control parent, string name, int row)
        {
            var box = new TextBox { Name = name, Location = new Point(200, Row(row)), Width = 100 };
            parent.Controls.Add(box);
            return box;
        }

        static CheckBox Check(Control parent, string name, string text, int row)
        {
            var check = new CheckBox { Name = name, Text = text, AutoSize = true, Location = new Point(10, Row(row)) };
            parent.Controls.Add(check);
            return check;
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

        /// <summary>Shows the selected group's release window (its time series' begin and end).</summary>
        private void InitializeTimeseries()
        {
            EEDrifterGroup group = SelectedGroup;
            if (group == null) return;
            tprBegT.Text = group.DayStart.ToString();
            tprEndT.Text = group.DayEnd.ToString();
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
        /// Keeps the selected group's controls in its list item; the edited groups and drifters
        /// are then to be handed to the model (true), which OK does.
        /// </summary>
        private bool GetGroupControls()
        {
            SaveTimeseries();
            return true;
        }
    }
}
