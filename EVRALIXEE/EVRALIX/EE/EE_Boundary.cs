/*
 * Maintains a model's boundary-condition groups and plots their forcing data. Most cell-based
 * operations look up a grid cell's column and row in five group lists in a fixed order (level,
 * flow, withdrawal/return, structure, jet/plume) and act on the first match, opening that type's
 * editor or adding and removing cells and groups. GetBC_Series picks a chart builder by group
 * type. Each builder adds a flow, elevation or rating series, and most then add concentration
 * series through AddDefaultTimeSeries. Group and cell series references are 1-based with 0 for
 * none, so each series deletion is followed by renumbering through AdjustOtherBC or
 * AdjustBCAfterDeleteConcentrationSeries.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class EE_Boundary
    {

        /// <summary>
        /// Menu entry for a new group when no cells are picked. The add dialog receives the model
        /// and the menu item. After OK, the code takes the last group of the list that matches the
        /// chosen type and opens that type's editor for it with no starting cell, so it relies on
        /// the dialog having appended the group there. Cancel ends the method without opening an
        /// editor.
        /// </summary>
        public static void AddNewBcGroup(Form parent, Model model, MainMenuItems selectedItem)
        {
            frmBcAddGroup frmNew = new frmBcAddGroup(model, selectedItem);
            // Centring comes before ShowDialog because a modal dialog blocks until it is closed,
            // so placing it afterwards would not affect this showing.
            Utilities.SetControlCenter(parent, frmNew);
            
            if (frmNew.ShowDialog(parent) == DialogResult.OK)
            {
                BoundaryGroup group;
                // frmNew.Type decides which list the new group is read from. The four side types
                // share BcGroupLevel and one editor, frmBcOpen, which receives the side, so a
                // single form serves south, east, west and north. A type outside these cases opens
                // nothing.
                switch (frmNew.Type)
                {
                    case BoundaryType.Flow:
                        // Count - 1 selects the newest entry. For an empty list the index is -1,
                        // and List indexing then throws ArgumentOutOfRangeException.
                        group = model.BcGroupFlow[model.BcGroupFlow.Count - 1];
                        frmBcFlow frmNewFlow = new frmBcFlow(parent, model, group, null, true);
                        Utilities.SetControlCenter(parent, frmNewFlow);
                        frmNewFlow.ShowDialog(parent);
                        break;
                    case BoundaryType.Struct:
                        group = model.BcGroupStruct[model.BcGroupStruct.Count - 1];
                        frmBcStructure structureNew = new frmBcStructure(parent, model, group, null, true);
                        Utilities.SetControlCenter(parent, structureNew);
                        structureNew.ShowDialog(parent);
                        break;
                    case BoundaryType.South:
                    case BoundaryType.East:
                    case BoundaryType.West:
                    case BoundaryType.North:
                        group = model.BcGroupLevel[model.BcGroupLevel.Count - 1];
                        // Besides the group and the side, frmBcOpen gets two true flags and a null
                        // cell here. The editing path in EditBcCell passes false for both flags
                        // and the found cell instead.
                        frmBcOpen open = new frmBcOpen(parent, model, group, frmNew.Type, true, null, true);
                        Utilities.SetControlCenter(parent, open);
                        open.ShowDialog(parent);
                        break;
                    case BoundaryType.WR:
                        group = model.BcGroupWR[model.BcGroupWR.Count - 1];
                        frmBcWR frmWR = new frmBcWR(parent, model, group, null, true);
                        Utilities.SetControlCenter(parent, frmWR);
                        frmWR.ShowDialog(parent);
                        break;
                    case BoundaryType.JetPlume:
                        group = model.BcGroupJet[model.BcGroupJet.Count - 1];
                        frmBcJetPlume frmJet = new frmBcJetPlume(parent, model, group, null, true);
                        Utilities.SetControlCenter(parent, frmJet);
                        frmJet.ShowDialog(parent);
                        break;
                }
            }
        }

        /// <summary>
        /// Variant used when cells are already chosen on the map. The add dialog gets the cells,
        /// the boundary layer and a starting type (West when omitted), and hands back the boundary
        /// cell it made as BcCell. The result is true only when both the add dialog and the type
        /// editor close with OK. Cancelling either one, or a type with no case below, returns
        /// false.
        /// </summary>
        public static bool AddNewBcGroup(Form parent, Model model, Cell[] cells, EventHandler OnShowCell, BoundaryLayer lyr, BoundaryType type = BoundaryType.West)
        {
            frmBcAddGroup frmNew = new frmBcAddGroup(model, cells, lyr, type);
            Utilities.SetControlCenter(parent, frmNew);
           
            if (frmNew.ShowDialog(parent) == DialogResult.OK)
            {
                BoundaryGroup group;
                // BcCell is read once and cast in each branch to the class of the chosen type. An
                // explicit cast lets null pass through but throws InvalidCastException if the
                // dialog's cell is of a different subclass.
                BoundaryCell bcCell = frmNew.BcCell;
                // Writes a fixed tracking code through TrackLogs before the type editor opens.
                TrackLogs.InsertCode(17001);
                switch (frmNew.Type)
                {
                    case BoundaryType.Flow:
                        group = model.BcGroupFlow[model.BcGroupFlow.Count - 1];
                        frmBcFlow frmNewFlow = new frmBcFlow(parent, model, group, (BcFlowCell)bcCell, true);
                        Utilities.SetControlCenter(parent, frmNewFlow);
                        // Subscribing the caller's handler forwards the editor's OnShowCell events
                        // to the host while the editor is modal. Each branch wires the same
                        // handler.
                        frmNewFlow.OnShowCell += OnShowCell;
                        // A result other than OK breaks out of the switch and reaches the final
                        // return false.
                        if (frmNewFlow.ShowDialog(parent) == DialogResult.OK)
                            return true;
                        break;
                    case BoundaryType.Struct:
                        group = model.BcGroupStruct[model.BcGroupStruct.Count - 1];
                        frmBcStructure structureNew = new frmBcStructure(parent, model, group, (BcStructCell)bcCell, true);
                        Utilities.SetControlCenter(parent, structureNew);
                        structureNew.OnShowCell += OnShowCell;
                        if (structureNew.ShowDialog(parent) == DialogResult.OK)
                            return true;

                        break;
                    case BoundaryType.South:
                    case BoundaryType.East:
                    case BoundaryType.West:
                    case BoundaryType.North:
                        group = model.BcGroupLevel[model.BcGroupLevel.Count - 1];
                        frmBcOpen open = new frmBcOpen(parent, model, group, frmNew.Type, true, (BcLevelCell)bcCell, true);
                        Utilities.SetControlCenter(parent, open);
                        open.OnShowCell += OnShowCell;
                        if (open.ShowDialog(parent) == DialogResult.OK)
                            return true;

                        break;
                    case BoundaryType.WR:
                        group = model.BcGroupWR[model.BcGroupWR.Count - 1];
                        frmBcWR frmWR = new frmBcWR(parent, model, group, (BcWRCell)bcCell, true);
                        Utilities.SetControlCenter(parent, frmWR);
                        frmWR.OnShowCell += OnShowCell;
                        if (frmWR.ShowDialog(parent) == DialogResult.OK)
                            return true;


                        break;
                    case BoundaryType.JetPlume:
                        group = model.BcGroupJet[model.BcGroupJet.Count - 1];
                        frmBcJetPlume frmJet = new frmBcJetPlume(parent, model, group, (BcJetPlumeCell)bcCell, true);
                        Utilities.SetControlCenter(parent, frmJet);
                        frmJet.OnShowCell += OnShowCell;
                        if (frmJet.ShowDialog(parent) == DialogResult.OK)
                            return true;
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Joins the grid cell at (col, row) to an existing group when one of its eight neighbours
        /// is already a boundary cell. Lists are searched in the order level, flow,
        /// withdrawal/return, structure, jet/plume. Inside a list, groups and their member cells
        /// are taken in stored order. Each member cell's FindBcCell is asked for the neighbour
        /// positions. The first result of the list's own cell class wins: a new cell of that class
        /// is built from the found neighbour, the group and (col, row), it is added to that group,
        /// and the method returns.
        /// </summary>
        public static void AddAdjacentBcCell(Model model, Cell cell, EventHandler OnShowCell)
        {
            int col = cell.Col;
            int row = cell.Row;

            BoundaryCell bcCell;

            // The foreach variable type casts each member of a level group to BcLevelCell, so a
            // member of another class would throw InvalidCastException. The typed loops over the
            // other four lists work the same way.
            foreach (BoundaryGroup bcGroup in model.BcGroupLevel)
            {
                foreach (BcLevelCell bcLevelCell in bcGroup.Cells)
                {
                    // Probe order, with col 10 and row 5 as an example: (9,5), (11,5), (10,4),
                    // (10,6), then the diagonals (9,4), (11,6), (11,4), (9,6). The four edge
                    // neighbours are tried before any diagonal, so for the same member cell an
                    // edge match wins over a diagonal one.
                    bcCell = bcLevelCell.FindBcCell(col - 1, row);
                    // The as-cast turns a result of a different cell class into null, so only a
                    // level cell counts as a neighbour for a level group.
                    if (null != bcCell as BcLevelCell)
                    {
                        // The new cell is built from the model, the group, the found neighbour and
                        // the target position. Returning right after Add keeps the cell from
                        // joining more than one group.
                        bcGroup.Add(new BcLevelCell(model, bcGroup, bcCell as BcLevelCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row);
                    if (null != bcCell as BcLevelCell)
                    {
                        bcGroup.Add(new BcLevelCell(model, bcGroup, bcCell as BcLevelCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col, row - 1);
                    if (null != bcCell as BcLevelCell)
                    {
                        bcGroup.Add(new BcLevelCell(model, bcGroup, bcCell as BcLevelCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col, row + 1);
                    if (null != bcCell as BcLevelCell)
                    {
                        bcGroup.Add(new BcLevelCell(model, bcGroup, bcCell as BcLevelCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col - 1, row - 1);
                    if (null != bcCell as BcLevelCell)
                    {
                        bcGroup.Add(new BcLevelCell(model, bcGroup, bcCell as BcLevelCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row + 1);
                    if (null != bcCell as BcLevelCell)
                    {
                        bcGroup.Add(new BcLevelCell(model, bcGroup, bcCell as BcLevelCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row - 1);
                    if (null != bcCell as BcLevelCell)
                    {
                        bcGroup.Add(new BcLevelCell(model, bcGroup, bcCell as BcLevelCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col - 1, row + 1);
                    if (null != bcCell as BcLevelCell)
                    {
                        bcGroup.Add(new BcLevelCell(model, bcGroup, bcCell as BcLevelCell, col, row));
                        return;
                    }
                }
            }

            // Flow groups are searched only when no level group produced a neighbour. The probe
            // order and the single add-and-return are the same, with BcFlowCell in place of
            // BcLevelCell.
            foreach (BoundaryGroup bcGroup in model.BcGroupFlow)
            {
                foreach (BcFlowCell bcLevelCell in bcGroup.Cells)
                {
                    bcCell = bcLevelCell.FindBcCell(col - 1, row);
                    if (null != bcCell as BcFlowCell)
                    {
                        bcGroup.Add(new BcFlowCell(model, bcGroup, bcCell as BcFlowCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row);
                    if (null != bcCell as BcFlowCell)
                    {
                        bcGroup.Add(new BcFlowCell(model, bcGroup, bcCell as BcFlowCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col, row - 1);
                    if (null != bcCell as BcFlowCell)
                    {
                        bcGroup.Add(new BcFlowCell(model, bcGroup, bcCell as BcFlowCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col, row + 1);
                    if (null != bcCell as BcFlowCell)
                    {
                        bcGroup.Add(new BcFlowCell(model, bcGroup, bcCell as BcFlowCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col - 1, row - 1);
                    if (null != bcCell as BcFlowCell)
                    {
                        bcGroup.Add(new BcFlowCell(model, bcGroup, bcCell as BcFlowCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row + 1);
                    if (null != bcCell as BcFlowCell)
                    {
                        bcGroup.Add(new BcFlowCell(model, bcGroup, bcCell as BcFlowCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row - 1);
                    if (null != bcCell as BcFlowCell)
                    {
                        bcGroup.Add(new BcFlowCell(model, bcGroup, bcCell as BcFlowCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col - 1, row + 1);
                    if (null != bcCell as BcFlowCell)
                    {
                        bcGroup.Add(new BcFlowCell(model, bcGroup, bcCell as BcFlowCell, col, row));
                        return;
                    }
                }
            }


            // Withdrawal/return groups come third. A neighbour must be a BcWRCell, and the new
            // cell is a BcWRCell built from it.
            foreach (BoundaryGroup bcGroup in model.BcGroupWR)
            {
                foreach (BcWRCell bcLevelCell in bcGroup.Cells)
                {
                    bcCell = bcLevelCell.FindBcCell(col - 1, row);
                    if (null != bcCell as BcWRCell)
                    {
                        bcGroup.Add(new BcWRCell(model, bcGroup, bcCell as BcWRCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row);
                    if (null != bcCell as BcWRCell)
                    {
                        bcGroup.Add(new BcWRCell(model, bcGroup, bcCell as BcWRCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col, row - 1);
                    if (null != bcCell as BcWRCell)
                    {
                        bcGroup.Add(new BcWRCell(model, bcGroup, bcCell as BcWRCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col, row + 1);
                    if (null != bcCell as BcWRCell)
                    {
                        bcGroup.Add(new BcWRCell(model, bcGroup, bcCell as BcWRCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col - 1, row - 1);
                    if (null != bcCell as BcWRCell)
                    {
                        bcGroup.Add(new BcWRCell(model, bcGroup, bcCell as BcWRCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row + 1);
                    if (null != bcCell as BcWRCell)
                    {
                        bcGroup.Add(new BcWRCell(model, bcGroup, bcCell as BcWRCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row - 1);
                    if (null != bcCell as BcWRCell)
                    {
                        bcGroup.Add(new BcWRCell(model, bcGroup, bcCell as BcWRCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col - 1, row + 1);
                    if (null != bcCell as BcWRCell)
                    {
                        bcGroup.Add(new BcWRCell(model, bcGroup, bcCell as BcWRCell, col, row));
                        return;
                    }
                }
            }


            // Structure groups come fourth, with BcStructCell as the required and created class.
            foreach (BoundaryGroup bcGroup in model.BcGroupStruct)
            {
                foreach (BcStructCell bcLevelCell in bcGroup.Cells)
                {
                    bcCell = bcLevelCell.FindBcCell(col - 1, row);
                    if (null != bcCell as BcStructCell)
                    {
                        bcGroup.Add(new BcStructCell(model, bcGroup, bcCell as BcStructCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row);
                    if (null != bcCell as BcStructCell)
                    {
                        bcGroup.Add(new BcStructCell(model, bcGroup, bcCell as BcStructCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col, row - 1);
                    if (null != bcCell as BcStructCell)
                    {
                        bcGroup.Add(new BcStructCell(model, bcGroup, bcCell as BcStructCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col, row + 1);
                    if (null != bcCell as BcStructCell)
                    {
                        bcGroup.Add(new BcStructCell(model, bcGroup, bcCell as BcStructCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col - 1, row - 1);
                    if (null != bcCell as BcStructCell)
                    {
                        bcGroup.Add(new BcStructCell(model, bcGroup, bcCell as BcStructCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row + 1);
                    if (null != bcCell as BcStructCell)
                    {
                        bcGroup.Add(new BcStructCell(model, bcGroup, bcCell as BcStructCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row - 1);
                    if (null != bcCell as BcStructCell)
                    {
                        bcGroup.Add(new BcStructCell(model, bcGroup, bcCell as BcStructCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col - 1, row + 1);
                    if (null != bcCell as BcStructCell)
                    {
                        bcGroup.Add(new BcStructCell(model, bcGroup, bcCell as BcStructCell, col, row));
                        return;
                    }
                }
            }

            // Jet/plume groups come last. A cell that borders both a level group and a jet group
            // therefore joins the level group.
            foreach (BoundaryGroup bcGroup in model.BcGroupJet)
            {
                foreach (BcJetPlumeCell bcLevelCell in bcGroup.Cells)
                {
                    bcCell = bcLevelCell.FindBcCell(col - 1, row);
                    if (null != bcCell as BcJetPlumeCell)
                    {
                        bcGroup.Add(new BcJetPlumeCell(model, bcGroup, bcCell as BcJetPlumeCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row);
                    if (null != bcCell as BcJetPlumeCell)
                    {
                        bcGroup.Add(new BcJetPlumeCell(model, bcGroup, bcCell as BcJetPlumeCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col, row - 1);
                    if (null != bcCell as BcJetPlumeCell)
                    {
                        bcGroup.Add(new BcJetPlumeCell(model, bcGroup, bcCell as BcJetPlumeCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col, row + 1);
                    if (null != bcCell as BcJetPlumeCell)
                    {
                        bcGroup.Add(new BcJetPlumeCell(model, bcGroup, bcCell as BcJetPlumeCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col - 1, row - 1);
                    if (null != bcCell as BcJetPlumeCell)
                    {
                        bcGroup.Add(new BcJetPlumeCell(model, bcGroup, bcCell as BcJetPlumeCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row + 1);
                    if (null != bcCell as BcJetPlumeCell)
                    {
                        bcGroup.Add(new BcJetPlumeCell(model, bcGroup, bcCell as BcJetPlumeCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col + 1, row - 1);
                    if (null != bcCell as BcJetPlumeCell)
                    {
                        bcGroup.Add(new BcJetPlumeCell(model, bcGroup, bcCell as BcJetPlumeCell, col, row));
                        return;
                    }
                    bcCell = bcLevelCell.FindBcCell(col - 1, row + 1);
                    if (null != bcCell as BcJetPlumeCell)
                    {
                        bcGroup.Add(new BcJetPlumeCell(model, bcGroup, bcCell as BcJetPlumeCell, col, row));
                        return;
                    }
                }
            }

            // Reached only after all five lists found no neighbour of the matching class. The
            // model is left unchanged apart from the message.
            MessageBox.Show(Constants.AdjacentBoundaryCellNotFound);


        }
        /// <summary>
        /// Opens the editor for the boundary cell at the grid cell's exact column and row. Lists
        /// are searched level, flow, withdrawal/return, structure, jet/plume, and the first group
        /// holding a cell of that list's class is edited. The method returns after that group
        /// whether the dialog was accepted or cancelled. A null cell returns at once, and a
        /// position with no boundary cell does nothing.
        /// </summary>
        public static void EditBcCell(Form parent, Model model, Cell cell, EventHandler OnShowCell)
        {
            if (cell == null) return;

            int col = cell.Col;
            int row = cell.Row;

            BoundaryCell bcCell = null;

            TrackLogs.InsertCode(112001);
            foreach (BoundaryGroup bcGroup in model.BcGroupLevel)
            {
                // Here FindBcCell is asked of the group with the exact position. AddAdjacentBcCell
                // instead asks member cells about neighbouring positions.
                bcCell = bcGroup.FindBcCell(col, row);
                if (null != bcCell && bcCell as BcLevelCell != null)
                {

                    // Editing passes the group's own Type as the side and the found cell instead
                    // of null.
                    frmBcOpen open = new frmBcOpen(parent, model, bcGroup, bcGroup.Type, false, bcCell as BcLevelCell, false);
                    open.OnShowCell += OnShowCell;
                    Utilities.SetControlCenter(parent, open);
                    if (DialogResult.OK == open.ShowDialog(parent))
                    {
                        // On OK, a TextLabel kept in Tag is moved to the group's Centroid and
                        // given the group's Name, both read after the dialog has closed, so the
                        // label shows their current values. Groups without a label skip this.
                        if (bcGroup.Tag is TextLabel && (bcGroup.Tag as TextLabel) != null)
                        {
                            TextLabel txtLbl = bcGroup.Tag as TextLabel;
                            txtLbl.Position.X = bcGroup.Centroid.X;
                            txtLbl.Position.Y = bcGroup.Centroid.Y;
                            txtLbl.Text = bcGroup.Name;
                        }
                    }
                    // Returning after the first match means a position also held by a group in a
                    // later list is never edited from here.
                    return;
                }
            }
            foreach (BoundaryGroup bcGroup in model.BcGroupFlow)
            {
                bcCell = bcGroup.FindBcCell(col, row);
                if (null != bcCell && bcCell as BcFlowCell != null)
                {
                    // Same edit-and-relabel sequence for flow groups, with frmBcFlow as the
                    // editor.
                    frmBcFlow open = new frmBcFlow(parent, model, bcGroup, bcCell as BcFlowCell, false);
                    open.OnShowCell += OnShowCell;
                    Utilities.SetControlCenter(parent, open);
                    if (DialogResult.OK == open.ShowDialog(parent))
                    {
                        if (bcGroup.Tag is TextLabel && (bcGroup.Tag as TextLabel) != null)
                        {
                            TextLabel txtLbl = bcGroup.Tag as TextLabel;
                            txtLbl.Position.X = bcGroup.Centroid.X;
                            txtLbl.Position.Y = bcGroup.Centroid.Y;
                            txtLbl.Text = bcGroup.Name;
                        }
                    }
                    return;
                }
            }

            foreach (BoundaryGroup bcGroup in model.BcGroupWR)
            {
                bcCell = bcGroup.FindBcCell(col, row);
                if (null != bcCell && bcCell as BcWRCell != null)
                {
                    // Withdrawal/return groups use frmBcWR. A level or flow group found earlier at
                    // this position takes precedence.
                    frmBcWR open = new frmBcWR(parent, model, bcGroup, bcCell as BcWRCell, false);
                    open.OnShowCell += OnShowCell;
                    Utilities.SetControlCenter(parent, open);
                    if (DialogResult.OK == open.ShowDialog(parent))
                    {
                        if (bcGroup.Tag is TextLabel && (bcGroup.Tag as TextLabel) != null)
                        {
                            TextLabel txtLbl = bcGroup.Tag as TextLabel;
                            txtLbl.Position.X = bcGroup.Centroid.X;
                            txtLbl.Position.Y = bcGroup.Centroid.Y;
                            txtLbl.Text = bcGroup.Name;
                        }
                    }
                    return;
                }
            }

            foreach (BoundaryGroup bcGroup in model.BcGroupStruct)
            {
                bcCell = bcGroup.FindBcCell(col, row);
                if (null != bcCell && bcCell as BcStructCell != null)
                {
                    // Structure groups use frmBcStructure, with the same label update on OK.
                    frmBcStructure open = new frmBcStructure(parent, model, bcGroup, bcCell as BcStructCell, false);
                    open.OnShowCell += OnShowCell;
                    Utilities.SetControlCenter(parent, open);
                    if (DialogResult.OK == open.ShowDialog(parent))
                    {
                        if (bcGroup.Tag is TextLabel && (bcGroup.Tag as TextLabel) != null)
                        {
                            TextLabel txtLbl = bcGroup.Tag as TextLabel;
                            txtLbl.Position.X = bcGroup.Centroid.X;
                            txtLbl.Position.Y = bcGroup.Centroid.Y;
                            txtLbl.Text = bcGroup.Name;
                        }
                    }

                    return;
                }
            }

            foreach (BoundaryGroup bcGroup in model.BcGroupJet)
            {
                bcCell = bcGroup.FindBcCell(col, row);
                if (null != bcCell && bcCell as BcJetPlumeCell != null)
                {
                    frmBcJetPlume open = new frmBcJetPlume(parent, model, bcGroup, bcCell as BcJetPlumeCell, false);
                    open.OnShowCell += OnShowCell;
                    Utilities.SetControlCenter(parent, open);
                    if (DialogResult.OK == open.ShowDialog(parent))
                    {
                        if (bcGroup.Tag is TextLabel && (bcGroup.Tag as TextLabel) != null)
                        {
                            TextLabel txtLbl = bcGroup.Tag as TextLabel;
                            // When Centroid is null the label keeps its old position, but its text
                            // is still set to the group name.
                            if (null != bcGroup.Centroid)
                            {
                                txtLbl.Position.X = bcGroup.Centroid.X;
                                txtLbl.Position.Y = bcGroup.Centroid.Y;
                            }
                            txtLbl.Text = bcGroup.Name;
                        }
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// Removes the boundary cell at the grid cell's position from the first group that holds
        /// one, searching level, flow, withdrawal/return, structure and jet/plume lists in that
        /// order. The three-argument overload does the removal, which becomes a deletion of the
        /// whole group when this was its last cell. A position with no boundary cell changes
        /// nothing.
        /// </summary>
        public static void DeleteBcCell(Model model, Cell cell)
        {
            int col = cell.Col;
            int row = cell.Row;
            BoundaryCell bcCell;
            foreach (BoundaryGroup bcGroup in model.BcGroupLevel)
            {
                bcCell = bcGroup.FindBcCell(col, row);
                if (null != bcCell as BcLevelCell)
                {
                    // Passing the grid cell along lets the overload find the group again by
                    // position if it has to delete the whole group.
                    DeleteBcCell(bcGroup, bcCell, cell);
                    return;
                }
            }
            foreach (BoundaryGroup bcGroup in model.BcGroupFlow)
            {
                bcCell = bcGroup.FindBcCell(col, row);
                if (null != bcCell as BcFlowCell)
                {

                    DeleteBcCell(bcGroup, bcCell, cell);
                    return;
                }
            }
            foreach (BoundaryGroup bcGroup in model.BcGroupWR)
            {
                bcCell = bcGroup.FindBcCell(col, row);
                if (null != bcCell as BcWRCell)
                {
                    DeleteBcCell(bcGroup, bcCell, cell);
                    return;
                }
            }
            foreach (BoundaryGroup bcGroup in model.BcGroupStruct)
            {
                bcCell = bcGroup.FindBcCell(col, row);
                if (null != bcCell as BcStructCell)
                {
                    DeleteBcCell(bcGroup, bcCell, cell);
                    return;
                }
            }

            foreach (BoundaryGroup bcGroup in model.BcGroupJet)
            {
                bcCell = bcGroup.FindBcCell(col, row);
                if (null != bcCell as BcJetPlumeCell)
                {
                    DeleteBcCell(bcGroup, bcCell, cell);
                    return;
                }
            }
        }

        /// <summary>
        /// Deletes the boundary cell under each Cell in the selection, ignoring any other kind of
        /// selected object, and then the one under cell. The final call for cell runs even when the
        /// selection is empty. Each call does its own lookup by position.
        /// </summary>
        public static void DeleteBcCell(Model model, Selection selection, Cell cell)
        {
            foreach (Object obj in selection.Objects)
            {
                if (obj is Cell)
                {
                    DeleteBcCell(model, obj as Cell);
                }
            }
            DeleteBcCell(model, cell);
        }

        /// <summary>
        /// Builds a text listing every group that has a boundary cell at the position, not only the
        /// first. Each match gives one line, prefixed by the list it came from and ending in
        /// Environment.NewLine. A cell in flow group F1 and jet group J1 yields "Old BC Flow: F1"
        /// and "Old BC in Jet Plume: J1" on two lines. No match returns an empty string.
        /// </summary>
        public static string ViewBcCell(Model model, Cell cell)
        {

            int col = cell.Col;
            int row = cell.Row;
            string str = string.Empty;
            TrackLogs.InsertCode(112006);
            foreach (BoundaryGroup bcGroup in model.BcGroupLevel)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcLevelCell)
                {
                    str += "Old BC Level: " + bcGroup.Name + Environment.NewLine;
                }
            }
            foreach (BoundaryGroup bcGroup in model.BcGroupFlow)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcFlowCell)
                {
                    str += "Old BC Flow: " + bcGroup.Name + Environment.NewLine;
                }
            }

            foreach (BoundaryGroup bcGroup in model.BcGroupWR)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcWRCell)
                {
                    str += "Old BC WR: " + bcGroup.Name + Environment.NewLine;
                }
            }

            foreach (BoundaryGroup bcGroup in model.BcGroupStruct)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcStructCell)
                {
                    str += "Old BC Struct: " + bcGroup.Name + Environment.NewLine;
                }
            }

            foreach (BoundaryGroup bcGroup in model.BcGroupJet)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcJetPlumeCell)
                {
                    str += "Old BC in Jet Plume: " + bcGroup.Name + Environment.NewLine;
                }
            }

            return str;
        }
        
        /// <summary>
        /// Adds one concentration series per enabled constituent, in the order salinity,
        /// temperature, dye, toxics, cohesive sediment, non-cohesive sediment. For each one, the
        /// group's first cell decides the source. A valid series id plots that series through an
        /// AddActiveTimeSeries overload; anything else plots a flat line from the group's own
        /// values through AddTimeSeries. dockType is moved from Left to Right after a constituent,
        /// so only the first series can dock left.
        /// </summary>
        private static void AddDefaultTimeSeries(Model model, EFDCChart chart, DockStyle dockType, BoundaryGroup group, int dateFlag, bool[] KC_Lvl, bool isTSS)
        {
            // Stays -1 unless a sediment branch runs. The sediment total at the end needs a
            // positive value here.
            int curIdx = -1;

            double minDate, maxDate;
            double days = 0;
            int cellid = 0;

            // Run length in days: NTC times TREF gives seconds, which are divided by
            // Constants.SecondsInDay. For example, NTC 240 with TREF 3600 gives 864000 seconds,
            // which is 10 days at 86400 seconds per day.
            days = model.Timing.NTC * model.Timing.TREF / Constants.SecondsInDay;
            if (days < 0.1)
            {
                minDate = model.Timing.TBEGIN;
                maxDate = model.Timing.TBEGIN + days;
            }
            else
            {
                minDate = Double.MaxValue;
                maxDate = Double.MinValue;
            }
            // The flat-line series below run from TBEGIN to TBEGIN + days, the values set here.
            minDate = model.Timing.TBEGIN;
            maxDate = model.Timing.TBEGIN + days;
            
            // Salinity is plotted only when it is switched on, its module exists and SSER holds at
            // least one series. Temperature and dye below only check that their list is not null.
            if (model.IsSalinityOn && null != model.SaltModule && model.SSER != null && model.SSER.Count > 0)
            {
                
                // ICSER holds 1-based series ids per constituent, with 0 meaning none, so an id is
                // usable when it lies in 1..NCSER. With ICSER[Salinity] = 3 and NCSER[Salinity] =
                // 5, cellid becomes 2 and SSER[2] is plotted. An id of 0 or 6 goes to the
                // flat-line branch instead.
                if (group.Cells[0].ICSER[(int)ConstituentType.Salinity] > 0 &&
                    group.Cells[0].ICSER[(int)ConstituentType.Salinity] <= model.NCSER[(int)ConstituentType.Salinity])
                {
                    if (group.Cells.Count > 0 && group.Cells[0].ICSER[(int)ConstituentType.Salinity] > 0)
                    {
                        cellid = group.Cells[0].ICSER[(int)ConstituentType.Salinity] - 1;
                    }
                    // A second guard checks against the list itself: an id past SSER.Count falls
                    // back to the first series instead of indexing out of range.
                    if (cellid < 0 || cellid >= model.SSER.Count)
                    {
                        cellid = 0;
                    }

                    EFDC.TransportDataSeries series = model.SSER[cellid];
                    // The 1 passed here selects the layer-thickness-weighted average in
                    // AddActiveTimeSeries. In the AddTimeSeries calls the number instead picks the
                    // constituent for AvgBCValue: 1 salinity, 2 temperature, 3 dye, 5 toxics, 6
                    // cohesive, 7 non-cohesive.
                    AddActiveTimeSeries(model, chart, dockType, "Salinity - active",
                             series, model.GetParameter(Parameters.Salinity), 1, KC_Lvl);
                }
                else
                {
                    // Flat line from the group's stored salinity. The final false keeps the series
                    // visible, because AddTimeSeries hides a series only when that flag is true.
                    AddTimeSeries(model, group, chart, dockType, "Salinity - active",
                                   model.GetParameter(Parameters.Salinity), 1, minDate, maxDate, false);
                }
                // Only Left is moved. A Right dock stays Right, so the later constituents share
                // the right axis.
                if (dockType == DockStyle.Left)
                {
                    dockType = DockStyle.Right;
                }
            }

            //Temperature
            if (model.IsTemperatureOn && null != model.TempModule && model.TSER != null)
            {
                if (group.Cells[0].ICSER[(int)ConstituentType.Temperature] > 0 &&
                    group.Cells[0].ICSER[(int)ConstituentType.Temperature] <= model.NCSER[(int)ConstituentType.Temperature])
                {
                    if (group.Cells.Count > 0 && group.Cells[0].ICSER[(int)ConstituentType.Temperature] > 0)
                    {
                        cellid = group.Cells[0].ICSER[(int)ConstituentType.Temperature] - 1;
                    }
                    if (cellid < 0 || cellid >= model.TSER.Count)
                    {
                        cellid = 0;
                    }

                    EFDC.TransportDataSeries series = model.TSER[cellid];

                    // Temperature uses the transport-series overload, so, like salinity, it is
                    // averaged over the layers flagged in KC_Lvl.
                    AddActiveTimeSeries(model, chart, dockType, "Temperature - active",
                                series, model.GetParameter(Parameters.Temperature), 1, KC_Lvl);
                }
                else
                {
                    AddTimeSeries(model, group, chart, dockType, "Temperature - active",
                     model.GetParameter(Parameters.Temperature), 2, minDate, maxDate, false);
                }
                if (dockType == DockStyle.Left)
                {
                    dockType = DockStyle.Right;
                }
            }

            
            //Dye
            if (model.IsDyeOn && null != model.DyeModule && model.DSER != null)
            {
                if (group.Cells[0].ICSER[(int)ConstituentType.Dye] > 0 &&
                    group.Cells[0].ICSER[(int)ConstituentType.Dye] <= model.NCSER[(int)ConstituentType.Dye])
                {
                    if (group.Cells.Count > 0 && group.Cells[0].ICSER[(int)ConstituentType.Dye] > 0)
                    {
                        cellid = group.Cells[0].ICSER[(int)ConstituentType.Dye] - 1;
                    }
                    if (cellid < 0 || cellid >= model.DSER.Count)
                    {
                        cellid = 0;
                    }

                    EFDC.ConcentrationDataSeries series = model.DSER[cellid];

                    // Dye uses the concentration overload, which adds NDYE series, one per class,
                    // each titled with its 1-based class number.
                    AddActiveTimeSeries(model, group, chart, dockType, "Dye - active",
                              model.GetParameter(Parameters.Dye), model.NDYE, series, false, 1, KC_Lvl);
                }
                else
                {
                    AddTimeSeries(model, group, chart, dockType, "Dye - active",
                                   model.GetParameter(Parameters.Dye), 3, minDate, maxDate, false);

                }

                if (dockType == DockStyle.Left)
                {
                    dockType = DockStyle.Right;
                }

            }

            //Toxics
            if (model.IsToxicsOn)
            {
                if (group.Cells[0].ICSER[(int)ConstituentType.Toxic] > 0 &&
                     group.Cells[0].ICSER[(int)ConstituentType.Toxic] <= model.NCSER[(int)ConstituentType.Toxic])
                {
                    if (group.Cells.Count > 0 && group.Cells[0].ICSER[(int)ConstituentType.Toxic] > 0)
                    {
                        cellid = group.Cells[0].ICSER[(int)ConstituentType.Toxic] - 1;
                    }
                    if (cellid < 0 || cellid >= model.TXSER.Count)
                    {
                        cellid = 0;
                    }

                    EFDC.ConcentrationDataSeries series = model.TXSER[cellid];
                    // NTOX series are added, one per toxic class, using the same layer average.
                    AddActiveTimeSeries(model, group, chart, dockType, "Toxic - active",
                                model.GetParameter(Parameters.Toxics), model.NTOX, series, false, 1, KC_Lvl);
                }
                else
                {
                    AddTimeSeries(model, group, chart, dockType, "Toxic - active",
                                   model.GetParameter(Parameters.Toxics), 5, minDate, maxDate, false);
                }
                if (dockType == DockStyle.Left)
                {
                    dockType = DockStyle.Right;
                }
            }

            //Sediment
            if (model.IsSedimentOn&& model.SDSER.Count > 0)
            {
                // Series.Count is taken before any sediment series is added, so it is the chart
                // index of the first cohesive series.
                curIdx = chart.Series.Count;
                if (group.Cells[0].ICSER[(int)ConstituentType.Cohesive] > 0 &&
                    group.Cells[0].ICSER[(int)ConstituentType.Cohesive] <= model.NCSER[(int)ConstituentType.Cohesive])
                {
                    if (group.Cells.Count > 0 && group.Cells[0].ICSER[(int)ConstituentType.Cohesive] > 0)
                    {
                        cellid = group.Cells[0].ICSER[(int)ConstituentType.Cohesive] - 1;
                    }
                    if (cellid < 0 || cellid >= model.SDSER.Count)
                    {
                        cellid = 0;
                    }

                    EFDC.ConcentrationDataSeries series = model.SDSER[cellid];
                    // isTSS is passed as the hide flag. When a total is requested, the per-class
                    // sediment lines are added hidden and only the total stays visible.
                    AddActiveTimeSeries(model, group, chart, dockType, "Sediment - active",
                                model.GetParameter(Parameters.SED), model.NSED, series, isTSS, 1, KC_Lvl);
                }
                else
                {
                    AddTimeSeries(model, group, chart, dockType, "Sediment - active",
                                   model.GetParameter(Parameters.SED), 6, minDate, maxDate, isTSS);
                }
                if (dockType == DockStyle.Left)
                {
                    dockType = DockStyle.Right;
                }
            }

            //Noncohesive Sediment
            if (model.IsNoncohesiveOn)
            {
                // When cohesive sediment is off, the first non-cohesive series marks the start of
                // the summed range instead.
                if (curIdx == -1)
                    curIdx = chart.Series.Count;

                if (group.Cells[0].ICSER[(int)ConstituentType.NonCohesive] > 0 &&
                    group.Cells[0].ICSER[(int)ConstituentType.NonCohesive] <= model.NCSER[(int)ConstituentType.NonCohesive])
                {
                    if (group.Cells.Count > 0 && group.Cells[0].ICSER[(int)ConstituentType.NonCohesive] > 0)
                    {
                        cellid = group.Cells[0].ICSER[(int)ConstituentType.NonCohesive] - 1;
                    }
                    if (cellid < 0 || cellid >= model.SNSER.Count)
                    {
                        cellid = 0;
                    }

                    EFDC.ConcentrationDataSeries series = model.SNSER[cellid];
                    AddActiveTimeSeries(model, group, chart, dockType, "Noncohesive - active",
                                model.GetParameter(Parameters.SND), model.NSND, series, isTSS, 1, KC_Lvl);
                }
                else
                {
                    AddTimeSeries(model, group, chart, dockType, "Noncohesive - active",
                                   model.GetParameter(Parameters.SND), 7, minDate, maxDate, isTSS);
                }
                if (dockType == DockStyle.Left)
                {
                    dockType = DockStyle.Right;
                }
            }

            // curIdx > 0 needs at least one series on the chart before the sediment ones, such as
            // the line the calling builder adds first. The total then sums every series from
            // curIdx to the end of the chart.
            if (isTSS && curIdx > 0)
            {
                AddTotalSediment(model, chart, Constants.TotalSediment, curIdx, minDate, maxDate);
            }
        }
        /// <summary>
        /// Adds a two-point horizontal line at AvgBCValue for groups whose type is Flow or whose
        /// enum value lies strictly between Struct and WR. Any other type gets a titled series with
        /// no points. Both points carry the same value, at minDate and maxDate. The visible
        /// argument works inverted: true hides the series.
        /// </summary>
        private static void AddTimeSeries(Model model, BoundaryGroup group, EFDCChart chart, DockStyle dockType, string title, 
                                          EFDC.Parameter.Parameter parameter, int col, double minDate, double maxDate, bool visible)
        {
            EFDCSeries curSeries = new EFDCSeries(chart);
            curSeries.YDockType = dockType;
            // The time axis is given a day unit in both slots of its unit array.
            curSeries.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            curSeries.YAxis = new ChartAxis(chart, dockType, true, parameter.Name,
           parameter.Units);
            curSeries.YQuantity = parameter;

            if ((group.Type > BoundaryType.Struct && group.Type < BoundaryType.WR) ||
                (group.Type == BoundaryType.Flow))
            {
                double value = AvgBCValue(model, group, col);
                curSeries.Add(minDate, value);
                curSeries.Add(maxDate, value);
            }
            curSeries.Title = title;
            curSeries.Visible = !visible;
            chart.Add(curSeries);
        }

        /// <summary>
        /// Turns a layered transport series into one chart series. With col 1, each time step
        /// becomes the thickness-weighted mean over layers k that are flagged in KC_Lvl and whose
        /// value is not -999: the sum of value times DZC[k], divided by the sum of those DZC[k].
        /// Two active layers with DZC 0.4 and 0.6 and values 10 and 20 give (4 + 12) / 1.0 = 16. If
        /// the second value were -999, the result would be 4 / 0.4 = 10.
        /// </summary>
        private static void AddActiveTimeSeries(Model model, EFDCChart chart, DockStyle dockType, string title, EFDC.TransportDataSeries series, EFDC.Parameter.Parameter parameter, 
            int col, bool[] KC_Lvl)
        {
            EFDCSeries curSeries = new EFDCSeries(chart);
            curSeries.YDockType = dockType;
            curSeries.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            curSeries.YAxis = new ChartAxis(chart, dockType, true, parameter != null ? parameter.Name : title,
            parameter.Units);
            curSeries.YQuantity = parameter;
            double value = 0.0;

            double totalLvl;
            int count;
            // Layers run from 0 to KC - 1, so KC_Lvl and DZC must hold at least KC entries and
            // series.Values at least KC columns.
            int kc =model.Grid.KC;
            for (int i = 0; i < series.Times.Length; i++)
            {
                if (col != 0)
                {
                    if (col == 1)
                    {
                        value = 0.0;
                        totalLvl = 0.0;
                        count =0;
                        for (int k = 0; k < kc; k++)
                        {
                            if ((double)series.Values[i, k] != -999f && KC_Lvl[k])
                            {
                                value += ((double)series.Values[i, k] * model.Grid.DZC[k]);
                                count++;
                                totalLvl += model.Grid.DZC[k];
                            }
                        }
                        // When no layer qualifies, totalLvl stays 0, the division is skipped and
                        // the point is plotted as 0.
                        if(totalLvl > 0)
                            value /= totalLvl;
                    }
                    else
                    {
                        value = 0.0;
                        totalLvl = 0.0;
                        count = 0;
                        for (int k = 0; k < kc; k++)
                        {
                            if ((double)series.Values[i, k] != -999f && KC_Lvl[k])
                            {
                                if (count < 1)
                                    value = curSeries.InvalidFlag;
                            }
                        }
                    }
                }
                
                // One point is added per stored time, so the chart series has series.Times.Length
                // points.
                curSeries.Add(series.Times[i], value);
            }
            // The title reads ActiveBC, then the constituent label in brackets, then the series
            // name.
            curSeries.Title = String.Format(Constants.ActiveBC + " [{0}] {1}", title, series.Name);
            chart.Add(curSeries);
        }

        /// <summary>
        /// Sums the sediment series that start at chart index count into one right-axis total. For
        /// every point index i of the chart's last series, the Y values at i of series count
        /// through the last are added, and those series are hidden. A total point is added at the X
        /// of series count when that X lies within minDate..maxDate. With two sediment series
        /// holding 2 and 3 at a point inside the window, the total point is 5. Each summed series
        /// is indexed with the last series' point count, so all of them are expected to share that
        /// length.
        /// </summary>
        private static void AddTotalSediment(Model model, EFDCChart chart, string label, int count, double minDate, double maxDate)
        {
            EFDCSeries curSeries = new EFDCSeries(chart);
            curSeries.YDockType = DockStyle.Right;

            EFDC.Parameter.Parameter parameter = model.GetParameter(Parameters.TSS);
            curSeries.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            curSeries.YAxis = new ChartAxis(chart, DockStyle.Right, true, parameter != null ?
            parameter.Name : label, parameter.Units);
            curSeries.YQuantity = parameter;
           
            double total = 0.0;
            for (int i = 0; i < chart.Series[chart.Series.Count - 1].Points.Count; i++)
            {
                if (chart.Series[count].Points[i].X >= minDate &&
                    chart.Series[count].Points[i].X <= maxDate)
                {
                    total = 0.0;
                    for (int t = count; t < chart.Series.Count; t++)
                    {
                        total += chart.Series[t].Points[i].Y;
                        chart.Series[t].Visible = false;
                    }
                    // X and the total are cast to float before adding, so the total points carry
                    // single precision.
                    curSeries.Add((float)chart.Series[count].Points[i].X, (float)total);
                }
            }

            curSeries.Title = label;
            chart.Add(curSeries);
            TrackLogs.InsertCode(112007);
        }

        /// <summary>
        /// Add the layer averaged active series of each class of the concentration data series
        /// </summary>
        /// <param name="model">EFDC Model instance</param>
        /// <param name="group">Boundary Condition Group</param>
        /// <param name="chart">EFDC Chart</param>
        /// <param name="dockType">Chart Dock style</param>
        /// <param name="title">Title for the Time Series</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="count">number of classes</param>
        /// <param name="concentration">The concentration data series</param>
        /// <param name="visible">whether the series are hidden</param>
        /// <param name="col">Column</param>
        /// <param name="KC_Lvl">active layers</param>
        private static void AddActiveTimeSeries(Model model, BoundaryGroup group, EFDCChart chart, DockStyle dockType, string title, EFDC.Parameter.Parameter parameter,
            int count, EFDC.ConcentrationDataSeries concentration, bool visible, int col, bool[] KC_Lvl)
        {
            
            // Same averaging as the transport overload, repeated for each class n in 0..count-1.
            // Values is indexed [class, time, layer], and count chart series are produced. With
            // count 0 nothing is added.
            double value = 0.0;
            double totalLvl;
            int kc = model.Grid.KC;
            int cnt;
            for (int n = 0; n < count; n++)
            {
                // Each class gets a fresh series and axis pair. The y-axis is titled from
                // parameter, or from title when parameter is null.
                EFDCSeries curSeries = new EFDCSeries(chart);
                curSeries.YDockType = dockType;
                curSeries.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                curSeries.YAxis = new ChartAxis(chart, dockType, true, parameter != null ? parameter.Name : title,
               parameter.Units);
                curSeries.YQuantity = parameter;

                for (int i = 0; i < concentration.Times.Length; i++)
                {
                    if (col == 1)
                    {
                        value = 0.0;
                        totalLvl = 0.0;
                        cnt = 0;
                        for (int k = 0; k < kc; k++)
                        {
                            if (concentration.Values[n, i, k] != -999f && KC_Lvl[k])
                            {
                                value += (concentration.Values[n, i, k] * model.Grid.DZC[k]);
                                cnt++;
                                totalLvl += model.Grid.DZC[k];
                            }
                        }
                        if (totalLvl > 0)
                            value /= totalLvl;
                    }
                    else
                    {
                        value = 0.0;
                        totalLvl = 0.0;
                        cnt = 0;
                        for (int k = 0; k < kc; k++)
                        {
                            if (concentration.Values[n, i, k] != -999f && KC_Lvl[k])
                            {
                                if (cnt < 1)
                                    value = curSeries.InvalidFlag;
                            }
                        }
                    }
                    // Times are cast to float here, while the transport overload adds them as
                    // stored.
                    curSeries.Add((float)concentration.Times[i], value);
                }
                // With title "Dye - active", class index 1 and series name S, the title reads
                // ActiveBC followed by " [Dye - active][2] S".
                curSeries.Title = String.Format(Constants.ActiveBC + " [{0}][{1}] {2}", title, (n + 1), concentration.Name);
                curSeries.Visible = !visible;
                chart.Add(curSeries);
            }
        }

        /// <summary>
        /// Returns one representative value of a constituent for a group, chosen by idx: 1
        /// salinity, 2 temperature, 3 dye, 4 shellfish, 5 toxics, 6 cohesive, 7 non-cohesive. It is
        /// 0 when the constituent is off, its array is null, idx is not one of these, the group is
        /// a structure, or the type falls outside the cases below.
        /// </summary>
        private static double AvgBCValue(Model model, BoundaryGroup grp, int idx)
        {
            double value = 0.0;
           
            // For types strictly between Struct and WR, entries [0] and [1] of each constituent
            // are averaged. For multi-class constituents the per-class means are averaged again
            // across classes.
            if (grp.Type > BoundaryType.Struct && grp.Type < BoundaryType.WR)
            {
                if (idx == 1 && model.IsSalinityOn && grp.SAL != null)
                {
                    value = (grp.SAL[0] + grp.SAL[1]) / 2.0f;
                }
                else if (idx == 2 && model.IsTemperatureOn && grp.TEM != null)
                {
                    value = (grp.TEM[0] + grp.TEM[1]) / 2.0f;
                }
                else if (idx == 3 && model.IsDyeOn && grp.DYE != null)
                {
                    // Example with NDYE 2: DYE[0,*] = {2, 4} and DYE[1,*] = {6, 8} give class
                    // means 4 and 6. These sum to 10, and dividing by 2 gives 5. With NDYE 0 the
                    // loop adds nothing and 0.0 / 0 yields NaN.
                    for (int i = 0; i < model.NDYE; i++)
                    {
                        value += (grp.DYE[0, i] + grp.DYE[1, i]) / 2.0f;
                    }
                    value /= model.NDYE;
                }
                else if (idx == 4 && model.IsShellfishOn && grp.SFL != null)
                {
                    value = (grp.SFL[0] + grp.SFL[1]) / 2.0f;
                }
                else if (idx == 5 && grp.TOX != null)
                {
                    // Toxics and both sediment kinds are not gated by a module switch here; only
                    // the null check on the array applies.
                    for (int i = 0; i < model.NTOX; i++)
                    {
                        value += (grp.TOX[0, i] + grp.TOX[1, i]) / 2.0f;
                    }
                    value /= model.NTOX;
                }
                else if (idx == 6 && grp.SED != null)
                {
                    for (int i = 0; i < model.NSED; i++)
                    {
                        value += (grp.SED[0, i] + grp.SED[1, i]) / 2.0f;
                    }
                    value /= model.NSED;
                }
                else if (idx == 7 && grp.SND != null)
                {
                    for (int i = 0; i < model.NSND; i++)
                    {
                        value += (grp.SND[0, i] + grp.SND[1, i]) / 2.0f;
                    }
                    value /= model.NSND;
                }
            }
            else if (grp.Type == BoundaryType.Struct)
            {
                value = 0.0;
            }
            else if (grp.Type == BoundaryType.Flow)
            {
                if (idx == 1 && model.IsSalinityOn)
                {
                    if (grp.SAL != null)
                    {
                        value = grp.SAL[0];
                    }
                }
                else if (idx == 2 && model.IsTemperatureOn)
                {
                    if (grp.TEM != null)
                    {
                        value = grp.TEM[0];
                    }
                }
                else if (idx == 3 && model.IsDyeOn)
                {
                    if (grp.DYE != null)
                    {
                        for (int i = 0; i < model.NDYE; i++)
                        {
                            value += grp.DYE[0, i];
                        }
                        value /= model.NDYE;
                    }

                }
                else if (idx == 4 && model.IsShellfishOn)
                {
                    if (grp.SFL != null)
                    {
                        value = grp.SFL[0];
                    }
                }
                else if (idx == 5)
                {
                    if (grp.TOX != null)
                    {
                        for (int i = 0; i < model.NTOX; i++)
                        {
                            value += grp.TOX[0, i];
                        }
                        value /= model.NTOX;
                    }
                }
                else if (idx == 6)
                {
                    if (grp.SED != null)
                    {
                        for (int i = 0; i < model.NSED; i++)
                        {
                            value += grp.SED[0, i];
                        }
                        value /= model.NSED;
                    }
                }
                else if (idx == 7)
                {
                    if (grp.SND != null)
                    {
                        for (int i = 0; i < model.NSND; i++)
                        {
                            value += grp.SND[0, i];
                        }
                        value /= model.NSND;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Builds the flow chart for a flow group, then adds concentration series when any flow is
        /// positive. The cells' 1-based flow-series references (IQSERQ) decide the method. When at
        /// most one referenced series varies in time, the constant per-cell flows QSSE are added to
        /// the layered rows of the series used by the cell with the most rows. Otherwise the total
        /// is evaluated by BoundaryLayer.GetBC_Flow on a merged time axis. KC_Lvl collects the
        /// layers that carry flow, which AddDefaultTimeSeries later averages over.
        /// </summary>
        private static void BoundaryFlowCondition(Model m, EFDCChart chart, BoundaryGroup grp, bool isTSS)
        {
            double minDate, maxDate;
            double days = 0;

            bool bFoundSeries = false;
            float sum = 0f;
            // One flag per vertical layer. A layer's flag becomes true once the flow code finds
            // that layer in use.
            bool[] KC_Lvl = new bool[m.Grid.KC];
            double[][] q0 = null;
            
            float sumMax = 0f, sumMin = 0f;

            // For runs shorter than 0.1 day the date window is fixed to the run. For longer runs,
            // minDate and maxDate start at the extremes, so the first referenced series sets them
            // and later ones widen them.
            days = m.Timing.NTC * m.Timing.TREF / Constants.SecondsInDay;
            if (days < 0.1)
            {
                minDate = m.Timing.TBEGIN;
                maxDate = m.Timing.TBEGIN + days;
            }
            else
            {
                minDate = Double.MaxValue;
                maxDate = Double.MinValue;
            }
                      
            EFDC.FlowDataSeries series = null;

            // PrimaryId is 1-based. A value of 0 or less leaves series null, and the title then
            // falls back to the group name.
            if (grp.PrimaryId > 0)
            {
                series = m.QSER[grp.PrimaryId - 1];
            }

            string seriesName = series == null ? grp.Name : series.Name;

            EFDCSeries curSeries = new EFDCSeries(chart);
            curSeries.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            string descTxt = Utilities.GetDescription(Parameters.VelFlow);
            EFDC.Parameter.Parameter param = m.GetParameter(Parameters.VelFlow);
            // Without a velocity/flow parameter, the axis uses cubic metres and cubic feet per
            // second.
            Units[] unit = param != null ? param.Units : new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
            curSeries.YAxis = new ChartAxis(chart, DockStyle.Left, true, descTxt, 
                unit);
            curSeries.YQuantity = m.GetParameter(Parameters.VelFlow);

            curSeries.Title = String.Format(Constants.BOUNDARY_FLOW + " [{0}]", seriesName);

            EFDC.Cell curCell;
            int nRowCnt = 0;
            int prevQSERID = -1;
            int nTag = -1;
            int curRowCnt = 0;
            int iMaxRowIdx = 0;
            int rIdx = 0;
            
            // Scanning pass over the cells. nRowCnt counts changes of series between consecutive
            // cells, counting only series with at least two rows; cells using series A, A, B, A
            // add 1, 0, 1, 1 for a total of 3. iMaxRowIdx remembers the first cell whose series
            // has the most rows. Each referenced series widens the date window by its first and
            // last times.
            foreach (BcFlowCell bcFlow in grp.Cells)
            {
                // nTag is the 0-based index into QSER. A cell with no series gives -1.
                nTag = bcFlow.IQSERQ - 1;
                if (nTag >= 0 && nTag <= m.NQSER)
                {
                    if (m.QSER[nTag].RowCnt >= 2)
                        nRowCnt += (nTag == prevQSERID ? 0 : 1);
                    if (curRowCnt < m.QSER[nTag].RowCnt)
                    {
                        curRowCnt = m.QSER[nTag].RowCnt;
                        iMaxRowIdx = rIdx;
                    }
                    prevQSERID = nTag;
                    
                    minDate = Math.Min(minDate, m.QSER[nTag].Times[0]);
                    maxDate = Math.Max(maxDate, m.QSER[nTag].Times[m.QSER[nTag].Times.Length - 1]);
                    // While no time-varying series has been counted, a positive constant flow QSSE
                    // on the cell sets nRowCnt to 1, which selects the single-series branch.
                    if (nRowCnt == 0)
                    {
                        nRowCnt = bcFlow.QSSE > 0f ? 1 : 0;
                    }
                }
                rIdx++;
            }
            // With neither a series nor a constant flow, the single-series branch is still used,
            // and it then plots a flat line at sum.
            if (nRowCnt == 0)
            {
                nRowCnt = 1;
            }

            if (nRowCnt == 1)
            {
                // sum totals the constant flows of all cells. Every layer from the cell's KL - 1
                // (under IsEFDC_GVC, else from 0) up to KC - 1 is marked as carrying flow.
                foreach (BcFlowCell bcFlow in grp.Cells)
                {
                    sum += bcFlow.QSSE;
                    bFoundSeries = (sum > 0f);
                    curCell = m.Grid.Cell(bcFlow.IQS, bcFlow.JQS);
                    for (int n = (m.IsEFDC_GVC) ? curCell.KL - 1 : 0; n < m.Grid.KC; n++)
                    {
                        KC_Lvl[n] = true;
                    }
                }
                // The cell with the longest series supplies the time axis. A negative id means
                // that cell has no series.
                nTag = (grp.Cells[iMaxRowIdx] as BcFlowCell).IQSERQ - 1;
                if (nTag < 0)
                {
                    // Flat line across the whole run, from TBEGIN to TEND, at the summed constant
                    // flow.
                    minDate = m.Timing.TBEGIN;
                    maxDate = m.Timing.TEND;
                    curSeries.Add(minDate, sum);
                    curSeries.Add(maxDate, sum);
                }
                else
                {
                    rIdx = 0;

                    for (; rIdx < m.QSER[nTag].Times.Length; rIdx++)
                    {
                        // Short runs keep only rows inside the run window. Runs of 0.1 day or more
                        // keep every row of the series.
                        if ((days < 0.1 && (m.QSER[nTag].Times[rIdx] >= minDate &&
                            m.QSER[nTag].Times[rIdx] <= maxDate)) || days >= 0.1)
                        {
                            sumMin = sum;

                            if (grp.Type == BoundaryType.Flow)
                            {
                                // For each cell and for each layer from its first active layer,
                                // the row adds the cell's RQSMUL times that series' row value
                                // times the cell's QSFACTOR to the constant sum. Example: sum 0,
                                // two cells with RQSMUL 1 and QSFACTOR 0.5, and a single layer
                                // value 4 give 0 + 2 + 2 = 4. A layer with positive scaled flow is
                                // also marked in KC_Lvl.
                                foreach (BcFlowCell bcFlow in grp.Cells)
                                {
                                    curCell = m.Grid.Cell(bcFlow.IQS, bcFlow.JQS);
                                    int st = (m.IsEFDC_GVC) ? curCell.KL - 1 : 0;
                                    // sumMax is reused here to hold the cell's RQSMUL multiplier.
                                    sumMax = (float)BoundaryLayer.RQSMUL(grp, curCell);
   
                                    for (int n = st; n < m.Grid.KC; n++)
                                    {
                                        sumMin += (float)(sumMax * m.QSER[nTag].Values[rIdx, n] * bcFlow.QSFACTOR);
                                        if (!KC_Lvl[n] && m.QSER[nTag].Values[rIdx, n] * bcFlow.QSFACTOR > 0f)
                                        {
                                            KC_Lvl[n] = true;
                                        }
                                    }
                                }
                            }
                            else if (grp.Type == BoundaryType.JetPlume)
                            {
                                foreach (BcJetPlumeCell bcFlow in grp.Cells)
                                {
                                    curCell = m.Grid.Cell(bcFlow.IQJP, bcFlow.JQJP);
                                    int st = (m.IsEFDC_GVC) ? curCell.KL - 1 : 0;
                                    for (int n = st; n < m.Grid.KC; n++)
                                    {
                                        sumMin += m.QSER[nTag].Values[rIdx, n];
                                        if (!KC_Lvl[n] && m.QSER[nTag].Values[rIdx, n] > 0f)
                                        {
                                            KC_Lvl[n] = true;
                                        }
                                    }
                                }
                            }
                            else if (grp.Type == BoundaryType.WR)
                            {
                                foreach (BcWRCell bcFlow in grp.Cells)
                                {
                                    curCell = m.Grid.Cell(bcFlow.IWRU, bcFlow.JWRU);
                                    int st = (m.IsEFDC_GVC) ? curCell.KL - 1 : 0;
                                    for (int n = st; n < m.Grid.KC; n++)
                                    {
                                        sumMin += m.QSER[nTag].Values[rIdx, n];
                                        if (!KC_Lvl[n] && m.QSER[nTag].Values[rIdx, n] > 0f)
                                        {
                                            KC_Lvl[n] = true;
                                        }
                                    }
                                }
                            }
                            // Any positive total enables the concentration series that are added
                            // after the flow line.
                            if (sumMin > 0f)
                            {
                                bFoundSeries = true;
                            }
                            curSeries.Add(m.QSER[nTag].Times[rIdx], (double)sumMin);
                        }
                    }
                }
                chart.Add(curSeries);
            }
            else
            {
                // With several time-varying series, a merged, increasing time axis is built first.
                // Each pass asks every cell's series for its first time at or after epsilon (the
                // last axis time plus 1e-7) and appends the smallest. With two cells on series
                // with times {0, 1, 2} and {0, 0.5, 2} and minDate 0, the axis becomes 0, 0.5, 1,
                // 2. The loop stops once epsilon passes maxDate 2.
                double epsilon = minDate + 1e-07;
                // epsilon2 starts below minDate, so the first pass cannot be mistaken for a pass
                // that found nothing new.
                double epsilon2 = minDate - .00001;
                double nextTime = 0;
                int nCnt = 0;
                List<double> times = new List<double>();
                times.Add(minDate);
                do
                {
                    rIdx = 0;

                    foreach (BoundaryCell cell in grp.Cells)
                    {
                        nTag = (cell as BcFlowCell).IQSERQ - 1;
                        // A series is skipped again when the previous cell used it.
                        if (nTag >= 0 && nTag <= m.NQSER && nTag != prevQSERID)
                        {
                            prevQSERID = nTag;
                            for (int j = 0; j < m.QSER[nTag].Times.Length; j++)
                            {
                                if (m.QSER[nTag].Times[j] >= epsilon)
                                {
                                    if (rIdx == 0)
                                    {
                                        nextTime = m.QSER[nTag].Times[j];
                                    }
                                    else
                                    {
                                        if (nextTime > m.QSER[nTag].Times[j])
                                        {
                                            nextTime = m.QSER[nTag].Times[j];
                                        }
                                    }
                                    rIdx++;
                                    break;
                                }
                            }
                        }
                    }
                    // A pass that finds no later time appends the previous value again. epsilon
                    // then equals epsilon2 and the loop breaks before nCnt is raised. That
                    // duplicate therefore stays outside the 0..nCnt range plotted below.
                    times.Add(nextTime);
                    epsilon = times[nCnt + 1] + 1e-07;
                    if (epsilon == epsilon2)
                    {
                        break;
                    }
                    else
                    {
                        nCnt++;
                    }
                    epsilon2 = epsilon;
                } while (epsilon < maxDate);
                rIdx = 0;
                // Plots nCnt + 1 points, each the group's total flow at that time as returned by
                // GetBC_Flow.
                for (; rIdx <= nCnt; rIdx++)
                {
                    sumMin = (float)BoundaryLayer.GetBC_Flow(m, grp, times[rIdx], out q0);
                    if (sumMin > 0f)
                    {
                        bFoundSeries = true;
                    }
                    curSeries.Add((float)times[rIdx], (double)sumMin);
                }
                chart.Add(curSeries);
                // With merged series, every layer is treated as carrying flow for the
                // concentration averages.
                for (int j = 0; j < m.Grid.KC; j++)
                {
                    KC_Lvl[j] = true;
                }
            }
            chart.LeftAxis.Title.Text = Constants.FLOW;
            // Concentration series are added only when some flow is positive. The flow line has
            // just been added, so Series.Count is positive and the right-axis path is taken.
            if (bFoundSeries)
            {
                if (chart.Series.Count > 0)
                {
                    chart.RightAxis = new ChartAxis(chart, DockStyle.Right, true, Constants.CONCENTRATION, null);
                    AddDefaultTimeSeries(m, chart, System.Windows.Forms.DockStyle.Right, grp, 1, KC_Lvl, isTSS);
                    chart.RightAxis.Title.Text = Constants.CONCENTRATION;
                    chart.RightAxis.UpdateTicks();
                }
                else
                {
                    chart.LeftAxis = new ChartAxis(chart, DockStyle.Left, true, Constants.CONCENTRATION, null);
                    AddDefaultTimeSeries(m, chart, DockStyle.Left, grp, 1, KC_Lvl, isTSS);
                    chart.LeftAxis.Title.Text = Constants.FLOW;
                    chart.LeftAxis.UpdateTicks();
                }
            }
            // The x axis is fixed to TBEGIN..TBEGIN + days, whatever range the series cover.
            chart.BottomAxis.Title.Text = Constants.JULIAN_DATE;
            chart.BottomAxis.AutoScale = false;
            chart.BottomAxis.MinVal = m.Timing.TBEGIN;
            chart.BottomAxis.MaxVal = m.Timing.TBEGIN + days;
            chart.BottomAxis.UpdateTicks();
        }
       
        /// <summary>
        /// Same structure as the flow chart, for withdrawal/return groups: it uses QWRSR, each
        /// cell's NQW_RQ reference and its constant QWRE. It adds no concentration series. Instead,
        /// when some flow is positive, each extra column of the longest series becomes its own
        /// right-axis series.
        /// </summary>
        private static void BoundaryWithdrawReturn(Model m, EFDCChart chart, BoundaryGroup grp)
        {
            double minDate, maxDate;
            double days = 0;
            double defValue = 0;

            bool bFoundSeries = false;
         
            float sum = 0f;
            double[][] q0 = null;
            float sumMin = 0f;
            bool[] KC_Lvl = new bool[m.Grid.KC];

            days = m.Timing.NTC * m.Timing.TREF / Constants.SecondsInDay;
            if (days < 0.1)
            {
                minDate = m.Timing.TBEGIN;
                maxDate = m.Timing.TBEGIN + days;
            }
            else
            {
                minDate = Double.MaxValue;
                maxDate = Double.MinValue;
            }

            EFDC.WithdrawlReturnDataSeries series = null;

            if (grp.PrimaryId > 0)
            {
                series = m.QWRSR[grp.PrimaryId - 1];
            }

            string seriesName = series == null ? grp.Name : series.Name;

            EFDCSeries curSeries = new EFDCSeries(chart);
            curSeries.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            string descTxt = Utilities.GetDescription(Parameters.VelFlow);
            EFDC.Parameter.Parameter param = m.GetParameter(Parameters.VelFlow);
            Units[] unit = param != null ? param.Units : new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
            curSeries.YAxis = new ChartAxis(chart, DockStyle.Left, true, descTxt,
                unit);
            curSeries.YQuantity = m.GetParameter(Parameters.VelFlow);
            curSeries.Title = String.Format(Constants.BOUNDARY_WITHDRAW + " [{0}]", seriesName);
            EFDC.Cell curCell;
            int nRowCnt = 0;
            int prevQSERID = -1;
            int nTag = -1;
            int curRowCnt = 0;
            int iMaxRowIdx = 0;
            int rIdx = 0;
            foreach (BcWRCell bcFlow in grp.Cells)
            {
                nTag = bcFlow.NQW_RQ - 1;
                if (nTag >= 0 && nTag <= m.NQWRSR)
                {
                    if (m.QWRSR[nTag].RowCnt >= 2)
                        nRowCnt += (nTag == prevQSERID ? 0 : 1);
                    if (curRowCnt < m.QWRSR[nTag].RowCnt)
                    {
                        curRowCnt = m.QWRSR[nTag].RowCnt;
                        iMaxRowIdx = rIdx;
                    }
                    prevQSERID = nTag;
                    minDate = Math.Min(minDate, m.QWRSR[nTag].Times[0]);
                    maxDate = Math.Max(maxDate, m.QWRSR[nTag].Times[m.QWRSR[nTag].Times.Length - 1]);
                    if (nRowCnt == 0)
                    {
                        nRowCnt = bcFlow.QWRE > 0f ? 1 : 0;
                    }
                }
                rIdx++;
            }
            if (nRowCnt == 0)
            {
                nRowCnt = 1;
            }
            if (nRowCnt == 1)
            {
                foreach (BcWRCell bcFlow in grp.Cells)
                {
                    sum += bcFlow.QWRE;
                    bFoundSeries = (sum > 0f);
                    curCell = m.Grid.Cell(bcFlow.IWRU, bcFlow.JWRU);
                    for (int n = (m.IsEFDC_GVC) ? curCell.KL - 1 : 0; n < m.Grid.KC; n++)
                    {
                        KC_Lvl[n] = true;
                    }
                }
                // The longest withdrawal/return series, found during the scan, provides the rows
                // for the single-series line.
                nTag = (grp.Cells[iMaxRowIdx] as BcWRCell).NQW_RQ - 1;
                if (nTag < 0)
                {
                    minDate = m.Timing.TBEGIN;
                    maxDate = m.Timing.TEND;
                    curSeries.Add(minDate, sum);
                    curSeries.Add(maxDate, sum);
                }
                else
                {
                    rIdx = 0;

                    for (; rIdx < m.QWRSR[nTag].Times.Length; rIdx++)
                    {
                        if ((days < 0.1 && (m.QWRSR[nTag].Times[rIdx] >= minDate &&
                            m.QWRSR[nTag].Times[rIdx] <= maxDate)) || days >= 0.1)
                        {
                            sumMin = sum;
              
                            // The row's first column is added once per cell, so three cells and a
                            // value of 2 add 6 to sum.
                            foreach (BcWRCell bcFlow in grp.Cells)
                            {
                                sumMin += m.QWRSR[nTag].Values[rIdx,0];
                            }

                            if (sumMin > 0f)
                            {
                                bFoundSeries = true;
                            }
                            curSeries.Add(m.QWRSR[nTag].Times[rIdx], (double)sumMin);
                        }
                    }
                }
                chart.Add(curSeries);
            }
            else
            {
                double epsilon = minDate + 1e-07;
                double epsilon2 = minDate - .00001;
                double nextTime = 0;
                int nCnt = 0;
                List<double> times = new List<double>();
                times.Add(minDate);
                do
                {
                    rIdx = 0;

                    foreach (BoundaryCell cell in grp.Cells)
                    {
                        nTag = (cell as BcWRCell).NQW_RQ - 1;
                        if (nTag >= 0 && nTag <= m.NQWRSR && nTag != prevQSERID)
                        {
                            prevQSERID = nTag;
                            for (int j = 0; j < m.QWRSR[nTag].Times.Length; j++)
                            {
                                if (m.QWRSR[nTag].Times[j] >= epsilon)
                                {
                                    if (rIdx == 0)
                                    {
                                        nextTime = m.QWRSR[nTag].Times[j];
                                    }
                                    else
                                    {
                                        if (nextTime > m.QWRSR[nTag].Times[j])
                                        {
                                            nextTime = m.QWRSR[nTag].Times[j];
                                        }
                                    }
                                    rIdx++;
                                    break;
                                }
                            }
                        }
                    }
                    times.Add(nextTime);
                    epsilon = times[nCnt + 1] + 1e-07;
                    if (epsilon == epsilon2)
                    {
                        break;
                    }
                    else
                    {
                        nCnt++;
                    }
                    epsilon2 = epsilon;
                } while (epsilon < maxDate);
                rIdx = 0;
                for (; rIdx <= nCnt; rIdx++)
                {
                    // On the merged axis, the total again comes from BoundaryLayer.GetBC_Flow, as
                    // for flow groups.
                    sumMin = (float)BoundaryLayer.GetBC_Flow(m, grp, times[rIdx], out q0);
                    if (sumMin > 0f)
                    {
                        bFoundSeries = true;
                    }
                    curSeries.Add((float)times[rIdx], (double)sumMin);
                }
                chart.Add(curSeries);
                for (int j = 0; j < m.Grid.KC; j++)
                {
                    KC_Lvl[j] = true;
                }
            }
            chart.LeftAxis.Title.Text = Constants.FLOW;
            if (bFoundSeries)
            {   
                // The extra columns start at index 1, because column 0 fed the flow line. A
                // longest cell without a series skips them.
                nTag = (grp.Cells[iMaxRowIdx] as BcWRCell).NQW_RQ - 1;
                if (nTag >= 0)
                {
                    for (int j = 1; j < m.QWRSR[nTag].ColCnt; j++)
                    {
                        curSeries = new EFDCSeries(chart);
                        curSeries.YDockType = DockStyle.Right;
                        curSeries.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                        curSeries.YAxis = new ChartAxis(chart, DockStyle.Right, true, Utilities.GetDescription(Parameters.VelFlow),
                            new Units[] { new UnitFlowCubicMeterPerSecond ()
                            , new UnitFlowCubicFootPerSecond()});
                        // The title is BOUNDARY_WITHDRAW, then the column name and its unit in
                        // brackets, then the series name.
                        curSeries.Title = String.Format(Constants.BOUNDARY_WITHDRAW + " [{0}][{1}] " + m.QWRSR[nTag].Name, m.QWRSR[nTag].Columns[j],m.QWRSR[nTag].Units[j]);

                        for (int nRowIdx = 0; nRowIdx < m.QWRSR[nTag].Times.Length; nRowIdx++)
                        {
                            if ((days < 0.1 && (m.QWRSR[nTag].Times[nRowIdx] >= minDate &&
                                m.QWRSR[nTag].Times[nRowIdx] <= maxDate)) || days >= 0.1)
                            {
                                defValue = 0f;

                                foreach (BcWRCell bcFlow in grp.Cells)
                                {
                                    curCell = m.Grid.Cell(bcFlow.IWRU, bcFlow.JWRU);
                                    for (int i = 1; i < m.QWRSR[nTag].ColCnt; i++)
                                    {
                                        // defValue holds column j of the row, so each
                                        // extra-column series plots its own column's value.
                                        defValue = m.QWRSR[nTag].Values[nRowIdx, j];
                                    }
                                }
                                if (defValue > 0f)
                                {
                                    bFoundSeries = true;
                                }
                                curSeries.Add(m.QWRSR[nTag].Times[nRowIdx], (double)defValue);
                            }
                        }
                        chart.Add(curSeries);
                    }
                }
                chart.RightAxis.Visible = true;
                chart.RightAxis.UpdateTicks();
                // The right axis title lists both flow units: the VEL parameter's, or the default
                // ones when the model has no velocity results.
                chart.RightAxis.Title.Text = Constants.VELOCITY + ":  " + unit[1] + " (" + unit[0] + ")";
            }

            chart.BottomAxis.Title.Text = Constants.JULIAN_DATE;
            chart.BottomAxis.AutoScale = false;
            chart.BottomAxis.MinVal = m.Timing.TBEGIN;
            chart.BottomAxis.MaxVal = m.Timing.TBEGIN + days;
            chart.BottomAxis.UpdateTicks();
        }

        /// <summary>
        /// Flow chart for jet/plume groups. The cells' NQSERJP references and constant QQJP play
        /// the roles that IQSERQ and QSSE have for flow groups. In the single-series case the rows
        /// come from the group's primary series instead of the longest cell's series. When flow is
        /// found, the concentration series are added with the sediment total requested.
        /// </summary>
        private static void BoundarySetupMulti(Model m, EFDCChart chart, BoundaryGroup grp)
        {
            double minDate, maxDate;
            double days = 0;

            bool bFoundSeries = false;
            float sumMin = 0f;
            double[][] q0 = null;
            double sum = 0;

            bool[] KC_Lvl = new bool[m.Grid.KC];
            int nRowCnt = 0;
            int nTag = 0;
            int prevQSERID = 0;
            int curRowCnt = 0;
            int iMaxRowIdx = 0;
            int rIdx = 0;

            days = m.Timing.NTC * m.Timing.TREF / Constants.SecondsInDay;
            if (days < 0.1)
            {
                minDate = m.Timing.TBEGIN;
                maxDate = m.Timing.TBEGIN + days;
            }
            else
            {
                minDate = Double.MaxValue;
                maxDate = Double.MinValue;
            }

            EFDC.FlowDataSeries series = null;

            if (grp.PrimaryId > 0)
            {
                series = m.QSER[grp.PrimaryId - 1];
            }

            string seriesName = series == null ? grp.Name : series.Name;

            EFDCSeries curSeries = new EFDCSeries(chart);
            curSeries.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            string descTxt = Utilities.GetDescription(Parameters.VelFlow);
            EFDC.Parameter.Parameter param = m.GetParameter(Parameters.VelFlow);
            Units[] unit = param != null ? param.Units : new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
            curSeries.YAxis = new ChartAxis(chart, DockStyle.Left, true, descTxt, 
                unit);
            curSeries.YQuantity = param;
            curSeries.Title = String.Format(Constants.BOUNDARY_FLOW + " [{0}]", seriesName);
            EFDC.Cell curCell = null;
            foreach (BcJetPlumeCell bcJet in grp.Cells)
            {
                nTag = bcJet.NQSERJP - 1;
                if (nTag >= 0 && nTag <= m.NQSER)
                {
                    if (m.QSER[nTag].RowCnt >= 2)
                        nRowCnt += (nTag == prevQSERID ? 0 : 1);
                    if (curRowCnt < m.QSER[nTag].RowCnt)
                    {
                        curRowCnt = m.QSER[nTag].RowCnt;
                        iMaxRowIdx = rIdx;
                    }
                    prevQSERID = nTag;
                    
                    minDate = Math.Min(minDate, m.QSER[nTag].Times[0]);
                    maxDate = Math.Max(maxDate, m.QSER[nTag].Times[m.QSER[nTag].Times.Length - 1]);
                    if (nRowCnt == 0)
                    {
                        nRowCnt = bcJet.QQJP > 0f ? 1 : 0;
                    }
                }
                rIdx++;
            }
            if (nRowCnt == 0)
            {
                nRowCnt = 1;
            }

            if (nRowCnt == 1)
            {
                foreach (BcJetPlumeCell bcJet in grp.Cells)
                {
                    sum += bcJet.QQJP;
                    bFoundSeries = (sum > 0);
                    curCell = m.Grid.Cell(bcJet.IQJP, bcJet.JQJP);
                    for (int n = (m.IsEFDC_GVC) ? curCell.KL - 1 : 0; n < m.Grid.KC; n++)
                    {
                        KC_Lvl[n] = true;
                    }
                }
                nTag = (grp.Cells[iMaxRowIdx] as BcJetPlumeCell).NQSERJP - 1;
                if (nTag < 0)
                {
                    minDate = m.Timing.TBEGIN;
                    maxDate = m.Timing.TEND;
                    curSeries.Add(minDate, sum);
                    curSeries.Add(maxDate, sum);
                }
                else if (series != null)
                {
                    rIdx = 0;

                    for (; rIdx < series.Times.Length; rIdx++)
                    {
                        if ((days < 0.1 && (series.Times[rIdx] >= minDate &&
                            series.Times[rIdx] <= maxDate)) || days >= 0.1)
                        {
                            sumMin = (float)sum;

                            // For each row: the constant sum plus the row's layer values for every
                            // cell, from each cell's first active layer. Layers with positive
                            // values are marked in KC_Lvl.
                            foreach (BcJetPlumeCell bcJet in grp.Cells)
                            {
                                curCell = m.Grid.Cell(bcJet.IQJP, bcJet.JQJP);
                                int st = (m.IsEFDC_GVC) ? curCell.KL - 1 : 0;
                                for (int n = st; n < m.Grid.KC; n++)
                                {
                                    sumMin += series.Values[rIdx, n];
                                    if (!KC_Lvl[n] && series.Values[rIdx, n] > 0f)
                                    {
                                        KC_Lvl[n] = true;
                                    }
                                }
                            }
                            if (sumMin > 0f)
                            {
                                bFoundSeries = true;
                            }
                            curSeries.Add(series.Times[rIdx], (double)sumMin);
                        }
                    }
                }
                chart.Add(curSeries);
            }
            else
            {
                double epsilon = minDate + 1e-07;
                double epsilon2 = minDate - .00001;
                double nextTime = 0;
                int nCnt = 0;
                List<double> times = new List<double>();
                times.Add(minDate);
                do
                {
                    rIdx = 0;

                    foreach (BoundaryCell cell in grp.Cells)
                    {
                        nTag = (cell as BcJetPlumeCell).NQSERJP - 1;
                        if (nTag >= 0 && nTag <= m.NQSER && nTag != prevQSERID)
                        {
                            prevQSERID = nTag;
                            for (int j = 0; j < m.QSER[nTag].Times.Length; j++)
                            {
                                if (m.QSER[nTag].Times[j] >= epsilon)
                                {
                                    if (rIdx == 0)
                                    {
                                        nextTime = m.QSER[nTag].Times[j];
                                    }
                                    else
                                    {
                                        if (nextTime > m.QSER[nTag].Times[j])
                                        {
                                            nextTime = m.QSER[nTag].Times[j];
                                        }
                                    }
                                    rIdx++;
                                    break;
                                }
                            }
                        }
                    }
                    times.Add(nextTime);
                    epsilon = times[nCnt + 1] + 1e-07;
                    if (epsilon == epsilon2)
                    {
                        break;
                    }
                    else
                    {
                        nCnt++;
                    }
                    epsilon2 = epsilon;
                } while (epsilon < maxDate);
                rIdx = 0;
                for (; rIdx <= nCnt; rIdx++)
                {
                    sumMin = (float)BoundaryLayer.GetBC_Flow(m, grp, times[rIdx], out q0);
                    if (sumMin > 0f)
                    {
                        bFoundSeries = true;
                    }
                    curSeries.Add((float)times[rIdx], (double)sumMin);
                }
                chart.Add(curSeries);
                for (int j = 0; j < m.Grid.KC; j++)
                {
                    KC_Lvl[j] = true;
                }
            }
            chart.LeftAxis.Title.Text = Constants.FLOW;
            if (bFoundSeries)
            {
                // Extra columns of the primary series become separate left-axis lines only when
                // the longest cell also has a withdrawal/return reference.
                nTag = (grp.Cells[iMaxRowIdx] as BcJetPlumeCell).NQWRSERJP - 1;
                if (nTag >= 0)
                {
                    for (int j = 1; j < series.ColCnt; j++)
                    {
                        EFDCSeries colSeries = new EFDCSeries(chart);
                        colSeries.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                        colSeries.YAxis = new ChartAxis(chart, DockStyle.Left, true, Utilities.GetDescription(Parameters.VelFlow),
                            new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() });
                        colSeries.Title = String.Format(Constants.BOUNDARY_FLOW + " [{0}] {1} [{2}]", series.Columns[j], series.Name, series.Units[j]);

                        for (rIdx = 0; rIdx < m.QWRSR[nTag].Times.Length; rIdx++)
                        {
                            if ((days < 0.1 && (series.Times[rIdx] >= minDate &&
                                series.Times[rIdx] <= maxDate)) || days >= 0.1)
                            {
                                foreach (BcJetPlumeCell bcJet in grp.Cells)
                                {
                                    curCell = m.Grid.Cell(bcJet.IQJP, bcJet.JQJP);
                                    for (int i = 1; i < series.ColCnt; i++)
                                    {
                                        sumMin = series.Values[rIdx, i];
                                    }
                                }
                                if (sumMin > 0f)
                                {
                                    bFoundSeries = true;
                                }
                                colSeries.Add(series.Times[rIdx], (double)sumMin);
                            }
                        }
                        chart.Add(colSeries);
                    }
                }
                if (chart.Series.Count > 0)
                {
                    chart.RightAxis = new ChartAxis(chart, DockStyle.Right, true, Constants.CONCENTRATION, null);
                    // The true passed as isTSS hides the sediment classes and sums them into one
                    // total for jet groups, whatever isTSS was given to GetBC_Series.
                    AddDefaultTimeSeries(m, chart, System.Windows.Forms.DockStyle.Right, grp, 1, KC_Lvl, true);
                    chart.RightAxis.Visible = true;
                    chart.RightAxis.Title.Text = Constants.CONCENTRATION;
                    chart.RightAxis.UpdateTicks();
                }
                else
                {
                    chart.LeftAxis = new ChartAxis(chart, DockStyle.Left, true, Constants.CONCENTRATION, null);
                    AddDefaultTimeSeries(m, chart, DockStyle.Left, grp, 1, KC_Lvl, true);
                    chart.LeftAxis.Title.Text = Constants.FLOW;
                    chart.LeftAxis.Visible = true;
                    chart.LeftAxis.UpdateTicks();
                }
            }

            chart.BottomAxis.Title.Text = Constants.JULIAN_DATE;
            
            chart.BottomAxis.AutoScale = false;
            chart.BottomAxis.MinVal = m.Timing.TBEGIN;
            chart.BottomAxis.MaxVal = m.Timing.TBEGIN + days;
            chart.BottomAxis.UpdateTicks();
        }

        /// <summary>
        /// Set the Boundary side, water surface level
        /// </summary>
        /// <param name="model">EFDC Model</param>
        /// <param name="chart">EFDC Chart</param>
        /// <param name="grp">Forcing Group</param>
        private static void BoundarySideWaterSurface(Model model, EFDCChart chart, BoundaryGroup grp, bool isTSS)
        {

            // Samples the water level of an open-boundary group at regular steps with
            // BoundaryLayer.Get_CurBCHead. The level series comes from PSER through PrimaryId and
            // the harmonic series from HARSER through SecondaryId. Concentration series averaged
            // over all layers are then added.
            double minDate = 0, maxDate = 0;
            double days = 0;
            double defValue = 0;
            bool[] KC_Lvl = new bool[model.Grid.KC];

            // All layers count as active for the concentration averages of an open boundary.
            KC_Lvl = Enumerable.Repeat<bool>(true, model.Grid.KC).ToArray();

            days = model.Timing.NTC * model.Timing.TREF / Constants.SecondsInDay;
            
            WSELDataSeries curSeries = null;
            HarmonicDataSeries curHarmonic = null;
            if (grp.PrimaryId > 0)
            {
                curSeries = model.PSER[grp.PrimaryId - 1];
                minDate = Math.Min(minDate, curSeries.Times[0]);
                maxDate = Math.Max(maxDate, curSeries.Times[curSeries.Times.Length - 1]);
            }
            if (grp.SecondaryId > 0)
            {
                curHarmonic = model.HARSER[grp.SecondaryId - 1];
            }
            EFDCSeries series = new EFDCSeries(chart);
            series.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            string descTxt = Utilities.GetDescription(Parameters.WaterElevation);
            EFDC.Parameter.Parameter param = model.GetParameter(Parameters.WaterElevation);
            Units[] unit = param != null ? param.Units : new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
            series.YAxis = new ChartAxis(chart, DockStyle.Left, true, descTxt, unit);
            series.YQuantity = model.GetParameter(Parameters.WaterElevation);
            // The first cell names the series by its IBBC and JBBC and supplies NPFOR.
            BcLevelCell  tag = grp.Cells[0] as BcLevelCell;
            series.Title = Constants.WATER_SURFACE + " [" + tag.IBBC + "][" + tag.JBBC + "]";

            // Plotting writes the first cell's NPFOR into the group's SecondaryId, and the group
            // keeps that value afterwards. curHarmonic was read from the earlier SecondaryId.
            grp.SecondaryId = tag.NPFOR;

            if ((grp.PrimaryId > 0 || grp.SecondaryId > 0) && grp.Cells.Count > 0)
            {
                
                // The window starts as the model run. With a level series, the start moves to the
                // earlier of TBEGIN and the series' first time, and the end to the earlier of the
                // run end and the series' last time.
                minDate = model.Timing.TBEGIN;
                maxDate = model.Timing.TBEGIN + days;
               
                if (grp.PrimaryId > 0)
                {
                    minDate = Math.Min(minDate, curSeries.Times[0]);
                    maxDate = Math.Min(maxDate, curSeries.Times[curSeries.Times.Length - 1]);
                }
                else if (grp.SecondaryId > 0)
                {
                    if (days < 0.1)
                    {
                        minDate = model.Timing.TBEGIN;
                        maxDate = model.Timing.TBEGIN + days;
                    }                    
                }
                double diffDays = (maxDate - minDate);
                int hourCnt;
                // Sampling rate: 24 points a day over spans longer than 50 days, else 48. A 10-day
                // span at 48 per day gives a dt of about 0.0208 day and 480 points.
                if (diffDays > 50.0)
                {
                    hourCnt = 24;
                }
                else
                {
                    hourCnt = 48;
                }
                float dt = (float)1.0f / hourCnt;
                if (dt < 0)
                {
                    MessageBox.Show(Constants.CanNotGenerateTideSeries);
                    return;
                }
                // More than Utilities.MILLION points is refused with a message. Fewer than 100 are
                // replaced by 200 evenly spaced points: a 1-day span has 48, so dt becomes 1 / 200
                // = 0.005 day.
                int numCnt = (int)(diffDays / dt);
                if (numCnt > Utilities.MILLION)
                {
                    MessageBox.Show(Constants.TooManyPointForGeneratingTideSeries);
                    return;
                }
                else if (numCnt < 100)
                {
                    numCnt = 200;
                    dt = (float)(diffDays / numCnt); 
                }
                // When maxDate equals minDate, dt is 0, but the loop condition is false from the
                // start, so no points are added.
                for (double curTime = minDate; curTime < maxDate; curTime += dt)
                {
                    // The group type is passed as an int, together with both series, which may be
                    // null.
                    defValue = BoundaryLayer.Get_CurBCHead(model, grp, curSeries, curHarmonic, (int)grp.Type, curTime);
                    series.Add(curTime, defValue);
                }
                chart.Add(series);
            }
            chart.LeftAxis.Title.Text = Constants.WATER_SURFACE_ELEVATION;

            // Concentration series are added whenever the group has cells, with no check on the
            // water-level values.
            if (grp.Cells.Count > 0)
            {
                if (chart.Series.Count > 0)
                {
                    chart.RightAxis = new ChartAxis(chart, DockStyle.Right, true, Constants.CONCENTRATION, null);
                    AddDefaultTimeSeries(model, chart, System.Windows.Forms.DockStyle.Right, grp, 1, KC_Lvl, isTSS);
                    chart.RightAxis.Title.Text = Constants.CONCENTRATION;
                    chart.RightAxis.UpdateTicks();
                }
                else
                {
                    chart.LeftAxis = new ChartAxis(chart, DockStyle.Left, true, Constants.CONCENTRATION, null);
                    AddDefaultTimeSeries(model, chart, DockStyle.Left, grp, 1, KC_Lvl, isTSS);
                    chart.LeftAxis.Title.Text = Constants.WATER_SURFACE_ELEVATION;
                    chart.LeftAxis.UpdateTicks();
                }
            }
            chart.BottomAxis.Title.Text = Constants.JULIAN_DATE;
            chart.BottomAxis.AutoScale = false;
            chart.BottomAxis.MinVal = model.Timing.TBEGIN;
            chart.BottomAxis.MaxVal = model.Timing.TBEGIN + days;
        }

        /// <summary>
        /// Set the hydraulic structure flow series
        /// </summary>
        /// <param name="model">EFDC Model</param>
        /// <param name="chart">EFDC Chart</param>
        /// <param name="grp">Forcing Group</param>
        private static void BoundaryHydraulicStructure(Model model, EFDCChart chart, BoundaryGroup grp, bool isTSS)
        {
            // Builds the hydraulic structure chart. Any exception inside the try is caught and
            // dropped without a message, leaving whatever was already added to the chart. With
            // boundary output available, it plots stored values for the group's structure index.
            // Otherwise it draws a rating curve from the lookup table STRSER[PrimaryId - 1]. This
            // curve holds flows from BoundaryLayer.GetBCGrp_HS_Flow at 100 upstream elevations, or
            // at 100 upstream elevations for each of 12 downstream levels when any cell's table
            // has InType above 1.
            try
            {
                double minDate, maxDate;
                double days = 0;
                days = model.Timing.NTC * model.Timing.TREF / Constants.SecondsInDay;
                if (days < 0.1)
                {
                    minDate = model.Timing.TBEGIN;
                    maxDate = model.Timing.TBEGIN + days;
                }
                else
                {
                    minDate = Double.MaxValue;
                    maxDate = Double.MinValue;
                }

                // This title is replaced at the end by the series' x-axis title.
                chart.BottomAxis.Title.Text = Constants.WATER_SURFACE_ELEVATION;
                bool bHydraulicStructure;
                // PrimaryId - 1 indexes QSER for the date window here, and STRSER for the lookup
                // table below.
                FlowDataSeries curSeries = model.QSER[grp.PrimaryId - 1];
                minDate = Math.Min(minDate, curSeries.Times[0]);
                maxDate = Math.Max(maxDate, curSeries.Times[curSeries.Times.Length - 1]);

                EFDCSeries series = new EFDCSeries(chart);
                double[] q0 = null;
                float[,] d0 = null;

                string descTxt = Utilities.GetDescription(Parameters.VelFlow);
                EFDC.Parameter.Parameter param = model.GetParameter(Parameters.VelFlow);
                Units[] unit = param != null ? param.Units : new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
                
                // With output ready, each entry of q0 becomes an X and the first column of d0 the
                // matching Y, one point per entry of q0.
                if (model.Results.IsOutputBcReady)
                {
                    series.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                    series.YAxis = new ChartAxis(chart, DockStyle.Left, true, descTxt,unit);
                    series.YQuantity = model.GetParameter(Parameters.VelFlow);
                    // The output is opened only around the read and closed right after it.
                    model.Results.OutputBC.Open();
                    model.Results.OutputBC.ReadHydStrFlow((grp.PrimaryId - 1), out q0, out d0);
                    model.Results.OutputBC.Close();
                    series.Title = Constants.BOUNDARY_STRUCTURE + grp.Name + " Elevations";

                    for (int i = 0; i < q0.Length; i++)
                    {
                        series.Add(q0[i], d0[i, 0]);
                    }
                }
                else
                {
                    // Rating-curve mode puts flow on the x axis and a depth-parameter axis for
                    // elevations on the y axis.
                    series.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, descTxt,unit);
                    series.XQuantity = param;
                    
                    descTxt = Utilities.GetDescription(Parameters.VelFlow);
                    param = model.GetParameter(Parameters.WaterDepth);
                    unit = param != null ? param.Units : new Units[] { new UnitLengthMeter(), new UnitLengthFoot() };
                    series.YAxis = new ChartAxis(chart, DockStyle.Left, true, param.Name, unit);
                    series.YQuantity = param;
                
                    series.Title = Constants.BOUNDARY_STRUCTURE + grp.Name;
                    double defValue = 0.0f;
                    double lowestUpElevation = Double.MaxValue;
                    double highestUpElevation = Double.MinValue;
                    double lowestDownElevation = Double.MaxValue;
                    double highestDownElevation = Double.MinValue;
                    float lVal = float.MaxValue, lastVal = float.MaxValue;
                    int cnt = 0;
                    bHydraulicStructure = true;
                    LookupTableDataSeries curLTSeries = model.STRSER[grp.PrimaryId - 1];
                
                    foreach(BcStructCell bcGrp in grp.Cells)
                    {
                        EFDC.Cell curCell = model.Grid.Cell(bcGrp.IQCTLU,bcGrp.JQCTLU);
                        defValue = 0.0;
                        // A cell with a negative PrimaryId stops the scan, and the cells after it
                        // are not examined.
                        if (bcGrp.PrimaryId < 0)
                        {
                            break;
                        }

                        cnt = 0;
                        // Finds the first table row whose flows, summed over all layers, are
                        // non-zero; cnt ends one past that row. With rows 0 and 1 all zero and row
                        // 2 non-zero, cnt ends at 3. When every row is zero it ends at RowCnt with
                        // defValue 0.
                        do
                        {
                            for (int j = 0; j < model.Grid.KC; j++)
                            {
                                defValue += curLTSeries.QCTL[j, cnt, 0];
                            }
                            cnt++;
                        }
                        while (defValue == 0.0f && cnt < curLTSeries.RowCnt);
                
                        if (defValue != 0.0)
                        {
                            // Elevations are the table's HU values scaled by TimeScale and shifted
                            // by TimeOffset. Stepping cnt back picks the row before the first
                            // flowing row: with cnt 3 the lowest upstream elevation comes from
                            // HU[1], and with cnt 1 it stays at HU[0].
                            double curVal = curLTSeries.HU[cnt] * curLTSeries.TimeScale - curLTSeries.TimeOffset;
                            if (curVal < lowestUpElevation)
                            {
                                if (cnt > 1)
                                {
                                    cnt--;
                                }
                                lowestUpElevation = curLTSeries.HU[cnt - 1] * curLTSeries.TimeScale - curLTSeries.TimeOffset;
                                lVal = Math.Min(lVal, curCell.BELV);
                            }

                            // The highest upstream elevation is the table's last HU value, scaled
                            // the same way and kept as the maximum over cells.
                            curVal = curLTSeries.HU[curLTSeries.HU.Length - 1] * curLTSeries.TimeScale - curLTSeries.TimeOffset;
                            highestUpElevation = Math.Max(highestUpElevation, curVal);
                            // Downstream limits are gathered from HD in the same way, but only for
                            // flow control types other than sluice gate whose table InType is at
                            // least 2.
                            if ((int)grp.FlowControlType > -1 && grp.FlowControlType != FlowControlType.SluiceGate &&
                                curCell != null && model.STRSER[bcGrp.PrimaryId - 1].InType >= 2)
                            {
                                curVal = curLTSeries.HD[cnt] * curLTSeries.TimeScale - curLTSeries.TimeOffset;
                                if (curVal < lowestDownElevation)
                                {
                                    if (cnt > 1)
                                    {
                                        cnt--;
                                    }

                                    lowestDownElevation = curLTSeries.HD[cnt - 1] * curLTSeries.TimeScale - curLTSeries.TimeOffset;
                                    lastVal = Math.Min(lastVal, curCell.BELV);
                                }
                                curVal = curLTSeries.HD[curLTSeries.HU.Length - 1] * curLTSeries.TimeScale - curLTSeries.TimeOffset;
                                highestDownElevation = Math.Max(highestDownElevation, curVal);
                            }
                        }
                        // lVal and lastVal are the starting elevations. They are minus the offsets
                        // when TimeOffset is non-zero, else the cell's bed elevation BELV, and are
                        // kept as minima over cells.
                        if (model.STRSER[bcGrp.PrimaryId - 1].TimeOffset != 0.0)
                        {
                            lVal = Math.Min(lVal, (float)(-curLTSeries.TimeOffset));
                            lastVal = Math.Min(lastVal, (float)(-curLTSeries.ValueOffset));
                        }
                        else
                        {
                            lVal = Math.Min(lVal, curCell.BELV);
                            lastVal = Math.Min(lastVal, curCell.BELV);
                        }
                        // Any table with InType above 1 switches the curve to the family that
                        // depends on downstream level.
                        if (curLTSeries.InType > 1)
                        {
                            bHydraulicStructure = false;
                        }
                    }

                    // days is reused as the elevation step: the upstream range divided into 99
                    // steps, giving 100 sample elevations. A range from 1.0 to 100.0 gives a step
                    // of 1.0. A range of zero or less shows the zero-series message and returns
                    // without adding the series.
                    if (highestUpElevation > lowestUpElevation)
                    {
                        days = ((highestUpElevation - lowestUpElevation) / 99);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Constants.ZeroValueSeriesDetected + curLTSeries.Name);
                        return;
                    }
                    if (bHydraulicStructure)
                    {
                        // Starting one step below lVal and adding the step first gives the samples
                        // lVal, lVal + step, ..., lVal + 99 steps. Each point plots the flow at
                        // that elevation against the elevation, and minDate is reused to hold the
                        // flow.
                        double newElev = lVal - days;
                        series.Title = Constants.BOUNDARY_STRUCTURE + grp.Name;
                        for (int i = 0; i <= 99; i++)
                        {
                            newElev += days;
                            minDate = BoundaryLayer.GetBCGrp_HS_Flow(model, grp, newElev);
                            series.Add(minDate, newElev);
                        }
                    }
                    else
                    {
                        // Twelve downstream levels are taken from lowestDownElevation in eleven
                        // equal steps, and for each, 100 upstream elevations from
                        // lowestUpElevation are sampled. All points go into the one series, whose
                        // title ends up naming the last downstream level.
                        double curBelv = (double)lowestDownElevation;
                        double curColumn = 0.0f;
                        days = (highestDownElevation - lowestDownElevation) / 11;
                        for (cnt = 0; cnt < 12; cnt++)
                        {
                            series.Title = String.Format(Constants.BOUNDARY_STRUCTURE + "[{0}]", curBelv);
                            curColumn = lowestUpElevation - days;
                            for (int i = 0; i <= 99; i++)
                            {
                                curColumn += days;
                                minDate = BoundaryLayer.GetBCGrp_HS_Flow(model, grp, curColumn, (float)curBelv);
                                series.Add(minDate, curColumn);
                            }
                            curBelv += ((highestDownElevation - lowestDownElevation) / 11);
                            
                        }
                    }
                }
                chart.Add(series);
                
                // The chart's axis titles are copied from the series' axes, which differ between
                // the two modes.
                chart.BottomAxis.Title.Text = series.XAxis.Title.Text;
                chart.LeftAxis.Title.Text = series.YAxis.Title.Text;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills chart with the boundary plot for the group's type and shows the wait cursor
        /// meanwhile; a null group only switches the cursor. isTSS reaches the flow, structure and
        /// side builders. The withdrawal/return builder takes no such flag, and the jet builder
        /// fixes it to true.
        /// </summary>
        public static void GetBC_Series(Model model, EFDCChart chart, BoundaryGroup group, bool isTSS)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (null != group)
            {
                switch (group.Type)
                {
                    case EVRALIX.EFDC.BoundaryType.Flow:
                        BoundaryFlowCondition(model, chart, group, isTSS);
                        break;
                    case EVRALIX.EFDC.BoundaryType.Struct:
                        BoundaryHydraulicStructure(model, chart, group, isTSS);
                        break;
                    case EVRALIX.EFDC.BoundaryType.South:
                    case EVRALIX.EFDC.BoundaryType.East:
                    case EVRALIX.EFDC.BoundaryType.West:
                    case EVRALIX.EFDC.BoundaryType.North:
                        BoundarySideWaterSurface(model, chart, group, isTSS);
                        break;
                    case EVRALIX.EFDC.BoundaryType.WR:
                        BoundaryWithdrawReturn(model, chart, group);
                        break;
                    case EVRALIX.EFDC.BoundaryType.JetPlume:
                        BoundarySetupMulti(model, chart, group);
                        break;
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Opens a modeless plot window for a group. A run with TBEGIN equal to TEND has no time
        /// span, so it is refused with a message. The Julian-date toggle and watermark painting are
        /// hooked up only when parent is the main form.
        /// </summary>
        public static void View_BCGroups(Form parent, Model model, BoundaryGroup group, bool isTSS)
        {
            if (model.Timing.TBEGIN == model.Timing.TEND)
            {
                MessageBox.Show(Constants.ZeroStepToPlotTimeSeries);
                return;
            }

            frmPlotTS frmTS = new frmPlotTS(parent, model);
            if (parent is frmMain)
            { 
                frmTS.OnToggleJulianDates += (parent as frmMain).OnToggleJulianDates;
            }

            EFDCChart eeChart = frmTS.EFDC_Chart;
            if (parent is frmMain)
            { 
                eeChart.PrePaint += (parent as frmMain).DrawWaterMark; 
            }

            // The series are built before the window is centred and shown, so it opens with its
            // data.
            GetBC_Series(model, eeChart, group, isTSS);

            Utilities.SetControlCenter(parent, frmTS);

            eeChart.MainTitle.Text = model.Title;
            eeChart.SubTitle.Visible = false;
            frmTS.Show();
        }
       
        /// <summary>
        /// Same as the group overload, except that the group is found from the grid cell with
        /// FindBcGroup. A cell outside every group returns silently. The subtitle names the group
        /// using a format chosen by its type.
        /// </summary>
        public static void View_BCGroups(Form parent, Model model, Cell cell, bool isTSS)
        {
            if (model.Timing.TBEGIN == model.Timing.TEND)
            {
                MessageBox.Show(Constants.ZeroStepToPlotTimeSeries);
                return;
            }

            BoundaryGroup group = FindBcGroup(model, cell);
            if (null == group)
            {
                return;
            }

            frmPlotTS frmTS = new frmPlotTS(parent, model);
            if (parent is frmMain)
            {
                frmTS.OnToggleJulianDates += (parent as frmMain).OnToggleJulianDates;
            }
             EFDCChart eeChart = frmTS.EFDC_Chart;

            if (parent is frmMain)
            {
                eeChart.PrePaint += (parent as frmMain).DrawWaterMark;
            }

            GetBC_Series(model, eeChart, group, isTSS);
            string text = "";
            switch (group.Type)
            {
                case BoundaryType.Flow:
                    text = String.Format(Constants.BoundaryFlowGroup, group.Name);
                    break;
                case BoundaryType.Struct:
                    text = String.Format(Constants.BoundaryHydraulicStruct, group.Name);
                    break;
                case BoundaryType.South:
                case BoundaryType.East:
                case BoundaryType.West:
                case BoundaryType.North:
                    text =String.Format(Constants.BoundarySideGroup, group.Name);
                   break;
                case BoundaryType.WR:
                    text = String.Format(Constants.BoundaryWithdrawGroup, group.Name);
                    break;
                case BoundaryType.JetPlume:
                    text = String.Format(Constants.BoundaryJetGroup, group.Name);
                    break;
            }

            frmTS.EFDC_Chart.MainTitle.Text = model.Title;
            frmTS.EFDC_Chart.SubTitle.Text = text;
            
            Utilities.SetControlCenter(parent, frmTS);
 
            frmTS.Show();
        }

        /// <summary>
        /// Plots the flow of one boundary cell over the stored results: for each result time, the
        /// cell's data is loaded from the boundary output and SumData(1) of it is plotted. A
        /// position without a boundary cell shows an error, and missing boundary output returns
        /// silently. A failed load shows the read error and ends the loop, keeping the points read
        /// so far.
        /// </summary>
        public static void View_BC_Flow_Cell(Form parent, Model model, Cell cell)
        {
            BoundaryCell bcCell = model.FindBCCell(cell);

            if (null == bcCell)
            {
                MessageBox.Show(Constants.BCGrpError);
                return;
            }
            
            if (!model.Results.IsOutputBcReady)
            {
                return;
            }

            OutputBC outputBC = model.Results.OutputBC;
            // The output stays open for the whole loop and is closed before the axes are set up.
            outputBC.Open();
            frmPlotTS frmTS = new frmPlotTS(parent, model);
            if (parent is frmMain)
            {
                frmTS.OnToggleJulianDates += (parent as frmMain).OnToggleJulianDates;
            }
             EFDCChart eeChart = frmTS.EFDC_Chart;

            if (parent is frmMain)
            {
                eeChart.PrePaint += (parent as frmMain).DrawWaterMark;
            }

            EFDCSeries curSeries = new EFDCSeries(eeChart);
            bool bHydStruct;
            if (model.NQCTL > 0 && bcCell.Group.Type == BoundaryType.Struct)
            {
                bHydStruct = true;
            }
            else if (model.NQWR > 0 && bcCell.Group.Type == BoundaryType.WR)
            {
                bHydStruct = true;
            }
            else
            {
                bHydStruct = false;
            }
            
            for (int j = 0; j < model.Results.Times.Length; j++)
            { 
                if (!outputBC.Load_BC_Cell(j, cell))
                {
                    MessageBox.Show(String.Format(Constants.READ_ERROR, outputBC.ErrorMessage));
                    break;
                }  
                curSeries.Add((float)model.Results.Times[j], (double)outputBC.SumData(1));
            }
            outputBC.Close();

            curSeries.XAxis = new ChartAxis(eeChart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            curSeries.YDockType = DockStyle.Left;
            string descTxt = Utilities.GetDescription(Parameters.VelFlow);
            EFDC.Parameter.Parameter param = model.GetParameter(Parameters.VelFlow);
            Units[] unit = param != null ? param.Units : new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
            curSeries.YAxis = new ChartAxis(eeChart, DockStyle.Left, true, descTxt, 
                unit);
            curSeries.YQuantity = model.GetParameter(Parameters.VelFlow);
            curSeries.YAxis.Title.Text = Constants.FLOW_GPD;
            curSeries.Title = String.Format(Constants.BOUNDARY_FLOW + " [{0}][{1}][{2}]", bcCell.Group.Name, cell.Col, cell.Row);

            eeChart.Add(curSeries);

            eeChart.LeftAxis.Title.Text = curSeries.YAxis.Title.Text;
            eeChart.BottomAxis.Title.Text = curSeries.XAxis.Title.Text;
            frmTS.EFDC_Chart.MainTitle.Text = model.Title;
            frmTS.EFDC_Chart.SubTitle.Text = String.Format(Constants.TOTAL_FLOW + " [{0}]", bcCell.Group.Name);

            Utilities.SetControlCenter(parent, frmTS);

            // Without a parent the window is shown modally; with one it is modeless.
            if (null == parent)
            {
                frmTS.ShowDialog();
            }
            else
            {
                frmTS.Show();
            }
        }

        /// <summary>
        /// Group version of the cell flow plot: each result time is loaded with Load_BC_Group and
        /// summed with SumData(1). The flag passed to the load is true for structure groups when
        /// NQCTL &gt; 0 and for withdrawal/return groups when NQWR &gt; 0. A failed load ends the
        /// loop silently and keeps the earlier points.
        /// </summary>
        public static void View_BC_Group_Flow(Form parent, Model model, BoundaryGroup bcGroup)
        {
            if (model.Timing.TBEGIN == model.Timing.TEND)
            {
                MessageBox.Show(Constants.ZeroStepToPlotTimeSeries);
                return;
            }

            if (!model.Results.IsOutputBcReady)
            {
                return;
            }

            OutputBC outputBC = model.Results.OutputBC;
            outputBC.Open();
            frmPlotTS frmTS = new frmPlotTS(parent, model);
            if (parent is frmMain)
            {
                frmTS.OnToggleJulianDates += (parent as frmMain).OnToggleJulianDates;
            }
             EFDCChart eeChart = frmTS.EFDC_Chart;

            if (parent is frmMain)
            {
                eeChart.PrePaint += (parent as frmMain).DrawWaterMark;
            }

            EFDCSeries curSeries = new EFDCSeries(eeChart);
            bool bHydStruct;
            if (model.NQCTL > 0 && bcGroup.Type == BoundaryType.Struct)
            {
                bHydStruct = true;
            }
            else if (model.NQWR > 0 && bcGroup.Type == BoundaryType.WR)
            {
                bHydStruct = true;
            }
            else
            {
                bHydStruct = false;
            }
            
            for (int j = 0; j < model.Results.Times.Length; j++)
            {
                if (!outputBC.Load_BC_Group(j, bcGroup, bHydStruct))
                {
                    break;
                }
                else
                {
                    curSeries.Add((float)model.Results.Times[j], (double)outputBC.SumData(1));
                }
            }
            outputBC.Close();

            curSeries.XAxis = new ChartAxis(eeChart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            curSeries.YDockType = DockStyle.Left;
            string descTxt = Utilities.GetDescription(Parameters.VelFlow);
            EFDC.Parameter.Parameter param = model.GetParameter(Parameters.VelFlow);
            Units[] unit = param != null ? param.Units : new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
            curSeries.YAxis = new ChartAxis(eeChart, DockStyle.Left, true, descTxt, 
                unit);
            curSeries.YQuantity = model.GetParameter(Parameters.VelFlow);
            // Withdrawal/return groups get the plain flow title; other types get the FLOW_GPD
            // title.
            curSeries.YAxis.Title.Text = bcGroup.Type == BoundaryType.WR? Constants.FLOW : Constants.FLOW_GPD;
            curSeries.Title = String.Format(Constants.BOUNDARY_FLOW + " [{0}]", bcGroup.Name);
            eeChart.Add(curSeries);

            eeChart.LeftAxis.Title.Text = curSeries.YAxis.Title.Text;
            eeChart.BottomAxis.Title.Text = curSeries.XAxis.Title.Text;
            frmTS.EFDC_Chart.MainTitle.Text = model.Title;
            frmTS.EFDC_Chart.SubTitle.Text = String.Format(Constants.TOTAL_FLOW + " [{0}]", bcGroup.Name);

            Utilities.SetControlCenter(parent, frmTS);

            if (null == parent)
            {
                frmTS.ShowDialog();
            }
            else
            {
                frmTS.Show();
            }
        }

        /// <summary>
        /// Plots several groups in one window, one series per group. All of them are read through a
        /// single open boundary output, which is closed after the last group. Each group's loop
        /// starts again at the first result time. The chart's axis titles are reset for each group,
        /// so the last group's titles remain. When parent is the main form the window is shown
        /// without an owner; otherwise parent owns it.
        /// </summary>
        public static void View_BC_Group_Flow(Form parent, Model model, List<BoundaryGroup> lstBC)
        {
            if (model.Timing.TBEGIN == model.Timing.TEND)
            {
                MessageBox.Show(Constants.ZeroStepToPlotTimeSeries);
                return;
            }

            if (!model.Results.IsOutputBcReady)
            {
                return;
            }

            OutputBC outputBC = model.Results.OutputBC;
            outputBC.Open();
            frmPlotTS frmTS = new frmPlotTS(parent, model);
            if (parent is frmMain)
            { 
                frmTS.OnToggleJulianDates += (parent as frmMain).OnToggleJulianDates;
            }
             EFDCChart eeChart = frmTS.EFDC_Chart;
       
            if (parent is frmMain)
            {
                eeChart.PrePaint += (parent as frmMain).DrawWaterMark;
            }

            foreach (BoundaryGroup bcGroup in lstBC)
            {
                EFDCSeries curSeries = new EFDCSeries(eeChart);
                bool bHydStruct;
                if (model.NQCTL > 0 && bcGroup.Type == BoundaryType.Struct)
                {
                    bHydStruct = true;
                }
                else if (model.NQWR > 0 && bcGroup.Type == BoundaryType.WR)
                {
                    bHydStruct = true;
                }
                else
                {
                    bHydStruct = false;
                }

                for (int j = 0; j < model.Results.Times.Length; j++)
                {
                    if (!outputBC.Load_BC_Group(j, bcGroup, bHydStruct))
                    {
                        break;
                    }
                    else
                    {
                        curSeries.Add((float)model.Results.Times[j], (double)outputBC.SumData(1));
                    }
                }

                curSeries.XAxis = new ChartAxis(eeChart, DockStyle.Bottom, true, Constants.RUN_TIME, new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                curSeries.YDockType = DockStyle.Left;
                string descTxt = Utilities.GetDescription(Parameters.VelFlow);
                EFDC.Parameter.Parameter param = model.GetParameter(Parameters.VelFlow);
                Units[] unit = param != null ? param.Units : new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
                curSeries.YAxis = new ChartAxis(eeChart, DockStyle.Left, true, descTxt,
                    unit);
                curSeries.YQuantity = model.GetParameter(Parameters.VelFlow);
                curSeries.Title = String.Format(Constants.BOUNDARY_FLOW + " [{0}]", bcGroup.Name);
                eeChart.Add(curSeries);

                eeChart.LeftAxis.Title.Text = curSeries.YAxis.Title.Text;
                eeChart.BottomAxis.Title.Text = curSeries.XAxis.Title.Text;
            }
            outputBC.Close();
            frmTS.EFDC_Chart.MainTitle.Text = model.Title;
            frmTS.EFDC_Chart.SubTitle.Text = Constants.TOTAL_FLOW;
            Utilities.SetControlCenter(parent, frmTS);

            if (parent is frmMain)
            {
                frmTS.Show();
            }
            else
            {
                frmTS.Show(parent);
            }
        }

        /// <summary>
        /// Fills in tide constituent data from TideHarmonics.Tides. Nothing happens when MTIDE or
        /// NPFOR is 0 or the model has no tides. Each model tide takes the first table constituent
        /// whose trimmed name equals its trimmed SYMBOL (a case-sensitive comparison) or whose
        /// period in seconds lies within 0.1 of PERIOD. A PERIOD of 1000.05 matches a table period
        /// of 1000.0, while 1000.2 does not.
        /// </summary>
        public static void SetHarmonics(Model model)
        {
            if (model.MTIDE == 0 || model.NPFOR == 0 || model.Tides == null || model.Tides.Count == 0)
            {
                return;
            }
            Console.WriteLine(Constants.ComputeHarmonics);
            for (int t = 0; t < model.Tides.Count; t++)
            {
                Constituent c = TideHarmonics.Tides.Where(x =>
                x.Name.Trim().Equals(model.Tides[t].SYMBOL.Trim()) ||
                Math.Abs(x.Seconds - model.Tides[t].PERIOD) < .1).FirstOrDefault();
                if (c != null)
                {
                    double speed = c.Speed;
                    double days = c.Days;
                    double hours = c.Hours;
                    double mins = c.Minutes;
                    double pr = c.Seconds;
                    // The matched ID, period, speed and day/hour/minute parts overwrite the model
                    // tide, so PERIOD becomes the table's value.
                    model.Tides[t].ID = c.ID;
                    model.Tides[t].PERIOD = pr;
                    model.Tides[t].Speed = speed;
                    model.Tides[t].Days = days;
                    model.Tides[t].Hours = hours;
                    model.Tides[t].Minutes = mins;

                    // Harmonic series are matched by position: in each series only the tide at the
                    // same index t is checked. It is updated only when its symbol equals the table
                    // name.
                    for (int i = 0; i < model.HARSER.Count; i++)
                    {
                        if (t < model.HARSER[i].Tides.Length &&
                           model.HARSER[i].Tides[t].SYMBOL != null &&
                                  model.HARSER[i].Tides[t].SYMBOL.Trim().Equals(c.Name.Trim()))
                        {
                            model.HARSER[i].Tides[t].ID = c.ID;
                            model.HARSER[i].Tides[t].PERIOD = pr;
                            model.HARSER[i].Tides[t].Speed = speed;
                            model.HARSER[i].Tides[t].Days = days;
                            model.HARSER[i].Tides[t].Hours = hours;
                            model.HARSER[i].Tides[t].Minutes = mins;
                        }
                    }
                }
                else
                {
                    // An unmatched tide is reported on the console with its symbol and is left
                    // unchanged.
                    Console.WriteLine(Constants.CanNotMatchTideConstituents, model.Tides[t].SYMBOL);
                }
            }
        }

        /// <summary>
        /// Removes one boundary cell from grp. If it is the group's last cell, the whole group is
        /// deleted instead, without a confirmation prompt: it is found again from the grid cell's
        /// position. The boundary data are then refreshed through EE_BoundaryDataEdit.UpdateBC.
        /// </summary>
        public static void DeleteBcCell(BoundaryGroup grp, BoundaryCell bccell, EFDC.Cell cell)
        {
            if (grp.Cells.Count == 1)
            {
                TrackLogs.InsertCode(112002);

                DeleteBcGroup(grp.Model, cell, true);
                EE_BoundaryDataEdit.UpdateBC(grp.Model);
                return;
            }
            grp.Remove(bccell);
        }
        /// <summary>
        /// Works like DeleteBcCell, except that removing a group's last cell asks first. Yes
        /// deletes the group with forced set, so no second prompt appears; No leaves both the group
        /// and the cell unchanged.
        /// </summary>
        public static void DeleteBcCellBelongGroups(BoundaryGroup grp, BoundaryCell bccell)
        {
            if (grp.Cells.Count == 1)
            {
                if (DialogResult.Yes == MessageBox.Show(String.Format(Constants.OnlyCellforBCGroup,grp.Name), Constants.CaptionBCCell,
                     MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    DeleteBcGroup(grp.Model, grp, true);
                }
            }
            else
            {
                grp.Remove(bccell);
            }
        }

        /// <summary>
        /// Routes grp to the list for its type; the four side types share BcGroupLevel. Types
        /// without a list are ignored.
        /// </summary>
        public static void DeleteBcGroup(Model model, BoundaryGroup grp, bool forced = false)
        {
            if (grp.Type == BoundaryType.East || grp.Type == BoundaryType.South ||
                grp.Type == BoundaryType.West || grp.Type == BoundaryType.North)
            {
                DeleteBcGroup(model.BcGroupLevel, grp, forced);
            }
            else if (grp.Type == BoundaryType.Flow)
            {
                DeleteBcGroup(model.BcGroupFlow, grp, forced);
            }
            else if (grp.Type == BoundaryType.WR)
            {
                DeleteBcGroup(model.BcGroupWR, grp, forced);
            }
            else if (grp.Type == BoundaryType.Struct)
            {
                DeleteBcGroup(model.BcGroupStruct, grp, forced);
            }
            else if (grp.Type == BoundaryType.JetPlume)
            {
                DeleteBcGroup(model.BcGroupJet, grp, forced);
            }
        }

        /// <summary>
        /// Deletes the first group that holds a boundary cell at the grid cell's position, searched
        /// in the usual list order. With BCandSeries, the group's data series are deleted too,
        /// through DeleteBCSandSeries. Otherwise only the group is removed, after asking unless
        /// forced. No match shows the GroupRemove message.
        /// </summary>
        public static void DeleteBcGroup(Model model, Cell cell, bool forced = false, bool BCandSeries = false)
        {
            TrackLogs.InsertCode(112002);

            int col = cell.Col;
            int row = cell.Row;

            TrackLogs.InsertCode(112002);
            foreach (BoundaryGroup bcGroup in model.BcGroupLevel)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcLevelCell)
                {
                    if (BCandSeries)
                    {
                        DeleteBCSandSeries(model, bcGroup);
                    }
                    else
                    {
                        DeleteBcGroup(model.BcGroupLevel, bcGroup, forced);
                    }
                    return;
                }
            }
            foreach (BoundaryGroup bcGroup in model.BcGroupFlow)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcFlowCell)
                {
                    if (BCandSeries)
                    {
                        DeleteBCSandSeries(model, bcGroup);
                    }
                    else
                    {
                        DeleteBcGroup(model.BcGroupFlow, bcGroup, forced);
                    }
                    return;
                }
            }
            foreach (BoundaryGroup bcGroup in model.BcGroupWR)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcWRCell)
                {
                    if (BCandSeries)
                    {
                        DeleteBCSandSeries(model, bcGroup);
                    }
                    else
                    {
                        DeleteBcGroup(model.BcGroupWR, bcGroup, forced);
                    }
                    return;
                }
            }
            foreach (BoundaryGroup bcGroup in model.BcGroupStruct)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcStructCell)
                {
                    if (BCandSeries)
                    {
                        DeleteBCSandSeries(model, bcGroup);
                    }
                    else
                    {
                        DeleteBcGroup(model.BcGroupStruct, bcGroup, forced);
                    }
                    return;
                }
            }

            foreach (BoundaryGroup bcGroup in model.BcGroupJet)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcJetPlumeCell)
                {
                    if (BCandSeries)
                    {
                        DeleteBCSandSeries(model, bcGroup);
                    }
                    else
                    {
                        DeleteBcGroup(model.BcGroupJet, bcGroup, forced);
                    }
                    return;
                }
            }
            MessageBox.Show(Constants.GroupRemove);
        }

        public static void DeleteBcGroupCTL(List<ControlStructure> list, ControlStructure grp)
        {
            // Removes every control structure with the same Idx as grp, so any duplicates of that
            // index are removed together.
            list.RemoveAll(g => g.Idx == grp.Idx);
        }

        /// <summary>
        /// Removes grp from list, asking for confirmation unless forced; answering No keeps
        /// everything. When Tag holds a TextLabel, that label is removed from the LabelList that is
        /// its Parent. Every group with the same ID is then removed and the model form's menu is
        /// refreshed. grp.Clear() runs last, after the group has left the list.
        /// </summary>
        public static void DeleteBcGroup(List<BoundaryGroup> list, BoundaryGroup grp, bool forced = false)
        {
            if (!forced)
            {
                if (DialogResult.Yes != MessageBox.Show(String.Format(Constants.RemoveBC, grp.Name), Constants.CaptionBCGroup,
                 MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    return;
                }
            }


            if (grp.Tag is TextLabel)
            {
                TextLabel lbl = grp.Tag as TextLabel;
                (lbl.Parent as LabelList).Remove(lbl);
                lbl = null;
            }
            // RemoveAll matches by ID, not by reference, so another group object with the same ID
            // is removed as well.
            list.RemoveAll(g => g.ID == grp.ID);

            if (null != grp.Model.Form)
            {
                (grp.Model.Form as frmModelControl).UpdateMenu();
            }

            grp.Clear();
        }

        /// <summary>
        /// Delete data series of Flow BC.
        /// </summary>
        /// <param name="m_model"></param>
        /// <param name="curBcGroup"></param>
        public static void DeleteFlowDataSeriesInBCFlow(Model m_model, BoundaryGroup curBcGroup)
        {
            // Marks each flow series referenced by the group's cells through their 1-based IQSERQ,
            // then removes the marked ones from QSER. After each removal, the group's PrimaryId is
            // cleared if it named that series. Flow and jet groups both index QSER, so references
            // in both are renumbered by AdjustOtherBC.
            bool[] blnArray = new bool[m_model.NQSER];
            foreach (BcFlowCell aFlowCell in curBcGroup.Cells)
            {
                if (aFlowCell.IQSERQ > 0)
                {
                    blnArray[aFlowCell.IQSERQ - 1] = true;
                }
            }

            for (int i = 0; i < m_model.NQSER; i++)
            {
                if (blnArray[i])
                {
                    m_model.QSER.RemoveAt(i);
                    if (curBcGroup.PrimaryId == i + 1)
                    {
                        curBcGroup.PrimaryId = 0;
                    }
                    AdjustOtherBC(m_model, curBcGroup.Type, i, DataSeriesType.Flow);
                    AdjustOtherBC(m_model, BoundaryType.JetPlume, i, DataSeriesType.Flow);
                }
            }
        }

        /// <summary>
        /// Delete data series of JET PLUME BC.
        /// </summary>
        /// <param name="m_model"></param>
        /// <param name="curBcGroup"></param>
        public static void DeleteFlowDataSeriesInBCJetPlume(Model m_model, BoundaryGroup curBcGroup)
        {
            // Jet counterpart: references come from NQSERJP, and renumbering covers jet and flow
            // groups because both index QSER.
            bool[] blnArray = new bool[m_model.NQSER];
            foreach (BcJetPlumeCell aFlowCell in curBcGroup.Cells)
            {
                if (aFlowCell.NQSERJP > 0)
                {
                    blnArray[aFlowCell.NQSERJP - 1] = true;
                }
            }

            for (int i = 0; i < m_model.NQSER; i++)
            {
                if (blnArray[i])
                {
                    m_model.QSER.RemoveAt(i);
                    if (curBcGroup.PrimaryId == i + 1)
                    {
                        curBcGroup.PrimaryId = 0;
                    }
                    AdjustOtherBC(m_model, curBcGroup.Type, i, DataSeriesType.Flow);
                    AdjustOtherBC(m_model, BoundaryType.Flow, i, DataSeriesType.Flow);
                }
            }
        }

        /// <summary>
        /// Delete withdrawal/return data series of JET PLUME BC.
        /// </summary>
        /// <param name="m_model"></param>
        /// <param name="curBcGroup"></param>
        public static void DeleteWRSeriesInBCJetPlume(Model m_model, BoundaryGroup curBcGroup)
        {
            // Withdrawal/return series referenced by the jet cells' NQWRSERJP are removed from
            // QWRSR. Only jet groups hold these references, so only they are renumbered. The
            // group's SecondaryId is cleared when it named a removed series.
            bool[] blnArray = new bool[m_model.QWRSR.Count];
            foreach (BcJetPlumeCell aFlowCell in curBcGroup.Cells)
            {
                if (aFlowCell.NQWRSERJP > 0)
                {
                    blnArray[aFlowCell.NQWRSERJP - 1] = true;
                }
            }

            for (int i = 0; i < m_model.QWRSR.Count; i++)
            {
                if (blnArray[i])
                {
                    if (curBcGroup.SecondaryId == i + 1)
                    {
                        curBcGroup.SecondaryId = 0;
                    }
                    m_model.QWRSR.RemoveAt(i);
                    AdjustOtherBC(m_model, curBcGroup.Type, i, DataSeriesType.WithdrawReturn);

                }
            }
        }

        /// <summary>
        /// Delete first data series of level boundary.
        /// </summary>
        /// <param name="m_model"></param>
        /// <param name="curBcGroup"></param>
        public static void DeleteFirstLevelDataSeriesInGroup(Model m_model, BoundaryGroup curBcGroup)
        {
            // Level-series counterpart, using the first NPSER entry of each level cell. RemoveAt
            // is skipped when the index is at or beyond PSER.Count, but renumbering still runs.
            bool[] blnArray = new bool[m_model.NPSER];
            foreach (BcLevelCell aLevelCell in curBcGroup.Cells)
            {
                if (aLevelCell.NPSER[0] > 0)
                {
                    blnArray[aLevelCell.NPSER[0] - 1] = true;
                }
            }

            for (int i = 0; i < m_model.NPSER; i++)
            {
                if (blnArray[i])
                {
                    if (curBcGroup.PrimaryId == i + 1)
                    {
                        curBcGroup.PrimaryId = 0;
                    }
                    if (i < m_model.PSER.Count)
                    {
                        m_model.PSER.RemoveAt(i);
                    }
                    AdjustOtherBC(m_model, curBcGroup.Type, i, DataSeriesType.Level);
                }
            }
        }

        /// <summary>
        /// Delete second data series of level boundary.
        /// </summary>
        /// <param name="m_model"></param>
        /// <param name="curBcGroup"></param>
        public static void DeleteSecondLevelDataSeriesInGroup(Model m_model, BoundaryGroup curBcGroup)
        {
            // Same as the first-level version, for the second NPSER entry. That entry is read only
            // when NPFORT > 0, so with NPFORT 0 nothing is marked.
            bool[] blnArray = new bool[m_model.NPSER];
            foreach (BcLevelCell aLevelCell in curBcGroup.Cells)
            {
                if (m_model.NPFORT > 0 && aLevelCell.NPSER[1] > 0)
                {
                    blnArray[aLevelCell.NPSER[1] - 1] = true;
                }
            }

            for (int i = 0; i < m_model.NPSER; i++)
            {
                if (blnArray[i])
                {
                    if (curBcGroup.PrimaryId == i + 1)
                    {
                        curBcGroup.PrimaryId = 0;
                    }
                    if (i < m_model.PSER.Count)
                    {
                        m_model.PSER.RemoveAt(i);
                    }
                    AdjustOtherBC(m_model, curBcGroup.Type, i, DataSeriesType.Level);
                }
            }
        }

        /// <summary>
        /// Renumbers 1-based references after the series at 0-based index seriesid is removed. A
        /// reference equal to seriesid + 1 becomes 0, larger ones drop by one, and smaller ones
        /// stay. Removing seriesid 2 turns references 3, 5 and 2 into 0, 4 and 2. Which fields
        /// change depends on bcType and seriesType: flow series in flow groups, level and harmonic
        /// series in level groups, and flow and withdrawal/return series in jet groups. Structure
        /// and withdrawal/return types change nothing.
        /// </summary>
        public static void AdjustOtherBC(Model m_model, BoundaryType bcType, int seriesid, DataSeriesType seriesType)
        {
            switch (bcType)
            {
                case BoundaryType.Flow:
                    foreach (BoundaryGroup fBCGroup in m_model.BcGroupFlow)
                    {
                        if (seriesType == DataSeriesType.Flow)
                        {
                            if (fBCGroup.PrimaryId == seriesid + 1)
                            {
                                fBCGroup.PrimaryId = 0;
                            }
                            else if (fBCGroup.PrimaryId > seriesid + 1)
                            {
                                fBCGroup.PrimaryId -= 1;
                            }
                        }
                        foreach (BcFlowCell aFlowCell in fBCGroup.Cells)
                        {
                            if (seriesType == DataSeriesType.Flow)
                            {
                                if (aFlowCell.IQSERQ == seriesid + 1)
                                {
                                    aFlowCell.IQSERQ = 0;
                                }
                                else if (aFlowCell.IQSERQ > seriesid + 1)
                                {
                                    aFlowCell.IQSERQ -= 1;
                                }
                            }
                        }
                    }

                    break;
                case BoundaryType.South:
                case BoundaryType.East:
                case BoundaryType.West:
                case BoundaryType.North:
                    foreach (BoundaryGroup fBC in m_model.BcGroupLevel)
                    {
                        if (seriesType == DataSeriesType.Level)
                        {
                            if (fBC.PrimaryId == seriesid + 1)
                            {
                                fBC.PrimaryId = 0;
                            }
                            else if (fBC.PrimaryId > seriesid + 1)
                            {
                                fBC.PrimaryId -= 1;
                            }
                        }
                        if (seriesType == DataSeriesType.Harmonic)
                        {
                            if (fBC.SecondaryId == seriesid + 1)
                            {
                                fBC.SecondaryId = 0;
                            }
                            else if (fBC.SecondaryId > seriesid + 1)
                            {
                                fBC.SecondaryId -= 1;
                            }
                        }
                        foreach (BcLevelCell levelCell in fBC.Cells)
                        {
                            if (seriesType == DataSeriesType.Level)
                            {

                                if (levelCell.NPSER[0] == seriesid + 1)
                                {
                                    levelCell.NPSER[0] = 0;
                                }
                                else if (levelCell.NPSER[0] > seriesid + 1)
                                {
                                    levelCell.NPSER[0] -= 1;
                                }
                                // The second level reference is changed only when NPFORT > 0, the
                                // same condition DeleteSecondLevelDataSeriesInGroup uses.
                                if (m_model.NPFORT > 0)
                                {
                                    if (levelCell.NPSER[1] == seriesid + 1)
                                    {
                                        levelCell.NPSER[1] = 0;
                                    }
                                    else if (levelCell.NPSER[1] > seriesid + 1)
                                    {
                                        levelCell.NPSER[1] -= 1;
                                    }
                                }
                            }
                            // Harmonic removals adjust NPFOR on the cells, in step with the
                            // group's SecondaryId above.
                            if (seriesType == DataSeriesType.Harmonic)
                            {
                                if (levelCell.NPFOR == seriesid + 1)
                                {
                                    levelCell.NPFOR = 0;
                                }
                                else if (levelCell.NPFOR > seriesid + 1)
                                {
                                    levelCell.NPFOR -= 1;
                                }
                            }
                        }
                    }
                    
                    break;
                case BoundaryType.JetPlume:
                    foreach (BoundaryGroup jPBC in m_model.BcGroupJet)
                    {
                        if (seriesType == DataSeriesType.Flow)
                        {
                            if (jPBC.PrimaryId == seriesid + 1)
                            {
                                jPBC.PrimaryId = 0;
                            }
                            else if (jPBC.PrimaryId > seriesid + 1)
                            {
                                jPBC.PrimaryId -= 1;
                            }
                        }

                        if (seriesType == DataSeriesType.WithdrawReturn)
                        {
                            if (jPBC.SecondaryId == seriesid + 1)
                            {
                                jPBC.SecondaryId = 0;
                            }
                            else if (jPBC.SecondaryId > seriesid + 1)
                            {
                                jPBC.SecondaryId -= 1;
                            }
                        }

                        foreach (BcJetPlumeCell aFlowCell in jPBC.Cells)
                        {
                            if (seriesType == DataSeriesType.Flow)
                            {
                                if (aFlowCell.NQSERJP == seriesid + 1)
                                {
                                    aFlowCell.NQSERJP = 0;
                                }
                                else if (aFlowCell.NQSERJP > seriesid + 1)
                                {
                                    aFlowCell.NQSERJP -= 1;
                                }
                            }

                            if (seriesType == DataSeriesType.WithdrawReturn)
                            {
                                if (aFlowCell.NQWRSERJP == seriesid + 1)
                                {
                                    aFlowCell.NQWRSERJP = 0;
                                }
                                else if (aFlowCell.NQWRSERJP > seriesid + 1)
                                {
                                    aFlowCell.NQWRSERJP -= 1;
                                }
                            }
                        }
                    }
                    break;
                case BoundaryType.Struct:
                case BoundaryType.WR:
                    return;
            }
        }

        /// <summary>
        /// Applies the same 1-based rule as AdjustOtherBC to a cell's ICSER entry for type. An
        /// entry equal to seriesid + 1 becomes 0 and a larger one drops by one; cells whose entry
        /// is 0 are skipped.
        /// </summary>
        public static void DeleteEachSerieTypeInGroup(Model m_model, BoundaryGroup grp, ConstituentType type, int seriesid)
        {
            int itype = (int)type;
            foreach (BoundaryCell cell in grp.Cells)
            {
                if (cell.ICSER[itype] > 0)
                {
                    if (cell.ICSER[itype] == seriesid + 1)
                    {
                        cell.ICSER[itype] = 0;
                        return;
                    }
                    else if (cell.ICSER[itype] > seriesid + 1)
                    {
                        cell.ICSER[itype] -= 1;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// After a concentration series of type is removed, renumbers the matching ICSER references
        /// in flow, jet and level groups. This happens only when that constituent is switched on in
        /// the model. Withdrawal/return and structure groups are not visited.
        /// </summary>
        public static void AdjustBCAfterDeleteConcentrationSeries(Model m_model, ConstituentType type, int seriesid)
        {
            switch (type)
            {
                case ConstituentType.Salinity:
                    if (m_model.IsSalinityOn)
                    {
                        foreach (BoundaryGroup flow in m_model.BcGroupFlow)
                        {
                            DeleteEachSerieTypeInGroup(m_model, flow, ConstituentType.Salinity, seriesid);
                        }
                        foreach (BoundaryGroup jet in m_model.BcGroupJet)
                        {
                            DeleteEachSerieTypeInGroup(m_model, jet, ConstituentType.Salinity, seriesid);
                        }
                        foreach (BoundaryGroup level in m_model.BcGroupLevel)
                        {
                            DeleteEachSerieTypeInGroup(m_model, level, ConstituentType.Salinity, seriesid);
                        }
                    }
                    break;
                case ConstituentType.Temperature:
                    if (m_model.IsTemperatureOn)
                    {
                        foreach (BoundaryGroup flow in m_model.BcGroupFlow)
                        {
                            DeleteEachSerieTypeInGroup(m_model, flow, ConstituentType.Temperature, seriesid);
                        }
                        foreach (BoundaryGroup jet in m_model.BcGroupJet)
                        {
                            DeleteEachSerieTypeInGroup(m_model, jet, ConstituentType.Temperature, seriesid);
                        }
                        foreach (BoundaryGroup level in m_model.BcGroupLevel)
                        {
                            DeleteEachSerieTypeInGroup(m_model, level, ConstituentType.Temperature, seriesid);
                        }
                    }
                    break;
                case ConstituentType.Dye:
                    if (m_model.IsDyeOn)
                    {
                        foreach (BoundaryGroup flow in m_model.BcGroupFlow)
                        {
                            DeleteEachSerieTypeInGroup(m_model, flow, ConstituentType.Dye, seriesid);
                        }
                        foreach (BoundaryGroup jet in m_model.BcGroupJet)
                        {
                            DeleteEachSerieTypeInGroup(m_model, jet, ConstituentType.Dye, seriesid);
                        }
                        foreach (BoundaryGroup level in m_model.BcGroupLevel)
                        {
                            DeleteEachSerieTypeInGroup(m_model, level, ConstituentType.Dye, seriesid);
                        }
                    }
                    break;
                case ConstituentType.SFL:
                    if (m_model.IsShellfishOn)
                    {
                        foreach (BoundaryGroup flow in m_model.BcGroupFlow)
                        {
                            DeleteEachSerieTypeInGroup(m_model, flow, ConstituentType.SFL, seriesid);
                        }
                        foreach (BoundaryGroup jet in m_model.BcGroupJet)
                        {
                            DeleteEachSerieTypeInGroup(m_model, jet, ConstituentType.SFL, seriesid);
                        }
                        foreach (BoundaryGroup level in m_model.BcGroupLevel)
                        {
                            DeleteEachSerieTypeInGroup(m_model, level, ConstituentType.SFL, seriesid);
                        }
                    }
                    break;
                case ConstituentType.Toxic:
                    if (m_model.IsToxicsOn)
                    {
                        foreach (BoundaryGroup flow in m_model.BcGroupFlow)
                        {
                            DeleteEachSerieTypeInGroup(m_model, flow, ConstituentType.Toxic, seriesid);
                        }
                        foreach (BoundaryGroup jet in m_model.BcGroupJet)
                        {
                            DeleteEachSerieTypeInGroup(m_model, jet, ConstituentType.Toxic, seriesid);
                        }
                        foreach (BoundaryGroup level in m_model.BcGroupLevel)
                        {
                            DeleteEachSerieTypeInGroup(m_model, level, ConstituentType.Toxic, seriesid);
                        }
                    }
                    break;
                case ConstituentType.Cohesive:
                    if (m_model.IsCohesiveOn)
                    {
                        foreach (BoundaryGroup flow in m_model.BcGroupFlow)
                        {
                            DeleteEachSerieTypeInGroup(m_model, flow, ConstituentType.Cohesive, seriesid);
                        }
                        foreach (BoundaryGroup jet in m_model.BcGroupJet)
                        {
                            DeleteEachSerieTypeInGroup(m_model, jet, ConstituentType.Cohesive, seriesid);
                        }
                        foreach (BoundaryGroup level in m_model.BcGroupLevel)
                        {
                            DeleteEachSerieTypeInGroup(m_model, level, ConstituentType.Cohesive, seriesid);
                        }
                    }
                    break;
                case ConstituentType.NonCohesive:
                    if (m_model.IsNoncohesiveOn)
                    {
                        foreach (BoundaryGroup flow in m_model.BcGroupFlow)
                        {
                            DeleteEachSerieTypeInGroup(m_model, flow, ConstituentType.NonCohesive, seriesid);
                        }
                        foreach (BoundaryGroup jet in m_model.BcGroupJet)
                        {
                            DeleteEachSerieTypeInGroup(m_model, jet, ConstituentType.NonCohesive, seriesid);
                        }
                        foreach (BoundaryGroup level in m_model.BcGroupLevel)
                        {
                            DeleteEachSerieTypeInGroup(m_model, level, ConstituentType.NonCohesive, seriesid);
                        }
                    }
                    break;
                case ConstituentType.WQ:
                    if (m_model.IsWaterQualityOn)
                    {
                        foreach (BoundaryGroup flow in m_model.BcGroupFlow)
                        {
                            DeleteEachSerieTypeInGroup(m_model, flow, ConstituentType.WQ, seriesid);
                        }
                        foreach (BoundaryGroup jet in m_model.BcGroupJet)
                        {
                            DeleteEachSerieTypeInGroup(m_model, jet, ConstituentType.WQ, seriesid);
                        }
                        foreach (BoundaryGroup level in m_model.BcGroupLevel)
                        {
                            DeleteEachSerieTypeInGroup(m_model, level, ConstituentType.WQ, seriesid);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Delete data series of Harmonic BC.
        /// </summary>
        /// <param name="m_model"></param>
        /// <param name="curBcGroup"></param>
        public static void DeleteHarmonicDataSeriesInGroup(Model m_model, BoundaryGroup curBcGroup)
        {
            // Harmonic counterpart: the level cells' NPFOR references mark HARSER entries, which
            // are removed. The group's SecondaryId is cleared when it named one, and level groups
            // are renumbered with the Harmonic series type.
            bool[] blnArray = new bool[m_model.HARSER.Count];
            foreach (BcLevelCell aLevelCell in curBcGroup.Cells)
            {
                if (aLevelCell.NPFOR > 0)
                {
                    blnArray[aLevelCell.NPFOR - 1] = true;
                }
            }
            for (int i = 0; i < m_model.HARSER.Count; i++)
            {
                if (blnArray[i])
                {
                    if (curBcGroup.SecondaryId == i + 1)
                    {
                        curBcGroup.SecondaryId = 0;
                    }
                    m_model.HARSER.RemoveAt(i);
                    AdjustOtherBC(m_model, curBcGroup.Type, i, DataSeriesType.Harmonic);
                }
            }
        }

        /// <summary>
        /// Delete concentration series on boundary condition.
        /// </summary>
        /// <param name="m_model"></param>
        /// <param name="grp"></param>
        public static void DeleteConcentrationSeriesInGroup(Model m_model, BoundaryGroup grp)
        {
            // For each enabled constituent with a positive ICSER id on the group's first cell,
            // removes that series from its model list and renumbers the references in flow, jet
            // and level groups.
            foreach (BoundaryCell cell in grp.Cells)
            {
                if (m_model.IsSalinityOn && cell.ICSER[(int)ConstituentType.Salinity] > 0)
                {
                    m_model.SSER.RemoveAt(cell.ICSER[(int)ConstituentType.Salinity] - 1);
                    AdjustBCAfterDeleteConcentrationSeries(m_model, ConstituentType.Salinity,
                        cell.ICSER[(int)ConstituentType.Salinity] - 1);
                }
                if (m_model.IsTemperatureOn && cell.ICSER[(int)ConstituentType.Temperature] > 0)
                {
                    m_model.TSER.RemoveAt(cell.ICSER[(int)ConstituentType.Temperature] - 1);
                    AdjustBCAfterDeleteConcentrationSeries(m_model, ConstituentType.Temperature,
                        cell.ICSER[(int)ConstituentType.Temperature] - 1);
                }
                if (m_model.IsDyeOn && cell.ICSER[(int)ConstituentType.Dye] > 0)
                {
                    m_model.DSER.RemoveAt(cell.ICSER[(int)ConstituentType.Dye] - 1);
                    AdjustBCAfterDeleteConcentrationSeries(m_model, ConstituentType.Dye,
                        cell.ICSER[(int)ConstituentType.Dye] - 1);
                }
                if (m_model.IsShellfishOn && cell.ICSER[(int)ConstituentType.SFL] > 0)
                {
                    m_model.SFLSR.RemoveAt(cell.ICSER[(int)ConstituentType.SFL] - 1);
                    AdjustBCAfterDeleteConcentrationSeries(m_model, ConstituentType.SFL,
                        cell.ICSER[(int)ConstituentType.SFL] - 1);
                }
                if (m_model.IsToxicsOn && cell.ICSER[(int)ConstituentType.Toxic] > 0)
                {
                    m_model.TXSER.RemoveAt(cell.ICSER[(int)ConstituentType.Toxic] - 1);
                   AdjustBCAfterDeleteConcentrationSeries(m_model, ConstituentType.Toxic,
                       cell.ICSER[(int)ConstituentType.Toxic] - 1);
                }
                if (m_model.IsCohesiveOn && cell.ICSER[(int)ConstituentType.Cohesive] > 0)
                {
                    m_model.SDSER.RemoveAt(cell.ICSER[(int)ConstituentType.Cohesive] - 1);
                    AdjustBCAfterDeleteConcentrationSeries(m_model, ConstituentType.Cohesive,
                        cell.ICSER[(int)ConstituentType.Cohesive] - 1);
                }
                if (m_model.IsNoncohesiveOn && cell.ICSER[(int)ConstituentType.NonCohesive] > 0)
                {
                    // The id is kept in a local before RemoveAt, so the same value goes to the
                    // renumbering call.
                    int noncohesiveId = cell.ICSER[(int)ConstituentType.NonCohesive] - 1;
                    m_model.SNSER.RemoveAt(noncohesiveId);
                    AdjustBCAfterDeleteConcentrationSeries(m_model, ConstituentType.NonCohesive,
                        noncohesiveId);
                }
                if (m_model.IsWaterQualityOn && cell.ICSER[(int)ConstituentType.WQ] > 0)
                {
                    int wqId = cell.ICSER[(int)ConstituentType.WQ] - 1;
                    m_model.WQModule.CWQSR.RemoveAt(wqId);
                    AdjustBCAfterDeleteConcentrationSeries(m_model, ConstituentType.WQ,
                        wqId);
                }
                break;
            }
        }

        /// <summary>
        /// Delete the data series being used by the boundary condition,
        /// the series include wl,flow, harmonic series and concentration series.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="group"></param>
        public static void DeleteBCSandSeries(Model model, BoundaryGroup group)
        {
            // Deletes the group together with the data series it references. Series removal comes
            // before the group leaves its list, so AdjustOtherBC still renumbers this group's own
            // cells along with the others. Concentration series are deleted afterwards, read from
            // the cells' ICSER ids, which the earlier steps do not change. Withdrawal/return and
            // structure groups are only removed from their lists. The map label and the model menu
            // are then updated as in DeleteBcGroup.
            switch (group.Type)
            {
                case BoundaryType.JetPlume:
                    DeleteFlowDataSeriesInBCJetPlume(model, group);
                    DeleteWRSeriesInBCJetPlume(model, group);
                    model.BcGroupJet.RemoveAt(model.BcGroupJet.FindIndex(item => item.ID.Equals(group.ID)));
                    DeleteConcentrationSeriesInGroup(model, group);
                    break;
                case BoundaryType.South:
                case BoundaryType.East:
                case BoundaryType.West:
                case BoundaryType.North:
                    DeleteFirstLevelDataSeriesInGroup(model, group);
                    DeleteSecondLevelDataSeriesInGroup(model, group);
                    DeleteHarmonicDataSeriesInGroup(model, group);
                    model.BcGroupLevel.RemoveAt(model.BcGroupLevel.FindIndex(item => item.ID.Equals(group.ID)));
                    DeleteConcentrationSeriesInGroup(model, group);
                    break;
                case BoundaryType.Flow:
                    DeleteFlowDataSeriesInBCFlow(model, group);
                    model.BcGroupFlow.RemoveAt(model.BcGroupFlow.FindIndex(item => item.ID.Equals(group.ID)));
                    DeleteConcentrationSeriesInGroup(model, group);
                    break;
                case BoundaryType.WR:
                    model.BcGroupWR.RemoveAt(model.BcGroupWR.FindIndex(item => item.ID.Equals(group.ID)));
                    break;
                case BoundaryType.Struct:
                    model.BcGroupStruct.RemoveAt(model.BcGroupStruct.FindIndex(item => item.ID.Equals(group.ID)));
                    break;
            }
            if (group.Tag is TextLabel)
            {
                TextLabel lbl = group.Tag as TextLabel;
                (lbl.Parent as LabelList).Remove(lbl);
                lbl = null;
            }

            if (null != group.Model.Form)
            {
                (group.Model.Form as frmModelControl).UpdateMenu();
            }
        }

        /// <summary>
        /// Returns the first group holding a boundary cell at the grid cell's position, searching
        /// in the order level, flow, withdrawal/return, structure, jet/plume, or null when none
        /// does.
        /// </summary>
        public static BoundaryGroup FindBcGroup(Model model, Cell cell)
        {
            int col = cell.Col;
            int row = cell.Row;

            foreach (BoundaryGroup bcGroup in model.BcGroupLevel)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcLevelCell)
                {
                    return bcGroup;
                }
            }

            foreach (BoundaryGroup bcGroup in model.BcGroupFlow)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcFlowCell)
                {
                    return bcGroup;
                }
            }

            foreach (BoundaryGroup bcGroup in model.BcGroupWR)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcWRCell)
                {
                    return bcGroup;
                }
            }
            foreach (BoundaryGroup bcGroup in model.BcGroupStruct)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcStructCell)
                {
                    return bcGroup;
                }
            }

            foreach (BoundaryGroup bcGroup in model.BcGroupJet)
            {
                if (null != bcGroup.FindBcCell(col, row) as BcJetPlumeCell)
                {
                    return bcGroup;
                }
            }
            return null;
        }

        public static void EditBcGroupLabel(Form parent, Model model, BoundaryGroup group)
        {
            // Opens the label options dialog on the group's TextLabel, with no label list. A Tag
            // of another type makes this cast throw InvalidCastException.
            TextLabel lbl = (TextLabel)group.Tag;
            frmLabelOptions frmOptions = new frmLabelOptions(null, lbl);
            Utilities.SetControlCenter(parent, frmOptions);
            frmOptions.ShowDialog(parent);
        }

        /// <summary>
        /// Finds the group at the cell and wraps its label in a one-item LabelList that carries the
        /// label's style. On OK, the dialog's first label is stored back in Tag. A cell outside
        /// every group does nothing.
        /// </summary>
        public static void EditBcGroupLabel(Form parent, Model model, Cell cell)
        {
            BoundaryGroup bcGroup = FindBcGroup(model, cell);
            if (null != bcGroup)
            {
                TextLabel lbl = (TextLabel)bcGroup.Tag;
                LabelList lblList = new LabelList();
                lblList.Add(lbl);
                lblList.Style = lbl.Style;
                frmLabelOptions frmOptions = new frmLabelOptions(lblList, lbl);
                Utilities.SetControlCenter(parent, frmOptions);
                if (DialogResult.OK == frmOptions.ShowDialog(parent))
                {
                    bcGroup.Tag = frmOptions.Labels[0];
                }
            }
        }
    }
}
