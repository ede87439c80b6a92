/*
 * A dialog that writes a seepage or vegetation class number into a per-cell integer array for a
 * grid. The main constructor picks which class list to show from isGW and the model's ISGWIT
 * setting, and binds that list to the combo box. It then calls PopulateArrays, which copies the
 * cell centres and depths and keeps a reference to the caller's Z array. Pressing Interp copies Z
 * into a float buffer and lets SetValues set either every cell or only the cells inside the loaded
 * boundary polygons. The buffer is then truncated back into the same array, so Results hands the
 * caller its own array, now changed.
 */
namespace EVRALIX.EE
{
	/// <summary>
	/// Summary description for frmInterpGW_VEG.
	/// </summary>
	public class frmInterpGW_VEG : System.Windows.Forms.Form
	{
		#region Private fields

		/// <summary>
		/// Layers read by LoadPolygonFile; its count gives the id of the next layer, and each entry
		/// is paired with the FileItem added to m_files at the same time.
		/// </summary>
		protected System.Collections.Generic.List<object> m_data;
		/// <summary>
		/// Boundary layers from the Load button, bound to lbBoundaries; SetValues and
		/// InterpolateXYZ use them only while radioButton3 is checked.
		/// </summary>
		protected System.Collections.Generic.List<EVRALIX.OverlayLayer> m_polygons;

		/// <summary>
		/// File items matching m_data; only the multiquadratic branch of InterpolateXYZ passes them
		/// on.
		/// </summary>
		protected System.Collections.Generic.List<EVRALIX.FileItem> m_files;

		/// <summary>
		/// Cell centre coordinates indexed by cell number, filled by PopulateArrays and used for
		/// the point-in-polygon tests.
		/// </summary>
		protected double[] m_X;
		protected double[] m_Y;
		/// <summary>
		/// After PopulateArrays this and m_Z_origin refer to the same array object the caller
		/// passed in, so OnInterpolate writes straight into the caller's data.
		/// </summary>
		protected int[] m_Z;
		protected int[] m_Z_origin;
		protected float[] m_depth;
		/// <summary>
		/// Per-cell water column values supplied by the caller; in seepage mode SetValues writes
		/// into it by cell index, so it needs an entry for each cell it touches.
		/// </summary>
		protected float[] m_factor;
		/// <summary>
		/// Compared against Interpolation2D.Method values in InterpolateXYZ; a value that matches
		/// no case makes that method return null.
		/// </summary>
		protected int m_method;

		protected EVRALIX.EFDC.Grid m_grid;
		/// <summary>
		/// Grid cell count (grid.LC), which sets the length of the working buffer in OnInterpolate.
		/// </summary>
		protected int m_celcnt;
		protected int m_lyrcnt;
		protected int m_clscnt;

		/// <summary>
		/// Holds the 0-based combo index from the constructor until OnInterpolate replaces it with
		/// the 1-based class number.
		/// </summary>
		protected int m_clsId;

		/// <summary>
		/// Settings for the multiquadratic interpolation; the constructor gives their defaults and
		/// button1_Click edits them.
		/// </summary>
		protected int m_quads;
		protected int m_neighbours;
		protected double m_power;

		protected EVRALIX.EFDC.Model m_model;
		/// <summary>
		/// Seepage classes, used when ISGWIT is 3; names are matched against polygon names.
		/// </summary>
		protected System.Collections.Generic.List<EVRALIX.EFDC.GWSeepage> SeeP_Classes;
		/// <summary>
		/// Groundwater series, used when ISGWIT is 2 in place of SeeP_Classes.
		/// </summary>
		protected System.Collections.Generic.List<EVRALIX.EFDC.GroundwaterDataSeries> series;
		protected System.Collections.Generic.List<EVRALIX.EFDC.Vegetation> Veg_Classes;
		protected System.Collections.Generic.List<EVRALIX.EFDC.VegDataSeries> VEGSER;

		/// <summary>
		/// True for seepage, false for vegetation; it decides which class list is matched and
		/// whether water column values are written.
		/// </summary>
		protected bool m_isGW;
		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Creates the empty lists and option defaults before the controls exist, so every later
		/// step can rely on them being non-null.
		/// </summary>
		public frmInterpGW_VEG()
		{
			m_data = new System.Collections.Generic.List<object>();
			m_polygons = new System.Collections.Generic.List<EVRALIX.OverlayLayer>();
			m_files = new System.Collections.Generic.List<EVRALIX.FileItem>();

			m_quads = 8;
			m_neighbours = 3;
			m_power = 3.0;

			Veg_Classes = new System.Collections.Generic.List<EVRALIX.EFDC.Vegetation>();
			VEGSER = new System.Collections.Generic.List<EVRALIX.EFDC.VegDataSeries>();
			InitializeComponent();
			this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);


