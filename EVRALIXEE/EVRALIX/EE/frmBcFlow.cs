/*
 * A dialog that edits one flow boundary group of a Model: its name, flow multiplier and forcing
 * mode, its list of boundary cells, and each cell's grid location, flow factor, constant flow,
 * series index and momentum settings. The constructor binds the group and then takes a snapshot of
 * it. The scroll bar, the cell-number box and the New and Delete buttons move between cells, and
 * most moves first write the shown controls back into the current cell through SaveControlData.
 * Edits land directly on the live group. OK validates, saves the shown cell, applies the mode
 * rules to every cell and pushes both concentration grids and the BC data to the model, while
 * Cancel puts the snapshot back into the model's group list. A flow series' combo index is one
 * above its position in QSER, and index 0 means none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;
using System.Linq;

namespace EVRALIX.EE
{
	/// <summary>
	/// Summary description for frmBcFlow.
	/// </summary>
	public class frmBcFlow : System.Windows.Forms.Form
	{
		#region Private_Viariables 
		/// <summary>
		/// Used as the owner for the series editor, the grid click helper and the total flow
		/// dialog, which is also centred on it.
		/// </summary>
		protected Form m_parent;												//parent
		protected Model m_model;												//model
		protected BoundaryGroup m_group;										//group
		protected BcFlowCell m_cell;											//cell

		//attributes
		private bool m_cellIndicesChanged=true;									//Is the cell index changed or not
		/// <summary>
		/// Raised from SetControlCellValues each time a cell is shown, with the grid Cell as sender
		/// when the grid has one at the cell's column and row.
		/// </summary>
		private System.EventHandler m_onShowCell;								//selecting a cell will display its details
		/// <summary>
		/// Always the first item of cbName, so combo index 0 stands for no series in both IQSERQ
		/// and PrimaryId.
		/// </summary>
		private ComboboxItem m_const = new ComboboxItem(Constants.NONE_SERIES_NAME,Constants.NONE_SERIES_ID);
																				//constant serie
		private bool m_seriesTotalOrNameChanged=false;							// check flows data to changes
		/// <summary>
		/// Comes from the constructor's addBCGrp; when true, Cancel first removes the group with
		/// the same ID from BcGroupFlow.
		/// </summary>
		private bool addNewBCGroup;												//the group was added before opening the form
		private BoundaryGroup bcOrgGroup;										//copy of the group to restore on cancel

		// Need to store a reference to the focused combobox - to keep track of the previous value when it is changed, when the CellEndEdit event is fired
		private System.Windows.Forms.ComboBox cbCE;

		//controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gbBase;							//cell details
		private System.Windows.Forms.TextBox tbCellIndices;						//cell number in the grid
		private System.Windows.Forms.Label lblCellIndices;						//cell indices labels
		private System.Windows.Forms.HScrollBar hsbCellNumber;					//horizontal scrol
		private System.Windows.Forms.TextBox tbCellNumber;						//position of the cell in the group
		private System.Windows.Forms.Label lblCellNumber;						//cell number label
		private System.Windows.Forms.GroupBox gbGroup;							//group information
		private System.Windows.Forms.Label lblGroupID;							//group's id
		private System.Windows.Forms.TextBox tbGroupID;							//group's id field
		private System.Windows.Forms.Label lblGroupName;						//group's name
		private System.Windows.Forms.TextBox tbGroupName;						//group's name
		private System.Windows.Forms.Label lblGroupCells;						//group's cells label
		private System.Windows.Forms.TextBox tbGroupCells;						//group's cells
		private System.Windows.Forms.Label lblNumberOfSeries;					//number of series
		private System.Windows.Forms.TextBox tbNumberOfSeries;					//number of series field
		private System.Windows.Forms.Button btnNewCell;							//new cell button
		private System.Windows.Forms.Button btnDeleteCell;						//delete cell button
		private System.Windows.Forms.Button btnDeleteAll;						//delete all cells' button
		/// <summary>
		/// Shows the cell's QSSE with three decimals; mode 0 clears and disables it.
		/// </summary>
		private System.Windows.Forms.TextBox tbCurCI;							//constant flow of the current cell
		/// <summary>
		/// Shows QSFACTOR with three decimals; it is disabled while the multiplier at index 6 is
		/// chosen.
		/// </summary>
		private System.Windows.Forms.TextBox tbHorScaleFactorCell;				//horizontal scale for the individual cell
		private System.Windows.Forms.Label lblTotalFlow;						//constant flow label
		private System.Windows.Forms.Button btnDistributeTotalFlow;				//distribution of total fow button
		private System.Windows.Forms.Label lblHorFactor;						//horizontal scale for the cell label
		private System.Windows.Forms.Button btnApplyFactortoAll;				//distribute flow factor by water column
		private System.Windows.Forms.Label lblSerie;							//serie label
		private System.Windows.Forms.Button btnSetseries;						//edit series
		private System.Windows.Forms.Label lblColumn;							//column label
		private System.Windows.Forms.TextBox tbColIndex;						//column field
		private System.Windows.Forms.Label lblRow;								//row label
		private System.Windows.Forms.TextBox tbRowIndex;						//row field
		private System.Windows.Forms.Label lblWaterElev;						//water elevation label
		private System.Windows.Forms.TextBox tbWaterElev;						//water elevation field
		private System.Windows.Forms.Label lblDepth;							//depth label
		private System.Windows.Forms.TextBox tbDepth;							//depth field
		private System.Windows.Forms.Label lblBedElev;							//bed elevation label
		private System.Windows.Forms.TextBox tbBedElev;							//bed elevation field
		private ErrorProvider m_errorProvider;									//error provider
		private System.Windows.Forms.TextBox tbTotalCells;						//Total number of flow groups
		private System.Windows.Forms.Label lblTotalCells;						//label total groups
		/// <summary>
		/// Bound to a dictionary of BoundaryFlowMultiplier to description; OK copies the selected
		/// key into the group and its integer value into each cell's NQSMUL.
		/// </summary>
		private System.Windows.Forms.ComboBox cboMultiplyTypes;					//flow multiplier options
		private System.Windows.Forms.Label label4;								//multiplier options label

		/// <summary>
		/// Items are m_const followed by one ComboboxItem per QSER series in list order, so a
		/// SelectedIndex n above 0 names QSER[n - 1].
		/// </summary>
		private System.Windows.Forms.ComboBox cbName;							//flow series selection
		private System.Windows.Forms.GroupBox gbMomentum;						//momentum group
		private System.Windows.Forms.Panel pnRadioDir;							//radio buttons panel
		private System.Windows.Forms.RadioButton rbNegative;					//negative direction
		private System.Windows.Forms.RadioButton rbPositive;					//positive direction
		/// <summary>
		/// Bound to the FlowCellMomentumOptions values; index 0 disables the direction buttons and
		/// the momentum value box.
		/// </summary>
		private System.Windows.Forms.ComboBox cboMomentum;						//momentum combobox
		private System.Windows.Forms.Label lblDirection;						//direction label				
		private System.Windows.Forms.TextBox tbQWidth;							//width 
		private System.Windows.Forms.Label lblLength;							//width label
		private System.Windows.Forms.Button btnApplyDefaults;					//apply momentum to all cells
		private System.Windows.Forms.GroupBox gbSerie;							//serie  group
		/// <summary>
		/// Checking it sets the group's iForcing to 0.
		/// </summary>
		private System.Windows.Forms.RadioButton rbHistorical;					//constant flow
		/// <summary>
		/// Checking it sets the group's iForcing to 2.
		/// </summary>
		private System.Windows.Forms.RadioButton rbConstant;					//time series with constant concentration
		/// <summary>
		/// Checking it sets the group's iForcing to 1.
		/// </summary>
		private System.Windows.Forms.RadioButton rbForcingFunc;					//time series only

		// concentration 
		private System.Windows.Forms.TabControl tcsConcentration;				// tabs for the two concentration options
		private System.Windows.Forms.TabPage tpSameConc;						//time varying concentration
		private System.Windows.Forms.TabPage tpDifferentConc;					//constant concentration
		private System.Windows.Forms.GroupBox gbSameAll;						//time varying concentration group
		private System.Windows.Forms.Button btnApplyScaledConc;					//apply flow factor to all cells
		private System.Windows.Forms.GroupBox gbParam;							//constant concentration group
		/// <summary>
		/// Column 1 holds a series combo per constituent; its cell Tag carries the chosen series
		/// index, with 0 meaning none.
		/// </summary>
		private System.Windows.Forms.DataGridView gdvConcByCell;				//time series for the constituents
		private System.Windows.Forms.GroupBox gbDetailsByCell;					//concentration by cell
		private System.Windows.Forms.ToolTip toolTip;							//tool tip for controls
		/// <summary>
		/// Column 0's Tag holds a ConstituentType and column 1 holds the entered value;
		/// noNullCellDepth reads both.
		/// </summary>
		private System.Windows.Forms.DataGridView gdvValueByCell;				// constant constituent values
		private System.Windows.Forms.DataGridViewTextBoxColumn colConstituentName;		//constituent name
		private System.Windows.Forms.DataGridViewTextBoxColumn colConstituentValue;		//constituent value
		private System.Windows.Forms.DataGridViewTextBoxColumn colSeriesConstituent;	//constituent of the series
		private System.Windows.Forms.DataGridViewComboBoxColumn colSeriesName;			//series of the constituent
		private System.Windows.Forms.DataGridViewButtonColumn editColumn;		//edit individual series
		private System.Windows.Forms.DataGridViewComboBoxColumn constituent;	//constituent column
		private System.Windows.Forms.DataGridViewButtonColumn deleteColumn;		//delete individual constituents
		private System.Windows.Forms.DataGridViewTextBoxColumn cellIndex;		//constituent cell's index
		private System.Windows.Forms.DataGridViewTextBoxColumn cellValue;		//constituent cell's value
		private System.Windows.Forms.Button btnOK;								//OK button
		private System.Windows.Forms.Button btnCancel;							//cancel button
		#endregion

		#region Public_Properties
		/// <summary>
		/// The setter only swaps the field; the controls are refreshed only by BindData.
		/// </summary>
		public Model Model
		{
			get
			{
				return m_model;
			}
			set
			{
				m_model = value;
			}
		}

		/// <summary>
		/// The setter does not rebind the controls; BindData is what shows a group.
		/// </summary>
		public BoundaryGroup Group
		{
			get
			{
				return m_group;
			}
			set 
			{
				m_group = value;
			}
		}

		/// <summary>
		/// Setting it changes which cell SaveControlData and the handlers work on without
		/// refreshing the controls.
		/// </summary>
		public BcFlowCell BcCell
		{
			get
			{
				return m_cell;
			}
			set
			{
				m_cell = value;
			}
		}

		/// <summary>
		/// Subscribers receive either a grid Cell or the BcFlowCell itself as sender, and null
		/// EventArgs.
		/// </summary>
		public event System.EventHandler OnShowCell
		{
			add { m_onShowCell += value; }
			remove { m_onShowCell -= value; }
		}

		//Check to see if the dataseries assigned in the  boundary group flow changed from what it was
		// when the form loaded
		public bool SeriesTotalOrNameChanged
		{
			get 
			{
				return m_seriesTotalOrNameChanged;
			}
		}

		#endregion

		#region Constructor
		/// <summary>
		/// With cell left null the group's first cell is shown; addBCGrp tells Cancel whether the
		/// group was appended to the model only for this dialog.
		/// </summary>
		public frmBcFlow(Form parent, Model model, BoundaryGroup group, BcFlowCell cell = null, bool addBCGrp = false)
		{
			// The controls must exist before BindData writes into them.
			InitializeComponent();
			// The form takes the icon of the running executable.
			Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			m_parent = parent;
			m_model = model;

			this.addNewBCGroup = addBCGrp;
			this.BindData(model, group, cell);
			// The clone is taken after BindData because binding can rewrite PrimaryId and
			// iForcing; Cancel puts this snapshot back into the model's group list.
			bcOrgGroup = BoundaryGroup.Clone(m_group);
		}
		#endregion

		#region Private_Functions 
		/// <summary>
		/// set boundary values  
		/// </summary>
		/// <param name="isEnabled">true: the cell location fields can be edited</param>
		private void SetBoundaryValues( bool isEnabled)
		{
				// The location boxes are switched together, so a group with no cells cannot take a
				// typed location.
				tbCellIndices.Enabled = isEnabled;
				tbColIndex.Enabled = isEnabled;
				tbRowIndex.Enabled = isEnabled;

		}


		/// <summary>
		/// Takes the model from the cell's group when a cell is given, otherwise from the group,
		/// falling back to the passed model. With both cell and group null, m_group stays unset and
		/// the rest of the method dereferences it.
		/// </summary>
		public void BindData(Model model, BoundaryGroup group, BcFlowCell cell)
		{
			//determine what is the model
			if (cell != null)
			{
				// In this branch the passed model is ignored and group must be non-null, since its
				// Model is read just below.
				m_cell = cell;
				m_cell.Group = group;
				m_group = group;
				m_model = m_group.Model;
			}
			else if (group != null)
			{
				m_model = group.Model == null ? model : group.Model;

				m_group = group;
				// The first cell is shown by default; an empty group leaves m_cell null and the
				// cell boxes blank.
				m_cell = m_group != null && m_group.Cells.Count > 0 ? (BcFlowCell)m_group.Cells[0] : null;
			}

			if (m_model != null)
			{
                // These two counts are model-wide: the number of flow boundary groups and the
                // number of flow series.
                tbTotalCells.Text = m_model.BcGroupFlow.Count.ToString();
				tbNumberOfSeries.Text = m_model.QSER.Count.ToString() ;

				// At this point the scroll bar still has its value from before binding;
				// SetControlCellValues later rewrites this text.
				tbCellNumber.Text = this.hsbCellNumber.Value.ToString();
				// Must run before PrimaryId is used as a combo index, since it rebuilds the items
				// that index points into.
				this.SetComboCellEditors();

				// cbName holds the "none" entry at index 0, so a series index n stands for QSER[n
				// - 1] and PrimaryId works directly as a combo index.
				if (m_group.PrimaryId > -1 && cbName.Items.Count > 0 && m_group.PrimaryId < cbName.Items.Count)
				{
					cbName.SelectedIndex = m_group.PrimaryId;
				}
				else
				{
					cbName.SelectedIndex = 0;
					// An out-of-range or negative PrimaryId is reset to -1 to mark that no series
					// is selected.
					m_group.PrimaryId = -1;
				}


				//the multiplier
				SetMultiplyTypes();

				if (m_cell != null)
				{
					// Each helper fills its grid for the current cell and returns a bool; both
					// results decide the mode set below.
					bool result1 = EE_BoundaryDataEdit.BindDataVaryingConcentration(m_model, gdvConcByCell, m_cell.ICSER);
					bool result2 = EE_BoundaryDataEdit.BindConstantConcentration(m_model, m_cell, gdvValueByCell, false);

					// Mode 2 (time variable) is forced only when both concentration grids bind
					// successfully for the current cell.
					if (result1 && result2)
					{
						m_group.iForcing = 2;
					}
				}

				// Without any flow series, or with PrimaryId below 1 (none selected), the group
				// falls back to mode 1 (constant).
				if (m_group.iForcing != 1)
				{
					if (m_model.QSER.Count <= 0 || m_group.PrimaryId - 1 < 0)
					{
						m_group.iForcing = 1;
					}
				}

				//set radio buttons
				if (m_group.iForcing == 0)
				{
					// Checking a radio button runs its CheckedChanged handler, which sets iForcing
					// again and calls sub_gbSerie to enable the matching controls and tab.
					this.rbHistorical.Checked = true;
				}
				else if (m_group.iForcing == 1)
				{
					this.rbForcingFunc.Checked = true;
				}
				else if (m_group.iForcing == 2)
				{
					this.rbConstant.Checked = true;
				}

				// The order matters: SetComboMomentumType resets the momentum combo to index 0,
				// and SetControlCellValues then selects the cell's own option when its NQSMF is
				// nonzero.
				SetControlGroupAndCell();
				SetComboMomentumType();
				SetControlCellValues();

				//Cell Details
				hsbCellNumber.Minimum = 1;
				// The scroll bar is 1-based over the cell list, so value k shows Cells[k - 1].
				hsbCellNumber.Maximum = group.Cells.Count;
				
				// Momentum direction and value apply only when a momentum option other than the
				// first (index 0) is chosen.
				rbPositive.Enabled = cboMomentum.SelectedIndex != 0;
				rbNegative.Enabled = cboMomentum.SelectedIndex != 0;
				tbQWidth.Enabled = cboMomentum.SelectedIndex != 0;
			}
		}

		/// <summary>
		/// The sign sets of NQSMF choose the direction button: -4, -3, 0, 1 and 2 check Normal
		/// Inward, while -2, -1, 3 and 4 check Normal Outward. iQSERM does not change the outcome.
		/// </summary>
		private void SetMomentumButtons(int iQSERM, int iNQSMF)
		{
			switch (iNQSMF)
			{
				case -4:
				case -3:
				case 0:
				case 1:
				case 2:
					if (iQSERM == 0)
					{
						rbNegative.Checked = true;
					}
					else
					{
						rbNegative.Checked = true;
					}
					break;
				case -2:
				case -1:
				case 3:
				case 4:
					if (iQSERM == 0)
					{
						rbPositive.Checked = true;
					}
					else
					{
						rbPositive.Checked = true;
					}
					break;
				// Any other NQSMF, such as a magnitude above 4, leaves both buttons as they were.
				default:
					break;
			}
		}

		/// <summary>
		/// Builds NQSMF from the momentum option index and the direction button. Options 1 and 2
		/// flip the sign and options 3 and 4 keep it: with Normal Inward checked (sign -1), option
		/// 2 gives 2 and option 3 gives -3. Option 0, or any iKind other than 0 or 1, returns 0.
		/// </summary>
		private float GetDefaultMomentumSign(int iKind)
		{
			// iSigned stays 0 for unknown kinds, and the method then falls through to return 0.
			int iSigned = 0;
			switch (iKind)
			{
				case 0:
					iSigned = rbNegative.Checked == true ? -1 : 1;

					if (cboMomentum.SelectedIndex == 1 || cboMomentum.SelectedIndex == 2)
					{
						// With Normal Outward checked, option 1 gives -1 here; SetMomentumButtons
						// maps -1 back to Normal Outward, so the value round-trips to the same
						// button.
						return (-1) * iSigned * cboMomentum.SelectedIndex;
					}
					else if (cboMomentum.SelectedIndex == 3 || cboMomentum.SelectedIndex == 4)
					{
						// With Normal Outward checked, option 4 gives 4, and SetMomentumButtons
						// maps 4 back to Normal Outward.
						return iSigned * cboMomentum.SelectedIndex;
					}
					break;
				// Kind 1 runs the same steps as kind 0; both callers in this form pass 0.
				case 1:
					iSigned = rbNegative.Checked == true ? -1 : 1;

					if (cboMomentum.SelectedIndex == 1 || cboMomentum.SelectedIndex == 2)
					{
						return (-1) * iSigned * cboMomentum.SelectedIndex;
					}
					else if (cboMomentum.SelectedIndex == 3 || cboMomentum.SelectedIndex == 4)
					{
						return iSigned * cboMomentum.SelectedIndex;
					}
					break;
				default:
					break;
			}
			
			return 0;
		}

		/// <summary>
		/// The combo binds to a dictionary of enum value to description, so SelectedValue is a
		/// FlowCellMomentumOptions and SelectedIndex follows the enum's declared order.
		/// </summary>
		private void SetComboMomentumType()
		{
			// The dictionary is rebuilt on each call, one entry per declared enum value with its
			// description as the shown text.
			Dictionary<FlowCellMomentumOptions, string> _data = new Dictionary<FlowCellMomentumOptions, string>();

			Array arrBCT = Enum.GetValues(typeof(FlowCellMomentumOptions));
			foreach (Enum enm in arrBCT)
			{
				_data.Add((FlowCellMomentumOptions)enm, Utilities.GetDescription((FlowCellMomentumOptions)enm));
			}

			cboMomentum.DataSource = new BindingSource(_data, null);
			cboMomentum.DisplayMember = "Value";
			cboMomentum.ValueMember = "Key";
			// The combo starts on the first option; SetControlCellValues selects the cell's option
			// afterwards when NQSMF is nonzero.
			cboMomentum.SelectedIndex = 0;
		}

		/// <summary>
		/// Populates the flow series combo box
		/// </summary>
		private void SetComboCellEditors()
		{
			// Clearing drops the current selection, so every caller selects an index again
			// afterwards.
			cbName.Items.Clear();
			cbName.Items.Add(m_const);
			foreach (FlowDataSeries ser in m_model.QSER)
			{
				ComboboxItem item = new ComboboxItem();
				item.Text = ser.Name;
				item.Value = ser.ID;
				cbName.Items.Add(item);
			}
        }

		/// <summary>
		/// Sets the values shown in the flow multiplier list.
		/// </summary>
		private void SetMultiplyTypes()
		{

            // Seven fixed entries; the seventh sits at index 6, which
            // cboMultiplyTypes_SelectedIndexChanged and OK_Click treat as fixing every factor at
            // 1.
            Dictionary<BoundaryFlowMultiplier, string> _dataM = new Dictionary<BoundaryFlowMultiplier, string>();
			_dataM.Add(BoundaryFlowMultiplier.BoundaryFlowMultiplier1, Utilities.GetDescription(BoundaryFlowMultiplier.BoundaryFlowMultiplier1));
			_dataM.Add(BoundaryFlowMultiplier.BoundaryFlowMultiplier2, Utilities.GetDescription(BoundaryFlowMultiplier.BoundaryFlowMultiplier2));
			_dataM.Add(BoundaryFlowMultiplier.BoundaryFlowMultiplier3, Utilities.GetDescription(BoundaryFlowMultiplier.BoundaryFlowMultiplier3));
			_dataM.Add(BoundaryFlowMultiplier.BoundaryFlowMultiplier4, Utilities.GetDescription(BoundaryFlowMultiplier.BoundaryFlowMultiplier4));
			_dataM.Add(BoundaryFlowMultiplier.BoundaryFlowMultiplier5, Utilities.GetDescription(BoundaryFlowMultiplier.BoundaryFlowMultiplier5));
			_dataM.Add(BoundaryFlowMultiplier.BoundaryFlowMultiplier6, Utilities.GetDescription(BoundaryFlowMultiplier.BoundaryFlowMultiplier6));
            _dataM.Add(BoundaryFlowMultiplier.BoundaryFlowMultiplier7, Utilities.GetDescription(BoundaryFlowMultiplier.BoundaryFlowMultiplier7));

			cboMultiplyTypes.DataSource = new BindingSource(_dataM, null);
			cboMultiplyTypes.DisplayMember = "Value";
			cboMultiplyTypes.ValueMember = "Key";
			// A multiplier value of 0 or less selects the first entry rather than looking the
			// value up.
			if ((int)m_group.FlowMultiplier > 0)
			{
				// SelectedValue finds the entry by its enum key rather than by position.
				cboMultiplyTypes.SelectedValue = m_group.FlowMultiplier;
			}
			else
			{
				cboMultiplyTypes.SelectedIndex = 0;
			}
		}

		#region "Group Methods"
		/// <summary>
		/// Sets the values of the group ID, name and number of cells.
		/// </summary>
		private void SetControlGroupAndCell()
		{
			//visualize the group
			if (m_group != null)
			{
				tbGroupID.Text = m_group.ID.ToString();
				tbGroupName.Text = m_group.Name;
				// The count shown here is refreshed by the New and Delete handlers as cells
				// change.
				tbGroupCells.Text = m_group.Cells.Count.ToString();
			}
		}

		/// <summary>
		/// Show the cell properties of the selected cell 
		/// </summary>
		private void SetControlCellValues()
		{
			// The location boxes stay editable only while the group has at least one cell.
			SetBoundaryValues( m_group.Cells.Count > 0);
			if (m_cell != null)
			{
				// Default sender for OnShowCell when the grid has no cell at this location.
				object cell = m_cell;
				// A series index past the end of the combo, for example after series were removed,
				// is reset to 0 (none).
				if (m_cell.IQSERQ >= cbName.Items.Count)
				{
					m_cell.IQSERQ = 0;
				}
				if (m_cell.IQSERQ > -1 && cbName.Items.Count > 0)
				{
					// A negative IQSERQ leaves cbName on whatever it showed before.
					cbName.SelectedIndex = m_cell.IQSERQ;
				}

				//bind the cell values
				tbRowIndex.Text = m_cell.JQS.ToString();
				tbColIndex.Text = m_cell.IQS.ToString();
				// Values are shown with three decimals and SaveControlData parses the text back,
				// so a factor of 0.33333 is stored as 0.333 once the user moves to another cell.
				tbHorScaleFactorCell.Text = m_cell.QSFACTOR.ToString("0.000");
				tbCurCI.Text = m_cell.QSSE.ToString("0.000");
				tbQWidth.Text = m_cell.QWidth.ToString();

				// The direction buttons follow the sign set of NQSMF; the first argument does not
				// change the result.
				SetMomentumButtons(0, m_cell.NQSMF);

				//disable the scroll event
				hsbCellNumber.ValueChanged -= new System.EventHandler(HScrollBar1_ValueChanged);

				// Locates the shown cell by its column and row, not by reference; the bar stays
				// where it was if no match is found.
				int index = m_group.Cells.FindIndex(delegate(BoundaryCell cell1) { return ((cell1 as BcFlowCell).IQS == m_cell.IQS && (cell1 as BcFlowCell).JQS == m_cell.JQS); });
				if (index != -1)
				{
					// The handler is detached around this set because HScrollBar1_ValueChanged
					// would save the cell, load it again and re-enter this method.
					this.hsbCellNumber.Value = index + 1;
				}

				tbCellNumber.Text = String.Format("{0}", this.hsbCellNumber.Value);

				//enable the scroll event
				this.hsbCellNumber.ValueChanged += new System.EventHandler(HScrollBar1_ValueChanged);

				// With NQSMF 0 the combo keeps whatever option it already shows.
				if (m_cell.NQSMF != 0)
				{
					// Only the magnitude of NQSMF selects the momentum option; its sign is shown
					// by the direction buttons.
					cboMomentum.SelectedValue = (FlowCellMomentumOptions)Math.Abs(m_cell.NQSMF);
				}

				if (m_model != null)
				{
					// The lookup uses column IQS then row JQS; an unplaced new cell at 0, 0 finds
					// nothing and the elevation boxes keep their text.
					Cell m_cell1 = m_model.Grid.Cell(m_cell.IQS, m_cell.JQS);
					if (m_cell1 != null)
					{
						// Grid cell IDs are 0-based, while the text box shows them 1-based.
						tbCellIndices.Text = (m_cell1.ID + 1).ToString();
						// The water surface is bed elevation plus depth; for example BELV 2.5 with
						// Depth 1.25 shows 3.75.
						tbWaterElev.Text = String.Format("{0}", m_cell1.BELV + m_cell1.Depth);
						tbDepth.Text = m_cell1.Depth.ToString("0.000");
						tbBedElev.Text = m_cell1.BELV.ToString("0.000");

						// The OnShowCell subscribers receive the grid Cell when one exists,
						// otherwise the BcFlowCell itself.
						cell = m_cell1;
					}
				}

				// Subscribers are invoked with null EventArgs.
				if (m_onShowCell != null) m_onShowCell(cell, null);
			}
			else
			{
				// With no cell, only the counter, location and factor boxes are blanked; the
				// constant flow box and the series selection keep their contents.
				tbCellNumber.Text = tbColIndex.Text = tbRowIndex.Text = "";
				tbHorScaleFactorCell.Text = "";
			}
		}

		/// <summary>
		/// Time series only
		/// </summary>
		private void rbCE_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires both when this button becomes checked and when it becomes
			// unchecked; only the checked case sets the mode, but sub_gbSerie runs both times.
			if (rbForcingFunc.Checked == true)
			{
				m_group.iForcing = 1;
			}
			sub_gbSerie();
		}

        /// <summary>
        /// Applies the enabled state for the current iForcing. Any mode other than 1 opens the
        /// series tab with the series controls; mode 1 opens the constant tab. Mode 0 disables the
        /// constant flow field and the constant grid.
        /// </summary>
        private void sub_gbSerie()
        {
			// p is true for modes 0 and 2, which use a flow series.
			var p = m_group.iForcing != 1;
			if( p)
			{
				// Tab pages are only ever enabled here; the enabled state of the other tab is left
				// alone.
				tcsConcentration.TabPages[0].Enabled=true;
                tcsConcentration.SelectTab(0);
            }
			else
			{
				tcsConcentration.TabPages[1].Enabled = true;
                tcsConcentration.SelectTab(1);
            }
            cbName.Enabled = p;
			tbHorScaleFactorCell.Enabled = p;
			btnSetseries.Enabled = p;
			btnApplyScaledConc.Enabled = p;
			gbSameAll.Enabled = p;
			// Mode 0 has no constant flow, so the constant flow box, the constant grid and the
			// total flow distribution are turned off.
			tbCurCI.Enabled = m_group.iForcing!=0;
			gbParam.Enabled = m_group.iForcing != 0;
			btnDistributeTotalFlow.Enabled = m_group.iForcing != 0;
			// In mode 1, every concentration row's series is set to none (Tag 0) and the flow
			// series to index 0.
			if ( m_group.iForcing == 1)
			{
				// Index 0 points the flow series back at the none entry.
				cbName.SelectedIndex = 0;
				for (int i = 0; i < gdvConcByCell.Rows.Count; i++)
				{
					((DataGridViewComboBoxCell)gdvConcByCell.Rows[i].Cells[1]).Tag = 0;
					gdvConcByCell.Rows[i].Cells[1].Value = Constants.NONE_SERIES_NAME;
				}
			}
			else if(  m_group.iForcing == 0)
			{
				tbCurCI.Text = "";

				if (m_cell != null)
				{
					// The binder gets true here, while rbConstant_CheckedChanged and BindData pass
					// false.
					EE_BoundaryDataEdit.BindConstantConcentration(m_model, m_cell, gdvValueByCell, true);
				}
			}
		}


        private void rbHis_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbHistorical.Checked == true)
			{

				// Mode 0 keeps the series and clears the constant flow; OK later sets every cell's
				// QSSE to 0.
				m_group.iForcing = 0;
			}
			sub_gbSerie();
        }

		private void rbConstant_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rbConstant.Checked == true)
			{
				m_group.iForcing = 2;
			}
			sub_gbSerie();

			if (m_cell != null)
			{
				// Runs on both the check and the uncheck of this button, after sub_gbSerie has set
				// the controls.
				EE_BoundaryDataEdit.BindConstantConcentration(m_model, m_cell, gdvValueByCell, false);
			}
		}

		private void CellIndices_Changed(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// With four cells, typing 3 and pressing Enter shows Cells[2]; typing 0, 5 or a word
			// leaves the shown cell as it is.
			if (e.KeyCode == Keys.Return)				//changes the shown cell
			{
				// tbCellNumber is 1-based. Text that is out of range or unparsable leaves the
				// shown cell unchanged.
				int curVal = 0;
				Int32.TryParse(tbCellNumber.Text, out curVal);
				if (curVal > 0 && curVal <= m_group.Cells.Count)
				{
					// The handler is detached so that setting the bar does not save the current
					// cell and switch to it a second time.
					hsbCellNumber.ValueChanged -= new System.EventHandler(HScrollBar1_ValueChanged);
					hsbCellNumber.Value = curVal;
					hsbCellNumber.ValueChanged += new System.EventHandler(HScrollBar1_ValueChanged);
					m_cell = (BcFlowCell)m_group.Cells[curVal - 1];
					SetControlCellValues();
				}
			}
        }

		/// <summary>
		/// Passes only if the constant flow (unless mode 0 leaves it empty), column, row and factor
		/// fields all parse as numbers; the values are not range-checked.
		/// </summary>
		private bool doVldt_Freq()
		{
			double a;
			// For example, in mode 1 an empty constant flow box fails, while in mode 0 the same
			// box is not checked.
			if (m_group.iForcing != 0 && !double.TryParse(tbCurCI.Text, out a) ) return false;
			int i;
			if (!int.TryParse(tbColIndex.Text, out i)) return false;
			if (!int.TryParse(tbRowIndex.Text, out i)) return false;
			if (!double.TryParse(tbHorScaleFactorCell.Text, out a) ) return false;
			return true;
		}

		/// <summary>
		/// Returns false when the user chooses to stop; the caller then leaves the dialog open.
		/// </summary>
		private bool noNullCellDepth()
		{
			bool isEmpty;

			//check the flow factors
			if (cbName.SelectedIndex != -1 && m_group.FlowMultiplier!=BoundaryFlowMultiplier.BoundaryFlowMultiplier7)
			{
				double newVal = 0.0;

				foreach (BcFlowCell obj3 in m_group.Cells)
				{
					newVal +=obj3.QSFACTOR;
				}


				// For example, three cells with factors of 0.33 sum to 0.99, which is off by more
				// than 0.001 and raises the prompt.
				if (CommonLib.isClose(newVal, 1.0, 0.001) == false)
					{
					if (MessageBox.Show("The Boundary Group Flow Factors do not add up to 1.0. This cna be corrected using " +
						"the Flow Factor Distribution Tool under the Grid Geometry Menu. You may " +
						"be in time variable mode and this requirement does not apply.\r\n" +
						"\r\nPush the No button to stop and the Yes Button to continue with " +
						this.m_model.QSER.Find(this.IsSelectedSeries)?.ToString(), "",
						MessageBoxButtons.YesNo) == DialogResult.No)
						return false;
				}
			}

			// The loop overwrites isEmpty on each cell until a positive QSSE breaks out, so it
			// ends true only when every QSSE is 0 or less; an empty group leaves it true.
			isEmpty = true;

			//checks if all the constant flows are zero
			foreach (BoundaryCell cell in m_group.Cells)
			{
				isEmpty = ((BcFlowCell)cell).QSSE <= 0.0;

				if (isEmpty == false)
				{
					break;
				}
			}

			#region Concentration series verification
			// In constant mode with no positive flow, a nonzero value for any constituent the
			// model has switched on asks for confirmation, and the answer becomes the result.
			if (isEmpty == true && rbForcingFunc.Checked == true)
			{
				//check the constituents used
				for (int k = 0; k < gdvValueByCell.Rows.Count; k++)
				{
					// Only the first nonzero value of a switched-on constituent is asked about,
					// because its answer is returned at once.
					DataGridViewTextBoxCell rowNames = (DataGridViewTextBoxCell)this.gdvValueByCell.Rows[k].Cells[0];
					DataGridViewTextBoxCell rowValues = (DataGridViewTextBoxCell)this.gdvValueByCell.Rows[k].Cells[1];
					ConstituentType value = (ConstituentType)Convert.ToInt32(rowNames.Tag);
					int oldValue = Convert.ToInt32(rowValues.Tag);

					if (rowValues.Value != null)
					{
						switch (value)
						{
							case ConstituentType.Salinity:
								{
									if (m_model.IsSalinityOn == true && Utilities.ParseInt(rowValues.Value.ToString()) != 0)
									{
										return CommonLib.ShowYesNoWarningMessage(Constants.InconsistentBoundarySpec, Constants.ProceedAnyways) == DialogResult.Yes;
									}
									break;
								}
							case ConstituentType.Temperature:
								{
									if (m_model.IsTemperatureOn == true && Utilities.ParseInt(rowValues.Value.ToString()) != 0)
									{
										return CommonLib.ShowYesNoWarningMessage(Constants.InconsistentBoundarySpec, Constants.ProceedAnyways) == DialogResult.Yes;
									}
									break;
								}
							case ConstituentType.Dye:
								{
									if (m_model.IsDyeOn == true && Utilities.ParseInt(rowValues.Value.ToString()) != 0)
									{
										return CommonLib.ShowYesNoWarningMessage(Constants.InconsistentBoundarySpec, Constants.ProceedAnyways) == DialogResult.Yes;
									}
									break;
								}
							case ConstituentType.SFL:
								{
									if (m_model.IsShellfishOn == true && Utilities.ParseInt(rowValues.Value.ToString()) != 0)
									{
										return CommonLib.ShowYesNoWarningMessage(Constants.InconsistentBoundarySpec, Constants.ProceedAnyways) == DialogResult.Yes;
									}

									break;
								}
							case ConstituentType.Cohesive:
								{
									if (m_model.IsCohesiveOn == true && Utilities.ParseInt(rowValues.Value.ToString()) != 0)
									{
										return CommonLib.ShowYesNoWarningMessage(Constants.InconsistentBoundarySpec, Constants.ProceedAnyways) == DialogResult.Yes;
									}
									break;
								}
							case ConstituentType.NonCohesive:
								{
									if (m_model.IsNoncohesiveOn == true && Utilities.ParseInt(rowValues.Value.ToString()) != 0)
									{
										return CommonLib.ShowYesNoWarningMessage(Constants.InconsistentBoundarySpec, Constants.ProceedAnyways) == DialogResult.Yes;
									}
									break;
								}
							case ConstituentType.Toxic:
								{
									if (m_model.IsToxicsOn == true && Utilities.ParseInt(rowValues.Value.ToString()) != 0)
									{
										return CommonLib.ShowYesNoWarningMessage(Constants.InconsistentBoundarySpec, Constants.ProceedAnyways) == DialogResult.Yes;
									}
									break;
								}
						}
					}
				}
			}
			#endregion

			return true;
		}

		/// <summary>
		/// Saves the cell values from the controls.
		/// </summary>
		/// <param name="cell"></param>
		private void SaveControlData(BcFlowCell cell)
		{
			//update the cell indexes
			int iCol = 0, jRow = 0, iCellInx = 0, iConstInx = 0;
			int cellIndex = 0;
			// All three location boxes must parse as integers or nothing is saved, so leaving a
			// new cell with blank boxes stores none of its fields.
			bool result = Int32.TryParse(tbCellIndices.Text, out iCellInx) &&
				Int32.TryParse(tbRowIndex.Text, out iConstInx) && Int32.TryParse(tbColIndex.Text, out iConstInx);
			if (cell != null && result)
			{
				// A text that does not parse stores 0, since TryParse writes its out value either
				// way.
				float.TryParse(tbCurCI.Text, out cell.QSSE);
				int.TryParse(tbCellIndices.Text, out cellIndex);
				// The text box shows a 1-based number; the stored ID is 0-based.
				cell.ID = cellIndex - 1; // position in the array, not ID in the file
				int.TryParse(tbColIndex.Text, out iCol);
				int.TryParse(tbRowIndex.Text, out jRow);
				// SetCellIndices receives the model, the column and then the row.
				cell.SetCellIndices(m_model, iCol, jRow);

				float.TryParse(tbHorScaleFactorCell.Text, out cell.QSFACTOR);
				float.TryParse(tbCurCI.Text, out cell.QSSE);

				// The combo index is stored as-is, so 0 means no series and n means QSER[n - 1].
				cell.IQSERQ = cbName.SelectedIndex;
				// The momentum value is saved with each cell even when the momentum option is the
				// first one.
				float.TryParse(tbQWidth.Text, out cell.QWidth);
				//calculate the momentum values
				if (cboMomentum.SelectedItem != null)
				{
					KeyValuePair<FlowCellMomentumOptions, string> fltDir = (KeyValuePair<FlowCellMomentumOptions, string>)cboMomentum.SelectedItem;
					// The NQSMF written here comes from GetDefaultMomentumSign, so the chosen
					// option gives its size and the direction button its sign.
					if (m_cell != null)
					{
						m_cell.NQSMF = (int)GetDefaultMomentumSign(0);

					}
				}

				// Re-links the cell to the group this form edits.
				cell.Group = m_group;
			}
		}

        /// <summary>
        /// Matches series by the displayed name, so of two series with the same name the first
        /// wins.
        /// </summary>
        private bool IsSelectedSeries(FlowDataSeries a)
        {
            return (a.Name.Equals(cbName.Text));
        }

        private void  OK_Click(object sender, System.EventArgs e)
		{
			// Every early return below leaves DialogResult unset, so the dialog stays open; btnOK
			// has no DialogResult of its own.
			if (m_model == null || m_group == null)
			{
				return;
			}

			// An empty group cannot be saved; the message box is shown and the dialog stays open.
			if (m_group.Cells.Count == 0)
			{
				MessageBox.Show(Constants.BoundaryGroupIsEmpty, EE_Config.ApplicationName(), MessageBoxButtons.OK);
				return;
			}

			// Fails when any of the constant flow, column, row or factor boxes does not parse.
			if (!doVldt_Freq())
			{
				MessageBox.Show("Boundary Equation cannot be generated.");
				return;
			}

			// ValidateCells moves the scroll bar to the first cell with no grid cell and flags the
			// cell number box.
			if (!ValidateCells())
			{
                DialogResult = DialogResult.None;
                return;
			}
			if (tbGroupName.Text.Trim() == "")
			{
                tbGroupName.Focus();
			}

            //update the group type
            m_group.Name = tbGroupName.Text;
			// The type is set on every OK, whatever it was before.
			m_group.Type = BoundaryType.Flow;

            //update the cell
            SaveControlData(m_cell);

            //fill the group type and primary dataseries
            m_group.PrimaryId = ((BcFlowCell)m_group.Cells[0]).IQSERQ;
            // PrimaryId is a combo index and sits one above the QSER position; 0 maps to no
            // primary series.
            m_group.Primary = m_group.PrimaryId > 0 ? m_model.QSER[m_group.PrimaryId - 1] : null;

			// The selected item is a KeyValuePair because the combo is bound to a dictionary.
			KeyValuePair<BoundaryFlowMultiplier, string> koy = (KeyValuePair<BoundaryFlowMultiplier, string>)cboMultiplyTypes.SelectedItem;
			// The group's multiplier is copied to the cells a few steps below.
			m_group.FlowMultiplier = koy.Key;

			// Mode 0 clears every cell's constant flow, and mode 1 clears every cell's series
			// index. Mode 2 keeps both.
			if (m_group.iForcing != 2)
			{
				for (int n = 0; n < m_group.Cells.Count; ++n)
				{
					BcFlowCell bcfPowerCell = (BcFlowCell)m_group.Cells[n];

					//constant flow, no constant values
					if (m_group.iForcing == 0)
					{
						bcfPowerCell.QSSE = 0;
					}

					//time series only, no series index
					if (m_group.iForcing == 1)
					{
						bcfPowerCell.IQSERQ = 0;
					}
				}
			}

			//Set the same multiplier for all cells
			if (m_group.FlowMultiplier == BoundaryFlowMultiplier.BoundaryFlowMultiplier7)
			{
				// For example, three cells get factors 1, 1, 1 instead of an even split of 0.333
				// each.
				for (int i = 0; i < m_group.Cells.Count; i++)
				{
					((BcFlowCell)m_group.Cells[i]).QSFACTOR = 1;
				}
			}
			// Every cell carries the group multiplier as its integer value in NQSMUL.
			for (int n = 0; n < m_group.Cells.Count; ++n)
			{
				((BcFlowCell)m_group.Cells[n]).NQSMUL = (int)m_group.FlowMultiplier;
			}

			//check for entry issues
			if (!noNullCellDepth())
			{
				// Returning here leaves the name, type, primary series, multiplier and mode edits
				// on the live group; Cancel's snapshot undoes them.
				return;
			}
			//update the cell series and constant values
			EE_BoundaryDataEdit.updateTimeVarying(m_group, gdvConcByCell);
			// Both grids are written into the group before UpdateBC refreshes the model's boundary
			// data.
			EE_BoundaryDataEdit.updateConstant(m_group, gdvValueByCell, null);


			// From here on the model holds the edited group even if the zero warning below is
			// declined.
			EE_BoundaryDataEdit.UpdateBC(m_model);

			//give option to not use a boundary condition
			int zeroSS = 0;
			double sumFrac = 0.0;

			// A cell counts as all-zero only when the group has no primary series and its constant
			// flow is within 1e-9 of zero.
			for (int i = 0; i < m_group.Cells.Count; i++)
			{
				BcFlowCell cell = (BcFlowCell)m_group.Cells[i];
				// A group that has a primary series counts no zero cells at all.
				if (m_group.Primary == null && Math.Abs(cell.QSSE) < 0.000000001)
				{
					zeroSS++;
				}

				sumFrac += cell.QSFACTOR;
			}

			// OK is set before the warning so that declining it can turn the result into Cancel.
			DialogResult = DialogResult.OK;

			// For example, five cells with no primary series, two of them with QSSE 0, make the
			// message report 2.
			if (zeroSS > 0)
			{
				if (MessageBox.Show(String.Format("The selected Boundary Cell Group contains {0} boundary cells with zeros for \r\nboth series and constants values.Cells with zeros are legitimate boundary conditions " +
					"that may exist\r\nwhere the hydrograph is turned off and you wish to confine the hydrograph to another portion of the boundary. \r\n" +
					"However, please confirm that this is happening. The main symptom of these zeros for the boundary series\r\n" +
					"one or more truncated time series file in EFDC lacking zero values beyond their listed time values." +
					"\r\nPush the No button if this is not the case and select a different boundary to create that does not have all \r\nzeros for these values.", zeroSS), EE_Config.ApplicationName(), MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning) != DialogResult.Yes)
				{
					// Declining closes the dialog with Cancel without running btnCancel_Click, so
					// the model keeps the edited group.
					DialogResult = DialogResult.Cancel;
				}
			}
		}
        #endregion

        #region "Event Handlers"
        /// <summary>
        /// Opens the flow series editor on the selected combo index, then rebuilds the combo.
        /// FindIndex + 1 maps the returned series back to its combo index; when it is not found,
        /// the result is 0 (none).
        /// </summary>
        private void time_series(object sender, System.EventArgs e)
        {
			// The editor's change flag is OR-ed in, so once set the form flag stays true.
			bool changed;
			// QSER is passed by ref so the editor can replace the list; the current combo index
			// tells it which series to open.
			EFDC_DataSeries timeSeries = EE_BoundaryDataEdit.EditBoundaryLayerDataSeries<FlowDataSeries>(m_parent, m_model, ref m_model.QSER, DataSeriesType.Flow, cbName.SelectedIndex,
       			   out changed);
			m_seriesTotalOrNameChanged |= changed;
             
			// With no series returned, the combo and its selection are left as they were.
			if (timeSeries != null)
			{
				SetComboCellEditors();
				cbName.SelectedIndex = m_model.QSER.FindIndex(delegate(FlowDataSeries a) { return a.ID == timeSeries.ID; }) + 1;
			}
		}

		/// <summary>
		/// Deletes the selected cell.
		/// </summary>
		private void DeleteCurrentCell_Click(object sender, System.EventArgs e)
		{
			// Nothing changes unless the user answers Yes.
			if (MessageBox.Show(Constants.CurrentCellDeleteConfirmation, EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{

				// The shown cell is saved before it is removed, then the first remaining cell is
				// shown.
				SaveControlData(m_cell);
				// The cell is removed by reference, so the shown object itself leaves the list.
				m_group.Cells.Remove(m_cell);
				if (m_group.Cells.Count > 0)	//sets the value back to the first one
				{
					m_cell = (BcFlowCell)m_group.Cells[0];
					// Detached so that changing the range does not run the scroll handler, which
					// would save and load cells mid-update.
					this.hsbCellNumber.ValueChanged -= new System.EventHandler(HScrollBar1_ValueChanged);

					hsbCellNumber.Minimum = 1;
					hsbCellNumber.Maximum = m_group.Cells.Count;
					tbGroupCells.Text = m_group.Cells.Count.ToString();
					this.hsbCellNumber.ValueChanged += new System.EventHandler(HScrollBar1_ValueChanged);
					// Shows the new first cell and moves the bar to its position.
					SetControlCellValues();
				}
				else
				{
					m_cell = null;
					this.hsbCellNumber.Minimum = 1;
					this.hsbCellNumber.Maximum = 1;
					tbGroupCells.Text = "0";
					tbCellIndices.Text = "";
					tbWaterElev.Text = "";
					tbDepth.Text = "";
					tbBedElev.Text = "";

					// With m_cell null this blanks the counter, location and factor boxes.
					SetControlCellValues();
				}

				SetBoundaryValues( m_group.Cells.Count > 0);

				// With no cells left, the scroll bar range is collapsed to 0..0.
				if (m_group.Cells.Count == 0)
				{
					// A 0..0 range lets the next New Cell start the bar again from 1.
					this.hsbCellNumber.Maximum = 0;
					this.hsbCellNumber.Minimum = 0;
				}
			}
		}


		/// <summary>
		/// Validates the cell values
		/// </summary>
		private bool ValidateCells()
		{
			// Cells with column or row 0, such as an unplaced new cell, are not checked against
			// the grid.
			for (int i = 0; i < m_group.Cells.Count; i++)
			{
				BcFlowCell cell = (BcFlowCell)m_group.Cells[i];
				if (cell.IQS != 0 && cell.JQS != 0)
				{
					if (m_model.Grid.Cell(cell.IQS, cell.JQS) == null)
					{
						// Setting the bar runs HScrollBar1_ValueChanged, which saves the shown
						// cell and then shows the bad one.
						this.hsbCellNumber.Value = i + 1;
						m_errorProvider.SetError(this.tbCellIndices, Constants.CellNotValid);
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Applies the flow factor of the current cell to all the cells.
		/// </summary>
		private void tbHorScaleFactorCell_TextChanged(object sender, System.EventArgs e)
		{
			double _value = 0;
			// Text that does not parse leaves all cells unchanged.
			if (!double.TryParse(tbHorScaleFactorCell.Text, out _value))
			{
				return;
			}

			//set the default value for all the cells
			for (int i = 0; i < m_group.Cells.Count; i++)
			{
				BcFlowCell cell = (BcFlowCell)m_group.Cells[i];
				if (m_cell != null)
				{
					cell.QSFACTOR = Utilities.ParseFlt(m_cell.QSFACTOR.ToString(), cell.QSFACTOR);
				}
			}

		}

		/// <summary>
		/// Only numeric values are accepted in the constant concentration grid.
		/// </summary>
		private void gdvValueByCell_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
		{
			//Ignore the events where the row and col header are selected.
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
			{
				return;
			}

			// Validation applies only while a cell is being edited; leaving a cell that was not
			// edited runs no check.
			if (this.gdvValueByCell.EditingControl != null)
			{
				double _fltVal = 0;
				// Cancelling keeps the focus in the cell until a number is entered.
				if (!double.TryParse(e.FormattedValue.ToString(), out _fltVal))
				{
					//cancel the event
					e.Cancel = true;
					return;
				}
			}

		}

		/// <summary>
		/// Only column 1, the series combo column, gets the selection handler.
		/// </summary>
		private void gdvConcByCell_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
		{
			//we only want to do this when the series column is displayed in the datagrid 
			if (this.gdvConcByCell.CurrentCell.ColumnIndex == 1)
			{
				(e.Control as System.Windows.Forms.ComboBox).SelectedIndexChanged += new System.EventHandler(this.cb_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// Keeps the editing combo so that CellEndEdit can copy its final index into the grid
		/// cell's Tag.
		/// </summary>
		private void cb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Stored so that gdvCE_CellEndEdit can read the editor's final index.
			cbCE = (System.Windows.Forms.ComboBox)sender;
			cbCE.Tag = cbCE.SelectedIndex;
		}

		private void gdvCE_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// The grid cell's Tag holds the selected series index, with 0 meaning none, as set in
			// sub_gbSerie.
			if (cbCE != null && e.ColumnIndex == 1)
			{
				// Read when the edit ends and then cleared, so a later edit in another column
				// finds no stored combo.
				gdvConcByCell[e.ColumnIndex, e.RowIndex].Tag = cbCE.SelectedIndex;
				cbCE = null;
			}
		}

		private void gdvCE_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			bool changed;
			// All click handling is passed to the helper; only its changed flag is kept here.
			EE_BoundaryDataEdit.dgvVariable_CellClick(sender, e, m_model, m_parent, m_cell, gdvConcByCell,out changed);
			m_seriesTotalOrNameChanged |= changed;
		}

		/// <summary>
		/// Fills in column, row and elevations from the 1-based grid cell number typed. It rejects
		/// cells that are not found and cells already in the group.
		/// </summary>
		private void CellIndices_Changed_Off(object sender, EventArgs e)
        {
            // Empty text does nothing and sets no error.
            if (tbCellIndices.Text.Trim() != "")
            {
                int cellID = -1;
                //parse cell value
                Int32.TryParse(tbCellIndices.Text, out cellID);
                // Accepts typed numbers from 1 to LC plus 1; for example, typing 12 looks up grid
                // ID 11.
                if (cellID != -1 && cellID > 0 && cellID - 1 <= m_model.Grid.LC)
                {
                    // Converted to the 0-based grid ID before the lookup.
                    cellID--;
                    Cell owner = m_model.Grid.Cell(cellID);

                    if (owner != null)
                    {
                        // The shown cell is excluded from the check, so retyping its own number
                        // passes.
                        if (!IsCellInGroup(owner.Col, owner.Row))
                        {
                            tbColIndex.Text = owner.Col.ToString();
                            tbRowIndex.Text = owner.Row.ToString();
                            tbWaterElev.Text = String.Format("{0}", owner.BELV + owner.Depth);
                            tbDepth.Text = owner.Depth.ToString("0.000");
                            tbBedElev.Text = owner.BELV.ToString("0.000");
                            m_errorProvider.Clear();
                            return;
                        }

                        m_cellIndicesChanged = false;
                        m_errorProvider.SetError(this.tbCellIndices, Constants.CellExists);
                        return;
                    }

                    m_cellIndicesChanged = false;
                    m_errorProvider.SetError(this.tbCellIndices, Constants.CellNotValid);
                    return;
                }

                // An out-of-range or unparsable number sets no error icon.
                m_cellIndicesChanged = false;
            }
        }

        /// <summary>
        /// Runs on leaving the row box or on Enter. A row outside 1..JC flags the cell number box.
        /// </summary>
        private void RowCell_LostFocus(object sender, EventArgs e)
        {
            // Both location boxes must hold text before anything is looked up.
            if (tbColIndex.Text.Trim() != "" && tbRowIndex.Text != "")
            {
                int row = -1;
                Int32.TryParse(tbRowIndex.Text, out row);
                // Only the row is range-checked here; the column is read with ParseInt for the
                // lookup.
                if (row != -1 && row > 0 && row <= m_model.Grid.JC)
                {
                    Cell owner = m_model.Grid.Cell(Utilities.ParseInt(tbColIndex.Text), Utilities.ParseInt(tbRowIndex.Text));
                    if (owner != null)
                    {
                        if (!IsCellInGroup(owner.Col, owner.Row))
                        {
                            tbColIndex.Text = owner.Col.ToString();
                            tbRowIndex.Text = owner.Row.ToString();
                            // Grid IDs are shown 1-based, matching what CellIndices_Changed_Off
                            // expects when typed back.
                            tbCellIndices.Text = (owner.ID + 1).ToString();
                            tbWaterElev.Text = String.Format("{0}", owner.BELV + owner.Depth);
                            tbDepth.Text = owner.Depth.ToString("0.000");
                            tbBedElev.Text = owner.BELV.ToString("0.000");
                            m_errorProvider.Clear();
                            return;
                        }

                        m_cellIndicesChanged = false;
                        m_errorProvider.SetError(this.tbRowIndex, Constants.CellExists);
                        return;
                    }
                }
                else
                {
                    // Out-of-range rows flag the cell number box, not the row box; a row in range
                    // with no grid cell there sets no error.
                    m_cellIndicesChanged = false;
                    m_errorProvider.SetError(this.tbCellIndices, Constants.CellNotValid);
                }
            }
        }

        /// <summary>
        /// Runs on leaving the column box or on Enter. A column outside 1..IC is rejected.
        /// </summary>
        private void ColCell_LostFocus(object sender, EventArgs e)
        {
            if (tbColIndex.Text.Trim() != "" && tbRowIndex.Text != "")
            {
                int col = -1;
                Int32.TryParse(tbColIndex.Text, out col);
                // Only the column is range-checked here; the row is read with ParseInt for the
                // lookup.
                if (col != -1 && col > 0 && col <= m_model.Grid.IC)
                {
                    Cell owner = m_model.Grid.Cell(Utilities.ParseInt(tbColIndex.Text), Utilities.ParseInt(tbRowIndex.Text));
                    if (owner != null)
                    {
                        if (!IsCellInGroup(owner.Col, owner.Row))
                        {
                            tbColIndex.Text = owner.Col.ToString();
                            tbRowIndex.Text = owner.Row.ToString();
                            tbCellIndices.Text = (owner.ID + 1).ToString();
                            tbWaterElev.Text = String.Format("{0}", owner.BELV + owner.Depth);
                            tbDepth.Text = owner.Depth.ToString("0.000");
                            tbBedElev.Text = owner.BELV.ToString("0.000");
                            m_errorProvider.Clear();
                            return;
                        }

                        m_cellIndicesChanged = false;
                        m_errorProvider.SetError(this.tbColIndex, Constants.CellExists);
                        return;
                    }

                    m_cellIndicesChanged = false;
                    m_errorProvider.SetError(this.tbCellIndices, Constants.CellNotValid);
                    return;
                }

                // A column outside 1..IC sets no error icon.
                m_cellIndicesChanged = false;
            }
        }

        /// <summary>
        /// a is the column (IQS) and c is the row (JQS).
        /// </summary>
        private bool IsCellInGroup(int a,int c)
        {
            // An empty group never reports a duplicate.
            if (m_group.Cells.Count > 0)
            {
                for (int i = 0; i < m_group.Cells.Count; i++)
                {
                    BcFlowCell cell = (m_group.Cells[i] as BcFlowCell);
                    // The shown cell is compared by reference and skipped, so it is never a
                    // duplicate of itself.
                    if (cell != m_cell && a == cell.IQS && c == cell.JQS)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a new cell to the group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewCell_Click(object sender, EventArgs e)
        {
            //save the current cell but don't append it
            SaveControlData(m_cell);

            tbCellIndices.Text = "";
            tbColIndex.Text = "";
            tbRowIndex.Text = "";
            tbWaterElev.Text = "";
            tbDepth.Text = "";
            tbBedElev.Text = "";
            tbHorScaleFactorCell.Text = "";
            // Shows the count the group will have once the new cell is added below.
            tbGroupCells.Text = String.Format("{0}", m_group.Cells.Count + 1);
            cbName.SelectedIndex = 0;

            // From here m_cell is the new cell, so later saves go into it rather than the previous
            // one.
            m_cell = new BcFlowCell(m_model);

            // The new ID is one above the largest existing ID, so IDs stay unique even after
            // deletions.
            m_cell.ID = m_group.Cells.Count > 0 ? m_group.Cells.Max(cell => cell.ID) + 1 : m_cell.ID;
            m_cell.Type = BoundaryType.Flow;
            // Column and row 0 mark an unplaced cell, which ValidateCells skips.
            m_cell.SetCellIndices(m_model, 0, 0);
            m_cell.QSSE = 0.0f;
            m_cell.NQSMUL = 0;
            m_cell.NQSMF = 0;
            m_cell.IQSERQ = 0;

            // Index 0 of ICSER is not reset here.
            for (int n = 1; n < 8; ++n)
            {
                m_cell.ICSER[n] = 0;
            }

            m_cell.QSFACTOR = 0.0f;

            if (m_cell.IsAllocated == false)
            {
                m_cell.AllocArrays(m_model,2);
            }
            m_cell.Group = m_group;
            m_cell.GroupID = m_group.ID;
            m_group.Cells.Add(m_cell);

            //set new cell value equally to the others
            foreach (BcFlowCell obj in m_group.Cells)
            {
                // Every factor becomes an equal share; adding a fourth cell sets all four to 0.25
                // and the box shows 0.250.
                obj.QSFACTOR = ((1.0f) / m_group.Cells.Count);
                tbHorScaleFactorCell.Text = obj.QSFACTOR.ToString("0.000");
            }

            //set everything to last element
            this.hsbCellNumber.Maximum = m_group.Cells.Count;
            // The minimum is raised to 1 only for the first cell, which follows a delete that left
            // the range at 0..0.
            if (this.hsbCellNumber.Maximum == 1)
            {
                this.hsbCellNumber.Minimum = 1;
            }

            // The handler is detached so that moving to the new cell does not save the controls
            // into it again.
            this.hsbCellNumber.ValueChanged -= new System.EventHandler(HScrollBar1_ValueChanged);
            // Moves to the new, last cell without the scroll handler saving the controls into it
            // again.
            this.hsbCellNumber.Value = m_group.Cells.Count;
            this.hsbCellNumber.ValueChanged += new System.EventHandler(HScrollBar1_ValueChanged);
            tbCellNumber.Text = string.Format("{0}", m_group.Cells.Count);
            SetBoundaryValues( m_group.Cells.Count > 0);
        }

        /// <summary>
        /// Deletes all the cells of the group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteAll_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Constants.AllCellsDeleteConfirmation, EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Saved first, although the cleared cells are discarded; Cancel restores the group
                // from the clone.
                SaveControlData(m_cell);

                //clear cell boundary
                m_group.Cells.Clear();
                // With no current cell, later calls to SaveControlData do nothing.
                m_cell = null;

                //update controls
                this.hsbCellNumber.Minimum = 1;
                this.hsbCellNumber.Maximum = 1;
                tbGroupCells.Text = "0";
                tbCellNumber.Text = "";
                tbCellIndices.Text = "";
                tbWaterElev.Text = "";
                tbDepth.Text = "";
                tbBedElev.Text = "";

                // With m_cell null this only blanks the counter, location and factor boxes.
                SetControlCellValues();
                SetBoundaryValues( false);
                // A 0..0 range lets the next New Cell start the bar again from 1.
                this.hsbCellNumber.Maximum = 0;
                this.hsbCellNumber.Minimum = 0;
            }
        }

		private void btnApplyScaledConc_Click(object sender, EventArgs e)
		{
			// Unparsable text sets every factor to 0. The series index is copied only in modes 0
			// and 2, because mode 1 keeps no series.
			float.TryParse(tbHorScaleFactorCell.Text, out var _cv);

			//set the same factor and series for each cell
			for (int i = 0; i < m_group.Cells.Count; i++)
			{
				BcFlowCell cell = (BcFlowCell)m_group.Cells[i];
				cell.QSFACTOR = _cv;
				// The same combo index goes into every cell, so all cells point at one flow
				// series.
				if (m_group.iForcing == 0 || m_group.iForcing == 2) cell.IQSERQ = cbName.SelectedIndex;
			}

			// The message reports how many cells were changed.
			MessageBox.Show(String.Format(Constants.Change_N_Cells, m_group.Cells.Count), EE_Config.ApplicationName());
		}

		private void btnDivideTotalFlow_Click(object sender, EventArgs e)
		{
			// The entry dialog is disposed when the block ends.
			using (frmEnterVal frmTotalFlow = new frmEnterVal())
			{
				frmTotalFlow.m_frmType = FormTemplateType.TotalFlow;
				Utilities.SetControlCenter(m_parent, frmTotalFlow);
				// Nothing changes unless the entry dialog returns OK.
				if (frmTotalFlow.ShowDialog(m_parent) == DialogResult.OK)
				{
					float totalFlow = frmTotalFlow.totalFlow;
					// The split of the total flow is done by DistributeConstFlows; only the shown
					// cell's text is refreshed afterwards.
					EE_BoundaryDataEdit.DistributeConstFlows(m_group, totalFlow);
					if (m_cell != null)
					{
						tbCurCI.Text = m_cell.QSSE.ToString("0.000");
					}
				}
			}
		}

        //set the horizontal factors based on the depth of the cells
        private void btnFlowDistr_Click(object sender, EventArgs e)
        {
            float dArea = 0;

            float dVal = -1E33f;
            float sfDepthLocal;
            int i, j;
            // Counts the wet cells found in the second loop.
            int dVal2 = 0;

            //calculate the area
            for (int n = 0; n < m_group.Cells.Count; ++n)
            {
                i = ((BcFlowCell)m_group.Cells[n]).IQS;
                j = ((BcFlowCell)m_group.Cells[n]).JQS;

                if (m_model != null)
                {
                    Cell cell = m_model.Grid.Cell(i, j);

                    if (cell != null)
                    {
                        // Grid IDs are 0-based, so ID 0 also triggers this message; the
                        // calculation still goes on.
                        if (cell.ID < 1) MessageBox.Show(String.Format("Group ID {0} Cell Out of Bounds", m_group.ID), "Cell Out of Bounds", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        sfDepthLocal = cell.Depth + cell.BELV;
                        dVal = Math.Max(dVal, sfDepthLocal);

                        //wet area
                        if (cell.Depth > m_model.HydroModule.HWET)
                        {
                            // Wet area is the depth above HWET times the cell's DX and DY; for
                            // example, Depth 1.5, HWET 0.5, DX 10 and DY 20 give 200.
                            dArea += ((cell.Depth - m_model.HydroModule.HWET) * cell.DX * cell.DY);
                        }
                    }
                }
            }

            //distribute the flow by the wet area of the cells
            for (int n = 0; n < m_group.Cells.Count; ++n)
            {
                i = ((BcFlowCell)m_group.Cells[n]).IQS;
                j = ((BcFlowCell)m_group.Cells[n]).JQS;

                if (m_model != null)
                {
                    Cell cell = m_model.Grid.Cell(i, j);

                    if (cell != null)
                    {
                        // Each wet cell's factor is its share of dArea, so the wet factors sum to
                        // 1; areas of 200 and 600 give 0.25 and 0.75, and dry cells get 0.
                        if (cell.Depth > m_model.HydroModule.HWET)
                        {
                            dVal2++;
                            ((BcFlowCell)m_group.Cells[n]).QSFACTOR = (((cell.Depth - m_model.HydroModule.HWET) * cell.DX * cell.DY) / (dArea));
                        }
                        else
                        {
                            ((BcFlowCell)m_group.Cells[n]).QSFACTOR = 0;
                        }
                    }
                }
            }

            //all cells dry
            if (dVal2 == 0)
            {
                MessageBox.Show(String.Format("All cells are dry using minimum depth average WET value = {0}" +
                    " for this calculation.\r\n Please define the depth of the current cells using the WET parameter CDEP on the Control Tab",
                    m_model.HydroModule.HWET), EE_Config.ApplicationName(), MessageBoxButtons.OK);
                // When every cell is dry, each cell found in the grid has already been given a
                // factor of 0 above.
                return;
            }
            //show cell details
            if (m_cell != null)
            {
                // Shown without the three-decimal format used elsewhere.
                tbHorScaleFactorCell.Text = m_cell.QSFACTOR.ToString();
            }

        }

		private void HScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			// The current cell is saved before switching so that edits are not lost. Values beyond
			// the cell count are ignored.
			if (m_group.Cells.Count > 0 && hsbCellNumber.Value <= m_group.Cells.Count)
			{
				// A failed location parse in SaveControlData leaves the old cell unchanged before
				// the switch.
				SaveControlData(m_cell);
				m_cell = (BcFlowCell)m_group.Cells[hsbCellNumber.Value - 1];
				tbCellNumber.Text = String.Format("{0}", hsbCellNumber.Value);
				if (m_cell != null)
				{
					SetMomentumButtons(0, m_cell.NQSMF);
				}
				SetControlCellValues();
			}
		}

		private void tbGroupName_TextChanged(object sender, EventArgs e)
		{
			// Only typing by the user marks a change; programmatic text sets while unfocused do
			// not.
			if (tbGroupName.Focused)
			{
				// The flag is shared with the series checks, so renaming also reports a change to
				// the caller.
				m_seriesTotalOrNameChanged = true;
			}
		}

		private void CellIndices_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Runs the same lookup as leaving the box.
				CellIndices_Changed_Off(sender, e);
				// Suppressing the key stops the text box from beeping on Enter.
				e.SuppressKeyPress = true;
			}
		}

		private void ColCell_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Runs the same lookup as leaving the column box.
				ColCell_LostFocus(sender, e);
				e.SuppressKeyPress = true;
			}
		}

		private void RowCell_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Runs the same lookup as leaving the row box.
				RowCell_LostFocus(sender, e);
				e.SuppressKeyPress = true;
			}
		}

		private void frmHelpClicked(object sender, CancelEventArgs e)
		{
			// Opens help for this form when the title bar help button is clicked.
			CommonLib.ShowHelp(this);
		}

		private void frmHelpRequested(object sender, HelpEventArgs e)
		{
			CommonLib.ShowHelp(this);
			// Marking it handled stops the request from reaching parent controls.
			e.Handled = true;
		}

		private void UpdateDirectionList(object sender, EventArgs e)
		{
			// Runs on every momentum option change, including those made from code while binding.
			rbPositive.Enabled = cboMomentum.SelectedIndex != 0;
			rbNegative.Enabled = cboMomentum.SelectedIndex != 0;
			tbQWidth.Enabled = cboMomentum.SelectedIndex != 0;
		}

		private void frmBcFlow_Load(object sender, EventArgs e)
		{

		}

		private void cboMultiplyTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 6 is NiNp (see SetMultiplyTypes). It fixes every factor at 1, so manual factor
			// entry and the water-column distribution are disabled.
			if (cboMultiplyTypes.SelectedIndex == 6)
			{
				lblHorFactor.Enabled = false;
				tbHorScaleFactorCell.Enabled = false;
				btnApplyFactortoAll.Enabled = false;
				return;
			}
			// Any other multiplier enables manual factor entry and the water column distribution
			// again.
			lblHorFactor.Enabled = true;
			tbHorScaleFactorCell.Enabled = true;
			btnApplyFactortoAll.Enabled = true;
		}

		/// <summary>
		/// Applies the momentum settings to all cells
		/// </summary>
		private void btnApplyDefaults_Click(object sender, EventArgs e)
		{
			// Every cell gets the same NQSMF from the current option and direction, plus the same
			// momentum value.
			for (int i = 0; i < m_group.Cells.Count; i++)
			{
				BcFlowCell cell = (BcFlowCell)m_group.Cells[i];
				if (cboMomentum.SelectedItem != null)
				{
					KeyValuePair<FlowCellMomentumOptions, string> fltDir = (KeyValuePair<FlowCellMomentumOptions, string>)cboMomentum.SelectedItem;
					// Every cell uses kind 0; momentum text that does not parse stores 0 in each
					// cell.
					cell.NQSMF = (int)GetDefaultMomentumSign(0);
					float.TryParse(tbQWidth.Text, out cell.QWidth);
				}
			}

			// The message reports how many cells were changed.
			MessageBox.Show(String.Format(Constants.Change_N_Cells, m_group.Cells.Count), EE_Config.ApplicationName());
		}

        /// <summary>
        /// For each cell, picks a direction from which neighbour is missing, tested in order:
        /// below, above, right, left. The step is then passed to FlattenCell. If no test matches,
        /// the previous cell's direction is reused.
        /// </summary>
        private void btnFlatten_Click(object sender, EventArgs e)
        {

            Grid grid = m_model.Grid;
            int di = 0;
            int dj = 0;
            int tot = 0;

            // di and dj carry over between cells, so a first cell that matches no test is
            // flattened with 0, 0.
            foreach (BcFlowCell c in m_group.Cells)
            {
                if (grid.Cell(c.IQS, c.JQS - 1) == null && grid.Cell(c.IQS, c.JQS + 1) != null)
                {
                    dj = 0; di = 1;
                }
                else if (grid.Cell(c.IQS, c.JQS + 1) == null && grid.Cell(c.IQS, c.JQS - 1) != null)
                {
                    dj = 0; di = -1;
                }
                else if (grid.Cell(c.IQS + 1, c.JQS) == null && grid.Cell(c.IQS - 1, c.JQS) != null)
                {
                    dj = -1; di = 0;
                }
                else if (grid.Cell(c.IQS - 1, c.JQS) == null && grid.Cell(c.IQS + 1, c.JQS) != null)
                {
                    dj = +1; di = 0;
                }

                // FlattenCell returns a count that is added to the total; the row step dj is
                // passed before the column step di.
                tot += grid.FlattenCell(c.IQS, c.JQS, dj, di, 2);

            }
            // The total is the sum of the counts returned for all cells.
            MessageBox.Show(tot.ToString() + " cells flattened.", "Successfully Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

		/// <summary>
		/// The button's DialogResult is Cancel, so the dialog closes after this handler runs.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			//restore the original value
			if (addNewBCGroup)
			{
				//removes the added group.
				m_model.BcGroupFlow.RemoveAt(m_model.BcGroupFlow.FindIndex(delegate(BoundaryGroup a) { return a.ID.Equals(m_group.ID); }));
			}

			// For a newly added group the removal above leaves no match, so this loop changes
			// nothing.
			for (int i = 0; i < m_model.BcGroupFlow.Count; i++)
			{
				if (m_model.BcGroupFlow[i].ID == m_group.ID)
				{
					// Edits were made on the live group, so its list slot is replaced with the
					// clone taken at construction.
					m_model.BcGroupFlow[i] = bcOrgGroup;
					break;
				}
			}
		}

		private void tbCEI_TextChanged(object sender, EventArgs e)
		{
		}
		#endregion
		#endregion

		#region frmBCflow controls
		/// <summary>
		/// components owns the error provider and the tool tip, so disposing it frees them as well.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the controls and wires their handlers; btnOK has no DialogResult, so OK_Click
        /// alone decides whether the dialog closes, while btnCancel closes it with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbBase = new System.Windows.Forms.GroupBox();
            this.gbMomentum = new System.Windows.Forms.GroupBox();
            this.pnRadioDir = new System.Windows.Forms.Panel();
            this.rbNegative = new System.Windows.Forms.RadioButton();
            this.rbPositive = new System.Windows.Forms.RadioButton();
            this.cboMomentum = new System.Windows.Forms.ComboBox();
            this.lblDirection = new System.Windows.Forms.Label();
            this.tbQWidth = new System.Windows.Forms.TextBox();
            this.lblLength = new System.Windows.Forms.Label();
            this.btnApplyDefaults = new System.Windows.Forms.Button();
            this.gbSerie = new System.Windows.Forms.GroupBox();
            this.rbConstant = new System.Windows.Forms.RadioButton();
            this.rbForcingFunc = new System.Windows.Forms.RadioButton();
            this.rbHistorical = new System.Windows.Forms.RadioButton();
            this.btnDistributeTotalFlow = new System.Windows.Forms.Button();
            this.btnApplyFactortoAll = new System.Windows.Forms.Button();
            this.tbHorScaleFactorCell = new System.Windows.Forms.TextBox();
            this.tbCurCI = new System.Windows.Forms.TextBox();
            this.btnApplyScaledConc = new System.Windows.Forms.Button();
            this.btnSetseries = new System.Windows.Forms.Button();
            this.lblHorFactor = new System.Windows.Forms.Label();
            this.lblSerie = new System.Windows.Forms.Label();
            this.cbName = new System.Windows.Forms.ComboBox();
            this.lblTotalFlow = new System.Windows.Forms.Label();
            this.tbGroupCells = new System.Windows.Forms.TextBox();
            this.lblGroupCells = new System.Windows.Forms.Label();
            this.btnDeleteAll = new System.Windows.Forms.Button();
            this.btnDeleteCell = new System.Windows.Forms.Button();
            this.btnNewCell = new System.Windows.Forms.Button();
            this.tbBedElev = new System.Windows.Forms.TextBox();
            this.lblBedElev = new System.Windows.Forms.Label();
            this.tbDepth = new System.Windows.Forms.TextBox();
            this.lblDepth = new System.Windows.Forms.Label();
            this.tbWaterElev = new System.Windows.Forms.TextBox();
            this.lblWaterElev = new System.Windows.Forms.Label();
            this.tbRowIndex = new System.Windows.Forms.TextBox();
            this.lblRow = new System.Windows.Forms.Label();
            this.tbColIndex = new System.Windows.Forms.TextBox();
            this.lblColumn = new System.Windows.Forms.Label();
            this.tbCellIndices = new System.Windows.Forms.TextBox();
            this.lblCellIndices = new System.Windows.Forms.Label();
            this.hsbCellNumber = new System.Windows.Forms.HScrollBar();
            this.tbCellNumber = new System.Windows.Forms.TextBox();
            this.lblCellNumber = new System.Windows.Forms.Label();
            this.gbGroup = new System.Windows.Forms.GroupBox();
            this.cboMultiplyTypes = new System.Windows.Forms.ComboBox();
            this.tbGroupName = new System.Windows.Forms.TextBox();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbGroupID = new System.Windows.Forms.TextBox();
            this.lblGroupID = new System.Windows.Forms.Label();
            this.tbTotalCells = new System.Windows.Forms.TextBox();
            this.lblTotalCells = new System.Windows.Forms.Label();
            this.tbNumberOfSeries = new System.Windows.Forms.TextBox();
            this.lblNumberOfSeries = new System.Windows.Forms.Label();
            this.gbParam = new System.Windows.Forms.GroupBox();
            this.gdvValueByCell = new System.Windows.Forms.DataGridView();
            this.colConstituentName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConstituentValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbSameAll = new System.Windows.Forms.GroupBox();
            this.gdvConcByCell = new System.Windows.Forms.DataGridView();
            this.colSeriesConstituent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSeriesName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.editColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.gbDetailsByCell = new System.Windows.Forms.GroupBox();
            this.tcsConcentration = new System.Windows.Forms.TabControl();
            this.tpSameConc = new System.Windows.Forms.TabPage();
            this.tpDifferentConc = new System.Windows.Forms.TabPage();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.constituent = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.deleteColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.cellIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cellValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbBase.SuspendLayout();
            this.gbMomentum.SuspendLayout();
            this.pnRadioDir.SuspendLayout();
            this.gbSerie.SuspendLayout();
            this.gbGroup.SuspendLayout();
            this.gbParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdvValueByCell)).BeginInit();
            this.gbSameAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdvConcByCell)).BeginInit();
            this.gbDetailsByCell.SuspendLayout();
            this.tcsConcentration.SuspendLayout();
            this.tpSameConc.SuspendLayout();
            this.tpDifferentConc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // gbBase
            // 
            this.gbBase.Controls.Add(this.gbMomentum);
            this.gbBase.Controls.Add(this.gbSerie);
            this.gbBase.Controls.Add(this.tbGroupCells);
            this.gbBase.Controls.Add(this.lblGroupCells);
            this.gbBase.Controls.Add(this.btnDeleteAll);
            this.gbBase.Controls.Add(this.btnDeleteCell);
            this.gbBase.Controls.Add(this.btnNewCell);
            this.gbBase.Controls.Add(this.tbBedElev);
            this.gbBase.Controls.Add(this.lblBedElev);
            this.gbBase.Controls.Add(this.tbDepth);
            this.gbBase.Controls.Add(this.lblDepth);
            this.gbBase.Controls.Add(this.tbWaterElev);
            this.gbBase.Controls.Add(this.lblWaterElev);
            this.gbBase.Controls.Add(this.tbRowIndex);
            this.gbBase.Controls.Add(this.lblRow);
            this.gbBase.Controls.Add(this.tbColIndex);
            this.gbBase.Controls.Add(this.lblColumn);
            this.gbBase.Controls.Add(this.tbCellIndices);
            this.gbBase.Controls.Add(this.lblCellIndices);
            this.gbBase.Controls.Add(this.hsbCellNumber);
            this.gbBase.Controls.Add(this.tbCellNumber);
            this.gbBase.Controls.Add(this.lblCellNumber);
            this.gbBase.Location = new System.Drawing.Point(8, 171);
            this.gbBase.Name = "gbBase";
            this.gbBase.Size = new System.Drawing.Size(445, 353);
            this.gbBase.TabIndex = 6;
            this.gbBase.TabStop = false;
            this.gbBase.Text = "Boundary Condition - Cell Details";
            // 
            // gbMomentum
            // 
            this.gbMomentum.Controls.Add(this.pnRadioDir);
            this.gbMomentum.Controls.Add(this.cboMomentum);
            this.gbMomentum.Controls.Add(this.lblDirection);
            this.gbMomentum.Controls.Add(this.tbQWidth);
            this.gbMomentum.Controls.Add(this.lblLength);
            this.gbMomentum.Controls.Add(this.btnApplyDefaults);
            this.gbMomentum.Location = new System.Drawing.Point(9, 245);
            this.gbMomentum.Name = "gbMomentum";
            this.gbMomentum.Size = new System.Drawing.Size(409, 102);
            this.gbMomentum.TabIndex = 21;
            this.gbMomentum.TabStop = false;
            this.gbMomentum.Text = "Momentum Inflow";
            // 
            // pnRadioDir
            // 
            this.pnRadioDir.Controls.Add(this.rbNegative);
            this.pnRadioDir.Controls.Add(this.rbPositive);
            this.pnRadioDir.Location = new System.Drawing.Point(83, 43);
            this.pnRadioDir.Name = "pnRadioDir";
            this.pnRadioDir.Size = new System.Drawing.Size(227, 25);
            this.pnRadioDir.TabIndex = 2;
            // 
            // rbNegative
            // 
            this.rbNegative.AutoSize = true;
            this.rbNegative.Location = new System.Drawing.Point(24, 5);
            this.rbNegative.Name = "rbNegative";
            this.rbNegative.Size = new System.Drawing.Size(88, 17);
            this.rbNegative.TabIndex = 3;
            this.rbNegative.TabStop = true;
            this.rbNegative.Text = "Normal Inward";
            this.rbNegative.UseVisualStyleBackColor = true;
            // 
            // rbPositive
            // 
            this.rbPositive.AutoSize = true;
            this.rbPositive.Location = new System.Drawing.Point(121, 5);
            this.rbPositive.Name = "rbPositive";
            this.rbPositive.Size = new System.Drawing.Size(101, 17);
            this.rbPositive.TabIndex = 4;
            this.rbPositive.TabStop = true;
            this.rbPositive.Text = "Normal Outward";
            this.rbPositive.UseVisualStyleBackColor = true;
            // 
            // cboMomentum
            // 
            this.cboMomentum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMomentum.FormattingEnabled = true;
            this.cboMomentum.Location = new System.Drawing.Point(103, 21);
            this.cboMomentum.Name = "cboMomentum";
            this.cboMomentum.Size = new System.Drawing.Size(209, 21);
            this.cboMomentum.TabIndex = 1;
            this.cboMomentum.SelectedIndexChanged += new System.EventHandler(this.UpdateDirectionList);
            // 
            // lblDirection
            // 
            this.lblDirection.AutoSize = true;
            this.lblDirection.Location = new System.Drawing.Point(59, 24);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(41, 13);
            this.lblDirection.TabIndex = 0;
            this.lblDirection.Text = "Option";
            // 
            // tbQWidth
            // 
            this.tbQWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbQWidth.Location = new System.Drawing.Point(247, 74);
            this.tbQWidth.Name = "tbQWidth";
            this.tbQWidth.Size = new System.Drawing.Size(63, 20);
            this.tbQWidth.TabIndex = 6;
            this.tbQWidth.Text = "0";
            // 
            // lblLength
            // 
            this.lblLength.Location = new System.Drawing.Point(107, 74);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(136, 20);
            this.lblLength.TabIndex = 5;
            this.lblLength.Text = "Momentum value";
            this.lblLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnApplyDefaults
            // 
            this.btnApplyDefaults.Location = new System.Drawing.Point(319, 19);
            this.btnApplyDefaults.Name = "btnApplyDefaults";
            this.btnApplyDefaults.Size = new System.Drawing.Size(38, 23);
            this.btnApplyDefaults.TabIndex = 4;
            this.btnApplyDefaults.Text = "Apply";
            this.btnApplyDefaults.UseVisualStyleBackColor = true;
            this.btnApplyDefaults.Click += new System.EventHandler(this.btnApplyDefaults_Click);
            // 
            // gbSerie
            // 
            this.gbSerie.Controls.Add(this.rbConstant);
            this.gbSerie.Controls.Add(this.rbForcingFunc);
            this.gbSerie.Controls.Add(this.rbHistorical);
            this.gbSerie.Controls.Add(this.btnDistributeTotalFlow);
            this.gbSerie.Controls.Add(this.btnApplyFactortoAll);
            this.gbSerie.Controls.Add(this.tbHorScaleFactorCell);
            this.gbSerie.Controls.Add(this.tbCurCI);
            this.gbSerie.Controls.Add(this.btnApplyScaledConc);
            this.gbSerie.Controls.Add(this.btnSetseries);
            this.gbSerie.Controls.Add(this.lblHorFactor);
            this.gbSerie.Controls.Add(this.lblSerie);
            this.gbSerie.Controls.Add(this.cbName);
            this.gbSerie.Controls.Add(this.lblTotalFlow);
            this.gbSerie.Location = new System.Drawing.Point(9, 124);
            this.gbSerie.Name = "gbSerie";
            this.gbSerie.Size = new System.Drawing.Size(409, 115);
            this.gbSerie.TabIndex = 20;
            this.gbSerie.TabStop = false;
            this.gbSerie.Text = "Flow Factor & Series";
            // 
            // rbConstant
            // 
            this.rbConstant.Location = new System.Drawing.Point(10, 72);
            this.rbConstant.Name = "rbConstant";
            this.rbConstant.Size = new System.Drawing.Size(125, 20);
            this.rbConstant.TabIndex = 3;
            this.rbConstant.Text = "Time Variable";
            this.toolTip.SetToolTip(this.rbConstant, "");
            this.rbConstant.UseVisualStyleBackColor = true;
            this.rbConstant.CheckedChanged += new System.EventHandler(this.rbConstant_CheckedChanged);
            // 
            // rbForcingFunc
            // 
            this.rbForcingFunc.Location = new System.Drawing.Point(10, 49);
            this.rbForcingFunc.Name = "rbForcingFunc";
            this.rbForcingFunc.Size = new System.Drawing.Size(116, 20);
            this.rbForcingFunc.TabIndex = 3;
            this.rbForcingFunc.Text = "Constant";
            this.rbForcingFunc.UseVisualStyleBackColor = true;
            this.rbForcingFunc.CheckedChanged += new System.EventHandler(this.rbCE_CheckedChanged);
            // 
            // rbHistorical
            // 
            this.m_errorProvider.SetIconAlignment(this.rbHistorical, System.Windows.Forms.ErrorIconAlignment.BottomLeft);
            this.rbHistorical.Location = new System.Drawing.Point(10, 27);
            this.rbHistorical.Name = "rbHistorical";
            this.rbHistorical.Size = new System.Drawing.Size(90, 20);
            this.rbHistorical.TabIndex = 3;
            this.rbHistorical.Text = "Constant";
            this.rbHistorical.UseVisualStyleBackColor = true;
            this.rbHistorical.CheckedChanged += new System.EventHandler(this.rbHis_CheckedChanged);
            // 
            // btnDistributeTotalFlow
            // 
            this.btnDistributeTotalFlow.Location = new System.Drawing.Point(319, 50);
            this.btnDistributeTotalFlow.Name = "btnDistributeTotalFlow";
            this.btnDistributeTotalFlow.Size = new System.Drawing.Size(84, 23);
            this.btnDistributeTotalFlow.TabIndex = 11;
            this.btnDistributeTotalFlow.Text = "Apply";
            this.toolTip.SetToolTip(this.btnDistributeTotalFlow, "distribute total flow over all cells");
            this.btnDistributeTotalFlow.UseVisualStyleBackColor = true;
            this.btnDistributeTotalFlow.Click += new System.EventHandler(this.btnDivideTotalFlow_Click);
            // 
            // btnApplyFactortoAll
            // 
            this.btnApplyFactortoAll.Location = new System.Drawing.Point(319, 79);
            this.btnApplyFactortoAll.Name = "btnApplyFactortoAll";
            this.btnApplyFactortoAll.Size = new System.Drawing.Size(84, 23);
            this.btnApplyFactortoAll.TabIndex = 7;
            this.btnApplyFactortoAll.Text = "Distribute Flow Factor by Water Column";
            this.toolTip.SetToolTip(this.btnApplyFactortoAll, "");
            this.btnApplyFactortoAll.UseVisualStyleBackColor = true;
            this.btnApplyFactortoAll.Click += new System.EventHandler(this.btnFlowDistr_Click);
            // 
            // tbHorScaleFactorCell
            // 
            this.tbHorScaleFactorCell.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbHorScaleFactorCell.Location = new System.Drawing.Point(249, 81);
            this.tbHorScaleFactorCell.Name = "tbHorScaleFactorCell";
            this.tbHorScaleFactorCell.Size = new System.Drawing.Size(63, 20);
            this.tbHorScaleFactorCell.TabIndex = 6;
            this.toolTip.SetToolTip(this.tbHorScaleFactorCell, "Cell scale value can assume any negative value.");
            // 
            // tbCurCI
            // 
            this.tbCurCI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCurCI.Location = new System.Drawing.Point(250, 52);
            this.tbCurCI.Name = "tbCurCI";
            this.tbCurCI.Size = new System.Drawing.Size(63, 20);
            this.tbCurCI.TabIndex = 10;
            this.tbCurCI.Text = "";
            // 
            // btnApplyScaledConc
            // 
            this.btnApplyScaledConc.Location = new System.Drawing.Point(365, 24);
            this.btnApplyScaledConc.Name = "btnApplyScaledConc";
            this.btnApplyScaledConc.Size = new System.Drawing.Size(38, 23);
            this.btnApplyScaledConc.TabIndex = 4;
            this.btnApplyScaledConc.Text = "Apply";
            this.toolTip.SetToolTip(this.btnApplyScaledConc, "Apply current arbitrary scaling to all cells");
            this.btnApplyScaledConc.UseVisualStyleBackColor = true;
            this.btnApplyScaledConc.Click += new System.EventHandler(this.btnApplyScaledConc_Click);
            // 
            // btnSetseries
            // 
            this.btnSetseries.Location = new System.Drawing.Point(319, 24);
            this.btnSetseries.Name = "btnSetseries";
            this.btnSetseries.Size = new System.Drawing.Size(38, 23);
            this.btnSetseries.TabIndex = 3;
            this.btnSetseries.Text = "...";
            this.toolTip.SetToolTip(this.btnSetseries, "Show/hide the concentration time series");
            this.btnSetseries.UseVisualStyleBackColor = true;
            this.btnSetseries.Click += new System.EventHandler(this.time_series);
            // 
            // lblHorFactor
            // 
            this.lblHorFactor.Location = new System.Drawing.Point(182, 81);
            this.lblHorFactor.Name = "lblHorFactor";
            this.lblHorFactor.Size = new System.Drawing.Size(61, 20);
            this.lblHorFactor.TabIndex = 5;
            this.lblHorFactor.Text = "Manual Flow Factor";
            this.lblHorFactor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSerie
            // 
            this.lblSerie.Location = new System.Drawing.Point(97, 26);
            this.lblSerie.Name = "lblSerie";
            this.lblSerie.Size = new System.Drawing.Size(81, 19);
            this.lblSerie.TabIndex = 1;
            this.lblSerie.Text = "";
            this.lblSerie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbName
            // 
            this.cbName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cbName.FormattingEnabled = true;
            this.cbName.Location = new System.Drawing.Point(179, 24);
            this.cbName.Name = "cbName";
            this.cbName.Size = new System.Drawing.Size(133, 22);
            this.cbName.TabIndex = 2;
            // 
            // lblTotalFlow
            // 
            this.lblTotalFlow.Location = new System.Drawing.Point(107, 52);
            this.lblTotalFlow.Name = "lblTotalFlow";
            this.lblTotalFlow.Size = new System.Drawing.Size(137, 20);
            this.lblTotalFlow.TabIndex = 9;
            this.lblTotalFlow.Text = "Distribute Fract. over All Cells";
            this.lblTotalFlow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbGroupCells
            // 
            this.tbGroupCells.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbGroupCells.Location = new System.Drawing.Point(110, 20);
            this.tbGroupCells.Name = "tbGroupCells";
            this.tbGroupCells.ReadOnly = true;
            this.tbGroupCells.Size = new System.Drawing.Size(63, 20);
            this.tbGroupCells.TabIndex = 1;
            // 
            // lblGroupCells
            // 
            this.lblGroupCells.Location = new System.Drawing.Point(8, 23);
            this.lblGroupCells.Name = "lblGroupCells";
            this.lblGroupCells.Size = new System.Drawing.Size(101, 20);
            this.lblGroupCells.TabIndex = 0;
            this.lblGroupCells.Text = "# of Cells:";
            this.lblGroupCells.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Location = new System.Drawing.Point(364, 17);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteAll.TabIndex = 4;
            this.btnDeleteAll.Text = "Delete All";
            this.toolTip.SetToolTip(this.btnDeleteAll, "Delete all cell data from the group.");
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new System.EventHandler(this.DeleteAll_Click);
            // 
            // btnDeleteCell
            // 
            this.btnDeleteCell.Location = new System.Drawing.Point(274, 18);
            this.btnDeleteCell.Name = "btnDeleteCell";
            this.btnDeleteCell.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteCell.TabIndex = 3;
            this.btnDeleteCell.Text = "Delete Cell";
            this.toolTip.SetToolTip(this.btnDeleteCell, "Deletes the cell data currently shown.");
            this.btnDeleteCell.UseVisualStyleBackColor = true;
            this.btnDeleteCell.Click += new System.EventHandler(this.DeleteCurrentCell_Click);
            // 
            // btnNewCell
            // 
            this.btnNewCell.Location = new System.Drawing.Point(178, 18);
            this.btnNewCell.Name = "btnNewCell";
            this.btnNewCell.Size = new System.Drawing.Size(75, 23);
            this.btnNewCell.TabIndex = 2;
            this.btnNewCell.Text = "New Cell";
            this.toolTip.SetToolTip(this.btnNewCell, "Add a new cell to complement the group.  The cell values will be taken from the " +
                    "other cells.");
            this.btnNewCell.UseVisualStyleBackColor = true;
            this.btnNewCell.Click += new System.EventHandler(this.NewCell_Click);
            // 
            // tbBedElev
            // 
            this.tbBedElev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbBedElev.Location = new System.Drawing.Point(376, 99);
            this.tbBedElev.Name = "tbBedElev";
            this.tbBedElev.ReadOnly = true;
            this.tbBedElev.Size = new System.Drawing.Size(63, 20);
            this.tbBedElev.TabIndex = 19;
            // 
            // lblBedElev
            // 
            this.lblBedElev.Location = new System.Drawing.Point(304, 99);
            this.lblBedElev.Name = "lblBedElev";
            this.lblBedElev.Size = new System.Drawing.Size(66, 20);
            this.lblBedElev.TabIndex = 18;
            this.lblBedElev.Text = "";
            this.lblBedElev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbDepth
            // 
            this.tbDepth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbDepth.Location = new System.Drawing.Point(235, 99);
            this.tbDepth.Name = "tbDepth";
            this.tbDepth.ReadOnly = true;
            this.tbDepth.Size = new System.Drawing.Size(63, 20);
            this.tbDepth.TabIndex = 17;
            // 
            // lblDepth
            // 
            this.lblDepth.Location = new System.Drawing.Point(186, 99);
            this.lblDepth.Name = "lblDepth";
            this.lblDepth.Size = new System.Drawing.Size(47, 20);
            this.lblDepth.TabIndex = 16;
            this.lblDepth.Text = "";
            this.lblDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbWaterElev
            // 
            this.tbWaterElev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbWaterElev.Location = new System.Drawing.Point(110, 99);
            this.tbWaterElev.Name = "tbWaterElev";
            this.tbWaterElev.ReadOnly = true;
            this.tbWaterElev.Size = new System.Drawing.Size(63, 20);
            this.tbWaterElev.TabIndex = 15;
            // 
            // lblWaterElev
            // 
            this.lblWaterElev.Location = new System.Drawing.Point(6, 99);
            this.lblWaterElev.Name = "lblWaterElev";
            this.lblWaterElev.Size = new System.Drawing.Size(103, 20);
            this.lblWaterElev.TabIndex = 14;
            this.lblWaterElev.Text = "Bed & Water Elev. (m)";
            this.lblWaterElev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbRowIndex
            // 
            this.tbRowIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbRowIndex.Location = new System.Drawing.Point(376, 71);
            this.tbRowIndex.Name = "tbRowIndex";
            this.tbRowIndex.Size = new System.Drawing.Size(63, 20);
            this.tbRowIndex.TabIndex = 13;
            this.toolTip.SetToolTip(this.tbRowIndex, "Cell aquatic segment index, must be larger than zero");
            this.tbRowIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RowCell_KeyDown);
            this.tbRowIndex.Leave += new System.EventHandler(this.RowCell_LostFocus);
            // 
            // lblRow
            // 
            this.lblRow.Location = new System.Drawing.Point(311, 70);
            this.lblRow.Name = "lblRow";
            this.lblRow.Size = new System.Drawing.Size(59, 20);
            this.lblRow.TabIndex = 12;
            this.lblRow.Text = "";
            this.lblRow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbColIndex
            // 
            this.tbColIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbColIndex.Location = new System.Drawing.Point(235, 71);
            this.tbColIndex.Name = "tbColIndex";
            this.tbColIndex.Size = new System.Drawing.Size(63, 20);
            this.tbColIndex.TabIndex = 11;
            this.toolTip.SetToolTip(this.tbColIndex, "");
            this.tbColIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ColCell_KeyDown);
            this.tbColIndex.Leave += new System.EventHandler(this.ColCell_LostFocus);
            // 
            // lblColumn
            // 
            this.lblColumn.Location = new System.Drawing.Point(184, 72);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(49, 20);
            this.lblColumn.TabIndex = 10;
            this.lblColumn.Text = "Column#";
            this.lblColumn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbCellIndices
            // 
            this.tbCellIndices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCellIndices.Location = new System.Drawing.Point(110, 71);
            this.tbCellIndices.Name = "tbCellIndices";
            this.tbCellIndices.Size = new System.Drawing.Size(63, 20);
            this.tbCellIndices.TabIndex = 9;
            this.toolTip.SetToolTip(this.tbCellIndices, "");
            this.tbCellIndices.TextChanged += new System.EventHandler(this.tbCEI_TextChanged);
            this.tbCellIndices.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CellIndices_KeyDown);
            this.tbCellIndices.Leave += new System.EventHandler(this.CellIndices_Changed_Off);
            // 
            // lblCellIndices
            // 
            this.lblCellIndices.Location = new System.Drawing.Point(35, 73);
            this.lblCellIndices.Name = "lblCellIndices";
            this.lblCellIndices.Size = new System.Drawing.Size(74, 20);
            this.lblCellIndices.TabIndex = 8;
            this.lblCellIndices.Text = "Cell Number";
            this.lblCellIndices.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // hsbCellNumber
            // 
            this.hsbCellNumber.LargeChange = 1;
            this.hsbCellNumber.Location = new System.Drawing.Point(185, 47);
            this.hsbCellNumber.Name = "hsbCellNumber";
            this.hsbCellNumber.Size = new System.Drawing.Size(228, 20);
            this.hsbCellNumber.TabIndex = 7;
            this.hsbCellNumber.ValueChanged += new System.EventHandler(this.HScrollBar1_ValueChanged);
            // 
            // tbCellNumber
            // 
            this.tbCellNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCellNumber.Location = new System.Drawing.Point(110, 45);
            this.tbCellNumber.Name = "tbCellNumber";
            this.tbCellNumber.Size = new System.Drawing.Size(63, 20);
            this.tbCellNumber.TabIndex = 6;
            this.tbCellNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CellIndices_Changed);
            // 
            // lblCellNumber
            // 
            this.lblCellNumber.Location = new System.Drawing.Point(6, 48);
            this.lblCellNumber.Name = "lblCellNumber";
            this.lblCellNumber.Size = new System.Drawing.Size(103, 20);
            this.lblCellNumber.TabIndex = 5;
            this.lblCellNumber.Text = "Number Shown";
            this.lblCellNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbGroup
            // 
            this.gbGroup.Controls.Add(this.cboMultiplyTypes);
            this.gbGroup.Controls.Add(this.tbGroupName);
            this.gbGroup.Controls.Add(this.lblGroupName);
            this.gbGroup.Controls.Add(this.label4);
            this.gbGroup.Controls.Add(this.tbGroupID);
            this.gbGroup.Controls.Add(this.lblGroupID);
            this.gbGroup.Location = new System.Drawing.Point(8, 63);
            this.gbGroup.Name = "gbGroup";
            this.gbGroup.Size = new System.Drawing.Size(424, 102);
            this.gbGroup.TabIndex = 5;
            this.gbGroup.TabStop = false;
            this.gbGroup.Text = "Boundary Condition - Group Details";
            // 
            // cboMultiplyTypes
            // 
            this.cboMultiplyTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMultiplyTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cboMultiplyTypes.FormattingEnabled = true;
            this.cboMultiplyTypes.Location = new System.Drawing.Point(150, 74);
            this.cboMultiplyTypes.Name = "cboMultiplyTypes";
            this.cboMultiplyTypes.Size = new System.Drawing.Size(268, 22);
            this.cboMultiplyTypes.TabIndex = 5;
            this.cboMultiplyTypes.SelectedIndexChanged += new System.EventHandler(this.cboMultiplyTypes_SelectedIndexChanged);
            // 
            // tbGroupName
            // 
            this.tbGroupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbGroupName.Location = new System.Drawing.Point(150, 48);
            this.tbGroupName.Name = "tbGroupName";
            this.tbGroupName.Size = new System.Drawing.Size(268, 20);
            this.tbGroupName.TabIndex = 3;
            this.tbGroupName.TextChanged += new System.EventHandler(this.tbGroupName_TextChanged);
            // 
            // lblGroupName
            // 
            this.lblGroupName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblGroupName.Location = new System.Drawing.Point(5, 47);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(146, 20);
            this.lblGroupName.TabIndex = 2;
            this.lblGroupName.Text = "Name.";
            this.lblGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.label4.Location = new System.Drawing.Point(5, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(146, 22);
            this.label4.TabIndex = 4;
            this.label4.Text = "Horizontal Options";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbGroupID
            // 
            this.tbGroupID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbGroupID.Location = new System.Drawing.Point(150, 23);
            this.tbGroupID.Name = "tbGroupID";
            this.tbGroupID.ReadOnly = true;
            this.tbGroupID.Size = new System.Drawing.Size(63, 20);
            this.tbGroupID.TabIndex = 1;
            // 
            // lblGroupID
            // 
            this.lblGroupID.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblGroupID.Location = new System.Drawing.Point(9, 22);
            this.lblGroupID.Name = "lblGroupID";
            this.lblGroupID.Size = new System.Drawing.Size(142, 20);
            this.lblGroupID.TabIndex = 0;
            this.lblGroupID.Text = "Group ID";
            this.lblGroupID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbTotalCells
            // 
            this.tbTotalCells.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbTotalCells.Location = new System.Drawing.Point(158, 14);
            this.tbTotalCells.Name = "tbTotalCells";
            this.tbTotalCells.ReadOnly = true;
            this.tbTotalCells.Size = new System.Drawing.Size(63, 20);
            this.tbTotalCells.TabIndex = 2;
            // 
            // lblTotalCells
            // 
            this.lblTotalCells.Location = new System.Drawing.Point(0, 11);
            this.lblTotalCells.Name = "lblTotalCells";
            this.lblTotalCells.Size = new System.Drawing.Size(159, 20);
            this.lblTotalCells.TabIndex = 1;
            this.lblTotalCells.Text = "# of Cells";
            this.lblTotalCells.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbNumberOfSeries
            // 
            this.tbNumberOfSeries.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbNumberOfSeries.Location = new System.Drawing.Point(158, 40);
            this.tbNumberOfSeries.Name = "tbNumberOfSeries";
            this.tbNumberOfSeries.ReadOnly = true;
            this.tbNumberOfSeries.Size = new System.Drawing.Size(63, 20);
            this.tbNumberOfSeries.TabIndex = 4;
            // 
            // lblNumberOfSeries
            // 
            this.lblNumberOfSeries.Location = new System.Drawing.Point(8, 37);
            this.lblNumberOfSeries.Name = "lblNumberOfSeries";
            this.lblNumberOfSeries.Size = new System.Drawing.Size(151, 20);
            this.lblNumberOfSeries.TabIndex = 3;
            this.lblNumberOfSeries.Text = "Number of Time Series";
            this.lblNumberOfSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbParam
            // 
            this.gbParam.Controls.Add(this.gdvValueByCell);
            this.gbParam.Location = new System.Drawing.Point(6, 6);
            this.gbParam.Name = "gbParam";
            this.gbParam.Size = new System.Drawing.Size(409, 409);
            this.gbParam.TabIndex = 2;
            this.gbParam.TabStop = false;
            this.gbParam.Text = "Constant Boundary Conditions Group";
            // 
            // gdvValueByCell
            // 
            this.gdvValueByCell.AllowUserToAddRows = false;
            this.gdvValueByCell.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.gdvValueByCell.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gdvValueByCell.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colConstituentName,
            this.colConstituentValue});
            this.gdvValueByCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdvValueByCell.Location = new System.Drawing.Point(3, 16);
            this.gdvValueByCell.Name = "gdvValueByCell";
            this.gdvValueByCell.RowHeadersWidth = 51;
            this.gdvValueByCell.Size = new System.Drawing.Size(403, 390);
            this.gdvValueByCell.TabIndex = 3;
            this.gdvValueByCell.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gdvValueByCell_CellValidating);
            // 
            // colConstituentName
            // 
            this.colConstituentName.Frozen = true;
            this.colConstituentName.HeaderText = "";
            this.colConstituentName.MinimumWidth = 6;
            this.colConstituentName.Name = "colConstituentName";
            this.colConstituentName.ReadOnly = true;
            this.colConstituentName.Width = 85;
            // 
            // colConstituentValue
            // 
            this.colConstituentValue.HeaderText = "";
            this.colConstituentValue.MaxInputLength = 15;
            this.colConstituentValue.MinimumWidth = 6;
            this.colConstituentValue.Name = "colConstituentValue";
            this.colConstituentValue.Width = 59;
            // 
            // gbSameAll
            // 
            this.gbSameAll.Controls.Add(this.gdvConcByCell);
            this.gbSameAll.Location = new System.Drawing.Point(6, 6);
            this.gbSameAll.Name = "gbSameAll";
            this.gbSameAll.Size = new System.Drawing.Size(409, 416);
            this.gbSameAll.TabIndex = 0;
            this.gbSameAll.TabStop = false;
            this.gbSameAll.Text = "";
            // 
            // gdvConcByCell
            // 
            this.gdvConcByCell.AllowUserToAddRows = false;
            this.gdvConcByCell.AllowUserToDeleteRows = false;
            this.gdvConcByCell.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gdvConcByCell.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSeriesConstituent,
            this.colSeriesName,
            this.editColumn});
            this.gdvConcByCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdvConcByCell.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gdvConcByCell.Location = new System.Drawing.Point(3, 16);
            this.gdvConcByCell.Name = "gdvConcByCell";
            this.gdvConcByCell.RowHeadersWidth = 51;
            this.gdvConcByCell.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gdvConcByCell.Size = new System.Drawing.Size(403, 397);
            this.gdvConcByCell.TabIndex = 1;
            this.gdvConcByCell.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gdvCE_CellClick);
            this.gdvConcByCell.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gdvCE_CellEndEdit);
            this.gdvConcByCell.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gdvConcByCell_EditingControlShowing);
            // 
            // colSeriesConstituent
            // 
            this.colSeriesConstituent.HeaderText = "";
            this.colSeriesConstituent.MinimumWidth = 6;
            this.colSeriesConstituent.Name = "colSeriesConstituent";
            this.colSeriesConstituent.ReadOnly = true;
            this.colSeriesConstituent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSeriesConstituent.Width = 150;
            // 
            // colSeriesName
            // 
            this.colSeriesName.HeaderText = "";
            this.colSeriesName.MinimumWidth = 6;
            this.colSeriesName.Name = "colSeriesName";
            this.colSeriesName.Width = 120;
            // 
            // editColumn
            // 
            this.editColumn.HeaderText = "";
            this.editColumn.MinimumWidth = 6;
            this.editColumn.Name = "editColumn";
            this.editColumn.Text = "";
            this.editColumn.UseColumnTextForButtonValue = true;
            this.editColumn.Width = 40;
            // 
            // gbDetailsByCell
            // 
            this.gbDetailsByCell.Controls.Add(this.tcsConcentration);
            this.gbDetailsByCell.Location = new System.Drawing.Point(459, 14);
            this.gbDetailsByCell.Name = "gbDetailsByCell";
            this.gbDetailsByCell.Size = new System.Drawing.Size(442, 468);
            this.gbDetailsByCell.TabIndex = 7;
            this.gbDetailsByCell.TabStop = false;
            this.gbDetailsByCell.Text = "Boundary Definition";
            // 
            // tcsConcentration
            // 
            this.tcsConcentration.Controls.Add(this.tpSameConc);
            this.tcsConcentration.Controls.Add(this.tpDifferentConc);
            this.tcsConcentration.Location = new System.Drawing.Point(6, 18);
            this.tcsConcentration.Name = "tcsConcentration";
            this.tcsConcentration.SelectedIndex = 0;
            this.tcsConcentration.Size = new System.Drawing.Size(429, 444);
            this.tcsConcentration.TabIndex = 0;
            // 
            // tpSameConc
            // 
            this.tpSameConc.Controls.Add(this.gbSameAll);
            this.tpSameConc.Location = new System.Drawing.Point(4, 22);
            this.tpSameConc.Name = "tpSameConc";
            this.tpSameConc.Padding = new System.Windows.Forms.Padding(3);
            this.tpSameConc.Size = new System.Drawing.Size(421, 418);
            this.tpSameConc.TabIndex = 0;
            this.tpSameConc.Text = "Concentration Mode";
            this.tpSameConc.UseVisualStyleBackColor = true;
            // 
            // tpDifferentConc
            // 
            this.tpDifferentConc.Controls.Add(this.gbParam);
            this.tpDifferentConc.Location = new System.Drawing.Point(4, 22);
            this.tpDifferentConc.Name = "tpDifferentConc";
            this.tpDifferentConc.Padding = new System.Windows.Forms.Padding(3);
            this.tpDifferentConc.Size = new System.Drawing.Size(421, 418);
            this.tpDifferentConc.TabIndex = 1;
            this.tpDifferentConc.Text = "Concentration Constant";
            this.tpDifferentConc.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(724, 491);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(827, 491);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            // 
            // constituent
            // 
            this.constituent.HeaderText = "";
            this.constituent.MinimumWidth = 6;
            this.constituent.Name = "constituent";
            this.constituent.Width = 160;
            // 
            // deleteColumn
            // 
            this.deleteColumn.HeaderText = "";
            this.deleteColumn.MinimumWidth = 6;
            this.deleteColumn.Name = "deleteColumn";
            this.deleteColumn.Text = "";
            this.deleteColumn.UseColumnTextForButtonValue = true;
            this.deleteColumn.Width = 40;
            // 
            // cellIndex
            // 
            this.cellIndex.Frozen = true;
            this.cellIndex.HeaderText = "";
            this.cellIndex.MinimumWidth = 6;
            this.cellIndex.Name = "cellIndex";
            this.cellIndex.ReadOnly = true;
            this.cellIndex.Width = 180;
            // 
            // cellValue
            // 
            this.cellValue.HeaderText = "";
            this.cellValue.MaxInputLength = 15;
            this.cellValue.MinimumWidth = 6;
            this.cellValue.Name = "cellValue";
            this.cellValue.Width = 80;
            // 
            // frmBcFlow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(911, 530);
            this.Controls.Add(this.tbTotalCells);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblTotalCells);
            this.Controls.Add(this.tbNumberOfSeries);
            this.Controls.Add(this.gbDetailsByCell);
            this.Controls.Add(this.gbGroup);
            this.Controls.Add(this.lblNumberOfSeries);
            this.Controls.Add(this.gbBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBcFlow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "uChartBase";
            this.Text = "QSER Boundary Condition";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmHelpClicked);
            this.Load += new System.EventHandler(this.frmBcFlow_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmHelpRequested);
            this.gbBase.ResumeLayout(false);
            this.gbBase.PerformLayout();
            this.gbMomentum.ResumeLayout(false);
            this.gbMomentum.PerformLayout();
            this.pnRadioDir.ResumeLayout(false);
            this.pnRadioDir.PerformLayout();
            this.gbSerie.ResumeLayout(false);
            this.gbSerie.PerformLayout();
            this.gbGroup.ResumeLayout(false);
            this.gbGroup.PerformLayout();
            this.gbParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdvValueByCell)).EndInit();
            this.gbSameAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdvConcByCell)).EndInit();
            this.gbDetailsByCell.ResumeLayout(false);
            this.tcsConcentration.ResumeLayout(false);
            this.tpSameConc.ResumeLayout(false);
            this.tpDifferentConc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
	}
}
