/*
 * A modal WinForms dialog that edits the display settings of one ShipTrackLayer. The constructor
 * copies the layer's values into the controls and fills the ship list with the model's active
 * ships, sorted by their text. While the dialog is open, the event handlers keep the ship list,
 * the track number box and the suggested layer name in step. OK writes the values back, sets
 * IsUserChanged and calls ReDraw; Cancel writes nothing back. The label and base-date buttons
 * change the layer at once, so Cancel does not undo them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
	public class frmShipTrackLayer : Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The layer being edited. It is null only when the parameterless constructor is used, and
		/// the ship-list, track and check box handlers expect it to be set.
		/// </summary>
		private ShipTrackLayer layer;
		private CheckBox chkShowLegend;

		private CheckBox checkBoxVisible;
		private TextBox txtName;
		private Label label1;

		private CheckBox checkBoxShowVessel;
		private CheckBox checkBoxShowlabels;
		private Label label3;
		private TextBox txtGap;
		private Button bnLabels;
		private Button okButton;
		private Button cancelButton;
		/// <summary>
		/// Edits the style of the past part of the track, which maps to StylePast.
		/// </summary>
		private LineSettings LineTrackPlot;
		/// <summary>
		/// Edits the style of the future part of the track, which maps to StyleFuture.
		/// </summary>
		private LineSettings lineSettings1;
		private Label label4;
		private TextBox txtBaseDate;
		private ComboBox comboShipList;
		private Label label5;
		private Label label6;
		/// <summary>
		/// One-based track number shown to the user. The layer stores it zero-based in LayerOption.
		/// </summary>
		private NumericUpDown numShip;
		private CheckBox chkShowTypes;
		private Label lbShipNum;
		private Label label7;
		/// <summary>
		/// The "Show only active layer" box. Its state decides whether OK stores a track number or
		/// -1.
		/// </summary>
		private CheckBox chkShopLayer;
		private TextBox txtDaysInFuture;
		private Label label9;
		private TextBox txtDaysInPast;
		private Label label10;
		private ToolTip toolTip1;
		private Button btnSetBaseDate;

		public frmShipTrackLayer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent2();
		}

		/// <summary>
		/// Runs InitializeComponent2 through this() first, so every control exists before the
		/// layer's values are copied in.
		/// </summary>
		public frmShipTrackLayer(ShipTrackLayer layer) : this()
		{
			// The layer is assigned before any control is changed, because setting the combo's
			// DataSource and check states below raises handlers that read this.layer.
			this.layer = layer;

			if (this.layer != null)
			{
				txtName.Text = this.layer.Name;
				checkBoxVisible.Checked = this.layer.IsVisible;
				chkShowLegend.Checked = this.layer.IsLegendOn;
				this.checkBoxShowVessel.Checked = this.layer.ShowVessel;
			    this.checkBoxShowlabels.Checked = this.layer.IsLabeled;

				txtBaseDate.Text = this.layer.BaseDate.ToString(StringConstants.FormatDate);
				this.txtDaysInPast.Text = this.layer.PastDays.ToString();
				this.txtDaysInFuture.Text = this.layer.FutureDays.ToString();
				this.txtGap.Text = this.layer.Gap.ToString();

				LineTrackPlot.Style = this.layer.StylePast;
				lineSettings1.Style = this.layer.StyleFuture;

				var label = this.layer.Labels;


				// Only ships with active_flag > 0 are listed, in ToString order. ClassOption
				// stores an index into this filtered, sorted list, so a change in either rule
				// would make a saved index point at a different ship.
				var shipList = this.layer.Model.PropWash.Ships
					.Where(s => s.active_flag > 0)
					.OrderBy(s => s.ToString()).ToList();

				// Binding a non-empty list makes the combo select its first item and raise
				// comboShipList_SelectedIndexChanged. That handler sets numShip.Maximum before the
				// range check further down reads it.
				this.comboShipList.DataSource = shipList;
				

				// The saved index is kept only when it falls between the bounds 0 and Count − 1.
				// For example, with 3 listed ships a ClassOption of 2 selects the third ship.
				if (this.layer.Model.PropWash.Ships != null && Utilities.IsBetween(this.layer.ClassOption, 0, shipList.Count - 1))
				{
					this.comboShipList.SelectedIndex = this.layer.ClassOption;
				}
				else if (this.layer.ClassOption < 0 && shipList.Count > 0)
				{
					this.comboShipList.SelectedIndex = 0;
				}

				// Changing this check state from its designer default of unchecked raises
				// chkShowTypes_CheckedChanged, which may rename the layer when IsUserChanged is
				// false.
				this.chkShowTypes.Checked = this.layer.ClassOption >= 0;
				this.chkShopLayer.Checked = this.layer.LayerOption >= 0;
				// LayerOption is zero-based and numShip is one-based. For example, a LayerOption
				// of 2 with Maximum 5 shows 3, and an out-of-range or negative value falls back to
				// 1.
				if (Utilities.IsBetween(this.layer.LayerOption, 0, (int)this.numShip.Maximum - 1))
				{
					this.numShip.Value = this.layer.LayerOption + 1;
				}
				else if (this.numShip.Maximum > 0)
				{
					this.numShip.Value = 1;
				}
				else
				{
					this.numShip.Value = 0;
				}
			}
		}

		/// <summary>
		/// Read live from the check box, so it reflects the dialog's current state rather than what
		/// OK last stored.
		/// </summary>
		public bool ShowActiveTrackOnly { get { return chkShopLayer.Checked; }}

		/// <summary>
		/// Converts the one-based box value back to zero-based. A box value of 0, used when the
		/// ship has no tracks, gives -1.
		/// </summary>
		public int ActiveTrack { get { return (int)numShip.Value - 1; }}

		/// <summary>
		/// Called whenever the ship selection changes, including the first one caused by binding
		/// the DataSource in the constructor. It resets the track number box to match the chosen
		/// ship and suggests a layer name.
		/// </summary>
		private void comboShipList_SelectedIndexChanged(object a, EventArgs b)
		{
			var s = (ShipInfo)this.comboShipList.SelectedItem;

			if (s != null)
			{
				// The track count of the chosen ship sets the range of the number box. lbShipNum,
				// placed after the "(max " label, shows it.
				var numTracks = s.Tracks.Count;

				this.lbShipNum.Text = numTracks.ToString();

				if (numTracks > 0)
				{
					// Maximum is set before Value, because NumericUpDown rejects a Value outside
					// its Minimum–Maximum range. For a ship with 4 tracks the box then allows 1 to
					// 4 and starts at 1.
					this.numShip.Maximum = numTracks;
					this.numShip.Value = 1;
				    this.numShip.Enabled = true;

				}
				else
				{
					// With no tracks the box is set to 0 and disabled, so ActiveTrack then reads
					// -1.
					this.numShip.Value = 0;
				    this.numShip.Enabled = false;
				}

				// Marks the layer's active track as changed even when the Value assignment above
				// raised no ValueChanged event.
				this.layer.IsActiveTrackChanged = true;

				// The name is only suggested while the user has never confirmed the dialog. After
				// OK sets IsUserChanged, a typed name is never overwritten.
				if (this.chkShowTypes.Checked && !this.layer.IsUserChanged)
				{
					// A blank ship name falls back to the MMSI. For example, an empty name with
					// mmsi 123 gives "MMSI:123", and a name of "Alpha" gives "Name:Alpha".
					var s2 = string.IsNullOrWhiteSpace(s.name) ? string.Format("{0}:{1}", "MMSI", s.mmsi) : string.Format("{0}:{1}", "Name", s.name);
					this.layer.Name = s2;

				}
				else if (!this.layer.IsUserChanged)
				{ 
				    this.layer.Name = "Vessel Track";
				}

				// Mirrors the layer's name into the text box, because OK copies the text box back
				// into the layer.
				txtName.Text = layer.Name;
			}
		}

		/// <summary>
		/// Any change to the track number, including those made by code, flags the layer's active
		/// track as changed.
		/// </summary>
		private void numShip_ValueChanged(object a, EventArgs b)
		{
			this.layer.IsActiveTrackChanged = true;
		}

		/// <summary>
		/// The OK button's DialogResult closes the dialog after this handler returns. Every setting
		/// is written back here, and nothing in the dialog is written back on Cancel.
		/// </summary>
		private void okButton_Click(object a, EventArgs b)
		{

			if (this.layer != null)
			{
				this.layer.Name = txtName.Text;

				this.layer.IsLegendOn = chkShowLegend.Checked;

				this.layer.ShowVessel = this.checkBoxShowVessel.Checked;

			    this.layer.IsLabeled = this.checkBoxShowlabels.Checked;

				
				// One variable is reused for all three parses. When a box does not parse as a
				// float, that layer value keeps its old setting and no error is shown.
				float f = 0;

				if (float.TryParse(txtDaysInPast.Text, out f))
				{
					this.layer.PastDays = f;
				}

				if (float.TryParse(txtDaysInFuture.Text, out f))
				{
					this.layer.FutureDays = f;
				}

				if (float.TryParse(txtGap.Text, out f))
				{
					this.layer.Gap = f;
				}

				this.layer.StylePast = LineTrackPlot.Style;

				this.layer.StyleFuture = lineSettings1.Style;



				// ClassOption receives the combo's SelectedIndex, or -1 when the filter by type is
				// off. This matches how the constructor reads it back against the same filtered,
				// sorted list.
				if (this.chkShowTypes.Checked)
				{
				    this.layer.ClassOption = this.comboShipList.SelectedIndex;
				}
				else
				{
				    this.layer.ClassOption = -1;
				}

				// Stored zero-based, or -1 when "show only active layer" is off. For example, a
				// box value of 3 is stored as 2.
				if (this.chkShopLayer.Checked)
				{
				    this.layer.LayerOption = (int) this.numShip.Value - 1;
				}
				else
				{
				    this.layer.LayerOption = -1;
				}

				// From now on the ship-list and filter handlers stop replacing the layer name with
				// generated ones.
				this.layer.IsUserChanged = true;

				// Visibility is applied last, right before the redraw, so the redraw uses all the
				// values set above.
				this.layer.IsVisible = this.checkBoxVisible.Checked;
				this.layer.ReDraw();
			}
		}

		/// <summary>
		/// Opens the label options dialog on the layer's current Labels and stores the result at
		/// once on OK. Nothing happens when the layer has no Labels, and any exception is only
		/// printed to the debug output.
		/// </summary>
		private void bnLabels_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.layer.Labels != null)
				{
					frmLabelOptions dlg = new frmLabelOptions(this.layer.Labels, null, 0);
					
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						this.layer.Labels = dlg.Labels;
					}
				}
			}
			catch (Exception ex)
			{
				Debug.Print(ex.Message);
			}
		}

		/// <summary>
		/// Asks for a new base date, starting from the layer's current date in
		/// StringConstants.FormatDate. The date is applied to the layer at once rather than on OK.
		/// </summary>
		private void btnSetBaseDate_Click(object a, EventArgs b)
		{
			if (this.layer != null)
			{
				var result = InputBox.Show("New base date:", "Change Dates", 
					this.layer.BaseDate.ToString(StringConstants.FormatDate));

				if (result.ReturnCode == DialogResult.OK)
				{
					// Utilities.GetDateTime is given both the typed text and the current base
					// date.
					var t = Utilities.GetDateTime(result.Text, this.layer.BaseDate);

					this.layer.SetBaseDate(t);
					// The text box is refreshed from the layer after SetBaseDate rather than from
					// the typed text, so it shows what the layer actually stored.
					this.txtBaseDate.Text = this.layer.BaseDate.ToString(StringConstants.FormatDate);
				}
			}
		}

		/// <summary>
		/// Turning the filter by type on enables ship and track selection and suggests a name from
		/// the selected ship. Turning it off disables both and suggests "Vessel Track". Neither
		/// rename happens after the user has pressed OK once.
		/// </summary>
		private void chkShowTypes_CheckedChanged(object a, EventArgs b)
		{
			if (this.chkShowTypes.Checked)
			{
				this.comboShipList.Enabled = true;
			    // Enables the track box even when "show only active layer" is unchecked.
			    // chkShowTrack_CheckedChanged writes the same property, so whichever handler ran
			    // last decides.
			    this.numShip.Enabled = true;

				var s = (ShipInfo) this.comboShipList.SelectedItem;
				if (s != null && !this.layer.IsUserChanged)
				{
					var s2 = string.IsNullOrWhiteSpace(s.name) ? string.Format("{0}:{1}", "MMSI", s.mmsi) : string.Format("{0}:{1}", "Name", s.name);
					this.layer.Name = s2;
				}
			}
			else
			{
				this.comboShipList.Enabled = false;
				this.numShip.Enabled = false;
			    if (!this.layer.IsUserChanged)
			    {
			        this.layer.Name = "Vessel Track";
			    }
			}

			this.txtName.Text = this.layer.Name;
		}

		/// <summary>
		/// Keeps the track number box enabled only while "show only active layer" is checked.
		/// </summary>
		private void chkShowTrack_CheckedChanged(object a, EventArgs b)
		{
			this.numShip.Enabled = this.chkShopLayer.Checked;
		}

		/// <summary>
		/// Wired to label9's Click event and empty, so clicking that label does nothing.
		/// </summary>
		private void groupBox1_Enter(object a, EventArgs b)
		{

		}

		#region designer
		/// <summary>
		/// Disposing the components container also disposes toolTip1, which was created in it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out every control and wires the event handlers. It must run before any
		/// code reads or writes a control.
		/// </summary>
		private void InitializeComponent2()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShipTrackLayer));
			this.chkShowLegend = new System.Windows.Forms.CheckBox();
			this.checkBoxVisible = new System.Windows.Forms.CheckBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxShowVessel = new System.Windows.Forms.CheckBox();
			this.checkBoxShowlabels = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtGap = new System.Windows.Forms.TextBox();
			this.bnLabels = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtBaseDate = new System.Windows.Forms.TextBox();
			this.comboShipList = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.numShip = new System.Windows.Forms.NumericUpDown();
			this.chkShowTypes = new System.Windows.Forms.CheckBox();
			this.lbShipNum = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.chkShopLayer = new System.Windows.Forms.CheckBox();
			this.txtDaysInFuture = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtDaysInPast = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			// Created in the components container so that Dispose releases it.
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnSetBaseDate = new System.Windows.Forms.Button();
			this.lineSettings1 = new LineSettings();
			this.LineTrackPlot = new LineSettings();
			((System.ComponentModel.ISupportInitialize)(this.numShip)).BeginInit();
			// Layout is suspended while the controls are configured and added, and resumed once at
			// the end.
			this.SuspendLayout();
			// 
			// chkShowLegend
			// 
			this.chkShowLegend.Location = new System.Drawing.Point(135, 38);
			this.chkShowLegend.Name = "chkShowLegend";
			// RightToLeft places the check box square to the right of its text, lining it up with
			// the other check boxes.
			this.chkShowLegend.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkShowLegend.Size = new System.Drawing.Size(179, 17);
			this.chkShowLegend.TabIndex = 24;
			this.chkShowLegend.Text = "Show in Legend";
			this.chkShowLegend.UseVisualStyleBackColor = true;
			// 
			// checkBoxVisible
			// 
			this.checkBoxVisible.Location = new System.Drawing.Point(15, 38);
			this.checkBoxVisible.Name = "checkBoxVisible";
			this.checkBoxVisible.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.checkBoxVisible.Size = new System.Drawing.Size(114, 17);
			this.checkBoxVisible.TabIndex = 23;
			this.checkBoxVisible.Text = "Visible";
			this.checkBoxVisible.UseVisualStyleBackColor = true;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(116, 13);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(198, 20);
			this.txtName.TabIndex = 22;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(101, 20);
			this.label1.TabIndex = 21;
			this.label1.Text = ":Layer Name";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkBoxShowVessel
			// 
			this.checkBoxShowVessel.Location = new System.Drawing.Point(6, 60);
			this.checkBoxShowVessel.Name = "checkBoxShowVessel";
			this.checkBoxShowVessel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.checkBoxShowVessel.Size = new System.Drawing.Size(123, 17);
			this.checkBoxShowVessel.TabIndex = 23;
			this.checkBoxShowVessel.Text = "Show Vessel";
			this.checkBoxShowVessel.UseVisualStyleBackColor = true;
			// 
			// checkBoxShowlabels
			// 
			this.checkBoxShowlabels.Location = new System.Drawing.Point(135, 60);
			this.checkBoxShowlabels.Name = "checkBoxShowlabels";
			this.checkBoxShowlabels.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.checkBoxShowlabels.Size = new System.Drawing.Size(179, 17);
			this.checkBoxShowlabels.TabIndex = 23;
			this.checkBoxShowlabels.Text = "Show labels";
			this.checkBoxShowlabels.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(21, 116);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(89, 20);
			this.label3.TabIndex = 21;
			this.label3.Text = "Gap Time Mins";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtGap
			// 
			this.txtGap.Location = new System.Drawing.Point(116, 116);
			this.txtGap.Name = "txtGap";
			this.txtGap.Size = new System.Drawing.Size(57, 20);
			this.txtGap.TabIndex = 22;
			// 
			// bnLabels
			// 
			this.bnLabels.Location = new System.Drawing.Point(35, 439);
			this.bnLabels.Name = "bnLabels";
			this.bnLabels.Size = new System.Drawing.Size(90, 23);
			this.bnLabels.TabIndex = 27;
			this.bnLabels.Text = "Set labels...";
			this.bnLabels.UseVisualStyleBackColor = true;
			this.bnLabels.Click += new System.EventHandler(this.bnLabels_Click);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(172, 439);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(60, 22);
			this.okButton.TabIndex = 25;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(250, 439);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(60, 22);
			this.cancelButton.TabIndex = 26;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(32, 89);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(79, 20);
			this.label4.TabIndex = 21;
			this.label4.Text = "BaseDate";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtBaseDate
			// 
			this.txtBaseDate.Location = new System.Drawing.Point(116, 90);
			this.txtBaseDate.Name = "txtBaseDate";
			// Read-only, so the base date can only be changed through the Set... button and its
			// input box.
			this.txtBaseDate.ReadOnly = true;
			this.txtBaseDate.Size = new System.Drawing.Size(116, 20);
			this.txtBaseDate.TabIndex = 22;
			// 
			// comboShipList
			// 
			this.comboShipList.FormattingEnabled = true;
			this.comboShipList.Location = new System.Drawing.Point(116, 342);
			this.comboShipList.Margin = new System.Windows.Forms.Padding(2);
			this.comboShipList.Name = "comboShipList";
			this.comboShipList.Size = new System.Drawing.Size(194, 21);
			this.comboShipList.TabIndex = 29;
			// Wired before the constructor binds the DataSource, so binding the ship list fires
			// this handler once.
			this.comboShipList.SelectedIndexChanged += new System.EventHandler(this.comboShipList_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 345);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(99, 18);
			this.label5.TabIndex = 21;
			this.label5.Text = "Ship";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(3, 369);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(108, 18);
			this.label6.TabIndex = 21;
			this.label6.Text = "Layer Number";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// numShip
			// 
			this.numShip.Location = new System.Drawing.Point(116, 367);
			this.numShip.Margin = new System.Windows.Forms.Padding(2);
			this.numShip.Name = "numShip";
			this.numShip.Size = new System.Drawing.Size(53, 20);
			this.numShip.TabIndex = 30;
			this.toolTip1.SetToolTip(this.numShip, "Display individual vessel's track by number");
			// Wired during initialization, so values the constructor sets later also raise it.
			this.numShip.ValueChanged += new System.EventHandler(this.numShip_ValueChanged);
			// 
			// chkShowTypes
			// 
			this.chkShowTypes.Location = new System.Drawing.Point(9, 392);
			this.chkShowTypes.Name = "chkShowTypes";
			this.chkShowTypes.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkShowTypes.Size = new System.Drawing.Size(301, 16);
			this.chkShowTypes.TabIndex = 23;
			this.chkShowTypes.Text = "Display all vessels of type";
			this.chkShowTypes.UseVisualStyleBackColor = true;
			this.chkShowTypes.CheckedChanged += new System.EventHandler(this.chkShowTypes_CheckedChanged);
			// 
			// lbShipNum
			// 
			this.lbShipNum.AutoSize = true;
			this.lbShipNum.Location = new System.Drawing.Point(208, 369);
			this.lbShipNum.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lbShipNum.Name = "lbShipNum";
			this.lbShipNum.Size = new System.Drawing.Size(31, 13);
			this.lbShipNum.TabIndex = 31;
			// Placeholder text that stays until a ship is selected and its track count replaces
			// it.
			this.lbShipNum.Text = "label7";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(173, 369);
			this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(34, 13);
			this.label7.TabIndex = 31;
			this.label7.Text = "(max ";
			// 
			// chkShopLayer
			// 
			this.chkShopLayer.Location = new System.Drawing.Point(9, 414);
			this.chkShopLayer.Name = "chkShopLayer";
			this.chkShopLayer.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkShopLayer.Size = new System.Drawing.Size(301, 16);
			this.chkShopLayer.TabIndex = 23;
			this.chkShopLayer.Text = "Show only active layer";
			this.chkShopLayer.UseVisualStyleBackColor = true;
			this.chkShopLayer.CheckedChanged += new System.EventHandler(this.chkShowTrack_CheckedChanged);
			// 
			// txtDaysInFuture
			// 
			this.txtDaysInFuture.Location = new System.Drawing.Point(211, 313);
			this.txtDaysInFuture.Name = "txtDaysInFuture";
			this.txtDaysInFuture.Size = new System.Drawing.Size(56, 20);
			this.txtDaysInFuture.TabIndex = 37;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(15, 211);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(194, 20);
			this.label9.TabIndex = 34;
			this.label9.Text = "Maximum days into past:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label9.Click += new System.EventHandler(this.groupBox1_Enter);
			// 
			// txtDaysInPast
			// 
			this.txtDaysInPast.Location = new System.Drawing.Point(211, 213);
			this.txtDaysInPast.Name = "txtDaysInPast";
			this.txtDaysInPast.Size = new System.Drawing.Size(56, 20);
			this.txtDaysInPast.TabIndex = 35;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(15, 313);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(194, 20);
			this.label10.TabIndex = 36;
			this.label10.Text = "Maximum days into future:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnSetBaseDate
			// 
			this.btnSetBaseDate.Location = new System.Drawing.Point(257, 88);
			this.btnSetBaseDate.Margin = new System.Windows.Forms.Padding(2);
			this.btnSetBaseDate.Name = "btnSetBaseDate";
			this.btnSetBaseDate.Size = new System.Drawing.Size(57, 23);
			this.btnSetBaseDate.TabIndex = 43;
			this.btnSetBaseDate.Text = "Set...";
			this.btnSetBaseDate.UseVisualStyleBackColor = true;
			this.btnSetBaseDate.Click += new System.EventHandler(this.btnSetBaseDate_Click);
			// 
			// lineSettings1
			// 
			this.lineSettings1.Caption = "Future Track Line Style:";
			this.lineSettings1.Location = new System.Drawing.Point(13, 242);
			this.lineSettings1.Margin = new System.Windows.Forms.Padding(4);
			this.lineSettings1.Name = "lineSettings1";
			// Starts with no selection. The constructor then sets the style from the layer's
			// StyleFuture.
			this.lineSettings1.SelectedIndex = -1;
			this.lineSettings1.Size = new System.Drawing.Size(297, 95);
			this.lineSettings1.TabIndex = 10;
			// 
			// LineTrackPlot
			// 
			this.LineTrackPlot.Caption = "Past Track Line Style:";
			this.LineTrackPlot.Location = new System.Drawing.Point(13, 143);
			this.LineTrackPlot.Margin = new System.Windows.Forms.Padding(4);
			this.LineTrackPlot.Name = "LineTrackPlot";
			// Starts with no selection. The constructor then sets the style from the layer's
			// StylePast.
			this.LineTrackPlot.SelectedIndex = -1;
			this.LineTrackPlot.Size = new System.Drawing.Size(297, 99);
			this.LineTrackPlot.TabIndex = 10;
			// 
			// frmShipTrackLayer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(323, 473);
			this.Controls.Add(this.btnSetBaseDate);
			this.Controls.Add(this.txtDaysInFuture);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txtDaysInPast);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.lbShipNum);
			this.Controls.Add(this.numShip);
			this.Controls.Add(this.comboShipList);
			this.Controls.Add(this.lineSettings1);
			this.Controls.Add(this.LineTrackPlot);
			this.Controls.Add(this.bnLabels);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.chkShowLegend);
			this.Controls.Add(this.chkShopLayer);
			this.Controls.Add(this.chkShowTypes);
			this.Controls.Add(this.checkBoxShowlabels);
			this.Controls.Add(this.checkBoxShowVessel);
			this.Controls.Add(this.checkBoxVisible);
			this.Controls.Add(this.txtGap);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtBaseDate);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			// The window icon is loaded from the form's embedded resources.
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmShipTrackLayer";
			this.Text = "Track Layer Properties";
			((System.ComponentModel.ISupportInitialize)(this.numShip)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
