/*
 * Builds the right-click menus of the 2D view for boundary-condition cells, bed cores, scatter
 * points and text labels. Each *ContextMenu method checks whether the layer is editable and what
 * lies under the point or in m_selection, then appends items to m_menu through MenuItemAdd. Each
 * item's Tag holds an ObjectEditOptions, so the shared m_handler_Click can act on it later. For
 * several boundary options, a cell that belongs to more than one boundary group gets one child
 * item per group; FindBCCell finds these groups across the model's five group lists. Clicks on
 * those child items go to BCTypes_Click, which deletes, views, renames or edits the chosen group.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;

namespace EVRALIX.EE
{
	public partial class frmView2D : System.Windows.Forms.Form
	{
        /// <summary>
        /// Picks the object under pt with GetGridCellAtPoint and chooses items from it: a grid cell
        /// gets boundary-condition items, a TextLabel gets label items, and anything else adds
        /// nothing. Editing items need layer.IsEditable, but the view and plot items on an existing
        /// boundary cell do not.
        /// </summary>
        public void BoundaryContextMenu(EFDC.BoundaryLayer layer, Point3D pt)
		{
			// get the BC selected
			object BCObject = layer.GetGridCellAtPoint(pt, 0f);

			// selected a cell
			if (BCObject is EFDC.Cell)
			{										
				EFDC.Cell cell = (EFDC.Cell)BCObject;
				// bc is the boundary element at this cell, or null when none covers it. The type
				// tests further down choose type-specific items from its runtime type.
				object bc = layer.GetElementAtCell(cell.Col, cell.Row);//bc group

                // edit bc
				if (layer.IsEditable)
				{
					// Offered on every cell of an editable layer, whether or not a boundary
					// condition already sits there.
					this.MenuItemAdd("Edit Boundary Conditions", EditOptions.EditBcCell, cell, pt);
				}

                if (bc == null)
                {
                    // add bc only if the cell is adjacent to another bc
                    if (layer.IsEditable)
                    {
                        // All eight neighbours are queried, diagonals included; for cell (10,5)
                        // east is (11,5), north is (10,6) and south-west is (9,4). Indexes past
                        // the grid edge, such as Col - 1 at column 0, are passed to
                        // GetElementAtCell unchanged.
                        object sideEast = layer.GetElementAtCell(cell.Col + 1, cell.Row);
                        object sideWest = layer.GetElementAtCell(cell.Col - 1, cell.Row);
                        object sideNorth = layer.GetElementAtCell(cell.Col, cell.Row + 1);
                        object sideSouth = layer.GetElementAtCell(cell.Col, cell.Row - 1);
                        object sideNorthEast = layer.GetElementAtCell(cell.Col + 1, cell.Row + 1);
                        object sideSouthEast = layer.GetElementAtCell(cell.Col + 1, cell.Row - 1);
                        object sideNorthWest = layer.GetElementAtCell(cell.Col - 1, cell.Row + 1);
                        object sideSouthWest = layer.GetElementAtCell(cell.Col - 1, cell.Row - 1);

                        // A single boundary element in any of the eight neighbours is enough to
                        // offer adding a boundary condition here.
                        if ((sideEast != null) || (sideWest != null) || (sideNorth != null) || (sideSouth != null) || (sideNorthEast != null) || (sideNorthWest != null) || (sideSouthEast != null) || (sideSouthWest != null))
                            this.MenuItemAdd("Add Boundary Condition", EditOptions.AddBcGroup, cell, pt);
                    }                    
                }
				else //bc exist
				{
                    if (layer.IsEditable)
					{                        
                        // MOVE_BC, AddBcCellAdjacent, ADD_BC_GROUP, DeleteBcCell and DeleteBcGroup
                        // are all in MenuItemAdd's option list. When this cell lies in more than
                        // one group, each of these items gets a submenu of group names.
                        this.MenuItemAdd("Move Boundary Cell", EditOptions.MOVE_BC, cell, pt);
                        this.MenuItemAdd("Add Boundary Cell", EditOptions.AddBcCellAdjacent, cell, pt);
                        this.MenuItemAdd("Add Boundary Condition Group", EditOptions.ADD_BC_GROUP, cell, pt);
                        this.MenuItemAdd("Remove Boundary Cell", EditOptions.DeleteBcCell, cell, pt);
                        this.MenuItemAdd("Remove Boundary Condition Group", EditOptions.DeleteBcGroup, cell, pt);
                    }

                    this.MenuItemAdd("View Boundary Condition", EditOptions.ViewBcGroup, cell, pt);

                    // Sediment boundary editing is offered for every boundary type except
                    // structure cells, and only while sediment is on in the model.
                    if (m_model.IsSedimentOn && !(bc is BcStructCell))
                        this.MenuItemAdd("Edit Sediment Boundary Conditions", EditOptions.EDIT_BC_SED, cell, pt);

                    // The plot items for each type appear only when the model results report
                    // boundary output as ready. Flow cells get no type-specific items at all.
                    if (bc is BcLevelCell)
					{                        
                        BcLevelCell levelCell = (BcLevelCell)bc;

                        if (levelCell.Model.Results.IsOutputBcReady)
						{
                            this.MenuItemAdd("Plot Constituent Time Series", EditOptions.ViewTSSBcGroup, cell, pt);                            
                            this.MenuItemAdd("Plot Flow at Points", EditOptions.ViewBcGroupFlow, cell, pt);                            
						}
					}
					else if (bc is BcFlowCell)
					{
                        // flow cells have no additional items
					} 
                    else if (bc is BcWRCell)
					{                     
                        BcWRCell wrCell = (BcWRCell)bc;

                        // The controller item depends only on a control being attached, not on
                        // results being available.
                        if (wrCell.Control != null)
                            this.MenuItemAdd("Run Water Quality Controller", EditOptions.WQ_CONTROLLER, cell, pt);                        

                        if (wrCell.Model.Results.IsOutputBcReady)
                        {                            
                            this.MenuItemAdd("Plot Constituent Time Series", EditOptions.ViewTSSBcGroup, cell, pt);
                            this.MenuItemAdd("Plot Flow at Points", EditOptions.ViewBcGroupFlow, cell, pt);                                                                                                               

                            if (wrCell.Control != null)
                                this.MenuItemAdd("Plot Water Quality Controller", EditOptions.BC_PLOT_WQ_CONTROLLER, cell, pt);
                        }
					}
					else if (bc is BcStructCell)
					{                       
                        BcStructCell structCell = (BcStructCell)bc;

                        // pump time control
                        if (structCell.Control != null && structCell.Control.Type == 1)
                            this.MenuItemAdd("Run Pump Time Control", EditOptions.WQ_CONTROLLER, cell, pt);                        

                        // This plot is left out for the four flow control types derived from
                        // elevations or depths. For every other structure type it is added even
                        // when boundary output is not ready.
                        if (structCell.Group.FlowControlType != FlowControlType.FlowderivedfromUSEleWholeChannelRC &&
                            structCell.Group.FlowControlType != FlowControlType.FlowderivedfromUpstreamDepth &&
                            structCell.Group.FlowControlType != FlowControlType.FlowderivedfromUSandDSElevations &&
                            structCell.Group.FlowControlType != FlowControlType.FlowderivedfromUpstreamDepthwithLowChord)
                            this.MenuItemAdd("Plot Constituent Time Series 2", EditOptions.BC_GROUP_PLOT_WD, cell, pt);

                        if (structCell.Model.Results.IsOutputBcReady)
						{                            
                            this.MenuItemAdd("Plot Constituent Time Series", EditOptions.ViewTSSBcGroup, cell, pt);
                            this.MenuItemAdd("Plot Flow at Points", EditOptions.ViewBcGroupFlow, cell, pt);
                            
                            // The four pump plots need both ready boundary output and a control of
                            // Type 1.
                            if (structCell.Control != null && structCell.Control.Type == 1)
							{
                                this.MenuItemAdd("Plot Pump Time Series", EditOptions.BC_PLOT_WQ_CONT, cell, pt);
                                this.MenuItemAdd("Plot Pump Time Instant Series", EditOptions.BC_PLOT_WQ_CONT_INSTANT, cell, pt);
                                this.MenuItemAdd("Plot Pump Elevation Series", EditOptions.BC_PLOT_USGS_ELEV_CONT, cell, pt);
                                this.MenuItemAdd("Plot Pump Elevation Instant Series", EditOptions.BC_PLOT_USGS_ELEV_CONT_INSTANT, cell, pt);
                            }
						}
					}
					else if (bc is BcJetPlumeCell)
					{                        
                        BcJetPlumeCell stockCell = (BcJetPlumeCell)bc;

                        if (stockCell.Model.Results.IsOutputBcReady)
						{
                            this.MenuItemAdd("Plot Constituent Time Series", EditOptions.ViewTSSBcGroup, cell, pt);
                            this.MenuItemAdd("Plot Flow at Points", EditOptions.ViewBcGroupFlow, cell, pt);                            
						}
					}
				}
			}
			else if (BCObject is TextLabel)
			{                
                if (!layer.IsEditable)
                    return;

				// The selection is replaced by the clicked label so the label handlers act on it.
				// On a read-only layer the early return above leaves the selection unchanged and
				// adds no items.
				m_selection.Clear(false);
				m_selection.Add(BCObject);                
                this.MenuItemAdd("Move Text", EditOptions.BC_LABEL_MOVE, null, pt);
                this.MenuItemAdd("Edit Text", EditOptions.EditBcLabel, null, pt);
                this.MenuItemAdd("Remove Text", EditOptions.BC_LABEL_REMOVE, null, pt);
			}
		}
		/// <summary>
		/// Works from the current selection rather than from what lies under pt; the first selected
		/// object must be a BedCore. When several objects are selected, each of the four actions
		/// gets one child per selected core. Each child is labelled with the core's name and D50,
		/// for example "Core A D50: 0.2".
		/// </summary>
		public void BedCoreContextMenu(EE_BedCoreViewLayer layer, Point3D pt)
		{
			// selected bedctore			
			if (m_selection.Objects.Count > 0 && m_selection[0] is BedCore)
			{
				// The returned top-level items are kept so the loop below can hang per-core
				// children under them.
				System.Windows.Forms.MenuItem menuItemMove = this.MenuItemAdd("Move Bed Core", EditOptions.MoveSedBedCore, null, pt);
				System.Windows.Forms.MenuItem menuItemProperties = this.MenuItemAdd("Modify Bed Core", EditOptions.EditSedBedCore, null, pt);
				System.Windows.Forms.MenuItem menuItemDelete = this.MenuItemAdd("Remove Bed Core", EditOptions.DeleteSedBedCore, null, pt);
				System.Windows.Forms.MenuItem menuItemCopy = this.MenuItemAdd("Copy Bed Core", EditOptions.CopySedBedCore, null, pt);

				if (m_selection.Objects.Count > 1)
				{
                    for (int i = 0; i < m_selection.Objects.Count; i++)
					{
						EVRALIX.BedCore core = (EVRALIX.BedCore)m_selection[i];
						string strCore = string.Format("{0} D50: {1}", core.Name, core.D50);
                        // The index i is stored in the child's tag so the handler knows which
                        // selected core was meant.
                        this.MenuItemAdd(menuItemMove, strCore, EditOptions.MoveSedBedCore, null, pt, i);
                        this.MenuItemAdd(menuItemProperties, strCore, EditOptions.EditSedBedCore, null, pt, i);
                        this.MenuItemAdd(menuItemDelete, strCore, EditOptions.DeleteSedBedCore, null, pt, i);
                        this.MenuItemAdd(menuItemCopy, strCore, EditOptions.CopySedBedCore, null, pt, i);
					}
				}
			}
            else
            {
                // With no bed core selected, creating new cores is the only choice.
                this.MenuItemAdd("Add Bed Cores", EditOptions.CreateSedBedCore, null, pt);
            }            
		}

		/// <summary>
		/// "Add New Point" is always added. Moving, editing, removing and copying appear only when
		/// the selection is exactly one Point3D.
		/// </summary>
		public void ScatterLayerContextMenu(ScatterLayer layer, Point3D pt)
		{      
            // memu items to move, edit, delete only when the selection is just one item 
            // and it is a point.Point3D point
            if (m_selection.Objects.Count == 1 && m_selection[0] is Point3D)
			{
                this.MenuItemAdd("Move Point", EditOptions.MoveXYZDataPoint, null, pt);
                this.MenuItemAdd("Edit Point Label", EditOptions.EditXYZDataPoint, null, pt);
                this.MenuItemAdd("Remove Point", EditOptions.DeleteXYZDataPoint, null, pt);
                this.MenuItemAdd("Copy Point", EditOptions.CopyXYZDataPoint, null, pt);
			}
            this.MenuItemAdd("Add New Point", EditOptions.CreateXYZDataPoint, null, pt);
		}

		/// <summary>
		/// Adds nothing on a read-only layer. Move and remove appear only when the selection is
		/// exactly one TextLabel; any other selection, including an empty one or several labels,
		/// gets only "Add Text".
		/// </summary>
		public void LabelContextMenu(LabelLayer layer, Point3D pt)
		{
			if(!layer.IsEditable)
				return;

			if (m_selection.Objects.Count == 1 && m_selection[0] is TextLabel)
			{
                this.MenuItemAdd("Move Text", EditOptions.MoveLabel, null, pt);
                this.MenuItemAdd("Remove Text", EditOptions.DeleteLabel, null, pt);
			}
			else
                this.MenuItemAdd("Add Text", EditOptions.CreateLabel, null,pt);
		}

		/// <summary>
		/// Returns every group that has a boundary cell at this cell's column and row. The search
		/// runs in a fixed order: level, flow, WR, structure, then jet-plume groups. That order
		/// becomes the order of the group submenu. A cell found in one flow group and one WR group
		/// yields two entries, and a cell with no boundary yields an empty list rather than null.
		/// </summary>
		public List<EFDC.BoundaryGroup> FindBCCell(EFDC.Model model, Cell cell)
		{
			int col = cell.Col;
			int row = cell.Row;

			List<EFDC.BoundaryGroup> bcList = new List<BoundaryGroup>();

            foreach (EFDC.BoundaryGroup group in model.BcGroupLevel)
			{
				EFDC.BoundaryCell flowCell = group.FindBcCell(col, row);
				// A group counts only when the cell it returns is of the type matching its list. A
				// null result fails the is test, so groups without this cell are skipped.
				if (flowCell is EFDC.BcLevelCell)
					bcList.Add(group);
			}

            foreach (EFDC.BoundaryGroup group in model.BcGroupFlow)
            {
                EFDC.BoundaryCell flowCell = group.FindBcCell(col, row);
                if (flowCell is EFDC.BcFlowCell)
                    bcList.Add(group);
            }

            foreach (EFDC.BoundaryGroup group in model.BcGroupWR)
            {
                EFDC.BoundaryCell flowCell = group.FindBcCell(col, row);
                if (flowCell is EFDC.BcWRCell)
                    bcList.Add(group);
            }

            foreach (EFDC.BoundaryGroup group in model.BcGroupStruct)
            {
                EFDC.BoundaryCell flowCell = group.FindBcCell(col, row);
                if (flowCell is EFDC.BcStructCell)
                    bcList.Add(group);
            }

            foreach (EFDC.BoundaryGroup group in model.BcGroupJet)
            {
                EFDC.BoundaryCell flowCell = group.FindBcCell(col, row);
                if (flowCell is EFDC.BcJetPlumeCell)
                    bcList.Add(group);
            }

            return bcList;
		}

       

		/// <summary>
		/// Handles the per-group child items built by MenuItemAdd. Their Tag is a
		/// BoundaryGroupEditOptions holding the cell, the chosen group and the option. bcCell is
		/// looked up in that chosen group, so when a cell belongs to several groups the action
		/// targets the one the user picked.
		/// </summary>
		private void BCTypes_Click(object sender, System.EventArgs e)
		{
 			// get the bounday condition object's options and location
			BoundaryGroupEditOptions options = (BoundaryGroupEditOptions)((System.Windows.Forms.MenuItem)sender).Tag;
            int col = options.Cell.Col;
            int row = options.Cell.Row;
			EFDC.BoundaryCell bcCell = options.Group.FindBcCell(col, row);

			// see which option is ass eleted
			switch (options.Option)
			{
				case EditOptions.DeleteBcGroup:
                {
                    // The four open-boundary directions are all stored in BcGroupLevel. The
                    // group's Type picks which model list the group is deleted from.
                    if (options.Group.Type == EFDC.BoundaryType.South || options.Group.Type == EFDC.BoundaryType.East ||
                        options.Group.Type == EFDC.BoundaryType.West || options.Group.Type == EFDC.BoundaryType.North)
					{
                        EE_Boundary.DeleteBcGroup(m_model.BcGroupLevel, options.Group, false);
					}
                    else if (options.Group.Type == EFDC.BoundaryType.Flow)
                    {
                        EE_Boundary.DeleteBcGroup(m_model.BcGroupFlow, options.Group, false);
                    }
                    else if (options.Group.Type == EFDC.BoundaryType.WR)
                    {
                        EE_Boundary.DeleteBcGroup(m_model.BcGroupWR, options.Group, false);
                    }
                    else if (options.Group.Type == EFDC.BoundaryType.Struct)
					{
                        EE_Boundary.DeleteBcGroup(m_model.BcGroupStruct, options.Group, false);
					}
                    else if (options.Group.Type == EFDC.BoundaryType.JetPlume)
					{
                        EE_Boundary.DeleteBcGroup(m_model.BcGroupJet, options.Group, false);
					}

					// The view is redrawn and the boundary data refreshed after any group
					// deletion.
					glControl.Invalidate();
					EE_BoundaryDataEdit.UpdateBC(m_model);
					break;
				}
				case EditOptions.ViewBcGroup:
				{
                    EE_Boundary.View_BCGroups(this.MdiParent, m_model, options.Group, true);										
					break;
				}
				case EditOptions.RENAME_BC:
				{
                    EE_Boundary.EditBcGroupLabel(this.MdiParent, m_model, options.Group);
					glControl.Invalidate();					
					break;
				}
				case EditOptions.ViewBcGroupFlow:
				{
                    EE_Boundary.View_BC_Group_Flow(this.MdiParent, m_model, options.Group);										
					break;
				}
				case EditOptions.DeleteBcCell:
				{
                    // Removes the cell through the chosen group, then refreshes the boundary data
                    // with UpdateBC.
                    EE_Boundary.DeleteBcCellBelongGroups(options.Group, bcCell);
					EE_BoundaryDataEdit.UpdateBC(m_model);
					break;
				}
                // Adding an adjacent cell and moving a cell open the same type-specific dialog for
                // the chosen group and cell. Each dialog is shown modally and centred, with
                // OnShowCell wired to FrmHZOnShowCell. The cast of bcCell follows the group's
                // Type, and a null bcCell simply casts to null.
                case EditOptions.AddBcCellAdjacent:
                case EditOptions.MOVE_BC:
                {
                    if (options.Group.Type == EFDC.BoundaryType.South || options.Group.Type == EFDC.BoundaryType.East || 
                        options.Group.Type == EFDC.BoundaryType.West || options.Group.Type == EFDC.BoundaryType.North)
					{
						frmBcOpen frm = new frmBcOpen(this, m_model, options.Group, options.Group.Type, false, (EFDC.BcLevelCell)bcCell, false);
						frm.OnShowCell += new System.EventHandler(FrmHZOnShowCell);
						SetControlCenter(frm);
						frm.ShowDialog(this);
                    }
					else if (options.Group.Type == EFDC.BoundaryType.Flow)
					{
                        frmBcFlow frm = new frmBcFlow(this, m_model, options.Group, (EFDC.BcFlowCell)bcCell, false);
						frm.OnShowCell += new System.EventHandler(FrmHZOnShowCell);
						SetControlCenter(frm);
						frm.ShowDialog(this);
					}
					else if (options.Group.Type == EFDC.BoundaryType.WR)
					{
                        frmBcWR wr = new frmBcWR(this, m_model, options.Group, (EFDC.BcWRCell)bcCell, false);
						wr.OnShowCell += new System.EventHandler(FrmHZOnShowCell);
						SetControlCenter(wr);
						wr.ShowDialog(this);
					}
					else if (options.Group.Type == EFDC.BoundaryType.Struct)
					{
                        frmBcStructure frm = new frmBcStructure(this, m_model, options.Group, (EFDC.BcStructCell)bcCell, false);
						frm.OnShowCell += new System.EventHandler(FrmHZOnShowCell);
						SetControlCenter(frm);
						frm.ShowDialog(this);						
					}
					else if (options.Group.Type == EFDC.BoundaryType.JetPlume)
					{
						frmBcJetPlume frm = new frmBcJetPlume(this, m_model, options.Group, (EFDC.BcJetPlumeCell)bcCell, false);
						frm.OnShowCell += new System.EventHandler(FrmHZOnShowCell);
						SetControlCenter(frm);
						frm.ShowDialog(this);
					}
					break;
				}
			} //switch
		}

		/// <summary>
		/// Creates a top-level item routed to m_handler_Click and appends it to m_menu. Its tag
		/// uses index -1, meaning no particular selected object. For the listed boundary options it
		/// may also add group children routed to BCTypes_Click. The item is returned so callers can
		/// attach their own children.
		/// </summary>
		private System.Windows.Forms.MenuItem MenuItemAdd(string text, EditOptions options, object obj, Point3D location)
		{
			System.Windows.Forms.MenuItem menuItem = new System.Windows.Forms.MenuItem(text, new System.EventHandler(this.m_handler_Click));
			menuItem.Tag = new ObjectEditOptions(options, location, obj, m_selection, -1);
			m_menu.MenuItems.Add(menuItem);

			if ((options == EditOptions.AddBcCellAdjacent ||
				 options == EditOptions.ADD_BC_GROUP ||
				 options == EditOptions.DeleteBcCell ||
				 options == EditOptions.ViewBcGroup ||
				 options == EditOptions.EDIT_BC_SED ||
				 options == EditOptions.RENAME_BC ||
				 options == EditOptions.ViewBcGroupFlow ||
				 options == EditOptions.MOVE_BC ||
				 options == EditOptions.DeleteBcGroup))
			{
				// Group children are built only when exactly one object is selected. obj must then
				// be a Cell; these options are added only from BoundaryContextMenu, which passes
				// the clicked cell.
				if ((m_selection.Objects.Count == 1))
				{
					EFDC.Cell cell = (EFDC.Cell)obj;

					List<EFDC.BoundaryGroup> list = FindBCCell(m_model, cell);
                    // With one matching group or none, the top-level item acts directly and gets
                    // no children. With two groups, say a flow group and a WR group at the same
                    // cell, one child named after each group is added.
                    if (list.Count > 1)
					{
						foreach (EFDC.BoundaryGroup group in list)
						{
                            System.Windows.Forms.MenuItem mnu = new System.Windows.Forms.MenuItem(group.Name, BCTypes_Click);
                            mnu.Tag = new BoundaryGroupEditOptions(cell, group, options);
                            menuItem.MenuItems.Add(mnu);
						}
					}
				} // if
			} // if

			return menuItem;
		}
		/// <summary>
		/// Adds a child under an existing item instead of under m_menu, and never builds group
		/// submenus. The caller's index is stored in the tag so the handler knows which selected
		/// object the child refers to.
		/// </summary>
		private System.Windows.Forms.MenuItem MenuItemAdd(System.Windows.Forms.MenuItem mnu, string text, EditOptions options, EFDC.Cell cell, Point3D location, int index)
		{
			System.Windows.Forms.MenuItem menuItem = new System.Windows.Forms.MenuItem(text, new System.EventHandler(this.m_handler_Click));
            menuItem.Tag = new ObjectEditOptions(options, location, cell, m_selection, index);
			mnu.MenuItems.Add(menuItem);
			return menuItem;
		}	
	}
}
