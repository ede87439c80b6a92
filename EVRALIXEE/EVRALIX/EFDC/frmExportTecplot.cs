/*
 * Exports chosen time steps of a model layer to a Tecplot ASCII file. The constructor lists the
 * result times in a multi-select box, and the OK handler reads the cell skip factor and counts
 * active cells before calling SaveFile. SaveFile picks the vector, bed or scalar writer by the
 * layer's parameter ID. Each writer emits one zone per selected time, rebuilding a temporary layer
 * for that time through EFDC_Layers.ChangeViewOptions and writing four corner points per active
 * cell. Only the first zone carries X,Y coordinates; later zones list values alone and, when the
 * skip factor is 1, reuse the first zone's connectivity.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EFDC 
{
	public class frmExportTecplot : System.Windows.Forms.Form
	{
		protected string m_filename;
		protected int m_ntime;
		/// <summary>
		/// hskip is the stride over grid cells taken from the skip factor box; only the value 1
		/// makes the writers emit node and element counts and connectivity lines.
		/// </summary>
		protected int k, hskip;
		protected Model m_model;
		protected EFDC_Layer m_layer;
		/// <summary>
		/// The parameter ID chooses the writer in SaveFile and decides whether the boundary group
		/// box is shown.
		/// </summary>
		protected Parameters m_id;
		/// <summary>
		/// nElems and nNodes are set in the OK handler before any writer runs. Each active cell
		/// becomes one element with four nodes of its own, so 250 active cells give 1000 nodes.
		/// </summary>
		protected long nElems;
		protected long nNodes;
		/// <summary>
		/// Times is indexed like lbTime's items, so the list box's selected indices index Times
		/// directly.
		/// </summary>
		protected double[] Times;
		System.ComponentModel.IContainer components;
		private GroupBox gbExportRange;
		private GroupBox gbCellSetting;
		private Button bAll;
		private Button bOutputRange;
		private TextBox tbSkipNum;
		private TextBox tbCellNum;
		private TextBox tbTimeNum;
		private Label label3;
		private Label label2;
		private Label label1;
		private ListBox lbTime;
		private Button bSelectall;
		private TextBox tbSkipFactor;
		private Label label4;
		private TextBox tbFactor;
		private Label label5;
		private ComboBox cbBoundaries;
		private GroupBox groupBox1;
		private CheckBox CkNoPlot;

		public frmExportTecplot(EFDC_Layer layer, string filename)
		{
			InitializeComponent();

			m_filename = filename;
			m_model = layer.Model;
			m_layer = layer;
			m_id = layer.Parameter.ID;
			// For every parameter except BotRough, the boundary group box is shown and bound to
			// the model's flow boundary groups by their Name.
			if(m_id != Parameters.BotRough) {
				groupBox1.Visible = true;
				cbBoundaries.DataSource = m_model.BcGroupFlow;
				cbBoundaries.DisplayMember = "Name";
			}

			// With no result times, a single time of 0.0 is used so the list still has one entry
			// to export.
			if(m_model.Results.Times != null) {
				Times = m_model.Results.Times;
			} else {
				Times = new double[1];
				Times[0] = 0.0;
			}
			m_ntime = Times.Length;
			for(int i=0; i<m_ntime; i++) { lbTime.Items.Add(Times[i].ToString("f5")); }

			tbTimeNum.Text = m_ntime.ToString();
		}

		private void frmExportTecplot_Load(object sender, System.EventArgs e)
		{
		}

		private void bSelectall_Click(object sender, System.EventArgs e)
		{
			int i, hop;
			// hop is the step between times to select; a non-numeric value or one below 1 becomes
			// 1, so the default "0" selects every time. With hop 3 over 10 times, indices 0, 3, 6
			// and 9 are selected.
			if(!int.TryParse(tbSkipNum.Text, out hop)) { hop = 1; }
			if(hop < 1) { hop = 1; }

			// The button's own text holds the toggle state between selecting and clearing.
			if(bSelectall.Text=="Select All") {
				bSelectall.Text = "UnSelect All";
				for(i = 0; i<lbTime.Items.Count; i += hop) { lbTime.SetSelected(i, true); }
			} else {
				bSelectall.Text = "Select All";
				for(i= lbTime.Items.Count-1; i>=0; i--) lbTime.SetSelected(i, false);
			}
		}

		private void bOutputRange_Click(object sender, System.EventArgs e)
		{
			if(lbTime.SelectedItems.Count<1) {
				MessageBox.Show("Please select Time Step!");
				// Setting None keeps the dialog open so the user can pick a time.
				this.DialogResult = DialogResult.None; return;
			}
			
			// A failed parse leaves 0, which the next line raises to 1.
			int.TryParse(tbSkipFactor.Text, out hskip);	//Check if it does not skip
			if(hskip < 1) { hskip = 1; }
			float.TryParse(tbFactor.Text, out var factor);

			// The counts must exist before saving, since every writer puts them in zone headers
			// and connectivity.
			nElems = m_model.Grid.NumberOfActiveCells();
			nNodes = 4*nElems;

			// Only the bed writer returns false, when water-column output is not ready, and the
			// dialog then closes with Cancel.
			if(SaveFile()) { DialogResult = DialogResult.OK; }
			else { DialogResult = DialogResult.Cancel; }
			Close();
		}

		private bool SaveFile()
		{
			switch(m_id)
			{
				case Parameters.WindVector:
				case Parameters.VelVec:
				case Parameters.WaveVector:
					return SaveVectorFile();
				case Parameters.Bed_Change:
				case Parameters.Bed_WetDensity:
				case Parameters.Bed_Porosity:
				case Parameters.Bed_D50:
				case Parameters.Bed_Thick:
				case Parameters.Bed_Top:
				case Parameters.Bed_Mass:
				case Parameters.Bed_Frac:
				case Parameters.Bed_Toxics:
					return SaveBedFile();
				default:
					return SaveScalarFile();
			}
		}
		private void CkUse_CheckedChanged(object sender, System.EventArgs e)
		{
			// When checked, the combo box is disabled and the writers leave the boundary net flow
			// out of zone titles.
			if(CkNoPlot.Checked) {
				cbBoundaries.Enabled = false;
			} else {
				cbBoundaries.Enabled = true;
			}
		}

		private bool SaveVectorFile()
		{
			double		m_flow;
			string		text;
			// noMoreNodes stays false until the first zone is written. It makes later zones skip
			// coordinates and switch from DATAPACKING=POINT to CONNECTIVITYSHAREZONE=1.
			bool		noMoreNodes = false;
			double[][]	bc_flows = null;
			StreamWriter sw = new StreamWriter(m_filename);

			try
			{
				sw.WriteLine("Title = \"{0}\"", m_layer.Parameter.Desc);
				sw.WriteLine("Variables=X,Y,U,V");

				foreach(int index in this.lbTime.SelectedIndices) {
					if(!CkNoPlot.Checked) {
						// The net flow of the selected boundary group at this time goes into the
						// zone title with three decimals, and the time with two.
						m_flow = BoundaryLayer.GetBC_Flow(m_model,
							(BoundaryGroup)cbBoundaries.SelectedItem,
							Times[index], out bc_flows, 0, -999.0);
						text = "ZONETYPE=FEQuadrilateral ZONE T=\"BC NET FLOW=" + m_flow.ToString("f3")
							+ ", TIME=" + Times[index].ToString("f2") + "\" ";
					} else {
						text = "ZONETYPE=FEQuadrilateral ZONE T=\"TIME=" + Times[index].ToString("f2") + "\" ";
					}

					EFDC_Layer tmpLayer = null;
					// A temporary layer is built for this time index with the current layer's view
					// options; its values are read below through an EE_Vector2D cast.
					EFDC_Layers.ChangeViewOptions(
							m_layer.ID, m_layer.Model, m_layer.Parameter.ID, Times[index], index,
							m_layer.LayerOption, m_layer.Level, ref tmpLayer , m_layer.ClassOption, 
							m_layer.StationId, m_layer.BlockTimeId, m_layer.ToxicOption, m_layer.WQOption, m_layer.DOCutoff,
							m_layer.TimeOption, m_layer.TimeLen, null, false, false);

					// Node and element counts are written only when hskip is 1. Otherwise the zone
					// line carries just the zone type and title.
					if(hskip == 1)	{
						if(!noMoreNodes) {
							text = "NODES=" + nNodes.ToString() + ", ELEMENTS=" + nElems.ToString()
								+ ", DATAPACKING=POINT, " + text;
						} else {
							text = "NODES=" + nNodes.ToString() + "," + " ELEMENTS=" + nElems.ToString()
								+ ", CONNECTIVITYSHAREZONE=1, " + text;
						}
					}
					sw.WriteLine(text);

					//Dump out the Vector values
					for(int i = 0; i<m_model.Grid.Cells.Count; i += hskip) {
						if(!m_model.Grid.Cells[i].IsActive) continue;
						for(int k=0; k<4; k++) {
							text = "";
							if(!noMoreNodes) {
								text = m_model.Grid.Cells[i].X[k].ToString() + "," 
									 + m_model.Grid.Cells[i].Y[k].ToString() + ",";
							}
							// The same cell velocity is written at all four corners of the cell.
							text = text + ((EE_Vector2D)tmpLayer).VX(i).ToString("f8") + "," 
										+ ((EE_Vector2D)tmpLayer).VY(i).ToString("f8");
							sw.WriteLine(text);
						}
					}

					noMoreNodes = true;

					//Write all quadrilateral elements
					if(hskip == 1) {
						// Connectivity numbers nodes in write order, so element j uses nodes 4j+1
						// to 4j+4. With nElems 3, the third line is "9,10,11,12,".
						int node = 0;
						for(int j = 0; j<nElems; j++) {
							text = "";
							for(int i =0; i<4; i++) {
								node++;
								text += node.ToString() + ",";
							}
							sw.WriteLine(text);
						}
					}
				}
			}
			finally
			{
				// The finally block disposes the writer even when a step above throws or returns
				// early.
				if(sw != null) sw.Dispose();
			}

			return true;
		}

		private bool SaveBedFile()
		{
			double		m_flow;
			string		text;
			bool		noMoreNodes = false;
			double[][]	bc_flows = null;

			StreamWriter sw = new StreamWriter(m_filename);

			try
			{
				sw.WriteLine("Title = \"{0}\"", m_layer.Parameter.Desc);
				// Z is used for the bottom elevation and V for the layer value.
				sw.WriteLine("Variables=X,Y,Z,V", m_layer.Parameter.Name);

				foreach(int index in this.lbTime.SelectedIndices) {
					if(!CkNoPlot.Checked) {
						m_flow = BoundaryLayer.GetBC_Flow(m_model,
							(BoundaryGroup)cbBoundaries.SelectedItem,
							Times[index], out bc_flows, 0, -999.0);
						text = "ZONETYPE=FEQuadrilateral ZONE T=\"BC NET FLOW=" + m_flow.ToString("f3")
							+ ", TIME=" + Times[index].ToString("f2") + "\" ";
					} else {
						text = "ZONETYPE=FEQuadrilateral ZONE T=\"TIME=" + Times[index].ToString("f2") + "\" ";
					}

					EFDC_Layer tmpLayer = null;
					EFDC_Layers.ChangeViewOptions(m_layer.ID, m_layer.Model, m_layer.Parameter.ID, 
						Times[index], index, m_layer.LayerOption, m_layer.Level, ref tmpLayer, 
						m_layer.ClassOption, m_layer.StationId, m_layer.BlockTimeId, m_layer.ToxicOption, 
						m_layer.WQOption, m_layer.DOCutoff, m_layer.TimeOption, m_layer.TimeLen, null, false, false);

					//Get the bottom elevation in the timestep
					float[] bottomElevation = null;
					// After the first time step, with sediment on, this time's bottom elevations
					// are read and converted to display values through the Bottom_Elevation
					// parameter. At index 0 or with sediment off, the grid's bottom elevation is
					// used.
					if(index > 0 && m_model.IsSedimentOn) {
						// Returning false here leaves the file holding only the zones written so
						// far; the finally block still closes it.
						if(!m_model.Results.IsOutputWCReady) return false;

						var m_wc = new BedWC(m_model, index, null);
						bottomElevation = m_wc.ReadBottomElevations(index, Times[index], null) ;
						m_wc.Close();

						if(bottomElevation != null) {	// Converted to DisplayValue
							var parm = m_model.GetParameter(Parameters.Bottom_Elevation);
							for(var i=0; i<bottomElevation.Length; i++)
								bottomElevation[i] = parm.DisplayValue(bottomElevation[i]);
						}
					}else{
						bottomElevation = m_model.Grid.BottomElevation;
					}

					if(hskip == 1) {
						if(!noMoreNodes) {	// SHAREZONE only when cell IDs same across timesteps
							text = "NODES=" + nNodes.ToString() + ", ELEMENTS=" + nElems.ToString()
								+ ", DATAPACKING=POINT, " + text;
						}else{
							text = "NODES=" + nNodes.ToString() + "," + " ELEMENTS=" + nElems.ToString()
								+ ", CONNECTIVITYSHAREZONE=1, " + text;
						}
					}
					sw.WriteLine(text);

					//Dump out the Elevation and values
					for(var i = 0; i < m_model.Grid.Cells.Count; i += hskip) {
						if(!m_model.Grid.Cells[i].IsActive) continue;
						for(int k = 0; k<4; k++) {
							text = "";
							if(!noMoreNodes) {
								text = m_model.Grid.Cells[i].X[k].ToString() + ","
									 + m_model.Grid.Cells[i].Y[k].ToString() + ",";
							}
							// A missing data array or a NaN value writes 0 as V beside the bottom
							// elevation.
							if(((EE_Surface)tmpLayer).Data == null || float.IsNaN(((EE_Surface)tmpLayer).Data[i])) {
								text = text + bottomElevation[i].ToString("f8") + ",0";
							}else{
								text = text + bottomElevation[i].ToString("f8") + ","
									+ ((EE_Surface)tmpLayer).Data[i].ToString("f8");
							}
							sw.WriteLine(text);
						}
					}

					noMoreNodes = true;

					//Write all quadrilateral elements
					if(hskip == 1) {
						int node = 0;
						for(int j = 0; j<nElems; j++) {
							text = "";
							for(int i = 0; i<4; i++) {
								node++;
								text += node.ToString() + ",";
							}
							sw.WriteLine(text);
						}
					}
				}
			}
			finally
			{
				if(sw != null) sw.Dispose();
			}

			return true;
		}

		private bool SaveScalarFile()
		{
			double		m_flow;
			string		text;
			bool		noMoreNodes = false;
			double[][]	bc_flows=null;
			StreamWriter  sw = new StreamWriter(m_filename);

			try
			{
				sw.WriteLine("Title = \"{0}\"", m_layer.Parameter.Desc);
				sw.WriteLine("Variables=X,Y,V", m_layer.Parameter.Name);

				foreach(int index in this.lbTime.SelectedIndices)
				{
					if(!CkNoPlot.Checked) {
						m_flow = BoundaryLayer.GetBC_Flow(m_model,
							(BoundaryGroup)cbBoundaries.SelectedItem,
							Times[index], out bc_flows, 0, -999.0);
						text = "ZONETYPE=FEQuadrilateral ZONE T=\"BC NET FLOW=" + m_flow.ToString("f3") 
							+ ", TIME=" + Times[index].ToString("f2") + "\" ";
					} else {
						text = "ZONETYPE=FEQuadrilateral ZONE T=\"TIME=" + Times[index].ToString("f2") + "\" ";
					}

					EFDC_Layer tmpLayer = null;
					EFDC_Layers.ChangeViewOptions(m_layer.ID, m_layer.Model, m_layer.Parameter.ID, Times[index], index,
							m_layer.LayerOption, m_layer.Level, ref tmpLayer, m_layer.ClassOption, 
							m_layer.StationId , m_layer.BlockTimeId, m_layer.ToxicOption, m_layer.WQOption, m_layer.DOCutoff,
							m_layer.TimeOption, m_layer.TimeLen, null, false, false);
		
					if (hskip == 1) {
						if(!noMoreNodes) {
							text = "NODES=" + nNodes.ToString() + ", ELEMENTS=" + nElems.ToString()
								+ ", DATAPACKING=POINT, " + text;
						} else {
							text = "NODES=" + nNodes.ToString() + "," + " ELEMENTS=" + nElems.ToString()
								+ ", CONNECTIVITYSHAREZONE=1, " + text;
						}
					}
					sw.WriteLine(text);

					//Dump out the values
					for(int i = 0; i<m_model.Grid.Cells.Count; i += hskip) {
						if(!m_model.Grid.Cells[i].IsActive) continue;
						for(int k=0; k<4; k++) {
							text = "";
							if(!noMoreNodes) {
								text = m_model.Grid.Cells[i].X[k].ToString() + "," 
									 + m_model.Grid.Cells[i].Y[k].ToString() + ",";
							}
							// A missing data array or a NaN value is written as 0.
							if(((EE_Surface)tmpLayer).Data == null || float.IsNaN( ((EE_Surface)tmpLayer).Data[i])) {
								text += "0";
							}else{
								text += ((EE_Surface)tmpLayer).Data[i].ToString("f8");
							}
							sw.WriteLine(text);
						}
					}

					noMoreNodes = true;

					//Write all quadrilateral elements
					if (hskip == 1) {
						int node = 0;
						for(int j = 0; j<this.nElems; j++) {
							text = "";
							for(int i = 0; i<4; i++) {
								node++;
								text += node.ToString() + ",";
							}
							sw.WriteLine(text);
						}
					}
				}
			}
			finally
			{
				if(sw != null) sw.Dispose();
			}

			return true;
		}

		private void lbTime_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The count of selected times is shown in tbCellNum each time the selection changes.
			tbCellNum.Text = this.lbTime.SelectedItems.Count.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			// The designer's components container is disposed only on an explicit dispose, not
			// from a finalizer.
			if(disposing && components != null) { components.Dispose(); }
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// lbTime allows extended multi-selection. bAll is the accept button and runs
		/// bOutputRange_Click, while bOutputRange is the cancel button, whose Cancel result closes
		/// the dialog without exporting.
		/// </summary>
		private void InitializeComponent() {
			this.gbExportRange = new System.Windows.Forms.GroupBox();
			this.bSelectall = new System.Windows.Forms.Button();
			this.tbSkipNum = new System.Windows.Forms.TextBox();
			this.tbCellNum = new System.Windows.Forms.TextBox();
			this.tbTimeNum = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lbTime = new System.Windows.Forms.ListBox();
			this.gbCellSetting = new System.Windows.Forms.GroupBox();
			this.tbFactor = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tbSkipFactor = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.bAll = new System.Windows.Forms.Button();
			this.bOutputRange = new System.Windows.Forms.Button();
			this.cbBoundaries = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.CkNoPlot = new System.Windows.Forms.CheckBox();
			this.gbExportRange.SuspendLayout();
			this.gbCellSetting.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbExportRange
			// 
			this.gbExportRange.Controls.Add(this.bSelectall);
			this.gbExportRange.Controls.Add(this.tbSkipNum);
			this.gbExportRange.Controls.Add(this.tbCellNum);
			this.gbExportRange.Controls.Add(this.tbTimeNum);
			this.gbExportRange.Controls.Add(this.label3);
			this.gbExportRange.Controls.Add(this.label2);
			this.gbExportRange.Controls.Add(this.label1);
			this.gbExportRange.Controls.Add(this.lbTime);
			this.gbExportRange.Location = new System.Drawing.Point(12, 12);
			this.gbExportRange.Name = "gbExportRange";
			this.gbExportRange.Size = new System.Drawing.Size(160, 329);
			this.gbExportRange.TabIndex = 0;
			this.gbExportRange.TabStop = false;
			this.gbExportRange.Text = "Export Range";
			// 
			// bSelectall
			// 
			this.bSelectall.Location = new System.Drawing.Point(26, 264);
			this.bSelectall.Name = "bSelectall";
			this.bSelectall.Size = new System.Drawing.Size(125, 23);
			this.bSelectall.TabIndex = 7;
			this.bSelectall.Text = "Select All";
			this.bSelectall.UseVisualStyleBackColor = true;
			this.bSelectall.Click += new System.EventHandler(this.bSelectall_Click);
			// 
			// tbSkipNum
			// 
			this.tbSkipNum.Location = new System.Drawing.Point(109, 296);
			this.tbSkipNum.Name = "tbSkipNum";
			this.tbSkipNum.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.tbSkipNum.Size = new System.Drawing.Size(42, 20);
			this.tbSkipNum.TabIndex = 6;
			this.tbSkipNum.Text = "0";
			// 
			// tbCellNum
			// 
			this.tbCellNum.Enabled = false;
			this.tbCellNum.Location = new System.Drawing.Point(88, 47);
			this.tbCellNum.Name = "tbCellNum";
			this.tbCellNum.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.tbCellNum.Size = new System.Drawing.Size(63, 20);
			this.tbCellNum.TabIndex = 5;
			// 
			// tbTimeNum
			// 
			this.tbTimeNum.Enabled = false;
			this.tbTimeNum.Location = new System.Drawing.Point(88, 22);
			this.tbTimeNum.Name = "tbTimeNum";
			this.tbTimeNum.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.tbTimeNum.Size = new System.Drawing.Size(63, 20);
			this.tbTimeNum.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 296);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(98, 20);
			this.label3.TabIndex = 3;
			this.label3.Text = "More than:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(79, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Cells Number:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Time Number:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbTime
			// 
			this.lbTime.FormattingEnabled = true;
			this.lbTime.Location = new System.Drawing.Point(26, 80);
			this.lbTime.Name = "lbTime";
			this.lbTime.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbTime.Size = new System.Drawing.Size(125, 173);
			this.lbTime.TabIndex = 0;
			this.lbTime.SelectedIndexChanged += new System.EventHandler(this.lbTime_SelectedIndexChanged);
			// 
			// gbCellSetting
			// 
			this.gbCellSetting.Controls.Add(this.tbFactor);
			this.gbCellSetting.Controls.Add(this.label5);
			this.gbCellSetting.Controls.Add(this.tbSkipFactor);
			this.gbCellSetting.Controls.Add(this.label4);
			this.gbCellSetting.Location = new System.Drawing.Point(178, 13);
			this.gbCellSetting.Name = "gbCellSetting";
			this.gbCellSetting.Size = new System.Drawing.Size(184, 80);
			this.gbCellSetting.TabIndex = 1;
			this.gbCellSetting.TabStop = false;
			this.gbCellSetting.Text = "Cells Setting";
			// 
			// tbFactor
			// 
			this.tbFactor.Location = new System.Drawing.Point(136, 46);
			this.tbFactor.Name = "tbFactor";
			this.tbFactor.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.tbFactor.Size = new System.Drawing.Size(42, 20);
			this.tbFactor.TabIndex = 10;
			this.tbFactor.Text = "1.0";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(9, 46);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(123, 20);
			this.label5.TabIndex = 9;
			this.label5.Text = "Fill Factor with NAN:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbSkipFactor
			// 
			this.tbSkipFactor.Location = new System.Drawing.Point(136, 21);
			this.tbSkipFactor.Name = "tbSkipFactor";
			this.tbSkipFactor.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.tbSkipFactor.Size = new System.Drawing.Size(42, 20);
			this.tbSkipFactor.TabIndex = 8;
			this.tbSkipFactor.Text = "1";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 21);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(126, 20);
			this.label4.TabIndex = 7;
			this.label4.Text = "Cells Skip Factor:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bAll
			// 
			this.bAll.Location = new System.Drawing.Point(241, 276);
			this.bAll.Name = "bAll";
			this.bAll.Size = new System.Drawing.Size(90, 23);
			this.bAll.TabIndex = 3;
			this.bAll.Text = "OK";
			this.bAll.UseVisualStyleBackColor = true;
			this.bAll.Click += new System.EventHandler(this.bOutputRange_Click);
			// 
			// bOutputRange
			// 
			this.bOutputRange.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bOutputRange.Location = new System.Drawing.Point(241, 308);
			this.bOutputRange.Name = "bOutputRange";
			this.bOutputRange.Size = new System.Drawing.Size(90, 23);
			this.bOutputRange.TabIndex = 4;
			this.bOutputRange.Text = "Cancel";
			this.bOutputRange.UseVisualStyleBackColor = true;
			// 
			// cbBoundaries
			// 
			this.cbBoundaries.FormattingEnabled = true;
			this.cbBoundaries.Location = new System.Drawing.Point(53, 19);
			this.cbBoundaries.Name = "cbBoundaries";
			this.cbBoundaries.Size = new System.Drawing.Size(125, 21);
			this.cbBoundaries.TabIndex = 11;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.CkNoPlot);
			this.groupBox1.Controls.Add(this.cbBoundaries);
			this.groupBox1.Location = new System.Drawing.Point(178, 99);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(184, 77);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Upstream Boundaries";
			this.groupBox1.Visible = false;
			// 
			// CkNoPlot
			// 
			this.CkNoPlot.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CkNoPlot.Location = new System.Drawing.Point(25, 49);
			this.CkNoPlot.Name = "CkNoPlot";
			this.CkNoPlot.Size = new System.Drawing.Size(154, 17);
			this.CkNoPlot.TabIndex = 12;
			this.CkNoPlot.Text = "Don\'t Show Boundary";
			this.CkNoPlot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CkNoPlot.UseVisualStyleBackColor = true;
			this.CkNoPlot.CheckedChanged += new System.EventHandler(this.CkUse_CheckedChanged);
			// 
			// frmExportTecplot
			// 
			this.AcceptButton = this.bAll;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bOutputRange;
			this.ClientSize = new System.Drawing.Size(374, 349);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.bOutputRange);
			this.Controls.Add(this.bAll);
			this.Controls.Add(this.gbCellSetting);
			this.Controls.Add(this.gbExportRange);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExportTecplot";
			this.Text = "Data Export Setting";
			this.Load += new System.EventHandler(this.frmExportTecplot_Load);
			this.gbExportRange.ResumeLayout(false);
			this.gbExportRange.PerformLayout();
			this.gbCellSetting.ResumeLayout(false);
			this.gbCellSetting.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
