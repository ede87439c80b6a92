/*
 * Builds the text and property views for whatever is selected in the 2D plan view, and picks grid
 * cells by line, rectangle, circle or polygon. SelectObjectsByShape fills m_selection from the
 * mouse points. GetCellInfo then reads that selection and builds the floating lblInfo text. For a
 * cell, it walks m_layers and hands each visible, selectable layer to GetLayerValueInfo,
 * GetVelocityInfo or GetMHKDeviceInfo, which read the view's time from timeControl and data from
 * m_model. EditCellProperties and DeleteSelectedValues act on the same selection through the first
 * visible, editable surface layer. The three CellInfo_Mouse handlers share m_MoveCellInfo, m_oldX
 * and m_oldY to let the user drag the info label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace EVRALIX.EE
{
  public partial class frmView2D : System.Windows.Forms.Form
  {
    /// <summary>
    /// Turns the finished mouse gesture for the current mode into selected objects. m_prev and
    /// m_current are the two drag points for line, rectangle and circle, and m_poly holds the
    /// polygon vertices. If the mode is not one of the four select modes, nothing is found and
    /// m_selection is left alone, even when clearSelection is true.
    /// </summary>
    private void SelectObjectsByShape(bool clearSelection)
    {
      System.Collections.Generic.List<object> found = new System.Collections.Generic.List<object>();
      bool selected = false;
      switch (m_active_mode)
      {
      case EVRALIX.MouseMode.SelectLine:
        // When the editing layer is an EFDC_Layer, only that layer is searched; otherwise the
        // layer manager searches across its layers.
        if (layerControl.EditingLayer is EVRALIX.EFDC_Layer)
          ((EVRALIX.Layer)layerControl.EditingLayer).SelectByLine(found, m_prev, m_current);
        else
          ((EVRALIX.LayerManager)m_layers).SelectByLine(found, m_prev, m_current);
        selected = true;
        break;
      case EVRALIX.MouseMode.SelectRectangle:
        if (layerControl.EditingLayer is EVRALIX.EFDC_Layer)
          ((EVRALIX.Layer)layerControl.EditingLayer).SelectByRectangle(found, m_prev, m_current);
        else
          ((EVRALIX.LayerManager)m_layers).SelectByRectangle(found, m_prev, m_current);
        selected = true;
        break;
      case EVRALIX.MouseMode.SelectCircle:
        if (layerControl.EditingLayer is EVRALIX.EFDC_Layer)
          ((EVRALIX.Layer)layerControl.EditingLayer).SelectByCirle(found, m_prev, m_current);
        else
          ((EVRALIX.LayerManager)m_layers).SelectByCirle(found, m_prev, m_current);
        selected = true;
        break;
      case EVRALIX.MouseMode.SelectPolygon:
        if (layerControl.EditingLayer is EVRALIX.EFDC_Layer)
          ((EVRALIX.Layer)layerControl.EditingLayer).SelectByPolygon(found, m_poly.ToArray());
        else
          ((EVRALIX.LayerManager)m_layers).SelectByPolygon(found, ((EVRALIX.PointCollection)m_poly).ToArray());
        ((EVRALIX.PointCollection)m_poly).Clear();
        m_draw = EVRALIX.DrawMode.None;
        selected = true;
        break;
      }
      
      // The selection is only replaced or extended after a shape query has run, so clearSelection
      // true means replace and false means add to it.
      if(selected)
      {
        if (clearSelection)
          m_selection.Clear(false);

        m_selection.AddRange(found);
      }
    }

    /// <summary>
    /// Formats one layer's value at one cell as a line of the info text, or returns an empty
    /// string. Values are read at data[cell.ID - 1] because cell IDs start at 1, so cell 5 reads
    /// data[4]. Most branches pass the value through parameter.DisplayValue and the caller's number
    /// format. TotalHead, Bed_Map, MPISubdomain and WQ_Zone print the raw value instead.
    /// </summary>
    private string GetLayerValueInfo(EVRALIX.EFDC_Layer layer, EVRALIX.EFDC.Cell cell, float[] data, string format)
    {
      string name;
      EVRALIX.EFDC.Parameter.Parameter parameter;
      
      name = "";
      parameter = layer.Parameter;
      // The LPT check comes before the null-data test, so drifter layers work without a data
      // array. The count is the number of drifters whose L array has at least two entries and
      // whose L[1] resolves to this cell in the model grid.
      if (parameter.Group == EVRALIX.EFDC.Group.LPT && layer is EVRALIX.EFDC.LPTLayer)
      {
        int count = System.Linq.Enumerable.ToList<EVRALIX.EFDC.DrifterPosition>(System.Linq.Enumerable.Where<EVRALIX.EFDC.DrifterPosition>(((EFDC.LPTLayer)layer).Drifters, new System.Func<EVRALIX.EFDC.DrifterPosition, bool>(d => d.L != null && d.L.Length > 1 && m_model.Grid.Cell(d.L[1]) == cell))).Count;
        return string.Format(HiddenStrings.EEStrings.Get(755366490 ^ 755191172), count);
      }
      // GetCellInfo writes elevation and depth lines itself, so these parameters, and layers with
      // no data, add nothing here.
      if (data == null || parameter.ID == EVRALIX.EFDC.Parameters.WaterElevation || parameter.ID == EVRALIX.EFDC.Parameters.WaterDepth)
        return "";
      name = "";
      if (parameter.ID == EVRALIX.EFDC.Parameters.TotalHead)
        return string.Format(HiddenStrings.EEStrings.Get(unchecked(-(1700524139)) ^ -1700612205), HiddenStrings.EEStrings.Get(-1888641184 >> 4 ^ -118464022), data[cell.ID - 1].ToString());
      else if (parameter.ID == EVRALIX.EFDC.Parameters.Bed_Map)
        return string.Format(HiddenStrings.EEStrings.Get(~1418312919 ^ -1418659026), HiddenStrings.EEStrings.Get(-276598196 >> 3 ^ -34306371), data[cell.ID - 1].ToString());
      if (parameter.ID == EVRALIX.EFDC.Parameters.MPISubdomain || parameter.ID == EVRALIX.EFDC.Parameters.WQ_Zone)
        return string.Format(HiddenStrings.EEStrings.Get(116573156 ^ 116685794), parameter.Desc, data[cell.ID - 1].ToString());
      if (parameter.ID == EVRALIX.EFDC.Parameters.Dye)
      {
        // A composite dye layer takes its units from dye class 0. A single-class layer uses
        // ClassOption - 1, so ClassOption 2 reads Classes[1].
        if (layer is EVRALIX.EFDC.CompositeLayer)
          return string.Format(HiddenStrings.EEStrings.Get(968233399 ^ 967879149), layer.Name, parameter.DisplayValue(data[cell.ID - 1]).ToString(format), layer.Model.DyeModule.Classes[0].Units.Abbr);
        else
          return string.Format(HiddenStrings.EEStrings.Get(-1043233429 ^ -1042858703), layer.Name, parameter.DisplayValue(data[cell.ID - 1]).ToString(format), layer.Model.DyeModule.Classes[layer.ClassOption - 1].Units.Abbr);
      }
      else if (parameter.ID == EVRALIX.EFDC.Parameters.WQ_Bio)
      {
        EVRALIX.LayerOptions options;

        options = new EVRALIX.LayerOptions(layer);
        name = EVRALIX.EFDC.Parameter.Biota.NameWithUnit((EVRALIX.EFDC.WQBioUnitOptions)layer.WQOption, m_model, options, false);

        return string.Format(HiddenStrings.EEStrings.Get(-753834057 ^ 2076477289 ^ -1462544168), name, parameter.DisplayValue(data[cell.ID - 1]).ToString(format));
      }
      else if (parameter.ID == EVRALIX.EFDC.Parameters.WQ_Bio_Density)
      {
        name = EVRALIX.EFDC.Parameter.BiotaDensity.NameWithUnit((EVRALIX.EFDC.WQBioUnitOptions)layer.WQOption, m_model, layer.ClassOption, false);
        return string.Format(HiddenStrings.EEStrings.Get(703875731 ^ 703787669), name, parameter.DisplayValue(data[cell.ID - 1]).ToString(format));
      }
      else if (parameter.DisplayUnits != null && parameter.DisplayUnits.ToString() != "")
      {
        string units;

        units = parameter.DisplayUnits.Abbr;
        if (parameter.ID == EVRALIX.EFDC.Parameters.Bed_Toxics)
          EVRALIX.EFDC.Parameter.ToxicBed.GetLayerName(m_model, layer.ToxicOption, layer.LayerOption, layer.ClassOption, layer.Level, ref units, false);
        else if (parameter.ID == EVRALIX.EFDC.Parameters.Toxics)
          EVRALIX.EFDC.Parameter.ToxicWC.GetLayerName(m_model, layer.ToxicOption, layer.LayerOption, layer.ClassOption, ref units, false);

        return string.Format(HiddenStrings.EEStrings.Get(~-1546326241 ^ 1546496186), layer.Name, parameter.DisplayValue(data[cell.ID - 1]).ToString(format), units);
      }
      else
        return string.Format(HiddenStrings.EEStrings.Get(-78597962 >> 4 ^ -5000435), layer.Name, parameter.DisplayValue(data[cell.ID - 1]).ToString(format));
    }

    /// <summary>
    /// Starts a drag of the info label by recording where inside the label the button went down.
    /// </summary>
    private void CellInfo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      m_MoveCellInfo = true;
      m_oldX = e.X;
      m_oldY = e.Y;
    }

    /// <summary>
    /// Mouse coordinates here are relative to the label, so moving the label by the offset puts the
    /// cursor back at m_oldX, m_oldY inside it. That is why the old point never needs updating. For
    /// example, oldX 10 and e.X 15 shift the label 5 pixels right. Whichever label raised the event
    /// is the one that moves.
    /// </summary>
    private void CellInfo_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (m_MoveCellInfo)
      {
        lblInfo = (Label)sender;
        lblInfo.Location = new Point(lblInfo.Location.X - (m_oldX - e.X), lblInfo.Location.Y - (m_oldY - e.Y));
      }
    }

    /// <summary>
    /// Ends the drag so later mouse moves no longer shift the label.
    /// </summary>
    private void CellInfo_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      m_MoveCellInfo = false;
    }

    #region Public Methods
    /// <summary>
    /// Pushes this view's current time and play state to every frmView2D among the parent's MDI
    /// children, so all 2D views show the same time step after cell properties change. Then it
    /// repaints this view and refreshes the selection grid.
    /// </summary>
    public void CellsPropertiesUpdated(object sender, EventArgs e)
    {
      foreach (Form form in m_parent.MdiChildren)
      {
        if (form is EVRALIX.EE.frmView2D)
          (form as frmView2D).UpdateTime(true, this.timeControl.Value, this.timeControl.Play);
      }

      this.Refresh();
      UpdateSelection2DVGrid();
    }
    /// <summary>
    /// Shows the property grid only when exactly one grid cell is selected; any other selection
    /// hides it.
    /// </summary>
    public void EditCellProperties(EVRALIX.Selection selection)
    {
      if (selection.Count != 1)
      {
        objectProperties.Visible = false;
        return;
      }

      if (!(selection.Objects[0] is EVRALIX.EFDC.Cell))
      {
        objectProperties.Visible = false;
        return;
      }

      EVRALIX.EFDC.Cell cell = (EVRALIX.EFDC.Cell)selection.Objects[0];
      // Surface layers are tested before EFDC_Layer, so a surface never reaches the general
      // branch. Only the first visible, editable surface fills the grid, because of the break. The
      // EFDC_Layer branch does not break, so each visible, editable layer of that kind is called
      // in turn.
      foreach(object item in m_layers)
      {
        if (item is EVRALIX.EFDC.EE_Surface)
        {
          EVRALIX.EFDC.EE_Surface layer = (EVRALIX.EFDC.EE_Surface)item;
          if(layer.IsVisible && layer.IsEditable)
          {
            layer.Properties(objectProperties, cell);
            glControl.Invalidate();
            break;
          }
        }
        else if (item is EVRALIX.EFDC_Layer)
        {
          EVRALIX.EFDC_Layer layer = (EVRALIX.EFDC_Layer)item;
          if (layer.IsVisible && layer.IsEditable)
          {
            layer.Properties(objectProperties, cell);
            glControl.Invalidate();
          }
        }
      }

      // Focus goes to the grid even when no layer matched, and the action is logged under the 2D
      // info tracking code.
      objectProperties.Focus();
      EVRALIX.TrackLogs.InsertCode((int)EVRALIX.TrackingCode.Report_2D_Info, "");
    }

    /// <summary>
    /// Converts the wall-clock time to days since the model's base date and asks the model for the
    /// time list of the layer's parameter. The matching index comes back through timeIndex.
    /// </summary>
    private double[] GetLayerTimes(System.DateTime time, EVRALIX.EFDC_Layer layer, out double currentTime, out int timeIndex)
    {
      currentTime = time.Subtract(m_model.Timing.DateBase).TotalDays;
      return m_model.GetTimes(layer.Parameter.ID, currentTime, out timeIndex, false, null, -1);
    }

    /// <summary>
    /// Reports the MHK device attached to a cell. The device index is Veg - 91, so a Veg of 93
    /// selects device 2. That only happens if the model has at least three devices. Any
    /// out-of-range result gives an empty string.
    /// </summary>
    private string GetMHKDeviceInfo(EVRALIX.EFDC_Layer layer, EVRALIX.EFDC.Cell cell)
    {
      string info;
      int deviceIndex;
      EVRALIX.EFDC.MHKDevice device;
      
      info = "";
      if (layer == null || cell == null)
        return "";
      
      deviceIndex = cell.Veg - 91;
      if (-1 < deviceIndex && deviceIndex < m_model.MHK.Devices.Count)
      {
        device = m_model.MHK.Devices[deviceIndex];
        info = string.Format(HiddenStrings.EEStrings.Get(~1424388848 ^ -1424018061), new object[] { device.ID, device.BOFFMHK, device.BOFFSUP, device.CDSUP, device.CTMHK, device.DenMHK });
      }

      return info;
    }

    /// <summary>
    /// Builds a velocity line for one cell, or a bed-load line for Bed_LoadVector layers. It
    /// returns an empty string for a null layer or cell, for any other parameter, when no velocity
    /// file exists, or when the field read returns null.
    /// </summary>
    private string GetVelocityInfo(EVRALIX.EFDC_Layer layer, EVRALIX.EFDC.Cell cell)
    {
      string info; 
      int timeIndex;
      int[] cellIndices;
      double currentTime;
      float[] depths;
      float[] bottoms;
      float depth;
      float bottom;
      EVRALIX.EFDC.OutputVel velOutput;
      
      info = "";
      if (layer == null || cell == null)
        return "";

      switch ((int)layer.Parameter.ID)
      {
      case (int)EVRALIX.EFDC.Parameters.VelX:
      case (int)EVRALIX.EFDC.Parameters.VelY:
      case (int)EVRALIX.EFDC.Parameters.VelZ:
      case (int)EVRALIX.EFDC.Parameters.VelVec:
      case (int)EVRALIX.EFDC.Parameters.VelMag:
      case (int)EVRALIX.EFDC.Parameters.Bed_LoadVector:
      case (int)EVRALIX.EFDC.Parameters.VelFlow:
      case (int)EVRALIX.EFDC.Parameters.VelDir:
        break;
      default:
        return "";
      }

      timeIndex = 0;
      currentTime = 0;
      // Only the out values are needed here: currentTime in days and the result index for the
      // view's time.
      GetLayerTimes(timeControl.Value, layer, out currentTime, out timeIndex);

      // EEMET.NC is preferred and VEL.OUT is the fallback. This check also gates the bed-load
      // branch below, even though that branch reads through the parameter and not from the file.
      string chkPath = Path.Combine(m_model.WorkPath, "EEMET.NC");
      if (!File.Exists(chkPath))
      {
        chkPath = Path.Combine(m_model.WorkPath, "VEL.OUT");
        if (!File.Exists(chkPath))
          return "";
      }

      // Results are requested for just this one cell, as a zero-based index in a one-element
      // array.
      cellIndices = new int[1];
      cellIndices[0] = cell.ID - 1;

      depths = null;
      depths = m_model.Results.GetWaterDepth(currentTime, timeIndex, cellIndices, false);
      bottoms = null;
      // Time-varying bottom elevation is fetched only when LayerOption is -3. Otherwise, and
      // whenever a result lookup returns null, the cell's static BELV and Depth are used.
      if (layer.LayerOption == -3)
        bottoms = m_model.Results.GetBottomElevation(currentTime, timeIndex, cellIndices, false);
      depth = null != depths ? depths[0] : cell.Depth;
      bottom = null != bottoms ? bottoms[0] : cell.BELV;
      if ((int)layer.Parameter.ID == (int)EVRALIX.EFDC.Parameters.Bed_LoadVector)
      {
        EVRALIX.EFDC.Parameter.Parameter parameter;
        EVRALIX.LayerOptions options;
        float[][] values;
        float valueX;
        float valueY;
        double pbDirection;
        double magnitude;

        parameter = m_model.GetParameter(EVRALIX.EFDC.Parameters.Bed_LoadVector);
        options = new EVRALIX.LayerOptions(layer);
        values = parameter.GetPlanViewValues(currentTime, timeIndex, options, cellIndices);
        valueX = values[0][0];
        valueY = values[1][0];
        // 57.29577951308232 is 180 divided by pi, which turns radians into degrees. Atan2(x, y)
        // measures the angle from +Y toward +X. So x=1, y=0 gives 90 and x=0, y=1 gives 0. The
        // magnitude of x=3, y=4 is 5.
        pbDirection = 57.29577951308232 * Math.Atan2(valueX, valueY);
        magnitude = Math.Sqrt(valueX * valueX + valueY * valueY);
        info = string.Format(HiddenStrings.EEStrings.Get(527848753 ^ 527494249), new object[] { parameter.DisplayValue(valueX), parameter.DisplayValue(valueY), pbDirection, parameter.DisplayValue(magnitude), parameter.DisplayUnits.AsPrefix() });
        return info;
      }

      // The shared velocity reader is opened on the chosen file just for this read and closed
      // right after.
      velOutput = m_model.Results.OutputVel;
      velOutput.Open(chkPath, false);
      float[][][] velocities;

      velocities = velOutput.GetVelocityField(m_model.Grid, timeIndex, cellIndices);

      velOutput.Close();
      if (velocities == null)
        return "";
      
      float[][] aggregated;
      
      aggregated = new float[3][];
      // Each of the three velocity components is combined over depth with the layer's vertical
      // option and level. velocities[component][0] is the per-layer data of the single requested
      // cell.
      for (int component = 0; component < 3; component++)
        aggregated[component] = EVRALIX.EFDC.VerticalAggregation.AggregationWCbyCell(m_model, cell, layer.LayerOption, velocities[component][0], depth, bottom, layer.Level);
        
      float velX, velY, velZ;
      double direction, speed;
      EVRALIX.EFDC.Parameter.Parameter velParameter;
      
      velX = aggregated[0][0];
      velY = aggregated[1][0];
      velZ = aggregated[2][0];
      // Direction and speed use only the horizontal components. The vertical component is shown on
      // its own.
      direction = 57.29577951308232 * Math.Atan2(velX, velY);
      speed = Math.Sqrt(velX * velX + velY * velY);
      velParameter = m_model.GetParameter(EVRALIX.EFDC.Parameters.VelVec);
      info = string.Format(HiddenStrings.EEStrings.Get(-753834057 ^ 2076477289 ^ -1462544114), new object[] { velParameter.DisplayValue(velX), velParameter.DisplayValue(velY), velParameter.DisplayValue(velZ), direction, velParameter.DisplayValue(speed), velParameter.DisplayUnits.AsPrefix() });
      return info;
    }

    /// <summary>
    /// Rebuilds the floating info label from the single selected object. The label is hidden first,
    /// so every early return leaves it hidden. This covers an empty or multiple selection, an
    /// inactive cell, or an unsupported object.
    /// </summary>
    public void GetCellInfo(bool show)
    {
      this.lblInfo.Visible = false;
      if (!show || this.m_selection.Count != 1)
        return;

      if (this.m_selection.Objects[0] is EVRALIX.SelectedObject)
      {
        EVRALIX.SelectedObject so = (EVRALIX.SelectedObject)this.m_selection.Objects[0];
        // The first object of a SelectedObject is always cast to ShipInfo. Only the ShipInfo and
        // ShipTrackInfo types make the label visible.
        EVRALIX.EFDC.ShipInfo si = (EVRALIX.EFDC.ShipInfo)so.Objects[0];
        EVRALIX.EFDC.ShipTrack st = null;
        EVRALIX.EFDC.ShipTrackPoint stp = null;
        int trackNum = -1;
        int pointNum = -1;
        switch (so.Type)
        {
          case ObjectType.ShipInfo:

            this.lblInfo.Text = si.GetShipID();
            this.lblInfo.Text += si.GetInfo();
            this.lblInfo.Visible = true;
            break;

          case ObjectType.ShipTrackInfo:

            this.lblInfo.Text = si.GetShipID();
            this.lblInfo.Text += string.Format(HiddenStrings.EEStrings.Get(-541746003 ^ -541907253), si.gross_tonnage);
            // The track case reads Objects[1], so it expects at least two objects. Track and point
            // numbers are shown from 1, with Indices holding their zero-based positions.
            st = so.Objects[1] is EVRALIX.EFDC.ShipTrack ? (EVRALIX.EFDC.ShipTrack)so.Objects[1] : null;
            if (st != null)
            {
              trackNum = so.Indices[1];
              this.lblInfo.Text += string.Format(HiddenStrings.EEStrings.Get(unchecked(1262018005 - 1646246638) ^ -383805321), trackNum + 1, si.Tracks.Count);
              // If no point was picked, the first point of the track is shown as point 1.
              if (so.Objects.Count > 2 && so.Objects[2] is EVRALIX.EFDC.ShipTrackPoint)
              {
                pointNum = so.Indices[2];
                stp = (EVRALIX.EFDC.ShipTrackPoint)so.Objects[2];
              }
              else if (st.track.Count > 0)
              {
                pointNum = 0;
                stp = st.track[0];
              }
            }
            else if (so.Objects[1] is EVRALIX.EFDC.ShipTrackPoint)
            {
              pointNum = so.Indices[1];
              stp = (EVRALIX.EFDC.ShipTrackPoint)so.Objects[1];
            }
            else if (so.Objects.Count > 2 && so.Objects[2] is EVRALIX.EFDC.ShipTrackPoint)
            {
              pointNum = so.Indices[2];
              stp = (EVRALIX.EFDC.ShipTrackPoint)so.Objects[2];
            }
            if (stp != null)
            {
              // Without a track the total count is 0, so the point is shown as "n of 0".
              int count = st != null && st.track != null ? st.track.Count : 0;
              this.lblInfo.Text = this.lblInfo.Text + HiddenStrings.EEStrings.Get(1095179205 >> 2 ^ 274168881) + stp.GetInfo(string.Format(HiddenStrings.EEStrings.Get(2131573345 ^ -1795189775 ^ -336325802), pointNum + 1, count));
            }
            this.lblInfo.Visible = true;
            break;
        }
      }
      else
      {
        string cellInfo;
        double currentTime;
        int tsIndex;

        // Point and drifter selections get a one-line description and return before any cell
        // processing.
        if (this.m_selection.Objects[0] is EVRALIX.Point3D)
        {
          EVRALIX.Point3D point = (EVRALIX.Point3D)this.m_selection.Objects[0];
          if (layerControl.SelectedLayer is EVRALIX.EFDC.PropWashMeshLayer)
          {
            EVRALIX.EFDC.PropWashMeshLayer layer = (EVRALIX.EFDC.PropWashMeshLayer)layerControl.SelectedLayer;
            this.lblInfo.Text = string.Format(HiddenStrings.EEStrings.Get(-465711655 ^ -465864955), layer.Name, point.X, point.Y, point.Z);
          }
          else
            this.lblInfo.Text = string.Format(HiddenStrings.EEStrings.Get(~1582417295 ^ -1582792358), point.X, point.Y, point.Z);
          this.lblInfo.Visible = true;
          return;
        }

        if (this.m_selection.Objects[0] is EVRALIX.EFDC.DrifterPosition)
        { 
          EVRALIX.EFDC.DrifterPosition el = (EVRALIX.EFDC.DrifterPosition)this.m_selection.Objects[0];
          this.lblInfo.Text = string.Format(HiddenStrings.EEStrings.Get(-973872551 >> 3 ^ -122108115), el.ID);
          this.lblInfo.Visible = true;
          return;
        }
        
        if (!(this.m_selection.Objects[0] is EVRALIX.EFDC.Cell))
          return;

        EVRALIX.EFDC.Cell selectedObject = (EVRALIX.EFDC.Cell)this.m_selection.Objects[0];
        if (selectedObject == null)
          return;
        
        // Inactive cells show nothing, and the label stays hidden.
        if (!selectedObject.IsActive)
          return;

        cellInfo = "";
        currentTime = this.timeControl.GetTime(this.m_model.Timing.DateBase);
        tsIndex = this.timeControl.Index;

        // The time header comes from the time control's time array when it has text. Otherwise it
        // falls back to the manager's time string, and it stays empty if there is no manager.
        if (!string.IsNullOrEmpty(this.timeControl.TimeArray.ToString()))
          cellInfo = HiddenStrings.EEStrings.Get(-289089772 ^ -289248098) + this.timeControl.TimeArray.ToString();
        else if (this.m_manager != null)
          cellInfo = this.m_manager.TimeString(HiddenStrings.EEStrings.Get(116573156 ^ 116684910), "");

        cellInfo +=  selectedObject.CellInfo();

        // Index 0 shows the cell's static bottom and depth. Both are formatted with the
        // WaterElevation parameter's units.
        if (tsIndex == 0)
        {
          EVRALIX.EFDC.Parameter.Parameter parameter;
          
          parameter = this.m_model.GetParameter(EVRALIX.EFDC.Parameters.WaterElevation);
          cellInfo += string.Format(HiddenStrings.EEStrings.Get(-212853004 ^ -212646206), new object[] { parameter.DisplayUnits.AsPrefix(), parameter.DisplayValue(selectedObject.BELV) });
          cellInfo += string.Format(HiddenStrings.EEStrings.Get(unchecked(-(450626056)) ^ -450845278), new object[] { parameter.DisplayUnits.AsPrefix(), parameter.DisplayValue(selectedObject.Depth) });
        }
        else if (this.m_model.Results != null)
        {
          EVRALIX.EFDC.Parameter.Parameter parameter;
          float[] values;

          // The time index is looked up again from the results. If it is not found, a status
          // message with the run ID is shown and the first result step is used instead.
          tsIndex = this.m_model.Results.TimeIndex(currentTime, -1);
          if (tsIndex == -1)
          {
            diag.Text = HiddenStrings.EEStrings.Get(-276598196 >> 3 ^ -34155053) + this.m_model.RunID;
            tsIndex = 0;
          }

          // Both arrays are fetched for all cells, with null indices, and then read at ID - 1.
          values = this.m_model.Results.GetBottomElevation(currentTime, tsIndex, null, false);
          if (values != null)
          {
            parameter =  this.m_model.GetParameter(EVRALIX.EFDC.Parameters.WaterElevation);
            cellInfo += string.Format(HiddenStrings.EEStrings.Get(unchecked(-1023815412 + -50340260) ^ -1073802052), new object[] { parameter.DisplayUnits.AsPrefix(), parameter.DisplayValue(values[selectedObject.ID - 1]) });
          }

          values = this.m_model.Results.GetWaterDepth(currentTime, tsIndex, null, false);
          if (values != null)
          {
            parameter =  this.m_model.GetParameter(EVRALIX.EFDC.Parameters.WaterDepth);
            cellInfo += string.Format(HiddenStrings.EEStrings.Get(785308945 >> 5 ^ 24169750), parameter.DisplayUnits.AsPrefix(), parameter.DisplayValue(values[selectedObject.ID - 1]));
          }
        }

        // Specific layer types are tested before the general EFDC_Layer branch, since they are
        // passed on as EFDC_Layer too. Only visible, selectable layers add text, in the order they
        // appear in m_layers.
        for (int i = 0; i < this.m_layers.Count; i++)
        {
          if (this.m_layers[i] is EVRALIX.EFDC.LPTLayer)
          {
            EVRALIX.EFDC.LPTLayer layer = (EVRALIX.EFDC.LPTLayer)this.m_layers[i];
            if (layer.IsVisible && layer.IsSelectable)
              cellInfo += this.GetLayerValueInfo(layer, selectedObject, layer.Data, layer.Format);
          }
          else if (this.m_layers[i] is EVRALIX.EFDC.HabitatLayer)
          {
            EVRALIX.EFDC.HabitatLayer layer = (EVRALIX.EFDC.HabitatLayer)this.m_layers[i];
            if (layer.IsVisible && layer.IsSelectable)
            {
              // Only a habitat layer with Opt 3 applies the layer's number format; other options
              // print the raw value.
              if (layer.Opt == 3)
                cellInfo += string.Format(HiddenStrings.EEStrings.Get(844220550 ^ 844591232), layer.Name, layer.Data[selectedObject.ID - 1].ToString(layer.Format));
              else
                cellInfo += string.Format(HiddenStrings.EEStrings.Get(unchecked(1189073019 + 299803130) ^ 1488505459), layer.Name, layer.Data[selectedObject.ID - 1].ToString());
            }
          }
          else if (this.m_layers[i] is EVRALIX.EFDC.MHKLayer)
          {
            EVRALIX.EFDC.MHKLayer layer = (EVRALIX.EFDC.MHKLayer)this.m_layers[i];
            if (layer.IsVisible && layer.IsSelectable)
              cellInfo += this.GetMHKDeviceInfo(layer, selectedObject);
          }
          else if (this.m_layers[i] is EVRALIX.EFDC.EE_Surface)
          {
            EVRALIX.EFDC.EE_Surface layer = (EVRALIX.EFDC.EE_Surface)this.m_layers[i];
            if (layer.IsVisible && layer.IsSelectable)
              cellInfo += this.GetLayerValueInfo(layer, selectedObject, layer.Data, layer.Format);
          }
          else if (this.m_layers[i] is EVRALIX.EFDC_Layer)
          {
            EVRALIX.EFDC_Layer layer = (EVRALIX.EFDC_Layer)this.m_layers[i];
            if (layer.IsVisible && layer.IsSelectable && layer.Parameter != null)
            {
              switch (layer.Parameter.ID)
              {
              case EVRALIX.EFDC.Parameters.VelX:
              case EVRALIX.EFDC.Parameters.VelY:
              case EVRALIX.EFDC.Parameters.VelZ:
              case EVRALIX.EFDC.Parameters.VelVec:
              case EVRALIX.EFDC.Parameters.VelMag:
              case EVRALIX.EFDC.Parameters.Bed_LoadVector:
              case EVRALIX.EFDC.Parameters.VelFlow:
              case EVRALIX.EFDC.Parameters.VelDir:
                cellInfo += this.GetVelocityInfo(layer, selectedObject);
                break;
              }
            }
          }
        }
        // Boundary-condition text for the cell is appended last, when there is any.
        string sBCinfo = EE_Boundary.ViewBcCell(m_manager.ActiveModel as EVRALIX.EFDC.Model, selectedObject);
        if (sBCinfo != string.Empty)
          cellInfo += sBCinfo;
        this.lblInfo.Visible = true;
        this.lblInfo.Text = cellInfo;
      }
    }

    /// <summary>
    /// Flips the property grid's visibility and reports the new state through result.
    /// </summary>
    public void ToggleObjectProperties(out bool result)
    {
      objectProperties.Visible = !objectProperties.Visible;
      result = objectProperties.Visible;
    }

    /// <summary>
    /// Sets every selected cell to NaN in the first visible, editable surface layer, then announces
    /// the change and repaints. Every selected object must be a Cell, or the cast fails.
    /// </summary>
    public void DeleteSelectedValues()
    {
      foreach(object item in m_layers)
      {
        if (item is EVRALIX.EFDC.EE_Surface)
        {
          EVRALIX.EFDC.EE_Surface surface = (EVRALIX.EFDC.EE_Surface)item;
          if (surface.IsVisible && surface.IsEditable)
          {
            EVRALIX.EFDC.Model model = surface.Model;
            int[] iArr = new int[model.Grid.LC];
            Array.Clear(iArr, 0, model.Grid.LC);
            EVRALIX.EFDCDataEventArgs m_eventInfo;
            int index;

            // A cell with ID n clears surface index n - 1, and that index is recorded in iArr,
            // which has one slot per grid cell (LC).
            foreach (object obj in this.m_selection.Objects)
            {
              index = ((EVRALIX.EFDC.Cell)obj).ID - 1;
              surface[index] = float.NaN;
              iArr[index] = index;
            }
            
            // OnDataSaving receives the model, parameter, data, time index, changed indices and
            // layer options, so listeners can store the edit.
            m_eventInfo = new EVRALIX.EFDCDataEventArgs(model, surface.Parameter, surface.Data, surface.TimeIdx, iArr, surface.ClassOption, surface.LayerOption);
            surface.OnDataSaving(surface, m_eventInfo);

            surface.ReDraw();
            glControl.Invalidate();
            statusLabel2.Text = HiddenStrings.EEStrings.Get(1162144935 ^ 1161973889);
            EVRALIX.TrackLogs.InsertCode((int)EVRALIX.TrackingCode.Report_2D_Info_DeleteSelectedCells, "");
            // Only one surface layer is edited per call.
            break;
          }
        }
      }
    }
    #endregion
  }
}
