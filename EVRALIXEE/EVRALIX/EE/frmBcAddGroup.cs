/*
 * A dialog that creates a named boundary group of the type picked in the combo box and adds it to
 * the matching collection on the model. The two-argument constructor fills the combo and
 * preselects a type from the menu item. The four-argument constructor chains to it, then stores
 * the grid cells and label layer that the OK handler uses. On OK, one boundary cell is built for
 * each supplied cell found in the model grid, and a name label may be placed at the group
 * centroid. Afterwards BcCell exposes the first cell created.
 */
using System;
using System.Windows.Forms;
using EVRALIX.EFDC;
using System.Linq;

namespace EVRALIX.EE
{
	public class frmBcAddGroup : System.Windows.Forms.Form
	{
		protected Model m_model;
		protected Cell[] m_cells;
		protected BoundaryCell m_bccell;
		protected BoundaryLayer m_layer;
		protected BoundaryType m_type;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboType;
		private System.Windows.Forms.Label labelSelected;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label2_;
		private System.Windows.Forms.Label labelSelected_;

		public frmBcAddGroup(Model model, MainMenuItems selectedItem)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
			
			m_model = model;
			// The type can be changed only when the dialog is opened with no menu item, from
			// Boundaries or from LevelBC. For every other menu item the type stays locked to the
			// preselection below.
			this.cboType.Enabled = (selectedItem == MainMenuItems.None || selectedItem == MainMenuItems.Boundaries || selectedItem == MainMenuItems.LevelBC);
			cboType.DataSource =  Utilities.GetDescriptionOfType(typeof(BoundaryType)).ToList();
			SelectType(selectedItem);
		}


		/// <summary>
		/// Maps a menu item to a combo index by subtracting one from the boundary type's enum
		/// value, the inverse of the Type property. LevelBC preselects South, the first of the four
		/// level types. Boundaries and any unlisted item leave the current selection unchanged.
		/// </summary>
		private void SelectType(MainMenuItems selectedItem)
		{
			switch (selectedItem)
			{
				case MainMenuItems.None:				cboType.SelectedIndex = (int)((BoundaryType.Flow) - 1);			break;
				case MainMenuItems.FlowBC:				cboType.SelectedIndex = (int)((BoundaryType.Flow) - 1);			break;
				case MainMenuItems.StructureBC:			cboType.SelectedIndex = (int)((BoundaryType.Struct) - 1);	break;
				case MainMenuItems.LevelBC:				cboType.SelectedIndex = (int)((BoundaryType.South) - 1);		break;
				case MainMenuItems.WithdrawalReturnBC:	cboType.SelectedIndex = (int)((BoundaryType.WR) - 1); break;
				case MainMenuItems.JetPlumeBC:			cboType.SelectedIndex = (int)((BoundaryType.JetPlume) - 1);     break;
				default:								break;
			}
		}

		/// <summary>
		/// Chains to the menu constructor with None, which enables the combo and preselects Flow,
		/// then records the cells and layer.
		/// </summary>
		public frmBcAddGroup(Model model, Cell[] cells, BoundaryLayer lyr, BoundaryType type)
			: this(model, MainMenuItems.None)
		{
			m_model = model;
			m_cells = cells;
			m_type = type;
			m_layer = lyr;
		}

		/// <summary>
		/// Adds one to the zero-based combo index to get the enum value, the inverse of the offset
		/// used in SelectType.
		/// </summary>
		public BoundaryType Type => (BoundaryType)cboType.SelectedIndex + 1;
		/// <summary>
		/// Null until OK has created at least one cell, and null if no supplied cell exists in the
		/// grid.
		/// </summary>
		public BoundaryCell BcCell => m_bccell;

		/// <summary>
		/// The OK button's DialogResult closes the dialog after this handler runs, so an early
		/// return still reports OK with nothing added.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (m_model == null)
				return;

			EVRALIX.Point3D pt3 = null;
			EVRALIX.TextLabel labelResult = null;
			int id;
			BoundaryGroup group = null;
			BoundaryType type = (BoundaryType)cboType.SelectedIndex + 1;

