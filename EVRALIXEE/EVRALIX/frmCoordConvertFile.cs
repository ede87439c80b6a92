/*
 * Provides a dialog that loads a layer file, converts its points and polyline vertices from a
 * source coordinate system and unit to a target one, and writes the result to a chosen output
 * file. Browsing for input reads the layer and enables conversion, while browsing for output only
 * records a path. The zone combos fill the central-meridian fields, and the unit radio buttons
 * switch the zone, meridian and scale inputs on or off. On Convert, two projections are built from
 * the form fields, ConvertPoint takes each point through geographic and WGS84 coordinates, and the
 * layer's own coordinates are restored after export.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
	public class frmCoordConvertFile : Form
	{
		/// <summary>
		/// Set by btnBrowseInput_Click and read by btnConvert_Click; Convert starts disabled and is
		/// enabled only after a layer with objects is read, so it is set whenever Convert can run.
		/// </summary>
		private OverlayLayer layer;
		private System.ComponentModel.IContainer components;

		private Button btnCancel;

		private Button btnConvert;

		private GroupBox grpTarget;

		private Button btnBrowseOutput;

		private ComboBox cboTargetZone;

		private TextBox txtTargetScale;

		private Label lblTargetScale;

		private TextBox txtTargetMeridian;

		private Label lblTargetMeridian;

		private Label lblTargetZone;

		private TextBox txtOutputFile;

		private Label lblOutputFile;

		private RadioButton rdoTargetFeet;

		private RadioButton rdoTargetMeters;

		private RadioButton rdoTargetGeographic;

		private Label lblTargetUnits;

		private ComboBox cboTargetCoordSys;

		private Label lblTargetCoordSys;

		private TextBox txtInputFile;

		private Label lblInputFile;

		private GroupBox grpSource;

		private Button btnBrowseInput;

		private ComboBox cboSourceZone;

		private RadioButton rdoSourceGeographic;

		private TextBox txtSourceScale;

		private Label lblSourceScale;

		private TextBox txtSourceMeridian;

		private Label lblSourceMeridian;

		private Label lblSourceZone;

		private RadioButton rdoSourceFeet;

		private RadioButton rdoSourceMeters;

		private Label lblSourceUnits;

		private ComboBox cboSourceCoordSys;

		private Label lblSourceCoordSys;

		private Label lblSourceCaption;

		public frmCoordConvertFile(int zone=48)
		{
			// Runs before InitializeComponent so it has executed before any control or string
			// lookup in the form is touched.
			HiddenStrings.CoreRuntime.Initialize();
			InitializeComponent();
			// The same sequence feeds both coordinate-system combos.
			IEnumerable<CoordSys> enumerableOfType = Utilities.GetEnumerableOfType<CoordSys>();
			cboSourceCoordSys.DataSource = enumerableOfType;
			// A separate BindingContext gives the target combo its own currency manager; sharing
			// one data source without it would make both combos move together.
			cboTargetCoordSys.BindingContext = new BindingContext();
			cboTargetCoordSys.DataSource = enumerableOfType;
			List<string> list = new List<string>();
			for (int i = 0; i < 60; i++)
			{
				// Each entry formats the 1-based zone number, so i = 0 gives zone 1 and i = 59
				// gives zone 60.
				list.Add(string.Format(HiddenStrings.CoreStrings.Get(unchecked(-(142190750)) ^ -142205268), i + 1));
			}
			cboSourceZone.DataSource = list;
			// Same reason as for the coordinate-system combos: without its own BindingContext the
			// target zone would always track the source zone through the shared list.
			cboTargetZone.BindingContext = new BindingContext();
			cboTargetZone.DataSource = list;
			// Zone numbers are 1-based and the list holds zones 1 to 60, so zone must be in 1..60
			// or SelectedIndex throws.
			cboSourceZone.SelectedIndex = zone - 1;
			cboTargetZone.SelectedIndex = zone - 1;
		}

		private void btnBrowseInput_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Filter = HiddenStrings.CoreStrings.Get(unchecked(-(-1142169957)) ^ 1142190337);
				openFileDialog.CheckFileExists = true;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					// Each successful browse replaces any layer read before.
					layer = new OverlayLayer(0);
					layer.ReadFromFile(openFileDialog.FileName);
					txtInputFile.Text = openFileDialog.FileName;
					// Convert is only enabled once a file with at least one object has been read.
					btnConvert.Enabled = (layer != null && layer.Objects.Count > 0);
				}
			}
		}

		private void btnBrowseOutput_Click(object sender, EventArgs e)
		{
			// Only the path is stored here; nothing is written until Convert is clicked.
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = HiddenStrings.CoreStrings.Get(~-1814783058 ^ 1814770741);
			saveFileDialog.OverwritePrompt = true;
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				txtOutputFile.Text = saveFileDialog.FileName;
			}
		}

		private void rdoSourceUnits_CheckedChanged(object sender, EventArgs e)
		{
			// Tag selects the mode: 0 disables zone, meridian and scale, 1 and 2 enable them. Any
			// other Tag leaves the controls as they were.
			int num = Convert.ToInt16(((RadioButton)sender).Tag);
			switch (num)
			{
			default:
				return;
			case 0:
				cboSourceZone.Enabled = false;
				txtSourceMeridian.Enabled = false;
				txtSourceScale.Enabled = false;
				return;
			case 1:
				cboSourceZone.Enabled = true;
				txtSourceMeridian.Enabled = true;
				txtSourceScale.Enabled = true;
				return;
			case 2:
				cboSourceZone.Enabled = true;
				txtSourceMeridian.Enabled = true;
				txtSourceScale.Enabled = true;
				return;
			}
		}

		private void rdoTargetUnits_CheckedChanged(object sender, EventArgs e)
		{
			// Same Tag rules as the source handler, applied to the target zone, meridian and scale
			// controls.
			int num = Convert.ToInt16(((RadioButton)sender).Tag);
			switch (num)
			{
			default:
				return;
			case 0:
				cboTargetZone.Enabled = false;
				txtTargetMeridian.Enabled = false;
				txtTargetScale.Enabled = false;
				return;
			case 1:
				cboTargetZone.Enabled = true;
				txtTargetMeridian.Enabled = true;
				txtTargetScale.Enabled = true;
				return;
			case 2:
				cboTargetZone.Enabled = true;
				txtTargetMeridian.Enabled = true;
				txtTargetScale.Enabled = true;
				return;
			}
		}

		private void cboSourceZone_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboSourceZone.SelectedIndex < 0)
			{
				return;
			}
			// Converts the 0-based index to a zone number; index 47 gives zone 48, whose central
			// meridian goes into the meridian box.
			int num = cboSourceZone.SelectedIndex + 1;
			double num2 = Projection.CentralMeridian(num);
			txtSourceMeridian.Text = num2.ToString();
			// Choosing a source zone also sets the target zone to match, which in turn refreshes
			// the target meridian; a different target zone has to be picked afterwards.
			if (num <= cboTargetZone.Items.Count)
			{
				cboTargetZone.SelectedIndex = num - 1;
			}
		}

		private void cboTargetZone_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboTargetZone.SelectedIndex >= 0)
			{
				// Same index-to-zone rule as the source combo: index 0 is zone 1.
				double num = Projection.CentralMeridian(cboTargetZone.SelectedIndex + 1);
				txtTargetMeridian.Text = num.ToString();
			}
		}

		/// <summary>
		/// Converts one point in place. Source coordinates are brought to geographic, shifted to
		/// WGS84, shifted to the target datum, then projected unless the target is geographic.
		/// </summary>
		private void ConvertPoint(Point3D point, Projection source, Projection target)
		{
			// International foot in metres; e.g. 1000 ft * 0.3048 = 304.8 m on the way in, and
			// 304.8 m / 0.3048 = 1000 ft on the way out.
			double num = 0.3048;
			// These hold the geographic B, L and H values, in the order BLH2WGS84 takes them.
			double d;
			double d2;
			double d3;
			// With geographic input X, Y and Z are read directly as B, L and H, and no feet
			// scaling is applied.
			if (rdoSourceGeographic.Checked)
			{
				d = point.X;
				d2 = point.Y;
				d3 = point.Z;
			}
			else
			{
				double x = point.X;
				double y = point.Y;
				d3 = point.Z;
				if (rdoSourceFeet.Checked)
				{
					// Height is scaled with X and Y so all three reach the datum shift in metres.
					x *= num;
					y *= num;
					d3 *= num;
				}
				// Unproject uses the meridian and scale factor that btnConvert_Click copied from
				// the source fields.
				source.Unproject(x, y, out d, out d2);
			}
			source.BLH2WGS84(d, d2, d3, out var B, out var L, out var H);
			target.WGS842BLH(B, L, H, out var B2, out var L2, out var H2);
			// In geographic output X, Y and Z receive B, L and H in that order, not projected
			// easting and northing.
			if (rdoTargetGeographic.Checked)
			{
				point.X = B2;
				point.Y = L2;
				point.Z = H2;
				return;
			}
			// Project returns metres, which are turned into feet below only when the target unit
			// is feet.
			target.Project(B2, L2, out var x2, out var y2);
			if (rdoTargetFeet.Checked)
			{
				x2 /= num;
				y2 /= num;
				H2 /= num;
			}
			point.X = x2;
			point.Y = y2;
			point.Z = H2;
		}

		private void btnConvert_Click(object sender, EventArgs e)
		{
			// With no output path nothing is converted, so the layer stays in its original units.
			if (string.IsNullOrEmpty(txtOutputFile.Text))
			{
				return;
			}
			Cursor = Cursors.WaitCursor;
			try
			{
				double result;
				double result2;
				// If either combo has no selection, the click does nothing and shows no message.
				CoordSys coordSys = (CoordSys)cboSourceCoordSys.SelectedItem;
				CoordSys coordSys2 = (CoordSys)cboTargetCoordSys.SelectedItem;
				if (coordSys != null && coordSys2 != null)
				{
					// The projection starts from the chosen CoordSys, then its meridian and scale
					// are replaced by the text fields.
					Projection projection = new Projection(coordSys);
					// An empty or malformed meridian or scale field stops the conversion unless that
					// side is geographic.
					bool flag = double.TryParse(txtSourceMeridian.Text, out result) & double.TryParse(txtSourceScale.Text, out result2);
					if (!flag && !rdoSourceGeographic.Checked)
					{
						MessageBox.Show("Invalid central meridian or scale factor.");
						return;
					}
					projection.Meridian = result;
					projection.ScaleFactor = result2;
					Projection projection2 = new Projection(coordSys2);
					// result and result2 are reused for the target, so the source values are
					// already stored in the source projection before they are overwritten.
					bool flag2 = double.TryParse(txtTargetMeridian.Text, out result) & double.TryParse(txtTargetScale.Text, out result2);
					if (!flag2 && !rdoTargetGeographic.Checked)
					{
						MessageBox.Show("Invalid central meridian or scale factor.");
						return;
					}
					projection2.Meridian = result;
					projection2.ScaleFactor = result2;
					List<Point3D> points = new List<Point3D>();
					// Only Point3D objects and Polyline3D vertices are gathered; objects of other
					// types are exported unchanged.
					foreach (object obj in layer.Objects)
					{
						if (obj is Point3D)
						{
							points.Add((Point3D)obj);
						}
						else if (obj is Polyline3D)
						{
							foreach (Point3D linePoint in ((Polyline3D)obj).Points)
							{
								points.Add(linePoint);
							}
						}
					}
					// Points are changed in place for the export and put back afterwards, so the
					// loaded layer keeps its input coordinates for the next conversion.
					double[] saved = new double[points.Count * 3];
					for (int i = 0; i < points.Count; i++)
					{
						saved[3 * i] = points[i].X;
						saved[3 * i + 1] = points[i].Y;
						saved[3 * i + 2] = points[i].Z;
					}
					try
					{
						foreach (Point3D point in points)
						{
							ConvertPoint(point, projection, projection2);
						}
						// The target projection's zone is passed to the export.
						layer.ExportToFile(txtOutputFile.Text, projection2.Zone);
					}
					finally
					{
						// Being in finally, the original coordinates come back whether or not a
						// conversion or the export throws.
						for (int i = points.Count - 1; i >= 0; i--)
						{
							points[i].SetCoordinates(saved[3 * i], saved[3 * i + 1], saved[3 * i + 2]);
						}
					}
					// Resets the cursor before the modal message, so the wait cursor is not shown
					// while it is open; the outer finally covers the early returns.
					Cursor = Cursors.Default;
					MessageBox.Show(HiddenStrings.CoreStrings.Get(-999926740 ^ -999946994) + txtOutputFile.Text, HiddenStrings.CoreStrings.Get(995032106 ^ 995012014), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Releases the designer component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The starting states match the unit handlers: source geographic is checked with its zone,
		/// meridian and scale disabled, target metres is checked with its inputs enabled, and
		/// Convert is disabled until a file is loaded.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmCoordConvertFile));
			btnCancel = new System.Windows.Forms.Button();
			btnConvert = new System.Windows.Forms.Button();
			grpTarget = new System.Windows.Forms.GroupBox();
			btnBrowseOutput = new System.Windows.Forms.Button();
			cboTargetZone = new System.Windows.Forms.ComboBox();
			txtTargetScale = new System.Windows.Forms.TextBox();
			lblTargetScale = new System.Windows.Forms.Label();
			txtTargetMeridian = new System.Windows.Forms.TextBox();
			lblTargetMeridian = new System.Windows.Forms.Label();
			lblTargetZone = new System.Windows.Forms.Label();
			txtOutputFile = new System.Windows.Forms.TextBox();
			lblOutputFile = new System.Windows.Forms.Label();
			rdoTargetFeet = new System.Windows.Forms.RadioButton();
			rdoTargetMeters = new System.Windows.Forms.RadioButton();
			rdoTargetGeographic = new System.Windows.Forms.RadioButton();
			lblTargetUnits = new System.Windows.Forms.Label();
			cboTargetCoordSys = new System.Windows.Forms.ComboBox();
			lblTargetCoordSys = new System.Windows.Forms.Label();
			txtInputFile = new System.Windows.Forms.TextBox();
			lblInputFile = new System.Windows.Forms.Label();
			grpSource = new System.Windows.Forms.GroupBox();
			btnBrowseInput = new System.Windows.Forms.Button();
			cboSourceZone = new System.Windows.Forms.ComboBox();
			rdoSourceGeographic = new System.Windows.Forms.RadioButton();
			txtSourceScale = new System.Windows.Forms.TextBox();
			lblSourceScale = new System.Windows.Forms.Label();
			txtSourceMeridian = new System.Windows.Forms.TextBox();
			lblSourceMeridian = new System.Windows.Forms.Label();
			lblSourceZone = new System.Windows.Forms.Label();
			rdoSourceFeet = new System.Windows.Forms.RadioButton();
			rdoSourceMeters = new System.Windows.Forms.RadioButton();
			lblSourceUnits = new System.Windows.Forms.Label();
			lblSourceCaption = new System.Windows.Forms.Label();
			cboSourceCoordSys = new System.Windows.Forms.ComboBox();
			lblSourceCoordSys = new System.Windows.Forms.Label();
			grpTarget.SuspendLayout();
			grpSource.SuspendLayout();
			SuspendLayout();
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Font = new System.Drawing.Font(HiddenStrings.CoreStrings.Get(-1657897911 ^ -1657906507), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			btnCancel.Location = new System.Drawing.Point(266, 292);
			btnCancel.Name = HiddenStrings.CoreStrings.Get(435681046 ^ 435665122);
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 8;
			btnCancel.Text = HiddenStrings.CoreStrings.Get(unchecked(1243022969 + -291405253) ^ 951638204);
			btnCancel.UseVisualStyleBackColor = true;
			btnConvert.Enabled = false;
			btnConvert.Font = new System.Drawing.Font(HiddenStrings.CoreStrings.Get(-541746003 ^ -541738415), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			btnConvert.Location = new System.Drawing.Point(139, 292);
			btnConvert.Name = HiddenStrings.CoreStrings.Get(unchecked(488909907 - -2145286189) ^ -1660753078);
			btnConvert.Size = new System.Drawing.Size(75, 23);
			btnConvert.TabIndex = 7;
			btnConvert.Text = HiddenStrings.CoreStrings.Get(-1662272793 ^ -1662257915);
			btnConvert.UseVisualStyleBackColor = true;
			btnConvert.Click += new System.EventHandler(btnConvert_Click);
			grpTarget.Controls.Add(btnBrowseOutput);
			grpTarget.Controls.Add(cboTargetZone);
			grpTarget.Controls.Add(txtTargetScale);
			grpTarget.Controls.Add(lblTargetScale);
			grpTarget.Controls.Add(txtTargetMeridian);
			grpTarget.Controls.Add(lblTargetMeridian);
			grpTarget.Controls.Add(lblTargetZone);
			grpTarget.Controls.Add(txtOutputFile);
			grpTarget.Controls.Add(lblOutputFile);
			grpTarget.Controls.Add(rdoTargetFeet);
			grpTarget.Controls.Add(rdoTargetMeters);
			grpTarget.Controls.Add(rdoTargetGeographic);
			grpTarget.Controls.Add(lblTargetUnits);
			grpTarget.Controls.Add(cboTargetCoordSys);
			grpTarget.Controls.Add(lblTargetCoordSys);
			grpTarget.Location = new System.Drawing.Point(10, 156);
			grpTarget.Name = HiddenStrings.CoreStrings.Get(435681046 ^ 435665182);
			grpTarget.Size = new System.Drawing.Size(489, 129);
			grpTarget.TabIndex = 6;
			grpTarget.TabStop = false;
			grpTarget.Text = HiddenStrings.CoreStrings.Get(unchecked(488909907 - -2145286189) ^ -1660753238);
			btnBrowseOutput.Location = new System.Drawing.Point(456, 95);
			btnBrowseOutput.Margin = new System.Windows.Forms.Padding(2);
			btnBrowseOutput.Name = HiddenStrings.CoreStrings.Get(-1607504012 >> 4 ^ -100489403);
			btnBrowseOutput.Size = new System.Drawing.Size(26, 23);
			btnBrowseOutput.TabIndex = 23;
			btnBrowseOutput.Text = HiddenStrings.CoreStrings.Get(755366490 ^ 755367354);
			btnBrowseOutput.UseVisualStyleBackColor = true;
			btnBrowseOutput.Click += new System.EventHandler(btnBrowseOutput_Click);
			cboTargetZone.FormattingEnabled = true;
			cboTargetZone.Location = new System.Drawing.Point(413, 19);
			cboTargetZone.Name = HiddenStrings.CoreStrings.Get(-1043233429 ^ -1043215603);
			cboTargetZone.Size = new System.Drawing.Size(70, 21);
			cboTargetZone.TabIndex = 4;
			cboTargetZone.SelectedIndexChanged += new System.EventHandler(cboTargetZone_SelectedIndexChanged);
			txtTargetScale.Font = new System.Drawing.Font(HiddenStrings.CoreStrings.Get(703875731 ^ 703884399), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			txtTargetScale.Location = new System.Drawing.Point(412, 70);
			txtTargetScale.Name = HiddenStrings.CoreStrings.Get(~-635665781 ^ 635646868);
			txtTargetScale.Size = new System.Drawing.Size(71, 20);
			txtTargetScale.TabIndex = 22;
			txtTargetScale.Text = HiddenStrings.CoreStrings.Get(435681046 ^ 435665814);
			txtTargetScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			lblTargetScale.Location = new System.Drawing.Point(296, 70);
			lblTargetScale.Name = HiddenStrings.CoreStrings.Get(279283912 ^ 279290814);
			lblTargetScale.Size = new System.Drawing.Size(115, 20);
			lblTargetScale.TabIndex = 21;
			lblTargetScale.Text = HiddenStrings.CoreStrings.Get(unchecked(-1343176046 - -232924495) ^ -1110267023);
			lblTargetScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtTargetMeridian.Font = new System.Drawing.Font(HiddenStrings.CoreStrings.Get(-753834057 ^ 2076477289 ^ -1462385118), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			txtTargetMeridian.Location = new System.Drawing.Point(412, 45);
			txtTargetMeridian.Name = HiddenStrings.CoreStrings.Get(-1130842100 >> 6 ^ -17683430);
			txtTargetMeridian.Size = new System.Drawing.Size(71, 20);
			txtTargetMeridian.TabIndex = 10;
			txtTargetMeridian.Text = HiddenStrings.CoreStrings.Get(-1372840115 << 1 ^ 1549300320);
			txtTargetMeridian.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			lblTargetMeridian.Location = new System.Drawing.Point(296, 45);
			lblTargetMeridian.Name = HiddenStrings.CoreStrings.Get(841039941 ^ 841051825);
			lblTargetMeridian.Size = new System.Drawing.Size(115, 20);
			lblTargetMeridian.TabIndex = 9;
			lblTargetMeridian.Text = HiddenStrings.CoreStrings.Get(-1514479675 << 3 ^ 769045292);
			lblTargetMeridian.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lblTargetZone.Location = new System.Drawing.Point(310, 19);
			lblTargetZone.Name = HiddenStrings.CoreStrings.Get(-1866506439 ^ -1866501161);
			lblTargetZone.Size = new System.Drawing.Size(101, 20);
			lblTargetZone.TabIndex = 3;
			lblTargetZone.Text = HiddenStrings.CoreStrings.Get(54768780 ^ 54786470);
			lblTargetZone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtOutputFile.Font = new System.Drawing.Font(HiddenStrings.CoreStrings.Get(-1662272793 ^ -1662280677), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			txtOutputFile.Location = new System.Drawing.Point(108, 97);
			txtOutputFile.Name = HiddenStrings.CoreStrings.Get(-667032687 ^ 1318815818 ^ -1767491055);
			txtOutputFile.ReadOnly = true;
			txtOutputFile.Size = new System.Drawing.Size(344, 20);
			txtOutputFile.TabIndex = 16;
			lblOutputFile.Anchor = System.Windows.Forms.AnchorStyles.Right;

			lblOutputFile.Location = new System.Drawing.Point(10, 97);
			lblOutputFile.Name = HiddenStrings.CoreStrings.Get(-289089772 ^ -289105864);
			lblOutputFile.Size = new System.Drawing.Size(94, 20);
			lblOutputFile.TabIndex = 15;
			lblOutputFile.Text = HiddenStrings.CoreStrings.Get(-1445686252 ^ -1445673482);
			lblOutputFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			rdoTargetFeet.AutoSize = true;
			rdoTargetFeet.Location = new System.Drawing.Point(238, 46);
			rdoTargetFeet.Name = HiddenStrings.CoreStrings.Get(unchecked(926649025 + -1612466031) ^ -685831120);
			rdoTargetFeet.Size = new System.Drawing.Size(46, 17);
			rdoTargetFeet.TabIndex = 8;
			rdoTargetFeet.Tag = HiddenStrings.CoreStrings.Get(~-1546326241 ^ 1546335302);
			rdoTargetFeet.Text = HiddenStrings.CoreStrings.Get(-1592106431 ^ -1592119337);
			rdoTargetFeet.UseVisualStyleBackColor = true;
			rdoTargetFeet.CheckedChanged += new System.EventHandler(rdoTargetUnits_CheckedChanged);
			rdoTargetMeters.AutoSize = true;
			rdoTargetMeters.Checked = true;
			rdoTargetMeters.Location = new System.Drawing.Point(164, 46);
			rdoTargetMeters.Name = HiddenStrings.CoreStrings.Get(2104714646 ^ 2104699628);
			rdoTargetMeters.Size = new System.Drawing.Size(52, 17);
			rdoTargetMeters.TabIndex = 7;
			rdoTargetMeters.TabStop = true;
			rdoTargetMeters.Tag = HiddenStrings.CoreStrings.Get(1004576597 ^ 1004576627);
			rdoTargetMeters.Text = HiddenStrings.CoreStrings.Get(1812863419 ^ 802984910 ^ 1137887183);
			rdoTargetMeters.UseVisualStyleBackColor = true;
			rdoTargetMeters.CheckedChanged += new System.EventHandler(rdoTargetUnits_CheckedChanged);
			rdoTargetGeographic.AutoSize = true;
			rdoTargetGeographic.Location = new System.Drawing.Point(81, 47);
			rdoTargetGeographic.Name = HiddenStrings.CoreStrings.Get(1191104363 ^ 1191084287);
			rdoTargetGeographic.Size = new System.Drawing.Size(60, 17);
			rdoTargetGeographic.TabIndex = 6;
			rdoTargetGeographic.Tag = HiddenStrings.CoreStrings.Get(unchecked(1525325642 - -914271059) ^ -1855370575);
			rdoTargetGeographic.Text = HiddenStrings.CoreStrings.Get(1247486763 ^ 1247506291);
			rdoTargetGeographic.UseVisualStyleBackColor = true;
			rdoTargetGeographic.CheckedChanged += new System.EventHandler(rdoTargetUnits_CheckedChanged);
			lblTargetUnits.Location = new System.Drawing.Point(16, 45);
			lblTargetUnits.Name = HiddenStrings.CoreStrings.Get(1984545335 << 4 ^ 1687947748);
			lblTargetUnits.Size = new System.Drawing.Size(59, 20);
			lblTargetUnits.TabIndex = 5;
			lblTargetUnits.Text = HiddenStrings.CoreStrings.Get(-999926740 ^ -999917304);
			lblTargetUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			cboTargetCoordSys.Font = new System.Drawing.Font(HiddenStrings.CoreStrings.Get(-1285479248 ^ -1040590850 ^ 1922618802), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			cboTargetCoordSys.FormattingEnabled = true;
			cboTargetCoordSys.Location = new System.Drawing.Point(81, 19);
			cboTargetCoordSys.Name = HiddenStrings.CoreStrings.Get(-1662272793 ^ -1662257843);
			cboTargetCoordSys.Size = new System.Drawing.Size(219, 21);
			cboTargetCoordSys.TabIndex = 2;
			lblTargetCoordSys.Location = new System.Drawing.Point(6, 19);
			lblTargetCoordSys.Name = HiddenStrings.CoreStrings.Get(-996008377 ^ -996010435);
			lblTargetCoordSys.Size = new System.Drawing.Size(69, 20);
			lblTargetCoordSys.TabIndex = 1;
			lblTargetCoordSys.Text = HiddenStrings.CoreStrings.Get(~-2130192606 ^ 2130208043);
			lblTargetCoordSys.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtInputFile.Font = new System.Drawing.Font(HiddenStrings.CoreStrings.Get(unchecked(1024178455 - 1987982814) ^ -963795515), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			txtInputFile.Location = new System.Drawing.Point(105, 101);
			txtInputFile.Name = HiddenStrings.CoreStrings.Get(-1979914693 ^ -1979926591);
			txtInputFile.ReadOnly = true;
			txtInputFile.Size = new System.Drawing.Size(347, 20);
			txtInputFile.TabIndex = 12;
			lblInputFile.Anchor = System.Windows.Forms.AnchorStyles.Right;

			lblInputFile.Location = new System.Drawing.Point(10, 101);
			lblInputFile.Name = HiddenStrings.CoreStrings.Get(unchecked(1525325642 - -914271059) ^ -1855388211);
			lblInputFile.Size = new System.Drawing.Size(89, 20);
			lblInputFile.TabIndex = 11;
			lblInputFile.Text = HiddenStrings.CoreStrings.Get(-124136686 ^ -124157200);
			lblInputFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			grpSource.Controls.Add(btnBrowseInput);
			grpSource.Controls.Add(cboSourceZone);
			grpSource.Controls.Add(rdoSourceGeographic);
			grpSource.Controls.Add(txtSourceScale);
			grpSource.Controls.Add(lblSourceScale);
			grpSource.Controls.Add(txtSourceMeridian);
			grpSource.Controls.Add(lblSourceMeridian);
			grpSource.Controls.Add(lblSourceZone);
			grpSource.Controls.Add(rdoSourceFeet);
			grpSource.Controls.Add(rdoSourceMeters);
			grpSource.Controls.Add(lblSourceUnits);
			grpSource.Controls.Add(lblSourceCaption);
			grpSource.Controls.Add(cboSourceCoordSys);
			grpSource.Controls.Add(lblSourceCoordSys);
			grpSource.Controls.Add(txtInputFile);
			grpSource.Controls.Add(lblInputFile);
			grpSource.Location = new System.Drawing.Point(10, 11);
			grpSource.Name = HiddenStrings.CoreStrings.Get(993408909 ^ 993426659);
			grpSource.Size = new System.Drawing.Size(489, 130);
			grpSource.TabIndex = 5;
			grpSource.TabStop = false;
			grpSource.Text = HiddenStrings.CoreStrings.Get(-1043233429 ^ -1043214593);
			btnBrowseInput.Location = new System.Drawing.Point(456, 99);
			btnBrowseInput.Margin = new System.Windows.Forms.Padding(2);
			btnBrowseInput.Name = HiddenStrings.CoreStrings.Get(1688014803 ^ 1969550528 ^ 301574403);
			btnBrowseInput.Size = new System.Drawing.Size(26, 23);
			btnBrowseInput.TabIndex = 23;
			btnBrowseInput.Text = HiddenStrings.CoreStrings.Get(-667032687 ^ 1318815818 ^ -1767478213);
			btnBrowseInput.UseVisualStyleBackColor = true;
			btnBrowseInput.Click += new System.EventHandler(btnBrowseInput_Click);
			cboSourceZone.Enabled = false;
			cboSourceZone.FormattingEnabled = true;
			cboSourceZone.Location = new System.Drawing.Point(413, 22);
			cboSourceZone.Name = HiddenStrings.CoreStrings.Get(unchecked(1024178455 - 1987982814) ^ -963786515);
			cboSourceZone.Size = new System.Drawing.Size(70, 21);
			cboSourceZone.TabIndex = 4;
			cboSourceZone.SelectedIndexChanged += new System.EventHandler(cboSourceZone_SelectedIndexChanged);
			rdoSourceGeographic.AutoSize = true;
			rdoSourceGeographic.Checked = true;
			rdoSourceGeographic.Location = new System.Drawing.Point(83, 46);
			rdoSourceGeographic.Name = HiddenStrings.CoreStrings.Get(-2049530230 ^ -2049512754);
			rdoSourceGeographic.Size = new System.Drawing.Size(60, 17);
			rdoSourceGeographic.TabIndex = 6;
			rdoSourceGeographic.TabStop = true;
			rdoSourceGeographic.Tag = HiddenStrings.CoreStrings.Get(unchecked(-814769718 + 260628345) ^ -554141329);
			rdoSourceGeographic.Text = HiddenStrings.CoreStrings.Get(-1662198512 ^ -1662217912);
			rdoSourceGeographic.UseVisualStyleBackColor = true;
			rdoSourceGeographic.CheckedChanged += new System.EventHandler(rdoSourceUnits_CheckedChanged);
			txtSourceScale.Enabled = false;
			txtSourceScale.Font = new System.Drawing.Font(HiddenStrings.CoreStrings.Get(unchecked(-(-1128854551)) ^ 1128846059), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			txtSourceScale.Location = new System.Drawing.Point(413, 73);
			txtSourceScale.Name = HiddenStrings.CoreStrings.Get(-1445686252 ^ -1445668740);
			txtSourceScale.Size = new System.Drawing.Size(71, 20);
			txtSourceScale.TabIndex = 22;
			txtSourceScale.Text = HiddenStrings.CoreStrings.Get(unchecked(-(-1951455934)) ^ 1951438398);
			txtSourceScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			lblSourceScale.Location = new System.Drawing.Point(296, 73);
			lblSourceScale.Name = HiddenStrings.CoreStrings.Get(-1735819957 ^ -1735830369);
			lblSourceScale.Size = new System.Drawing.Size(115, 20);
			lblSourceScale.TabIndex = 21;
			lblSourceScale.Text = HiddenStrings.CoreStrings.Get(1335921129 << 6 ^ -400410928);
			lblSourceScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtSourceMeridian.Enabled = false;
			txtSourceMeridian.Font = new System.Drawing.Font(HiddenStrings.CoreStrings.Get(-324982385 ^ -324989069), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			txtSourceMeridian.Location = new System.Drawing.Point(413, 48);
			txtSourceMeridian.Name = HiddenStrings.CoreStrings.Get(-564937786 ^ -564922598);
			txtSourceMeridian.Size = new System.Drawing.Size(71, 20);
			txtSourceMeridian.TabIndex = 10;
			txtSourceMeridian.Text = HiddenStrings.CoreStrings.Get(-1265281856 << 4 ^ 1230307578);
			txtSourceMeridian.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			lblSourceMeridian.Location = new System.Drawing.Point(285, 48);
			lblSourceMeridian.Name = HiddenStrings.CoreStrings.Get(-1866506439 ^ -1866500335);
			lblSourceMeridian.Size = new System.Drawing.Size(126, 20);
			lblSourceMeridian.TabIndex = 9;
			lblSourceMeridian.Text = HiddenStrings.CoreStrings.Get(-1607504012 >> 4 ^ -100484109);
			lblSourceMeridian.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lblSourceZone.Location = new System.Drawing.Point(306, 22);
			lblSourceZone.Name = HiddenStrings.CoreStrings.Get(-465711655 ^ -465704385);
			lblSourceZone.Size = new System.Drawing.Size(105, 20);
			lblSourceZone.TabIndex = 3;
			lblSourceZone.Text = HiddenStrings.CoreStrings.Get(unchecked(-(1700524139)) ^ -1700511041);
			lblSourceZone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			rdoSourceFeet.AutoSize = true;
			rdoSourceFeet.Location = new System.Drawing.Point(220, 46);
			rdoSourceFeet.Name = HiddenStrings.CoreStrings.Get(1247486763 ^ 1247506091);
			rdoSourceFeet.Size = new System.Drawing.Size(46, 17);
			rdoSourceFeet.TabIndex = 8;
			rdoSourceFeet.Tag = HiddenStrings.CoreStrings.Get(unchecked(488909907 - -2145286189) ^ -1660780506);
			rdoSourceFeet.Text = HiddenStrings.CoreStrings.Get(-649676458 >> 6 ^ -10135693);
			rdoSourceFeet.UseVisualStyleBackColor = true;
			rdoSourceFeet.CheckedChanged += new System.EventHandler(rdoSourceUnits_CheckedChanged);
			rdoSourceMeters.AutoSize = true;
			rdoSourceMeters.Location = new System.Drawing.Point(149, 46);
			rdoSourceMeters.Name = HiddenStrings.CoreStrings.Get(-973872551 >> 3 ^ -121753111);
			rdoSourceMeters.Size = new System.Drawing.Size(52, 17);
			rdoSourceMeters.TabIndex = 7;
			rdoSourceMeters.Tag = HiddenStrings.CoreStrings.Get(unchecked(-(-798384509)) ^ 798384475);
			rdoSourceMeters.Text = HiddenStrings.CoreStrings.Get(-1514479675 << 3 ^ 769045394);
			rdoSourceMeters.UseVisualStyleBackColor = true;
			rdoSourceMeters.CheckedChanged += new System.EventHandler(rdoSourceUnits_CheckedChanged);
			lblSourceUnits.Location = new System.Drawing.Point(16, 44);
			lblSourceUnits.Name = HiddenStrings.CoreStrings.Get(2001387665 ^ 2001389741);
			lblSourceUnits.Size = new System.Drawing.Size(59, 20);
			lblSourceUnits.TabIndex = 5;
			lblSourceUnits.Text = HiddenStrings.CoreStrings.Get(-212853004 ^ -212839620);
			lblSourceUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lblSourceCaption.Location = new System.Drawing.Point(8, 21);
			lblSourceCaption.Name = HiddenStrings.CoreStrings.Get(unchecked(1243022969 + -291405253) ^ 951619402);
			lblSourceCaption.Size = new System.Drawing.Size(69, 20);
			lblSourceCaption.TabIndex = 1;
			lblSourceCaption.Text = HiddenStrings.CoreStrings.Get(-1866506439 ^ -1866526001);
			lblSourceCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			cboSourceCoordSys.Font = new System.Drawing.Font(HiddenStrings.CoreStrings.Get(unchecked(669550058 - -2125352678) ^ -1500057044), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			cboSourceCoordSys.FormattingEnabled = true;
			cboSourceCoordSys.Location = new System.Drawing.Point(81, 19);
			cboSourceCoordSys.Name = HiddenStrings.CoreStrings.Get(-649676458 >> 6 ^ -10135747);
			cboSourceCoordSys.Size = new System.Drawing.Size(219, 21);
			cboSourceCoordSys.TabIndex = 2;
			lblSourceCoordSys.Location = new System.Drawing.Point(6, 19);
			lblSourceCoordSys.Name = HiddenStrings.CoreStrings.Get(unchecked(-(1700524139)) ^ -1700526391);
			lblSourceCoordSys.Size = new System.Drawing.Size(69, 20);
			lblSourceCoordSys.TabIndex = 1;
			lblSourceCoordSys.Text = HiddenStrings.CoreStrings.Get(-111779355 ^ -111793133);
			lblSourceCoordSys.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(511, 324);
			Controls.Add(btnCancel);
			Controls.Add(btnConvert);
			Controls.Add(grpTarget);
			Controls.Add(grpSource);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			Icon = (System.Drawing.Icon)componentResourceManager.GetObject(HiddenStrings.CoreStrings.Get(~-1546326241 ^ 1546334254));
			Margin = new System.Windows.Forms.Padding(2);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = HiddenStrings.CoreStrings.Get(-731545453 ^ -731524427);
			Text = HiddenStrings.CoreStrings.Get(587445569 ^ -1964034138 ^ -1444097865);
			grpTarget.ResumeLayout(false);
			grpTarget.PerformLayout();
			grpSource.ResumeLayout(false);
			grpSource.PerformLayout();
			ResumeLayout(false);
		}
	}
}
