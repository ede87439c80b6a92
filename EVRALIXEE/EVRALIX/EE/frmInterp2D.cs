/*
 * Lets the user revise a per-cell value array held on a working copy, m_Z, either by setting cells
 * to a typed value or by evaluating loaded data files, over the whole grid or only inside loaded
 * polygons. The constructor fills parallel position arrays (m_X, m_Y) and m_Z from a grid. The
 * check handlers keep m_method and the enabled state of the option groups in step with the radio
 * buttons. OnApply picks a routine from the value source and m_method, passes m_Z by ref so each
 * run builds on the last, and reports how many cells changed. OK then swaps m_Z into m_Z_origin,
 * which Results returns to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.Properties;

namespace EVRALIX.EE
{
	/// <summary>
	/// Dialog that revises a per-cell value array, either to an entered value or from XYZ data
	/// files, over all cells or only inside loaded polygons. The caller's array is only swapped for
	/// the revised one when OK is pressed.
	/// </summary>
	public class frmInterp2D : Form
	{
		/// <summary>
		/// Only the data-file routines in OnApply take the grid itself; the entered-value routine
		/// works from m_X and m_Y instead.
		/// </summary>
		protected Grid m_grid;
		/// <summary>
		/// Bound as FileListB's DataSource, so a ListBox index is also an index into this list,
		/// which OnRemoveFiles relies on.
		/// </summary>
		protected List<FileItem> m_files = new List<FileItem>();
		/// <summary>
		/// Passed to the interpolation routines only when the polygon option is checked. Layers
		/// stay loaded while that option is off but are ignored.
		/// </summary>
		protected List<OverlayLayer> m_polygons = new List<OverlayLayer>();
		/// <summary>
		/// m_X[n], m_Y[n] and m_Z[n] describe the same cell or point. The entered-value routine
		/// receives all three.
		/// </summary>
		protected double[]				m_X;
		protected double[]				m_Y;
		protected float[]				m_Z;
		/// <summary>
		/// Holds the caller's array until OK is pressed, then the working copy m_Z. Results hands
		/// back whichever is current, so closing without OK returns the caller's array unchanged.
		/// </summary>
		protected float[]				m_Z_origin;
		/// <summary>
		/// Set from the Tag ("0" to "3") of the evaluation radio buttons. The default 0 matches
		/// Inverse Distance, which is checked at design time.
		/// </summary>
		protected int m_method;
		protected int m_clsId;
		/// <summary>
		/// The default of 8, like m_neighbours and m_power below, can be changed through OnOptions.
		/// Only the Inverse Distance call in OnApply reads these three fields.
		/// </summary>
		protected int m_quads = 8;
		protected int m_neighbours = 3;
		protected double m_power = 3d;

		private System.ComponentModel.IContainer m_components;
		private System.Windows.Forms.Button m_closeButton;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_applyButton;
		private System.Windows.Forms.GroupBox m_dataInterpBox;
		private System.Windows.Forms.ListBox FileListB;
		private System.Windows.Forms.Panel m_dataList;
		private System.Windows.Forms.Button m_dataRemove;
		private System.Windows.Forms.Button m_dataAdd;
		private System.Windows.Forms.GroupBox m_polygonFileBox;
		private System.Windows.Forms.ListBox PolygonListB;
		private System.Windows.Forms.Panel m_polygonFileList;
		private System.Windows.Forms.Button m_polF2;
		private System.Windows.Forms.Button m_polF1;
		private System.Windows.Forms.GroupBox m_dataEvaluation;
		private System.Windows.Forms.RadioButton m_matSetOverlapSurface;
		private System.Windows.Forms.RadioButton m_matSetOverlap;
		private System.Windows.Forms.RadioButton m_matInverse;
		private System.Windows.Forms.GroupBox m_OVRpolOptions;
		/// <summary>
		/// Its text is parsed by OnApply, and the parsed value is used only when the Entered option
		/// is checked. The designer default is 0.1.
		/// </summary>
		private System.Windows.Forms.TextBox m_ovrParam;
		private System.Windows.Forms.RadioButton m_ovrGrad;
		private System.Windows.Forms.RadioButton m_ovrVal;
		private System.Windows.Forms.GroupBox m_OVRtypeOptions;
		private System.Windows.Forms.RadioButton m_rmPoly;
		private System.Windows.Forms.RadioButton m_rmTS;
		private System.Windows.Forms.RadioButton m_ovrNone;
		private System.Windows.Forms.RadioButton m_matMeans;
		private System.Windows.Forms.GroupBox m_progressGroup;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button SettingsButton2;
		private System.Windows.Forms.Label m_neighbourCount;
		private System.Windows.Forms.NumericUpDown m_orCount;
		private System.Windows.Forms.CheckBox m_enableOR;

		/// <summary>
		/// Working arrays are built from the grid's cell centres before the dialog is shown, so
		/// Apply can run as soon as the form opens.
		/// </summary>
		public frmInterp2D(Grid grid, float[] Z)
		{
			this.InitializeComponent();
			this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			m_grid = grid;
			this.PopulateArrays(grid, Z);

			ToolTip T = new ToolTip();
			T.SetToolTip(this.m_rmTS, "All results within the active cell polygons are revised");
			T.SetToolTip(this.m_rmPoly, "Only results within the polygon are revised");
			T.SetToolTip(this.m_ovrVal, "Revise results within polygons for the entered value");
			T.SetToolTip(this.m_ovrParam, "Revise results within polygons for the entered value");
			T.SetToolTip(this.m_ovrGrad, "Revise results within polygons that are set equal to sampled Z positions");
			T.SetToolTip(this.m_matInverse, "Inverse Distance Weighting ( IDW )");
			T.SetToolTip(this.m_matMeans, "Simple spatial averaging method");
			T.SetToolTip(this.m_matSetOverlap, "Set equal to highest value in vertical layer for a sampled location that lies within mutile overlapping cells");
			T.SetToolTip(this.m_matSetOverlapSurface, "Set equal to highest value in surface layer for a sampled location that lies within mutile overlapping cells");
			T.SetToolTip(this.FileListB, "List of attribute files containing a time series of XYZ locations");
			T.SetToolTip(this.m_dataAdd, "Add additional attribute files");
			T.SetToolTip(this.m_dataRemove, "Remove additional attribute files");
			T.SetToolTip(this.PolygonListB, "List of polygons that are to be used to constrain revisions of results");
			T.SetToolTip(this.m_polF1, "Add polygon file");
			T.SetToolTip(this.m_polF2, "Remove polygon file");
			T.SetToolTip(this.m_applyButton, "Apply the settings to the interpolation");
			T.SetToolTip(this.m_closeButton, "Close the form without revising results");
			T.SetToolTip(this.m_okButton, "Close the form and accept revisions");
		}
		/// <summary>
		/// After OK this is the same instance as m_Z, not a copy.
		/// </summary>
		public float[] Results 
		{ 
			get {return m_Z_origin;}
		}
		/// <summary>
		/// Positions come from cell centres, so Z must hold at least grid.LC values. m_Z is a
		/// separate copy so that Apply never touches the caller's array before OK.
		/// </summary>
		public void PopulateArrays(Grid grid, float[] Z)
		{
			// All three arrays are sized by grid.LC, not by Z.Length. For example, with LC = 500
			// and a caller array of 520 entries, only the first 500 are copied, and after OK,
			// Results returns a 500-entry array.
			m_X = new double[grid.LC];
			m_Y = new double[grid.LC];
			m_Z = new float[grid.LC];
			m_Z_origin = Z;

			for (int n = 0; n < grid.LC; n++)
			{
				m_X[n] = grid.Cells[n].Xc;
				m_Y[n] = grid.Cells[n].Yc;
				m_Z[n] = Z[n];
			}
		}
		/// <summary>
		/// X and Y are kept by reference, while Z is copied into m_Z. X and Y are expected to have
		/// Z.Length entries.
		/// </summary>
		public void PopulateArrays(double[] X, double[] Y, float[] Z)
		{
			// Calling this after construction replaces the positions used by the entered-value
			// routine. m_grid is unchanged, so the data-file routines still use the grid's cells.
			m_X = X;
			m_Y = Y;
			m_Z_origin = Z;
			
			m_Z = new float[Z.Length];
			for (int n = 0; n < Z.Length; n++)
			{
				m_Z[n] = Z[n];
			}
		}
		/// <summary>
		/// Wired to the Grid Cell Area, Within Polygon and None buttons.
		/// </summary>
		private void OnPolygonCheck(object sender, EventArgs e)
		{
			// Disabling the box only blocks editing the list. What decides whether polygons apply
			// is the m_rmPoly check made in OnApply.
			m_polygonFileBox.Enabled = m_rmPoly.Checked;
			// The overlap-count option is only offered for positional values over the whole grid
			// with inverse distance. The same rule is repeated in every check handler, so each
			// handler leaves it consistent.
			m_enableOR.Enabled = m_ovrGrad.Checked && m_rmTS.Checked && m_matInverse.Checked;
			m_orCount.Enabled = m_enableOR.Enabled && m_enableOR.Checked;
		}
		/// <summary>
		/// Wired to the Entered and Positional Values buttons, so it runs for both the button being
		/// cleared and the one being set.
		/// </summary>
		private void OnValueCheck(object sender, EventArgs e)
		{
			// The data-file list only feeds the Positional Values path, and the text box only
			// feeds the Entered path.
			m_dataInterpBox.Enabled = m_ovrGrad.Checked;
			m_ovrParam.Enabled = m_ovrVal.Checked;
			m_enableOR.Enabled = m_ovrGrad.Checked && m_rmTS.Checked && m_matInverse.Checked;
			m_orCount.Enabled = m_enableOR.Enabled && m_enableOR.Checked;

		}
		private void OnMethodCheck(object sender, EventArgs e)
		{
			// Raised for both the button being unchecked and the one being checked, and each call
			// takes the sender's Tag.
			m_method = Convert.ToInt32(((RadioButton)sender).Tag);
			m_enableOR.Enabled = m_ovrGrad.Checked && m_rmTS.Checked && m_matInverse.Checked;
			m_orCount.Enabled = m_enableOR.Enabled && m_enableOR.Checked;
		}
		/// <summary>
		/// Several files can be picked at once. Each one becomes a FileItem appended to m_files.
		/// </summary>
		private void OnLoadData(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog loadDialog = new OpenFileDialog();
				loadDialog.Title	= EVRALIX.EE.Properties.Resources.S4994;
				loadDialog.Filter = string.Concat(FilterString.XyzFiles, "|", FilterString.TxtFiles, "|", FilterString.AllFiles);
				loadDialog.FilterIndex	= 1;
				loadDialog.Multiselect	= true;
				loadDialog.InitialDirectory	= FolderSettings.GetWorkingFolder("");

				if (loadDialog.ShowDialog(this) == DialogResult.OK)
				{
					foreach (var fileName in loadDialog.FileNames)
					{
						// Adding the same file again gives a second entry; nothing is
						// de-duplicated.
						this.m_files.Add(new FileItem(fileName));
					}
					// The list instance doesn't change, so the binding is cleared first to make
					// the ListBox re-read it.
					FileListB.DataSource = null;
					FileListB.DataSource = this.m_files;
					// The working folder follows the first selected file.
					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(loadDialog.FileName)); 
				}
			}
			catch (Exception ex)
			{
				// If a FileItem constructor throws partway through, files added before it stay in
				// m_files. The rebinding is skipped, so the ListBox does not show them until the
				// list is next rebound.
				MessageBox.Show(ex.Message, EVRALIX.EE.Properties.Resources.S4994, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}		
		}
		/// <summary>
		/// Each selected file is read into its own overlay layer. The layers are appended to
		/// m_polygons in selection order.
		/// </summary>
		private void OnLoadPolygons(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog loadDialog = new OpenFileDialog();
				loadDialog.Title	= EVRALIX.EE.Properties.Resources.S5350;
				loadDialog.Filter	= string.Concat(FilterString.VectorData, "|", FilterString.PolyFiles);
				loadDialog.FilterIndex	= 1;
				loadDialog.Multiselect	= true;
				loadDialog.InitialDirectory = FolderSettings.GetWorkingFolder("");

				if (loadDialog.ShowDialog(this) == DialogResult.OK)
				{
					foreach (var fileName in loadDialog.FileNames)
					{
						// Layer ids are one-based and taken from the current count, so after
						// removals a new id can equal an existing one.
						OverlayLayer layer = new OverlayLayer(m_polygons.Count + 1, false);
						// A read failure here leaves the earlier layers from this selection in
						// m_polygons, unshown, as with data files.
						layer.ReadFromFile(fileName, true);
						this.m_polygons.Add(layer);
					}
					PolygonListB.DataSource = null;
					PolygonListB.DataSource = this.m_polygons;

					EVRALIX.FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(loadDialog.FileName));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, EVRALIX.EE.Properties.Resources.S5350, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}		
		}
		private void OnRemoveFiles(object sender, EventArgs e)
		{
			// Indices are removed from the last selected to the first, so each removal leaves the
			// lower indices still pointing at the same items.
			for (int n = this.FileListB.SelectedIndices.Count - 1; n >= 0 ; n--)
			{
				// For example, with items 1 and 3 selected, item 3 is removed first and then item
				// 1, so the second removal still hits the intended item.
				int i = this.FileListB.SelectedIndices[n];
				this.m_files.RemoveAt(i);
			}
			FileListB.DataSource = null;
			FileListB.DataSource = this.m_files;
			// The list is rebound after the removals so that the ListBox shows the shortened list.
			FileListB.Refresh();
		}
		private void OnRemovePolygons(object sender, EventArgs e)
		{
			for (int n = this.PolygonListB.SelectedIndices.Count - 1; n >= 0 ; n--)
			{
				int i = this.PolygonListB.SelectedIndices[n];
				this.m_polygons.RemoveAt(i);
			}
			PolygonListB.DataSource = null;
			PolygonListB.DataSource = this.m_polygons;
			PolygonListB.Refresh();
		}
		/// <summary>
		/// Runs one revision pass over m_Z. It validates the entered value, chooses the polygon
		/// constraint, dispatches on the value source and m_method, then reports the count and
		/// elapsed time.
		/// </summary>
		private void OnApply(object sender, EventArgs e)
		{
			this.Cursor	= System.Windows.Forms.Cursors.WaitCursor;

			int count = 0;
			// If parsing fails while Positional Values is checked, val is left at 0, but that path
			// never reads it.
			float val = 0f;
			// An entered value that doesn't parse stops the run before any cell is revised.
			if (!float.TryParse(m_ovrParam.Text, out val) && this.m_ovrVal.Checked)
			{
				this.Cursor	= System.Windows.Forms.Cursors.Default;
				MessageBox.Show("The entered value is not a valid number.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Null means no polygon constraint, so every cell is eligible.
			List<OverlayLayer> overlays = this.m_rmPoly.Checked? this.m_polygons : null;

			// The stopwatch covers the revision call and the progress-bar update only, not the
			// validation above.
			Stopwatch watch = new Stopwatch();
			// A null result is taken to mean every cell was revised.
			List<int> indices = null;

			if (this.m_ovrVal.Checked)
			{
				watch.Start();
				// For an entered value, Inverse Distance and Averaging (0 and 1) both use mode 0.
				// Set Overlap (2) uses mode 2 and Set Surface (3) uses mode 1.
				switch (m_method)
				{
				case 0:
				case 1:	indices = EVRALIX.Interpolation2D.SetValue(m_X, m_Y, ref m_Z, overlays, progressBar1, val, 0); break;
				case 2:	indices = EVRALIX.Interpolation2D.SetValue(m_X, m_Y, ref m_Z, overlays, progressBar1, val, 2); break;
				case 3:	indices = EVRALIX.Interpolation2D.SetValue(m_X, m_Y, ref m_Z, overlays, progressBar1, val, 1); break;
				}
				// For example, a null return over 1,000 values reports 1000, and a list of 40
				// indices reports 40.
				count = indices == null ? m_Z.Length : indices.Count;
				// The progress bar is forced to full, whatever position the routine left it at.
				this.progressBar1.Value = this.progressBar1.Maximum;
				watch.Stop();
				MessageBox.Show(string.Format("{0} cells revised in {1}", count, watch.Elapsed), EE_Config.ApplicationName());
			}
			else
			{
				// Each Apply works on m_Z as left by earlier runs, so repeated runs build on one
				// another until the dialog is closed.
				watch.Start();
				switch (m_method)
				{
				// Inverse Distance is the only method given the quadrant, neighbour and power
				// settings. Averaging takes none of them.
				case 0:	indices = global::Interpolations.Interpolate(m_grid, ref m_Z, m_files, overlays, progressBar1, m_quads, m_neighbours, m_power); break;
				case 1:	indices = global::Interpolations.Average(m_grid, ref m_Z, m_files, overlays, progressBar1); break;
				// Set Overlap and Set Surface pass modes 2 and 1, the same mapping the
				// entered-value branch uses.
				case 2:	indices = global::Interpolations.SetValue(m_grid, ref m_Z, m_files, overlays, progressBar1, 2); break;
				case 3:	indices = global::Interpolations.SetValue(m_grid, ref m_Z, m_files, overlays, progressBar1, 1); break;
				}
				count = indices == null ? m_Z.Length : indices.Count;
				this.progressBar1.Value = this.progressBar1.Maximum;
				watch.Stop();
				MessageBox.Show(string.Format("{0} cells revised in {1}", count, watch.Elapsed), EE_Config.ApplicationName());
			}
			
			// OK stays disabled until at least one Apply has run.
			this.m_okButton.Enabled	= true;
			// The wait cursor stays until both message boxes have been dismissed, because
			// MessageBox.Show blocks until it closes.
			this.Cursor	= System.Windows.Forms.Cursors.Default;
		}
		private void OnOK(object sender, EventArgs e)
		{
			// The dialog result of OK is set on the button, so this only has to publish the
			// working array.
			m_Z_origin = m_Z;
		}
		/// <summary>
		/// The current settings are written into EE_General.GenOpts as text before frmOptionView is
		/// shown, and Def is read back only if that dialog returns OK.
		/// </summary>
		private void OnOptions(object sender, EventArgs e)
		{
			// Three options in this order: power, neighbour count, quadrant count. The indices
			// used when reading them back depend on this order.
			int count = 3;
			EE_General.GenOpts.Caption = EVRALIX.EE.Properties.Resources.S3028;
			EE_General.GenOpts.nOpts		= count;
			EE_General.GenOpts.Prompt		= new string[count];
			EE_General.GenOpts.Def			= new string[count];
			EE_General.GenOpts.DefToolTips	= new string[count];
			EE_General.GenOpts.Prompt[0]	= EVRALIX.EE.Properties.Resources.S5063;
			EE_General.GenOpts.Def[0]		= m_power.ToString();
			EE_General.GenOpts.Prompt[1]	= EVRALIX.EE.Properties.Resources.S4354;
			EE_General.GenOpts.Def[1]		= m_neighbours.ToString();
			EE_General.GenOpts.Prompt[2]	= EVRALIX.EE.Properties.Resources.S4355;
			EE_General.GenOpts.Def[2]		= m_quads.ToString();

			frmOptionView form	= new frmOptionView(null);
			EVRALIX.Utilities.SetControlCenter(this, form);
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				// A value that fails to parse keeps the field's previous value.
				m_power = Utilities.ParseDbl(EE_General.GenOpts.Def[0], m_power);
				// The new values go straight into the fields with no range check. For example,
				// entering 0 neighbours passes 0 to the next Inverse Distance run.
				m_neighbours = Utilities.ParseInt(EE_General.GenOpts.Def[1], m_neighbours);
				m_quads = Utilities.ParseInt(EE_General.GenOpts.Def[2], m_quads);
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.m_components != null)
			{
				this.m_components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Several designer settings match the handlers' rules at startup. Entered, Grid Cell Area
		/// and Inverse Distance start checked. The data and polygon boxes start disabled. OK starts
		/// disabled. Enter triggers Apply because it is the AcceptButton, and Close returns Cancel.
		/// The method buttons carry Tags "0" to "3" for OnMethodCheck.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_closeButton = new System.Windows.Forms.Button();
			this.m_okButton = new System.Windows.Forms.Button();
			this.m_applyButton = new System.Windows.Forms.Button();
			this.m_dataInterpBox = new System.Windows.Forms.GroupBox();
			this.FileListB = new System.Windows.Forms.ListBox();
			this.m_dataList = new System.Windows.Forms.Panel();
			this.m_dataRemove = new System.Windows.Forms.Button();
			this.m_dataAdd = new System.Windows.Forms.Button();
			this.m_polygonFileBox = new System.Windows.Forms.GroupBox();
			this.PolygonListB = new System.Windows.Forms.ListBox();
			this.m_polygonFileList = new System.Windows.Forms.Panel();
			this.m_polF2 = new System.Windows.Forms.Button();
			this.m_polF1 = new System.Windows.Forms.Button();
			this.m_dataEvaluation = new System.Windows.Forms.GroupBox();
			this.SettingsButton2 = new System.Windows.Forms.Button();
			this.m_matMeans = new System.Windows.Forms.RadioButton();
			this.m_matSetOverlapSurface = new System.Windows.Forms.RadioButton();
			this.m_matSetOverlap = new System.Windows.Forms.RadioButton();
			this.m_matInverse = new System.Windows.Forms.RadioButton();
			this.m_OVRpolOptions = new System.Windows.Forms.GroupBox();
			this.m_ovrParam = new System.Windows.Forms.TextBox();
			this.m_ovrNone = new System.Windows.Forms.RadioButton();
			this.m_ovrGrad = new System.Windows.Forms.RadioButton();
			this.m_ovrVal = new System.Windows.Forms.RadioButton();
			this.m_OVRtypeOptions = new System.Windows.Forms.GroupBox();
			this.m_rmPoly = new System.Windows.Forms.RadioButton();
			this.m_rmTS = new System.Windows.Forms.RadioButton();
			this.m_neighbourCount = new System.Windows.Forms.Label();
			this.m_orCount = new System.Windows.Forms.NumericUpDown();
			this.m_enableOR = new System.Windows.Forms.CheckBox();
			this.m_progressGroup = new System.Windows.Forms.GroupBox();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.m_dataInterpBox.SuspendLayout();
			this.m_dataList.SuspendLayout();
			this.m_polygonFileBox.SuspendLayout();
			this.m_polygonFileList.SuspendLayout();
			this.m_dataEvaluation.SuspendLayout();
			this.m_OVRpolOptions.SuspendLayout();
			this.m_OVRtypeOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_orCount)).BeginInit();
			this.m_progressGroup.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_closeButton
			// 
			this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_closeButton.Location = new System.Drawing.Point(403, 7);
			this.m_closeButton.Margin = new System.Windows.Forms.Padding(4);
			this.m_closeButton.Name = "m_closeButton";
			this.m_closeButton.Size = new System.Drawing.Size(100, 28);
			this.m_closeButton.TabIndex = 46;
			this.m_closeButton.Text = "Close";
			this.m_closeButton.UseVisualStyleBackColor = true;
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_okButton.Enabled = false;
			this.m_okButton.Location = new System.Drawing.Point(285, 7);
			this.m_okButton.Margin = new System.Windows.Forms.Padding(4);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(100, 28);
			this.m_okButton.TabIndex = 45;
			this.m_okButton.Text = "OK";
			this.m_okButton.UseVisualStyleBackColor = true;
			this.m_okButton.Click += new System.EventHandler(this.OnOK);
			// 
			// m_applyButton
			// 
			this.m_applyButton.Location = new System.Drawing.Point(13, 7);
			this.m_applyButton.Margin = new System.Windows.Forms.Padding(4);
			this.m_applyButton.Name = "m_applyButton";
			this.m_applyButton.Size = new System.Drawing.Size(224, 28);
			this.m_applyButton.TabIndex = 44;
			this.m_applyButton.Text = "APPLY";
			this.m_applyButton.UseVisualStyleBackColor = true;
			this.m_applyButton.Click += new System.EventHandler(this.OnApply);
			// 
			// m_dataInterpBox
			// 
			this.m_dataInterpBox.Controls.Add(this.FileListB);
			this.m_dataInterpBox.Controls.Add(this.m_dataList);
			this.m_dataInterpBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dataInterpBox.Enabled = false;
			this.m_dataInterpBox.Location = new System.Drawing.Point(0, 348);
			this.m_dataInterpBox.Margin = new System.Windows.Forms.Padding(4);
			this.m_dataInterpBox.Name = "m_dataInterpBox";
			this.m_dataInterpBox.Padding = new System.Windows.Forms.Padding(4);
			this.m_dataInterpBox.Size = new System.Drawing.Size(591, 164);
			this.m_dataInterpBox.TabIndex = 39;
			this.m_dataInterpBox.TabStop = false;
			this.m_dataInterpBox.Text = "Interpolation Data From";
			// 
			// FileListB
			// 
			this.FileListB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FileListB.FormattingEnabled = true;
			this.FileListB.ItemHeight = 16;
			this.FileListB.Location = new System.Drawing.Point(4, 19);
			this.FileListB.Margin = new System.Windows.Forms.Padding(4);
			this.FileListB.Name = "FileListB";
			this.FileListB.Size = new System.Drawing.Size(583, 105);
			this.FileListB.TabIndex = 5;
			// 
			// m_dataList
			// 
			this.m_dataList.Controls.Add(this.m_dataRemove);
			this.m_dataList.Controls.Add(this.m_dataAdd);
			this.m_dataList.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_dataList.Location = new System.Drawing.Point(4, 124);
			this.m_dataList.Margin = new System.Windows.Forms.Padding(4);
			this.m_dataList.Name = "m_dataList";
			this.m_dataList.Size = new System.Drawing.Size(583, 36);
			this.m_dataList.TabIndex = 7;
			// 
			// m_dataRemove
			// 
			this.m_dataRemove.Location = new System.Drawing.Point(135, 4);
			this.m_dataRemove.Margin = new System.Windows.Forms.Padding(4);
			this.m_dataRemove.Name = "m_dataRemove";
			this.m_dataRemove.Size = new System.Drawing.Size(100, 28);
			this.m_dataRemove.TabIndex = 7;
			this.m_dataRemove.Text = "Remove";
			this.m_dataRemove.UseVisualStyleBackColor = true;
			this.m_dataRemove.Click += new System.EventHandler(this.OnRemoveFiles);
			// 
			// m_dataAdd
			// 
			this.m_dataAdd.Location = new System.Drawing.Point(9, 4);
			this.m_dataAdd.Margin = new System.Windows.Forms.Padding(4);
			this.m_dataAdd.Name = "m_dataAdd";
			this.m_dataAdd.Size = new System.Drawing.Size(100, 28);
			this.m_dataAdd.TabIndex = 6;
			this.m_dataAdd.Text = "Add";
			this.m_dataAdd.UseVisualStyleBackColor = true;
			this.m_dataAdd.Click += new System.EventHandler(this.OnLoadData);
			// 
			// m_polygonFileBox
			// 
			this.m_polygonFileBox.Controls.Add(this.PolygonListB);
			this.m_polygonFileBox.Controls.Add(this.m_polygonFileList);
			this.m_polygonFileBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_polygonFileBox.Enabled = false;
			this.m_polygonFileBox.Location = new System.Drawing.Point(0, 0);
			this.m_polygonFileBox.Margin = new System.Windows.Forms.Padding(4);
			this.m_polygonFileBox.Name = "m_polygonFileBox";
			this.m_polygonFileBox.Padding = new System.Windows.Forms.Padding(4);
			this.m_polygonFileBox.Size = new System.Drawing.Size(591, 153);
			this.m_polygonFileBox.TabIndex = 38;
			this.m_polygonFileBox.TabStop = false;
			this.m_polygonFileBox.Text = "Override By Polygons";
			// 
			// PolygonListB
			// 
			this.PolygonListB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PolygonListB.FormattingEnabled = true;
			this.PolygonListB.ItemHeight = 16;
			this.PolygonListB.Location = new System.Drawing.Point(4, 19);
			this.PolygonListB.Margin = new System.Windows.Forms.Padding(4);
			this.PolygonListB.Name = "PolygonListB";
			this.PolygonListB.Size = new System.Drawing.Size(583, 94);
			this.PolygonListB.TabIndex = 1;
			// 
			// m_polygonFileList
			// 
			this.m_polygonFileList.Controls.Add(this.m_polF2);
			this.m_polygonFileList.Controls.Add(this.m_polF1);
			this.m_polygonFileList.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_polygonFileList.Location = new System.Drawing.Point(4, 113);
			this.m_polygonFileList.Margin = new System.Windows.Forms.Padding(4);
			this.m_polygonFileList.Name = "m_polygonFileList";
			this.m_polygonFileList.Size = new System.Drawing.Size(583, 36);
			this.m_polygonFileList.TabIndex = 6;
			// 
			// m_polF2
			// 
			this.m_polF2.Location = new System.Drawing.Point(135, 4);
			this.m_polF2.Margin = new System.Windows.Forms.Padding(4);
			this.m_polF2.Name = "m_polF2";
			this.m_polF2.Size = new System.Drawing.Size(100, 28);
			this.m_polF2.TabIndex = 4;
			this.m_polF2.Text = "Remove";
			this.m_polF2.UseVisualStyleBackColor = true;
			this.m_polF2.Click += new System.EventHandler(this.OnRemovePolygons);
			// 
			// m_polF1
			// 
			this.m_polF1.Location = new System.Drawing.Point(9, 4);
			this.m_polF1.Margin = new System.Windows.Forms.Padding(4);
			this.m_polF1.Name = "m_polF1";
			this.m_polF1.Size = new System.Drawing.Size(100, 28);
			this.m_polF1.TabIndex = 3;
			this.m_polF1.Text = "Add";
			this.m_polF1.UseVisualStyleBackColor = true;
			this.m_polF1.Click += new System.EventHandler(this.OnLoadPolygons);
			// 
			// m_dataEvaluation
			// 
			this.m_dataEvaluation.Controls.Add(this.SettingsButton2);
			this.m_dataEvaluation.Controls.Add(this.m_matMeans);
			this.m_dataEvaluation.Controls.Add(this.m_matSetOverlapSurface);
			this.m_dataEvaluation.Controls.Add(this.m_matSetOverlap);
			this.m_dataEvaluation.Controls.Add(this.m_matInverse);
			this.m_dataEvaluation.Location = new System.Drawing.Point(4, 98);
			this.m_dataEvaluation.Margin = new System.Windows.Forms.Padding(4);
			this.m_dataEvaluation.Name = "m_dataEvaluation";
			this.m_dataEvaluation.Padding = new System.Windows.Forms.Padding(4);
			this.m_dataEvaluation.Size = new System.Drawing.Size(579, 58);
			this.m_dataEvaluation.TabIndex = 4;
			this.m_dataEvaluation.TabStop = false;
			this.m_dataEvaluation.Text = "Evaluation Method";
			// 
			// SettingsButton2
			// 
			this.SettingsButton2.Location = new System.Drawing.Point(540, 20);
			this.SettingsButton2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.SettingsButton2.Name = "SettingsButton2";
			this.SettingsButton2.Size = new System.Drawing.Size(33, 27);
			this.SettingsButton2.TabIndex = 4;
			this.SettingsButton2.Text = "...";
			this.SettingsButton2.UseVisualStyleBackColor = true;
			this.SettingsButton2.Click += new System.EventHandler(this.OnOptions);
			// 
			// m_matMeans
			// 
			this.m_matMeans.AutoSize = true;
			this.m_matMeans.Location = new System.Drawing.Point(408, 23);
			this.m_matMeans.Margin = new System.Windows.Forms.Padding(4);
			this.m_matMeans.Name = "m_matMeans";
			this.m_matMeans.Size = new System.Drawing.Size(95, 21);
			this.m_matMeans.TabIndex = 3;
			this.m_matMeans.Tag = "1";
			this.m_matMeans.Text = "Averaging";
			this.m_matMeans.UseVisualStyleBackColor = true;
			this.m_matMeans.CheckedChanged += new System.EventHandler(this.OnMethodCheck);
			// 
			// m_matSetOverlapSurface
			// 
			this.m_matSetOverlapSurface.AutoSize = true;
			this.m_matSetOverlapSurface.Location = new System.Drawing.Point(292, 23);
			this.m_matSetOverlapSurface.Margin = new System.Windows.Forms.Padding(4);
			this.m_matSetOverlapSurface.Name = "m_matSetOverlapSurface";
			this.m_matSetOverlapSurface.Size = new System.Drawing.Size(98, 21);
			this.m_matSetOverlapSurface.TabIndex = 2;
			this.m_matSetOverlapSurface.Tag = "3";
			this.m_matSetOverlapSurface.Text = "Set Surface";
			this.m_matSetOverlapSurface.UseVisualStyleBackColor = true;
			this.m_matSetOverlapSurface.CheckedChanged += new System.EventHandler(this.OnMethodCheck);
			// 
			// m_matSetOverlap
			// 
			this.m_matSetOverlap.AutoSize = true;
			this.m_matSetOverlap.Location = new System.Drawing.Point(169, 23);
			this.m_matSetOverlap.Margin = new System.Windows.Forms.Padding(4);
			this.m_matSetOverlap.Name = "m_matSetOverlap";
			this.m_matSetOverlap.Size = new System.Drawing.Size(97, 21);
			this.m_matSetOverlap.TabIndex = 1;
			this.m_matSetOverlap.Tag = "2";
			this.m_matSetOverlap.Text = "Set Overlap";
			this.m_matSetOverlap.UseVisualStyleBackColor = true;
			this.m_matSetOverlap.CheckedChanged += new System.EventHandler(this.OnMethodCheck);
			// 
			// m_matInverse
			// 
			this.m_matInverse.AutoSize = true;
			this.m_matInverse.Checked = true;
			this.m_matInverse.Location = new System.Drawing.Point(13, 23);
			this.m_matInverse.Margin = new System.Windows.Forms.Padding(4);
			this.m_matInverse.Name = "m_matInverse";
			this.m_matInverse.Size = new System.Drawing.Size(126, 21);
			this.m_matInverse.TabIndex = 0;
			this.m_matInverse.TabStop = true;
			this.m_matInverse.Tag = "0";
			this.m_matInverse.Text = "Inverse Distance";
			this.m_matInverse.UseVisualStyleBackColor = true;
			this.m_matInverse.CheckedChanged += new System.EventHandler(this.OnMethodCheck);
			// 
			// m_OVRpolOptions
			// 
			this.m_OVRpolOptions.Controls.Add(this.m_ovrParam);
			this.m_OVRpolOptions.Controls.Add(this.m_ovrNone);
			this.m_OVRpolOptions.Controls.Add(this.m_ovrGrad);
			this.m_OVRpolOptions.Controls.Add(this.m_ovrVal);
			this.m_OVRpolOptions.Location = new System.Drawing.Point(317, 4);
			this.m_OVRpolOptions.Margin = new System.Windows.Forms.Padding(4);
			this.m_OVRpolOptions.Name = "m_OVRpolOptions";
			this.m_OVRpolOptions.Padding = new System.Windows.Forms.Padding(4);
			this.m_OVRpolOptions.Size = new System.Drawing.Size(265, 86);
			this.m_OVRpolOptions.TabIndex = 3;
			this.m_OVRpolOptions.TabStop = false;
			this.m_OVRpolOptions.Text = "Polygon Override";
			// 
			// m_ovrParam
			// 
			this.m_ovrParam.Location = new System.Drawing.Point(112, 23);
			this.m_ovrParam.Margin = new System.Windows.Forms.Padding(4);
			this.m_ovrParam.Name = "m_ovrParam";
			this.m_ovrParam.Size = new System.Drawing.Size(92, 22);
			this.m_ovrParam.TabIndex = 2;
			this.m_ovrParam.Tag = "2";
			this.m_ovrParam.Text = "0.1";
			this.m_ovrParam.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// m_ovrNone
			// 
			this.m_ovrNone.AutoSize = true;
			this.m_ovrNone.Checked = true;
			this.m_ovrNone.Location = new System.Drawing.Point(-219, 22);
			this.m_ovrNone.Margin = new System.Windows.Forms.Padding(4);
			this.m_ovrNone.Name = "m_ovrNone";
			this.m_ovrNone.Size = new System.Drawing.Size(104, 21);
			this.m_ovrNone.TabIndex = 2;
			this.m_ovrNone.TabStop = true;
			this.m_ovrNone.Tag = "0";
			this.m_ovrNone.Text = "None";
			this.m_ovrNone.UseVisualStyleBackColor = true;
			this.m_ovrNone.CheckedChanged += new System.EventHandler(this.OnPolygonCheck);
			// 
			// m_ovrGrad
			// 
			this.m_ovrGrad.AutoSize = true;
			this.m_ovrGrad.Location = new System.Drawing.Point(8, 53);
			this.m_ovrGrad.Margin = new System.Windows.Forms.Padding(4);
			this.m_ovrGrad.Name = "m_ovrGrad";
			this.m_ovrGrad.Size = new System.Drawing.Size(147, 21);
			this.m_ovrGrad.TabIndex = 1;
			this.m_ovrGrad.Tag = "2";
			this.m_ovrGrad.Text = "Positional Values";
			this.m_ovrGrad.UseVisualStyleBackColor = true;
			this.m_ovrGrad.CheckedChanged += new System.EventHandler(this.OnValueCheck);
			// 
			// m_ovrVal
			// 
			this.m_ovrVal.AutoSize = true;
			this.m_ovrVal.Checked = true;
			this.m_ovrVal.Location = new System.Drawing.Point(8, 24);
			this.m_ovrVal.Margin = new System.Windows.Forms.Padding(4);
			this.m_ovrVal.Name = "m_ovrVal";
			this.m_ovrVal.Size = new System.Drawing.Size(85, 21);
			this.m_ovrVal.TabIndex = 0;
			this.m_ovrVal.TabStop = true;
			this.m_ovrVal.Tag = "0";
			this.m_ovrVal.Text = "Entered";
			this.m_ovrVal.UseVisualStyleBackColor = true;
			this.m_ovrVal.CheckedChanged += new System.EventHandler(this.OnValueCheck);
			// 
			// m_OVRtypeOptions
			// 
			this.m_OVRtypeOptions.Controls.Add(this.m_rmPoly);
			this.m_OVRtypeOptions.Controls.Add(this.m_rmTS);
			this.m_OVRtypeOptions.Location = new System.Drawing.Point(4, 4);
			this.m_OVRtypeOptions.Margin = new System.Windows.Forms.Padding(4);
			this.m_OVRtypeOptions.Name = "m_OVRtypeOptions";
			this.m_OVRtypeOptions.Padding = new System.Windows.Forms.Padding(4);
			this.m_OVRtypeOptions.Size = new System.Drawing.Size(305, 86);
			this.m_OVRtypeOptions.TabIndex = 1;
			this.m_OVRtypeOptions.TabStop = false;
			this.m_OVRtypeOptions.Text = "Override Type";
			// 
			// m_rmPoly
			// 
			this.m_rmPoly.AutoSize = true;
			this.m_rmPoly.Location = new System.Drawing.Point(15, 53);
			this.m_rmPoly.Margin = new System.Windows.Forms.Padding(4);
			this.m_rmPoly.Name = "m_rmPoly";
			this.m_rmPoly.Size = new System.Drawing.Size(220, 21);
			this.m_rmPoly.TabIndex = 3;
			this.m_rmPoly.Tag = "2";
			this.m_rmPoly.Text = "Interpolate Within Polygon Area(s)";
			this.m_rmPoly.UseVisualStyleBackColor = true;
			this.m_rmPoly.CheckedChanged += new System.EventHandler(this.OnPolygonCheck);
			// 
			// m_rmTS
			// 
			this.m_rmTS.AutoSize = true;
			this.m_rmTS.Checked = true;
			this.m_rmTS.Location = new System.Drawing.Point(13, 24);
			this.m_rmTS.Margin = new System.Windows.Forms.Padding(4);
			this.m_rmTS.Name = "m_rmTS";
			this.m_rmTS.Size = new System.Drawing.Size(104, 21);
			this.m_rmTS.TabIndex = 2;
			this.m_rmTS.TabStop = true;
			this.m_rmTS.Tag = "0";
			this.m_rmTS.Text = "Grid Cell Area";
			this.m_rmTS.UseVisualStyleBackColor = true;
			this.m_rmTS.CheckedChanged += new System.EventHandler(this.OnPolygonCheck);
			// 
			// m_neighbourCount
			// 
			this.m_neighbourCount.AutoSize = true;
			this.m_neighbourCount.Location = new System.Drawing.Point(215, 164);
			this.m_neighbourCount.Name = "m_neighbourCount";
			this.m_neighbourCount.Size = new System.Drawing.Size(208, 17);
			this.m_neighbourCount.TabIndex = 6;
			this.m_neighbourCount.Text = "Check to use overlap count of:";
			this.m_neighbourCount.Visible = false;
			// 
			// m_orCount
			// 
			this.m_orCount.Location = new System.Drawing.Point(130, 162);
			this.m_orCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_orCount.Name = "m_orCount";
			this.m_orCount.Size = new System.Drawing.Size(79, 22);
			this.m_orCount.TabIndex = 5;
			this.m_orCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_orCount.Visible = false;
			// 
			// m_enableOR
			// 
			this.m_enableOR.AutoSize = true;
			this.m_enableOR.Location = new System.Drawing.Point(19, 163);
			this.m_enableOR.Name = "m_enableOR";
			this.m_enableOR.Size = new System.Drawing.Size(110, 21);
			this.m_enableOR.TabIndex = 4;
			this.m_enableOR.Text = "Override if >=";
			this.m_enableOR.UseVisualStyleBackColor = true;
			this.m_enableOR.Visible = false;
			// 
			// m_progressGroup
			// 
			this.m_progressGroup.Controls.Add(this.progressBar1);
			this.m_progressGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_progressGroup.Location = new System.Drawing.Point(0, 0);
			this.m_progressGroup.Margin = new System.Windows.Forms.Padding(4);
			this.m_progressGroup.Name = "m_progressGroup";
			this.m_progressGroup.Padding = new System.Windows.Forms.Padding(4);
			this.m_progressGroup.Size = new System.Drawing.Size(591, 46);
			this.m_progressGroup.TabIndex = 43;
			this.m_progressGroup.TabStop = false;
			this.m_progressGroup.Text = "Progress";
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBar1.Location = new System.Drawing.Point(4, 19);
			this.progressBar1.Margin = new System.Windows.Forms.Padding(4);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(583, 23);
			this.progressBar1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.m_neighbourCount);
			this.panel2.Controls.Add(this.m_OVRtypeOptions);
			this.panel2.Controls.Add(this.m_OVRpolOptions);
			this.panel2.Controls.Add(this.m_dataEvaluation);
			this.panel2.Controls.Add(this.m_enableOR);
			this.panel2.Controls.Add(this.m_orCount);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(591, 195);
			this.panel2.TabIndex = 2;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.m_polygonFileBox);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 195);
			this.panel3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(591, 153);
			this.panel3.TabIndex = 38;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.m_applyButton);
			this.panel1.Controls.Add(this.m_okButton);
			this.panel1.Controls.Add(this.m_closeButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 558);
			this.panel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(591, 41);
			this.panel1.TabIndex = 44;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.m_progressGroup);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 512);
			this.panel4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(591, 46);
			this.panel4.TabIndex = 44;
			// 
			// frmInterp2D
			// 
			this.AcceptButton = this.m_applyButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(591, 599);
			this.Controls.Add(this.m_dataInterpBox);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInterp2D";
			this.Text = "Revise Interpolated Results";
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_dataInterpBox.ResumeLayout(false);
			this.m_dataList.ResumeLayout(false);
			this.m_polygonFileBox.ResumeLayout(false);
			this.m_polygonFileList.ResumeLayout(false);
			this.m_dataEvaluation.ResumeLayout(false);
			this.m_dataEvaluation.PerformLayout();
			this.m_OVRpolOptions.ResumeLayout(false);
			this.m_OVRpolOptions.PerformLayout();
			this.m_OVRtypeOptions.ResumeLayout(false);
			this.m_OVRtypeOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_orCount)).EndInit();
			this.m_progressGroup.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