			InitToolTips();
		}


		/// <summary>
		/// Runs the default constructor first, so the controls exist before the combo is bound.
		/// ISGWIT 3 binds the groundwater module classes, 2 binds the GWSER series, and any other
		/// value leaves the combo unbound. The list is bound before SelectedIndex is set because
		/// the index refers to bound items; for example, clsId 2 selects the third class.
		/// </summary>
		public frmInterpGW_VEG(EVRALIX.EFDC.Grid grid, int[] Z, EVRALIX.EFDC.Model model, int clsId, bool isGW, float[] factor = null) : this()
		{
			m_celcnt = grid.LC;
			m_model = model;
			m_isGW = isGW;
			radioButton1.Text = (m_isGW) ? "Seepage" : "Vegetation";
			if (isGW)
			{
				if (m_model.ISGWIT == 3)
				{
					SeeP_Classes = m_model.GroundwaterModule.Classes;
					cbo_GW_class.DataSource = SeeP_Classes;
				}
				else if (m_model.ISGWIT == 2)
				{
					series = m_model.GWSER;
					cbo_GW_class.DataSource = series;
				}
			}
			else
			{
				Veg_Classes = m_model.HydroModule.VegClasses;
				cbo_GW_class.DataSource = Veg_Classes;
				// Vegetation has no water column, so the input and its label are hidden.
				txtWC.Visible = false;
				label3.Visible = false;
			}
			m_clsId = clsId;
			m_grid = grid;
			if (clsId >= 0)
			{
				cbo_GW_class.SelectedIndex = clsId;
			}
			this.PopulateArrays(grid, Z);
			m_factor = factor;
		} // End of frmInterpGW_VEG constructor

		#endregion

		/// <summary>
		/// The same array object passed to the constructor, holding whatever OnInterpolate wrote.
		/// </summary>
		public int[] Results => m_Z_origin;
		public float[] Factor => m_factor;

		/// <summary>
		/// A null grid or Z returns at once and leaves the coordinate arrays unset. Otherwise it
		/// copies each cell's Xc, Yc and Depth by index and stores Z by reference, not as a copy.
		/// </summary>
		public void PopulateArrays(EVRALIX.EFDC.Grid grid, int[] Z)
		{
			if (grid == null || Z == null) return;

			m_X = new double[grid.LC];
			m_Y = new double[grid.LC];
			m_depth = new float[grid.LC];
			m_Z_origin = Z;

			for (int i = 0; i < grid.LC; i++)
			{
				m_X[i] = grid.Cells[i].Xc;
				m_Y[i] = grid.Cells[i].Yc;
				m_depth[i] = grid.Cells[i].Depth;

			}

			m_Z = Z;

			return;
		}

		/// <summary>
		/// Both method buttons call this, so the boundary group is enabled only while polygon mode
		/// is chosen.
		/// </summary>
		private void GeneralCheckedChanged(object sender, System.EventArgs e)
		{
			gbBoundaries.Enabled = radioButton3.Checked;
		} // End of GeneralCheckedChanged

		private void LoadPolygonFile(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.OpenFileDialog oFD = new System.Windows.Forms.OpenFileDialog();
				oFD.Title = "Open Polygon File";
				oFD.Filter = "Overlay Files (*.ovr, *.csv)|*.ovr;*.csv|All Files|*.*";
				oFD.FilterIndex = 1;
				oFD.Multiselect = true;
				oFD.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
				if (oFD.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					foreach (string fileName in oFD.FileNames)
					{

						// Each selected file becomes a layer numbered one past the current count.
						// If reading fails, layers already added in that batch stay, and a message
						// box shows the error.
						EVRALIX.OverlayLayer oly = new OverlayLayer(m_data.Count + 1, false);
						oly.ReadFromFile(fileName, true);
						m_data.Add(oly);
						m_files.Add(new FileItem(fileName));
					}
					// With several files selected, FileName is the first one, so the working
					// folder is set from its directory.
					EVRALIX.FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(oFD.FileName));
				}
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "Open Polygon File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		} // End of LoadPolygonFile

