using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EE_UI.Controls;

namespace EVRALIX.EE
{
  public partial class frmMain : Form
  {
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private void TimeStepLimitReport_Click(object sender, EventArgs e)
    {
      TrackLogs.InsertCode(39007, "");

      if (m_manager != null && ActiveModel != null)
      {
        EFDC.Model m = (EFDC.Model) m_manager.ActiveModel;
        if(m == null) return;

        double TBEGIN = m.Timing.TBEGIN;
        double TEND = m.Timing.TEND;

        this.Cursor = Cursors.WaitCursor;
        EFDC_Layer layer = new EFDC_Layer(0);
        List<EFDC_Layer> layers = new List<EFDC_Layer>();
        layer.Name = HiddenStrings.DesignerStrings.Get(46287725) ;
        layers.Add(layer);
        layer.Parameter = m.GetParameter(EFDC.Parameters.RKD);

        if (m.Results.Times == null)
        {
          this.Cursor = Cursors.Default;
          return;
        }

        float[] DTDYNs = new float[m.Results.Times.Length];
        int[] prevLmins = new int[m.Results.Times.Length];

        int LC = m.Grid.LC;
        int[] num_idle = new int[LC];
        float[] dtdyn_idle = new float[LC];
        bool wasOpen = m.Results.OutputWS.IsOpened;
        if (!wasOpen) m.Results.OutputWS.Open(false);

        for (int i = 0; i < m.Results.Times.Length;i++ )
        {
          if (m.Timing.DTSSFAC > 0 && m.HydroModule.IS2TIM > 0)
            DTDYNs[i] = m.Results.OutputWS.GetTimeStep(i);
          else
            DTDYNs[i] = (float) m.Timing.TimeStep;
          prevLmins[i] = m.Results.OutputWS.GetLMin(i);
          if (prevLmins[i] > 1 && prevLmins[i] <= LC + 1)
          {
            num_idle[prevLmins[i] - 2]++;
            dtdyn_idle[prevLmins[i] - 2] += DTDYNs[i];
          }
        }
        if (!wasOpen) m.Results.OutputWS.Close();

        int[] layerIndex = new int[LC];
        int[] layerNums = new int[LC];

        int j = -1;

        for (int i = 0; i < LC; i++ )
        {
          if (num_idle[i] > 0)
          {
            j++;
            layerIndex[j] = i;
            layerNums[j] = num_idle[i];
          }
        }

        EVRALIX.ArrayResize.Resize1D<int>(ref num_idle, j + 1);
        EVRALIX.ArrayResize.Resize1D<int>(ref layerNums, j + 1);

        StringWriter str = new StringWriter();
        EFDC.Report.WriteReportHeader(str, HiddenStrings.DesignerStrings.Get(374690528), false);
        str.WriteLine(m.ProjectTitle);
        str.WriteLine(EE_UI.Controls.StringRes.frmMain_TimeSpan);
        str.WriteLine(EE_UI.Controls.StringRes.frmMain_TimeSpan_Units, TBEGIN, TEND);
        str.WriteLine(EE_UI.Controls.StringRes.frmMain_NumLayers, j + 1);
        str.WriteLine();
        str.WriteLine("Layer Num  Dt Idle");
        str.WriteLine("     # occurrences   (days)");

        for (int i = 0; i <= j; i++)
        {
          str.WriteLine("{0:0.0,}  {1:0.0,}  {2:0.000,}", layerIndex[i] + 2, layerNums[i], dtdyn_idle[layerIndex[i]] / layerNums[i]);
        }
        str.WriteLine("  ");
        EFDC.Report.WriteReportFooter(str);
        frmReport frmReport = new frmReport(HiddenStrings.DesignerStrings.Get(667587561), str.ToString(), "");
        this.Cursor = Cursors.Default;
        frmReport.Show();
      }
    }

