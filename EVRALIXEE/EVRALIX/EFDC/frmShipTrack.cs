/*
 * Edits one ship record in a tabbed dialog and shows statistics for its recorded tracks. The
 * constructor builds the controls, then LoadShip copies each ship field into a text box and sets
 * up the track selector. The OK button runs SaveShip, which parses the boxes back into the same
 * ShipInfo object; Cancel has no handler here. Picking a track number runs track_ctl_ValueChanged,
 * which walks that track's points to show its first and last times, its largest time and distance
 * steps, and its counts of invalid and missing points. The only shared state is the _ship
 * reference, which is read and written in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// This dialog allow user to modify ship/vessel information and review its tracks
    /// </summary>
    public class frmShipTrack : Form
    {
        /// <summary>
        /// The ship being edited. SaveShip writes into this same object, so the caller sees the
        /// changes through its own reference. When it is null, LoadShip and SaveShip do nothing.
        /// </summary>
        ShipInfo _ship = null;
        private System.ComponentModel.IContainer components;
        private Button btnOk;
        private Button btnCancel;
        private ErrorProvider errorProvider1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private GroupBox groupBox1;
        private Label lblOffset;
        private TextBox offset_ctl;
        private Label lblMaxRps;
        private TextBox max_rps_ctl;
        private CheckBox active_ctl;
        private Label lblMaxPower;
        private Label lblFreq;
        private Label lblAis;
        private Label lblTrackCount;
        private Label lblNet;
        private Label lblGross;
        private Label lblLength;
        private Label lblHullDepth;
        private Label lblCallSign;
        private Label lblMinDraft;
        private Label lblYear;
        private Label lblBeam;
        private Label lblName;
        private Label lblMaxDraft;
        private Label lblType;
        private Label lblUscg;
        private Label lblImo;
        private Label lblMmsi;
        private TextBox freq_ctl;
        private TextBox max_power_ctl;
        private TextBox ais_ctl;
        private TextBox track_length_ctl;
        private TextBox net_ctl;
        private TextBox gross_ctl;
        private TextBox loa_ctl;
        private TextBox hull_depth_ctl;
        private TextBox callsign_ctl;
        private TextBox min_draft_ctl;
        private TextBox year_ctl;
        private TextBox beam_ctl;
        private TextBox draft_ctl;
        private TextBox name_ctl;
        private TextBox type_ctl;
        private TextBox uscg_ctl;
        private TextBox imo_ctl;
        private TextBox mmsi_ctl;
        private TabPage tabPage2;
        private GroupBox groupBox2;
        private TextBox no_prop_ctl;
        private TextBox prop_offset_ctl;
        private TextBox spacing_ctl;
        private Label lblBlades;
        private Label lblHubDia;
        private Label lblSpacing;
        private TextBox hub_dia_ctl;
        private TextBox blades_ctl;
        private Label lblPropOffset;
        private Label lblPropDia;
        private Label lblDucted;
        private Label lblPitch;
        private Label lblThrust;
        private Label lblNumProps;
        private Label lblArea;
        private TextBox prop_dia_ctl;
        private TextBox thrust_ctl;
        private TextBox ducted_ctl;
        private TextBox pitch_ctl;
        private TextBox area_ctl;
        private TabPage tabPage3;
        private GroupBox groupBox3;
        private NumericUpDown track_ctl;
        private TextBox num_tracks_ctl;
        private TextBox num_invalid_ctl;
        private TextBox num_missing_ctl;
        private TextBox track_maxDr_ctl;
        private TextBox track_maxDt_ctl;
        private Label lblTrack;
        private Label lblTrackStart;
        private Label lblTrackEnd;
        private TextBox track_end_ctl;
        private Label lblInvalid;
        private TextBox num_points_ctl;
        private Label lblMissing;
        private Label lblNumPoints;
        private Label lblMaxDr;
        private Label lblNumTracks;
        private Label lblMaxDt;
        private TextBox track_start_ctl;

        public frmShipTrack(ShipInfo ship)
        {
            // The controls must exist before LoadShip fills them. LoadShip also sets the track
            // selector, which raises ValueChanged and fills the track tab before the form is
            // shown.
            InitializeComponent();
            _ship = ship;
            LoadShip();
        }

        #region public methods

        /// <summary>
        /// get a pen copied from select line
        /// </summary>
        /// <param name="pen">select pen</param>
        /// <returns>copying pen</returns>
        public Pen CopyPen(Pen pen)
        {
            // Only color, dash style and width are carried over, so every other pen setting keeps
            // the Pen defaults. The returned pen is a new object and is disposed by whoever
            // receives it.
            Pen copyPen = new Pen(pen.Color);
            copyPen.DashStyle = pen.DashStyle;
            copyPen.Width = pen.Width;
            return copyPen;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult closes the dialog after this handler returns, unless
            // SaveShip resets DialogResult to None.
            SaveShip();
        }

        private void SaveShip()
        {
            if (_ship == null)
                return;

            _ship.active_flag = active_ctl.Checked ? 1 : 0;

            // A failed TryParse stores 0 in the target field, so text such as "abc" in any numeric
            // box saves as 0. For the MMSI, that 0 triggers the check below.
            long.TryParse(mmsi_ctl.Text, out _ship.mmsi);
            _ship.IMO = imo_ctl.Text;
            _ship.USCG = uscg_ctl.Text;
            _ship.name = name_ctl.Text;
            _ship.call_sign = callsign_ctl.Text;
            _ship.type = type_ctl.Text;
            _ship.year_built = year_ctl.Text;
            float.TryParse(loa_ctl.Text, out _ship.length);
            float.TryParse(beam_ctl.Text, out _ship.beam);
            float.TryParse(hull_depth_ctl.Text, out _ship.hull_depth);
            float.TryParse(gross_ctl.Text, out _ship.gross_tonnage);
            float.TryParse(net_ctl.Text, out _ship.net_tonnage);
            float.TryParse(max_rps_ctl.Text, out _ship.max_rps);
            float.TryParse(max_power_ctl.Text, out _ship.max_power);
            float.TryParse(draft_ctl.Text, out _ship.max_draft);
            float.TryParse(min_draft_ctl.Text, out _ship.min_draft);
            float.TryParse(ais_ctl.Text, out _ship.ais_to_stern);
            float.TryParse(freq_ctl.Text, out _ship.freq_out);
            float.TryParse(offset_ctl.Text, out _ship.dist_from_stern);

            float.TryParse(spacing_ctl.Text, out _ship.dist_between_props);
            float.TryParse(prop_offset_ctl.Text, out _ship.prop_offset);
            // Propeller and blade counts are parsed as integers, so "2.5" fails and stores 0.
            int.TryParse(no_prop_ctl.Text, out _ship.num_props);
            int.TryParse(blades_ctl.Text, out _ship.num_blades);
            float.TryParse(ducted_ctl.Text, out _ship.ducted);
            float.TryParse(thrust_ctl.Text, out _ship.thrust_coeff);
            float.TryParse(prop_dia_ctl.Text, out _ship.prop_diam);
            float.TryParse(hub_dia_ctl.Text, out _ship.prop_hub_diam);
            float.TryParse(area_ctl.Text, out _ship.blade_area_ratio);
            float.TryParse(pitch_ctl.Text, out _ship.pitch_ratio);

            // The check runs after every field has been copied, so the ship already holds the
            // edited values when the dialog is kept open here.
            if(_ship.mmsi == 0)
            {
                errorProvider1.SetError(mmsi_ctl, HiddenStrings.EFDCStrings.Get(-1445686252 ^ -1445901590));
                tabControl1.SelectedTab = tabPage1;
                mmsi_ctl.Focus();
                // Setting None cancels the close that the OK button would cause. The user stays on
                // the first tab with the MMSI box focused and flagged.
                this.DialogResult = DialogResult.None;
                return;
            }
            else
            {
                // An empty message removes the error icon left by an earlier rejected attempt.
                errorProvider1.SetError(mmsi_ctl, "");
            }
            
        }

        private void LoadShip()
        {
            if (_ship == null)
                return;

            // The track count is shown twice: on the first tab and on the track tab.
            int track_num = _ship.Tracks.Count;
            active_ctl.Checked = _ship.active_flag > 0 ? true : false;
            mmsi_ctl.Text = _ship.mmsi.ToString();
            imo_ctl.Text = _ship.IMO.ToString();
            uscg_ctl.Text = _ship.USCG.ToString();
            name_ctl.Text = _ship.name.ToString();
            // A null or empty call sign leaves the box with the text set by InitializeComponent.
            // The other string fields are read without this check.
            if (!string.IsNullOrEmpty(_ship.call_sign))
                callsign_ctl.Text = _ship.call_sign.ToString();
            type_ctl.Text = _ship.type.ToString();
            loa_ctl.Text = _ship.length.ToString();
            beam_ctl.Text = _ship.beam.ToString();
            hull_depth_ctl.Text = _ship.hull_depth.ToString();
            gross_ctl.Text = _ship.gross_tonnage.ToString();
            net_ctl.Text = _ship.net_tonnage.ToString();
            max_rps_ctl.Text = _ship.max_rps.ToString();
            max_power_ctl.Text = _ship.max_power.ToString();
            draft_ctl.Text = _ship.max_draft.ToString();
            min_draft_ctl.Text = _ship.min_draft.ToString();
            ais_ctl.Text = _ship.ais_to_stern.ToString();
            offset_ctl.Text = _ship.dist_from_stern.ToString();
            freq_ctl.Text = _ship.freq_out.ToString();
            track_length_ctl.Text = track_num.ToString();
            spacing_ctl.Text = _ship.dist_between_props.ToString();
            prop_offset_ctl.Text = _ship.prop_offset.ToString();
            no_prop_ctl.Text = _ship.num_props.ToString();
            blades_ctl.Text = _ship.num_blades.ToString();
            ducted_ctl.Text = _ship.ducted.ToString();
            thrust_ctl.Text = _ship.thrust_coeff.ToString();
            prop_dia_ctl.Text = _ship.prop_diam.ToString();
            hub_dia_ctl.Text = _ship.prop_hub_diam.ToString();
            area_ctl.Text = _ship.blade_area_ratio.ToString();
            pitch_ctl.Text = _ship.pitch_ratio.ToString();
            

            #region init track info
            num_tracks_ctl.Text = track_num.ToString();
            // With no tracks, the selector keeps its default range and no statistics are computed,
            // so the track tab keeps its designer text.
            if (track_num > 0)
            {
                // Value is set to 1 while the default range still allows it. Moving from the
                // default 0 raises ValueChanged, which fills the track tab for track 1. Maximum
                // and Minimum then limit the selector to 1..track_num, for example 1..3 for three
                // tracks.
                track_ctl.Value = 1;
                track_ctl.Maximum = track_num;
                track_ctl.Minimum = 1;
            }
            #endregion
        }

        private void track_ctl_ValueChanged(object sender, EventArgs e)
        {
            // Returns without touching the track tab when there is no ship or no track, so the
            // fields keep their previous text.
            if (_ship == null || _ship.Tracks == null || _ship.Tracks.Count == 0)
                return;

            int cur_track = (int)(track_ctl.Value);

            // The selector is 1-based and the list is 0-based, so selector value 1 reads
            // Tracks[0].
            if (cur_track > 0 && cur_track <= _ship.Tracks.Count)
            {
                double _dt, _dd;
                // The maxima start at 0, so a track with a single point has no consecutive pair
                // and reports 0 for both.
                double max_d = 0;
                double max_dt = 0;

                ShipTrack track = _ship.Tracks[cur_track - 1];
                int num_points = track.track.Count;
                int num_invalid = 0;
                int num_missing = 0;

                if (num_points > 0)
                {
                    for (int i = 0; i < num_points; i++)
                    {
                        // Only neighbouring pairs (i, i+1) are measured, so the last point has no
                        // pair here. It is still checked below for the invalid and missing flags.
                        if (i < num_points - 1)
                        {
                            // The time gap between neighbours is multiplied by 24; a gap of 0.5 in
                            // t gives 12. A point earlier in time than the one before it gives a
                            // negative gap, which never raises max_dt above 0.
                            _dt = 24 * (track.track[i + 1].t - track.track[i].t);
                            double dx = track.track[i + 1].x - track.track[i].x;
                            double dy = track.track[i + 1].y - track.track[i].y;
                            // Straight-line distance in the x-y plane: from (0,0) to (3,4) gives
                            // 5.
                            _dd = Math.Sqrt(dx * dx + dy * dy);

                            if (max_dt < _dt)
                                max_dt = _dt;
                            if (max_d < _dd)
                                max_d = _dd;
                        }

                        // A point that is both invalid and missing is counted in both totals.
                        if (track.track[i].IsInvalid())
                            num_invalid++;
                        if (track.track[i].IsMissing())
                            num_missing++;
                    }

                    // Start and end come from the first and last points in list order, not from
                    // the smallest and largest t.
                    track_start_ctl.Text = track.track[0].t.ToString(HiddenStrings.EFDCStrings.Get(-979539361 << 4 ^ 1507031682));
                    track_end_ctl.Text = track.track[num_points - 1].t.ToString(HiddenStrings.EFDCStrings.Get(1424425023 ^ 1424154445));
                }
                else
                {
                    // An empty track clears both times, while the maxima below still show their
                    // starting 0.
                    track_start_ctl.Text = "";
                    track_end_ctl.Text = "";
                }
                track_maxDt_ctl.Text = max_dt.ToString(HiddenStrings.EFDCStrings.Get(-324982385 ^ -324733195));
                track_maxDr_ctl.Text = max_d.ToString(HiddenStrings.EFDCStrings.Get(-1130842100 >> 6 ^ -17366596));
                num_points_ctl.Text = num_points.ToString();
                num_invalid_ctl.Text = num_invalid.ToString();
                num_missing_ctl.Text = num_missing.ToString();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // The container holds the ErrorProvider created with it. The child controls
                    // are disposed through the base Form.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShipTrack));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblOffset = new System.Windows.Forms.Label();
            this.offset_ctl = new System.Windows.Forms.TextBox();
            this.lblMaxRps = new System.Windows.Forms.Label();
            this.max_rps_ctl = new System.Windows.Forms.TextBox();
            this.active_ctl = new System.Windows.Forms.CheckBox();
            this.lblMaxPower = new System.Windows.Forms.Label();
            this.lblFreq = new System.Windows.Forms.Label();
            this.lblAis = new System.Windows.Forms.Label();
            this.lblTrackCount = new System.Windows.Forms.Label();
            this.lblNet = new System.Windows.Forms.Label();
            this.lblGross = new System.Windows.Forms.Label();
            this.lblLength = new System.Windows.Forms.Label();
            this.lblHullDepth = new System.Windows.Forms.Label();
            this.lblCallSign = new System.Windows.Forms.Label();
            this.lblMinDraft = new System.Windows.Forms.Label();
            this.lblYear = new System.Windows.Forms.Label();
            this.lblBeam = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblMaxDraft = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.lblUscg = new System.Windows.Forms.Label();
            this.lblImo = new System.Windows.Forms.Label();
            this.lblMmsi = new System.Windows.Forms.Label();
            this.freq_ctl = new System.Windows.Forms.TextBox();
            this.max_power_ctl = new System.Windows.Forms.TextBox();
            this.ais_ctl = new System.Windows.Forms.TextBox();
            this.track_length_ctl = new System.Windows.Forms.TextBox();
            this.net_ctl = new System.Windows.Forms.TextBox();
            this.gross_ctl = new System.Windows.Forms.TextBox();
            this.loa_ctl = new System.Windows.Forms.TextBox();
            this.hull_depth_ctl = new System.Windows.Forms.TextBox();
            this.callsign_ctl = new System.Windows.Forms.TextBox();
            this.min_draft_ctl = new System.Windows.Forms.TextBox();
            this.year_ctl = new System.Windows.Forms.TextBox();
            this.beam_ctl = new System.Windows.Forms.TextBox();
            this.draft_ctl = new System.Windows.Forms.TextBox();
            this.name_ctl = new System.Windows.Forms.TextBox();
            this.type_ctl = new System.Windows.Forms.TextBox();
            this.uscg_ctl = new System.Windows.Forms.TextBox();
            this.imo_ctl = new System.Windows.Forms.TextBox();
            this.mmsi_ctl = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.no_prop_ctl = new System.Windows.Forms.TextBox();
            this.prop_offset_ctl = new System.Windows.Forms.TextBox();
            this.spacing_ctl = new System.Windows.Forms.TextBox();
            this.lblBlades = new System.Windows.Forms.Label();
            this.lblHubDia = new System.Windows.Forms.Label();
            this.lblSpacing = new System.Windows.Forms.Label();
            this.hub_dia_ctl = new System.Windows.Forms.TextBox();
            this.blades_ctl = new System.Windows.Forms.TextBox();
            this.lblPropOffset = new System.Windows.Forms.Label();
            this.lblPropDia = new System.Windows.Forms.Label();
            this.lblDucted = new System.Windows.Forms.Label();
            this.lblPitch = new System.Windows.Forms.Label();
            this.lblThrust = new System.Windows.Forms.Label();
            this.lblNumProps = new System.Windows.Forms.Label();
            this.lblArea = new System.Windows.Forms.Label();
            this.prop_dia_ctl = new System.Windows.Forms.TextBox();
            this.thrust_ctl = new System.Windows.Forms.TextBox();
            this.ducted_ctl = new System.Windows.Forms.TextBox();
            this.pitch_ctl = new System.Windows.Forms.TextBox();
            this.area_ctl = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.track_ctl = new System.Windows.Forms.NumericUpDown();
            this.num_tracks_ctl = new System.Windows.Forms.TextBox();
            this.num_invalid_ctl = new System.Windows.Forms.TextBox();
            this.num_missing_ctl = new System.Windows.Forms.TextBox();
            this.track_maxDr_ctl = new System.Windows.Forms.TextBox();
            this.track_maxDt_ctl = new System.Windows.Forms.TextBox();
            this.lblTrack = new System.Windows.Forms.Label();
            this.lblTrackStart = new System.Windows.Forms.Label();
            this.lblTrackEnd = new System.Windows.Forms.Label();
            this.track_end_ctl = new System.Windows.Forms.TextBox();
            this.lblInvalid = new System.Windows.Forms.Label();
            this.num_points_ctl = new System.Windows.Forms.TextBox();
            this.lblMissing = new System.Windows.Forms.Label();
            this.lblNumPoints = new System.Windows.Forms.Label();
            this.lblMaxDr = new System.Windows.Forms.Label();
            this.lblNumTracks = new System.Windows.Forms.Label();
            this.lblMaxDt = new System.Windows.Forms.Label();
            this.track_start_ctl = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.track_ctl)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(285, 323);
            this.btnOk.Name = HiddenStrings.EFDCStrings.Get(1451493529 ^ 1451495385);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 27;
            this.btnOk.Text = HiddenStrings.EFDCStrings.Get(~-1814783058 ^ 1814782599);
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(373, 323);
            this.btnCancel.Name = HiddenStrings.EFDCStrings.Get(844220550 ^ 844222408);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = HiddenStrings.EFDCStrings.Get(~129881141 ^ -129880692);
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(11, 9);
            this.tabControl1.Name = HiddenStrings.EFDCStrings.Get(1947294410 ^ -1481966143 ^ -742492023);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(521, 308);
            this.tabControl1.TabIndex = 29;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = HiddenStrings.EFDCStrings.Get(-1810818877 ^ -1810577569);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(513, 282);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(272509495)) ^ -272364935);
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblOffset);
            this.groupBox1.Controls.Add(this.offset_ctl);
            this.groupBox1.Controls.Add(this.lblMaxRps);
            this.groupBox1.Controls.Add(this.max_rps_ctl);
            this.groupBox1.Controls.Add(this.active_ctl);
            this.groupBox1.Controls.Add(this.lblMaxPower);
            this.groupBox1.Controls.Add(this.lblFreq);
            this.groupBox1.Controls.Add(this.lblAis);
            this.groupBox1.Controls.Add(this.lblTrackCount);
            this.groupBox1.Controls.Add(this.lblNet);
            this.groupBox1.Controls.Add(this.lblGross);
            this.groupBox1.Controls.Add(this.lblLength);
            this.groupBox1.Controls.Add(this.lblHullDepth);
            this.groupBox1.Controls.Add(this.lblCallSign);
            this.groupBox1.Controls.Add(this.lblMinDraft);
            this.groupBox1.Controls.Add(this.lblYear);
            this.groupBox1.Controls.Add(this.lblBeam);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.lblMaxDraft);
            this.groupBox1.Controls.Add(this.lblType);
            this.groupBox1.Controls.Add(this.lblUscg);
            this.groupBox1.Controls.Add(this.lblImo);
            this.groupBox1.Controls.Add(this.lblMmsi);
            this.groupBox1.Controls.Add(this.freq_ctl);
            this.groupBox1.Controls.Add(this.max_power_ctl);
            this.groupBox1.Controls.Add(this.ais_ctl);
            this.groupBox1.Controls.Add(this.track_length_ctl);
            this.groupBox1.Controls.Add(this.net_ctl);
            this.groupBox1.Controls.Add(this.gross_ctl);
            this.groupBox1.Controls.Add(this.loa_ctl);
            this.groupBox1.Controls.Add(this.hull_depth_ctl);
            this.groupBox1.Controls.Add(this.callsign_ctl);
            this.groupBox1.Controls.Add(this.min_draft_ctl);
            this.groupBox1.Controls.Add(this.year_ctl);
            this.groupBox1.Controls.Add(this.beam_ctl);
            this.groupBox1.Controls.Add(this.draft_ctl);
            this.groupBox1.Controls.Add(this.name_ctl);
            this.groupBox1.Controls.Add(this.type_ctl);
            this.groupBox1.Controls.Add(this.uscg_ctl);
            this.groupBox1.Controls.Add(this.imo_ctl);
            this.groupBox1.Controls.Add(this.mmsi_ctl);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = HiddenStrings.EFDCStrings.Get(1493908599 ^ 392485439 ^ 1315948256);
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(507, 276);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = HiddenStrings.EFDCStrings.Get(527848753 ^ 527665911);
            // 
            // lblOffset
            // 
            this.lblOffset.Location = new System.Drawing.Point(276, 131);
            this.lblOffset.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOffset.Name = HiddenStrings.EFDCStrings.Get(-124136686 ^ -123990794);
            this.lblOffset.Size = new System.Drawing.Size(137, 20);
            this.lblOffset.TabIndex = 21;
            this.lblOffset.Text = HiddenStrings.EFDCStrings.Get(-715007528 ^ -714865106);
            this.lblOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // offset_ctl
            // 
            this.offset_ctl.Location = new System.Drawing.Point(416, 131);
            this.offset_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.offset_ctl.Name = HiddenStrings.EFDCStrings.Get(unchecked(-(-259312068)) ^ 259074540);
            this.offset_ctl.Size = new System.Drawing.Size(84, 20);
            this.offset_ctl.TabIndex = 22;
            this.offset_ctl.Text = HiddenStrings.EFDCStrings.Get(968233399 ^ 968022161);
            // 
            // lblMaxRps
            // 
            this.lblMaxRps.Location = new System.Drawing.Point(261, 223);
            this.lblMaxRps.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMaxRps.Name = HiddenStrings.EFDCStrings.Get(2131573345 ^ -1795189775 ^ -336115236);
            this.lblMaxRps.Size = new System.Drawing.Size(152, 20);
            this.lblMaxRps.TabIndex = 19;
            this.lblMaxRps.Text = HiddenStrings.EFDCStrings.Get(unchecked(1525325642 - -914271059) ^ -1855149373);
            this.lblMaxRps.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // max_rps_ctl
            // 
            this.max_rps_ctl.Location = new System.Drawing.Point(416, 223);
            this.max_rps_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.max_rps_ctl.Name = HiddenStrings.EFDCStrings.Get(91990982 ^ 92162902);
            this.max_rps_ctl.Size = new System.Drawing.Size(84, 20);
            this.max_rps_ctl.TabIndex = 20;
            this.max_rps_ctl.Text = HiddenStrings.EFDCStrings.Get(-1904949066 ^ 1251708884 ^ -991195580);
            // 
            // active_ctl
            // 
            this.active_ctl.Location = new System.Drawing.Point(416, 18);
            this.active_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.active_ctl.Name = HiddenStrings.EFDCStrings.Get(-1750658569 ^ 627969585 ^ -1295188110);
            this.active_ctl.Size = new System.Drawing.Size(60, 17);
            this.active_ctl.TabIndex = 18;
            this.active_ctl.Text = HiddenStrings.EFDCStrings.Get(-1810818877 ^ -1810610755);
            this.active_ctl.UseVisualStyleBackColor = true;
            // 
            // lblMaxPower
            // 
            this.lblMaxPower.Location = new System.Drawing.Point(267, 200);
            this.lblMaxPower.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMaxPower.Name = HiddenStrings.EFDCStrings.Get(429474004 ^ 429694992);
            this.lblMaxPower.Size = new System.Drawing.Size(146, 20);
            this.lblMaxPower.TabIndex = 2;
            this.lblMaxPower.Text = HiddenStrings.EFDCStrings.Get(946153512 << 5 ^ 211871190);
            this.lblMaxPower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFreq
            // 
            this.lblFreq.Location = new System.Drawing.Point(261, 247);
            this.lblFreq.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFreq.Name = HiddenStrings.EFDCStrings.Get(-1810818877 ^ -1810564665);
            this.lblFreq.Size = new System.Drawing.Size(152, 20);
            this.lblFreq.TabIndex = 2;
            this.lblFreq.Text = HiddenStrings.EFDCStrings.Get(unchecked(1189073019 + 299803130) ^ 1488687971);
            this.lblFreq.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAis
            // 
            this.lblAis.Location = new System.Drawing.Point(257, 108);
            this.lblAis.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAis.Name = HiddenStrings.EFDCStrings.Get(-649676458 >> 6 ^ -10421329);
            this.lblAis.Size = new System.Drawing.Size(156, 20);
            this.lblAis.TabIndex = 2;
            this.lblAis.Text = HiddenStrings.EFDCStrings.Get(-942801692 << 5 ^ -105218596);
            this.lblAis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTrackCount
            // 
            this.lblTrackCount.Location = new System.Drawing.Point(1, 247);
            this.lblTrackCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTrackCount.Name = HiddenStrings.EFDCStrings.Get(1381170779 ^ 1381441481);
            this.lblTrackCount.Size = new System.Drawing.Size(132, 20);
            this.lblTrackCount.TabIndex = 2;
            this.lblTrackCount.Text = HiddenStrings.EFDCStrings.Get(-1662198512 ^ -1662436172);
            this.lblTrackCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNet
            // 
            this.lblNet.Location = new System.Drawing.Point(286, 177);
            this.lblNet.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNet.Name = HiddenStrings.EFDCStrings.Get(unchecked(-(-1951455934)) ^ 1951742836);
            this.lblNet.Size = new System.Drawing.Size(127, 20);
            this.lblNet.TabIndex = 2;
            this.lblNet.Text = HiddenStrings.EFDCStrings.Get(1095179205 >> 2 ^ 273950509);
            this.lblNet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGross
            // 
            this.lblGross.Location = new System.Drawing.Point(276, 154);
            this.lblGross.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblGross.Name = HiddenStrings.EFDCStrings.Get(91990982 ^ 92162500);
            this.lblGross.Size = new System.Drawing.Size(137, 20);
            this.lblGross.TabIndex = 2;
            this.lblGross.Text = HiddenStrings.EFDCStrings.Get(841039941 ^ 841261649);
            this.lblGross.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLength
            // 
            this.lblLength.Location = new System.Drawing.Point(44, 177);
            this.lblLength.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLength.Name = HiddenStrings.EFDCStrings.Get(1258307930 ^ 1258660708);
            this.lblLength.Size = new System.Drawing.Size(89, 20);
            this.lblLength.TabIndex = 2;
            this.lblLength.Text = HiddenStrings.EFDCStrings.Get(1496166135 ^ 1495824439);
            this.lblLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHullDepth
            // 
            this.lblHullDepth.Location = new System.Drawing.Point(27, 223);
            this.lblHullDepth.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHullDepth.Name = HiddenStrings.EFDCStrings.Get(unchecked(-(621508173)) ^ -621712413);
            this.lblHullDepth.Size = new System.Drawing.Size(106, 20);
            this.lblHullDepth.TabIndex = 2;
            this.lblHullDepth.Text = HiddenStrings.EFDCStrings.Get(unchecked(1846382877 - -1512613015) ^ -936126506);
            this.lblHullDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCallSign
            // 
            this.lblCallSign.Location = new System.Drawing.Point(53, 131);
            this.lblCallSign.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCallSign.Name = HiddenStrings.EFDCStrings.Get(703875731 ^ 703713197);
            this.lblCallSign.Size = new System.Drawing.Size(80, 20);
            this.lblCallSign.TabIndex = 2;
            this.lblCallSign.Text = HiddenStrings.EFDCStrings.Get(993408909 ^ 993252617);
            this.lblCallSign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMinDraft
            // 
            this.lblMinDraft.Location = new System.Drawing.Point(311, 85);
            this.lblMinDraft.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMinDraft.Name = HiddenStrings.EFDCStrings.Get(-1657897911 ^ -1658085675);
            this.lblMinDraft.Size = new System.Drawing.Size(102, 20);
            this.lblMinDraft.TabIndex = 2;
            this.lblMinDraft.Text = HiddenStrings.EFDCStrings.Get(unchecked(-1330938153 + -1782524272) ^ 1181333449);
            this.lblMinDraft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblYear
            // 
            this.lblYear.Location = new System.Drawing.Point(49, 154);
            this.lblYear.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblYear.Name = HiddenStrings.EFDCStrings.Get(778933192 ^ 778596632);
            this.lblYear.Size = new System.Drawing.Size(84, 20);
            this.lblYear.TabIndex = 2;
            this.lblYear.Text = HiddenStrings.EFDCStrings.Get(968233399 ^ 968094549);
            this.lblYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBeam
            // 
            this.lblBeam.Location = new System.Drawing.Point(40, 200);
            this.lblBeam.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBeam.Name = HiddenStrings.EFDCStrings.Get(-1565907339 ^ -1565539191);
            this.lblBeam.Size = new System.Drawing.Size(93, 20);
            this.lblBeam.TabIndex = 2;
            this.lblBeam.Text = HiddenStrings.EFDCStrings.Get(1984545335 << 4 ^ 1687797886);
            this.lblBeam.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(42, 39);
            this.lblName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblName.Name = HiddenStrings.EFDCStrings.Get(140242155 ^ 140405217);
            this.lblName.Size = new System.Drawing.Size(91, 20);
            this.lblName.TabIndex = 2;
            this.lblName.Text = HiddenStrings.EFDCStrings.Get(-1717593296 ^ 1486974028 ^ -1053092778);
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaxDraft
            // 
            this.lblMaxDraft.Location = new System.Drawing.Point(308, 62);
            this.lblMaxDraft.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMaxDraft.Name = HiddenStrings.EFDCStrings.Get(unchecked(-814769718 + 260628345) ^ -553805311);
            this.lblMaxDraft.Size = new System.Drawing.Size(105, 20);
            this.lblMaxDraft.TabIndex = 2;
            this.lblMaxDraft.Text = HiddenStrings.EFDCStrings.Get(unchecked(-495487485 - 1565321629) ^ -2060488910);
            this.lblMaxDraft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(36, 62);
            this.lblType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblType.Name = HiddenStrings.EFDCStrings.Get(unchecked(-495487485 - 1565321629) ^ -2060514820);
            this.lblType.Size = new System.Drawing.Size(97, 20);
            this.lblType.TabIndex = 2;
            this.lblType.Text = HiddenStrings.EFDCStrings.Get(-1657897911 ^ -1658085569);
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUscg
            // 
            this.lblUscg.Location = new System.Drawing.Point(36, 108);
            this.lblUscg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUscg.Name = HiddenStrings.EFDCStrings.Get(unchecked(1525325642 - -914271059) ^ -1855140281);
            this.lblUscg.Size = new System.Drawing.Size(97, 20);
            this.lblUscg.TabIndex = 2;
            this.lblUscg.Text = HiddenStrings.EFDCStrings.Get(785308945 >> 5 ^ 24352122);
            this.lblUscg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblImo
            // 
            this.lblImo.Location = new System.Drawing.Point(74, 85);
            this.lblImo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblImo.Name = HiddenStrings.EFDCStrings.Get(-973872551 >> 3 ^ -121917721);
            this.lblImo.Size = new System.Drawing.Size(59, 20);
            this.lblImo.TabIndex = 2;
            this.lblImo.Text = HiddenStrings.EFDCStrings.Get(-999926740 ^ -1000097914);
            this.lblImo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMmsi
            // 
            this.lblMmsi.Location = new System.Drawing.Point(38, 16);
            this.lblMmsi.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMmsi.Name = HiddenStrings.EFDCStrings.Get(unchecked(669550058 - -2125352678) ^ -1500294648);
            this.lblMmsi.Size = new System.Drawing.Size(95, 20);
            this.lblMmsi.TabIndex = 2;
            this.lblMmsi.Text = HiddenStrings.EFDCStrings.Get(116573156 ^ 116858962);
            this.lblMmsi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // freq_ctl
            // 
            this.freq_ctl.Location = new System.Drawing.Point(416, 247);
            this.freq_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.freq_ctl.Name = HiddenStrings.EFDCStrings.Get(-1750658569 ^ 627969585 ^ -1295188984);
            this.freq_ctl.Size = new System.Drawing.Size(84, 20);
            this.freq_ctl.TabIndex = 3;
            this.freq_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(272509495)) ^ -272294673);
            // 
            // max_power_ctl
            // 
            this.max_power_ctl.Location = new System.Drawing.Point(416, 200);
            this.max_power_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.max_power_ctl.Name = HiddenStrings.EFDCStrings.Get(-979539361 << 4 ^ 1507018262);
            this.max_power_ctl.Size = new System.Drawing.Size(84, 20);
            this.max_power_ctl.TabIndex = 3;
            this.max_power_ctl.Text = HiddenStrings.EFDCStrings.Get(116573156 ^ 116787906);
            // 
            // ais_ctl
            // 
            this.ais_ctl.Location = new System.Drawing.Point(416, 108);
            this.ais_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.ais_ctl.Name = HiddenStrings.EFDCStrings.Get(unchecked(-(142190750)) ^ -142363800);
            this.ais_ctl.Size = new System.Drawing.Size(84, 20);
            this.ais_ctl.TabIndex = 3;
            this.ais_ctl.Text = HiddenStrings.EFDCStrings.Get(-942801692 << 5 ^ -105163354);
            // 
            // track_length_ctl
            // 
            this.track_length_ctl.Location = new System.Drawing.Point(136, 247);
            this.track_length_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.track_length_ctl.Name = HiddenStrings.EFDCStrings.Get(unchecked(1525325642 - -914271059) ^ -1855148409);
            this.track_length_ctl.ReadOnly = true;
            this.track_length_ctl.Size = new System.Drawing.Size(84, 20);
            this.track_length_ctl.TabIndex = 3;
            this.track_length_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(36108237)) ^ -35798763);
            // 
            // net_ctl
            // 
            this.net_ctl.Location = new System.Drawing.Point(416, 177);
            this.net_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.net_ctl.Name = HiddenStrings.EFDCStrings.Get(91990982 ^ 92164086);
            this.net_ctl.Size = new System.Drawing.Size(84, 20);
            this.net_ctl.TabIndex = 3;
            this.net_ctl.Text = HiddenStrings.EFDCStrings.Get(~-1144502855 ^ 1144222560);
            // 
            // gross_ctl
            // 
            this.gross_ctl.Location = new System.Drawing.Point(416, 154);
            this.gross_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.gross_ctl.Name = HiddenStrings.EFDCStrings.Get(279283912 ^ 278949000);
            this.gross_ctl.Size = new System.Drawing.Size(84, 20);
            this.gross_ctl.TabIndex = 3;
            this.gross_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(-1142169957)) ^ 1141958723);
            // 
            // loa_ctl
            // 
            this.loa_ctl.Location = new System.Drawing.Point(136, 177);
            this.loa_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.loa_ctl.Name = HiddenStrings.EFDCStrings.Get(unchecked(-(-1142169957)) ^ 1142015281);
            this.loa_ctl.Size = new System.Drawing.Size(84, 20);
            this.loa_ctl.TabIndex = 3;
            this.loa_ctl.Text = HiddenStrings.EFDCStrings.Get(91990982 ^ 92234464);
            // 
            // hull_depth_ctl
            // 
            this.hull_depth_ctl.Location = new System.Drawing.Point(136, 223);
            this.hull_depth_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.hull_depth_ctl.Name = HiddenStrings.EFDCStrings.Get(91990982 ^ 92176270);
            this.hull_depth_ctl.Size = new System.Drawing.Size(84, 20);
            this.hull_depth_ctl.TabIndex = 3;
            this.hull_depth_ctl.Text = HiddenStrings.EFDCStrings.Get(-1750658569 ^ 627969585 ^ -1295132960);
            // 
            // callsign_ctl
            // 
            this.callsign_ctl.Location = new System.Drawing.Point(136, 131);
            this.callsign_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.callsign_ctl.Name = HiddenStrings.EFDCStrings.Get(1162144935 ^ 1161889987);
            this.callsign_ctl.Size = new System.Drawing.Size(84, 20);
            this.callsign_ctl.TabIndex = 3;
            // 
            // min_draft_ctl
            // 
            this.min_draft_ctl.Location = new System.Drawing.Point(416, 85);
            this.min_draft_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.min_draft_ctl.Name = HiddenStrings.EFDCStrings.Get(-276598196 >> 3 ^ -34239945);
            this.min_draft_ctl.Size = new System.Drawing.Size(84, 20);
            this.min_draft_ctl.TabIndex = 3;
            this.min_draft_ctl.Text = HiddenStrings.EFDCStrings.Get(-324982385 ^ -324673367);
            // 
            // year_ctl
            // 
            this.year_ctl.Location = new System.Drawing.Point(136, 154);
            this.year_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.year_ctl.Name = HiddenStrings.EFDCStrings.Get(~1424388848 ^ -1424201325);
            this.year_ctl.Size = new System.Drawing.Size(84, 20);
            this.year_ctl.TabIndex = 3;
            // 
            // beam_ctl
            // 
            this.beam_ctl.Location = new System.Drawing.Point(136, 200);
            this.beam_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.beam_ctl.Name = HiddenStrings.EFDCStrings.Get(~-1546326241 ^ 1546581080);
            this.beam_ctl.Size = new System.Drawing.Size(84, 20);
            this.beam_ctl.TabIndex = 3;
            this.beam_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(1189073019 + 299803130) ^ 1488632659);
            // 
            // draft_ctl
            // 
            this.draft_ctl.Location = new System.Drawing.Point(416, 62);
            this.draft_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.draft_ctl.Name = HiddenStrings.EFDCStrings.Get(-324982385 ^ -324743841);
            this.draft_ctl.Size = new System.Drawing.Size(84, 20);
            this.draft_ctl.TabIndex = 3;
            this.draft_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(-259312068)) ^ 258998498);
            // 
            // name_ctl
            // 
            this.name_ctl.Location = new System.Drawing.Point(136, 39);
            this.name_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.name_ctl.Name = HiddenStrings.EFDCStrings.Get(995032106 ^ 995024602);
            this.name_ctl.Size = new System.Drawing.Size(135, 20);
            this.name_ctl.TabIndex = 3;
            // 
            // type_ctl
            // 
            this.type_ctl.Location = new System.Drawing.Point(136, 62);
            this.type_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.type_ctl.Name = HiddenStrings.EFDCStrings.Get(unchecked(313918051 + 1404598871) ^ 1718327380);
            this.type_ctl.Size = new System.Drawing.Size(84, 20);
            this.type_ctl.TabIndex = 3;
            // 
            // uscg_ctl
            // 
            this.uscg_ctl.Location = new System.Drawing.Point(136, 108);
            this.uscg_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.uscg_ctl.Name = HiddenStrings.EFDCStrings.Get(unchecked(926649025 + -1612466031) ^ -686119342);
            this.uscg_ctl.Size = new System.Drawing.Size(84, 20);
            this.uscg_ctl.TabIndex = 3;
            // 
            // imo_ctl
            // 
            this.imo_ctl.Location = new System.Drawing.Point(136, 85);
            this.imo_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.imo_ctl.Name = HiddenStrings.EFDCStrings.Get(-1750658569 ^ 627969585 ^ -1295189292);
            this.imo_ctl.Size = new System.Drawing.Size(84, 20);
            this.imo_ctl.TabIndex = 3;
            // 
            // mmsi_ctl
            // 
            this.mmsi_ctl.Location = new System.Drawing.Point(136, 16);
            this.mmsi_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.mmsi_ctl.Name = HiddenStrings.EFDCStrings.Get(-1657897911 ^ -1658087061);
            this.mmsi_ctl.Size = new System.Drawing.Size(135, 20);
            this.mmsi_ctl.TabIndex = 3;
            this.mmsi_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(450626056)) ^ -450415394);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = HiddenStrings.EFDCStrings.Get(unchecked(-(-802676743)) ^ 802293043);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(513, 282);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = HiddenStrings.EFDCStrings.Get(-996008377 ^ -995624177);
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.no_prop_ctl);
            this.groupBox2.Controls.Add(this.prop_offset_ctl);
            this.groupBox2.Controls.Add(this.spacing_ctl);
            this.groupBox2.Controls.Add(this.lblBlades);
            this.groupBox2.Controls.Add(this.lblHubDia);
            this.groupBox2.Controls.Add(this.lblSpacing);
            this.groupBox2.Controls.Add(this.hub_dia_ctl);
            this.groupBox2.Controls.Add(this.blades_ctl);
            this.groupBox2.Controls.Add(this.lblPropOffset);
            this.groupBox2.Controls.Add(this.lblPropDia);
            this.groupBox2.Controls.Add(this.lblDucted);
            this.groupBox2.Controls.Add(this.lblPitch);
            this.groupBox2.Controls.Add(this.lblThrust);
            this.groupBox2.Controls.Add(this.lblNumProps);
            this.groupBox2.Controls.Add(this.lblArea);
            this.groupBox2.Controls.Add(this.prop_dia_ctl);
            this.groupBox2.Controls.Add(this.thrust_ctl);
            this.groupBox2.Controls.Add(this.ducted_ctl);
            this.groupBox2.Controls.Add(this.pitch_ctl);
            this.groupBox2.Controls.Add(this.area_ctl);
            this.groupBox2.Location = new System.Drawing.Point(5, 6);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = HiddenStrings.EFDCStrings.Get(1095179205 >> 2 ^ 273949593);
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(419, 261);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = HiddenStrings.EFDCStrings.Get(-1077998522 ^ -1078275200);
            // 
            // no_prop_ctl
            // 
            this.no_prop_ctl.Location = new System.Drawing.Point(310, 16);
            this.no_prop_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.no_prop_ctl.Name = HiddenStrings.EFDCStrings.Get(1396931732 ^ 1397135850);
            this.no_prop_ctl.Size = new System.Drawing.Size(84, 20);
            this.no_prop_ctl.TabIndex = 12;
            this.no_prop_ctl.Text = HiddenStrings.EFDCStrings.Get(841039941 ^ 841320803);
            // 
            // prop_offset_ctl
            // 
            this.prop_offset_ctl.Location = new System.Drawing.Point(310, 131);
            this.prop_offset_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.prop_offset_ctl.Name = HiddenStrings.EFDCStrings.Get(unchecked(-(1700524139)) ^ -1700664819);
            this.prop_offset_ctl.Size = new System.Drawing.Size(84, 20);
            this.prop_offset_ctl.TabIndex = 14;
            this.prop_offset_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(1525325642 - -914271059) ^ -1855093829);
            // 
            // spacing_ctl
            // 
            this.spacing_ctl.Location = new System.Drawing.Point(310, 108);
            this.spacing_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.spacing_ctl.Name = HiddenStrings.EFDCStrings.Get(429474004 ^ 429696354);
            this.spacing_ctl.Size = new System.Drawing.Size(84, 20);
            this.spacing_ctl.TabIndex = 13;
            this.spacing_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(-259312068)) ^ 258998498);
            // 
            // lblBlades
            // 
            this.lblBlades.Location = new System.Drawing.Point(46, 40);
            this.lblBlades.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblBlades.Name = HiddenStrings.EFDCStrings.Get(1260025738 ^ 1260360298);
            this.lblBlades.Size = new System.Drawing.Size(260, 20);
            this.lblBlades.TabIndex = 11;
            this.lblBlades.Text = HiddenStrings.EFDCStrings.Get(-1592106431 ^ -1591769165);
            this.lblBlades.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHubDia
            // 
            this.lblHubDia.Location = new System.Drawing.Point(48, 86);
            this.lblHubDia.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHubDia.Name = HiddenStrings.EFDCStrings.Get(-1077998522 ^ -1078269334);
            this.lblHubDia.Size = new System.Drawing.Size(258, 20);
            this.lblHubDia.TabIndex = 8;
            this.lblHubDia.Text = HiddenStrings.EFDCStrings.Get(unchecked(1004306901 + -166119206) ^ 837835921);
            this.lblHubDia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSpacing
            // 
            this.lblSpacing.Location = new System.Drawing.Point(21, 109);
            this.lblSpacing.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSpacing.Name = HiddenStrings.EFDCStrings.Get(1396931732 ^ 1397136108);
            this.lblSpacing.Size = new System.Drawing.Size(285, 20);
            this.lblSpacing.TabIndex = 4;
            this.lblSpacing.Text = HiddenStrings.EFDCStrings.Get(unchecked(-1343176046 - -232924495) ^ -1109982869);
            this.lblSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hub_dia_ctl
            // 
            this.hub_dia_ctl.Location = new System.Drawing.Point(310, 85);
            this.hub_dia_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.hub_dia_ctl.Name = HiddenStrings.EFDCStrings.Get(unchecked(-602619929 + -708005354) ^ -1310419149);
            this.hub_dia_ctl.Size = new System.Drawing.Size(84, 20);
            this.hub_dia_ctl.TabIndex = 16;
            this.hub_dia_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(272509495)) ^ -272294673);
            // 
            // blades_ctl
            // 
            this.blades_ctl.Location = new System.Drawing.Point(310, 39);
            this.blades_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.blades_ctl.Name = HiddenStrings.EFDCStrings.Get(368546410 >> 2 ^ 91751028);
            this.blades_ctl.Size = new System.Drawing.Size(84, 20);
            this.blades_ctl.TabIndex = 19;
            this.blades_ctl.Text = HiddenStrings.EFDCStrings.Get(1812863419 ^ 802984910 ^ 1138115411);
            // 
            // lblPropOffset
            // 
            this.lblPropOffset.Location = new System.Drawing.Point(26, 132);
            this.lblPropOffset.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPropOffset.Name = HiddenStrings.EFDCStrings.Get(755366490 ^ 754982224);
            this.lblPropOffset.Size = new System.Drawing.Size(280, 20);
            this.lblPropOffset.TabIndex = 6;
            this.lblPropOffset.Text = HiddenStrings.EFDCStrings.Get(703875731 ^ 703704463);
            this.lblPropOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPropDia
            // 
            this.lblPropDia.Location = new System.Drawing.Point(71, 63);
            this.lblPropDia.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPropDia.Name = HiddenStrings.EFDCStrings.Get(-1866506439 ^ -1866811301);
            this.lblPropDia.Size = new System.Drawing.Size(235, 20);
            this.lblPropDia.TabIndex = 9;
            this.lblPropDia.Text = HiddenStrings.EFDCStrings.Get(722003583 ^ 722272523);
            this.lblPropDia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDucted
            // 
            this.lblDucted.Location = new System.Drawing.Point(95, 201);
            this.lblDucted.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDucted.Name = HiddenStrings.EFDCStrings.Get(1381170779 ^ 1381439997);
            this.lblDucted.Size = new System.Drawing.Size(211, 20);
            this.lblDucted.TabIndex = 8;
            this.lblDucted.Text = HiddenStrings.EFDCStrings.Get(-649676458 >> 6 ^ -10420899);
            this.lblDucted.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPitch
            // 
            this.lblPitch.Location = new System.Drawing.Point(122, 178);
            this.lblPitch.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPitch.Name = HiddenStrings.EFDCStrings.Get(-942801692 << 5 ^ -105219234);
            this.lblPitch.Size = new System.Drawing.Size(184, 20);
            this.lblPitch.TabIndex = 8;
            this.lblPitch.Text = HiddenStrings.EFDCStrings.Get(1496166135 ^ 1495812359);
            this.lblPitch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblThrust
            // 
            this.lblThrust.Location = new System.Drawing.Point(91, 224);
            this.lblThrust.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblThrust.Name = HiddenStrings.EFDCStrings.Get(-1077998522 ^ -1078270902);
            this.lblThrust.Size = new System.Drawing.Size(215, 20);
            this.lblThrust.TabIndex = 10;
            this.lblThrust.Text = HiddenStrings.EFDCStrings.Get(-731545453 ^ -731879283);
            this.lblThrust.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNumProps
            // 
            this.lblNumProps.Location = new System.Drawing.Point(76, 17);
            this.lblNumProps.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNumProps.Name = HiddenStrings.EFDCStrings.Get(1384072543 ^ 1383771415);
            this.lblNumProps.Size = new System.Drawing.Size(230, 20);
            this.lblNumProps.TabIndex = 5;
            this.lblNumProps.Text = HiddenStrings.EFDCStrings.Get(1381170779 ^ 1381438977);
            this.lblNumProps.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblArea
            // 
            this.lblArea.Location = new System.Drawing.Point(94, 155);
            this.lblArea.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblArea.Name = HiddenStrings.EFDCStrings.Get(429474004 ^ 429697116);
            this.lblArea.Size = new System.Drawing.Size(212, 20);
            this.lblArea.TabIndex = 9;
            this.lblArea.Text = HiddenStrings.EFDCStrings.Get(1688014803 ^ 1969550528 ^ 301732745);
            this.lblArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // prop_dia_ctl
            // 
            this.prop_dia_ctl.Location = new System.Drawing.Point(310, 62);
            this.prop_dia_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.prop_dia_ctl.Name = HiddenStrings.EFDCStrings.Get(1189325770 ^ 1189495562);
            this.prop_dia_ctl.Size = new System.Drawing.Size(84, 20);
            this.prop_dia_ctl.TabIndex = 17;
            this.prop_dia_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(272509495)) ^ -272294673);
            // 
            // thrust_ctl
            // 
            this.thrust_ctl.Location = new System.Drawing.Point(310, 224);
            this.thrust_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.thrust_ctl.Name = HiddenStrings.EFDCStrings.Get(2104714646 ^ 2104921420);
            this.thrust_ctl.Size = new System.Drawing.Size(84, 20);
            this.thrust_ctl.TabIndex = 18;
            this.thrust_ctl.Text = HiddenStrings.EFDCStrings.Get(-999926740 ^ -1000170230);
            // 
            // ducted_ctl
            // 
            this.ducted_ctl.Location = new System.Drawing.Point(310, 200);
            this.ducted_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.ducted_ctl.Name = HiddenStrings.EFDCStrings.Get(-942801692 << 5 ^ -105220998);
            this.ducted_ctl.Size = new System.Drawing.Size(84, 20);
            this.ducted_ctl.TabIndex = 16;
            this.ducted_ctl.Text = HiddenStrings.EFDCStrings.Get(-1265281856 << 4 ^ 1230079270);
            // 
            // pitch_ctl
            // 
            this.pitch_ctl.Location = new System.Drawing.Point(310, 177);
            this.pitch_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.pitch_ctl.Name = HiddenStrings.EFDCStrings.Get(-1888641184 >> 4 ^ -118279962);
            this.pitch_ctl.Size = new System.Drawing.Size(84, 20);
            this.pitch_ctl.TabIndex = 16;
            this.pitch_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(-259312068)) ^ 258998498);
            // 
            // area_ctl
            // 
            this.area_ctl.Location = new System.Drawing.Point(310, 154);
            this.area_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.area_ctl.Name = HiddenStrings.EFDCStrings.Get(844220550 ^ 844374434);
            this.area_ctl.Size = new System.Drawing.Size(84, 20);
            this.area_ctl.TabIndex = 17;
            this.area_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(488909907 - -2145286189) ^ -1660523098);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(2);
            this.tabPage3.Name = HiddenStrings.EFDCStrings.Get(-942801692 << 5 ^ -105220662);
            this.tabPage3.Padding = new System.Windows.Forms.Padding(2);
            this.tabPage3.Size = new System.Drawing.Size(513, 282);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = HiddenStrings.EFDCStrings.Get(unchecked(1525325642 - -914271059) ^ -1855151165);
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.track_ctl);
            this.groupBox3.Controls.Add(this.num_tracks_ctl);
            this.groupBox3.Controls.Add(this.num_invalid_ctl);
            this.groupBox3.Controls.Add(this.num_missing_ctl);
            this.groupBox3.Controls.Add(this.track_maxDr_ctl);
            this.groupBox3.Controls.Add(this.track_maxDt_ctl);
            this.groupBox3.Controls.Add(this.lblTrack);
            this.groupBox3.Controls.Add(this.lblTrackStart);
            this.groupBox3.Controls.Add(this.lblTrackEnd);
            this.groupBox3.Controls.Add(this.track_end_ctl);
            this.groupBox3.Controls.Add(this.lblInvalid);
            this.groupBox3.Controls.Add(this.num_points_ctl);
            this.groupBox3.Controls.Add(this.lblMissing);
            this.groupBox3.Controls.Add(this.lblNumPoints);
            this.groupBox3.Controls.Add(this.lblMaxDr);
            this.groupBox3.Controls.Add(this.lblNumTracks);
            this.groupBox3.Controls.Add(this.lblMaxDt);
            this.groupBox3.Controls.Add(this.track_start_ctl);
            this.groupBox3.Location = new System.Drawing.Point(8, 6);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox3.Name = HiddenStrings.EFDCStrings.Get(2104714646 ^ 2104921312);
            this.groupBox3.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox3.Size = new System.Drawing.Size(491, 255);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = HiddenStrings.EFDCStrings.Get(unchecked(367687729 - -402334483) ^ 769672322);
            // 
            // track_ctl
            // 
            this.track_ctl.Location = new System.Drawing.Point(172, 17);
            this.track_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.track_ctl.Name = HiddenStrings.EFDCStrings.Get(-715007528 ^ -714854314);
            this.track_ctl.Size = new System.Drawing.Size(61, 20);
            this.track_ctl.TabIndex = 18;
            this.track_ctl.ValueChanged += new System.EventHandler(this.track_ctl_ValueChanged);
            // 
            // num_tracks_ctl
            // 
            this.num_tracks_ctl.Location = new System.Drawing.Point(417, 20);
            this.num_tracks_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.num_tracks_ctl.Name = HiddenStrings.EFDCStrings.Get(unchecked(-(1394420997)) ^ -1394132135);
            this.num_tracks_ctl.ReadOnly = true;
            this.num_tracks_ctl.Size = new System.Drawing.Size(61, 20);
            this.num_tracks_ctl.TabIndex = 12;
            this.num_tracks_ctl.Text = HiddenStrings.EFDCStrings.Get(-111779355 ^ -112023357);
            // 
            // num_invalid_ctl
            // 
            this.num_invalid_ctl.Location = new System.Drawing.Point(172, 89);
            this.num_invalid_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.num_invalid_ctl.Name = HiddenStrings.EFDCStrings.Get(844220550 ^ 844374342);
            this.num_invalid_ctl.ReadOnly = true;
            this.num_invalid_ctl.Size = new System.Drawing.Size(61, 20);
            this.num_invalid_ctl.TabIndex = 14;
            this.num_invalid_ctl.Text = HiddenStrings.EFDCStrings.Get(-979539361 << 4 ^ 1506962646);
            // 
            // num_missing_ctl
            // 
            this.num_missing_ctl.Location = new System.Drawing.Point(417, 92);
            this.num_missing_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.num_missing_ctl.Name = HiddenStrings.EFDCStrings.Get(-2049530230 ^ -2049749166);
            this.num_missing_ctl.ReadOnly = true;
            this.num_missing_ctl.Size = new System.Drawing.Size(61, 20);
            this.num_missing_ctl.TabIndex = 14;
            this.num_missing_ctl.Text = HiddenStrings.EFDCStrings.Get(-1592106431 ^ -1591825561);
            // 
            // track_maxDr_ctl
            // 
            this.track_maxDr_ctl.Location = new System.Drawing.Point(417, 68);
            this.track_maxDr_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.track_maxDr_ctl.Name = HiddenStrings.EFDCStrings.Get(-979539361 << 4 ^ 1507019776);
            this.track_maxDr_ctl.ReadOnly = true;
            this.track_maxDr_ctl.Size = new System.Drawing.Size(61, 20);
            this.track_maxDr_ctl.TabIndex = 13;
            this.track_maxDr_ctl.Text = HiddenStrings.EFDCStrings.Get(-681744763 ^ -681988189);
            // 
            // track_maxDt_ctl
            // 
            this.track_maxDt_ctl.Location = new System.Drawing.Point(172, 65);
            this.track_maxDt_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.track_maxDt_ctl.Name = HiddenStrings.EFDCStrings.Get(1543412711 ^ 1543205359);
            this.track_maxDt_ctl.ReadOnly = true;
            this.track_maxDt_ctl.Size = new System.Drawing.Size(61, 20);
            this.track_maxDt_ctl.TabIndex = 13;
            this.track_maxDt_ctl.Text = HiddenStrings.EFDCStrings.Get(-748495839 ^ -748284665);
            // 
            // lblTrack
            // 
            this.lblTrack.Location = new System.Drawing.Point(65, 19);
            this.lblTrack.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTrack.Name = HiddenStrings.EFDCStrings.Get(1384072543 ^ 1383771971);
            this.lblTrack.Size = new System.Drawing.Size(103, 20);
            this.lblTrack.TabIndex = 11;
            this.lblTrack.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(272509495)) ^ -272351257);
            this.lblTrack.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTrackStart
            // 
            this.lblTrackStart.Location = new System.Drawing.Point(72, 42);
            this.lblTrackStart.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTrackStart.Name = HiddenStrings.EFDCStrings.Get(-1308978409 ^ -1308657319);
            this.lblTrackStart.Size = new System.Drawing.Size(96, 20);
            this.lblTrackStart.TabIndex = 8;
            this.lblTrackStart.Text = HiddenStrings.EFDCStrings.Get(unchecked(-(272509495)) ^ -272351319);
            this.lblTrackStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTrackEnd
            // 
            this.lblTrackEnd.Location = new System.Drawing.Point(297, 43);
            this.lblTrackEnd.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTrackEnd.Name = HiddenStrings.EFDCStrings.Get(1191104363 ^ 1190864151);
            this.lblTrackEnd.Size = new System.Drawing.Size(116, 20);
            this.lblTrackEnd.TabIndex = 4;
            this.lblTrackEnd.Text = HiddenStrings.EFDCStrings.Get(~1418312919 ^ -1418483290);
            this.lblTrackEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // track_end_ctl
            // 
            this.track_end_ctl.Location = new System.Drawing.Point(417, 44);
            this.track_end_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.track_end_ctl.Name = HiddenStrings.EFDCStrings.Get(755366490 ^ 754979068);
            this.track_end_ctl.ReadOnly = true;
            this.track_end_ctl.Size = new System.Drawing.Size(61, 20);
            this.track_end_ctl.TabIndex = 16;
            this.track_end_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(1846382877 - -1512613015) ^ -936182638);
            // 
            // lblInvalid
            // 
            this.lblInvalid.Location = new System.Drawing.Point(22, 88);
            this.lblInvalid.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblInvalid.Name = HiddenStrings.EFDCStrings.Get(unchecked(679318654 + -360028858) ^ 318903044);
            this.lblInvalid.Size = new System.Drawing.Size(146, 20);
            this.lblInvalid.TabIndex = 6;
            this.lblInvalid.Text = HiddenStrings.EFDCStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193418922);
            this.lblInvalid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // num_points_ctl
            // 
            this.num_points_ctl.Location = new System.Drawing.Point(172, 113);
            this.num_points_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.num_points_ctl.Name = HiddenStrings.EFDCStrings.Get(-1979914693 ^ -1980166971);
            this.num_points_ctl.ReadOnly = true;
            this.num_points_ctl.Size = new System.Drawing.Size(61, 20);
            this.num_points_ctl.TabIndex = 15;
            this.num_points_ctl.Text = HiddenStrings.EFDCStrings.Get(-1285479248 ^ -1040590850 ^ 1922841192);
            // 
            // lblMissing
            // 
            this.lblMissing.Location = new System.Drawing.Point(254, 91);
            this.lblMissing.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMissing.Name = HiddenStrings.EFDCStrings.Get(unchecked(-(1394420997)) ^ -1394132497);
            this.lblMissing.Size = new System.Drawing.Size(159, 20);
            this.lblMissing.TabIndex = 6;
            this.lblMissing.Text = HiddenStrings.EFDCStrings.Get(-324982385 ^ -324746583);
            this.lblMissing.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNumPoints
            // 
            this.lblNumPoints.Location = new System.Drawing.Point(49, 111);
            this.lblNumPoints.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNumPoints.Name = HiddenStrings.EFDCStrings.Get(unchecked(679318654 + -360028858) ^ 318902934);
            this.lblNumPoints.Size = new System.Drawing.Size(119, 20);
            this.lblNumPoints.TabIndex = 9;
            this.lblNumPoints.Text = HiddenStrings.EFDCStrings.Get(279283912 ^ 278946732);
            this.lblNumPoints.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaxDr
            // 
            this.lblMaxDr.Location = new System.Drawing.Point(253, 67);
            this.lblMaxDr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMaxDr.Name = HiddenStrings.EFDCStrings.Get(279283912 ^ 278946626);
            this.lblMaxDr.Size = new System.Drawing.Size(160, 20);
            this.lblMaxDr.TabIndex = 7;
            this.lblMaxDr.Text = HiddenStrings.EFDCStrings.Get(1335921129 << 6 ^ -400059940);
            this.lblMaxDr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNumTracks
            // 
            this.lblNumTracks.Location = new System.Drawing.Point(262, 19);
            this.lblNumTracks.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNumTracks.Name = HiddenStrings.EFDCStrings.Get(-324982385 ^ -324746679);
            this.lblNumTracks.Size = new System.Drawing.Size(151, 20);
            this.lblNumTracks.TabIndex = 5;
            this.lblNumTracks.Text = HiddenStrings.EFDCStrings.Get(1493908599 ^ 392485439 ^ 1315571692);
            this.lblNumTracks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaxDt
            // 
            this.lblMaxDt.Location = new System.Drawing.Point(4, 65);
            this.lblMaxDt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMaxDt.Name = HiddenStrings.EFDCStrings.Get(unchecked(-1023815412 + -50340260) ^ -1073986384);
            this.lblMaxDt.Size = new System.Drawing.Size(164, 20);
            this.lblMaxDt.TabIndex = 7;
            this.lblMaxDt.Text = HiddenStrings.EFDCStrings.Get(~1867380183 ^ -1866997310);
            this.lblMaxDt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // track_start_ctl
            // 
            this.track_start_ctl.Location = new System.Drawing.Point(172, 41);
            this.track_start_ctl.Margin = new System.Windows.Forms.Padding(2);
            this.track_start_ctl.Name = HiddenStrings.EFDCStrings.Get(-979539361 << 4 ^ 1507019244);
            this.track_start_ctl.ReadOnly = true;
            this.track_start_ctl.Size = new System.Drawing.Size(61, 20);
            this.track_start_ctl.TabIndex = 17;
            this.track_start_ctl.Text = HiddenStrings.EFDCStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193361246);
            // 
            // frmShipTrack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 357);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(HiddenStrings.EFDCStrings.Get(-731545453 ^ -731887381))));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = HiddenStrings.EFDCStrings.Get(-715007528 ^ -714852894);
            this.Text = HiddenStrings.EFDCStrings.Get(-973872551 >> 3 ^ -121925603);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.track_ctl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
