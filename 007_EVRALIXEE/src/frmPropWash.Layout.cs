using System;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The prop wash form's layout (its designer code is not in the code base): the module's
    /// switch, the ship track data and display, the mesh and the efflux parameters, the model's
    /// window, and the ships with their vessel and propeller details, with Apply (OK) and Cancel.
    /// The controls are the fields frmPropWash.cs declares, wired to the handlers it holds.
    /// </summary>
    public partial class frmPropWash
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip = new ToolTip(components);
            errorProvider = new ErrorProvider(components) { ContainerControl = this };

            tabMain = new TabControl { Name = "tabMain", Dock = DockStyle.Fill };
            tabPage1 = new TabPage("Settings");
            tabShips = new TabPage("Ships");
            tabMain.TabPages.AddRange(new[] { tabPage1, tabShips });
            panel1 = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            button1 = new Button { Name = "button1", Text = "OK", Width = 75, Location = new Point(560, 8), DialogResult = DialogResult.OK };
            button2 = new Button { Name = "button2", Text = "Cancel", Width = 75, Location = new Point(642, 8), DialogResult = DialogResult.Cancel };
            panel1.Controls.AddRange(new Control[] { button1, button2 });

            // Settings.
            groupBox1 = Group(tabPage1, "Prop Wash", 6, 6, 350, 220);
            chkActivatePropWash = new CheckBox { Name = "chkActivatePropWash", Text = "Activate prop wash", AutoSize = true, Location = new Point(10, Row(0)) };
            groupBox1.Controls.Add(chkActivatePropWash);
            Caption(groupBox1, "Data name", 1);
            txtDataName = Box(groupBox1, "txtDataName", 1);
            Caption(groupBox1, "Base date", 2);
            txtBaseDate = Box(groupBox1, "txtBaseDate", 2);
            Caption(groupBox1, "UTM zone", 3);
            txtUtmZone = Box(groupBox1, "txtUtmZone", 3);
            Caption(groupBox1, "Efflux magnitude multiplier", 4);
            txtEffluxMagMult = Box(groupBox1, "txtEffluxMagMult", 4);
            Caption(groupBox1, "Layer", 5);
            cboLayer = Combo(groupBox1, "cboLayer", 5);
            Caption(groupBox1, "Display", 6);
            cboDisplay = Combo(groupBox1, "cboDisplay", 6);
            cboDisplay.Items.AddRange(new object[] { "Ship Tracks", "Mesh" });

            groupBox2 = Group(tabPage1, "Mesh", 360, 6, 350, 220);
            Caption(groupBox2, "Axial elements", 0);
            txtNumAxialElems = Box(groupBox2, "txtNumAxialElems", 0);
            Caption(groupBox2, "Radial elements", 1);
            txtNumRadialElems = Box(groupBox2, "txtNumRadialElems", 1);
            Caption(groupBox2, "Mesh length (m)", 2);
            txtMeshLength = Box(groupBox2, "txtMeshLength", 2);
            Caption(groupBox2, "Mesh width (m)", 3);
            txtMeshWidth = Box(groupBox2, "txtMeshWidth", 3);
            Caption(groupBox2, "Efflux zone multiplier", 4);
            txtEffluxZoneMult = Box(groupBox2, "txtEffluxZoneMult", 4);
            Caption(groupBox2, "Flow zone 1 multiplier", 5);
            txtFlowEstZone1Mult = Box(groupBox2, "txtFlowEstZone1Mult", 5);
            Caption(groupBox2, "Flow zone 2 multiplier", 6);
            txtFlowEstZone2Mult = Box(groupBox2, "txtFlowEstZone2Mult", 6);

            groupBox4 = Group(tabPage1, "Model Window", 6, 230, 350, 180);
            Caption(groupBox4, "Time begin (days)", 0);
            txtTimeBegin = Box(groupBox4, "txtTimeBegin", 0);
            Caption(groupBox4, "Time end (days)", 1);
            txtTimeEnd = Box(groupBox4, "txtTimeEnd", 1);
            Caption(groupBox4, "X min", 2);
            txtXmin = Box(groupBox4, "txtXmin", 2);
            Caption(groupBox4, "X max", 3);
            txtXmax = Box(groupBox4, "txtXmax", 3);
            Caption(groupBox4, "Y min", 4);
            txtYmin = Box(groupBox4, "txtYmin", 4);
            Caption(groupBox4, "Y max", 5);
            txtYmax = Box(groupBox4, "txtYmax", 5);
            foreach (TextBox box in new[] { txtTimeBegin, txtTimeEnd, txtXmin, txtXmax, txtYmin, txtYmax }) box.ReadOnly = true;

            groupBox5 = Group(tabPage1, "Track Display", 360, 230, 350, 180);
            Caption(groupBox5, "Past days shown", 0);
            txtShowPastDays = Box(groupBox5, "txtShowPastDays", 0);
            Caption(groupBox5, "Future days shown", 1);
            txtShowFutureDays = Box(groupBox5, "txtShowFutureDays", 1);
            Caption(groupBox5, "Track gap (days)", 2);
            txtTrackGap = Box(groupBox5, "txtTrackGap", 2);
            lsPastLine = new LineSettings { Name = "lsPastLine", Location = new Point(10, Row(3)) };
            lsFutureLine = new LineSettings { Name = "lsFutureLine", Location = new Point(180, Row(3)) };
            groupBox5.Controls.AddRange(new Control[] { lsPastLine, lsFutureLine });

            // Ships.
            groupBox3 = Group(tabShips, "Ships", 6, 6, 220, 420);
            lstShips = new ListBox { Name = "lstShips", Location = new Point(10, 20), Size = new Size(200, 280) };
            button3 = new Button { Name = "button3", Text = "Import Tracks...", Location = new Point(10, 306), Width = 120 };
            label42 = new Label { Text = "Ships", AutoSize = true, Location = new Point(10, 340) };
            txtNumShips = new TextBox { Name = "txtNumShips", ReadOnly = true, Location = new Point(110, 336), Width = 80 };
            label43 = new Label { Text = "Tracks", AutoSize = true, Location = new Point(10, 366) };
            txtNumTracks = new TextBox { Name = "txtNumTracks", ReadOnly = true, Location = new Point(110, 362), Width = 80 };
            groupBox3.Controls.AddRange(new Control[] { lstShips, button3, label42, txtNumShips, label43, txtNumTracks });

            tabShipDetails = new TabControl { Name = "tabShipDetails", Location = new Point(232, 6), Size = new Size(480, 420) };
            tabShipInfo = new TabPage("Vessel");
            tabPropeller = new TabPage("Propeller");
            tabShipDetails.TabPages.AddRange(new[] { tabShipInfo, tabPropeller });
            tabShips.Controls.AddRange(new Control[] { tabShipDetails });

            chkShipActive = new CheckBox { Name = "chkShipActive", Text = "Active", AutoSize = true, Location = new Point(10, 4) };
            tabShipInfo.Controls.Add(chkShipActive);
            string[] shipCaptions = { "MMSI", "IMO", "USCG", "Name", "Call sign", "Type", "Year built", "Length (m)", "Beam (m)",
                "Hull depth (m)", "Gross tonnage", "Net tonnage", "Maximum draft (m)", "Minimum draft (m)" };
            TextBox[] ship = new TextBox[shipCaptions.Length];
            for (int i = 0; i < ship.Length; i++)
            {
                Caption(tabShipInfo, shipCaptions[i], i + 1);
                ship[i] = Box(tabShipInfo, "", i + 1);
            }
            txtMmsi = ship[0]; txtImo = ship[1]; txtUscg = ship[2]; txtShipName = ship[3]; txtCallSign = ship[4];
            txtShipType = ship[5]; txtYearBuilt = ship[6]; txtLength = ship[7]; txtBeam = ship[8]; txtHullDepth = ship[9];
            txtGrossTonnage = ship[10]; txtNetTonnage = ship[11]; txtMaxDraft = ship[12]; txtMinDraft = ship[13];
            Caption(tabShipInfo, "Track", 15);
            nudTrack = new NumericUpDown { Name = "nudTrack", Location = new Point(200, Row(15)), Width = 60 };
            txtTrackCount = new TextBox { Name = "txtTrackCount", ReadOnly = true, Location = new Point(270, Row(15)), Width = 50 };
            txtShipTrackCount = new TextBox { Name = "txtShipTrackCount", ReadOnly = true, Location = new Point(330, Row(15)), Width = 50 };
            tabShipInfo.Controls.AddRange(new Control[] { nudTrack, txtTrackCount, txtShipTrackCount });

            string[] propCaptions = { "Maximum rpm", "Maximum power (kW)", "AIS to stern (m)", "Distance from stern (m)", "Output frequency",
                "Number of propellers", "Distance between propellers (m)", "Propeller offset (m)", "Number of blades", "Ducted",
                "Thrust coefficient", "Propeller diameter (m)", "Hub diameter (m)", "Blade area ratio", "Pitch ratio" };
            TextBox[] prop = new TextBox[propCaptions.Length];
            for (int i = 0; i < prop.Length; i++)
            {
                Caption(tabPropeller, propCaptions[i], i);
                prop[i] = Box(tabPropeller, "", i);
            }
            txtMaxRpm = prop[0]; txtMaxPower = prop[1]; txtAisToStern = prop[2]; txtDistFromStern = prop[3]; txtFreqOut = prop[4];
            txtNumProps = prop[5]; txtDistBetweenProps = prop[6]; txtPropOffset = prop[7]; txtNumBlades = prop[8]; txtDucted = prop[9];
            txtThrustCoeff = prop[10]; txtPropDiam = prop[11]; txtPropHubDiam = prop[12]; txtBladeAreaRatio = prop[13]; txtPitchRatio = prop[14];

            button1.Click += btnApply_Click;
            button3.Click += btnImportTracks_Click;
            lstShips.SelectedIndexChanged += (s, e) =>
            {
                if (bloading) return;
                // The shown ship's fields are kept before the list shows the next one.
                getShipParameters();
                m_ship = (ShipInfo)lstShips.SelectedItem;
                setShipParameters();
                refreshDisplay();
            };

            AcceptButton = button1;
            CancelButton = button2;
            ClientSize = new Size(724, 480);
            Controls.Add(tabMain);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmPropWash";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Prop Wash";
        }

        /// <summary>Lets the ship details be edited only while a ship is shown.</summary>
        private void refreshDisplay()
        {
            tabShipDetails.Enabled = m_ship != null;
            nudTrack.Enabled = m_ship != null && m_ship.Tracks.Count > 0;
        }

        static int Row(int row) { return 20 + 24 * row; }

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

        static ComboBox Combo(Control parent, string name, int row)
        {
            var combo = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(200, Row(row)), Width = 140 };
            parent.Controls.Add(combo);
            return combo;
        }
    }
}