			switch (type)
			{
				case BoundaryType.Flow:
					// The new id is one past the current count of that collection, so with three
					// flow groups the new group gets id 4.
					id = m_model.BcGroupFlow.Count + 1;
					group = new BoundaryGroup(m_model, id);
					group.Name = textBox1.Text;

					if (m_cells != null)
					{
						foreach (var gridCell in m_cells)
						{
						// Supplied cells whose column and row have no cell in the model grid are
						// skipped.
						if (m_model.Grid.Cell(gridCell.Col, gridCell.Row) != null)
							{
								BcFlowCell flowCell = new BcFlowCell(m_model);
								flowCell.Type = type;
								flowCell.Group = group;
								flowCell.SetCellIndices(m_model, gridCell.Col, gridCell.Row);
								flowCell.QSFACTOR = 1.0f;
								group.Cells.Add(flowCell);
								// Only the first cell created is kept for BcCell; later cells do
								// not replace it.
								if (m_bccell == null)
									m_bccell = flowCell;
							}
						}
					}
					// A label is added only when a layer was supplied and the group has a
					// centroid. The label is also stored in the group's Tag.
					if (m_layer != null)
					{
						pt3 = group.Centroid;
						if (null != pt3)
						{
							labelResult = new EVRALIX.TextLabel(pt3.X, pt3.Y, 0.0, group.Name);
							group.Tag = labelResult;
							m_layer.Labels.Add(labelResult);
						}
					}

					m_model.BcGroupFlow.Add(group);
					
					break;
				case BoundaryType.Struct:
					id = m_model.BcGroupStruct.Count + 1;
					group = new BoundaryGroup(m_model, id);
					group.Name = textBox1.Text;

					if (m_cells != null)
					{
						foreach (var gridCell in m_cells)
						{
							if (m_model.Grid.Cell(gridCell.Col, gridCell.Row) != null)
							{
								BcStructCell flowCell = new BcStructCell(m_model);
								flowCell.Type = type;
								flowCell.Group = group;
								// Structure cells take the selected position through
								// SetUpstreamCellIndices rather than SetCellIndices.
								flowCell.SetUpstreamCellIndices(m_model, gridCell.Col, gridCell.Row);
								group.Cells.Add(flowCell);
								if (m_bccell == null)
									m_bccell = flowCell;
							}
						}
					}
					if (m_layer != null)
					{
						pt3 = group.Centroid;
						if (null != pt3)
						{
							labelResult = new EVRALIX.TextLabel(pt3.X, pt3.Y, 0.0, group.Name);
							group.Tag = labelResult;
							m_layer.Labels.Add(labelResult);
						}
					}

					m_model.BcGroupStruct.Add(group);
				
					break;
				// All four edge directions share the level collection; each cell's Type records
				// which direction was chosen.
				case BoundaryType.South:
				case BoundaryType.East:
				case BoundaryType.West:
				case BoundaryType.North:
					id = m_model.BcGroupLevel.Count + 1;
					group = new BoundaryGroup(m_model, id);
					group.Name = textBox1.Text;

					if (m_cells != null)
					{
						foreach (var gridCell in m_cells)
						{
							if (m_model.Grid.Cell(gridCell.Col, gridCell.Row) != null)
							{
								BcLevelCell flowCell = new BcLevelCell(m_model);
								flowCell.Type = type;
								flowCell.Group = group;
								flowCell.SetCellIndices(m_model, gridCell.Col, gridCell.Row);
								group.Cells.Add(flowCell);
								if (m_bccell == null)
									m_bccell = flowCell;
							}
						}
					}
					if (m_layer != null)
					{
						pt3 = group.Centroid;
						if (null != pt3)
						{
							labelResult = new EVRALIX.TextLabel(pt3.X, pt3.Y, 0.0, group.Name);
							group.Tag = labelResult;
							m_layer.Labels.Add(labelResult);
						}
					}

					m_model.BcGroupLevel.Add(group);

					break;
				case BoundaryType.WR:
					id = m_model.BcGroupWR.Count + 1;
					group = new BoundaryGroup(m_model, id);
					group.Name = textBox1.Text;

					if (m_cells != null)
					{
						foreach (var gridCell in m_cells)
						{
							if (m_model.Grid.Cell(gridCell.Col, gridCell.Row) != null)
							{
								BcWRCell flowCell = new BcWRCell(m_model);
								flowCell.Type = type;
								flowCell.Group = group;
								// Withdrawal/return cells, like structure cells, take the selected
								// position as the upstream cell.
								flowCell.SetUpstreamCellIndices(m_model, gridCell.Col, gridCell.Row);
								group.Cells.Add(flowCell);
								if (m_bccell == null)
									m_bccell = flowCell;
							}
						}
					}
					if (m_layer != null)
					{
						pt3 = group.Centroid;
						if (null != pt3)
						{
							labelResult = new EVRALIX.TextLabel(pt3.X, pt3.Y, 0.0, group.Name);
							group.Tag = labelResult;
							m_layer.Labels.Add(labelResult);
						}
					}

					m_model.BcGroupWR.Add(group);
					break;
				case BoundaryType.JetPlume:
					id = m_model.BcGroupJet.Count + 1;
					group = new BoundaryGroup(m_model, id);
					group.Name = textBox1.Text;

					if (m_cells != null)
					{
						foreach (var gridCell in m_cells)
						{
							if (m_model.Grid.Cell(gridCell.Col, gridCell.Row) != null)
							{
								var jetCell = new BcJetPlumeCell(m_model);
								jetCell.Type = type;
								jetCell.Group = group;
								// Jet/plume cells take the selected position as the downstream
								// cell.
								jetCell.SetDownstreamCellIndices(m_model, gridCell.Col, gridCell.Row);
								group.Cells.Add(jetCell);
								if (m_bccell == null)
									m_bccell = jetCell;
							}
						}
					}
					if (m_layer != null)
					{
						pt3 = group.Centroid;
						if (null != pt3)
						{
							labelResult = new EVRALIX.TextLabel(pt3.X, pt3.Y, 0.0, group.Name);
							group.Tag = labelResult;
							m_layer.Labels.Add(labelResult);
						}
					}

					m_model.BcGroupJet.Add(group);
					// Any other type has no case in this switch, so no group is created for it.
					break;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose, not from the
			// finalizer.
			if (disposing)
			{
				if (components != null)
				{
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
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label2_ = new System.Windows.Forms.Label();
			this.cboType = new System.Windows.Forms.ComboBox();
			this.labelSelected_ = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();

			this.buttonCancel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.labelSelected = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.textBox1.Location = new System.Drawing.Point(161, 10);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(244, 20);
			this.textBox1.TabIndex = 2;
			// 
			// label2_
			// 
			this.label2_.Location = new System.Drawing.Point(6, 10);
			this.label2_.Name = "label2_";
			this.label2_.Size = new System.Drawing.Size(149, 20);
			this.label2_.TabIndex = 1;
			this.label2_.Text = "Boundary Condition Name:";
			this.label2_.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboType
			// 
			this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.cboType.FormattingEnabled = true;
			this.cboType.Items.AddRange(new object[] {
            "Flow",
            "Structure",
            "Level Source",
            "Precipitation",
            "Evaporation",
            "Wind",
            "Withdrawal/Return",
            "Jet/Plume"});
			this.cboType.Location = new System.Drawing.Point(161, 37);
			this.cboType.Name = "cboType";
			this.cboType.Size = new System.Drawing.Size(244, 22);
			this.cboType.TabIndex = 4;
			// 
			// labelSelected_
			// 
			this.labelSelected_.Location = new System.Drawing.Point(10, 38);
			this.labelSelected_.Name = "labelSelected_";
			this.labelSelected_.Size = new System.Drawing.Size(145, 20);
			this.labelSelected_.TabIndex = 3;
			this.labelSelected_.Text = "Boundary Condition Type:";
			this.labelSelected_.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(248, 74);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(329, 74);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(149, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = "Boundary Condition Name:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelSelected
			// 
			this.labelSelected.Location = new System.Drawing.Point(10, 38);
			this.labelSelected.Name = "labelSelected";
			this.labelSelected.Size = new System.Drawing.Size(145, 20);
			this.labelSelected.TabIndex = 3;
			this.labelSelected.Text = "Boundary Condition Type:";
			this.labelSelected.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// frmBcAddGroup
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(417, 118);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.cboType);
			this.Controls.Add(this.labelSelected);
			this.Controls.Add(this.labelSelected_);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label2_);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBcAddGroup";
			this.Text = "Add new boundary condition";
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion
	}
}
