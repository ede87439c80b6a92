using System;
using System.Collections.Generic;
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
        // Controls of the pieces frmPropWash.VesselProcessing/.ShipAndTrackHandlers/.OnlineShipSearch (their own names), placed in InitializeComponent.
        private TabPage tabTracks, tabVessels;
        private CheckBox ckbSplitByDistance, ckbSplitByTime, ckbOverwrite1, ckbInterpVessel1, ckbOverwrite2, ckbInterpVessel2;
        private TextBox txbSplitDistance, txbSplitTime, txbFilterThreshold, txbComparValue, txbNewReplaceValue, txbNewValue, txbSearch, txbTrackStartTime, txbTrackEndTime;
        private Label eFDCTab, tracksTab, shipTracksTab, lblRemainingShips, lblRemainingTracks, lblFiltered, lblMatchCount;
        private RadioButton rbtnHeadingSpeed1, rbtnHeadingSpeed2, rbtnInterpolate2, rbtnReplace, rbtnAll, rbtnSelected, rbtnNSelected, rbNewSelection;
        private ComboBox cbbFilterProperty, cbbFilterComparator, cbbProperties, cbbComparator, cbbReplacedProperties, cbbVesselInfoProperties, cboAPI;
        private GroupBox grpSelectionMode;
        private ListBox lbxVessels;
        // SetToolTips' targets and the control ToggleEditEnabled switches: controls of the form's
        // designer, which is not in the code base; nothing calls SetToolTips and no control names
        // ToggleEditEnabled, so they are declared only.
        private Control F6GyxS2Tjc, d7PIXBNEN7, EcVI9Y2ls2, oUiIg3cDJy, BAKIkDRGRZ, FjMIv7w3O8, s6IILH1a2j, NsbIHbasKZ, UCmdUpmhPR, d9EduJ5AGB, i9vdhG10AO, wWKdkBiTX8, IWHdCoYnvo, qZ4dg19mWE, uxvde7FdOm, eTOdXtHff6, i3jd2f3ukn, jFrd6oQKRX, FpFdN2upBZ, Sgjyvjspwf, KL9dHBf9uO, jKJdJnCOoQ, YUAd92yQAy, X90dvsS3Hc, glRyLn3twp, IuIdrnKWfY, JrIdiOU10p, a73dWXDQC4, LTxdRM0FGr, fTddoUc2XA, REnd32PapL, dEuds7dn5e, yN7dqWXAGJ, tR4dE08j2n, fy1d0vydoO, K1SdLlw6A6, M40yJPt6sA, p2qyulgswJ;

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

            // The pieces' pages: track processing and vessel selection.
            tabTracks = new TabPage("Tracks");
            tabVessels = new TabPage("Vessels");
            tabMain.TabPages.AddRange(new[] { tabTracks, tabVessels });
            var split = Group(tabTracks, "Split and Merge Tracks", 6, 6, 350, 150);
            ckbSplitByDistance = Check(split, "ckbSplitByDistance", "Split by distance (m)", 0);
            txbSplitDistance = Box(split, "txbSplitDistance", 0);
            ckbSplitByTime = Check(split, "ckbSplitByTime", "Split by time gap (days)", 1);
            txbSplitTime = Box(split, "txbSplitTime", 1);
            var btnSplitTracks = Btn(split, "btnSplitTracks", "Split", 10, 2);
            var btnMergeTracks = Btn(split, "btnMergeTracks", "Merge", 100, 2);
            Caption(split, "Ships", 3);
            eFDCTab = Unit(split, "0", 3);
            Caption(split, "Tracks", 4);
            tracksTab = Unit(split, "0", 4);
            var process = Group(tabTracks, "Process All Vessels", 360, 6, 350, 150);
            rbtnHeadingSpeed1 = Radio(process, "rbtnHeadingSpeed1", "Compute heading and speed", 0);
            rbtnHeadingSpeed1.Checked = true;
            Radio(process, "rbtnInterpolate1", "Interpolate", 1);
            ckbOverwrite1 = Check(process, "ckbOverwrite1", "Overwrite", 2);
            ckbInterpVessel1 = Check(process, "ckbInterpVessel1", "Interpolate vessel", 3);
            var btnProcessAllVessels = Btn(process, "btnProcessAllVessels", "Process", 10, 4);
            var filter = Group(tabTracks, "Filter Track Points", 6, 160, 350, 150);
            cbbFilterProperty = Combo(filter, "cbbFilterProperty", 0);
            cbbFilterProperty.Items.AddRange(new object[] { "Speed", "Course", "Heading", "Draft", "o", "p" });
            cbbFilterComparator = Combo(filter, "cbbFilterComparator", 1);
            cbbFilterComparator.Items.AddRange(new object[] { "=", "<", ">", "<=", ">=", "Missing" });
            txbFilterThreshold = Box(filter, "txbFilterThreshold", 2);
            var btnFilter = Btn(filter, "btnFilter", "Remove Points", 10, 3);
            btnFilter.Width = 110;
            Caption(filter, "Ships / tracks left", 4);
            lblRemainingShips = Unit(filter, "0", 4);
            lblRemainingTracks = Unit(filter, "0", 4);
            lblRemainingTracks.Left = 260;
            var btnApplyBaseDate = Btn(tabTracks, "btnApplyBaseDate", "Apply Base Date", 360, 7);
            btnApplyBaseDate.Width = 120;

            var vessel = Group(tabTracks, "Current Vessel", 6, 314, 704, 120);
            rbtnHeadingSpeed2 = Radio(vessel, "rbtnHeadingSpeed2", "Compute heading and speed", 0);
            rbtnHeadingSpeed2.Checked = true;
            rbtnInterpolate2 = Radio(vessel, "rbtnInterpolate2", "Interpolate", 1);
            rbtnReplace = Radio(vessel, "rbtnReplace", "Replace", 2);
            ckbOverwrite2 = Check(vessel, "ckbOverwrite2", "Overwrite", 3);
            ckbInterpVessel2 = Check(vessel, "ckbInterpVessel2", "Interpolate vessel", 3);
            ckbInterpVessel2.Left = 110;
            cbbProperties = Combo(vessel, "cbbProperties", 0);
            cbbComparator = Combo(vessel, "cbbComparator", 1);
            cbbComparator.Items.AddRange(new object[] { "=", "<", ">", "<=", ">=", "Missing" });
            txbComparValue = Box(vessel, "txbComparValue", 2);
            cbbReplacedProperties = Combo(vessel, "cbbReplacedProperties", 3);
            foreach (ComboBox c in new[] { cbbProperties, cbbReplacedProperties })
                c.Items.AddRange(new object[] { "Speed", "Course", "Heading", "Draft", "o", "p" });
            txbNewReplaceValue = Box(vessel, "txbNewReplaceValue", 3);
            txbNewReplaceValue.Left = 350;
            var btnProcessVessel = Btn(vessel, "btnProcessVessel", "Process", 460, 0);
            shipTracksTab = Unit(vessel, "0", 1);
            shipTracksTab.Left = 460;

            lbxVessels = new ListBox { Name = "lbxVessels", SelectionMode = SelectionMode.MultiExtended, Location = new Point(6, 6), Size = new Size(220, 380) };
            tabVessels.Controls.Add(lbxVessels);
            lblFiltered = new Label { Name = "lblFiltered", Text = "0", AutoSize = true, Location = new Point(6, 392) };
            tabVessels.Controls.Add(lblFiltered);
            var select = Group(tabVessels, "Select Vessels", 232, 6, 478, 200);
            rbtnAll = Radio(select, "rbtnAll", "All vessels", 0);
            rbtnAll.Tag = 1;
            rbtnAll.Checked = true;
            rbtnSelected = Radio(select, "rbtnSelected", "Selected vessels", 1);
            rbtnSelected.Tag = 2;
            rbtnNSelected = Radio(select, "rbtnNSelected", "Vessels not selected", 2);
            rbtnNSelected.Tag = 3;
            grpSelectionMode = new GroupBox { Name = "grpSelectionMode", Text = "Selection", Location = new Point(10, Row(3)), Size = new Size(200, 70) };
            select.Controls.Add(grpSelectionMode);
            rbNewSelection = Radio(grpSelectionMode, "rbNewSelection", "New selection", 0);
            rbNewSelection.Checked = true;
            Radio(grpSelectionMode, "rbAddSelection", "Add to selection", 1);
            cbbVesselInfoProperties = Combo(select, "cbbVesselInfoProperties", 0);
            cbbVesselInfoProperties.Left = 250;
            cbbVesselInfoProperties.Items.AddRange(new object[] { "MMSI", "Length", "Beam", "Hull depth", "Maximum draft", "Minimum draft",
                "Gross tonnage", "Net tonnage", "Number of propellers", "Number of blades", "Propeller diameter", "Hub diameter",
                "Distance between propellers", "Distance from stern", "Propeller offset", "AIS to stern", "Maximum rps", "Maximum power",
                "Thrust coefficient", "Blade area ratio", "Pitch ratio", "Ducted", "Output frequency", "Active" });
            var btnSelectVessels = Btn(select, "btnSelectVessels", "Select", 250, 2);
            txbNewValue = Box(select, "txbNewValue", 3);
            txbNewValue.Left = 250;
            var btnSetVesselProperty = Btn(select, "btnSetVesselProperty", "Set", 360, 3);
            var btnSortAscending = Btn(select, "btnSortAscending", "Sort A-Z", 250, 4);
            var btnSortDescending = Btn(select, "btnSortDescending", "Sort Z-A", 340, 4);
            var search = Group(tabVessels, "Search", 232, 210, 478, 90);
            txbSearch = Box(search, "txbSearch", 0);
            txbSearch.Left = 10;
            var btnSearch = Btn(search, "btnSearch", "Search", 120, 0);
            lblMatchCount = Unit(search, "0", 0);
            lblMatchCount.Left = 210;
            cboAPI = Combo(search, "cboAPI", 1);
            cboAPI.Left = 10;

            txbTrackStartTime = new TextBox { Name = "txbTrackStartTime", ReadOnly = true, Location = new Point(200, Row(16)), Width = 100 };
            txbTrackEndTime = new TextBox { Name = "txbTrackEndTime", ReadOnly = true, Location = new Point(310, Row(16)), Width = 100 };
            var btnShiftTimes = new Button { Name = "btnShiftTimes", Text = "Shift Times...", Location = new Point(10, Row(16)), Width = 110 };
            tabShipInfo.Controls.AddRange(new Control[] { txbTrackStartTime, txbTrackEndTime, btnShiftTimes });
            var btnFixedCells = new Button { Name = "btnFixedCells", Text = "Fixed Cells...", Location = new Point(10, Row(15)), Width = 110 };
            tabPropeller.Controls.Add(btnFixedCells);

            btnSplitTracks.Click += btnSplitTracks_Click;
            btnMergeTracks.Click += btnMergeTracks_Click;
            btnProcessAllVessels.Click += btnProcessAllVessels_Click;
            btnProcessVessel.Click += btnProcessVessel_Click;
            btnFilter.Click += FilterTrackPoints;
            btnApplyBaseDate.Click += ApplyBaseDate;
            btnSelectVessels.Click += btnSelectVessels_Click;
            btnSetVesselProperty.Click += btnSetVesselProperty_Click;
            btnSortAscending.Click += btnSortAscending_Click;
            btnSortDescending.Click += btnSortDescending_Click;
            btnSearch.Click += SearchButton_Click;
            txbSearch.KeyDown += SearchTextBox_KeyDown;
            btnShiftTimes.Click += ShiftTrackTimes;
            btnFixedCells.Click += FixedCellsButton_Click;
            txtMmsi.Validated += ValidateMmsi;
            cbbFilterComparator.SelectedIndexChanged += ComparisonCombo_SelectedIndexChanged;
            foreach (RadioButton r in new[] { rbtnHeadingSpeed2, rbtnInterpolate2, rbtnReplace }) r.CheckedChanged += rbtnVesselMethod_CheckedChanged;
            foreach (RadioButton r in new[] { rbtnAll, rbtnSelected, rbtnNSelected }) r.CheckedChanged += rbtnSelectionScope_CheckedChanged;
            HelpRequested += Form_HelpRequested;
            HelpButtonClicked += Form_HelpButtonClicked;
            // The vessel list shows the ships the ship list shows.
            lstShips.DataSourceChanged += (s, e) =>
            {
                lbxVessels.DataSource = lstShips.DataSource == null ? null : new BindingSource(m_ships, null);
                lbxVessels.ClearSelected();
            };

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

        static Label Unit(Control parent, string text, int row)
        {
            var label = new Label { Text = text, AutoSize = true, Location = new Point(310, Row(row) + 3) };
            parent.Controls.Add(label);
            return label;
        }

        static CheckBox Check(Control parent, string name, string text, int row)
        {
            var check = new CheckBox { Name = name, Text = text, AutoSize = true, Location = new Point(10, Row(row)) };
            parent.Controls.Add(check);
            return check;
        }

        static RadioButton Radio(Control parent, string name, string text, int row)
        {
            var radio = new RadioButton { Name = name, Text = text, AutoSize = true, Location = new Point(10, Row(row)) };
            parent.Controls.Add(radio);
            return radio;
        }

        static Button Btn(Control parent, string name, string text, int x, int row)
        {
            var button = new Button { Name = name, Text = text, Location = new Point(x, Row(row) - 2), Width = 80 };
            parent.Controls.Add(button);
            return button;
        }

        /// <summary>Shows the ships again (the vessel list follows the ship list), none selected.</summary>
        private void ShowVessels()
        {
            refreshShipList();
            lbxVessels.ClearSelected();
            lblFiltered.Text = "0";
        }

        /// <summary>
        /// The vessels of the list whose property chosen in the vessel property list (the order
        /// btnSetVesselProperty_Click sets them in) compares with the comparison value.
        /// </summary>
        private List<ShipInfo> SelectVesselsByCondition(List<ShipInfo> ships)
        {
            float value;
            float.TryParse(txbComparValue.Text, out value);
            var selected = new List<ShipInfo>();
            foreach (ShipInfo ship in ships)
            {
                float[] properties = { ship.mmsi, ship.length, ship.beam, ship.hull_depth, ship.max_draft, ship.min_draft,
                    ship.gross_tonnage, ship.net_tonnage, ship.num_props, ship.num_blades, ship.prop_diam, ship.prop_hub_diam,
                    ship.dist_between_props, ship.dist_from_stern, ship.prop_offset, ship.ais_to_stern, ship.max_rps, ship.max_power,
                    ship.thrust_coeff, ship.blade_area_ratio, ship.pitch_ratio, ship.ducted, ship.freq_out, ship.active_flag };
                int index = cbbVesselInfoProperties.SelectedIndex;
                if (index >= 0 && index < properties.Length && compareValues(properties[index], value, cbbComparator.SelectedIndex))
                    selected.Add(ship);
            }
            return selected;
        }

        static ComboBox Combo(Control parent, string name, int row)
        {
            var combo = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(200, Row(row)), Width = 140 };
            parent.Controls.Add(combo);
            return combo;
        }
    }
}