		private void LoadPolygonBoundary(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.OpenFileDialog oFD = new System.Windows.Forms.OpenFileDialog();
				oFD.Title = "Open Polygon Boundary File";
				oFD.Filter = "Overlay Files (*.ovr)|*.ovr|All Files|*.*";
				oFD.FilterIndex = 1;
				oFD.Multiselect = true;
				oFD.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
				if (oFD.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					foreach (string fileName in oFD.FileNames)
					{
						EVRALIX.OverlayLayer oly = new OverlayLayer(m_polygons.Count + 1, false);
						// The type is set before reading, so ReadFromFile sees the layer as a zone
						// polygon layer.
						oly.Type = EVRALIX.LayerType.Poly3D_Zone;
						oly.ReadFromFile(fileName, true);
						m_polygons.Add(oly);
					}
					// DataSource is cleared first because binding the same list object again would
					// not refresh the items shown.
					lbBoundaries.DataSource = null;
					lbBoundaries.DataSource = m_polygons;
					lbBoundaries.SelectedIndex = m_polygons.Count - 1;
					EVRALIX.FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(oFD.FileName));
				}


			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "Open Polygon Boundary File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		} // End of LoadPolygonBoundary

		private void RemovePolygonFile(object sender, System.EventArgs e)
		{
			// Indices are removed from highest to lowest so earlier removals don't shift the ones
			// still waiting; for example, with 1 and 3 selected, 3 goes first and 1 still names
			// the right item.
			for (int i = lbBoundaries.SelectedIndices.Count - 1; i >= 0; i--)
			{
				int index = lbBoundaries.SelectedIndices[i];
				m_polygons.RemoveAt(index);
			}
			lbBoundaries.DataSource = null;
			lbBoundaries.DataSource = m_polygons;
			// When the list is empty this sets -1, which clears the selection.
			lbBoundaries.SelectedIndex = m_polygons.Count - 1;
			lbBoundaries.Refresh();
		} // End of RemovePolygonFile

		private void OnAccepted(object sender, System.EventArgs e)
		{
			// Both fields already refer to the same array, so this assignment leaves Results
			// unchanged.
			m_Z_origin = m_Z;
		}

		private void OnInterpolate(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

			// The combo index is 0-based and class numbers start at 1, so the third item gives 3
			// and no selection (-1) gives 0.
			m_clsId = cbo_GW_class.SelectedIndex + 1;
			// The working copy is sized to the grid's cell count. Any cell beyond the end of m_Z
			// stays 0 and is not written back.
			float[] Z_temp = new float[m_celcnt];
			for (int i = 0; i < m_celcnt; i++)
			{
				if (i < m_Z.Length)
					Z_temp[i] = m_Z[i];
			}
			if (radioButton1.Checked)
			{
				SetValues(m_clsId, ref Z_temp);
			}

			for (int i = 0; i < m_celcnt; i++)
			{
				// The float buffer is truncated back to int; SetValues only writes whole class
				// numbers, so no value changes.
				if (i < m_Z.Length)
					m_Z[i] = (int)Z_temp[i];
			}

			btnApply.Enabled = true;

			this.Cursor = System.Windows.Forms.Cursors.Default;

			return;
		}

