/*
 * A Windows Forms dialog that edits a grid of values indexed by cell and then by layer, for
 * shellfish data. A constructor loads the values through PopulateArrays, which also sets the cell
 * positions and the layer count. Calculate (calcinterp) takes one layer's column of values and
 * fills it in one of three ways: a set value, local XYZ files through 2D interpolation, or
 * vertical profiles read from CSV files. The result is written back into m_Z, and OK (onSave)
 * points m_Z_origin at m_Z so that Results and ResultsTX return the edited values. Polygons from
 * the Polygons list are passed to the interpolation routines only while "Use polygon(s)" is
 * selected.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EVRALIX.EE
{
	public class frmInterpShellfish_EA : Form
	{
		/// <summary>
		/// Holds one entry per added data file. It stores the path string if "Vertical profiles"
		/// was selected when the file was added, and a parsed OverlayLayer otherwise. The list is
		/// also the ListBox data source.
		/// </summary>
		protected List<object> m_data;
		/// <summary>
		/// Has one FileItem for each OverlayLayer entry in m_data, in the same order; remove_Click
		/// depends on that order to remove the matching item.
		/// </summary>
		protected List<FileItem> m_files;
		protected List<EVRALIX.OverlayLayer> m_polygons;
		protected double[] m_X;
		protected double[] m_Y;
		/// <summary>
		/// Working copy of the values, indexed [cell][layer]; Calculate changes this array and
		/// leaves m_Z_origin alone.
		/// </summary>
		protected float[][] m_Z;
		/// <summary>
		/// The array that Results returns; onSave points it at m_Z.
		/// </summary>
		protected float[][] m_Z_origin;
		protected float[,] m_Z1;
		protected EFDC.Grid m_grid;
		/// <summary>
		/// Holds 0, 1 or 2, read from the Tag of opt4, opt6 or opt7 ("Method 1" to "Method 3").
		/// </summary>
		protected int m_method;
		protected int m_celcnt;
		protected int m_lyrcnt;
		/// <summary>
		/// m_quads, m_neighbours and m_power start at 8, 3 and 3.0 in the constructor and can be
		/// changed only through the Options dialog.
		/// </summary>
		protected int m_quads;
		protected int m_neighbours;
		protected double m_power;
		protected float[] m_depth;
		protected bool isZ1;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox grpMethod;
		private System.Windows.Forms.RadioButton opt7;
		private System.Windows.Forms.RadioButton opt6;
		private System.Windows.Forms.RadioButton opt4;
		private System.Windows.Forms.GroupBox grpType;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.RadioButton opt1;
		private System.Windows.Forms.RadioButton rbtnValue;
		private System.Windows.Forms.GroupBox grpPolygon;
		private System.Windows.Forms.RadioButton chk1;
		private System.Windows.Forms.RadioButton opt0;
		private System.Windows.Forms.GroupBox grpLayer;
		private System.Windows.Forms.NumericUpDown numLayer;
		private System.Windows.Forms.RadioButton opt5;
		private System.Windows.Forms.RadioButton opt3;
		private System.Windows.Forms.Button btnCalculate;
		private System.Windows.Forms.GroupBox pnl2D;
		private System.Windows.Forms.ListBox lstPoly;
		private System.Windows.Forms.Panel pnlPolyButtons;
		private System.Windows.Forms.Button btnClearPoly;
		private System.Windows.Forms.Button btnAddPoly;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.RadioButton opt2;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Button btnInterpolationOptions;
		private System.Windows.Forms.GroupBox grpProgress;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.GroupBox pnlMethod;
		private System.Windows.Forms.ListBox lstData;
		private System.Windows.Forms.Panel pnlDataButtons;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnAddXYZFile;

		/// <summary>
		/// The other constructors chain to this one, so InitializeComponent has created numLayer
		/// before PopulateArrays sets its Maximum.
		/// </summary>
		public frmInterpShellfish_EA()
		{
			InitializeComponent();

			m_data = new List<object>();
			m_files = new List<FileItem>();
			m_polygons = new List<OverlayLayer>();
			m_quads = 8;
			m_neighbours = 3;
			m_power = 3.0;
			Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			InitToolTips();
		}

		public frmInterpShellfish_EA(EFDC.Grid grid, float[][] Z) : this()
		{
			m_grid = grid;
			PopulateArrays(grid, Z);
		}

		public frmInterpShellfish_EA(EFDC.Grid grid, float[,] Z1) : this()
		{
			m_grid = grid;
			isZ1 = true;
			PopulateArrays(grid, Z1);
		}

		/// <summary>
		/// Does not set m_grid, m_celcnt or m_lyrcnt, so they keep their defaults of null, 0 and 0.
		/// </summary>
		public frmInterpShellfish_EA(double[] X, double[] Y, float[][] Z) : this()
		{
			PopulateArrays(X, Y, Z);
		}

		// For level interpolation
		public float[][] Results
		{ get { return m_Z_origin; } }

		// For level interpolation
		public float[,] ResultsTX
		{ get { return TransposeArray(m_Z_origin); } }

		/// <summary>
		/// Turns a [cell][layer] jagged array into a [layer, cell] array. The size comes from a[0],
		/// so the first row must not be null. Rows that are null are left as zeros. Example: 2
		/// cells with 3 layers each gives float[3,2], with a[1][2] stored at temp[2,1].
		/// </summary>
		float[,] TransposeArray(float[][] a)
		{
			float[,] temp = new float[a[0].Length, a.Length];

			for (int i = 0; i < a.Length; i++)
			{
				if (a[i] != null)
				{
					for (int j = 0; j < a[i].Length; j++)
					{
						temp[j, i] = a[i][j];
					}
				}
			}
			return temp;
		}

		/// <summary>
		/// Takes the layer count from grid.KC and copies only the first KC values of each row, so
		/// each Z[i] needs at least KC entries and grid.Cells needs at least Z.Length cells.
		/// m_Z_origin keeps the caller's array while m_Z is a new copy, so Calculate leaves the
		/// caller's data untouched.
		/// </summary>
		public void PopulateArrays(EFDC.Grid grid, float[][] Z)
		{
			if (grid == null || Z == null)
				return;

			// Assumes that grid and Z have the same dimensions
			m_celcnt = Z.Length;
			m_lyrcnt = grid.KC;
			// Caps the 1-based layer picker; calcinterp subtracts 1 to get the array index.
			this.numLayer.Maximum = m_lyrcnt;

			m_X = new double[m_celcnt];
			m_Y = new double[m_celcnt];
			m_depth = new float[m_celcnt];
			m_Z_origin = Z;

			m_Z = new float[m_celcnt][];
			for (int i = 0; i < m_celcnt; i++)
			{
				m_X[i] = grid.Cells[i].Xc;
				m_Y[i] = grid.Cells[i].Yc;
				m_depth[i] = grid.Cells[i].Depth;

				m_Z[i] = new float[m_lyrcnt];
				System.Array.Copy(Z[i], m_Z[i], m_lyrcnt);
			}
		}

		/// <summary>
		/// Both counts come from the dimensions of Z. A null cell leaves its X, Y and depth at 0.
		/// </summary>
		public void PopulateArrays(EFDC.Grid grid, float[,] Z)
		{
			if (grid == null || Z == null)
				return;

			m_celcnt = Z.GetLength(0);
			m_lyrcnt = Z.GetLength(1);
			this.numLayer.Maximum = m_lyrcnt;

			m_X = new double[m_celcnt];
			m_Y = new double[m_celcnt];
			m_depth = new float[m_celcnt];

			for (int i = 0; i < m_celcnt; i++)
			{
				EFDC.Cell cel = grid.Cells[i];
				if (cel != null)
				{
					m_X[i] = cel.Xc;
					m_Y[i] = cel.Yc;
					m_depth[i] = cel.Depth;
				}
			}

			m_Z = new float[m_celcnt][];
			for (int i = 0; i < m_celcnt; i++)
			{
				m_Z[i] = new float[m_lyrcnt];
				for (int j = 0; j < m_lyrcnt; j++)
					m_Z[i][j] = Z[i, j];
			}

			// Here m_Z and m_Z_origin are the same array, so edits from Calculate show in Results
			// even without pressing OK.
			m_Z_origin = m_Z;
		}

		/// <summary>
		/// Keeps X and Y as given and copies each row of Z at that row's own length.
		/// </summary>
		public void PopulateArrays(double[] X, double[] Y, float[][] Z)
		{
			m_X = X;
			m_Y = Y;
			m_Z_origin = Z;
			m_Z = new float[Z.Length][];
			for (int i = 0; i < Z.Length; i++)
			{
				m_Z[i] = new float[Z[i].Length];
				for (int j = 0; j < Z[i].Length; j++)
					m_Z[i][j] = Z[i][j];
			}
		}

		/// <summary>
		/// Shared by chk1 and opt0; the polygon panel is enabled only while "Use polygon(s)" is
		/// checked.
		/// </summary>
		void OnCheckedChanged_chk1(object sender, EventArgs e)
		{
			pnl2D.Enabled = chk1.Checked;
		}

		/// <summary>
		/// Shared by rbtnValue, opt1 and opt2. The data-file panel is enabled only for Local XYZ
		/// inputs or Vertical profiles. Vertical profiles forces "All layers" and disables the
		/// layer picker, because InterpolateProfile fills every layer.
		/// </summary>
		void OnCheckedChanged_opt12(object sender, EventArgs e)
		{
			pnlMethod.Enabled = (opt1.Checked || opt2.Checked);
			if (opt2.Checked)
			{
				opt3.Checked = true;
				opt5.Enabled = false;
				numLayer.Enabled = false;
			}
			else
			{
				opt5.Enabled = true;
				numLayer.Enabled = true;
			}
		}

		/// <summary>
		/// Also raised when a method button is unchecked, and it reads the sender's Tag in either
		/// case.
		/// </summary>
		void method_Click(object sender, EventArgs e)
		{
			m_method = Convert.ToInt32((((RadioButton)sender).Tag));
		}

		/// <summary>
		/// What gets stored depends on whether opt2 is checked at the time the files are added. If
		/// one file fails to read, the files before it in the same selection are already in m_data,
		/// but the list is not rebound before the error message is shown.
		/// </summary>
		void xyzFile_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog1 = new OpenFileDialog();
				openFileDialog1.Title = "Select ShellFish File";
				openFileDialog1.Filter = "Shellfish Files (.csv)|*.csv";
				openFileDialog1.FilterIndex = 1;
				openFileDialog1.Multiselect = true;
				openFileDialog1.InitialDirectory = FolderSettings.GetWorkingFolder(string.Empty);

				if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					foreach (string filename in openFileDialog1.FileNames)
					{
						if (opt2.Checked)
						{
							m_data.Add(filename);
						}
						else
						{
							// Add OverlayLayer
							OverlayLayer ol = new OverlayLayer(m_data.Count + 1, false);
							// The layer ID is m_data.Count + 1, which counts path entries as well.
							ol.ReadFromFile(filename, true);
							m_data.Add(ol);
							m_files.Add(new FileItem(filename));
						}
					}

					// Populate List
					lstData.DataSource = null;
					// DataSource is set to null first so the ListBox rebinds to the same List
					// instance and shows the new entries.
					lstData.DataSource = m_data;

					// FileName is the first of the selected files, so its folder becomes the next
					// starting folder.
					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog1.FileName));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reads each chosen file into an OverlayLayer numbered m_polygons.Count + 1. An error
		/// stops the loop and shows a message box.
		/// </summary>
		void polyOverlayFiles_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog1 = new OpenFileDialog();

				openFileDialog1.Title = "Select OverlayLayer File";
				openFileDialog1.Filter = "XYZ Shapefile (*.xyz)|*.xyz|Shapefiles (*.shp)|*.shp|Export Polygon Files (*.eppf)|*.eppf";
				openFileDialog1.FilterIndex = 1;
				openFileDialog1.Multiselect = true;
				openFileDialog1.InitialDirectory = FolderSettings.GetWorkingFolder(string.Empty);

				if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
				{
					foreach (string filename in openFileDialog1.FileNames)
					{
						EVRALIX.OverlayLayer ol = new EVRALIX.OverlayLayer(m_polygons.Count + 1, false);
						ol.ReadFromFile(filename, true);
						m_polygons.Add(ol);
					}

					// Populate List
					lstPoly.DataSource = null;
					lstPoly.DataSource = m_polygons;

					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog1.FileName));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Removes the selected entries starting from the last one, so the indices still to be
		/// removed keep pointing at the same items. The matching m_files position is the number of
		/// OverlayLayer entries before the index. Example: with m_data = [path, layer A, path,
		/// layer B], removing index 3 counts one layer before it and removes m_files[1].
		/// </summary>
		void remove_Click(object sender, EventArgs e)
		{
			for (int i = lstData.SelectedIndices.Count - 1; i >= 0; i--)
			{
				int index = lstData.SelectedIndices[i];
				if (m_data[index] is OverlayLayer)
					m_files.RemoveAt(m_data.Take(index).Count(o => o is OverlayLayer));
				m_data.RemoveAt(index);
			}

			// Populate List
			lstData.DataSource = null;
			lstData.DataSource = m_data;
			lstData.Refresh();
		}

		void removePoly_Click(object sender, EventArgs e)
		{
			// Removes in reverse for the same reason as remove_Click.
			for (int i = lstPoly.SelectedIndices.Count - 1; i >= 0; i--)
			{
				int index = lstPoly.SelectedIndices[i];
				m_polygons.RemoveAt(index);
			}

			// Populate List
			lstPoly.DataSource = null;
			lstPoly.DataSource = m_polygons;
			lstPoly.Refresh();
		}

		/// <summary>
		/// Runs one calculation on m_Z and then enables OK. If parsing fails outside Set value
		/// mode, Level stays 0 and the run continues.
		/// </summary>
		void calcinterp(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;

			float Level = 0;
			// In Set value mode, a value that does not parse stops the run.
			if (!float.TryParse(txtValue.Text, out Level) && rbtnValue.Checked)
			{
				MessageBox.Show("Invalid value: " + txtValue.Text, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Cursor = Cursors.Default;
				return;
			}

			// "All layers" reads its seed values from layer 0. Otherwise numLayer is 1-based, so a
			// picker value of 3 reads layer index 2.
			int Layer = opt3.Checked ? 0 : (int)numLayer.Value - 1;
			// Z0 is a separate copy of one layer, and only the write-back below puts it into m_Z.
			float[] Z0 = new float[m_celcnt];

			// Extract values
			for (int i = 0; i < m_celcnt; i++)
				Z0[i] = m_Z[i][Layer];

			System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
			// Set value takes priority, then Local XYZ. Vertical profiles runs only when a grid
			// was given; if no branch runs, Z0 is written back unchanged.
			if (rbtnValue.Checked)
			{
				// Set Value non-interpolation
				SetValues(Z0, Level);
			}
			else if (opt1.Checked)
			{
				sw.Start();
				// Using local point installed xyz inputs - values installed pr each "vertical" point
				InterpolateXYZ(ref Z0, Level);
				sw.Stop();
				MessageBox.Show(string.Format("Shellfish interpolation Using Local Points (Manual set XYZ - ) for all {0} locations (cells) \r\n  Elapsed seconds {1}", m_Z.Length, sw.Elapsed), EE_Config.ApplicationName());

			}
			else if (m_grid != null)
			{
				sw.Start();
				InterpolateProfile();
				sw.Stop();
				MessageBox.Show(string.Format("Shellfish interpolation Using Vertical Point Profiles (existing Shellfish csv file) for all {0} locations (cells) \r\n  Elapsed seconds {1}", m_Z.Length, sw.Elapsed), EE_Config.ApplicationName());

			}

			// Skipped for vertical profiles because InterpolateProfile has already written every
			// layer of m_Z, and writing Z0 back would replace those results.
			if (!opt2.Checked)
			{
				// Example: if Z0[i] = 5 and there are 3 layers, m_Z[i] becomes {5, 5, 5}.
				if (opt3.Checked)
				{
					// Set all layers the same
					for (int i = 0; i < m_celcnt; i++)
						for (int j = 0; j < m_lyrcnt; j++)
							m_Z[i][j] = Z0[i];
				}
				else
				{
					for (int i = 0; i < m_celcnt; i++)
						m_Z[i][Layer] = Z0[i];
				}
			}

			// OK stays disabled until at least one Calculate run has finished.
			btnSave.Enabled = true;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// btnSave has DialogResult OK, so the dialog closes after this. From then on Results
		/// returns the edited m_Z; with the jagged-array overloads the caller's own array is never
		/// written to.
		/// </summary>
		void onSave(object sender, EventArgs e)
		{
			m_Z_origin = m_Z;
		}

		/*
                * Main interpolation controller method for intializing references to X, Y and Z grids interpolation and the set polygon
                *  used to perform the interpolation.
                */
		public List<int> SetValues(float[] Z, float level)
		{
			List<int> results = null;
			int index = 0;

			List<EVRALIX.OverlayLayer> polygon = chk1.Checked ? m_polygons : null;    // Interpolation polygon(s)

			System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
			sw.Start();

			// m_method is passed to Interpolation2D.SetValue's last argument as 0→0, 1→2, 2→1. Any
			// other value leaves results null, and the count shown is 0.
			switch (m_method)
			{
				case 0:
					results = EVRALIX.Interpolation2D.SetValue(m_X, m_Y, ref Z, polygon, progressBar, level, 0);
					break;
				case 1:
					results = EVRALIX.Interpolation2D.SetValue(m_X, m_Y, ref Z, polygon, progressBar, level, 2);
					break;
				case 2:
					results = EVRALIX.Interpolation2D.SetValue(m_X, m_Y, ref Z, polygon, progressBar, level, 1);
					break;
			}

			sw.Stop();
			if (results != null)
				index = results.Count;
			// index holds the number of cells set.
			MessageBox.Show(string.Format("Non Interpolation manual set all layers to {0} stations (cells) \r\n  Elapsed seconds {1}", index, sw.Elapsed), EE_Config.ApplicationName());

			return results;
		}


		/*
               * Main interpolation controller method for intializing references to X, Y and Z grids interpolation and the set polygon
               *  used to perform the interpolation.
		*/
		public List<int> InterpolateXYZ(ref float[] data, float level)
		{
			List<int> results = null;
			List<EVRALIX.OverlayLayer> polygon = chk1.Checked ? m_polygons : null;    // Interpolation polygon(s)

			switch (m_method)
			{
				case 0:
					results = Interpolations.Interpolate(m_grid, ref data, m_files, polygon, progressBar, m_quads, m_neighbours, m_power);
					break;
				case 1:
					results = EVRALIX.Interpolation2D.SetValue(m_X, m_Y, ref data, polygon, progressBar, level, 2);
					break;
				case 2:
					results = EVRALIX.Interpolation2D.SetValue(m_X, m_Y, ref data, polygon, progressBar, level, 1);
					break;
			}
			return results;
		}

		/*
		 * Checks the CENTER of each grid cell against the polygon(s) using the crossings test.
		 * If no polygon is set, all cells are treated as inside.
		 */
		private bool[] InsidePolygon(List<EVRALIX.OverlayLayer> polygons)
		{
			// The result is true for a cell inside any Polyline3D in any layer. For example, two
			// polygons covering cells 0 and 2 of 4 cells give {T, F, T, F}. m_X and m_Y must hold
			// at least m_grid.Cells.Count entries.
			bool[] isInsidePoly = new bool[m_grid.Cells.Count];
			isInsidePoly = Enumerable.Repeat(false, m_grid.Cells.Count).ToArray();  // Set all to FALSE

			// If polygon(s) is turned off, 
			// MAKE SURE IT DOESNT HAVE DEFAULT true in each point in Checked Z[]
			bool isPoly = false;

			// For each polyline in polyline, check all grid points (centers)
			if (polygons != null)
			{
				foreach (EVRALIX.OverlayLayer layer in polygons)
				{
					foreach (var obj in layer.Objects)
					{
						if (obj is Polyline3D)
						{
							// Set isPoly = true so the default isInsidePoly is set to false instead of default for all as TRUE
							if (isPoly == false)
								isPoly = true;

							Polyline3D poly3d = obj as Polyline3D;

							// check all points for inside - applies to multi polygons as well
							for (int ii = 0; ii < m_grid.Cells.Count; ii++)
							{
								// Uses only the cell-centre X and Y, with Z set to 0 for the test.
								if (PointInPolygon.CrossingsTest(new Point3D(m_X[ii], m_Y[ii], 0), poly3d.Points, false))
								{
									isInsidePoly[ii] = true;
								}
							}
						}
					}
				}
			}

			// Treat all as inside the polygon
			if (isPoly == false)
				isInsidePoly = Enumerable.Repeat(true, m_grid.Cells.Count).ToArray();

			return isInsidePoly;
		}

		/*
		 * MAIN INTERPOLATION COMPUTATION BLOCK FOR THIS CLASS:
		 * For Each Layer Z Luower to ground Z[m_celcnt][m_lyrcnt] assign new interpolated value 
		 * based on xyz database.
		 * THIS METHOD USES Z (not Z_origin)
		 */
		public void InterpolateProfile()
		{
			if (m_Z.Length <= 0)
				return;

			VerticalProfileData xyzData = new VerticalProfileData();
			// Only file path entries are read; parsed OverlayLayer entries are skipped.
			foreach (string file in m_data.OfType<string>())
			{
				xyzData.ReadFromFile(file);
			}

			List<EVRALIX.OverlayLayer> polygon = chk1.Checked ? m_polygons : null;    // Interpolation polygon(s)

			// whether each grid cell falls into the polygons (all true if none are set)
			bool[] insidePolygon = InsidePolygon(polygon);


			xyzData.ClearUses();
			int index = 0;
			foreach (EFDC.Cell cel in m_grid.Cells)
			{
				foreach (VerticalProfile prof in xyzData.Profiles)
				{
					// Because of the break, each cell takes at most one profile: the first one in
					// list order that lies inside it.
					if (cel.Contains(prof.X, prof.Y, false))  // If the profile lies in this cell.
					{
						if (m_grid.IGRIDV == 0)  // Depth not per cell (positive up glm file) - so streching - depths are different top <=> bottom
							xyzData.AddUses(prof, m_grid, cel.ID - 1, cel.Depth);
						else  // IGRIDV==1 depths per cell (positive down GRD file) - depths from same cellID bottom => top
							xyzData.AddUses(prof, m_grid, cel, m_grid.KC);
						break;
					}
				}
				index++;
			}

			xyzData.PrepareUses();

			// Interpolate - using values from vertical profiles
			for (int i = 0; i < m_celcnt; i++)
			{
				for (int j = 0; j < m_lyrcnt; j++)
				{
					// Every cell and layer is overwritten, including cells outside the polygons.
					m_Z[i][j] = xyzData.Interpolate(m_X[i], m_Y[i], j, m_power, m_neighbours);
				}
			}
		}

		/// <summary>
		/// opt3 and opt5 each trigger one of these two handlers, so either toggle updates whether
		/// the layer picker is enabled.
		/// </summary>
		void rbtnLocXYZinputs_CheckedChanged(object sender, EventArgs e)
		{
			numLayer.Enabled = opt5.Checked;
		}

		void rbtn3Pt_CheckedChanged(object sender, EventArgs e)
		{
			numLayer.Enabled = opt5.Checked;
		}

		/// <summary>
		/// Fills the shared GenOpts with three prompts and their current values and then shows
		/// frmOptionView. The read-back uses the same slots: 0 is power, 1 is neighbours and 2 is
		/// quads, so the prompt order and the parsing order must stay matched.
		/// </summary>
		void button24_Click(object sender, EventArgs e)
		{
			int minValue = 3;

			EVRALIX.EE_General.GenOpts.Caption = "Interpolation Options";
			EVRALIX.EE_General.GenOpts.nOpts = minValue;

			EVRALIX.EE_General.GenOpts.Prompt = new string[minValue];
			EVRALIX.EE_General.GenOpts.Def = new string[minValue];
			EVRALIX.EE_General.GenOpts.DefToolTips = new string[minValue];

			EVRALIX.EE_General.GenOpts.Prompt[0] = "Power";
			EVRALIX.EE_General.GenOpts.Def[0] = m_power.ToString();

			EVRALIX.EE_General.GenOpts.Prompt[1] = "Neighbours";
			EVRALIX.EE_General.GenOpts.Def[1] = m_neighbours.ToString();

			EVRALIX.EE_General.GenOpts.Prompt[2] = "Quad";
			EVRALIX.EE_General.GenOpts.Def[2] = m_quads.ToString();

			EVRALIX.frmOptionView frmOpts = new EVRALIX.frmOptionView(null);
			EVRALIX.Utilities.SetControlCenter(this, frmOpts);
			if (frmOpts.ShowDialog(this) == DialogResult.OK)
			{
				// An entry that does not parse keeps its option's previous value.
				m_power = Utilities.ParseDbl(EVRALIX.EE_General.GenOpts.Def[0], m_power);
				m_neighbours = Utilities.ParseInt(EVRALIX.EE_General.GenOpts.Def[1], m_neighbours);
				m_quads = Utilities.ParseInt(EVRALIX.EE_General.GenOpts.Def[2], m_quads);
			}
			frmOpts.Dispose();
		}

		/*
		 * Initialize Tool Tip Strings for Mousr Over Control Help
		 */
		private void InitToolTips()
		{
			System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();

			toolTip1.SetToolTip(this.opt0, "For Xband layer, Averages all profile data for grid cell columns");
			toolTip1.SetToolTip(this.chk1, "For Xband layer, whether interpolation uses a polygon outlines (for whole grid vs. clipped interpolation)");
			toolTip1.SetToolTip(this.rbtnValue, "Manual set all points to set whole layer");
			toolTip1.SetToolTip(this.txtValue, "Manual set value for inpainted xband layer - for a manual set non (non-interpolation) value - use rbtnLocXYZinputs to set zero layer");

			toolTip1.SetToolTip(this.opt3, "For levels:  Interpolate to the whole grid using existing Shellfish Data xyz csv Locations, Directions and 2D selected gridded layers (fast no grid corresponddance assumptions) on the glm layers ");
			toolTip1.SetToolTip(this.opt5, "For levels:  Interpolate to the whole grid using existing Shellfish Data xyz csv Locations, Directions and selected gridded layers (preserves depth and growth corresponddance stratachles layers) ");

			toolTip1.SetToolTip(this.opt2, "For levels:  Interpolate to levels using existing Shellfish Data xyz csv Locations, Directions and inpaited Xband layer");
			toolTip1.SetToolTip(this.opt1, "For Xband layer, Y if opting to use existing local xyz inputs .xyz.csv (not grid dependent), CHECK and navigate to the files");

			toolTip1.SetToolTip(this.opt4, "For Xband layer, Aggregates all profile data for grid cell columns");
			toolTip1.SetToolTip(this.opt6, "For levels: Interpolate to levels using existing Shellfish Data xyz csv Locations, Directions and 2D selected gridded layer (fast no grid depth, growth correspondance)");
			toolTip1.SetToolTip(this.opt7, "For levels:  Interpolate to levels using existing Shellfish Data xyz csv Locations and Directions only, use inpaited Xband layer (then smears throughout glm observations)");


			toolTip1.SetToolTip(this.lstPoly, "Interpolation polygon(s)");
			toolTip1.SetToolTip(this.btnAddPoly, "Add polygon");
			toolTip1.SetToolTip(this.btnClearPoly, "Clear polygon");

			toolTip1.SetToolTip(this.lstData, "Interpolation .xyz files");
			toolTip1.SetToolTip(this.btnAddXYZFile, "Add files");
			toolTip1.SetToolTip(this.btnClear, "Clear files");

			toolTip1.SetToolTip(this.btnCalculate, "Calculate");

			toolTip1.SetToolTip(this.btnSave, "Save/ Set");

			toolTip1.SetToolTip(this.btnCancel, "Cancel");

			toolTip1.SetToolTip(this.btnInterpolationOptions, "Interpolation Options Settings");

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the startup state: "Method 1", "Set value", "Whole grid" and "All layers" are
		/// checked. The polygon and data-file panels start disabled, and so does OK (DialogResult
		/// OK). numLayer has a minimum of 1, and AcceptButton is Calculate, so pressing Enter runs
		/// a calculation.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpMethod = new System.Windows.Forms.GroupBox();
			this.btnInterpolationOptions = new System.Windows.Forms.Button();
			this.opt7 = new System.Windows.Forms.RadioButton();
			this.opt6 = new System.Windows.Forms.RadioButton();
			this.opt4 = new System.Windows.Forms.RadioButton();
			this.grpType = new System.Windows.Forms.GroupBox();
			this.opt2 = new System.Windows.Forms.RadioButton();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.opt1 = new System.Windows.Forms.RadioButton();
			this.rbtnValue = new System.Windows.Forms.RadioButton();
			this.grpPolygon = new System.Windows.Forms.GroupBox();
			this.chk1 = new System.Windows.Forms.RadioButton();
			this.opt0 = new System.Windows.Forms.RadioButton();
			this.grpLayer = new System.Windows.Forms.GroupBox();
			this.numLayer = new System.Windows.Forms.NumericUpDown();
			this.opt5 = new System.Windows.Forms.RadioButton();
			this.opt3 = new System.Windows.Forms.RadioButton();
			this.btnCalculate = new System.Windows.Forms.Button();
			this.pnl2D = new System.Windows.Forms.GroupBox();
			this.lstPoly = new System.Windows.Forms.ListBox();
			this.pnlPolyButtons = new System.Windows.Forms.Panel();
			this.btnClearPoly = new System.Windows.Forms.Button();
			this.btnAddPoly = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.grpProgress = new System.Windows.Forms.GroupBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.pnlMethod = new System.Windows.Forms.GroupBox();
			this.lstData = new System.Windows.Forms.ListBox();
			this.pnlDataButtons = new System.Windows.Forms.Panel();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnAddXYZFile = new System.Windows.Forms.Button();
			this.grpMethod.SuspendLayout();
			this.grpType.SuspendLayout();
			this.grpPolygon.SuspendLayout();
			this.grpLayer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numLayer)).BeginInit();
			this.pnl2D.SuspendLayout();
			this.pnlPolyButtons.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.grpProgress.SuspendLayout();
			this.pnlMethod.SuspendLayout();
			this.pnlDataButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpMethod
			// 
			this.grpMethod.Controls.Add(this.btnInterpolationOptions);
			this.grpMethod.Controls.Add(this.opt7);
			this.grpMethod.Controls.Add(this.opt6);
			this.grpMethod.Controls.Add(this.opt4);
			this.grpMethod.Location = new System.Drawing.Point(230, 80);
			this.grpMethod.Name = "grpMethod";
			this.grpMethod.Size = new System.Drawing.Size(261, 88);
			this.grpMethod.TabIndex = 4;
			this.grpMethod.TabStop = false;
			this.grpMethod.Text = "Interpolation Method";
			// 
			// btnInterpolationOptions
			// 
			this.btnInterpolationOptions.Location = new System.Drawing.Point(189, 16);
			this.btnInterpolationOptions.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.btnInterpolationOptions.Name = "btnInterpolationOptions";
			this.btnInterpolationOptions.Size = new System.Drawing.Size(58, 22);
			this.btnInterpolationOptions.TabIndex = 4;
			this.btnInterpolationOptions.Text = "Options";
			this.btnInterpolationOptions.UseVisualStyleBackColor = true;
			this.btnInterpolationOptions.Click += new System.EventHandler(this.button24_Click);
			// 
			// opt7
			// 
			this.opt7.AutoSize = true;
			this.opt7.Location = new System.Drawing.Point(10, 65);
			this.opt7.Name = "opt7";
			this.opt7.Size = new System.Drawing.Size(95, 17);
			this.opt7.TabIndex = 3;
			this.opt7.Tag = "2";
			this.opt7.Text = "Method 3";
			this.opt7.UseVisualStyleBackColor = true;
			this.opt7.CheckedChanged += new System.EventHandler(this.method_Click);
			// 
			// opt6
			// 
			this.opt6.AutoSize = true;
			this.opt6.Location = new System.Drawing.Point(10, 42);
			this.opt6.Name = "opt6";
			this.opt6.Size = new System.Drawing.Size(98, 17);
			this.opt6.TabIndex = 2;
			this.opt6.Tag = "1";
			this.opt6.Text = "Method 2";
			this.opt6.UseVisualStyleBackColor = true;
			this.opt6.CheckedChanged += new System.EventHandler(this.method_Click);
			// 
			// opt4
			// 
			this.opt4.AutoSize = true;
			this.opt4.Checked = true;
			this.opt4.Location = new System.Drawing.Point(10, 19);
			this.opt4.Name = "opt4";
			this.opt4.Size = new System.Drawing.Size(88, 17);
			this.opt4.TabIndex = 1;
			this.opt4.TabStop = true;
			this.opt4.Tag = "0";
			this.opt4.Text = "Method 1";
			this.opt4.UseVisualStyleBackColor = true;
			this.opt4.CheckedChanged += new System.EventHandler(this.method_Click);
			// 
			// grpType
			// 
			this.grpType.Controls.Add(this.opt2);
			this.grpType.Controls.Add(this.txtValue);
			this.grpType.Controls.Add(this.opt1);
			this.grpType.Controls.Add(this.rbtnValue);
			this.grpType.Location = new System.Drawing.Point(3, 80);
			this.grpType.Name = "grpType";
			this.grpType.Size = new System.Drawing.Size(206, 88);
			this.grpType.TabIndex = 3;
			this.grpType.TabStop = false;
			this.grpType.Text = "Source";
			// 
			// opt2
			// 
			this.opt2.AutoSize = true;
			this.opt2.Location = new System.Drawing.Point(10, 65);
			this.opt2.Name = "opt2";
			this.opt2.Size = new System.Drawing.Size(106, 17);
			this.opt2.TabIndex = 3;
			this.opt2.Tag = "2";
			this.opt2.Text = "Vertical profiles";
			this.opt2.UseVisualStyleBackColor = true;
			this.opt2.CheckedChanged += new System.EventHandler(this.OnCheckedChanged_opt12);
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(130, 16);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(70, 20);
			this.txtValue.TabIndex = 4;
			this.txtValue.Text = "0";
			this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// opt1
			// 
			this.opt1.AutoSize = true;
			this.opt1.Location = new System.Drawing.Point(10, 42);
			this.opt1.Name = "opt1";
			this.opt1.Size = new System.Drawing.Size(141, 17);
			this.opt1.TabIndex = 2;
			this.opt1.Tag = "1";
			this.opt1.Text = "Local XYZ inputs";
			this.opt1.UseVisualStyleBackColor = true;
			this.opt1.CheckedChanged += new System.EventHandler(this.OnCheckedChanged_opt12);
			// 
			// rbtnValue
			// 
			this.rbtnValue.AutoSize = true;
			this.rbtnValue.Checked = true;
			this.rbtnValue.Location = new System.Drawing.Point(10, 19);
			this.rbtnValue.Name = "rbtnValue";
			this.rbtnValue.Size = new System.Drawing.Size(67, 17);
			this.rbtnValue.TabIndex = 1;
			this.rbtnValue.TabStop = true;
			this.rbtnValue.Tag = "0";
			this.rbtnValue.Text = "Set value";
			this.rbtnValue.UseVisualStyleBackColor = true;
			this.rbtnValue.CheckedChanged += new System.EventHandler(this.OnCheckedChanged_opt12);
			// 
			// grpPolygon
			// 
			this.grpPolygon.Controls.Add(this.chk1);
			this.grpPolygon.Controls.Add(this.opt0);
			this.grpPolygon.Location = new System.Drawing.Point(3, 5);
			this.grpPolygon.Name = "grpPolygon";
			this.grpPolygon.Size = new System.Drawing.Size(206, 69);
			this.grpPolygon.TabIndex = 1;
			this.grpPolygon.TabStop = false;
			this.grpPolygon.Text = "Extent";
			// 
			// chk1
			// 
			this.chk1.AutoSize = true;
			this.chk1.Location = new System.Drawing.Point(10, 42);
			this.chk1.Name = "chk1";
			this.chk1.Size = new System.Drawing.Size(165, 17);
			this.chk1.TabIndex = 2;
			this.chk1.Tag = "1";
			this.chk1.Text = "Use polygon(s)";
			this.chk1.UseVisualStyleBackColor = true;
			this.chk1.CheckedChanged += new System.EventHandler(this.OnCheckedChanged_chk1);
			// 
			// opt0
			// 
			this.opt0.AutoSize = true;
			this.opt0.Checked = true;
			this.opt0.Location = new System.Drawing.Point(10, 19);
			this.opt0.Name = "opt0";
			this.opt0.Size = new System.Drawing.Size(80, 17);
			this.opt0.TabIndex = 1;
			this.opt0.TabStop = true;
			this.opt0.Tag = "0";
			this.opt0.Text = "Whole grid";
			this.opt0.UseVisualStyleBackColor = true;
			this.opt0.CheckedChanged += new System.EventHandler(this.OnCheckedChanged_chk1);
			// 
			// grpLayer
			// 
			this.grpLayer.Controls.Add(this.numLayer);
			this.grpLayer.Controls.Add(this.opt5);
			this.grpLayer.Controls.Add(this.opt3);
			this.grpLayer.Location = new System.Drawing.Point(230, 5);
			this.grpLayer.Name = "grpLayer";
			this.grpLayer.Size = new System.Drawing.Size(261, 69);
			this.grpLayer.TabIndex = 2;
			this.grpLayer.TabStop = false;
			this.grpLayer.Text = "Layers";
			// 
			// numLayer
			// 
			this.numLayer.Location = new System.Drawing.Point(187, 43);
			this.numLayer.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numLayer.Name = "numLayer";
			this.numLayer.Size = new System.Drawing.Size(60, 20);
			this.numLayer.TabIndex = 3;
			this.numLayer.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// opt5
			// 
			this.opt5.AutoSize = true;
			this.opt5.Location = new System.Drawing.Point(10, 42);
			this.opt5.Name = "opt5";
			this.opt5.Size = new System.Drawing.Size(123, 17);
			this.opt5.TabIndex = 2;
			this.opt5.Tag = "0";
			this.opt5.Text = "Selected layer";
			this.opt5.UseVisualStyleBackColor = true;
			this.opt5.CheckedChanged += new System.EventHandler(this.rbtn3Pt_CheckedChanged);
			// 
			// opt3
			// 
			this.opt3.AutoSize = true;
			this.opt3.Checked = true;
			this.opt3.Location = new System.Drawing.Point(10, 19);
			this.opt3.Name = "opt3";
			this.opt3.Size = new System.Drawing.Size(88, 17);
			this.opt3.TabIndex = 1;
			this.opt3.TabStop = true;
			this.opt3.Tag = "0";
			this.opt3.Text = "All layers";
			this.opt3.UseVisualStyleBackColor = true;
			this.opt3.CheckedChanged += new System.EventHandler(this.rbtnLocXYZinputs_CheckedChanged);
			// 
			// btnCalculate
			// 
			this.btnCalculate.Location = new System.Drawing.Point(115, 3);
			this.btnCalculate.Name = "btnCalculate";
			this.btnCalculate.Size = new System.Drawing.Size(75, 23);
			this.btnCalculate.TabIndex = 44;
			this.btnCalculate.Text = "Calculate";
			this.btnCalculate.UseVisualStyleBackColor = true;
			this.btnCalculate.Click += new System.EventHandler(this.calcinterp);
			// 
			// pnl2D
			// 
			this.pnl2D.Controls.Add(this.lstPoly);
			this.pnl2D.Controls.Add(this.pnlPolyButtons);
			this.pnl2D.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl2D.Enabled = false;
			this.pnl2D.Location = new System.Drawing.Point(0, 176);
			this.pnl2D.Name = "pnl2D";
			this.pnl2D.Size = new System.Drawing.Size(503, 111);
			this.pnl2D.TabIndex = 33;
			this.pnl2D.TabStop = false;
			this.pnl2D.Text = "Polygons";
			// 
			// lstPoly
			// 
			this.lstPoly.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstPoly.FormattingEnabled = true;
			this.lstPoly.Location = new System.Drawing.Point(3, 16);
			this.lstPoly.Name = "lstPoly";
			this.lstPoly.Size = new System.Drawing.Size(497, 63);
			this.lstPoly.TabIndex = 6;
			// 
			// pnlPolyButtons
			// 
			this.pnlPolyButtons.Controls.Add(this.btnClearPoly);
			this.pnlPolyButtons.Controls.Add(this.btnAddPoly);
			this.pnlPolyButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlPolyButtons.Location = new System.Drawing.Point(3, 79);
			this.pnlPolyButtons.Name = "pnlPolyButtons";
			this.pnlPolyButtons.Size = new System.Drawing.Size(497, 29);
			this.pnlPolyButtons.TabIndex = 7;
			// 
			// btnClearPoly
			// 
			this.btnClearPoly.Location = new System.Drawing.Point(101, 3);
			this.btnClearPoly.Name = "btnClearPoly";
			this.btnClearPoly.Size = new System.Drawing.Size(75, 23);
			this.btnClearPoly.TabIndex = 8;
			this.btnClearPoly.Text = "Remove";
			this.btnClearPoly.UseVisualStyleBackColor = true;
			this.btnClearPoly.Click += new System.EventHandler(this.removePoly_Click);
			// 
			// btnAddPoly
			// 
			this.btnAddPoly.Location = new System.Drawing.Point(7, 3);
			this.btnAddPoly.Name = "btnAddPoly";
			this.btnAddPoly.Size = new System.Drawing.Size(75, 23);
			this.btnAddPoly.TabIndex = 7;
			this.btnAddPoly.Text = "Add";
			this.btnAddPoly.UseVisualStyleBackColor = true;
			this.btnAddPoly.Click += new System.EventHandler(this.polyOverlayFiles_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(311, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 46;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(217, 3);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 45;
			this.btnSave.Text = "OK";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.onSave);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.grpPolygon);
			this.pnlTop.Controls.Add(this.grpType);
			this.pnlTop.Controls.Add(this.grpMethod);
			this.pnlTop.Controls.Add(this.grpLayer);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(503, 176);
			this.pnlTop.TabIndex = 32;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Controls.Add(this.btnCalculate);
			this.pnlBottom.Controls.Add(this.btnSave);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 461);
			this.pnlBottom.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(503, 29);
			this.pnlBottom.TabIndex = 52;
			// 
			// grpProgress
			// 
			this.grpProgress.Controls.Add(this.progressBar);
			this.grpProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grpProgress.Location = new System.Drawing.Point(0, 424);
			this.grpProgress.Name = "grpProgress";
			this.grpProgress.Size = new System.Drawing.Size(503, 37);
			this.grpProgress.TabIndex = 49;
			this.grpProgress.TabStop = false;
			this.grpProgress.Text = "Progress";
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBar.Location = new System.Drawing.Point(3, 16);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(497, 18);
			this.progressBar.TabIndex = 0;
			// 
			// pnlMethod
			// 
			this.pnlMethod.Controls.Add(this.lstData);
			this.pnlMethod.Controls.Add(this.pnlDataButtons);
			this.pnlMethod.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMethod.Enabled = false;
			this.pnlMethod.Location = new System.Drawing.Point(0, 287);
			this.pnlMethod.Name = "pnlMethod";
			this.pnlMethod.Size = new System.Drawing.Size(503, 137);
			this.pnlMethod.TabIndex = 34;
			this.pnlMethod.TabStop = false;
			this.pnlMethod.Text = "Data Files";
			// 
			// lstData
			// 
			this.lstData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstData.FormattingEnabled = true;
			this.lstData.Location = new System.Drawing.Point(3, 16);
			this.lstData.Name = "lstData";
			this.lstData.Size = new System.Drawing.Size(497, 89);
			this.lstData.TabIndex = 8;
			// 
			// pnlDataButtons
			// 
			this.pnlDataButtons.Controls.Add(this.btnClear);
			this.pnlDataButtons.Controls.Add(this.btnAddXYZFile);
			this.pnlDataButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDataButtons.Location = new System.Drawing.Point(3, 105);
			this.pnlDataButtons.Name = "pnlDataButtons";
			this.pnlDataButtons.Size = new System.Drawing.Size(497, 29);
			this.pnlDataButtons.TabIndex = 9;
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(101, 3);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 23);
			this.btnClear.TabIndex = 10;
			this.btnClear.Text = "Remove";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.remove_Click);
			// 
			// btnAddXYZFile
			// 
			this.btnAddXYZFile.Location = new System.Drawing.Point(7, 3);
			this.btnAddXYZFile.Name = "btnAddXYZFile";
			this.btnAddXYZFile.Size = new System.Drawing.Size(75, 23);
			this.btnAddXYZFile.TabIndex = 9;
			this.btnAddXYZFile.Text = "Add";
			this.btnAddXYZFile.UseVisualStyleBackColor = true;
			this.btnAddXYZFile.Click += new System.EventHandler(this.xyzFile_Click);
			// 
			// frmInterpShellfish_EA
			// 
			this.AcceptButton = this.btnCalculate;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(503, 490);
			this.Controls.Add(this.pnlMethod);
			this.Controls.Add(this.pnl2D);
			this.Controls.Add(this.grpProgress);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInterpShellfish_EA";
			this.Text = "Shellfish Interpolation";
			this.grpMethod.ResumeLayout(false);
			this.grpMethod.PerformLayout();
			this.grpType.ResumeLayout(false);
			this.grpType.PerformLayout();
			this.grpPolygon.ResumeLayout(false);
			this.grpPolygon.PerformLayout();
			this.grpLayer.ResumeLayout(false);
			this.grpLayer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numLayer)).EndInit();
			this.pnl2D.ResumeLayout(false);
			this.pnlPolyButtons.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.grpProgress.ResumeLayout(false);
			this.pnlMethod.ResumeLayout(false);
			this.pnlDataButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