    public void PlotGridElevationVolume_Click(object sender,EFDC.VolumeElevationEventArgs e)
    {
      this.Cursor = Cursors.WaitCursor;
      var M = e.Model;

      double mult = 1E-6;

      var Z = e.Level;
      var A = e.Area;
      var V = e.Volume;

      var nvals = Z.Length;

      frmPlotTS frmPlotTS = new frmPlotTS(this, M);
      frmPlotTS.OnToggleJulianDates += OnToggleJulianDates;

      var EFDC_Chart = frmPlotTS.EFDC_Chart;
      EFDC_Chart.PrePaint += DrawWaterMark;

      EFDC_Chart.BottomAxis = new ChartAxis(EFDC_Chart, DockStyle.Bottom, true, HiddenStrings.DesignerStrings.Get(87632347) , new EVRALIX.Units[] { new UnitVolumeMillionCubicMeter(), new UnitVolumeMillionCubicMeter() });
      EFDC_Chart.LeftAxis = new ChartAxis(EFDC_Chart, DockStyle.Left, true, HiddenStrings.DesignerStrings.Get(1243249128) , new EVRALIX.Units[] { new UnitLengthMeter(), new UnitLengthMeter() });
      EFDC_Chart.TopAxis = new ChartAxis(EFDC_Chart, DockStyle.Top, true, HiddenStrings.DesignerStrings.Get(-725197184), new EVRALIX.Units[] { new UnitAreaSqKilometer(), new UnitAreaSqKilometer() });

      EFDCSeries efdc_series1 = new EFDCSeries();
      EFDCSeries efdc_series2 = new EFDCSeries();

      efdc_series1.Title = HiddenStrings.DesignerStrings.Get(1414160921);
      efdc_series2.Title = HiddenStrings.DesignerStrings.Get(-1628403084);

      efdc_series1.YAxis = EFDC_Chart.LeftAxis;
      efdc_series1.XAxis = EFDC_Chart.BottomAxis;
      efdc_series2.YAxis = EFDC_Chart.LeftAxis;
      efdc_series2.XAxis = EFDC_Chart.TopAxis;
      efdc_series2.XDockType = DockStyle.Top;

      for (int i = 0; i < nvals; i++)
      {
        efdc_series1.Add((float)(mult * V[i]), Z[i]);
        efdc_series2.Add((float)(mult * A[i]), Z[i]);
      }

      EFDC_Chart.Add(efdc_series1);
      EFDC_Chart.Add(efdc_series2);

      frmPlotTS.MdiParent = this;
      frmPlotTS.EFDC_Chart.MainTitle.Text = M.Title;
      frmPlotTS.EFDC_Chart.SubTitle.Visible = false;
      EFDC_Chart.TopAxis.Visible = true;
      Utilities.SetControlCenter(this, frmPlotTS);
      frmPlotTS.Show();
      this.Cursor = Cursors.Default;
    }

    private void TrackCode39005_Click(object sender, EventArgs e)
    {
      TrackLogs.InsertCode(39005, "");
    }

    private void TrackCode39008_Click(object sender, EventArgs e)
    {
      TrackLogs.InsertCode(39008, "");
    }

    private void TrackCode6001_Click(object sender, EventArgs e)
    {
      TrackLogs.InsertCode(6001, "");
    }

    private void TrackCode6002_Click(object sender, EventArgs e)
    {
      TrackLogs.InsertCode(6002, "");
    }

    private void TrackCode6003_Click(object sender, EventArgs e)
    {
      TrackLogs.InsertCode(6003, "");
    }

    private void TrackCode6004_Click(object sender, EventArgs e)
    {
      TrackLogs.InsertCode(6004, "");
    }

    private void TrackCode7006_Click(object sender, EventArgs e)
    {
      TrackLogs.InsertCode(7006, "");
    }

    private void TrackCode7007_Click(object sender, EventArgs e)
    {
      TrackLogs.InsertCode(7007, "");
    }

    private void TrackCode7008_Click(object sender, EventArgs e)
    {
      TrackLogs.InsertCode(7008, "");
    }

    private void TrackCode7010_Click(object sender, EventArgs e)
    {
      TrackLogs.InsertCode(7010, "");
    }

    private void TrackCode7011_Click(object sender, EventArgs e)
    {
      TrackLogs.InsertCode(7011, "");
    }

    private void ConvertField_Click(object sender, EventArgs e)
    {
      string path = ActiveModel != null ? ActiveModel.WorkPath : "";
      frmConvertField f = new frmConvertField((EFDC.Model)m_manager.ActiveModel, path);
      f.ShowDialog();
    }

    public void SetLogConsole()
    {
      log_frm.SetLogConsole();
    }

