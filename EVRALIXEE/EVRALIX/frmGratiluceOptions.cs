/*
 * Shows a graticule layer's settings in a dialog and writes them back when Apply is pressed. The
 * constructor fills the coordinate system list, a zone list and the unit list, and then LoadValues
 * copies the layer's fields into the controls. Toggling the geographic checkbox converts the typed
 * extents between projected and geographic coordinates through a Projection built from the
 * selected system and zone. It also rescales the interval so the line count stays about the same.
 * ok_Click runs SaveValues and then regenerates the lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{                                               
	/// <summary>
	/// Edits the given GraticuleLayer directly. Apply writes every field back to it and then
	/// regenerates its lines.
	/// </summary>
	public class frmGratiluceOptions : Form
	{
		/// <summary>
		/// LoadValues, SaveValues and ok_Click skip all their work when this is null.
		/// </summary>
		private GraticuleLayer layer;
		private IContainer components;
		private GroupBox groupBox1;
		private TextBox txtName;
		private Label label5;
		private CheckBox chkVisible;
		private CheckBox chkLegend;
		private Button cmdCancel;
		private Button cmdOk;
		private ComboBox cmbZone;
		private Label Label2;
		private ComboBox cmbCoordSys;
		private Label lblProjection;
		private GroupBox groupBox2;
		private TextBox txtFormat;
		private GroupBox groupBox4;
		private NumericUpDown numPointCount;
		private Label label1;
		private TextBox txtDelta;
		private CheckBox chkGeographic;
		private Label lblDelta;
		private TextBox txtYmax;
		private Label lblYmax;
		private TextBox txtYmin;
		private Label lblYmin;
		private TextBox txtXmax;
		private Label lblXmax;
		private TextBox txtXmin;
		private Label lblXmin;
		private LineSettings lineSettings;
		private Label Label7;
		private ComboBox cmbUnits;
		private Label lblUnits;

		public frmGratiluceOptions(GraticuleLayer layer)
		{
			InitializeComponent();

			this.layer = layer;

			cmbCoordSys.DataSource = Utilities.GetEnumerableOfType<CoordSys>();

			List<string> lst = new List<string>();

			// Holds the strings "1" to "60", so zone n sits at index n - 1. LoadValues and
			// SaveValues both rely on this mapping.
			for (int i = 0; i < 60; i++)
			{
				lst.Add(string.Format("{0}", i + 1));
			}

			cmbZone.DataSource = lst;

			// Fills the unit list for the current checkbox state so LoadValues can select the
			// layer's units. The text boxes are still empty here, so any extents this converts are
			// overwritten by LoadValues.
			chkGeographic_CheckedChanged(null, null);

			LoadValues();
		}

        #region Load/ Save Values To The Graticule Class ///////////

		private void LoadValues()
		{
			if (layer != null)
			{
				chkVisible.Checked = layer.IsVisible;
				chkLegend.Checked = layer.IsLegendOn;
				// This is set before the text boxes. If it changes, the handler converts whatever
				// is shown and resets the unit list, and the lines below then replace those texts
				// with the layer's stored values.
				chkGeographic.Checked = layer.ShowGeographic;

				txtName.Text = layer.Name;
				txtXmin.Text = layer.Xmin.ToString();
				txtXmax.Text = layer.Xmax.ToString();
				txtYmin.Text = layer.Ymin.ToString();
				txtYmax.Text = layer.Ymax.ToString();
				txtDelta.Text = layer.Delta.ToString();
				txtFormat.Text = layer.LabelFormat;
				numPointCount.Value = layer.PointCount;

				if (layer.Projection != null)
				{
					int zone = layer.Projection.Zone;

					try
					{
						// Zone 1 sits at index 0. A zone outside 1..60 throws here, and the
						// previous selection is kept.
						cmbZone.SelectedIndex = zone - 1;
					}
					catch { }

					try
					{
						cmbCoordSys.SelectedItem = layer.Projection.CoordSys;

					}
					catch { }
				}

				lineSettings.Style = layer.LineStyle;

				try
				{
					cmbUnits.SelectedItem = layer.Units;
				}
				catch { }
			}
		}

		private void SaveValues()
		{
			if (layer != null)
			{
				// Holds the parsed interval first, and later the same value converted to base
				// units.
				double drawlayer = 0.0;

				layer.IsVisible = chkVisible.Checked;
				layer.IsLegendOn = chkLegend.Checked;
				layer.ShowGeographic = chkGeographic.Checked;

				layer.Name = txtName.Text;
				layer.LabelFormat = txtFormat.Text;
				layer.PointCount = (int)numPointCount.Value;

				// Each extent is parsed on its own, with its current value passed in. If parsing
				// throws, that extent keeps its value and the other extents are still saved.
				try
				{
					layer.Xmin = Utilities.ParseFlt(txtXmin.Text, layer.Xmin, string.Empty);
				}
				catch { }

				try
				{
					layer.Xmax = Utilities.ParseFlt(txtXmax.Text, layer.Xmax, string.Empty);
				}
				catch { }

				try
				{
					layer.Ymin = Utilities.ParseFlt(txtYmin.Text, layer.Ymin, string.Empty);
				}
				catch { }

				try
				{
					layer.Ymax = Utilities.ParseFlt(txtYmax.Text, layer.Ymax, string.Empty);
				}
				catch { }

				double.TryParse(txtDelta.Text, out drawlayer);

				layer.Delta = drawlayer;

				// A null selection skips both the unit update and the conversion of the interval.
				Units units = (Units)cmbUnits.SelectedItem;

				if (units != null)
				{
					layer.Units = units;
					// Delta keeps the typed value in the chosen units. DeltaX and DeltaY take it
					// in base units, or as typed when no unit is selected. Text that does not
					// parse gives 0.
					drawlayer = units.ToBase(drawlayer);
				}

				layer.DeltaX = (float)drawlayer;
				layer.DeltaY = layer.DeltaX;

				// Only a selected system replaces the projection, and it is replaced with a new
				// object. With none selected, the layer's projection stays as it was.
				CoordSys csys = (CoordSys)cmbCoordSys.SelectedItem;

				if (csys != null)
				{
					int zone = cmbZone.SelectedIndex + 1;

					// With no zone selected the index is -1, so the layer's current zone is kept.
					if (zone <= 0 && layer.Projection != null)
					{
						zone = layer.Projection.Zone;
					}

					layer.Projection = new Projection(csys);
					layer.Projection.Zone = zone;
				}

				layer.LineStyle = lineSettings.Style;
			}
		}

		/// <summary>
		/// Bound to the Apply button, which also carries an OK dialog result.
		/// </summary>
		private void ok_Click(object sender, EventArgs e)
		{
			if (layer != null)
			{
				SaveValues();

				// Counted after SaveValues so it reflects the new settings. Answering No keeps the
				// saved settings but leaves the lines unchanged.
				int count = layer.GetLineCount();

				if (count > 100)
				{
					if (MessageBox.Show("The graticule will contain " + count.ToString() +
						" lines. Do you want to continue?", "Graticule",
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						layer.GenerateLines();
					}
				}
				else
				{
					layer.GenerateLines();
				}
			}
		}

		#endregion

		#region Event Handlers /////////////

		private void chkGeographic_CheckedChanged(object sender, EventArgs e)
		{
			// Cleared first because the list switches between angle and length units.
			cmbUnits.DataSource = null;

			float minx;
			float miny;
			float maxx;
			float maxy;

			// The interval in the units in effect before the toggle.
			float drawlayer;

			// Used when the interval is zero, negative or unreadable.
			int countxx = 10;
			int countyy = 10;

			// Empty or unreadable text parses as 0, so during the constructor's call all four
			// extents are 0.
			float.TryParse(txtXmin.Text, out minx);
			float.TryParse(txtXmax.Text, out maxx);

			float.TryParse(txtYmin.Text, out miny);
			float.TryParse(txtYmax.Text, out maxy);

			float.TryParse(txtDelta.Text, out drawlayer);

			if (drawlayer > 0)
			{
				// Line counts come from the current interval, so the new interval gives about as
				// many lines after conversion. Example: 0..1000 with interval 100 gives 10.
				countxx = (int)((maxx - minx) / drawlayer);
				countyy = (int)((maxy - miny) / drawlayer);

				// A span shorter than the interval still counts as one line.
				if (countxx == 0) countxx = 1;
				if (countyy == 0) countyy = 1;
			}

			double x0 = minx;
			double y0 = miny;

			double x1 = maxx;
			double y1 = maxy; ;

			// The projection is built the same way as in SaveValues, but the layer is not changed
			// here.
			CoordSys csys = (CoordSys)cmbCoordSys.SelectedItem;

			Projection proj = null;

			if (csys != null)
			{
				int zone = cmbZone.SelectedIndex + 1;

				if (zone <= 0 && layer.Projection != null)
				{
					zone = layer.Projection.Zone;
				}

				proj = new Projection(csys);
				proj.Zone = zone;
			}

			// Checked means the boundary is now meant to be geographic. The projected values shown
			// are unprojected to angles, using the lower-left and upper-right corners.
			if (chkGeographic.Checked)
			{
				cmbUnits.DataSource = new UnitAngle[]
				{
					new UnitArcDegree(),
					new UnitArcMinute(),
					new UnitArcSecond()
				};

				if (proj != null)
				{
					proj.Unproject(minx, miny, out x0, out y0);
					proj.Unproject(maxx, maxy, out x1, out y1);
				}
			}
			else
			{
				cmbUnits.DataSource = Utilities.GetEnumerableOfType<UnitLength>();

				// Unchecked means the reverse: the shown geographic values are projected to map
				// coordinates.
				if (proj != null)
				{
					proj.Project(minx, miny, out x0, out y0);
					proj.Project(maxx, maxy, out x1, out y1);
				}
			}

			// With no coordinate system selected, nothing is converted. Only the unit list changes
			// and the texts stay as typed.
			if (proj != null)
			{
				// The new interval is the mean of the two per-axis spacings. Example: converted
				// spans of 9 and 5 over 10 lines each give 0.5 * (0.9 + 0.5) = 0.7.
				drawlayer = (float)(0.5 * ((x1 - x0) / countxx + (y1 - y0) / countyy));

				txtXmin.Text = x0.ToString();
				txtXmax.Text = x1.ToString();

				txtYmin.Text = y0.ToString();
				txtYmax.Text = y1.ToString();

				// The interval is written last, so it matches the extents shown just above.
				txtDelta.Text = drawlayer.ToString();
			}
		}

		/// <summary>
		/// Wired to the unit list but does nothing, so changing units neither converts nor rescales
		/// any value.
		/// </summary>
		private void cmbUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		#endregion 

		/// <summary>
		/// Releases the designer's component container before the base form cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Creates and places the controls. It wires three handlers: Apply's click, the unit list's
        /// selection change and the geographic checkbox. The Close button has no handler and only
        /// sets a Cancel result, so pressing it writes nothing to the layer.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkVisible = new System.Windows.Forms.CheckBox();
            this.chkLegend = new System.Windows.Forms.CheckBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmbZone = new System.Windows.Forms.ComboBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.cmbCoordSys = new System.Windows.Forms.ComboBox();
            this.lblProjection = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbUnits = new System.Windows.Forms.ComboBox();
            this.numPointCount = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFormat = new System.Windows.Forms.TextBox();
            this.txtDelta = new System.Windows.Forms.TextBox();
            this.chkGeographic = new System.Windows.Forms.CheckBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.lblUnits = new System.Windows.Forms.Label();
            this.lblDelta = new System.Windows.Forms.Label();
            this.txtYmax = new System.Windows.Forms.TextBox();
            this.lblYmax = new System.Windows.Forms.Label();
            this.txtYmin = new System.Windows.Forms.TextBox();
            this.lblYmin = new System.Windows.Forms.Label();
            this.txtXmax = new System.Windows.Forms.TextBox();
            this.lblXmax = new System.Windows.Forms.Label();
            this.txtXmin = new System.Windows.Forms.TextBox();
            this.lblXmin = new System.Windows.Forms.Label();
            this.lineSettings = new LineSettings();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPointCount)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.chkVisible);
            this.groupBox1.Controls.Add(this.chkLegend);
            this.groupBox1.Location = new System.Drawing.Point(10, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(376, 69);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Display Options";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(103, 21);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(232, 20);
            this.txtName.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 20);
            this.label5.TabIndex = 0;
            this.label5.Text = "Name:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkVisible
            // 
            this.chkVisible.Location = new System.Drawing.Point(12, 46);
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkVisible.Size = new System.Drawing.Size(104, 17);
            this.chkVisible.TabIndex = 2;
            this.chkVisible.Text = "Show Graticule";
            this.chkVisible.UseVisualStyleBackColor = true;
            // 
            // chkLegend
            // 
            this.chkLegend.Location = new System.Drawing.Point(210, 46);
            this.chkLegend.Name = "chkLegend";
            this.chkLegend.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkLegend.Size = new System.Drawing.Size(124, 17);
            this.chkLegend.TabIndex = 11;
            this.chkLegend.Text = "Show on Legend";
            this.chkLegend.UseVisualStyleBackColor = true;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(242, 380);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(143, 380);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 5;
            this.cmdOk.Text = "Apply";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.ok_Click);
            // 
            // cmbZone
            // 
            this.cmbZone.FormattingEnabled = true;
            this.cmbZone.Location = new System.Drawing.Point(103, 45);
            this.cmbZone.Name = "cmbZone";
            this.cmbZone.Size = new System.Drawing.Size(70, 21);
            this.cmbZone.TabIndex = 41;
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(5, 44);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(96, 21);
            this.Label2.TabIndex = 40;
            this.Label2.Text = "Zone:";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCoordSys
            // 
            this.cmbCoordSys.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbCoordSys.FormattingEnabled = true;
            this.cmbCoordSys.Location = new System.Drawing.Point(103, 18);
            this.cmbCoordSys.Name = "cmbCoordSys";
            this.cmbCoordSys.Size = new System.Drawing.Size(232, 21);
            this.cmbCoordSys.TabIndex = 39;
            // 
            // lblProjection
            // 
            this.lblProjection.Location = new System.Drawing.Point(11, 18);
            this.lblProjection.Name = "lblProjection";
            this.lblProjection.Size = new System.Drawing.Size(89, 20);
            this.lblProjection.TabIndex = 38;
            this.lblProjection.Text = "Projection:";
            this.lblProjection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbCoordSys);
            this.groupBox2.Controls.Add(this.cmbZone);
            this.groupBox2.Controls.Add(this.Label2);
            this.groupBox2.Controls.Add(this.lblProjection);
            this.groupBox2.Location = new System.Drawing.Point(10, 85);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(376, 72);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Projection";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbUnits);
            this.groupBox4.Controls.Add(this.numPointCount);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.txtFormat);
            this.groupBox4.Controls.Add(this.txtDelta);
            this.groupBox4.Controls.Add(this.chkGeographic);
            this.groupBox4.Controls.Add(this.Label7);
            this.groupBox4.Controls.Add(this.lblUnits);
            this.groupBox4.Controls.Add(this.lblDelta);
            this.groupBox4.Controls.Add(this.txtYmax);
            this.groupBox4.Controls.Add(this.lblYmax);
            this.groupBox4.Controls.Add(this.txtYmin);
            this.groupBox4.Controls.Add(this.lblYmin);
            this.groupBox4.Controls.Add(this.txtXmax);
            this.groupBox4.Controls.Add(this.lblXmax);
            this.groupBox4.Controls.Add(this.txtXmin);
            this.groupBox4.Controls.Add(this.lblXmin);
            this.groupBox4.Location = new System.Drawing.Point(10, 162);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox4.Size = new System.Drawing.Size(376, 135);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Boundary";
            // 
            // cmbUnits
            // 
            this.cmbUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbUnits.FormattingEnabled = true;
            this.cmbUnits.Location = new System.Drawing.Point(293, 85);
            this.cmbUnits.Name = "cmbUnits";
            this.cmbUnits.Size = new System.Drawing.Size(76, 21);
            this.cmbUnits.TabIndex = 13;
            this.cmbUnits.SelectedIndexChanged += new System.EventHandler(this.cmbUnits_SelectedIndexChanged);
            // 
            // numPointCount
            // 
            this.numPointCount.Location = new System.Drawing.Point(130, 107);
            this.numPointCount.Margin = new System.Windows.Forms.Padding(2);
            this.numPointCount.Name = "numPointCount";
            this.numPointCount.Size = new System.Drawing.Size(49, 20);
            this.numPointCount.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 20);
            this.label1.TabIndex = 14;
            this.label1.Text = "Points per Line:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFormat
            // 
            this.txtFormat.Location = new System.Drawing.Point(293, 108);
            this.txtFormat.Margin = new System.Windows.Forms.Padding(2);
            this.txtFormat.Name = "txtFormat";
            this.txtFormat.Size = new System.Drawing.Size(76, 20);
            this.txtFormat.TabIndex = 17;
            // 
            // txtDelta
            // 
            this.txtDelta.Location = new System.Drawing.Point(103, 84);
            this.txtDelta.Margin = new System.Windows.Forms.Padding(2);
            this.txtDelta.Name = "txtDelta";
            this.txtDelta.Size = new System.Drawing.Size(76, 20);
            this.txtDelta.TabIndex = 11;
            // 
            // chkGeographic
            // 
            this.chkGeographic.Location = new System.Drawing.Point(155, 15);
            this.chkGeographic.Name = "chkGeographic";
            this.chkGeographic.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkGeographic.Size = new System.Drawing.Size(216, 20);
            this.chkGeographic.TabIndex = 1;
            this.chkGeographic.Text = "Boundary is in Geographic Units";
            this.chkGeographic.UseVisualStyleBackColor = true;
            this.chkGeographic.CheckedChanged += new System.EventHandler(this.chkGeographic_CheckedChanged);
            // 
            // Label7
            // 
            this.Label7.Location = new System.Drawing.Point(191, 107);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(100, 20);
            this.Label7.TabIndex = 16;
            this.Label7.Text = "Ticker Format:";
            this.Label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUnits
            // 
            this.lblUnits.Location = new System.Drawing.Point(190, 85);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(101, 20);
            this.lblUnits.TabIndex = 12;
            this.lblUnits.Text = "Graticule Units:";
            this.lblUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDelta
            // 
            this.lblDelta.Location = new System.Drawing.Point(32, 85);
            this.lblDelta.Name = "lblDelta";
            this.lblDelta.Size = new System.Drawing.Size(66, 20);
            this.lblDelta.TabIndex = 10;
            this.lblDelta.Text = "Interval:";
            this.lblDelta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtYmax
            // 
            this.txtYmax.Location = new System.Drawing.Point(293, 63);
            this.txtYmax.Margin = new System.Windows.Forms.Padding(2);
            this.txtYmax.Name = "txtYmax";
            this.txtYmax.Size = new System.Drawing.Size(76, 20);
            this.txtYmax.TabIndex = 9;
            // 
            // lblYmax
            // 
            this.lblYmax.Location = new System.Drawing.Point(197, 63);
            this.lblYmax.Name = "lblYmax";
            this.lblYmax.Size = new System.Drawing.Size(94, 20);
            this.lblYmax.TabIndex = 8;
            this.lblYmax.Text = "North:";
            this.lblYmax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtYmin
            // 
            this.txtYmin.Location = new System.Drawing.Point(103, 62);
            this.txtYmin.Margin = new System.Windows.Forms.Padding(2);
            this.txtYmin.Name = "txtYmin";
            this.txtYmin.Size = new System.Drawing.Size(76, 20);
            this.txtYmin.TabIndex = 7;
            // 
            // lblYmin
            // 
            this.lblYmin.Location = new System.Drawing.Point(36, 63);
            this.lblYmin.Name = "lblYmin";
            this.lblYmin.Size = new System.Drawing.Size(62, 20);
            this.lblYmin.TabIndex = 6;
            this.lblYmin.Text = "South:";
            this.lblYmin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtXmax
            // 
            this.txtXmax.Location = new System.Drawing.Point(293, 40);
            this.txtXmax.Margin = new System.Windows.Forms.Padding(2);
            this.txtXmax.Name = "txtXmax";
            this.txtXmax.Size = new System.Drawing.Size(76, 20);
            this.txtXmax.TabIndex = 5;
            // 
            // lblXmax
            // 
            this.lblXmax.Location = new System.Drawing.Point(194, 40);
            this.lblXmax.Name = "lblXmax";
            this.lblXmax.Size = new System.Drawing.Size(97, 20);
            this.lblXmax.TabIndex = 4;
            this.lblXmax.Text = "East:";
            this.lblXmax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtXmin
            // 
            this.txtXmin.Location = new System.Drawing.Point(103, 39);
            this.txtXmin.Margin = new System.Windows.Forms.Padding(2);
            this.txtXmin.Name = "txtXmin";
            this.txtXmin.Size = new System.Drawing.Size(76, 20);
            this.txtXmin.TabIndex = 3;
            // 
            // lblXmin
            // 
            this.lblXmin.Location = new System.Drawing.Point(32, 40);
            this.lblXmin.Name = "lblXmin";
            this.lblXmin.Size = new System.Drawing.Size(66, 20);
            this.lblXmin.TabIndex = 2;
            this.lblXmin.Text = "West:";
            this.lblXmin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lineSettings
            // 
            this.lineSettings.Caption = "Line Colour";
            this.lineSettings.Location = new System.Drawing.Point(10, 302);
            this.lineSettings.Margin = new System.Windows.Forms.Padding(4);
            this.lineSettings.Name = "lineSettings";
            this.lineSettings.SelectedIndex = -1;
            this.lineSettings.Size = new System.Drawing.Size(376, 72);
            this.lineSettings.TabIndex = 4;
            // 
            // frmGratiluceOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(397, 412);
            this.Controls.Add(this.lineSettings);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGratiluceOptions";
            this.Text = "Graticule Options";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPointCount)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
