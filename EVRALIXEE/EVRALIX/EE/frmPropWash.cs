/*
 * Edits a Model's propeller-wash settings: mesh size, zone multipliers, display options for ship
 * track data, and a list of ships with their hull and propeller values. The constructor calls
 * setFormParameters, which makes sure the model has a PropWashModel, builds the m_ships working
 * list from its ships and writes every value into the controls. Edits stay in the controls and in
 * m_ships until Apply. Then getFormParameters parses the text back into PropWash and the shown
 * ship, UpdateShips receives the list, and the OnRefresh callback is raised. The import dialog
 * works on the same m_ships list, and the form rebinds and recounts after it closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
  public partial class frmPropWash : Form
  {
    /// <summary>
    /// Model whose PropWash, Timing, Grid and ISPROPWASH values the form reads and writes. When it
    /// is null, setFormParameters and getFormParameters both return at once and nothing is loaded
    /// or saved.
    /// </summary>
    protected Model m_model = null;

    /// <summary>
    /// Ship whose values fill the detail tabs. refreshShipList sets it to the selected list item.
    /// setShipParameters and getShipParameters do nothing while it is null.
    /// </summary>
    protected ShipInfo m_ship = null;
    /// <summary>
    /// Working list built in setFormParameters, one entry per model ship. It is bound to lstShips,
    /// passed whole to the import dialog and handed to UpdateShips on Apply.
    /// </summary>
    protected List<ShipInfo> m_ships = null;
    
    /// <summary>
    /// True only between clearing and rebinding lstShips's DataSource in refreshShipList.
    /// </summary>
    protected bool bloading = false;
    
    /// <summary>
    /// Callback that btnApply_Click raises, with this form as sender and null event args, after the
    /// ships are pushed into the model. When null, the call is skipped.
    /// </summary>
    protected EventHandler OnRefresh = null;

    private OverlayLayer m_overlay = new OverlayLayer();

    private IContainer components;
    private Panel panel1;
    private Panel panel2;
    private Button button1;
    private Button button2;
    private TabControl tabMain;
    private TabPage tabPage1;
    private GroupBox groupBox1;
    private Label label1;
    private Label label2;
    private Label label3;
    private TextBox txtFlowEstZone1Mult;
    private TextBox txtFlowEstZone2Mult;
    private TextBox txtEffluxZoneMult;
    private GroupBox groupBox2;
    private Label label4;
    private Label label5;
    private Label label6;
    private Label label7;
    private TextBox txtMeshWidth;
    private TextBox txtNumRadialElems;
    private TextBox txtMeshLength;
    private TextBox txtNumAxialElems;
    private TabPage tabShips;
    private GroupBox groupBox3;
    private ListBox lstShips;
    private Button button3;
    private Button button4;
    private ToolTip toolTip;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem toolStripMenuItem1;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripMenuItem toolStripMenuItem4;
    private Button button5;
    private TabPage tabPage2;
    private GroupBox groupBox4;
    private Button button6;
    private Label label8;
    private Label label9;
    private Label label10;
    private Label label11;
    private TextBox txtYmax;
    private TextBox txtXmax;
    private TextBox txtYmin;
    private TextBox txtXmin;
    private GroupBox groupBox5;
    private Button button7;
    private Label label12;
    private Label label13;
    private TextBox txtTimeEnd;
    private TextBox txtTimeBegin;
    private TabControl tabShipDetails;
    private TabPage tabShipInfo;
    private GroupBox groupBox6;
    private Label label14;
    private Label label15;
    private Label label16;
    private Label label17;
    private Label label18;
    private Label label19;
    private Label label20;
    private Label label21;
    private Label label22;
    private Label label23;
    private Label label24;
    private Label label25;
    private Label label26;
    private Label label27;
    private Label label28;
    private Label label29;
    private Label label30;
    private Label label31;
    private TextBox txtFreqOut;
    private TextBox txtMaxPower;
    private TextBox txtAisToStern;
    private TextBox txtShipTrackCount;
    private TextBox txtNetTonnage;
    private TextBox txtGrossTonnage;
    private TextBox txtLength;
    private TextBox txtHullDepth;
    private TextBox txtCallSign;
    private TextBox txtMinDraft;
    private TextBox txtYearBuilt;
    private TextBox txtBeam;
    private TextBox txtMaxDraft;
    private TextBox txtShipName;
    private TextBox txtShipType;
    private TextBox txtUscg;
    private TextBox txtImo;
    private TextBox txtMmsi;
    private TabPage tabPropeller;
    private Label label32;
    private Label label33;
    private Label label34;
    private Label label35;
    private Label label36;
    private Label label37;
    private Label label38;
    private TextBox txtNumProps;
    private TextBox txtDistBetweenProps;
    private TextBox txtPropOffset;
    private TextBox txtPropHubDiam;
    private TextBox txtPropDiam;
    private TextBox txtThrustCoeff;
    private TextBox txtNumBlades;
    private Label label39;
    private Label label40;
    private TextBox txtPitchRatio;
    private TextBox txtBladeAreaRatio;
    private GroupBox groupBox7;
    private ToolStripMenuItem toolStripMenuItem5;
    private GroupBox groupBox8;
    private Button button8;
    private TextBox textBox1;
    private GroupBox groupBox9;
    private RadioButton radioButton1;
    private RadioButton radioButton2;
    private Button button9;
    private CheckBox checkBox1;
    private Label label41;
    private TextBox txtDucted;
    private TextBox txtNumShips;
    private Label label42;
    private TextBox txtNumTracks;
    private Label label43;
    private TabPage tabPage3;
    private GroupBox groupBox10;
    private GroupBox groupBox11;
    private ComboBox comboBox1;
    private RadioButton radioButton3;
    private RadioButton radioButton4;
    private RadioButton radioButton5;
    private TextBox textBox2;
    private Label label44;
    private NumericUpDown nudTrack;
    private TextBox txtTrackCount;
    private TextBox textBox3;
    private TextBox textBox4;
    private Label label45;
    private Label label46;
    private Label label47;
    private TextBox textBox5;
    private TextBox textBox6;
    private Label label48;
    private Label label49;
    private Label label50;
    private Label label51;
    private TextBox textBox7;
    private Button button10;
    private CheckBox checkBox2;
    private Button button11;
    private TabPage tabPage4;
    private TextBox textBox8;
    private Label label52;
    private Button button12;
    private GroupBox groupBox12;
    private RadioButton radioButton6;
    private RadioButton radioButton7;
    private RadioButton radioButton8;
    private GroupBox groupBox13;
    private RadioButton radioButton9;
    private RadioButton radioButton10;
    private GroupBox groupBox14;
    private TextBox textBox9;
    private Label label53;
    private ComboBox comboBox2;
    private Label label54;
    private ComboBox comboBox3;
    private Label label55;
    private GroupBox groupBox15;
    private TextBox textBox10;
    private ComboBox comboBox4;
    private Button button13;
    private Label label56;
    private Label label57;
    private GroupBox groupBox16;
    private Label label58;
    private Label label59;
    private CheckBox checkBox3;
    private CheckBox checkBox4;
    private TextBox textBox11;
    private TextBox textBox12;
    private Label label60;
    private CheckBox chkShipActive;
    private Button button14;
    private ComboBox cboLayer;
    private Label label61;
    private Panel panel3;
    private Panel panel4;
    private Button button15;
    private GroupBox groupBox17;
    private Button button16;
    private Button button17;
    private Label label62;
    private TextBox textBox13;
    private Label label63;
    private TextBox txtDistFromStern;
    private Label label64;
    private TextBox txtMaxRpm;
    private CheckBox checkBox5;
    private GroupBox groupBox18;
    private CheckBox chkActivatePropWash;
    private ToolStripMenuItem toolStripMenuItem6;
    private ToolStripMenuItem toolStripMenuItem7;
    private ErrorProvider errorProvider;
    private Label label65;
    private TextBox textBox14;
    private Button button18;
    private Button button19;
    private GroupBox groupBox19;
    private NumericUpDown numericUpDown1;
    private Button button20;
    private Label label66;
    private CheckBox checkBox6;
    private ComboBox comboBox5;
    private ComboBox cboDisplay;
    private TextBox textBox15;
    private Label label67;
    private TextBox txtEffluxMagMult;
    private Button button21;
    private Button button22;
    private LineSettings lsFutureLine;
    private TextBox txtDataName;
    private LineSettings lsPastLine;
    private Label label68;
    private TextBox txtTrackGap;
    private Label label69;
    private TextBox txtShowFutureDays;
    private Label label70;
    private TextBox txtShowPastDays;
    private Label label71;
    private TextBox txtBaseDate;
    private Label label72;
    private Label label73;
    private TextBox txtUtmZone;
    private Button button23;
    private Label label74;
    private GroupBox groupBox20;
    private Button button24;
    private ComboBox comboBox6;
    private TextBox textBox16;
    private ComboBox comboBox7;

    /// <summary>
    /// Order matters. InitializeComponent must run first because every later step writes to
    /// controls. m_model must be set before setFormParameters, which returns at once when it is
    /// null.
    /// </summary>
    public frmPropWash(Model model, EventHandler OnRefreshEventHandler)
    {
      this.InitializeComponent();
      this.m_model = model;
      this.OnRefresh = OnRefreshEventHandler;
      this.setFormParameters();
      this.setPropWashParameters();
      this.refreshDisplay();
    }

    /// <summary>
    /// Fills cboLayer with three entries: surface elevation, water column and bottom. Each
    /// ComboboxItem gets the same string for both arguments. Assigning DataSource replaces any
    /// earlier items, and the first entry is selected.
    /// </summary>
    private void setPropWashParameters()
    {
      List<ComboboxItem> comboboxItemList = new List<ComboboxItem>();
      comboboxItemList.Add(new ComboboxItem(StringConstants.SurfaceElevation, StringConstants.SurfaceElevation));
      comboboxItemList.Add(new ComboboxItem(StringConstants.WaterColumn, StringConstants.WaterColumn));
      comboboxItemList.Add(new ComboboxItem(StringConstants.Bottom, StringConstants.Bottom));
      this.cboLayer.DataSource = comboboxItemList;
      this.cboLayer.SelectedIndex = 0;
    }

    /// <summary>
    /// Rebinds lstShips to m_ships and restores the earlier selection as closely as the new count
    /// allows, then loads the selected ship into the detail fields.
    /// </summary>
    private void refreshShipList()
    {
      // Read before the DataSource is cleared, because clearing the binding resets the list box
      // selection.
      int selectedIndex = this.lstShips.SelectedIndex;
      int count = this.m_ships.Count;
      this.bloading = true;
      this.lstShips.DataSource = null;
      this.lstShips.DataSource = new BindingSource(m_ships, null);
      this.bloading = false;
      // With no ships, m_ship keeps its earlier value and the detail fields are left untouched.
      if (count <= 0)
        return;
      // Clamps the old index into range. For example, index 5 with 3 ships becomes 2, and -1
      // (nothing selected) becomes 0.
      if (selectedIndex < 0)
        selectedIndex = 0;
      if (selectedIndex >= count)
        selectedIndex = count - 1;
      this.lstShips.SelectedIndex = selectedIndex;
      this.m_ship = (ShipInfo) this.lstShips.SelectedItem;
      this.setShipParameters();
    }

    /// <summary>
    /// If the model has no PropWashModel, one is created and ActiveParameters is called on it.
    /// getFormParameters and btnApply_Click rely on PropWash being non-null afterwards. m_ships is
    /// rebuilt from scratch, so any unapplied edits in an earlier list are dropped. Timing and Grid
    /// values are shown here but are not read back by getFormParameters.
    /// </summary>
    private void setFormParameters()
    {
      if (this.m_model == null)
        return;
      if (this.m_model.PropWash == null)
      {
        this.m_model.PropWash = new PropWashModel(this.m_model);
        this.m_model.PropWash.ActiveParameters();
      }
      PropWashModel propWash = this.m_model.PropWash;
      this.m_ships = new List<ShipInfo>();
      foreach (ShipInfo ship in propWash.Ships)
      {
        // A new ShipInfo per model ship, filled through GetProperties. The form edits these
        // objects, and the model receives them only through UpdateShips on Apply.
        ShipInfo shipInfo = new ShipInfo();
        shipInfo.GetProperties(ship);
        this.m_ships.Add(shipInfo);
      }
      // Runs before the mesh and parameter boxes are filled. It binds the list and loads the
      // selected ship's detail fields.
      this.refreshShipList();
      this.txtNumAxialElems.Text = propWash.mesh.num_axial_elems.ToString();
      this.txtNumRadialElems.Text = propWash.mesh.num_radial_elems.ToString();
      this.txtMeshLength.Text = propWash.mesh.mesh_length.ToString();
      this.txtMeshWidth.Text = propWash.mesh.mesh_width.ToString();
      this.txtEffluxZoneMult.Text = propWash.parms.efflux_zone_mult.ToString();
      this.txtFlowEstZone1Mult.Text = propWash.parms.flow_est_zone1_mult.ToString();
      this.txtFlowEstZone2Mult.Text = propWash.parms.flow_est_zone2_mult.ToString();
      this.txtTimeBegin.Text = this.m_model.Timing.TBEGIN.ToString();
      this.txtTimeEnd.Text = this.m_model.Timing.TEND.ToString();
      this.txtXmin.Text = this.m_model.Grid.Xmin.ToString();
      this.txtXmax.Text = this.m_model.Grid.Xmax.ToString();
      this.txtYmin.Text = this.m_model.Grid.Ymin.ToString();
      this.txtYmax.Text = this.m_model.Grid.Ymax.ToString();
      this.txtNumShips.Text = this.m_ships.Count.ToString();
      // Total track count over all ships. For example, two ships with 4 and 6 tracks show 10.
      // btnImportTracks_Click repeats this sum after an import.
      int num = 0;
      foreach (ShipInfo ship in this.m_ships)
        num += ship.Tracks.Count;
      this.txtNumTracks.Text = num.ToString();
      this.cboDisplay.SelectedIndex = 0;
      // Only the value 2 shows as checked. getFormParameters writes back 2 or 1, so a stored 0,
      // for example, becomes 1 after Apply.
      this.chkActivatePropWash.Checked = this.m_model.ISPROPWASH == 2;
      this.txtEffluxMagMult.Text = propWash.parms.efflux_mag_mult.ToString();
      this.txtDataName.Text = propWash.Data.name;
      // Shown using StringConstants.FormatDate. getFormParameters reads the text back through
      // Utilities.ParseTime.
      this.txtBaseDate.Text = propWash.BaseDate.ToString(StringConstants.FormatDate);
      this.txtUtmZone.Text = propWash.Data.utm_zone.ToString();
      this.txtShowPastDays.Text = propWash.Data.show_past_days.ToString();
      this.txtShowFutureDays.Text = propWash.Data.show_future_days.ToString();
      this.txtTrackGap.Text = propWash.Data.track_gap.ToString();
      // Line styles move between the data settings and the LineSettings controls as pens: GetPen
      // here, SetPen in getFormParameters.
      this.lsPastLine.Style = propWash.Data.past_line.GetPen();
      this.lsFutureLine.Style = propWash.Data.future_line.GetPen();
    }

    /// <summary>
    /// Writes the controls back into the model, mirroring setFormParameters. Each numeric field
    /// uses TryParse without checking its result, and TryParse sets the out value to zero on
    /// failure. So blank or unparsable text stores 0: "abc" in the mesh length box saves 0. The
    /// call ends with getShipParameters for the ship currently shown.
    /// </summary>
    private void getFormParameters()
    {
      if (this.m_model == null)
        return;
      // Assumed non-null, which setFormParameters guarantees whenever m_model is non-null.
      PropWashModel propWash = this.m_model.PropWash;
      this.m_model.ISPROPWASH = this.chkActivatePropWash.Checked ? 2 : 1;
      float result1;
      float.TryParse(this.txtEffluxMagMult.Text, out result1);
      propWash.parms.efflux_mag_mult = result1;
      propWash.Data.name = this.txtDataName.Text;
      // The model base date is the fallback when the text does not parse.
      DateTime dateTime = Utilities.ParseTime(this.txtBaseDate.Text, this.m_model.Timing.DateBase);
      propWash.BaseDate = dateTime;
      propWash.Data.base_date = dateTime;
      // The same text is parsed twice, each time with a different field's current value as the
      // second argument. PropWash.UtmZone and Data.utm_zone therefore each get their own value
      // passed in.
      int num = Utilities.ParseInt(this.txtUtmZone.Text, propWash.UtmZone, "");
      propWash.UtmZone = num;
      int defaultValue = Utilities.ParseInt(this.txtUtmZone.Text, propWash.Data.utm_zone, "");
      propWash.Data.utm_zone = defaultValue;
      // One variable is reused for the three display fields. Each TryParse overwrites it, so no
      // value carries over from the field before.
      float result2 = 0.0f;
      float.TryParse(this.txtShowPastDays.Text, out result2);
      propWash.Data.show_past_days = result2;
      float.TryParse(this.txtShowFutureDays.Text, out result2);
      propWash.Data.show_future_days = result2;
      float.TryParse(this.txtTrackGap.Text, out result2);
      propWash.Data.track_gap = result2;
      propWash.Data.past_line.SetPen(this.lsPastLine.Style);
      propWash.Data.future_line.SetPen(this.lsFutureLine.Style);
      int result3;
      int.TryParse(this.txtNumAxialElems.Text, out result3);
      propWash.mesh.num_axial_elems = result3;
      int.TryParse(this.txtNumRadialElems.Text, out result3);
      propWash.mesh.num_radial_elems = result3;
      float result4;
      float.TryParse(this.txtMeshLength.Text, out result4);
      propWash.mesh.mesh_length = result4;
      float.TryParse(this.txtMeshWidth.Text, out result4);
      propWash.mesh.mesh_width = result4;
      float.TryParse(this.txtEffluxZoneMult.Text, out result4);
      propWash.parms.efflux_zone_mult = result4;
      float.TryParse(this.txtFlowEstZone1Mult.Text, out result4);
      propWash.parms.flow_est_zone1_mult = result4;
      float.TryParse(this.txtFlowEstZone2Mult.Text, out result4);
      propWash.parms.flow_est_zone2_mult = result4;
      // Runs last, so a zero MMSI on the current ship switches tabs only after all general
      // parameters are already stored.
      this.getShipParameters();
    }

    /// <summary>
    /// Fills the detail tabs from m_ship. The track count appears in two boxes, and the track
    /// selector's range is reset to 1 through that count.
    /// </summary>
    private void setShipParameters()
    {
      if (this.m_ship == null)
        return;
      int count = this.m_ship.Tracks.Count;
      this.chkShipActive.Checked = this.m_ship.active_flag > 0;
      this.txtMmsi.Text = this.m_ship.mmsi.ToString();
      this.txtImo.Text = this.m_ship.IMO;
      this.txtUscg.Text = this.m_ship.USCG;
      this.txtShipName.Text = this.m_ship.name;
      this.txtCallSign.Text = this.m_ship.call_sign;
      this.txtShipType.Text = this.m_ship.type.ToString();
      this.txtLength.Text = this.m_ship.length.ToString();
      this.txtBeam.Text = this.m_ship.beam.ToString();
      this.txtHullDepth.Text = this.m_ship.hull_depth.ToString();
      this.txtGrossTonnage.Text = this.m_ship.gross_tonnage.ToString();
      this.txtNetTonnage.Text = this.m_ship.net_tonnage.ToString();
      this.txtYearBuilt.Text = this.m_ship.year_built.ToString();
      // Stored as revolutions per second but shown per minute. For example, max_rps 2.5 shows as
      // 150. getShipParameters divides by 60 to reverse this.
      this.txtMaxRpm.Text = (60.0f * this.m_ship.max_rps).ToString();
      this.txtMaxPower.Text = this.m_ship.max_power.ToString();
      this.txtMaxDraft.Text = this.m_ship.max_draft.ToString();
      this.txtMinDraft.Text = this.m_ship.min_draft.ToString();
      this.txtAisToStern.Text = this.m_ship.ais_to_stern.ToString();
      this.txtDistFromStern.Text = this.m_ship.dist_from_stern.ToString();
      this.txtFreqOut.Text = this.m_ship.freq_out.ToString();
      this.txtShipTrackCount.Text = count.ToString();
      this.txtDistBetweenProps.Text = this.m_ship.dist_between_props.ToString();
      this.txtPropOffset.Text = this.m_ship.prop_offset.ToString();
      this.txtNumProps.Text = this.m_ship.num_props.ToString();
      this.txtNumBlades.Text = this.m_ship.num_blades.ToString();
      this.txtDucted.Text = this.m_ship.ducted.ToString();
      this.txtThrustCoeff.Text = this.m_ship.thrust_coeff.ToString();
      this.txtPropDiam.Text = this.m_ship.prop_diam.ToString();
      this.txtPropHubDiam.Text = this.m_ship.prop_hub_diam.ToString();
      this.txtBladeAreaRatio.Text = this.m_ship.blade_area_ratio.ToString();
      this.txtPitchRatio.Text = this.m_ship.pitch_ratio.ToString();
      this.txtTrackCount.Text = count.ToString();
      // With no tracks, nudTrack keeps its earlier value and range.
      if (count <= 0)
        return;
      // Value is set to 1 before Maximum is changed to the track count, and Minimum is set to 1
      // last.
      this.nudTrack.Value = Decimal.One;
      this.nudTrack.Maximum = count;
      this.nudTrack.Minimum = Decimal.One;
    }

    /// <summary>
    /// Copies the detail fields into m_ship. Each numeric parse falls back to zero on bad text, as
    /// in getFormParameters, while type and year_built are stored as the raw text. The MMSI check
    /// runs after every field is stored. A zero MMSI is still saved, and btnApply_Click goes on to
    /// UpdateShips.
    /// </summary>
    private void getShipParameters()
    {
      if (this.m_ship == null)
        return;
      this.m_ship.active_flag = this.chkShipActive.Checked ? 1 : 0;
      long result = 0;
      long.TryParse(this.txtMmsi.Text, out result);
      this.m_ship.mmsi = result;
      this.m_ship.IMO = this.txtImo.Text;
      this.m_ship.USCG = this.txtUscg.Text;
      this.m_ship.name = this.txtShipName.Text;
      this.m_ship.call_sign = this.txtCallSign.Text;
      this.m_ship.type = this.txtShipType.Text;
      this.m_ship.year_built = this.txtYearBuilt.Text;
      float result1;
      float.TryParse(this.txtLength.Text, out result1);
      this.m_ship.length = result1;
      float.TryParse(this.txtBeam.Text, out result1);
      this.m_ship.beam = result1;
      float.TryParse(this.txtHullDepth.Text, out result1);
      this.m_ship.hull_depth = result1;
      float.TryParse(this.txtGrossTonnage.Text, out result1);
      this.m_ship.gross_tonnage = result1;
      float.TryParse(this.txtNetTonnage.Text, out result1);
      this.m_ship.net_tonnage = result1;
      float result2 = 0.0f;
      float.TryParse(this.txtMaxRpm.Text, out result2);
      // Converts the per-minute entry back to per second. For example, 150 stores 2.5, which
      // round-trips with setShipParameters.
      this.m_ship.max_rps = result2 / 60f;
      float.TryParse(this.txtMaxPower.Text, out result1);
      this.m_ship.max_power = result1;
      float.TryParse(this.txtMaxDraft.Text, out result1);
      this.m_ship.max_draft = result1;
      float.TryParse(this.txtMinDraft.Text, out result1);
      this.m_ship.min_draft = result1;
      float.TryParse(this.txtAisToStern.Text, out result1);
      this.m_ship.ais_to_stern = result1;
      float.TryParse(this.txtFreqOut.Text, out result1);
      this.m_ship.freq_out = result1;
      float.TryParse(this.txtDistFromStern.Text, out result1);
      this.m_ship.dist_from_stern = result1;
      float.TryParse(this.txtDistBetweenProps.Text, out result1);
      this.m_ship.dist_between_props = result1;
      float.TryParse(this.txtPropOffset.Text, out result1);
      this.m_ship.prop_offset = result1;
      int result3;
      int.TryParse(this.txtNumProps.Text, out result3);
      this.m_ship.num_props = result3;
      int.TryParse(this.txtNumBlades.Text, out result3);
      this.m_ship.num_blades = result3;
      float.TryParse(this.txtDucted.Text, out result1);
      this.m_ship.ducted = result1;
      float.TryParse(this.txtThrustCoeff.Text, out result1);
      this.m_ship.thrust_coeff = result1;
      float.TryParse(this.txtPropDiam.Text, out result1);
      this.m_ship.prop_diam = result1;
      float.TryParse(this.txtPropHubDiam.Text, out result1);
      this.m_ship.prop_hub_diam = result1;
      float.TryParse(this.txtBladeAreaRatio.Text, out result1);
      this.m_ship.blade_area_ratio = result1;
      float.TryParse(this.txtPitchRatio.Text, out result1);
      this.m_ship.pitch_ratio = result1;
      // Zero covers both a typed 0 and unparsable text, since TryParse yields 0 on failure. The
      // error icon is set, the ship info tab is brought forward and the box is focused.
      if (this.m_ship.mmsi == 0L)
      {
        this.errorProvider.SetError(txtMmsi, StringConstants.MMSINumberIsInvalid);
        this.tabMain.SelectedTab = this.tabShips;
        this.tabShipDetails.SelectedTab = this.tabShipInfo;
        this.txtMmsi.Focus();
      }
      else
        this.errorProvider.SetError(txtMmsi, "");
    }

    /// <summary>
    /// Opens the import dialog on the model and the shared m_ships list. If the result is not OK,
    /// nothing on this form is refreshed.
    /// </summary>
    private void btnImportTracks_Click(object sender, EventArgs e)
    {
      frmImportPropWashTracks propWashTracks = new frmImportPropWashTracks(this.m_model, this.m_ships);
      Utilities.SetControlCenter(this, propWashTracks);
      if (propWashTracks.ShowDialog() != DialogResult.OK)
        return;
      // Rebinds directly instead of calling refreshShipList, so m_ship and the detail fields are
      // not reloaded here. Counts and the base date are then read again from m_ships and PropWash.
      this.lstShips.DataSource = new BindingSource(m_ships, null);
      this.txtNumShips.Text = this.m_ships.Count.ToString();
      int num = 0;
      foreach (ShipInfo ship in this.m_ships)
        num += ship.Tracks.Count;
      this.txtNumTracks.Text = num.ToString();
      this.txtBaseDate.Text = this.m_model.PropWash.BaseDate.ToString(StringConstants.FormatDate);
    }

    /// <summary>
    /// getFormParameters runs first, so the controls and the shown ship are stored before
    /// UpdateShips receives the list. The null-model check comes after it, and getFormParameters
    /// also returns early on a null model.
    /// </summary>
    private void btnApply_Click(object sender, EventArgs e)
    {
      this.getFormParameters();
      if (this.m_model == null)
        return;
      this.m_model.PropWash.UpdateShips(this.m_ships);
      if (this.OnRefresh == null)
        return;
      this.OnRefresh(this, null);
    }
  }
}
