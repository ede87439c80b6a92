/*
 * A Windows Forms dialog for editing a model's toxic-module settings: sorption, dissolved and
 * particulate partitioning options, deposition limits, temperature dependency and per-class data.
 * The constructor copies the module's carbon arrays, initial-condition arrays and class list into
 * fields, so the form works on its own snapshot. It then calls SetControls, which fills the
 * controls from the module and from those copies. SetControls shows averaged values computed
 * through the module's WCAverage and through BedAverage and LayerAverage. Class edits are made on
 * the copied list and reach the module only through UpdateModelData, while changing the selected
 * class first collects the current class's data through GetClassData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVRALIX
{
	public partial class frmToxicInput : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owning form passed to the constructor, kept for later use by the dialog.
		/// </summary>
		protected Form m_parent;
		protected EFDC.Model m_model;
		/// <summary>
		/// Taken from the model in the constructor; SetControls reads most settings from it and
		/// also writes clamped option values straight back to it.
		/// </summary>
		private EFDC.ToxicModule m_toxicModule;

		/// <summary>
		/// Counts copied from the model (NSED, NSND, NTOX); they stay 0 if the constructor receives
		/// a null model.
		/// </summary>
		private int m_nsed = 0;
		private int m_nsnd = 0;
		private int m_ntox = 0;

		/// <summary>
		/// Cell and layer counts of the model grid, captured once in the constructor.
		/// </summary>
		private int m_lc = 0;
		private int m_kc = 0;

		/// <summary>
		/// While true, class-selection changes are ignored; SetControls clears it as its final
		/// step.
		/// </summary>
		private bool m_ReadOnly;
		/// <summary>
		/// The class currently shown in the per-class controls, always an element of m_Classes
		/// rather than of the module's own list.
		/// </summary>
		private EFDC.ToxicClass m_tc;

		private bool m_bAllowDepVelGraphChanges;
		private bool m_bIsChangeSsThroughToxicScreen;
		private bool m_IsW2PlotByTemp;
		private bool m_IsW5ChangePopup;
		private bool m_IsW4ChangePopup;
		private bool m_IsZ2W1ChangePopup;
		/// <summary>
		/// Working copy of the module's classes, bound as the class combo's data source; edits land
		/// here until UpdateModelData pushes them to the module.
		/// </summary>
		private List<EFDC.ToxicClass> m_Classes;

		/// <summary>
		/// Snapshots of the module's IC and BedToxicIC arrays, taken before any editing.
		/// </summary>
		private float[][][] m_IC;
		private float[][][] m_bedIC;

		/// <summary>
		/// Snapshots of the module's FOCB, FPOCB and FPOCW arrays; the first index is the class
		/// index, as SetControls indexes them with the selected class.
		/// </summary>
		private float[][][] m_FOCB;
		private float[][][] m_FPOCB;
		private float[][][] m_FPOCW;

		/// <summary>
		/// Snapshots of the dissolved and particulate organic carbon arrays for water column and
		/// bed, averaged by SetControls for display.
		/// </summary>
		private float[][] m_DOCW;
		private float[][] m_DOCB;
		private float[][] m_POCW;
		private float[][] m_POCB;
		/// <summary>
		/// Index of the selected class in m_Classes, set by the class-selection handler.
		/// </summary>
		private int m_iClass;
		private bool m_update;
		public bool IsDataSeriesChanged = false;
		private string m_windowName;
		/// <summary>
		/// Refresh callback handed in by the creator of the form and stored for later use.
		/// </summary>
		private EventHandler m_OnRefreshEventHandler;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.TextBox tbToxTransport;
		private System.Windows.Forms.GroupBox gbModifyWaterColumn;
		private System.Windows.Forms.CheckBox cbIsTransported;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button bnClose;
		private System.Windows.Forms.Button bnSave;
		private System.Windows.Forms.GroupBox gbSettings;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.TabPage tpSorption;
		private System.Windows.Forms.TabPage tpWaterQualitySettings;
		private System.Windows.Forms.GroupBox gbTOXTEMP;
		private System.Windows.Forms.ComboBox cbTemperatureSeries;
		private System.Windows.Forms.TextBox tbTOXTEMP;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.CheckBox cbToxTemperature;
		private System.Windows.Forms.GroupBox gbTOXMAX;
		private System.Windows.Forms.TextBox tbTOX_DEP_MAX;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox tbTOX_VEL_MAX;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox gbTOXSTEP;
		private System.Windows.Forms.TextBox tbTOXSTEPB;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox tbTOXSTEPW;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.GroupBox gbPartitioning;
		private System.Windows.Forms.GroupBox gbBedParticulatePartitioning;
		private System.Windows.Forms.TextBox tbfPOCB;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button bTOXBFP;
		private System.Windows.Forms.RadioButton rbISTPOCB0;
		private System.Windows.Forms.RadioButton rbISTPOCB1;
		private System.Windows.Forms.RadioButton rbISTPOCB2;
		private System.Windows.Forms.RadioButton rbISTPOCB3;
		private System.Windows.Forms.RadioButton rbISTPOCB4;
		private System.Windows.Forms.TextBox tbTPOCBFactor;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox gbWaterParticulatePartitioning;
		private System.Windows.Forms.TextBox tbfPOCW;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button bTOXBFoc;
		private System.Windows.Forms.RadioButton rbISTPOCW0;
		private System.Windows.Forms.RadioButton rbISTPOCW1;
		private System.Windows.Forms.RadioButton rbISTPOCW2;
		private System.Windows.Forms.RadioButton rbISTPOCW3;
		private System.Windows.Forms.RadioButton rbISTPOCW4;
		private System.Windows.Forms.TextBox tbTPOCWFactor;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox gbBedDissolved;
		private System.Windows.Forms.TextBox tbfDOCB;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button bDOCB;
		private System.Windows.Forms.RadioButton rbISTDOCB1;
		private System.Windows.Forms.RadioButton rbISTDOCB0;
		private System.Windows.Forms.TextBox tbTDOCBFactor;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox gbWaterDissolved;
		private System.Windows.Forms.TextBox tbfDOCW;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button bDOCW;
		private System.Windows.Forms.RadioButton rbISTDOCW1;
		private System.Windows.Forms.RadioButton rbISTDOCW0;
		private System.Windows.Forms.TextBox tbTDOCWFactor;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tpDepositionOptions;
		private System.Windows.Forms.GroupBox gbDeposition;
		private System.Windows.Forms.RadioButton rbDeposition0;
		private System.Windows.Forms.RadioButton rbDeposition1;
		private System.Windows.Forms.RadioButton rbDeposition2;
		private System.Windows.Forms.RadioButton rbDeposition3;
		private System.Windows.Forms.TabPage tpVelocityDepositionRates;
		private System.Windows.Forms.GroupBox gbVPOCB;
		private System.Windows.Forms.TextBox tbVPOCB;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Button bVPOCB_Dep;
		private System.Windows.Forms.TextBox tbVPOCBFactor;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.GroupBox gbVPOCW;
		private System.Windows.Forms.TextBox tbVPOCW;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button bVPOCW_Dep;
		private System.Windows.Forms.RadioButton rbIST2DCW0;
		private System.Windows.Forms.RadioButton rbIST2DCW1;
		private System.Windows.Forms.TextBox tbVPOCWFactor;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TabPage tpPhysicalChemicalProperties;
		private System.Windows.Forms.GroupBox gbTolerableLevels;
		private System.Windows.Forms.TextBox tbTCLD50;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox tbTCLC50;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.TextBox textBox8;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox textBox9;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.TextBox textBox10;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox textBox11;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.TextBox textBox12;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.TextBox textBox13;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox textBox14;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.TextBox textBox15;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ComboBox cbClassSelection;
		private System.Windows.Forms.TextBox tbClassIndex;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox textBox16;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.TextBox textBox17;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.DataGridView gridProperties;
		private System.Windows.Forms.DataGridView gridSediments;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.GroupBox gbSpecifyConstantOrSpatiallyVaryingConcentrations;
		private System.Windows.Forms.ComboBox cbWaterColumnClasses;
		private System.Windows.Forms.TextBox tbCN;
		private System.Windows.Forms.Label label88;
		private System.Windows.Forms.Button bICTUWON;
		private System.Windows.Forms.TextBox tbWaterColumnGridCells;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.GroupBox gbBedIndex;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.ComboBox cbBedIndex;
		private System.Windows.Forms.TextBox tbBedConstant;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Button bICBed;
		private System.Windows.Forms.TextBox tbBedGridCells;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.CheckBox checkBox5;

		/// <summary>
		/// Total sediment classes, cohesive plus non-cohesive; for example NSED 2 and NSND 1 give
		/// 3.
		/// </summary>
		private int NumSedimentClasses
		{
			get { return m_nsed + m_nsnd; }
		}

		public frmToxicInput()
		{
			// Runs before InitializeComponent, so the name is fixed before any control exists.
			m_windowName = m_class_name + "." + this.GetType();
			InitializeComponent();
		}
		/// <summary>
		/// Chains to the parameterless constructor first, so the controls exist before any data is
		/// copied into them.
		/// </summary>
		public frmToxicInput(System.Windows.Forms.Form parent, EventHandler OnRefreshEventHandler, EFDC.Model model) : this()
		{
			m_parent = parent;

			m_model = model;
			// With no model the form keeps its designer defaults: no arrays are copied and
			// SetControls is never called.
			if (m_model == null) return;

			m_toxicModule = m_model.ToxicModule;
			m_ntox = m_model.NTOX;
			m_nsed = m_model.NSED;
			m_nsnd = m_model.NSND;

			this.m_OnRefreshEventHandler = OnRefreshEventHandler;

			//need to determine number of rows and columns to calculate the total number of cells
			m_lc = m_model.Grid.LC;
			m_kc = m_model.Grid.KC;

			//Make a copy of the existing data in case the user cancels initial conditions dialog.
			m_DOCW = DeepCopyByExpressionTrees.DeepClone<float[][]>(m_toxicModule.DOCW, null);
			m_DOCB = DeepCopyByExpressionTrees.DeepClone<float[][]>(m_toxicModule.DOCB, null);
			m_POCW = DeepCopyByExpressionTrees.DeepClone<float[][]>(m_toxicModule.POCW, null);
			m_POCB = DeepCopyByExpressionTrees.DeepClone<float[][]>(m_toxicModule.POCB, null);

			m_FPOCW = DeepCopyByExpressionTrees.DeepClone<float[][][]>(m_toxicModule.FPOCW, null);
			m_FPOCB = DeepCopyByExpressionTrees.DeepClone<float[][][]>(m_toxicModule.FPOCB, null);
			m_FOCB = DeepCopyByExpressionTrees.DeepClone<float[][][]>(m_toxicModule.FOCB, null);

			m_IC = DeepCopyByExpressionTrees.DeepClone<float[][][]>(m_toxicModule.IC, null);
			m_bedIC = DeepCopyByExpressionTrees.DeepClone<float[][][]>(m_toxicModule.BedToxicIC, null);

			// Classes are copied through the module so that edits on the form do not reach the
			// live class objects until UpdateModelData.
			m_Classes = m_toxicModule.CopyToxClasses(m_toxicModule.Classes);

			// SetControls reads the copied arrays and m_Classes, so it must run after all of the
			// copies above.
			SetControls();
			InitializeForm();
		}

		/// <summary>
		/// Writes each edited class back onto the module class at the same position. If the working
		/// list is longer than the module's list, the extra entries are skipped. No classes are
		/// added or removed here.
		/// </summary>
		private void UpdateModelData()
		{
			int i = 0;

			foreach (EFDC.ToxicClass tc in m_Classes)
			{
				if (i < m_toxicModule.Classes.Count)
				{
					m_toxicModule.Classes[i].UpdateClass(tc);
				}
				i++;
			}
		}

		//here is where we populate the form with data from the model along with any other pertinent data required by the form
		public void SetControls()
		{
			// Holds the selected class index; it is read right after DataSource is bound and is
			// used to pick the per-class slice of the time-varying arrays.
			int i = 0;

			// Transport flag for toxics is slot 5 of the model's ISTRAN array.
			cbIsTransported.Checked = m_model.ISTRAN[5] > 0 ? true : false;
			cbWaterColumnClasses.Items.Clear();
			cbWaterColumnClasses.Items.Add("DOC");
			cbWaterColumnClasses.Items.Add("CD1");
			cbWaterColumnClasses.Items.Add("CD2");
			cbBedIndex.Items.Clear();
			cbBedIndex.Items.Add("DOCW");
			cbBedIndex.Items.Add("DOCB");
			cbBedIndex.Items.Add("POCB");

			cbClassSelection.DataSource = m_Classes;

			// Displays the toxic class count copied from the model.
			tbToxTransport.Text = m_ntox.ToString(); //---------------< WC Number Groups

			i = cbClassSelection.SelectedIndex;
			tbTOXSTEPW.Text = m_toxicModule.TOXSTEPW.ToString();
			tbTOXSTEPB.Text = m_toxicModule.TOXSTEPB.ToString();
			tbTOX_VEL_MAX.Text = m_toxicModule.TOX_VEL_MAX.ToString();
			tbTOX_DEP_MAX.Text = m_toxicModule.TOX_DEP_MAX.ToString();

			// DOC
			if (m_toxicModule.ISTDOCW < 0 || m_toxicModule.ISTDOCW > 1) m_toxicModule.ISTDOCW = 0;
			rbISTDOCW0.Checked = m_toxicModule.ISTDOCW == 0 ? true : false; //user specified constants
			rbISTDOCW1.Checked = m_toxicModule.ISTDOCW == 0 ? false : true;
			tbTDOCWFactor.Text = m_toxicModule.STDOCWC.ToString();  //Water Column Constant

			// DOC
			if (m_toxicModule.ISTDOCB < 0 || m_toxicModule.ISTDOCB > 1) m_toxicModule.ISTDOCB = 0;
			rbISTDOCB0.Checked = m_toxicModule.ISTDOCB == 0 ? true : false; //user specified constants
			rbISTDOCB1.Checked = m_toxicModule.ISTDOCB == 0 ? false : true;
			tbTDOCBFactor.Text = m_toxicModule.STDOCBC.ToString();  

			// POC
			if (m_toxicModule.ISTPOCW < 0 || m_toxicModule.ISTPOCW > 4) m_toxicModule.ISTPOCW = 0;
			foreach (Control c in gbWaterParticulatePartitioning.Controls)
			{
				if (c is RadioButton)
				{
					if (((RadioButton)c).Tag.ToString() == m_toxicModule.ISTPOCW.ToString())
					{
						((RadioButton)c).Checked = true;
						break;
					}
				}
			}
			tbTPOCWFactor.Text = m_toxicModule.STPOCWC.ToString();

			if (m_toxicModule.ISTPOCB < 0 || m_toxicModule.ISTPOCB > 4) m_toxicModule.ISTPOCB = 0;
			foreach (Control c in gbBedParticulatePartitioning.Controls)
			{
				if (c is RadioButton)
				{
					//pick correct radio button
					if (((RadioButton)c).Tag.ToString() == m_toxicModule.ISTPOCB.ToString())
					{
						((RadioButton)c).Checked = true;
						break;
					}
				}
			}

			tbTPOCBFactor.Text = m_toxicModule.STPOCBC.ToString();

			// Spatially or time-varying options (1 or 3 for particulate, 1 for dissolved) enable
			// the edit button and the average box. The single-factor box is enabled only when that
			// button is disabled, so exactly one input path is active per group.
			bTOXBFP.Enabled = (m_toxicModule.ISTPOCB == 1) || (m_toxicModule.ISTPOCB == 3);
			bTOXBFoc.Enabled = (m_toxicModule.ISTPOCW == 1) || (m_toxicModule.ISTPOCW == 3);
			bDOCB.Enabled = (m_toxicModule.ISTDOCB == 1);
			bDOCW.Enabled = (m_toxicModule.ISTDOCW == 1);

			tbTDOCWFactor.Enabled = !bDOCW.Enabled;
			tbTDOCBFactor.Enabled = !bDOCB.Enabled;

			tbTPOCWFactor.Enabled = !bTOXBFoc.Enabled;
			tbTPOCBFactor.Enabled = !bTOXBFP.Enabled;

			tbfDOCW.Enabled = bDOCW.Enabled;
			tbfDOCB.Enabled = bDOCB.Enabled;
			tbfPOCW.Enabled = bTOXBFoc.Enabled;
			tbfPOCB.Enabled = bTOXBFP.Enabled;

			// The averages shown come from the copied arrays, not the module's live arrays. Only
			// the first element of WCAverage's result is used, and values are rounded to 6
			// decimals.
			float[] fdata = m_toxicModule.WCAverage(m_DOCW, -1);
			tbfDOCW.Text = (Math.Round(fdata[0], 6).ToString());
			tbfDOCB.Text = (Math.Round(BedAverage(m_DOCB, false), 6).ToString());

			if (m_toxicModule.ISTPOCW == 1) //WC Spatial
			{
				fdata = m_toxicModule.WCAverage(m_POCW, -1);
				tbfPOCW.Text = (Math.Round(fdata[0], 6).ToString());
			}
			else if (m_toxicModule.ISTPOCW == 3)  //Time Variable
			{
				// Option 3 reads the selected class's slice of the water-column time-varying
				// array.
				fdata = m_toxicModule.WCAverage(m_FPOCW[i], -1);
				tbfPOCW.Text = (Math.Round(fdata[0], 6).ToString());
			}
			else if (m_toxicModule.ISTPOCW == 2)  //WC, Time Constant
			{
				//WC modul-> TOX_OPT 5  -> class + layer
				EFDC.Parameter.ToxicWC toxWC =(EFDC.Parameter.ToxicWC)m_model.GetParameter(EFDC.Parameters.Toxics);
				// ToxOpt is set on the parameter object before requesting plan-view values, with a
				// 1-based class option and layer option 0.
				toxWC.ToxOpt = 5;
				LayerOptions lOpt = new LayerOptions();
				lOpt.ClassOption = i + 1;
				lOpt.LayerOption = 0;
				float[][]layervalues = toxWC.GetPlanViewValues(0, 0, lOpt);
				// The text is filled even though the box is disabled for option 2, so the user
				// still sees the average.
				tbfPOCW.Text = (Math.Round(LayerAverage(layervalues), 6).ToString());
			}

			// BED GROUP VALUES
			if (m_toxicModule.ISTPOCB == 1)  // Spatial Varying
			{
				tbfPOCB.Text = (Math.Round(BedAverage(m_POCB, false), 6).ToString());
			}
			else if (m_toxicModule.ISTPOCB == 3) //TIme Varying 
			{
				tbfPOCB.Text = (Math.Round(BedAverage(m_FPOCB[i], false), 6).ToString());
			}
			else if (m_toxicModule.ISTPOCB == 4) //Vertical
			{
				tbfPOCB.Text = (Math.Round(BedAverage(m_FOCB[i], false), 6).ToString());
			}
			else if (m_toxicModule.ISTPOCB == 2) //Constant
			{
				EFDC.Parameter.ToxicBed toxBed = (EFDC.Parameter.ToxicBed)m_model.GetParameter(EFDC.Parameters.Bed_Toxics);
				toxBed.ToxOpt = 5;
				LayerOptions lOpt = new LayerOptions();
				lOpt.ClassOption = i + 1;
				lOpt.LayerOption = 0;
				float[][] layervalues = toxBed.GetPlanViewValues(0,0, lOpt);	

				tbfPOCB.Text = Math.Round(LayerAverage(layervalues), 6).ToString();
			}

			// Temperature Dependency
			cbTemperatureSeries.Items.Clear();
			cbTemperatureSeries.Items.Add("None");
			foreach (EFDC.EFDC_DataSeries data in m_model.TSER)
			{
				cbTemperatureSeries.Items.Add(data.Name);
			}

			// The temperature-series option is offered only when the model's own temperature
			// simulation is off.
			cbToxTemperature.Enabled = !m_model.IsTemperatureOn;
			cbToxTemperature.Checked = false;

			// Valid range is 0 to NCSER[2] + 1; any other value is reset to 0 on the module.
			if (m_toxicModule.ITOXTEMP < 0 || m_toxicModule.ITOXTEMP > m_model.NCSER[2] + 1) 
				m_toxicModule.ITOXTEMP = 0;

			// Combo index 0 is "None", so series n selects index n.
			if (m_toxicModule.ITOXTEMP > 0 && m_toxicModule.ITOXTEMP < cbTemperatureSeries.Items.Count)
			{
				cbToxTemperature.Checked = true;
				cbTemperatureSeries.SelectedIndex = m_toxicModule.ITOXTEMP;
			}
			else
			{
				cbTemperatureSeries.SelectedIndex = 0;
			}
			tbTOXTEMP.Text = m_toxicModule.TOXTEMP.ToString();

			cbTemperatureSeries.Enabled = cbToxTemperature.Checked;
			// A fixed temperature is editable only when no series is selected.
			tbTOXTEMP.Enabled = cbTemperatureSeries.SelectedIndex > 0 ? false : true;
			m_ReadOnly = false;
		}

		/// <summary>
		/// Returns an area-weighted average for bed data, or a per-cell layer-weighted sum for
		/// water-column data. Bed example: cell A has area 10 and two layers of thickness 0.5 with
		/// values 2 and 4, giving cellSum 3, bedThickness 1 and a contribution of 30. Cell B has
		/// area 30 and one layer of thickness 2 with value 1, giving cellSum 2 and a contribution
		/// of 30. The result is 60 / 40 = 1.5.
		/// </summary>
		private float BedAverage(float[][] values, bool isWaterColumn)
		{
			double totalArea = 0.0;
			double weightedSum = 0.0;
			float result = 0f;
			int cellCount = 0;

			foreach (EFDC.Cell cell in m_model.Grid.Cells)
			{
				if (cell == null)
				{
					continue;
				}

				// Cell IDs are 1-based while the arrays are 0-based.
				int l = cell.ID - 1;
				if (isWaterColumn)
				{
					//layer thickness weighted sum over the active layers
					cellCount++;
					// Sums from the cell's lowest active layer, KL - 1, up to the top layer, KC -
					// 1, weighting each value by Grid.DZCK.
					for (int k = cell.KL - 1; k < m_model.Grid.KC; k++)
					{
						result += values[l][k] * m_model.Grid.DZCK(l, k, 1f);
					}
				}
				else if (m_model.SedimentBed.ISBEDMAP == 0 || m_model.SedimentBed.BedMap[l] > 0)
				{
					// Area is added before the thickness check, so a mapped cell with zero total
					// bed thickness still enlarges the denominator and pulls the average toward 0.
					totalArea += cell.Area;

					double bedThickness = 0.0;
					for (int k = 0; k < m_model.KB; k++)
					{
						bedThickness += m_model.SedimentModule.ThicknessIC[l][k];
					}

					if (bedThickness > 0.0)
					{
						double cellSum = 0.0;
						for (int k = 0; k < m_model.KB; k++)
						{
							double layerMass = 0.0;
							for (int s = 0; s < m_model.NSXD; s++)
							{
								layerMass += m_model.SedimentModule.MassIC[s][l][k];
							}
							//only layers holding sediment contribute
							if (layerMass > 0.0)
							{
								cellSum += values[l][k] * m_model.SedimentModule.ThicknessIC[l][k];
							}
						}
						weightedSum += cellSum * cell.Area / bedThickness;
					}
				}
			}

			// The bed branch leaves cellCount at 0 and the water-column branch leaves totalArea at
			// 0, so each path picks its own divisor. With no qualifying cells the result is 0.
			if (totalArea > 0.0)
			{
				result = (float)(weightedSum / totalArea);
			}
			else if (cellCount > 0)
			{
				result = result / cellCount;
			}
			else
			{
				result = 0f;
			}
			return result;
		}

		/// <summary>
		/// Averages row 0 of a plan-view array over non-null grid cells. The index advances for
		/// every entry, null ones included, so positions line up with the Cells list. For example,
		/// cells [null, c, c] with row [9, 2, 4] give (2 + 4) / 2 = 3. With no non-null cells the
		/// result is 0.
		/// </summary>
		private float LayerAverage(float[][] values)
		{
			float sum = 0f;
			int index = 0;
			int count = 0;
			foreach (EFDC.Cell cell in m_model.Grid.Cells)
			{
				if (cell != null)
				{
					sum += values[0][index];
					count++;
				}
				index++;
			}
			if (count > 0)
			{
				sum /= count;
			}
			return sum;
		}

		private void OnValueChanged(Object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Skipped while m_ReadOnly is set; otherwise it saves the outgoing class before switching.
		/// </summary>
		private void cbClassSelection_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if (m_ReadOnly == true)
				return;

			// Must run before m_iClass and m_tc change, so the form's current values are stored
			// against the previously selected class.
			GetClassData();
			//Update m_tc so that we collect data for the correct constituent
			m_iClass = cbClassSelection.SelectedIndex;
			if (m_iClass >= 0 && m_iClass < cbClassSelection.Items.Count)
			{
				// The index box shows a 1-based class number; for example, selection 0 shows 1.
				tbClassIndex.Text = (m_iClass + 1).ToString();
				m_tc = m_Classes[m_iClass];

				SetClassControls();
			}
		}
	}
}
