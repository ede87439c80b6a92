/*
 * Runs the context-menu commands of the 2D view. It reads the ObjectEditOptions stored in the
 * clicked MenuItem's Tag, collects the target cells, and switches on the chosen option. The
 * options edit grid cells, cell connections, masks, boundary conditions, calibration stations,
 * scatter points, text labels, sediment bed cores and ship tracks. Edits change m_model or the
 * selected layer first, then redraw the affected layers and invalidate glControl so the view
 * repaints. The handler also passes itself as a callback to dialogs and boundary helpers, so those
 * can call it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmView2D : Form
    {
        /// <summary>
        /// Requires sender to be a MenuItem whose Tag holds an ObjectEditOptions, since both casts
        /// below are hard casts. The same delegate is subscribed to frmLayerBlock.OnShowCell and
        /// handed to the EE_Boundary helpers, so any sender they raise must meet the same rule.
        /// Cases that cast the selected layer with "as" expect the menu to be offered only for the
        /// matching layer type.
        /// </summary>
        private void m_handler_Click(object sender, EventArgs e)
        {
            Cell cell = null;
            SelectedObject selObj = null;
            // Read once and used by every case. The editlayervalue case reads
            // layerControl.SelectedLayer again, and InterpCellXYZData uses
            // layerControl.EditingLayer instead.
            object layer = layerControl.SelectedLayer;
            ObjectEditOptions oeo = (ObjectEditOptions)((MenuItem)sender).Tag;
            int index = oeo.Index;
            // Clamps a negative index to the first selection slot. For example, -1 becomes 0. Only
            // the bed core cases use it, to pick an entry of m_selection.
            if (index < 0) index = 0;
            // Map position of the click. It is the target of the copy, move and create cases and
            // the source of the GetCoordinates text.
            Point3D pt = oeo.Point;
            List<Cell> cells = new List<Cell>();
            object o = oeo.Object;
            object selectedObject = null;

            // When the clicked object is not a Cell, cell stays null and cells stays empty. The
            // grid and mask loops then do nothing, and the cases that read cell.Col or cell.Xc
            // require a clicked Cell.
            if (o is Cell)
            {
                cell = (Cell)o;
                if (oeo.Objects != null)
                {
                    foreach (object obj in oeo.Objects)
                    {
                        // Skips non-cell objects and duplicates. For example, Objects {A, B, A,
                        // label} yields [A, B].
                        if (obj is Cell && cells.Contains((Cell)obj) == false) cells.Add((Cell)obj);
                    }
                }

                // Falls back to the clicked cell alone when Objects is null or holds no cells, so
                // the per-cell cases always act on at least that cell.
                if (cells.Count == 0) cells.Add(cell);
                selectedObject = cell;
            }
            else
            {
                // For a non-cell click, the calibration cases receive the click point as the
                // selected object instead of a cell.
                selectedObject = oeo.Point;
            }

            switch (oeo.Option)
            {
                //=============================
                // Post-processing
                //=============================
                case EditOptions.postprocessingview:
                    break;
                //=============================
                // Grid Editing
                //=============================
                case EditOptions.AddGridCell:
                    // Receives the ref result of AddCell. It is not read after the loop.
                    Cell c = null;

                    foreach (Cell n in cells)
                    {
                        // Only inactive cells are switched on and passed to AddCell, so an already
                        // active cell in the selection is not added a second time.
                        if (n.IsActive == false)
                        {
                            n.IsActive = true;
                            m_model.Grid.AddCell(n.Col, n.Row, ref c);
                        }
                    }
                    (layer as GridLayer).ReDraw();
                    // Every EE_Surface in m_layers is redrawn as well, not just the selected grid
                    // layer.
                    foreach (Layer gd in m_layers)
                    {
                        if (gd as EE_Surface != null) (gd as EE_Surface).ReDraw();
                    }
                    glControl.Invalidate();

                    // The main window's model summary is refreshed only when the parent form is a
                    // frmMain.
                    if (m_parent is frmMain) ((frmMain)m_parent).UpdateActiveModelInfo();
                    break;

                // The cross cursor is shown for the length of the removal and reset to the default
                // once the model update is done.
                case EditOptions.RemoveGridCell:
                    this.Cursor = Cursors.Cross;
                    foreach (Cell n in cells)
                    {
                        // For each cell, the order is: mark it inactive, drop its boundary
                        // condition entries, then drop its N-S and E-W connection entries.
                        // Grid.DeleteCells runs once after the loop.
                        n.IsActive = false;
                        //Boundary conditions

                        EE_Boundary.DeleteBcCell(m_model, n);

                        //Grid connections
                        for (int i = 0; i < m_model.Grid.NS.Count; i++)
                        {
                            // A connection matches when either end is this cell. The break stops
                            // after the first match, so each cell removes at most one N-S entry
                            // per click. Breaking right after RemoveAt also avoids stepping over
                            // the entry that shifts into slot i.
                            if ((m_model.Grid.NS[i].North.Col == n.Col && m_model.Grid.NS[i].North.Row == n.Row) || (m_model.Grid.NS[i].South.Col == n.Col && m_model.Grid.NS[i].South.Row == n.Row))
                            {
                                m_model.Grid.NS.RemoveAt(i);
                                break;
                            }
                        }
                        // Same single-match removal for E-W connections, checking both the East
                        // and West ends.
                        for (int i = 0; i < m_model.Grid.EW.Count; i++)
                        {
                            if ((m_model.Grid.EW[i].East.Col == n.Col && m_model.Grid.EW[i].East.Row == n.Row) || (m_model.Grid.EW[i].West.Col == n.Col && m_model.Grid.EW[i].West.Row == n.Row))
                            {
                                m_model.Grid.EW.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    // Called only after every selected cell is inactive and cleared of boundary
                    // and connection entries. UpdateBC then rebuilds the boundary data from the
                    // changed model.
                    m_model.Grid.DeleteCells();
                    EE_BoundaryDataEdit.UpdateBC(m_model);
                    this.Cursor = Cursors.Default;
                    (layer as GridLayer).ReDraw();

                    foreach (Layer gd in m_layers)
                    {
                        // Surface layers refresh their parameter data first. The loop at the end
                        // of this case then redraws every layer, surfaces included.
                        if (gd as EE_Surface != null) (gd as EE_Surface).UpdateParameterData();
                    }
                    glControl.Invalidate();
                    foreach (Layer gd in m_layers) gd.ReDraw();
                    if (m_parent is frmMain) ((frmMain)m_parent).UpdateActiveModelInfo();
                    // Each grid edit logs its own numeric code through TrackLogs.InsertCode with
                    // an empty message.
                    TrackLogs.InsertCode(17005, "");

                    break;

                // Rotates each selected cell in place. Only the selected grid layer is redrawn
                // afterwards.
                case EditOptions.RotateGridCell:
                    foreach (Cell n in cells)
                    {
                        n.Rotate();
                    }
                    (layer as GridLayer).ReDraw();
                    glControl.Invalidate();
                    TrackLogs.InsertCode(17006, "");
                    break;

                // Same per-cell loop as the manual rotation, but AutoRotate(true) lets each cell
                // set its own orientation.
                case EditOptions.AutoRotateGridCell:
                    foreach (Cell n in cells)
                    {
                        n.AutoRotate(true);
                    }
                    (layer as GridLayer).ReDraw();
                    glControl.Invalidate();
                    TrackLogs.InsertCode(17007, "");
                    break;

                // Calls Reverse on each selected cell, then redraws only the grid layer.
                case EditOptions.ReverseGridCell:
                    foreach (Cell n in cells)
                    {
                        n.Reverse();
                    }
                    (layer as GridLayer).ReDraw();
                    glControl.Invalidate();
                    TrackLogs.InsertCode(17008, "");

                    break;

                // TriangularCells and QuadrangularCells call the same grid method and differ only
                // in the flag: false here, true in the next case. Both redraw every layer, not
                // just the grid layer.
                case EditOptions.TriangularCells:
                    m_model.Grid.UpdateTriangularCells(cells, false);
                    foreach (Layer gd in m_layers) gd.ReDraw();
                    glControl.Invalidate();
                    break;

                case EditOptions.QuadrangularCells:
                    m_model.Grid.UpdateTriangularCells(cells, true);
                    foreach (Layer gd in m_layers) gd.ReDraw();
                    glControl.Invalidate();
                    break;

                //=============================
                // Grid Connection
                //=============================
                case EditOptions.AddNSConnection:
                    (layer as ConnectionLayer).AddConnectorN(cell.Col, cell.Row);
                    // Starts an N-S connection at the clicked cell. It puts the view in
                    // PolygonModeAdd with Select drawing and stores the cell centre (Xc, Yc) in
                    // m_PtNE for the mouse input that follows.
                    ConnectionLayer cg = layer as ConnectionLayer;
                    m_active_mode = MouseMode.PolygonModeAdd;
                    m_PtNE = new Point3D(cell.Xc, cell.Yc);
                    m_draw = DrawMode.Select;
                    cg.ReDraw();

                    // Every case that adds a connection or group sets Grid.ISPGNS to 3. None of
                    // the delete cases in this handler change it.
                    m_model.Grid.ISPGNS = 3;
                    glControl.Invalidate();
                    TrackLogs.InsertCode(17009, "");
                    break;

                // E-W version of the case above. It calls AddConnectorE and sets the same mode,
                // draw state and m_PtNE anchor.
                case EditOptions.AddEWConnection:
                    (layer as ConnectionLayer).AddConnectorE(cell.Col, cell.Row);
                    ConnectionLayer cgNS = layer as ConnectionLayer;
                    m_active_mode = MouseMode.PolygonModeAdd;
                    m_draw = DrawMode.Select;
                    m_PtNE = new Point3D(cell.Xc, cell.Yc);
                    cgNS.ReDraw();

                    m_model.Grid.ISPGNS = 3;

                    TrackLogs.InsertCode(17011, "");
                    break;

                // Loads the cells of m_selection into the connection layer's list first.
                // AddGroupNS then builds the group from that list, so the two calls must stay in
                // this order.
                case EditOptions.AddNSGroup:
                    (layer as ConnectionLayer).Add2ListCells(m_model, m_selection);
                    ConnectionLayer cgb = layer as ConnectionLayer;
                    cgb.AddGroupNS();
                    cgb.ReDraw();
                    m_model.Grid.ISPGNS = 3;
                    glControl.Invalidate();
                    TrackLogs.InsertCode(17010, "");
                    break;

                // Same two-step order as the N-S group: fill the list from m_selection, then call
                // AddGroupEW.
                case EditOptions.AddEWGroup:
                    (layer as ConnectionLayer).Add2ListCells(m_model, m_selection);
                    ConnectionLayer cgbNS = layer as ConnectionLayer;
                    cgbNS.AddGroupEW();
                    cgbNS.ReDraw();
                    m_model.Grid.ISPGNS = 3;
                    glControl.Invalidate();
                    TrackLogs.InsertCode(17012, "");
                    break;

                // Removes the N-S connection at the clicked cell's column and row, then redraws
                // the connection layer.
                case EditOptions.DeleteNSConnection:
                    (layer as ConnectionLayer).RemoveCellNS(cell.Col, cell.Row);
                    (layer as ConnectionLayer).ReDraw();
                    glControl.Invalidate();
                    break;

                case EditOptions.DeleteEWConnection:
                    (layer as ConnectionLayer).RemoveCellEW(cell.Col, cell.Row);
                    (layer as ConnectionLayer).ReDraw();
                    glControl.Invalidate();
                    break;

                // The group delete cases take no cell or selection argument. The ConnectionLayer
                // decides which group RemoveGroupNS or RemoveGroupEW drops.
                case EditOptions.DeleteNSGroup:
                    ConnectionLayer crg = layer as ConnectionLayer;
                    crg.RemoveGroupNS();
                    crg.ReDraw();
                    glControl.Invalidate();
                    break;

                case EditOptions.DeleteEWGroup:
                    ConnectionLayer crgNS = layer as ConnectionLayer;
                    crgNS.RemoveGroupEW();
                    crgNS.ReDraw();
                    glControl.Invalidate();
                    break;

                // Unlike the single-cell delete, this passes the whole deduplicated cells list so
                // the layer can remove the N-S connections of every selected cell.
                case EditOptions.DeleteNSSelected:
                    (layer as ConnectionLayer).RemoveSelectedNSs(cells);
                    (layer as ConnectionLayer).ReDraw();
                    glControl.Invalidate();
                    break;

                case EditOptions.DeleteEWSelected:
                    (layer as ConnectionLayer).RemoveSelectedEWs(cells);
                    (layer as ConnectionLayer).ReDraw();
                    glControl.Invalidate();
                    break;

                //=============================
                // Masks
                //=============================
                case EditOptions.EditBlockingMask:
                    // Opens the blocking-mask dialog for the selected cells. While it is open, its
                    // OnShowCell event is wired to this handler.
                    frmLayerBlock frmBL = new frmLayerBlock(m_model, cells);
                    frmBL.OnShowCell += new EventHandler(m_handler_Click);
                    Utilities.SetControlCenter(this, frmBL);
                    DialogResult blResult = frmBL.ShowDialog(this);
                    // Removing a newly built delegate works because delegates with the same target
                    // and method compare equal. This detaches the handler before the dialog is
                    // disposed.
                    frmBL.OnShowCell -= new EventHandler(m_handler_Click);
                    frmBL.Dispose();
                    // Cancel returns before the mask layer is redrawn, so the view is left as it
                    // was.
                    if (blResult != DialogResult.OK) return;

                    (layer as MaskLayer).ReDraw();
                    glControl.Invalidate();
                    break;

                case EditOptions.AddWestMask:
                    // The add-mask cases set Grid.ISMASK to 1 before flagging cells. The
                    // delete-mask cases below never reset it.
                    m_model.Grid.ISMASK = 1;
                    foreach (Cell n in cells) n.MaskedWest = true;
                    // Bounds are recomputed before ReDraw, and the code is logged, only when the
                    // selected layer is a MaskLayer. For any other layer, only the cell flags
                    // change.
                    if (layer != null && layer as MaskLayer != null)
                    {
                        MaskLayer mk = (MaskLayer)layer;
                        mk.UpdateBounds();
                        mk.ReDraw();
                        TrackLogs.InsertCode(17003, "");
                    }
                    glControl.Invalidate();
                    break;

                // Sets the south mask flag on each selected cell. Otherwise it follows the same
                // steps as the west mask case and logs its own code.
                case EditOptions.AddSouthMask:
                    m_model.Grid.ISMASK = 1;
                    foreach (Cell n in cells) n.MaskedSouth = true;
                    if (layer != null && layer as MaskLayer != null)
                    {
                        MaskLayer mk = (MaskLayer)layer;
                        mk.UpdateBounds();
                        mk.ReDraw();
                        TrackLogs.InsertCode(17002, "");
                    }
                    glControl.Invalidate();
                    break;

                // Sets both the west and south flags on each cell, in one loop.
                case EditOptions.AddBothMasks:
                    m_model.Grid.ISMASK = 1;
                    foreach (Cell n in cells)
                    {
                        n.MaskedWest = true;
                        n.MaskedSouth = true;
                    }
                    if (layer != null && layer as MaskLayer != null)
                    {
                        MaskLayer mk = (MaskLayer)layer;
                        mk.UpdateBounds();
                        mk.ReDraw();
                        TrackLogs.InsertCode(17004, "");
                    }
                    glControl.Invalidate();
                    break;

                // Only clears the MaskedWest flag on each cell. Grid.ISMASK keeps its current
                // value.
                case EditOptions.DeleteWestMask:
                    foreach (Cell n in cells) n.MaskedWest = false;
                    if (layer != null && layer as MaskLayer != null)
                    {
                        MaskLayer mk = (MaskLayer)layer;
                        mk.UpdateBounds();
                        mk.ReDraw();
                    }
                    glControl.Invalidate();
                    break;

                // Clears only the south flags, then runs the same MaskLayer bounds-and-redraw step
                // as the other mask cases.
                case EditOptions.DeleteSouthMask:
                    foreach (Cell n in cells) n.MaskedSouth = false;
                    if (layer != null && layer as MaskLayer != null)
                    {
                        MaskLayer mk = (MaskLayer)layer;
                        mk.UpdateBounds();
                        mk.ReDraw();
                    }
                    glControl.Invalidate();
                    break;

                // Clears both mask flags per cell, with the same MaskLayer bounds-and-redraw step.
                case EditOptions.DeleteBothMasks:
                    foreach (Cell n in cells)
                    {
                        n.MaskedWest = false;
                        n.MaskedSouth = false;
                    }
                    if (layer != null && layer as MaskLayer != null)
                    {
                        MaskLayer mk = (MaskLayer)layer;
                        mk.UpdateBounds();
                        mk.ReDraw();
                    }
                    glControl.Invalidate();
                    break;

                // The block cases go through the Cell methods ClearWestMasks, ClearSouthMasks and
                // ClearMasks instead of setting the single flags directly.
                case EditOptions.DeleteWestBlock:
                    foreach (Cell n in cells) n.ClearWestMasks();
                    if (layer != null && layer as MaskLayer != null)
                    {
                        MaskLayer mk = (MaskLayer)layer;
                        mk.UpdateBounds();
                        mk.ReDraw();
                    }
                    glControl.Invalidate();
                    break;

                case EditOptions.DeleteSouthBlock:
                    foreach (Cell n in cells) n.ClearSouthMasks();
                    if (layer != null && layer as MaskLayer != null)
                    {
                        MaskLayer mk = (MaskLayer)layer;
                        mk.UpdateBounds();
                        mk.ReDraw();
                    }
                    glControl.Invalidate();
                    break;

                case EditOptions.DeleteBothBlocks:
                    foreach (Cell n in cells) n.ClearMasks();
                    if (layer != null && layer as MaskLayer != null)
                    {
                        MaskLayer mk = (MaskLayer)layer;
                        mk.UpdateBounds();
                        mk.ReDraw();
                    }
                    glControl.Invalidate();
                    break;

                //=============================
                // Boundary Conditions
                //=============================
                case EditOptions.AddBcGroup:
                    // Builds a new boundary group from all selected cells. On a false result, the
                    // last entry of the boundary layer's Labels is removed. That branch hard-casts
                    // the layer to BoundaryLayer and needs Labels to hold at least one entry.
                    if (EE_Boundary.AddNewBcGroup(m_parent, m_model, cells.ToArray(), m_handler_Click, layer as BoundaryLayer, BoundaryType.South) == false)
                    {
                        BoundaryLayer bdl = (BoundaryLayer)layer;
                        bdl.Labels.Remove(bdl.Labels[bdl.Labels.Count - 1]);
                    }
                    if (layer != null && layer as BoundaryLayer != null) (layer as BoundaryLayer).ReDraw();
                    glControl.Invalidate();
                    ((m_manager.ActiveModel as Model).Form as frmModelControl)?.UpdateMenu();
                    break;

                case EditOptions.AddBcCellAdjacent:
                    // The helper receives this handler as its callback. Afterwards the boundary
                    // layer is redrawn only if it is the selected layer.
                    EE_Boundary.AddAdjacentBcCell(m_model, cell, m_handler_Click);
                    if (layer != null && layer as BoundaryLayer != null) (layer as BoundaryLayer).ReDraw();
                    glControl.Invalidate();
                    break;

                case EditOptions.EditBcCell:
                    EE_Boundary.EditBcCell(m_parent, m_model, cell, m_handler_Click);
                    if (layer != null && layer as BoundaryLayer != null) (layer as BoundaryLayer).ReDraw();
                    glControl.Invalidate();
                    ((m_manager.ActiveModel as Model).Form as frmModelControl)?.UpdateMenu();
                    break;

                case EditOptions.EditBcGroup:
                    // Editing a group goes through the same per-cell EditBcCell call as editing a
                    // single cell, starting from the clicked cell.
                    EE_Boundary.EditBcCell(m_parent, m_model, cell, m_handler_Click);
                    if (layer != null && layer as BoundaryLayer != null) (layer as BoundaryLayer).ReDraw();
                    glControl.Invalidate();
                    ((m_manager.ActiveModel as Model).Form as frmModelControl)?.UpdateMenu();
                    break;

                case EditOptions.DeleteBcCell:
                    // Passes both m_selection and the clicked cell. UpdateBC then runs on the
                    // manager's active model.
                    EE_Boundary.DeleteBcCell(m_model, m_selection, cell);
                    if (layer != null && layer as BoundaryLayer != null) (layer as BoundaryLayer).ReDraw();
                    glControl.Invalidate();
                    EE_BoundaryDataEdit.UpdateBC(m_manager.ActiveModel as Model);
                    break;

                case EditOptions.DeleteBcGroup:
                    // The two group delete cases differ only in the last flag: false here, true
                    // for DeleteBcGroupandSeries.
                    EE_Boundary.DeleteBcGroup(m_model, cell,false, false);
                    if (layer != null && layer as BoundaryLayer != null) (layer as BoundaryLayer).ReDraw();
                    glControl.Invalidate();
                    EE_BoundaryDataEdit.UpdateBC(m_manager.ActiveModel as Model);
                    break;

                case EditOptions.DeleteBcGroupandSeries:
                    EE_Boundary.DeleteBcGroup(m_model, cell,false, true);
                    if (layer != null && layer as BoundaryLayer != null) (layer as BoundaryLayer).ReDraw();
                    glControl.Invalidate();
                    EE_BoundaryDataEdit.UpdateBC(m_manager.ActiveModel as Model);
                    break;

                case EditOptions.ViewBcGroup:
                    // ViewBcGroup and ViewBcFlux call View_BCGroups with the final flag false and
                    // true. Neither case redraws anything.
                    EE_Boundary.View_BCGroups(MdiParent, m_model, cell,false);
                    break;

                case EditOptions.ViewBcFlux:
                    EE_Boundary.View_BCGroups(MdiParent, m_model, cell, true);
                    break;
                case EditOptions.EditBcLabel:
                    // After the label edit, the view is redrawn only when the selected layer is a
                    // BoundaryLayer.
                    EE_Boundary.EditBcGroupLabel(MdiParent, m_model, cell);
                    if (layer is BoundaryLayer) (layer as BoundaryLayer).ReDraw();
                    glControl.Invalidate();
                    break;

                case EditOptions.ViewBcCellLookupTable:
                    // The explicit cast requires any boundary cell found here to be a
                    // BcStructCell. A null result returns without showing anything.
                    EVRALIX.EFDC.BcStructCell BCsc = (EVRALIX.EFDC.BcStructCell)m_model.FindBCCell(cell);
                    if (BCsc == null) return;
                    // Hands the model's STRSER collection and the found cell's NQCTLQ value to the
                    // lookup table viewer.
                    EE_BoundaryDataEdit.ViewBoundaryLookupTableDataSeries(MdiParent, m_model, m_model.STRSER, BCsc.NQCTLQ);
                    break;

                case EditOptions.ViewBcCellFlow:
                    EE_Boundary.View_BC_Flow_Cell(MdiParent, m_model, cell);
                    break;

                case EditOptions.ViewBcGroupFlow:
                    // Finds the boundary cell under the click so its Group can be passed on. With
                    // no boundary cell, a message is shown and the handler returns.
                    EVRALIX.EFDC.BoundaryCell c1 = m_model.FindBCCell(cell);
                    if (c1 == null)
                    {
                        MessageBox.Show("No boundary conditions are assigned to this cell.");
                        return;
                    }
                    EE_Boundary.View_BC_Group_Flow(MdiParent, m_model, c1.Group);
                    break;

                case EditOptions.ViewBcControl:
                    // Opens the same per-cell flow view as ViewBcCellFlow.
                    EE_Boundary.View_BC_Flow_Cell(MdiParent, m_model, cell);
                    break;

                case EditOptions.ManageControls:
                    ManageControls();
                    break;

                case EditOptions.AddCalStn:
                    // Needs an EFDC_Layer to read the parameter ID. The ID picks the comparison
                    // type: CalTS gives TS, CalVP gives VP and CalHF gives HF. The same layer
                    // object is then used as a CalibrationStationLayer.
                    if (!(layer is EFDC_Layer)) return;
                    // Filled by the out parameter of whichever AddtoCalibration call runs, then
                    // added as a label on the station layer.
                    Station station = null;
                    EFDC_Layer cslayer = (EFDC_Layer)layer;

                    if (cslayer.Parameter.ID == Parameters.CalTS)
                        EE_Calibration.AddtoCalibration(selectedObject, m_model, m_parent, m_manager, ComparisonType.TS, out station);
                    else if (cslayer.Parameter.ID == Parameters.CalVP)
                        EE_Calibration.AddtoCalibration(selectedObject, m_model, m_parent, m_manager, ComparisonType.VP, out station);
                    else if (cslayer.Parameter.ID == Parameters.CalHF)
                        EE_Calibration.AddtoCalibration(selectedObject, m_model, m_parent, m_manager, ComparisonType.HF, out station);

                    ((CalibrationStationLayer)layer).AddLable(station);
                    ((CalibrationStationLayer)layer).ReDraw();
                    break;

                case EditOptions.RemoveCalStn:
                    if (!(layer is EFDC_Layer)) return;
                    // Same three-way choice on the parameter ID as the add case. Afterwards
                    // FormatStation refreshes the layer's stations before the redraw.
                    EFDC_Layer cslayer1 = (EFDC_Layer)layer;
                    if (cslayer1.Parameter.ID == Parameters.CalTS)
                        EE_Calibration.RemoveCalibration(selectedObject, m_model, m_parent, m_manager, ComparisonType.TS);
                    else if (cslayer1.Parameter.ID == Parameters.CalVP)
                        EE_Calibration.RemoveCalibration(selectedObject, m_model, m_parent, m_manager, ComparisonType.VP);
                    else if (cslayer1.Parameter.ID == Parameters.CalHF)
                        EE_Calibration.RemoveCalibration(selectedObject, m_model, m_parent, m_manager, ComparisonType.HF);

                    ((CalibrationStationLayer)layer).FormatStation(m_parent);
                    ((CalibrationStationLayer)layer).ReDraw();
                    break;

                //=============================
                // Create Scatter Point Set
                //=============================
                case EditOptions.LoadXYZData:
                    MessageBox.Show("To create a new data point, right-click on an empty area of the scatter layer, and select the Add New Point option.");
                    break;

                case EditOptions.EditXYZDataPoint:
                    // The scatter point cases act only on the first selected object, and only when
                    // it is a Point3D.
                    if (m_selection.Objects.Count > 0 && m_selection[0] is Point3D)
                    {
                        (layer as ScatterLayer).EditPoint(m_selection[0] as Point3D);
                    }
                    break;

                case EditOptions.CopyXYZDataPoint:
                    // Copies the selected point to the click position pt.
                    if (m_selection.Objects.Count > 0 && m_selection[0] is Point3D)
                    {
                        (layer as ScatterLayer).CopyPoint(m_selection[0] as Point3D, pt);
                        glControl.Invalidate();
                    }
                    break;

                case EditOptions.MoveXYZDataPoint:
                    if (m_selection.Objects.Count > 0 && m_selection[0] is Point3D)
                    {
                        (layer as ScatterLayer).MovePoint(m_selection[0] as Point3D, pt);
                        glControl.Invalidate();
                    }
                    break;

                // Needs no selection. A new point is placed at pt with value 0.
                case EditOptions.CreateXYZDataPoint:
                    (layer as ScatterLayer).CreatePoint(pt, 0f);
                    glControl.Invalidate();
                    break;

                case EditOptions.DeleteXYZDataPoint:
                    if (m_selection.Objects.Count > 0 && m_selection[0] is Point3D)
                    {
                        (layer as ScatterLayer).DeletePoint(m_selection[0] as Point3D);
                        glControl.Invalidate();
                    }
                    break;

                //=============================
                // Text Label
                //=============================
                case EditOptions.SaveLabels:
                    MessageBox.Show("To create a new text label, right-click on an empty area of the text label layer, " +
                        "and select the Add Text Label option.");
                    break;

                case EditOptions.EditLabel:
                    // The label cases act only when the first selected object is a TextLabel.
                    if (m_selection.Objects.Count > 0 && m_selection[0] is TextLabel)
                    {
                        // A boundary layer is edited only when it is also a LabelLayer, and only
                        // once, by this line.
                        if (layer is LabelLayer) ((LabelLayer)layer).EditLabel(m_selection[0] as TextLabel);
                    }
                    break;

                case EditOptions.CopyLabel:
                    // Copies the selected label to the click position pt.
                    if (m_selection.Objects.Count > 0 && m_selection[0] is TextLabel)
                    {
                        (layer as LabelLayer).CopyLabel(m_selection[0] as TextLabel, pt);
                        glControl.Invalidate();
                    }
                    break;

                case EditOptions.MoveLabel:
                    if (m_selection.Objects.Count > 0 && m_selection[0] is TextLabel)
                    {
                        (layer as LabelLayer).MoveLabel(m_selection[0] as TextLabel, pt);
                        glControl.Invalidate();
                    }
                    break;

                // Creates an empty-text label at the click position.
                case EditOptions.CreateLabel:
                    (layer as LabelLayer).CreateLabel(pt, "");
                    glControl.Invalidate();
                    break;

                case EditOptions.DeleteLabel:
                    if (m_selection.Objects.Count > 0 && m_selection[0] is TextLabel)
                    {
                        (layer as LabelLayer).DeleteLabel(m_selection[0] as TextLabel);
                        // The deleted label is also removed from slot 0 of the selection, so the
                        // selection does not keep pointing to it.
                        m_selection.Objects.RemoveAt(0);
                        glControl.Invalidate();
                    }
                    break;

                case EditOptions.FlipLabelHAlign:
                    // The flip and visibility cases change the TextLabel directly, without going
                    // through the label layer.
                    if (m_selection.Objects.Count > 0 && m_selection[0] is TextLabel)
                    {
                        ((TextLabel)m_selection[0]).FlipHorizontalAlignment();
                        glControl.Invalidate();
                    }
                    break;

                case EditOptions.FlipLabelVAlign:
                    if (m_selection.Objects.Count > 0 && m_selection[0] is TextLabel)
                    {
                        ((TextLabel)m_selection[0]).FlipVerticalAlignment();
                        glControl.Invalidate();
                    }
                    break;

                case EditOptions.TurnOffLabel:
                    if (m_selection.Objects.Count > 0 && m_selection[0] is TextLabel)
                    {
                        ((TextLabel)m_selection[0]).ToggleVisibility();
                        glControl.Invalidate();
                    }
                    break;

                //=============================
                // Bed Configuration
                //=============================
                case EditOptions.LoadSedBedCore:
                    // Any exception from the dialog, the file read or the layer setup is shown in
                    // an error box, and no layer is added.
                    try
                    {
                        OpenFileDialog openFileDialog = new OpenFileDialog();
                        openFileDialog.Filter = "Sediment Bed Configurations (*.bcf) | *.bcf";
                        // The dialog starts in the stored working folder. The folder is updated
                        // only after the cores are read and the layer is added.
                        openFileDialog.InitialDirectory = FolderSettings.GetWorkingFolder();

                        if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            // The layer returned by the reader is set to be selectable and
                            // editable. Its OnModifyData and OnViewExtent events are wired before
                            // it is added to m_layers and made the selected layer.
                            EE_BedCoreViewLayer mslayer = BedSediment.ReadSedimentBedCores(openFileDialog.FileName);
                            mslayer.Type = LayerType.SedimentBedLayer;
                            mslayer.Name = "Sediment Bed Coring Layer";
                            mslayer.IsSelectable = true;
                            mslayer.IsEditable = true;
                            mslayer.OnModifyData += new EventHandler<EventArgs>(BedCoreLayer_OnModifyData);
                            mslayer.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);
                            m_layers.AddLayer(mslayer, true, true);
                            layerControl.SelectedLayer = mslayer;
                            glControl.Invalidate();
                            EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog.FileName));
                        }
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Can Not Open The File.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;

                case EditOptions.EditSedBedCore:
                    // Guards the index from the menu: the selection must hold at least index+1
                    // entries, and that entry must be a BedCore. For example, with 2 selected
                    // objects, index 2 breaks out here.
                    if (m_selection.Objects.Count <= index || m_selection[index] as BedCore == null) break;
                    BedSediment.EditBedCore(this, layer as EE_BedCoreViewLayer, m_selection[index] as BedCore);
                    break;

                case EditOptions.CopySedBedCore:
                    if (m_selection.Objects.Count <= index || m_selection[index] as BedCore == null) break;
                    // Copies the chosen core to the click position pt.
                    BedSediment.CopyBedCore(layer as EE_BedCoreViewLayer, m_selection[index] as BedCore, pt);
                    glControl.Invalidate();
                    break;

                case EditOptions.MoveSedBedCore:
                    if (m_selection.Objects.Count <= index || m_selection[index] as BedCore == null) break;
                    // Moves the chosen core to pt, with the same index guard.
                    BedSediment.MoveBedCore(layer as EE_BedCoreViewLayer, m_selection[index] as BedCore, pt);
                    glControl.Invalidate();
                    break;

                case EditOptions.CreateSedBedCore:
                    // Creates a core at pt with no selection check. The form is passed as the
                    // owner.
                    BedSediment.CreateBedCore(this, layer as EE_BedCoreViewLayer, pt);
                    glControl.Invalidate();
                    break;

                case EditOptions.DeleteSedBedCore:
                    if (m_selection.Objects.Count <= index || m_selection[index] as BedCore == null) break;
                    // Anything other than OK in the confirmation leaves the core in place.
                    if (MessageBox.Show(EVRALIX.EFDC.Constants.DoYouWantToDeleteBedCore, EE_Config.ApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) break;

                    BedSediment.DeleteBedCore(layer as EE_BedCoreViewLayer, m_selection[index] as BedCore);
                    glControl.Invalidate();
                    break;

                //=============================
                // Ship Track
                //=============================
                case EditOptions.addshipsed:
                    MessageBox.Show("This feature is under development.");
                    break;

                case EditOptions.editshipsed:
                    MessageBox.Show("Not Yet Available");
                    break;

                case EditOptions.removeshipsed:
                    MessageBox.Show("Not Yet Available");
                    break;

                case EditOptions.importshipsed:
                    MessageBox.Show("Not Yet Available");
                    break;

                case EditOptions.exportshipsed:
                    MessageBox.Show("Not Yet Available");
                    break;

                case EditOptions.viewshipsed:
                    MessageBox.Show("Not Yet Available");
                    break;

                case EditOptions.backgroundcolor:
                    MessageBox.Show("Not Yet Available in this Version");
                    break;

                case EditOptions.backgroundimage:
                    MessageBox.Show("Not Yet Available in this Version");
                    break;

                case EditOptions.AddTrackPoint:
                    // Needs the first selection entry to be a SelectedObject. Its first inner
                    // object is taken as the ShipInfo to edit.
                    if (m_selection.IsSelectionObject(0) == false)
                        return;
                    ShipTrackLayer shlayer = (ShipTrackLayer)layer;
                    selObj = (SelectedObject)m_selection[0];
                    EVRALIX.EFDC.ShipInfo shipobject = (EVRALIX.EFDC.ShipInfo)selObj.Objects[0];
                    // A false result from EditShip returns without redrawing.
                    if ((layer as ShipTrackLayer).EditShip(shipobject) == false)
                        return;

                    shlayer.ReDraw();
                    glControl.Invalidate();
                    break;

                case EditOptions.editshipsedtrackpt:
                    break;

                case EditOptions.InsertTrackPoint:
                    if (m_selection.IsSelectionObject(0) == false)
                        return;

                    ShipTrackLayer ishlayer = (ShipTrackLayer)layer;
                    selObj = (SelectedObject)m_selection[0];
                    EVRALIX.EFDC.ShipInfo ishipobject = (EVRALIX.EFDC.ShipInfo)selObj.Objects[0];

                    // The selection tolerance m_sel_tol, converted by m_viewer.Distance, is the
                    // search distance handed to InsertTrackPoint.
                    float iddis = (float)m_viewer.Distance(m_sel_tol);
                    EVRALIX.EFDC.ShipTrack itrack = null;
                    int iitrackindex = -1;

                    EVRALIX.EFDC.ShipTrackPoint ishippoint = ishlayer.InsertTrackPoint(ishipobject, pt, iddis, out itrack, out iitrackindex);
                    // Returns without changing the selection when no point was inserted or no
                    // track was found.
                    if (ishippoint == null || itrack == null) return;

                    // The new selection keeps the ship's first index and adds the track, its
                    // index, and the new point's position in itrack.track. The point's x and y are
                    // the selection coordinates.
                    selObj = new SelectedObject(ObjectType.ShipTrackPoint, ishlayer, ishipobject, selObj.Indices[0], itrack, iitrackindex, ishippoint, itrack.track.IndexOf(ishippoint), 0d, ishippoint.x, ishippoint.y);
                    // Replaces the old ship selection with the inserted point, so the point is the
                    // one selected after the redraw.
                    m_selection.Clear(false);
                    m_selection.Add(selObj);
                    ishlayer.ReDraw();

                    // Refreshes the cell information for the new selection before the final
                    // repaint.
                    GetCellInfo(true);
                    glControl.Invalidate();
                    break;

                case EditOptions.MoveTrackPoint:
                    if (m_selection.IsSelectionObject(0) == false)
                        return;

                    selObj = (SelectedObject)m_selection[0];
                    break;

                case EditOptions.DeleteTrackPoint:
                    if (m_selection.IsSelectionObject(0) == false)
                        return;

                    // Deletion is handed to ShipInfoDelete with the selected ship track layer and
                    // the first selection entry.
                    ShipInfoDelete((ShipTrackLayer)layer, (SelectedObject)m_selection[0]);
                    break;

                //=============================
                // Cell Editing
                //=============================
                case EditOptions.editlayervalue:
                    // Requires the selected layer to be an EFDC_Layer. The clicked cell and that
                    // layer are passed to EditCellValue.
                    if (!(layerControl.SelectedLayer is EFDC_Layer)) return;
                    EFDC_Layer vlayer = (EFDC_Layer)layerControl.SelectedLayer;
                    EditCellValue(cell, vlayer);
                    break;

                case EditOptions.InterpCellXYZData:
                    // Interpolation targets layerControl.EditingLayer, not the selected layer. Any
                    // other layer type only gets a message.
                    if (layerControl.EditingLayer is EE_Surface)
                    {
                        frmInterpData frmID = new frmInterpData((EE_Surface)layerControl.EditingLayer, m_layers, m_selection);
                        SetControlCenter(frmID);
                        DialogResult idResult = frmID.ShowDialog(this);
                        frmID.Dispose();
                        // Cancel returns without redrawing or logging.
                        if (idResult != DialogResult.OK) return;

                        ((EE_Surface)layerControl.EditingLayer).ReDraw();
                        glControl.Invalidate();
                        TrackLogs.InsertCode(17013, "");
                    }
                    else
                    {
                        MessageBox.Show("The current editing layer is not a surface layer.");
                    }
                    break;

                case EditOptions.ExportCellXYZFile:
                    try
                    {
                        // The working folder is updated and the code logged only after
                        // ExportSelection returns. A failing export, or a selected layer that is
                        // not an EE_Surface, ends in the error box.
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "All Files (*.*) | *.*";
                        saveFileDialog.InitialDirectory = FolderSettings.GetWorkingFolder();

                        if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            m_selection.ExportSelection(saveFileDialog.FileName, (EE_Surface)layerControl.SelectedLayer);
                            EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(saveFileDialog.FileName));
                            TrackLogs.InsertCode(17014, "");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Can Not Save The File.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;

                case EditOptions.CreateCellPolyline:
                    // Builds a polygon from the currently selected cells.
                    GeneratePolygonFromSelectedCells();
                    break;

                case EditOptions.EditCellProperties:
                    // Passes the whole selection, not only the clicked cell.
                    EditCellProperties(m_selection);
                    break;

                case EditOptions.polygonselect:
                    // Only switches the mouse mode. The polygon is drawn by later mouse input.
                    ChangeMouseModeState(MouseMode.SelectPolygon);
                    break;

                // All three zoom options go to ApplyEditOption with the option unchanged.
                case EditOptions.zoomextent:
                case EditOptions.zoomlayer:
                case EditOptions.zoomselection:
                    ApplyEditOption(oeo.Option);
                    break;

                case EditOptions.GetCoordinates:
                    // Stores the text under the named clipboard format given here, not the
                    // standard text format. A click at (100.5, 200) gives "X,Y", a line break,
                    // then "100.5,200".
                    System.Windows.Forms.Clipboard.SetData("Tooekeotkeortplmd", string.Format("X,Y\r\n{0},{1}", pt.X, pt.Y));
                    System.Windows.Forms.MessageBox.Show("Copied");
                    break;
                // Options with no case here do nothing.
                default:
                    break;
            }
        }

    }

}