		/// <summary>
		/// Set all cells the same value
		/// </summary>
		/// <param name="value"></param>
		public void SetValues(int value, ref float[] Z)
		{
			System.Diagnostics.Stopwatch sW = new System.Diagnostics.Stopwatch();
			sW.Start();

			// Local references for performance
			System.Collections.Generic.List<OverlayLayer> polyBoundaries = (radioButton3.Checked) ? m_polygons : null;

			int counter = 0;
			int labelID = -1;
			float wc = 0f;
			if (m_isGW)
			{
				float.TryParse(txtWC.Text, out wc);
			}
			if ((polyBoundaries != null) && polyBoundaries.Count > 0)
			{
				// Get the number of objects
				int numObjects = 0;
				foreach (OverlayLayer polyLayer in polyBoundaries)
					numObjects += polyLayer.Objects.Count;

				this.pbActivity.Value = 0;
				// Progress counts one step per polygon object per cell; for example, 2 polygons
				// over 1000 cells give 2000 steps. Only the seepage branch increments it, and the
				// last line fills the bar in either case.
				this.pbActivity.Maximum = numObjects * Z.Length;

				foreach (OverlayLayer polyLayer in polyBoundaries)
				{
					if (m_isGW)
					{
						foreach (object obj in polyLayer.Objects)
						{
							if (obj is EVRALIX.Polyline3D)
							{
								EVRALIX.Polyline3D s1 = obj as EVRALIX.Polyline3D;
								if (m_isGW)
								{
									if (m_model.ISGWIT == 3)
									{
										for (int i = 0; i < SeeP_Classes.Count; i++)
										{
											if (s1.Name.Trim() == SeeP_Classes[i].Name.Trim())
											{
												labelID = i + 1;
												break;
											}
										}
									}
									else if (m_model.ISGWIT == 2)
									{
										for (int i = 0; i < series.Count; i++)
										{
											if (s1.Name.Trim() == series[i].Name.Trim())
											{
												labelID = i + 1;
												break;
											}
										}
									}
								}
								// For each grid cell see if it falls within the boundary of the shape file
								for (int i = 0; i < Z.Length; i++)
								{
									if (EVRALIX.PointInPolygon.CrossingsTest(new EVRALIX.Point3D(m_X[i], m_Y[i], 0), s1.Points, false))
									{
										// A polyline whose name matches no class, with no earlier
										// match, falls back to class 1.
										if (labelID < 0) labelID = 1;
										if (polyLayer.Objects.Count > 0)
											Z[i] = labelID;
										else
											Z[i] = value;

										m_factor[i] = wc;
										counter++;
									}
									this.pbActivity.Increment(1);
								}
							}
						}
					}
					else
					{
						foreach (object obj in polyLayer.Objects)
						{
							if (obj is EVRALIX.Polyline3D)
							{
								EVRALIX.Polyline3D s1 = obj as EVRALIX.Polyline3D;
								// For each grid cell see if it falls within the boundary of the shape file
								for (int i = 0; i < Z.Length; i++)
								{
									if (EVRALIX.PointInPolygon.CrossingsTest(new EVRALIX.Point3D(m_X[i], m_Y[i], 0), s1.Points, false))
									{
										for (int j = 0; j < Veg_Classes.Count; j++)
										{
											// Vegetation classes are matched on Desc, not Name,
											// and only for cells found inside the polyline.
											if (s1.Name.Trim() == Veg_Classes[j].Desc.Trim())
											{
												labelID = j + 1;
												break;
											}
										}
										if (labelID < 0) labelID = 1;
										if (polyLayer.Objects.Count > 0)
											Z[i] = labelID;
										else
											Z[i] = value;

										counter++;
									}
								}
							}
						}
					}
				}
			}
			else
			{
				this.pbActivity.Value = 0;
				// Every cell gets the same class and, in seepage mode, the same water column
				// value.
				this.pbActivity.Maximum = Z.Length - 1;

				for (int i = 0; i < Z.Length; i++)
				{
					if (m_isGW) { m_factor[i] = wc; }
					Z[i] = value;
					counter++;
					// Update the progress bar

					this.pbActivity.Increment(1);
				}
			}
			this.pbActivity.Value = this.pbActivity.Maximum;

			sW.Stop();

			// The count is of cell hits, so a cell inside two polygons is counted twice.
			System.Windows.Forms.MessageBox.Show($"{counter} grid cells modified: {sW.Elapsed}", EE_Config.ApplicationName());

		} // End of SetValues

		#region GetPolygonIDNumber
		/// <summary>
		/// Returns the seepage class number whose name matches a label of the layer
		/// </summary>
		/// <param name="layer"></param>
		/// <returns></returns>
		private int GetPolygonID(EVRALIX.OverlayLayer layer)
		{
			if (layer.Labels.Count > 0)
			{
				for (int i = 0; i < layer.Labels.Count; i++)
				{
					if (m_model.ISGWIT == 3)
					{
						for (int j = 0; j < SeeP_Classes.Count; j++)
						{
							if (layer.Labels[i].Text == SeeP_Classes[j].Name)
							{
								return j + 1;
							}
						}
					}
					else if (m_model.ISGWIT == 2)
					{
						for (int j = 0; j < series.Count; j++)
						{
							if (layer.Labels[i].Text == series[j].Name)
							{
								return j + 1;
							}
						}
					}
				} // End of: for(int i = 0; i < layer.Labels.Count; i++)
			} // End of: if(layer.Labels.Count > 0)
			// Nothing found return the default value
			return 0;
		}