    private void CheckAutoGenerate(object sender, EventArgs e)
    {
      foreach (EFDC.Model M in m_manager.Models)
      {
        if (M.isAutoGen)
        {
          if (!File.Exists(Path.Combine(M.WorkPath + HiddenStrings.DesignerStrings.Get(765135539))))
          {
            M.isAutoGen = false;
            GenerateAutoFigures(M);
          }
        }
      }
    }

    private void GenerateAutoFigures(EFDC.Model model)
    {
      string[] AF_Paths = new string[3];
      AF_Paths[0] = EFDC.FolderEE.CheckFolder(model.WorkPath, HiddenStrings.DesignerStrings.Get(46286817));
      AF_Paths[1] = EFDC.FolderEE.CheckFolder(model.WorkPath, HiddenStrings.DesignerStrings.Get(-725197184));
      AF_Paths[2] = EFDC.FolderEE.CheckFolder(model.WorkPath, HiddenStrings.DesignerStrings.Get(1414160921));

      bool[] AF_Params = Enumerable.Repeat(true, 20).ToArray();

      bool bOverwriteExisting = true;
      bool bOverwriteExistingPlots = true;
      bool[] bAF_RangeAll = Enumerable.Repeat(true, 6).ToArray();
      int Num_Processors = 1;

      Cursor = Cursors.WaitCursor;

      if (model.Results.Times == null || model.Results.Times.Length < 1) model.Results.ReadTimes(false, diag);
      if (model.Results.Times == null || model.Results.Times.Length < 1)
      {
        Cursor = Cursors.Default;
        return;
      }

      EE_Calibration.GenAutoPlot_TS(this, model, bAF_RangeAll, AF_Paths, AF_Params, bOverwriteExisting, Num_Processors, diag, bOverwriteExistingPlots);
      EE_Calibration.GenAutoPlot_CP(this, model, bAF_RangeAll, AF_Paths, AF_Params, false, Num_Processors, diag, bOverwriteExistingPlots);
      EE_Calibration.GenAutoPlot_HF(this, model, bAF_RangeAll, AF_Paths, AF_Params, bOverwriteExisting, Num_Processors, diag, bOverwriteExistingPlots);
      EE_Calibration.GenAutoPlot_FX(this, model, bAF_RangeAll, AF_Paths, AF_Params, bOverwriteExisting, Num_Processors, diag, bOverwriteExistingPlots);
      EE_Calibration.GenAutoPlot_CR(this, model, bAF_RangeAll, AF_Paths, AF_Params, bOverwriteExisting, Num_Processors, diag, bOverwriteExistingPlots);
      EE_Calibration.GenAutoPlot_CRProfile(this, model, bAF_RangeAll, AF_Paths, AF_Params, false, Num_Processors, diag, bOverwriteExistingPlots);
      EE_Calibration.GenAutoPlot_VP(this, model, bAF_RangeAll, AF_Paths, AF_Params, bOverwriteExisting, Num_Processors, diag, bOverwriteExistingPlots);
      EE_Calibration.GenAutoSP_2DH(this, model, AF_Paths, AF_Params, bOverwriteExisting, Num_Processors, diag);
      EE_Calibration.GenAutoSP_3D(this, model, AF_Paths, AF_Params, bOverwriteExisting, Num_Processors, diag);
      EE_Calibration.GenAutoSP_2DV(this, model, AF_Paths, AF_Params, bOverwriteExisting, Num_Processors, diag);
      EE_Calibration.GenAutoSP_LP(this, model, AF_Paths, AF_Params, bOverwriteExisting, Num_Processors, diag);

      Cursor = Cursors.Default;
      string info = Vvjj0djfsKdfksSdVIdd.jJd1Jw0w01wQxRV3PdQm;
      diag.Text = info + HiddenStrings.DesignerStrings.Get(1932699476) + model.RunID;
    }

    private void LayoutSettings3D_Click(object sender, EventArgs e)
    {
      if (ActiveMdiChild is frmView3D)
      {
        ((frmView3D)ActiveMdiChild).ShowLayoutSettings("3D View files (*.3dv) | *.3dv", false);
        TrackLogs.InsertCode(120010, "");
      }
    }

