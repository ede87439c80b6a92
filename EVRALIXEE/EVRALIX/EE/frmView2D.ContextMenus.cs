/*
 * Builds the right-click menus and arrow-key navigation for the 2D map view, and copies the
 * rendered view into a bitmap. HandleContextMenu clears the shared menu and hands off to one
 * builder chosen by the type of the layer selected in the layer panel. Each builder finds what
 * lies under the clicked point (a grid cell, label, station or ship) and adds entries through
 * MenuItemAdd, tagging each with an EditOptions value, the target object and the point. The menu
 * is shown only if a builder added at least one item. MoveCell changes the shared selection, then
 * redraws and refreshes the cell info.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Linq;

using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
  public partial class frmView2D : Form
  {
    #region [ Methods to return current view as .Bitmap ]

    /// <summary>
    /// Copies the rendered view into a new bitmap the size of rect, placing it by where the control
    /// sits on screen relative to rect. For example, with the control at screen (100,50) and rect
    /// at (80,40), the view is drawn at (20,10).
    /// </summary>
    private Bitmap GetControlBitmap(Control ctrl, System.Drawing.Rectangle rect)
    {
      Bitmap bmp = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb);
      System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);
      Bitmap bmp2 = GetBitmap(false);
      System.Drawing.Point pt = WinCapture.PointToCurrentScreen(ctrl, System.Drawing.Point.Empty);
      g.DrawImage(bmp2, new System.Drawing.Point(pt.X - rect.X, pt.Y - rect.Y));
      g.Dispose();
      return bmp;
    }
    #endregion

    #region [ Cell Navigation and Context Menus ]

    /// <summary>
    /// Arrow-key navigation: a selected grid cell moves to a neighbouring cell, while a selected
    /// ship track steps between tracks with dirJ and between track points with dirI.
    /// </summary>
    public void MoveCell(int dirI, int dirJ)
    {
      EFDC.Cell cell = m_selection.AsGridCell();
      if (cell != null)
      {
        cell = cell.Grid.MoveCell(cell, dirI, dirJ);
        // The selection is rebuilt and the grid's own selected flags are reset, so only the new
        // cell shows as selected.
        m_selection.Clear(false);
        m_selection.Add(cell);
        cell.Grid.ClearSelection();
        cell.IsSelected = true;
        glControl.Invalidate();
        GetCellInfo(true);
      }
      else if (m_selection.Count == 1 && m_selection.Objects[0] is SelectedObject)
      {
        SelectedObject obj = (SelectedObject)m_selection.Objects[0];
        if (obj.Type == ObjectType.ShipTrack)
        {
          ShipInfo ship = (ShipInfo)obj.Objects[0];
          // The track index wraps around: with 3 tracks, stepping forward from index 2 gives 3,
          // which becomes 0, and stepping back from 0 gives -1, which becomes 2.
          int ti = obj.Indices[1] + dirJ;
          if (ti >= ship.Tracks.Count)
            ti = 0;
          if (ti < 0)
            ti = ship.Tracks.Count - 1;
          ShipTrack track = ship.Tracks[ti];
          // If the selection holds only ship and track with no point, dirI itself is used as the
          // point index. A dirI of -999 jumps to the first point and +999 to the last; the +999
          // test comes second, so it overrides the first-point reset.
          int pi = obj.Indices.Count > 2 ? obj.Indices[2] + dirI : dirI;
          if (pi >= track.track.Count || dirI == -999)
            pi = 0;
          if (pi < 0 || dirI == +999)
            pi = track.track.Count - 1;
          // With an empty point list and the last-point rule, pi becomes -1, and the selection is
          // left unchanged.
          if (pi >= 0)
          {
            obj.Indices[1] = ti;
            if (obj.Indices.Count > 2)
              obj.Indices[2] = pi;
            obj.Objects[1] = track;
            if (obj.Objects.Count > 2)
              obj.Objects[2] = track.track[pi];
            glControl.Invalidate();
            GetCellInfo(true);
          }
        }
      }
    }
    /// <summary>
    /// Only the first matching layer-type branch runs, so the order of these checks decides which
    /// menu a layer gets.
    /// </summary>
    public void HandleContextMenu(Point3D pt, System.Drawing.Point pos)
    {
      // The menu object is reused, so items from the last right-click must be cleared first.
      m_menu.MenuItems.Clear();
      object layer = layerControl.SelectedLayer;
      if (layer is BoundaryLayer)
      {
        BoundaryLayer bndy = layer as BoundaryLayer;
        if (bndy.IsVisible && (bndy.IsSelectable || bndy.IsEditable))
          BoundaryContextMenu(bndy, pt);
      }
      else if (layer is ConnectionLayer)
        ConnectionContextMenu(layer as ConnectionLayer, pt);
      else if (layer is MaskLayer)
        MaskContextMenu(layer as MaskLayer, pt);
      else if (layer is GridLayer)
        GridContextMenu(layer as GridLayer, pt);
      else if (layer is LabelLayer)
      {
        LabelLayer ll = (LabelLayer)layer;
        if (ll.IsVisible && ll.IsSelectable)
        {
          // A right-click on a label layer replaces the selection with the label under the cursor,
          // if there is one. The label menu is built even when nothing was hit.
          m_selection.Clear(false);
          float d = (float)m_viewer.Distance(m_sel_tol);
          object obj = ll.GetObjectAt(pt, d);
          if (obj is TextLabel)
            m_selection.Add(obj);
        }
        LabelContextMenu(layer as LabelLayer, pt);
      }
      else if (layer is EE_BedCoreViewLayer)
        BedCoreContextMenu(layer as EE_BedCoreViewLayer, pt);
      else if (layer is ScatterLayer)
        ScatterLayerContextMenu(layer as ScatterLayer, pt);
      else if (layer is EE_Surface)
      {
        EE_Surface l = (EE_Surface)layer;
        EE_SurfaceContextMenu(l, pt);
      }
      else if (layer is EE_Vector2D)
      {
        EE_Vector2D l = (EE_Vector2D)layer;
        EE_Vector2DContextMenu(l, pt);
      }
      else if (layer is StationLayer)
      {
        StationLayer l = (StationLayer)layer;
        // The station's parameter picks which module's series are searched. The series found, or
        // null if none is near enough, is kept in m_WeightingSeries, since its menu items carry no
        // target object.
        if (l.Parameter.ID == Parameters.WindWeight)
          m_WeightingSeries = WeightingStationContextMenu(this.m_model.WindModule.WSER, pt);
        else if (l.Parameter.ID == Parameters.AtmWeight)
          m_WeightingSeries = WeightingStationContextMenu(this.m_model.AtmModule.ASER, pt);
        else if (l.Parameter.ID == Parameters.IceWeight)
          m_WeightingSeries = WeightingStationContextMenu(this.m_model.IceModule.ISER, pt);
      }
      else if(layer is CalibrationStationLayer)
      {
        CalibrationContextMenu(layer, pt);
      }
      else if (layer is ShipTrackLayer)
        ShipTrackContextMenu(layer as ShipTrackLayer, pt);
      else
        GeneralContextMenu(null, pt);
      // An empty menu is never shown, so a click that matches nothing opens no menu.
      if (m_menu.MenuItems.Count > 0)
        m_menu.Show(glControl, pos);
    }
    public void ShipTrackContextMenu(ShipTrackLayer layer, Point3D pt)
    {
      // This menu needs a ship-track selection object at index 0.
      if (!m_selection.IsSelectionObject(0)) return;
      SelectedObject obj = (SelectedObject)m_selection.Objects[0];
      string template = "Move {0}";
      // Previous Ship is offered even when the layer is read-only. All other moves need an
      // editable layer.
      MenuItemAdd(string.Format(template, "Previous Ship"), EditOptions.srPrevShip, obj, pt);
      if (layer.IsEditable)
      {
        MenuItemAdd(string.Format(template, "Next Ship"), EditOptions.srNextShip, obj, pt);
        obj = (SelectedObject)m_selection[0];
        if (obj.Level > 2) //the point (track) in a shiptrack is selected
        {
          MenuItemAdd(string.Format(template, "Next Track Point"), EditOptions.srNextShipPoint, obj, pt);
          MenuItemAdd(string.Format(template, "Previous Track Point"), EditOptions.srPrevShipPoint, obj, pt);
        }
        MenuItemAdd(string.Format(template, "Next Track"), EditOptions.srNextShipTrack, obj, pt);
        MenuItemAdd(string.Format(template, "Previous Track"), EditOptions.srPrevShipTrack, obj, pt);
      }
    }
    public void GeneralContextMenu(object layer, Point3D pt)
    {
      MenuItemAdd("Clear All Selections", EditOptions.ClearSelection, null, pt);
    }
    /// <summary>
    /// The layer argument is not used; the layer is read again from the layer panel. The table
    /// entry is always added, with a null station when nothing lies within tolerance.
    /// </summary>
    public void CalibrationContextMenu(object layer, Point3D pt)
    {
      float tol = (float)m_viewer.Distance(m_sel_tol);
      if (!(layerControl.SelectedLayer is CalibrationStationLayer)) return;
      CalibrationStationLayer qlyr = (CalibrationStationLayer)layerControl.SelectedLayer;
      object obj = qlyr.GetObjectAt(pt, tol);
      Station stat = null;
      if (obj is Station && qlyr != null)
      {
        stat = (Station)obj;
        MenuItemAdd("Edit Weighting Station ...", EditOptions.EditWeightingStation, stat, pt);
      }
      MenuItemAdd("Display Station Table ...", EditOptions.ViewWeightingStation, stat, pt);
    }
    public void EE_SurfaceContextMenu(EE_Surface layer, Point3D pt)
    {
      // The cell is looked up on the surface layer passed in, but the group and edit checks use
      // the panel's selected layer as an EFDC_Layer.
      if (!(layerControl.SelectedLayer is EFDC_Layer))
        return;
      EFDC_Layer eLayerGC = (EFDC_Layer)layerControl.SelectedLayer;
      object obj = layer.GetGridCellAtPoint(pt, 0);
      if (obj is EFDC.Cell && eLayerGC != null)
      {
        EFDC.Cell cell = (EFDC.Cell)obj;
        if (eLayerGC.Group == Group.Bottom)
          MenuItemAdd("Edit Selected Grid Nodes ...", EditOptions.EditSelectedDemCells, cell, pt);
        if (m_selection != null && m_selection.Objects.Count > 0)
        {
        //Enable ReInterpolation Method, meaning we re-run bathymetry interpolation on some subset of the grid, some subset of the bathymetry
          MenuItemAdd("Re-Interpolate Selected Grid Cells", EditOptions.InterpCellXYZData, cell, pt);
          MenuItemAdd("Revert Selected Grid Cells to Previous", EditOptions.RevertSelectedCells, cell, pt);
          MenuItemAdd("Flip Polygons Along Connections", EditOptions.RefreshSelectedCells, cell, pt);
          // Joining and splitting are offered only with exactly one selected object, an editable
          // layer and the time index at 0.
          if (m_selection.Objects.Count == 1 && eLayerGC.IsEditable && timeControl.Index == 0)
          {
            MenuItemAdd("Join Two Grid Cells into One", EditOptions.Join2Cells, cell, pt);
            MenuItemAdd("Split One Grid Cell into Two", EditOptions.SplitCells, cell, pt);
          }
        }
      }
    }
    public void EE_Vector2DContextMenu(EE_Vector2D layer, Point3D pt)
    {
    }
    public void GridContextMenu(GridLayer layer, Point3D pt)
    {
      // With an empty selection this menu gets no items, because every entry acts on the selected
      // cells.
      if (m_selection == null || m_selection.Count == 0) return;
      object obj = layer.GetGridCellAtPoint(pt, 0);
      if (obj is EFDC.Cell)
      {
        EFDC.Cell cel = (EFDC.Cell)obj;
        if (layer.IsEditable)
        {
          // An active cell under the cursor brings the edit and deactivate entries; an inactive
          // one offers only activation.
          if (cel != null && cel.IsActive)
          {
            MenuItemAdd("Format Selected Grid Cells", EditOptions.FormatCells, cel, pt);
            MenuItemAdd("Shift Selected Grid Cells", EditOptions.ShiftCells, cel, pt);
            MenuItemAdd("Zero Selected Grid Cells", EditOptions.ZeroCells, cel, pt);
            MenuItemAdd("Deactivate Selected Grid Cells", EditOptions.RemoveGridCell, cel, pt);
          }
          else
          {
            MenuItemAdd("Activate Selected Inactive Grid Cells", EditOptions.AddGridCell, cel, pt);
          }
          // The triangular type of the selection chooses the entries: 0 offers both U and V, 1
          // only V, 2 only U, and any other value adds none.
          int t = m_model.Grid.TriangularType(m_selection.AsGridCells());
          if (t == 0)
          {
            MenuItemAdd("Select U-Velocity Triangular Cells", EditOptions.SelectTriangularCellsU, cel, pt);
            MenuItemAdd("Select V-Velocity Triangular Cells", EditOptions.SelectTriangularCellsV, cel, pt);
          }
          else if (t == 1)
            MenuItemAdd("Select V-Velocity Triangular Cells", EditOptions.SelectTriangularCellsV, cel, pt);
          else if (t == 2)
            MenuItemAdd("Select U-Velocity Triangular Cells", EditOptions.SelectTriangularCellsU, cel, pt);
        }
      }
    }
    public void ConnectionContextMenu(ConnectionLayer layer, Point3D pt)
    {
      object obj = layer.GetGridCellAtPoint(pt, 0);
      if (obj is EFDC.Cell)
      {
        EFDC.Cell cell = (EFDC.Cell)obj;
        // The connector lookups at the cell's column and row show whether a connection already
        // starts here.
        EFDC.Cell north = (EFDC.Cell)layer.GetConnectorNS(cell.Col, cell.Row);
        EFDC.Cell east = (EFDC.Cell)layer.GetConnectorEW(cell.Col, cell.Row);
        if (north == null && east == null)
        {
          // Adding or removing a north connection is offered only when the cell lacks a north or
          // south neighbour, and east only when it lacks an east or west neighbour.
          if (cell.North == null || cell.South == null)
          {
            MenuItemAdd("Add Connection North", EditOptions.AddNSConnection, cell, pt);
            MenuItemAdd("Remove Connection North", EditOptions.DeleteNSConnection, cell, pt);
          }
          if (cell.East == null || cell.West == null)
          {
            MenuItemAdd("Add Connection East", EditOptions.AddEWConnection, cell, pt);
            MenuItemAdd("Remove Connection East", EditOptions.DeleteEWConnection, cell, pt);
          }
        }
        else
        {
          // When both connectors exist, only the north entries are offered.
          if (north != null)
          {
            MenuItemAdd("Flip Connection North...", EditOptions.FlipConnectionNorth, cell, pt);
            MenuItemAdd("Format Connection North...", EditOptions.FormatConnectionNorth, cell, pt);
            MenuItemAdd("Delete Selected Connection North", EditOptions.DeleteNSSelected, cell, pt);
          }
          else if (east != null)
          {
            MenuItemAdd("Flip Connection East...", EditOptions.FlipConnectionEast, cell, pt);
            MenuItemAdd("Format Connection East...", EditOptions.FormatConnectionEast, cell, pt);
            MenuItemAdd("Delete Selected Connection East", EditOptions.DeleteEWSelected, cell, pt);
          }
        }
      }
    }
    public EFDC.EFDC_DataSeries WeightingStationContextMenu(IEnumerable<EVRALIX.EFDC.EFDC_DataSeries> series, Point3D pt)
    {
      float tol = (float)m_viewer.Distance(m_sel_tol);
      foreach (EVRALIX.EFDC.EFDC_DataSeries currentWeightStation in series)
      {
        // Plain 2D distance is used. A station at (3,4) clicked at (0,0) lies 5 away and matches
        // when the tolerance is above 5. The first station within tolerance wins and later ones
        // are not checked.
        if (Math.Sqrt(Math.Pow(currentWeightStation.X - pt.X, 2) + Math.Pow(currentWeightStation.Y - pt.Y, 2)) < tol)
        { 
          // The items carry no target; the caller keeps the returned series as the object to act
          // on.
          MenuItemAdd("Edit Weighting Station ...", EditOptions.EditWeightingStation, null, pt);
          MenuItemAdd("Display Weighting ISER Table ...", EditOptions.ViewWeightingStation, null, pt);
          MenuItemAdd("Display Weighting Station Values ...", EditOptions.DisplayWeightingValues, null, pt);
          return currentWeightStation;
        }
      }
      return null;
    }
    public void MaskContextMenu(MaskLayer layer, Point3D pt)
    {
      if (!layer.IsVisible || !layer.IsEditable) return;
      object obj = layer.GetGridCellAtPoint(pt, 0);
      if (obj is EFDC.Cell)
      {
        EFDC.Cell cell = (EFDC.Cell)obj;
        bool bMaskedWest = cell.MaskedWest;
        bool bMaskedSouth = cell.MaskedSouth;
        // A face counts as blocked when sill plus draft is nonzero. For example, a sill of 0.3
        // with a draft of 0 gives 0.3, so it is blocked.
        bool bBlockedSouth = ((cell.BLSILLU + cell.BLDRAFTU) != 0);
        bool bBlockedWest = ((cell.BLSILLV + cell.BLDRAFTV) != 0);

        // The format entry is always offered for the cell under the cursor.
        MenuItemAdd("Format Selected Cell Mask", EditOptions.EditBlockingMask, cell, pt);

        // The whole-cell entries are checked in order: unblock if blocked on both faces, else
        // unmask if masked on both, else mask only if the cell has no mask or block at all.
        if (bBlockedSouth && bBlockedWest)
          MenuItemAdd("Unblock Selected Grid Cell", EditOptions.DeleteBothBlocks, cell, pt);
        else if (bMaskedWest && bMaskedSouth)
          MenuItemAdd("Unmask Selected Grid Cell", EditOptions.DeleteBothMasks, cell, pt);
        else if (!bMaskedWest && !bMaskedSouth && !bBlockedSouth && !bBlockedWest)
        {
          MenuItemAdd("Mask Selected Grid Cell", EditOptions.AddBothMasks, cell, pt);
          // A tracking code is logged each time an add-mask entry is offered, not when it is
          // chosen.
          TrackLogs.InsertCode(1260004, "");
        }

        // Each face then gets one entry. Unblocking comes first; otherwise the entry depends on
        // the mask flag tested here, and a mask is offered when neither applies.
        if (bBlockedSouth)
          MenuItemAdd("Unblock Selected Grid Cell South", EditOptions.DeleteSouthBlock, cell, pt);
        else if (bMaskedWest)
          MenuItemAdd("Unmask Selected Grid Cell South", EditOptions.DeleteSouthMask, cell, pt);
        else
        {
          MenuItemAdd("Mask Selected Grid Cell South", EditOptions.AddSouthMask, cell, pt);
          TrackLogs.InsertCode(1260005, "");
        }

        if (bBlockedWest)
          MenuItemAdd("Unblock Selected Grid Cell West", EditOptions.DeleteWestBlock, cell, pt);
        else if (bMaskedSouth)
          MenuItemAdd("Unmask Selected Grid Cell West", EditOptions.DeleteWestMask, cell, pt);
        else
        {
          MenuItemAdd("Mask Selected Grid Cell West", EditOptions.AddWestMask, cell, pt);
          TrackLogs.InsertCode(1260006, "");
        }
      }
    }
    #endregion
  }
}