		/// <summary>
		/// Only the single class at vegClassID is tried, with names trimmed. Labels are checked
		/// when the layer has any; polyline names are checked only when it has none. The result is
		/// vegClassID + 1 on a match, otherwise the value passed in.
		/// </summary>
		private int GetPolygonID(EVRALIX.OverlayLayer layer, int vegClassID, int value)
		{
			if (layer.Labels.Count > 0)
			{
				for (int i = 0; i < layer.Labels.Count; i++)
				{
					if (vegClassID < Veg_Classes.Count && layer.Labels[i].Text.Trim() == Veg_Classes[vegClassID].Desc.Trim())
					{
						return vegClassID + 1;
					}

				} // End of: for(int i = 0; i < layer.Labels.Count; i++)
			} // End of: if(layer.Labels.Count > 0)
			else if (layer.Objects.Count > 0)
			{
				{
					foreach (object item in layer.Objects)
					{
						if (item is EVRALIX.Polyline3D)
						{
							EVRALIX.Polyline3D obj = item as EVRALIX.Polyline3D;
							if (vegClassID < Veg_Classes.Count && obj.Name.Trim() == Veg_Classes[vegClassID].Desc.Trim())
							{
								return vegClassID + 1;
							}
						}
					}
				}
			}
			// Nothing found return the default value
			return value;
		}

		#endregion

				#region Overlay Polygons
		/// <summary>
		/// Pass in the cells of a grid.  Read overlay layers as polygon boundaries
		/// and resample using either what is closest X or contained by
		/// that polygon.
		/// </summary>
		/// <param name="level"></param>
		/// <param name="Z"></param>
		public System.Collections.Generic.List<int> InterpolateXYZ(float level, ref float[] Z)
		{
			// Polygons are passed only in boundary mode; null tells the interpolation routines to
			// use the whole grid.
			System.Collections.Generic.List<int> enabledCells = null;
			System.Collections.Generic.List<EVRALIX.OverlayLayer> polygons = (this.radioButton3.Checked) ? m_polygons : null;

			switch (m_method)
			{
				case (int)Interpolation2D.Method.MultiQuadratic:
					enabledCells = Interpolations.Interpolate(m_grid, ref Z, m_files, polygons, pbActivity, m_quads, m_neighbours, m_power);
					break;
				case (int)Interpolation2D.Method.Conjugate:
					// Conjugate and inverse distance share SetValue and differ only in the last
					// argument, 2 or 1.
					enabledCells = Interpolation2D.SetValue(m_X, m_Y, ref Z, polygons, pbActivity, level, 2);
					break;
				case (int)Interpolation2D.Method.InverseDistance:
					enabledCells = Interpolation2D.SetValue(m_X, m_Y, ref Z, polygons, pbActivity, level, 1);
					break;
			} // End of: switch(m_method)

			return enabledCells;

		} // End of InterpolateXYZ

		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			int tasks = 3;

			// GenOpts is shared static state that frmOptionView reads and writes, so the prompts
			// and defaults must be filled before the dialog is shown. Index 0 is the power, 1 is
			// m_neighbours and 2 is m_quads.
			EVRALIX.EE_General.GenOpts.Caption = "Options";
			EVRALIX.EE_General.GenOpts.nOpts = tasks;
			EVRALIX.EE_General.GenOpts.Prompt = new string[tasks];
			EVRALIX.EE_General.GenOpts.Def = new string[tasks];
			EVRALIX.EE_General.GenOpts.DefToolTips = new string[tasks];

			EVRALIX.EE_General.GenOpts.Prompt[0] = "Power";
			EVRALIX.EE_General.GenOpts.Def[0] = m_power.ToString();
			EVRALIX.EE_General.GenOpts.Prompt[1] = "Max. # of points in quad";
			EVRALIX.EE_General.GenOpts.Def[1] = m_neighbours.ToString();
			EVRALIX.EE_General.GenOpts.Prompt[2] = "Max. # cells per quad";
			EVRALIX.EE_General.GenOpts.Def[2] = m_quads.ToString();

			EVRALIX.frmOptionView frm = new EVRALIX.frmOptionView(null);