    private void Measure_Click(object sender, EventArgs e)
    {
      if (ActiveMdiChild is frmView2D)
      {
        ToolbarReset(toolStripPlan);
        ToolbarReset(ddMouseMode);
        ToolbarReset(ddStatistics);
        ToolbarReset(ddSelection);
        ((frmView2D)ActiveMdiChild).StartMeasurement();
      }
    }

    private void ExportNetCDF_Click(object sender, EventArgs e)
    {
      if (ActiveModel == null) return;
      EFDC.frmExportNetCDF f = new EFDC.frmExportNetCDF(ActiveModel);
      f.ShowDialog();
    }

    private void GenerateDEM_Click(object sender, EventArgs e)
    {
      frmGenerateDEM f = new frmGenerateDEM(ActiveModel);
      f.ShowDialog();
    }

    private void CurInterval_KeyDown(object sender, KeyEventArgs e)
    {
      if(e.KeyCode == Keys.Return)
        OptionChartProcessing(txtCurInterval, e);
    }

    private void MaxInterval_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
        OptionChartProcessing(txtChartStation, e);
    }

    private void CloseModels_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(StringRes.CloseExisting, Vvjj0djfsKdfksSdVIdd.jJd1Jw0w01wQxRV3PdQp, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
      {
        CloseExistingModels();
      }
    }

    public void CloseExistingModels()
    {
      for (int i = 0; i < m_manager.Models.Count; i++)
      {
        EFDC.Model M = (EFDC.Model)m_manager.Models[i];
        Console.WriteLine(HiddenStrings.DesignerStrings.Get(1213974142) + M.WorkPath);
        CloseModel(M);
      }
      m_manager.Models.Clear();

      timeControl1.Times = null;
      cboActiveModels.ComboBox.DataSource = null;

      txtActiveLC.Text = string.Empty;
      txtActiveKC.Text = string.Empty;
      txtActiveKB.Text = string.Empty;
      txtActiveTBEGIN.Text = string.Empty;
      txtActiveTEND.Text = string.Empty;
      txtActiveGEOMFile.Text = string.Empty;

      btnGoToFirstTestClicked.Enabled = false;

      EnableFunctions();
    }

    public void CloseExistingWindows()
    {
      foreach (var frm in MdiChildren)
      {
        frm.Close();
      }
    }

    private void ImportPropWashTracks_Click(object sender, EventArgs e)
    {
      if (ActiveModel != null)
      {
        frmImportPropWashTracks frm = new frmImportPropWashTracks(ActiveModel, null);
        Utilities.SetControlCenter(this, frm);
        frm.ShowDialog();
      }
    }

    private void GenerateGrid_Click(object sender, EventArgs e)
    {
      if (ActiveModel != null)
      {
        if (ActiveModel.UTMZ == 0)
          if (MessageBox.Show(StringRes.frmMain_frmGrid, Vvjj0djfsKdfksSdVIdd.jJd1Jw0w01wQxRV3PdQp, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            return;

        CVLGrid.frmMain frm = new CVLGrid.frmMain();
        frm.SetModelEFDC(this, ActiveModel);
        Utilities.SetControlCenter(this, (Form)frm);
        frm.ShowDialog();
      }
    }

    private BackgroundWorker CreateBackgroundWorker()
    {
      BackgroundWorker bw = new BackgroundWorker();
      // create a background worker thread that ReportsProgress &
      // SupportsCancellation
      bw.WorkerReportsProgress = true;
      bw.WorkerSupportsCancellation = true;
      return bw;
    }

    private void RunBackgroundWork()
    {
      // perform your "long-running" process in a backgroundworker
      bwBackgroundTask.DoWork += WComplete;
      //do not let the form go unresponsive while you're doing your long task.
      if (!bwBackgroundTask.IsBusy)
        bwBackgroundTask.RunWorkerAsync();
    }

    private void CloseAnalytics()
    {
      try
      {
        Analytics.Controller.Instance.Close();
      }
      catch (Exception ex)
      {
        Sentry.SentrySdk.CaptureException(ex);
      }
    }

    private void RunExportToAVI(EFDC.Model model)
    {
      // perform your "long-running" process in a backgroundworker
      bwBackgroundTask.DoWork += delegate { exportToAVI(model); }; ;
      //do not let the form go unresponsive while you're doing your long task.
      if (!bwBackgroundTask.IsBusy)
        bwBackgroundTask.RunWorkerAsync(model);
    }
  }
}
