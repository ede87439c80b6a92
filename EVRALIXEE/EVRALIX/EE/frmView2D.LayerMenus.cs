/*
 * Adds layer-related commands to the 2D view form, plus a volume statistics plot for the selected
 * model layer. Most handlers open a dialog (a file picker, a layer options form or a general
 * options prompt). When the user confirms, they add or change entries in the shared layer
 * collection m_layers, point layerControl at it, and call glControl.Invalidate so the OpenGL view
 * redraws. New layers get ID m_layers.Count + 1 and are wired to form handlers such as
 * Layer_ViewExtent before they are added. GeneralStatisticsVolume passes its options through the
 * static EE_General.GenOpts fields, which frmOptionView reads and writes back.
 */
namespace EVRALIX.EE
{
  using System;
  using System.Drawing;
  using System.IO;
  using System.Windows.Forms;

    using EVRALIX.EE.Properties;
  using EVRALIX.EFDC;

  using OpenTK.Graphics.OpenGL;

  public partial class frmView2D : Form
  {
    /// <summary>
    /// Plots a time series of a parameter and of volume for the selected EFDC layer over a time
    /// range the user picks. The range is turned into result indices, Report.Stat_Volume computes
    /// the statistics over the current selection, and the result is shown in a modeless frmPlotTS
    /// window. The left axis holds the parameter and the right axis holds the volume.
    /// </summary>
    public void GeneralStatisticsVolume()
    {
      // Only EFDC layers carry the parameter and result data that Stat_Volume needs, so any other
      // selection stops here with a message.
      if (!(layerControl.SelectedLayer is EFDC_Layer))
      {
        MessageBox.Show(Resources.Add(2686015, 0));
        return;
      }
      EFDC_Layer layer = (EFDC_Layer)layerControl.SelectedLayer;
      if (layer == null)
      {
        MessageBox.Show(Resources.Add(-1234421630, 555263), Resources.Add(-1636279311, 1378179121), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      // Without result times there is no default range to offer and nothing for GetTimesArray to
      // map, so the command stops here.
      if (m_model.Results.Times == null)
      {
        MessageBox.Show(Resources.Add(-1528910926, 4349), Resources.Add(-1586728371, 1020332650), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      Cursor = Cursors.WaitCursor;
      // These index defaults are placeholders; GetTimesArray overwrites both through ref before
      // they are used.
      int startIdx = 1;
      int endIdx = 10;
      bool useMass = false;
      float time = 0f;
      string title = string.Format(Resources.Add(-72665653, 81));
      // The default range spans the whole run, from the first to the last stored result time.
      double startTime = m_model.Results.Times[0];
      double endTime = m_model.Results.Times[m_model.Results.Times.Length - 1];
      // GenOpts is shared static state. Caption, nOpts and all three arrays must be set before
      // frmOptionView is created, because the dialog builds its prompts from them and writes the
      // edited values back into Def.
      EE_General.GenOpts.Caption = title;
      EE_General.GenOpts.nOpts = 3;
      EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
      EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
      EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
      EE_General.GenOpts.Prompt[0] = Resources.Add(1276952949, 1646241569);
      EE_General.GenOpts.Prompt[1] = Resources.Add(-1568341786, 1934921688);
      EE_General.GenOpts.Prompt[2] = Resources.Add(395033510, 963758955);
      EE_General.GenOpts.Def[0] = startTime.ToString(Resources.Add(1412826473, 5306));
      EE_General.GenOpts.Def[1] = endTime.ToString(Resources.Add(708687800, 3700));
      // The third option is parsed with bool.TryParse, so its text must read as a boolean for mass
      // output to be chosen.
      EE_General.GenOpts.Def[2] = Resources.Add(2130600375, 2130589006);
      EVRALIX.frmOptionView optionView = new frmOptionView(null);
      SetControlCenter(optionView);
      if (optionView.ShowDialog(this) == DialogResult.OK)
      {
        // TryParse sets its out value to 0 or false when parsing fails. Text that won't parse
        // therefore replaces the default rather than keeping it, for example an unreadable start
        // time becomes 0.
        double.TryParse(EE_General.GenOpts.Def[0], out startTime);
        double.TryParse(EE_General.GenOpts.Def[1], out endTime);
        bool.TryParse(EE_General.GenOpts.Def[2], out useMass);
      }
      else
      {
        // Only an explicit Cancel aborts. Any other non-OK result goes on with the full-run
        // defaults built above.
        if (optionView.DialogResult == DialogResult.Cancel)
        {
          Cursor = Cursors.Default;
          return;
        }
      }
      // Turns the chosen times into indices into m_model.Results.Times. endIdx is used as an
      // exclusive bound in the plotting loop below.
      GetTimesArray(startTime, endTime, ref startIdx, ref endIdx);
      if (diag != null)
      {
        diag.Text = Resources.Add(393110913, 393312335);
      }
      Cursor = Cursors.WaitCursor;
      // Rows of the returned array are relative to startIdx. Column 1 holds the parameter value
      // and column 2 holds the volume. A null result stops the command after the wait cursor is
      // restored.
      float[,] stats = EVRALIX.EFDC.Report.Stat_Volume(m_model, m_selection, startIdx, endIdx, layer, useMass, diag);
      if (stats == null)
      {
        Cursor = Cursors.Default;
        MessageBox.Show(Resources.Add(-738110813, 286041733), Resources.Add(566001493, 566092525), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      EVRALIX.frmPlotTS plot = new frmPlotTS(MdiParent, m_model);
      // The Julian date toggle and the watermark painting are hooked up only when the host MDI
      // parent is a frmMain.
      if (MdiParent is frmMain)
      {
        plot.OnToggleJulianDates += new EventHandler((MdiParent as frmMain).OnToggleJulianDates);
      }
      EFDCChart chart = plot.EFDC_Chart;
      if (MdiParent is frmMain)
      {
        chart.PrePaint += new EventHandler<PaintEventArgs>((MdiParent as frmMain).DrawWaterMark);
      }
      chart.Series.Clear();
      EFDCSeries paramSeries = new EFDCSeries(chart);
      EFDCSeries volumeSeries = new EFDCSeries(chart);
      // Row t - startIdx pairs with result time t. For example, startIdx 5 and endIdx 8 plot rows
      // 0, 1 and 2 at Times[5], Times[6] and Times[7].
      for (int t = startIdx; t < endIdx; t++)
      {
        time = (float)m_model.Results.Times[t];
        paramSeries.Add(time, stats[t - startIdx, 1]);
        volumeSeries.Add(time, stats[t - startIdx, 2]);
      }
      paramSeries.Title = layer.Name;
      paramSeries.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Resources.Add(-1155893123, 1546085291), new Units[2]
      { new UnitTimeDay(), new UnitTimeDay() });
      chart.BottomAxis = new ChartAxis(chart, DockStyle.Bottom, true, Resources.Add(859050834, 859049992), new Units[2]
      {
        new UnitTimeDay(),
        new UnitTimeDay()
      });
      // The left axis unit depends on the mode: a mass unit when useMass is set, a density unit
      // for parameter ID 1001, dye class units for ID 1003, and otherwise the parameter's own
      // units.
      if (useMass)
      {
        title = string.Format(Resources.Add(1952372584, 1819257648), layer.Parameter.Name);
        paramSeries.YAxis = new ChartAxis(chart, DockStyle.Left, true, title, new Units[2] { new UnitWeightMilKilogram(), new UnitWeightMilKilogram() });
        chart.LeftAxis = new ChartAxis(chart, DockStyle.Left, true, title, new Units[2] { new UnitWeightMilKilogram(), new UnitWeightMilKilogram() });
      }
      else
      {
        if ((int)layer.Parameter.ID == 1001)
        {
          title = string.Format(Resources.Add(1932671788, 1935881530), layer.Parameter.Name);
          paramSeries.YAxis = new ChartAxis(chart, DockStyle.Left, true, title, new Units[2] { new UnitDensityKilogramPerCubicMeter(), new UnitDensityKilogramPerCubicMeter() });
          paramSeries.YQuantity = layer.Parameter;
          chart.LeftAxis = new ChartAxis(chart, DockStyle.Left, true, title, new Units[2] { new UnitDensityKilogramPerCubicMeter(), new UnitDensityKilogramPerCubicMeter() });
        }
        else
        {
          if (layer.Parameter != null)
          {
            title = string.Format(Resources.Add(1632326113, 1450306217), layer.Parameter.Name);
            paramSeries.YAxis = new ChartAxis(chart, DockStyle.Left, true, layer.Parameter.Name, null);
            if ((int)layer.Parameter.ID == 1003)
            {
              // ClassOption is used as a one-based class number, so ClassOption 1 reads the units
              // of DyeModule.Classes[0].
              chart.LeftAxis = new ChartAxis(chart, DockStyle.Left, true, layer.Parameter.Name, new Units[2]
              {
                layer.Model.DyeModule.Classes[layer.ClassOption - 1].Units,
                layer.Model.DyeModule.Classes[layer.ClassOption - 1].Units
              });
            }
            else
            {
              chart.LeftAxis = new ChartAxis(chart, DockStyle.Left, true, layer.Parameter.Name, layer.Parameter.Units);
              paramSeries.YQuantity = layer.Parameter;
            }
            // The axis is first built with the bare parameter name, then its title is replaced
            // with the formatted title.
            paramSeries.YAxis.Title.Text = title;
          }
        }
      }
      paramSeries.YDockType = DockStyle.Left;
      chart.Add(paramSeries);
      volumeSeries.Title = Resources.Add(-1731184342, 119601571);
      volumeSeries.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, Resources.Add(1121743983, 1121751623), new Units[2] { new UnitTimeDay(), new UnitTimeDay() });
      // Parameters in group 1600 get volume in cubic meters. All others use million cubic meters.
      if ((int)layer.Parameter.Group == 1600)
      {
        volumeSeries.YAxis = new ChartAxis(chart, DockStyle.Right, true, Resources.Add(-1175898214, 1038096584), new Units[2]
        {
          new UnitVolumeCubicMeter(),
          new UnitVolumeCubicMeter(),
        });
        chart.RightAxis = new ChartAxis(chart, DockStyle.Right, true, Resources.Add(39131964, 12850936), new Units[2]
        {
          new UnitVolumeCubicMeter(),
          new UnitVolumeCubicMeter()
        });
      }
      else
      {
        volumeSeries.YAxis = new ChartAxis(chart, DockStyle.Right, true, Resources.Add(-343845488, 1011450643), new Units[2]
        {
          new UnitVolumeMillionCubicMeter(),
          new UnitVolumeMillionCubicMeter()
        });
        chart.RightAxis = new ChartAxis(chart, DockStyle.Right, true, Resources.Add(-954062002, 0x35f97b76 ^ 0x35f98bc1), new Units[2]
        {
          new UnitVolumeMillionCubicMeter(),
          new UnitVolumeMillionCubicMeter()
        });
      }
      volumeSeries.YDockType = DockStyle.Right;
      chart.Add(volumeSeries);
      plot.EFDC_Chart.MainTitle.Text = m_model.Title;
      // The subtitle joins the parameter name, a suffix picked by useMass, and a fixed trailing
      // resource string.
      plot.EFDC_Chart.SubTitle.Text = string.Concat(layer.Parameter.Name, useMass ? Resources.Add(-717237170, 1199244730) : Resources.Add(-1904928218, 152580275), Resources.Add(1565256717, 141368008));
      Cursor = Cursors.Default;
      if (diag != null)
      {
        diag.Text = Resources.Add(-82293842, 615158724);
      }
      // The plot is centred on this form and shown modeless, so the view stays usable while it is
      // open.
      Utilities.SetControlCenter(this, plot);
      ((Control)plot).Show();
    }

    /// <summary>
    /// Labels the grid cell under the cursor with its cell ID, on each editable EE_CellIndices
    /// layer. It acts only when m_prev and m_current lie within the viewer's Eps of each other,
    /// which means the pointer did not move between the two recorded points.
    /// </summary>
    public void AddUserDefinedLabel()
    {
      foreach (object layer in m_layers)
      {
        if (layer is EE_CellIndices && (layer as EE_CellIndices).IsEditable && m_prev.NearPoint(m_current, m_viewer.Eps))
        {
          object obj = null;
          // Converts the selection tolerance m_sel_tol into map distance through the viewer, so
          // hit testing matches what is seen on screen.
          float distPrec = (float)m_viewer.Distance(m_sel_tol);
          foreach (object o in m_layers)
          {
            if (o is EFDC_Layer)
            {
              // The first EFDC layer that returns a Cell at the point supplies the ID. The inner
              // loop then stops, so each editable label layer gets at most one label per call.
              obj = ((EFDC_Layer)o).GetObjectAt(m_current, distPrec);
              if (obj is Cell)
              {
                // The label is placed at the clicked map coordinates rather than at the cell
                // centre, with a rotation of zero.
                Cell cell = (Cell)obj;
                (layer as EE_CellIndices).AddUserLabel(new TextLabel
                  (
                    m_current.X,
                    m_current.Y,
                    0d,
                    cell.ID.ToString()
                  )
                );
                glControl.Invalidate();
                break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Lets the user pick a file. Of the result, only its folder is used, and it is stored as the
    /// new working folder. Errors are reported in a message box rather than thrown.
    /// </summary>
    private void BrowseFile_Click(object sender, EventArgs e)
    {
      try
      {
        OpenFileDialog open_dialog = new OpenFileDialog();
        open_dialog.Title = Resources.Add(-1343292453, 2264085436);
        open_dialog.Filter = Resources.Add(-1488641406, 5455);
        open_dialog.InitialDirectory = FolderSettings.GetWorkingFolder("");
        if (open_dialog.ShowDialog(this) == DialogResult.OK)
        {
          FolderSettings.SetWorkingFolder(Path.GetDirectoryName(open_dialog.FileName));
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message, Resources.Add(-1545376857, 2118524080), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Opens the layer options form in edit mode for the current layers, using the time-control
    /// position converted against the model's base date.
    /// </summary>
    public void EditLayer_Click(object sender, EventArgs e)
    {
      double label1 = timeControl.GetTime(m_model.Timing.DateBase);
      frmViewOpt frmViewOpt1 = new frmViewOpt(this, m_manager, label1, m_model, layerControl, m_layers, true, false);
      frmViewOpt1.Text = Resources.Add(701196394, 2395624);
      frmViewOpt1.Icon = Icon;
      // The form is switched to its edit state before it is shown.
      frmViewOpt1.EditLayer_Click();
      SetControlCenter(frmViewOpt1);
      if (frmViewOpt1.ShowDialog(this) == DialogResult.OK)
      {
        // After confirmation the legend, the parent's controls and this form's controls are
        // refreshed. The parent is given the selection count before m_selection is cleared and the
        // view is redrawn.
        m_legend.Refresh(m_model, m_layers, timeControl.ToString(), m_viewer);
        if (m_parent is frmMain)
          (m_parent as frmMain).ControlsIC(timeControl.Index, layerControl.SelectedLayer, m_selection.Objects.Count);
        ControlsIC();
        TrackLogs.InsertCode(20002, "");
        m_selection.Clear(false);
        ReDraw();
        GetCellInfo(true);
      }
    }

    /// <summary>
    /// Reloads data for every layer by running the form's time update again at the time control's
    /// current value.
    /// </summary>
    private void ReloadAllLayerData(object sender, EventArgs e)
    {
      DateTime label1 = timeControl.Value;
      UpdateTime(true, label1, false);
    }

    /// <summary>
    /// Opens the layer options form in create mode. On OK the newly built layer becomes the only
    /// selected layer.
    /// </summary>
    private void NewLayer_Click(object sender, EventArgs e)
    {
      double label1 = timeControl.GetTime(m_model.Timing.DateBase);
      frmViewOpt frmViewOpt1 = new frmViewOpt(this, m_manager, label1, m_model, layerControl, m_layers, false, false);
      frmViewOpt1.Text = Resources.Add(1119376787, 67475740);
      frmViewOpt1.Icon = Icon;
      frmViewOpt1.SetLayerControls();
      Utilities.SetControlCenter(this, frmViewOpt1);
      if (frmViewOpt1.ShowDialog(this) == DialogResult.OK)
      {
        m_legend.Refresh(m_model, m_layers, timeControl.ToString(), m_viewer);
        // Every existing layer is set to non-editable before the new layer is selected.
        foreach (Layer layer in m_layers)
        {
          layerControl.SetLayerEditable(layer, false);
        }
        if (frmViewOpt1.Layer != null)
        {
          // Visibility toggles and time-series extraction requests from the new layer are routed
          // to this form.
          frmViewOpt1.Layer.OnToggleVisibility += new EventHandler<EventArgs>(Layer_OnToggleVisibility);
          frmViewOpt1.Layer.OnExtractTSData += new EventHandler<EventArgs>(ExtractAvgTS);
          layerControl.ClearSelection();
          layerControl.SelectedLayer = frmViewOpt1.Layer;
        }
        m_layers.BindData();
      }
      // The usage code is logged whether or not the dialog was confirmed.
      TrackLogs.InsertCode(8001, "");
    }

    /// <summary>
    /// Adds one built-in layer chosen by the menu item's Tag. The Tag must convert to a short
    /// integer; values outside 1 to 10 do nothing. Cases 8 and 10 log no usage code.
    /// </summary>
    private void DefaultLayerMenu_Click(object sender, EventArgs e)
    {
      int label1 = Convert.ToInt16((sender as MenuItem).Tag);
      switch (label1)
      {
        case 1:
          AddBedCorePropertiesLayer(m_model, false);
          TrackLogs.InsertCode(8009, "");
          break;
        case 2:
          AddWaterColumnPropertiesLayer(m_model, false);
          TrackLogs.InsertCode(8010, "");
          break;
        case 3:
          AddScatterLayer();
          TrackLogs.InsertCode(8011, "");
          break;
        case 4:
          AddLabelLayer();
          TrackLogs.InsertCode(8012, "");
          break;
        case 5:
          AddOverlayLayer();
          TrackLogs.InsertCode(8014, "");
          break;
        case 6:
          AddGraticuleLayer();
          TrackLogs.InsertCode(8013, "");
          break;
        case 7:
          AddShipTrackLayer();
          TrackLogs.InsertCode(8015, "");
          break;
        case 8:
          AddHydrodynamicsModChanLayer(false);
          break;
        case 9:
          AddBackgroundLayer(m_model);
          TrackLogs.InsertCode(125002, "");
          break;
        case 10:
          AddBedCoreViewLayer();
          break;
      }
    }

    /// <summary>
    /// Loads a layer from a file, using the 1-based FilterIndex of the chosen filter to pick the
    /// loader. Any exception from a loader is caught and shown, and in that case the working folder
    /// is not updated.
    /// </summary>
    private void LoadLayerFile_Click(object sender, EventArgs e)
    {
      try
      {
        OpenFileDialog open_dialog = new OpenFileDialog();
        open_dialog.Title = Resources.Add(359180690, 1229638889);
        open_dialog.Filter = Resources.Add(1895240029, 3105);
        open_dialog.FilterIndex = 1;
        open_dialog.InitialDirectory = FolderSettings.ModelFolder;
        open_dialog.RestoreDirectory = true;
        TrackLogs.InsertCode(8002, "");
        if (open_dialog.ShowDialog(this) == DialogResult.OK)
        {
          // layer_type is used only by the default branch below. Filters 3, 4, 9, 10 and 11 use
          // their own loaders and ignore it.
          LayerType layer_type = LayerType.Default;
          switch (open_dialog.FilterIndex)
          {
            case 1:
              layer_type = LayerType.EFDC;
              break;
            case 2:
              layer_type = LayerType.WaterQualityObs;
              break;
            case 3:
              layer_type = LayerType.Hydrograph;
              break;
            case 4:
              layer_type = LayerType.DatAscii;
              break;
            case 5:
              layer_type = LayerType.ADCP;
              break;
            case 6:
              layer_type = LayerType.EFDCContour;
              break;
            case 7:
              layer_type = LayerType.EFDCVector;
              break;
            case 8:
              layer_type = LayerType.EFDCVectorComplex;
              break;
            case 9:
              layer_type = LayerType.SedimentBed;
              break;
            case 10:
              layer_type = LayerType.ADvection;
              break;
            case 11:
              layer_type = LayerType.BoundingPoly;
              break;
          }
          Cursor.Current = Cursors.WaitCursor;
          switch (open_dialog.FilterIndex)
          {
            case 10:
              m_layers.LoadVectorDAEFile(m_viewer, open_dialog.FileName, Path.GetFileNameWithoutExtension(open_dialog.FileName), LayerType.ADvection, m_coordtran, null, false, true);
              layerControl.Layers = m_layers;
              glControl.Invalidate();
              break;
            case 9:
              // Sediment bed cores are read into a scatter layer that can be selected and edited.
              // Data edits on it are handled by BedCoreLayer_OnModifyData.
              ScatterLayer scatterLayer1 = BedSediment.ReadSedimentBedCores(open_dialog.FileName, 0f);
              scatterLayer1.Type = LayerType.SedimentBed;
              scatterLayer1.Name = Resources.Add(524949883, 175236230);
              scatterLayer1.IsSelectable = true;
              scatterLayer1.IsEditable = true;
              scatterLayer1.OnModifyData += new EventHandler<EventArgs>(BedCoreLayer_OnModifyData);
              scatterLayer1.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);
              scatterLayer1.OnToggleVisibility += new EventHandler<EventArgs>(Layer_OnToggleVisibility);
              m_layers.AddLayer(scatterLayer1, true, true);
              layerControl.SelectedLayer = scatterLayer1;
              glControl.Invalidate();
              break;
            case 3:
              m_layers.LoadLabelFile(m_viewer, open_dialog.FileName, m_coordtran, new EventHandler<EventArgs>(Layer_ViewExtent), false, true);
              layerControl.Layers = m_layers;
              glControl.Invalidate();
              break;
            case 4:
              m_layers.LoadDataFileADCP(m_viewer, open_dialog.FileName, Path.GetFileNameWithoutExtension(open_dialog.FileName), m_coordtran, new EventHandler<EventArgs>(Layer_ViewExtent), false, true);
              layerControl.Layers = m_layers;
              glControl.Invalidate();
              break;
            case 11:
              // The ship track layer is given ID Count + 1 and is interpreted against the model's
              // base date and the projection zone of the layer collection.
              ShipTrackLayer shipTrackLayer1 = new ShipTrackLayer(m_layers.Count + 1, m_model, open_dialog.FileName, m_model.Timing.DateBase, m_layers.Projection.Zone, false);
              shipTrackLayer1.Name = Path.GetFileNameWithoutExtension(open_dialog.FileName);
              shipTrackLayer1.IsVisible = true;
              shipTrackLayer1.IsSelectable = true;
              shipTrackLayer1.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);
              shipTrackLayer1.FileName = open_dialog.FileName;
              m_layers.AddLayer(shipTrackLayer1, true, true);
              layerControl.Layers = m_layers;
              glControl.Invalidate();
              break;
            default:
              // Before a generic load, both converter zones are set to the model's UTM zone, so
              // the file's coordinates map into the model grid.
              if (m_coordtran != null)
              {
                m_coordtran.PrimaryZone = m_model.UTMZ;
                m_coordtran.SecondaryZone = m_model.UTMZ;
              }
              Cursor.Current = Cursors.WaitCursor;
              // Subscribes to PropertiesChanged on the layer that LoadLayerFromFile returns, so
              // later property edits reach Layer_PropertiesChanged.
              m_layers.LoadLayerFromFile(m_viewer, layer_type, open_dialog.FileName, m_coordtran, new EventHandler<EventArgs>(Layer_ViewExtent), false, true, null).PropertiesChanged += new EventHandler<EventArgs>(Layer_PropertiesChanged);
              layerControl.Layers = m_layers;
              glControl.Invalidate();
              Cursor.Current = Cursors.Default;
              break;
          }
          Cursor.Current = Cursors.Default;
          FolderSettings.SetWorkingFolder(Path.GetDirectoryName(open_dialog.FileName));
        }
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message, Resources.Add(450575906, 3409068), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Adds any layer object to the collection, refreshes the collection's data, rebinds the layer
    /// control and makes the new layer the only selection. Returns the layer count after the add,
    /// which equals the new layer's position when counting from one.
    /// </summary>
    public int AddLayer(object layer)
    {
      m_layers.AddLayer(layer, true, true);
      m_layers.RefreshData(null);
      layerControl.Layers = m_layers;
      layerControl.ClearSelection();
      layerControl.SelectedLayer = layer;
      return m_layers.Count;
    }

    /// <summary>
    /// Builds the standard layer set for a loaded model and binds the selection to the model. When
    /// no model is loaded it does nothing.
    /// </summary>
    private void AddDefaultLayers()
    {
      if (m_model != null)
      {
        AddBedShearStressLayer(m_model, false);
        AddWaterColumnPropertiesLayer(m_model, false);
        AddBedCorePropertiesLayer(m_model, false);
        AddGridLayer(m_model);
        AddBedComponentLayer(m_model);
        AddBackgroundLayer(m_model);
        m_selection.Model = m_model;
      }
    }

    /// <summary>
    /// Creates the fixed 2D grid layer showing bottom elevation. Its ID is one more than the
    /// current layer count.
    /// </summary>
    private void AddGridLayer(EVRALIX.EFDC.Model model)
    {
      GridLayer gridLayer1 = new GridLayer(m_layers.Count + 1, model, false);
      gridLayer1.ViewType = GridView.TwoD;
      gridLayer1.Parameter = model.GetParameter(Parameters.Bottom_Elevation);
      gridLayer1.Group = gridLayer1.Parameter.Group;
      gridLayer1.FixedLayer = true;
      gridLayer1.Name = gridLayer1.Parameter.Name;
      gridLayer1.LayerOption = 0;
      // FixedTime with TimeIdx 0 pins the layer to the first time step, so moving the time control
      // does not change it.
      gridLayer1.FixedTime = true;
      gridLayer1.TimeIdx = 0;
      gridLayer1.IsLegendOn = true;
      // Data edits on the grid open the same edit dialog as the Edit Layer command.
      gridLayer1.OnModifyData += new EventHandler<EventArgs>(EditLayer_Click);
      gridLayer1.OnReloadAllLayerData += new EventHandler<EventArgs>(ReloadAllLayerData);
      if (m_parent is frmMain)
      {
        // Elevation-volume curve requests are passed to the main form only when the parent is a
        // frmMain.
        gridLayer1.OnPlotCurves += new EventHandler<VolumeElevationEventArgs>((m_parent as frmMain).PlotGridElevationVolume_Click);
      }
      gridLayer1.OnViewExtent += new EventHandler<EventArgs>(Layer_ViewExtent);
      AddLayer(gridLayer1);
    }
  }
}