			if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				// A value that fails to parse keeps the old value.
				m_power = Utilities.ParseDbl(EVRALIX.EE_General.GenOpts.Def[0], m_power);
				m_neighbours = Utilities.ParseInt(EVRALIX.EE_General.GenOpts.Def[1], m_neighbours);
				m_quads = Utilities.ParseInt(EVRALIX.EE_General.GenOpts.Def[2], m_quads);
			}

			return;
		} // End of button1_Click

		/// <summary>
		/// Runs from the default constructor, before the main constructor sets m_isGW.
		/// </summary>
		private void InitToolTips()
		{
			System.Windows.Forms.ToolTip tt = new System.Windows.Forms.ToolTip();
			tt.SetToolTip(this.radioButton2, "Values will be applied to all elements in layer");
			tt.SetToolTip(this.radioButton3, "Values will be applied to all elements contained within polygon(s)");
			tt.SetToolTip(this.radioButton1, "Classification name is the only element used\r\nto look up interpolation equations");
			tt.SetToolTip(this.cbo_GW_class, $"One or more {((m_isGW)?"seepage": "vegetation")} classifications");
			tt.SetToolTip(this.lbBoundaries, "One or more Files which contain polygon boundaries\r\nto contain inside polygons or clip around the shapes\r\nwhich cells are to be updated");
			tt.SetToolTip(this.btnPolygonLoad, "Clears the Boundary files");
			tt.SetToolTip(this.btnClear, "Clears the Boundary files");
			tt.SetToolTip(this.btnCancel, $"Apply interpolation on all active grid cells");
			tt.SetToolTip(this.btnApply, "Accept interpolations and close dialog box");
			tt.SetToolTip(this.btnOK, "Close dialog box without applying changes");
			tt.SetToolTip(this.txtWC, "");
		} // End of InitToolTips

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.ComboBox cbo_GW_class;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox gbBoundaries;
		private System.Windows.Forms.ListBox lbBoundaries;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnPolygonLoad;
		private System.Windows.Forms.Panel paOptions;
		private System.Windows.Forms.Panel paInterp;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.ProgressBar pbActivity;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Water column value read by SetValues in seepage mode and hidden in vegetation mode.
		/// </summary>
		private System.Windows.Forms.TextBox txtWC;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released, and only when called through Dispose rather
			// than from a finalizer.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		} // End of Dispose(bool disposing)

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			groupBox1 = new System.Windows.Forms.GroupBox();
			label3 = new System.Windows.Forms.Label();
			txtWC = new System.Windows.Forms.TextBox();
			cbo_GW_class = new System.Windows.Forms.ComboBox();
			radioButton1 = new System.Windows.Forms.RadioButton();
			groupBox3 = new System.Windows.Forms.GroupBox();
			radioButton3 = new System.Windows.Forms.RadioButton();
			radioButton2 = new System.Windows.Forms.RadioButton();
			btnOK = new System.Windows.Forms.Button();
			btnApply = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			gbBoundaries = new System.Windows.Forms.GroupBox();
			lbBoundaries = new System.Windows.Forms.ListBox();
			panel3 = new System.Windows.Forms.Panel();
			btnClear = new System.Windows.Forms.Button();
			btnPolygonLoad = new System.Windows.Forms.Button();
			paOptions = new System.Windows.Forms.Panel();
			paInterp = new System.Windows.Forms.Panel();
			panel5 = new System.Windows.Forms.Panel();
			pbActivity = new System.Windows.Forms.ProgressBar();
			groupBox5 = new System.Windows.Forms.GroupBox();
			groupBox1.SuspendLayout();
			groupBox3.SuspendLayout();
			gbBoundaries.SuspendLayout();
			panel3.SuspendLayout();
			paOptions.SuspendLayout();
			paInterp.SuspendLayout();
			panel5.SuspendLayout();
			groupBox5.SuspendLayout();
			SuspendLayout();
			groupBox1.Controls.Add(label3);
			groupBox1.Controls.Add(txtWC);
			groupBox1.Controls.Add(cbo_GW_class);
			groupBox1.Controls.Add(radioButton1);
			groupBox1.Location = new System.Drawing.Point(235, 5);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(309, 73);
			groupBox1.TabIndex = 42;
			groupBox1.TabStop = false;
			groupBox1.Text = "Choose classification";
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(6, 44);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(237, 20);
			label3.TabIndex = 4;
			label3.Text = "Watercolumn [m]";
			label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtWC
			// 
			txtWC.Location = new System.Drawing.Point(249, 44);
			txtWC.Name = "txtWC";
			txtWC.Size = new System.Drawing.Size(54, 20);
			txtWC.TabIndex = 5;
			txtWC.Text = "0";
			txtWC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// cbo_GW_class
			// 
			cbo_GW_class.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cbo_GW_class.FormattingEnabled = true;
			cbo_GW_class.Location = new System.Drawing.Point(106, 15);
			cbo_GW_class.Name = "cbo_GW_class";
			cbo_GW_class.Size = new System.Drawing.Size(137, 21);
			cbo_GW_class.TabIndex = 3;
			// 
			// radioButton1
			// 
			radioButton1.AutoSize = true;
			radioButton1.Checked = true;
			radioButton1.Location = new System.Drawing.Point(6, 19);
			radioButton1.Name = "radioButton1";
			radioButton1.Size = new System.Drawing.Size(87, 17);
			radioButton1.TabIndex = 1;
			radioButton1.TabStop = true;
			radioButton1.Tag = "P";
			radioButton1.Text = "Seepage";
			radioButton1.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(radioButton3);
			groupBox3.Controls.Add(radioButton2);
			groupBox3.Location = new System.Drawing.Point(10, 3);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(219, 73);
			groupBox3.TabIndex = 41;
			groupBox3.TabStop = false;
			groupBox3.Text = "Method";
			// 
			// radioButton3
			// 
			radioButton3.AutoSize = true;
			radioButton3.Location = new System.Drawing.Point(10, 42);
			radioButton3.Name = "radioButton3";
			radioButton3.Size = new System.Drawing.Size(165, 17);
			radioButton3.TabIndex = 2;
			radioButton3.Tag = "P";
			radioButton3.Text = "Overlay/Polygon Boundaries";
			radioButton3.UseVisualStyleBackColor = true;
			radioButton3.CheckedChanged += new System.EventHandler(GeneralCheckedChanged);
			// 
			// radioButton2
			// 
			radioButton2.AutoSize = true;
			radioButton2.Checked = true;
			radioButton2.Location = new System.Drawing.Point(10, 19);
			radioButton2.Name = "radioButton2";
			radioButton2.Size = new System.Drawing.Size(80, 17);
			radioButton2.TabIndex = 1;
			radioButton2.TabStop = true;
			radioButton2.Tag = "P";
			radioButton2.Text = "Entire layer";
			radioButton2.UseVisualStyleBackColor = true;
			radioButton2.CheckedChanged += new System.EventHandler(GeneralCheckedChanged);
			// 
			// btnOK
			// 
			btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnOK.Location = new System.Drawing.Point(377, 6);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(75, 23);
			btnOK.TabIndex = 52;
			btnOK.Text = "Cancel";
			btnOK.UseVisualStyleBackColor = true;
			// 
			// btnApply
			// 
			btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnApply.Enabled = false;
			btnApply.Location = new System.Drawing.Point(268, 6);
			btnApply.Name = "btnApply";
			btnApply.Size = new System.Drawing.Size(75, 23);
			btnApply.TabIndex = 51;
			btnApply.Text = "Accept";
			btnApply.UseVisualStyleBackColor = true;
			btnApply.Click += new System.EventHandler(OnAccepted);
			// 
			// btnCancel
			// 
			btnCancel.Location = new System.Drawing.Point(27, 6);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(163, 23);
			btnCancel.TabIndex = 50;
			btnCancel.Text = "Interp";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(OnInterpolate);
			// 
			// gbBoundaries
			// 
			gbBoundaries.Controls.Add(lbBoundaries);
			gbBoundaries.Controls.Add(panel3);
			gbBoundaries.Dock = System.Windows.Forms.DockStyle.Top;
			gbBoundaries.Enabled = false;
			gbBoundaries.Location = new System.Drawing.Point(6, 6);
			gbBoundaries.Name = "gbBoundaries";
			gbBoundaries.Size = new System.Drawing.Size(538, 110);
			gbBoundaries.TabIndex = 48;
			gbBoundaries.TabStop = false;
			gbBoundaries.Text = "Select overlay file(s) having polygon boundaries";
			// 
			// lbBoundaries
			// 
			lbBoundaries.Dock = System.Windows.Forms.DockStyle.Fill;
			lbBoundaries.FormattingEnabled = true;
			lbBoundaries.Location = new System.Drawing.Point(3, 16);
			lbBoundaries.Name = "lbBoundaries";
			lbBoundaries.Size = new System.Drawing.Size(532, 62);
			lbBoundaries.TabIndex = 3;
			// 
			// panel3
			// 
			panel3.Controls.Add(btnClear);
			panel3.Controls.Add(btnPolygonLoad);
			panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel3.Location = new System.Drawing.Point(3, 78);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(532, 29);
			panel3.TabIndex = 6;
			// 
			// btnClear
			// 
			btnClear.Location = new System.Drawing.Point(112, 3);
			btnClear.Name = "btnClear";
			btnClear.Size = new System.Drawing.Size(75, 23);
			btnClear.TabIndex = 6;
			btnClear.Text = "Clear";
			btnClear.UseVisualStyleBackColor = true;
			btnClear.Click += new System.EventHandler(RemovePolygonFile);
			// 
			// btnPolygonLoad
			// 
			btnPolygonLoad.Location = new System.Drawing.Point(24, 3);
			btnPolygonLoad.Name = "btnPolygonLoad";
			btnPolygonLoad.Size = new System.Drawing.Size(75, 23);
			btnPolygonLoad.TabIndex = 0;
			btnPolygonLoad.Text = "Load";
			btnPolygonLoad.UseVisualStyleBackColor = true;
			btnPolygonLoad.Click += new System.EventHandler(LoadPolygonBoundary);
			// 
			// paOptions
			// 
			paOptions.Controls.Add(groupBox3);
			paOptions.Controls.Add(groupBox1);
			paOptions.Dock = System.Windows.Forms.DockStyle.Top;
			paOptions.Location = new System.Drawing.Point(0, 0);
			paOptions.Margin = new System.Windows.Forms.Padding(2);
			paOptions.Name = "paOptions";
			paOptions.Size = new System.Drawing.Size(550, 83);
			paOptions.TabIndex = 33;
			// 
			// paInterp
			// 
			paInterp.Controls.Add(gbBoundaries);
			paInterp.Dock = System.Windows.Forms.DockStyle.Top;
			paInterp.Location = new System.Drawing.Point(0, 83);
			paInterp.Margin = new System.Windows.Forms.Padding(2);
			paInterp.Name = "paInterp";
			paInterp.Padding = new System.Windows.Forms.Padding(6);
			paInterp.Size = new System.Drawing.Size(550, 123);
			paInterp.TabIndex = 38;
			// 
			// panel5
			// 
			panel5.Controls.Add(btnCancel);
			panel5.Controls.Add(btnApply);
			panel5.Controls.Add(btnOK);
			panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel5.Location = new System.Drawing.Point(0, 244);
			panel5.Margin = new System.Windows.Forms.Padding(2);
			panel5.Name = "panel5";
			panel5.Size = new System.Drawing.Size(550, 35);
			panel5.TabIndex = 53;
			// 
			// pbActivity
			// 
			pbActivity.Dock = System.Windows.Forms.DockStyle.Fill;
			pbActivity.Location = new System.Drawing.Point(3, 16);
			pbActivity.Name = "pbActivity";
			pbActivity.Size = new System.Drawing.Size(544, 18);
			pbActivity.TabIndex = 0;
			// 
			// groupBox5
			// 
			groupBox5.Controls.Add(pbActivity);
			groupBox5.Dock = System.Windows.Forms.DockStyle.Bottom;
			groupBox5.Location = new System.Drawing.Point(0, 207);
			groupBox5.Margin = new System.Windows.Forms.Padding(6);
			groupBox5.Name = "groupBox5";
			groupBox5.Size = new System.Drawing.Size(550, 37);
			groupBox5.TabIndex = 52;
			groupBox5.TabStop = false;
			groupBox5.Text = "Activity";
			// 
			// frmInterpGW_VEG
			// 
			this.AcceptButton = this.btnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(550, 279);
			this.Controls.Add(groupBox5);
			this.Controls.Add(panel5);
			this.Controls.Add(paInterp);
			this.Controls.Add(paOptions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInterpGW_VEG";
			this.Text = "Apply Classification";
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			gbBoundaries.ResumeLayout(false);
			panel3.ResumeLayout(false);
			paOptions.ResumeLayout(false);
			paInterp.ResumeLayout(false);
			panel5.ResumeLayout(false);
			groupBox5.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion
	} // End of frmInterpGW_VEG
} // End of namespace EVRALIX.EE
