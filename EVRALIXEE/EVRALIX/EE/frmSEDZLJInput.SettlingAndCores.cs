/*
 * Computes settling properties for each sediment class and moves core properties between this
 * form's controls and SedZLJCore objects. Both settling handlers take temperature, salinity and
 * summed sediment from the model's initial-condition arrays at layer KC - 1, build a water
 * density, and pass each class diameter through CalcSettlingVelocities. One handler writes the
 * results into the class grid; the other writes a text report. On a core change, the edits for the
 * old core are written into it before the new core's values are loaded, and the shared `updating`
 * flag stops the handler from re-entering itself. A new class count resizes the model, class and
 * core arrays, then rebuilds the grids.
 */
using EVRALIX.EFDC;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EE
{
  public partial class frmSEDZLJInput : Form
  {
    #region Shear Stress Calculator Methods
    /// <summary>
    /// Takes a grain diameter InputValue in metres and a solids specific gravity Rhoice, and
    /// returns its results through the ref parameters. Ustar receives the dimensionless grain size,
    /// ResultSS the value VSTOKE*CD, Ustarice its square root, and WuICE the settling velocity in
    /// m/s. If DSTAR is 0, ResultCD keeps whatever value the caller passed in.
    /// </summary>
    private void CalcSettlingVelocities(ref float InputValue, ref float Rhoice, ref float ResultSS, ref float ResultZOB,
        ref float ResultCD, ref float Ustar, ref float Ustarice, ref float WuICE, float Viscosity = 0)
    {
      float SUMP, DSTAR, SPWGT = 9.8071F, TANG20, VSTOKE, VINTER, RHI;
      // Both callers below omit Viscosity, so it is always 1e-6 here.
      if (Viscosity <= 0) Viscosity = 0.000001F;

      SUMP = (Rhoice - 1) * SPWGT;
      // DSTAR = d*((s-1)g/ν²)^(1/3). For example, d=0.0001 m and s=2.65 give SUMP≈16.18 and
      // DSTAR≈2.53.
      DSTAR = InputValue * (float)Math.Pow((SUMP / (Viscosity * Viscosity)), 0.333333);
      Ustar = DSTAR;
      VSTOKE = SUMP * InputValue;
      TANG20 = (float)Math.Sqrt(VSTOKE);
      // VINTER is a grain Reynolds number: sqrt((s-1)gd)*d/ν, which is about 4.02 for the 0.0001 m
      // example.
      VINTER = TANG20 * InputValue / Viscosity;
      if (DSTAR != 0)
      {
        // The drag coefficient is piecewise in DSTAR. DSTAR=2.53 falls in the first band, giving
        // CD=0.24/2.53≈0.095, then SS≈0.001618*0.095≈1.5e-4 and Ustarice≈0.0124.
        if (DSTAR <= 4)
          ResultCD = (float)(0.24 / DSTAR);
        else if (DSTAR <= 10)
          ResultCD = (float)(0.14 / Math.Pow(DSTAR, 0.64));
        else if (DSTAR <= 20)
          ResultCD = (float)(0.04 / Math.Pow(DSTAR, 0.1));
        else if (DSTAR <= 150)
          ResultCD = (float)(1.3 * .01 * Math.Pow(DSTAR, 0.29));
        else
          ResultCD = .055F;
      }
      ResultSS = VSTOKE * ResultCD;
      Ustarice = (float)Math.Sqrt(ResultSS);
      // The settling velocity branches on diameter in metres. With d=0.0001 the first test fails
      // and the middle branch runs: RHI=sqrt(1+0.01*16.18)-1≈0.078, so
      // WuICE≈10*0.0402*0.078/4.02≈0.0078 m/s.
      if (InputValue < .0001)
      {
        WuICE = TANG20 * VINTER / 18;
      }
      else if (InputValue >= .0001 && InputValue < .001)
      {
        RHI = (float)Math.Sqrt(1 + .01 * VINTER * VINTER) - 1;
        WuICE = 10 * TANG20 * RHI / VINTER;
      }
      else
        WuICE = 1.1F * TANG20;
      // For diameters below 0.0002 m, ResultZOB simply repeats ResultSS. Larger grains square a
      // multiple of the settling velocity, scaled by 4/DSTAR when 1 < DSTAR <= 10.
      if (InputValue < .0002)
        ResultZOB = ResultSS;
      else
      {
        if (DSTAR <= 10 && DSTAR > 1)
        {
          ResultZOB = (float)Math.Pow((WuICE * 4F / DSTAR), 2);
        }
        else
        {
          ResultZOB = (float)Math.Pow(WuICE * .4, 2);
        }
      }
    }

    /// <summary>
    /// Produces a read-only text report for every row of the class grid. It does not change the
    /// grid cells, but it does write the solids density it used back into its text box.
    /// </summary>
    private void btnSettlingReport_Click(object sender, EventArgs e)
    {
      int k = m_model.Grid.KC - 1;
      int LocationType = cboCore.SelectedIndex;

      bool freshwater = true;
      // Temperature defaults to 20 when no temperature initial condition exists.
      float Temp = m_model.TempModule == null || m_model.TempModule.IC == null ? 20F : m_model.TempModule.IC[0][0][k];
      float salt = 0, sed = 0;
      if (m_model.IsSalinityOn && m_model.SaltModule != null && m_model.SaltModule.IC != null)
      {
        freshwater = m_model.SaltModule.IC[0][0][k] > 2;
        salt = m_model.SaltModule.IC[0][0][k];
      }

      if (m_model.IsSedimentOn && m_model.SedimentModule != null && m_model.SedimentModule.IC != null)
      {
        // Sums the initial concentrations of all NSXD sediment classes, and this total feeds the
        // water density.
        for (int n = 0; n < m_model.NSXD; n++)
        {
          sed += m_model.SedimentModule.IC[n][0][k];
        }
      }

      float RHOW = WaterScience.WaterDensity(Temp, salt, sed, freshwater);
      float D = 0, SS, RE, ZOB, CD, TAU, USTARI;
      float InputValue, RHOI;
      D = 0; SS = 0; RE = 0; ZOB = 0; CD = 0; TAU = 0; USTARI = 0; RHOI = 0;

      StringWriter sw = new StringWriter();

      Report.WriteReportHeader(sw, "Sediment Zhang lin jang settling velocity calculator.", true);

      for (int i = 0; i < dgSedimentClass.Rows.Count; i++)
      {
        // The diameter cell is read as micrometres, because it is divided by 1e6 below to give
        // metres. A cell that fails to parse leaves D at 0, which takes the dash-only branch.
        float.TryParse(dgSedimentClass.Rows[i].Cells[1].Value.ToString(), out D);
        sw.WriteLine("Class:  {0}  Diameter:  {1,8:0.00}", (i + 1), D);
        sw.WriteLine("mm     M/S        CM/S        GR/G        RE          CD          LB/Ft**2    N/M**2");
        if (D > 0)
        {
          // When the first core entry is selected, solids density is forced to 2.65. Otherwise the
          // text box is used, with any value outside 0.5–4 replaced by 2.65.
          if (LocationType > 0)
          {
            float.TryParse(txtSolidsDens.Text, out RHOI);
            if (RHOI < 0.5 || RHOI > 4) RHOI = 2.65F;
          }
          else
          {
            RHOI = 2.65F;
          }
          txtSolidsDens.Text = RHOI.ToString();
          InputValue = D / 1000000;
          // The ref slots are reused: TAU receives DSTAR, USTARI receives the critical-velocity
          // value, and RE receives the settling velocity in m/s.
          CalcSettlingVelocities(ref InputValue, ref RHOI, ref SS, ref ZOB, ref CD, ref TAU, ref USTARI, ref RE);

          sw.WriteLine("  SS:     {0,18:0.00000000}  {1,18:0.0000}", SS, SS * 1000);
          sw.WriteLine("  ZOB:    {0,18:0.00000000}  {1,18:0.0000}", ZOB, ZOB * 1000);
          sw.WriteLine("  USTAR:  {0,18:0.00000000}", USTARI);
          // The settling velocity is printed as cm/s (×100) and as m/day (×86400).
          sw.WriteLine("  WS:     {0,18:0.00000000}  {1,18:0.0000}", RE * 100, RE * 86400);

          InputValue = InputValue * 1000000;
          // This is an independent second estimate in CGS units. The diameter becomes cm
          // (micrometres/10000), ν is 0.01 cm²/s, g is 980 cm/s², and the density ratio compares
          // RHOI*1000 with RHOW, giving a dimensionless grain size.
          TAU = (float)(InputValue / 10000 * Math.Pow(((RHOI * 1000 / RHOW) - 1) * 980 / Math.Pow(.01, 2), (0.33333333F)));
          // Settling velocity in cm/s from ν/d*(sqrt(25+1.2D*²)-5)^1.5. The printed RE*864
          // converts cm/s to m/day.
          RE = (float)(0.01 / (InputValue * .0001) * Math.Pow((Math.Sqrt(25 + 1.2 * Math.Pow(TAU, 2)) - 5), 1.5));
          sw.WriteLine("          (according to zhang lin jang)             {0,18:0.00000000}  {1,18:0.0000}", RE, RE * 864);
        }
        else
          sw.WriteLine("                 (according to zhang lin jang)");
        sw.WriteLine("-------------------------------------------------------------------------------------");
      }

      Report.WriteReportFooter(sw);

      // The report opens to the right of this form, and TopMost keeps it above the form.
      frmReport r = new frmReport("Shear Stress Calculator", sw.ToString(), "");
      Utilities.SetControlCenter(this, r);
      r.TopMost = true;
      r.Left = this.Left + this.Width;
      r.Top = this.Top;
      r.Width = 500;
      r.Height = 720;
      r.Show();
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Computes the same settling values as the report, but stores them in grid columns 2–4 of each
    /// class row. It stops at the first negative diameter, and rows before that one keep their
    /// newly written values.
    /// </summary>
    private void btnCalcSettling_Click(object sender, EventArgs e)
    {
      int k = m_model.Grid.KC - 1;
      int LocationType = cboCore.SelectedIndex;
      if (dgSedimentClass.Rows.Count < 1)
      {
        MessageBox.Show("Sediment classes must be defined.");
        return;
      }

      bool freshwater = true;
      float Temp = m_model.TempModule == null || m_model.TempModule.IC == null ? 20F : m_model.TempModule.IC[0][0][k];
      float salt = 0, sed = 0;
      if (m_model.IsSalinityOn && m_model.SaltModule != null && m_model.SaltModule.IC != null)
      {
        freshwater = m_model.SaltModule.IC[0][0][k] > 2;
        salt = m_model.SaltModule.IC[0][0][k];
      }

      if (m_model.IsSedimentOn && m_model.SedimentModule != null && m_model.SedimentModule.IC != null)
      {
        for (int n = 0; n < m_model.NSXD; n++)
        {
          sed += m_model.SedimentModule.IC[n][0][k];
        }
      }

      float RHOW = WaterScience.WaterDensity(Temp, salt, sed, freshwater);
      float D = 0, SS, RE, ZOB, CD, TAU, Ustari;
      float inputValue, RHOI;
      D = 0; SS = 0; RE = 0; ZOB = 0; CD = 0; TAU = 0; Ustari = 0; RHOI = 0;
      // The loop runs over m_classes.Count but indexes grid rows, so both counts are expected to
      // match.
      for (int i = 0; i < m_classes.Count; i++)
      {
        float.TryParse(dgSedimentClass.Rows[i].Cells[1].Value.ToString(), out D);
        if (D < 0)
        {
          MessageBox.Show(string.Format("Grain size for class {0} must be a positive number. Please recheck data in the sediment classes. ", (i + 1)));
          return;
        }

        if (LocationType > 0)
        {
          float.TryParse(txtSolidsDens.Text, out RHOI);
          if (RHOI < 0.5 || RHOI > 4) RHOI = 2.65F;
        }
        else
        {
          RHOI = 2.65F;
        }
        txtSolidsDens.Text = RHOI.ToString();
        inputValue = D / 1000000;
        CalcSettlingVelocities(ref inputValue, ref RHOI, ref SS, ref ZOB, ref CD, ref TAU, ref Ustari, ref RE);

        // SS and ZOB are stored multiplied by 10000, and the settling velocity is stored in cm/s,
        // all in exponent format.
        dgSedimentClass.Rows[i].Cells[2].Value = string.Format("{0:#.0000000e#}", SS * 10000);
        dgSedimentClass.Rows[i].Cells[3].Value = string.Format("{0:#.0000000e#}", ZOB * 10000);
        dgSedimentClass.Rows[i].Cells[4].Value = string.Format("{0:#.0000000e#}", RE * 100);
      }
    }

    /// <summary>
    /// In table mode (m_NSEDFLUME == 1), row 0 of the erosion grid holds the shear values for each
    /// column after the first. Any shear value without a grid column stays 0.
    /// </summary>
    private float[] GetTauValues()
    {
      float[] values = new float[m_ITBM];
      if (m_NSEDFLUME == 1)
      {
        for (int i = 0; i < m_ITBM; i++)
        {
          if (i + 1 < dgERateSummary.ColumnCount)
            float.TryParse(dgERateSummary.Rows[0].Cells[i + 1].Value.ToString(), out values[i]);
        }
      }
      return values;
    }
    #endregion

    #region Settle Parameter Methods
    /// <summary>
    /// Reads this form's text boxes and grids into `core`, derives wet densities, and then
    /// validates. All problems are gathered into a single message box. Mass fractions entered as
    /// fractions are turned into percentages in the core.
    /// </summary>
    private void PutCoreValuesIntoGrid(SedZLJCore core)
    {
      string s = "";

      float.TryParse(txtCoreWD.Text, out core.WaterDens);
      float.TryParse(txtSolidsDens.Text, out core.SedDens);
      double.TryParse(txtCoreX.Text, out core.X);
      double.TryParse(txtCoreY.Text, out core.Y);
      // Values outside these wider limits are silently reset before validation. So a water density
      // of 1.3 is kept and warned about below, while 2.0 becomes 1 without any warning.
      if (core.WaterDens < 0.7 || core.WaterDens > 1.5) core.WaterDens = 1;
      if (core.SedDens < 1 || core.SedDens > 4) core.SedDens = 2.65F;

      // Update the core class
      if (dg.Rows.Count < m_KB) return;

      for (int n = 0; n < m_KB; n++)
      {
        float.TryParse(dg.Rows[n].Cells[1].Value.ToString(), out core.TauC[n]);
        float.TryParse(dg.Rows[n].Cells[2].Value.ToString(), out core.DryDens[n]);
        float.TryParse(dg.Rows[n].Cells[3].Value.ToString(), out core.LayerThick[n]);
        for (int k = 0; k < m_NSXD; k++)
        {
          // Mass fraction columns start at grid column 4, one column per NSXD class.
          float.TryParse(dg.Rows[n].Cells[k + 4].Value.ToString(), out core.MassFrac[n, k]);
        }
      }

      float xd;
      for (int n = 0; n < m_KB; n++)
      {
        // Each layer's wet density follows its dry density from the grid, through the porosity
        // derived from the sediment density, so repeated calls give the same value.
        xd = 1 - core.DryDens[n] / core.SedDens;
        core.WetDens[n] = core.DryDens[n] + xd * core.WaterDens;
      }
      if (m_NSEDFLUME == 1)
      {
        // In table mode every core receives the same Tau array instance, so a later change to one
        // core's shear values is seen by all of them.
        core.Tau = GetTauValues();
        foreach (SedZLJCore c in m_cores)
        {
          // Share with the other cores
          if (c != core)
            c.Tau = core.Tau;
        }
        m_erateTable = new float[m_KB, m_ITBM];
        for (int n = 0; n < m_KB; n++)
        {
          for (int i = 0; i < m_ITBM; i++)
          {
            if (i + 1 < dgERateSummary.Columns.Count)
            {
              // Grid row 0 holds the shear values, so layer rows start at row 1 and are stored
              // bottom-up. With m_KB=3, grid row 1 goes to ERate[2] and grid row 3 to ERate[0].
              // m_erateTable keeps grid order.
              float.TryParse(dgERateSummary.Rows[n + 1].Cells[i + 1].Value.ToString(), out core.ERate[m_KB - n - 1, i]);
              m_erateTable[n, i] = core.ERate[m_KB - n - 1, i];
            }
          }
        }
      }
      else
      {
        // In parameter mode, rows 0..m_KB-1 give EA, EN and the maximum rate in columns 1–3.
        ArrayResize.Resize1D<float>(ref core.EA, m_KB);
        ArrayResize.Resize1D<float>(ref core.EN, m_KB);
        ArrayResize.Resize1D<float>(ref core.MaxRate, m_KB);
        for (int n = 0; n < m_KB; n++)
        {
          float.TryParse(dgERateSummary.Rows[n].Cells[1].Value.ToString(), out core.EA[n]);
          float.TryParse(dgERateSummary.Rows[n].Cells[2].Value.ToString(), out core.EN[n]);
          float.TryParse(dgERateSummary.Rows[n].Cells[3].Value.ToString(), out core.MaxRate[n]);
        }
      }

      // Validate the core parameters
      // Water Density Validation Checks
      if (core.WaterDens < 0.8F || core.WaterDens > 1.2F)
      {
        s += "The water density must be between 0.80 and 1.20" + System.Environment.NewLine;
      }

      // Sed Water Density Validation Checks
      if (core.SedDens < 1F || core.SedDens > 3F)
      {
        s += "The sediment density must be between 1.00 and 3.00" + System.Environment.NewLine;
      }

      float sumMassFrac;

      for (int n = 0; n < m_KB; n++)
      {
        sumMassFrac = 0;

        // Layers of thickness 1e-6 or less are not checked for mass fractions.
        if (core.LayerThick[n] > 1E-06)
        {
          // Check that there is sediment
          // sum the mass fractions of the layer
          for (int i = 0; i < m_NSED; i++)
          {
            sumMassFrac += core.MassFrac[n, i];
          }

          // A sum between 0.99 and 1.01 is treated as fractions and scaled to percent in place.
          // Sums in the 99–101 range pass as percentages, and any other sum adds an error line.
          if (sumMassFrac >= 0.99 && sumMassFrac <= 1.01)
          {
            //convert from fraction to percentage if input units are fraction
            for (int i = 0; i < m_NSED; i++)
            {
              core.MassFrac[n, i] *= 100;
            }
          }
          else if (sumMassFrac < 99 || sumMassFrac > 101)
          {
            s += "The Sum of silt mass distributed in layer at bed layer " + n.ToString() + "must equal 100%" +
                 System.Environment.NewLine;
          }
        }
      }

      if (m_NSEDFLUME == 1)
      {
        for (int i = 1; i < m_ITBM; i++)
        {
          if (core.Tau[i - 1] > core.Tau[i])
          {
            break;
          }
        }
      }
      else
      {
        // Validate the EA, EN and MaxRate values
        for (int n = 0; n < m_KB; n++)
        {
          // Messages number layers from the top, as m_KB - n.
          if (core.EA[n] < 0 || core.EN[n] < 0)
            s += string.Format("Erosion parameter for layer {0} must be a positive number", (m_KB - n));
        }
        for (int n = 0; n < m_KB; n++)
        {
          if (core.MaxRate[n] < 0)
            s += string.Format("Maximum erosion rate value for layer {0} must be a positive number", (m_KB - n));
        }
      }
      if (s.Length > 0)
        MessageBox.Show(s);
    }

    /// <summary>
    /// Does the opposite of PutCoreValuesIntoGrid: it loads a core's properties into the text boxes
    /// and grids, and ignores null.
    /// </summary>
    private void SetCoreGridValues(SedZLJCore core)
    {
      if (core == null)
        return;
      txtSolidsDens.Text = core.SedDens.ToString();
      txtCoreWD.Text = core.WaterDens.ToString();
      txtCoreX.Text = core.X.ToString();
      txtCoreY.Text = core.Y.ToString();

      FillLayerDefaultGrid(core, m_classes);
      FillERateSummaryTable(core);
    }

    private void cboCore_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (updating) return;
      bool prevloading = updating;
      if (cboCore.SelectedIndex < 0 || m_core_no < 0) return;
      if (cboCore.Items.Count < 1) return;
      // The edits for the outgoing core are stored before m_core is switched. Otherwise they would
      // be overwritten when the new core's values are loaded.
      if (m_core != null)
      {
        PutCoreValuesIntoGrid(m_core);
        CalculateTotalHc();
      }
      m_core_no = cboCore.SelectedIndex;
      updating = true;//prevent endless recursion
      // The layer counter is set to the one-based core number only when that value stays below its
      // maximum.
      if (m_core_no + 1 < numCurrentCoreLayers.Maximum)
        numCurrentCoreLayers.Value = m_core_no + 1;
      updating = prevloading;
      if (m_cores != null && m_core_no < m_cores.Length)
      {
        m_core = m_cores[m_core_no];
        SetCoreGridValues(m_core);
      }
    }

    /// <summary>
    /// Writes one line per core as "X, Y, ID, -999" to a file chosen by the user.
    /// </summary>
    private void btnExportCores_Click(object sender, EventArgs e)
    {
      try
      {
        SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
        SaveFileDialog1.Title = "Risk Value File";
        SaveFileDialog1.InitialDirectory = FolderSettings.GetWorkingFolder("");
        SaveFileDialog1.Filter = "Text Files (*.txt)|*.txt|Data Files (*.dat)|*.dat|All Files (*.*)|*.*";

        // Running the selection handler first writes any pending grid edits into the current core
        // before the file is written.
        cboCore_SelectedIndexChanged(sender, e);
        if (SaveFileDialog1.ShowDialog(this) == DialogResult.OK)
        {
          FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(SaveFileDialog1.FileName));
          try
          {
            using (StreamWriter sw = new StreamWriter(SaveFileDialog1.FileName))
            {
              foreach (SedZLJCore core in m_cores)
              {
                sw.WriteLine("{0}, {1}, {2}, -999", core.X, core.Y, core.ID);
              }
              sw.Flush();
              sw.Close();
            }
          }
          catch (Exception ex)
          {
            CommonLib.ShowReadWriteFileError(SaveFileDialog1.FileName, ex, true);
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion

    private void chkShowOptions_CheckedChanged(object sender, EventArgs e)
    {
      if (chkShowOptions.Checked)
      {
        flowClassOptions.Visible = true;
      }
      else
      {
        flowClassOptions.Visible = false;
      }
    }

    private void optInputSource_CheckedChanged(object sender, EventArgs e)
    {
      bool visible = false;
      // When optInputSource is checked, these four controls are hidden; otherwise they are shown.
      if (optInputSource.Checked)
      {
        visible = false;
      }
      else
      {
        visible = true;
      }

      CX0MlkZbUv.Visible = visible;
      FRLMUKeyya.Visible = visible;
      txtInputFile.Visible = visible;
      lwNMuhNbeB.Visible = visible;
    }

    private void btnBrowse_Click(object sender, EventArgs e)
    {
      try
      {
        OpenFileDialog ofd = new OpenFileDialog();
        ofd.Filter = "Student Poject files (*.stb)|*.stb|Root Project files (*.rtb)|*.rtb|All Files (*.*)|*.*";
        ofd.Title = "Export EFDC Input Files";
        ofd.InitialDirectory = FolderSettings.GetWorkingFolder("");
        ofd.ShowDialog(this);
        btnImport.Enabled = false;
        if (ofd.FileName != "")
        {
          txtInputFile.Text = ofd.FileName;
          // Import stays disabled unless the chosen file exists and cx01GS8jbs is checked.
          btnImport.Enabled = File.Exists(ofd.FileName) && cx01GS8jbs.Checked;
          this.Cursor = Cursors.Default;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void dgvSedClasses_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      DataGrid.dgvData_KeyDown(sender, e, dgSedimentClass, new DataTable());
      // The classes are rebuilt from the edited grid before the layer defaults are refilled,
      // because FillLayerDefaultGrid reads m_classes.
      AssignClasses();
      FillLayerDefaultGrid(m_core, m_classes);
      UpdateBedLayerGrid();
    }

    private void dgvCores_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      DataGrid.dgvData_KeyDown(sender, e, dgvCoresTab, new DataTable());
      // A change to the core list is followed by recomputing totals and refreshing the erosion
      // table for the current core.
      CoresListChanged();
      CalculateTotalHc();
      FillERateSummaryTable(m_core);
    }
    private void dgvBedLayers_Scroll(object sender, ScrollEventArgs e)
    {
      Rectangle r = dg.DisplayRectangle;
      r.Height = dg.ColumnHeadersHeight / 2;
      for (int i = 0; i < m_NSXD; i++)
      {
        r.Width = dg.Columns[i + 4].Width / 2;
      }
      dg.Invalidate(r);
    }

    /// <summary>
    /// Repaints only the upper half of the header band, widened by half of each mass-fraction
    /// column.
    /// </summary>
    private void dgvBedLayers_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
      Rectangle r = dg.DisplayRectangle;
      r.Height = dg.ColumnHeadersHeight / 2;
      for (int i = 0; i < m_NSXD; i++)
      {
        r.Width += dg.Columns[i + 4].Width / 2;
      }
      dg.Invalidate(r);
    }

    private void dgvShearTable_KeyDown(object sender, KeyEventArgs e)
    {
      DataGrid.dgvData_KeyDown(sender, e, dgvShearTable, new DataTable());

      // The chart is redrawn only in table mode and outside programmatic updates, at the current
      // cell's position.
      if (!updating && m_NSEDFLUME == 1)
        DrawChart(dgvShearTable.CurrentCell.RowIndex, dgvShearTable.CurrentCell.ColumnIndex, true);
    }

    private void dgvBedLayers_KeyDown(object sender, KeyEventArgs e)
    {
      DataGrid.dgvData_KeyDown(sender, e, dg, new DataTable());
    }

    private void dgvErosion_KeyDown(object sender, KeyEventArgs e)
    {
      DataGrid.dgvData_KeyDown(sender, e, dgERateSummary, new DataTable());
      // Erosion edits are written into the current core right away, which also runs its validation
      // messages.
      PutCoreValuesIntoGrid(m_core);
      CalculateTotalHc();
    }

    private void frmSEDZLJInput_Resize(object sender, EventArgs e)
    {
      // The panel and grid sizes follow the tab pages, using fixed pixel margins.
      pnlCoresTab.Size = new Size((tabCores.Width - 237), tabCores.Height - 51);
      dgvCoresTab.Size = new Size((pnlCoresTab.Width - 20), pnlCoresTab.Height - 53);
      flowClassGrids.Size = new Size((tabClasses.Width - 14), tabClasses.Height - 62);
      flowClassOptions.Size = new Size(tabClasses.Width - 33, tabClasses.Height - 50);
    }

    private void txtNSED_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        NSEDChanged();
      }
    }

    /// <summary>
    /// Applies a new class count from txtSedThick, which is validated as a number from 0 to 99. The
    /// count must differ from m_NSED, and changes that differ from the model's NSED require
    /// confirmation because data is cleared.
    /// </summary>
    private void NSEDChanged()
    {
      if (!DataValid.NumericTextValid(errorProvider1, txtSedThick, "Number of sediment classes", null, -1, 0F, 99F))
        return;

      int current;
      int.TryParse(txtSedThick.Text, out current);
      if (current == m_NSED) return;

      // If the entry equals m_model.NSED but not m_NSED, nothing changes.
      if (current != m_model.NSED)
      {
        DialogResult result;
        result = MessageBox.Show("This will clear the classes, cores, and sediment", EE_Config.ApplicationName(), MessageBoxButtons.OKCancel);
        if (result == DialogResult.Cancel)
        {
          return;
        }

        //Reset the arrays
        m_NSED = current;
        // The sand class count is reset to 0, so all m_NSED classes are handled as this module's
        // classes.
        m_NSND = 0;
        ArrayResize.Resize1D<float>(ref m_floats, m_NSXD);
        // ResizeClasses runs here and again after the model arrays are resized below.
        SedimentModule.ResizeClasses(m_model, ref m_classes, m_NSED, m_NSND, m_zlj.Bedload_Cutoff);
        SedZLJModule.ResizeCores(ref m_cores, m_INCORE, m_KB, m_NSXD, m_ITBM);
        m_model.NSED = m_NSED;
        m_model.NSND = m_NSND;
        m_model.KB = m_KB;
        m_zlj.KB = m_KB;
        m_sedMod.ResizeArrays(m_model.Grid.LC, m_model.KB, m_NSED, m_model.NSND, m_model.SedZLJ.Bedload_Cutoff);
        if (m_sedBed != null)
          m_sedBed.ResizeArrays(m_model.Grid.LC, m_model.KB, m_model.NSXD);
        if (m_zlj != null)
          m_zlj.ResizeArray();
        m_model.ResizeModuleArrays(m_model.NDYE, m_model.NSED, m_model.NSND, m_model.NTOX);
        SedimentModule.ResizeClasses(m_model, ref m_classes, m_NSED, m_NSND, m_zlj.Bedload_Cutoff);

        dgSedimentClass.Rows.Clear();
        int count = 1;
        foreach (SedimentClass c in m_classes)
        {
          // Each row shows the class number, D50, TCRE and TCRSUS to three significant digits, and
          // DWS.
          dgSedimentClass.Rows.Add(new object[] { count++, c.D50, c.TCRE.ToString(string.Format("G{0}", 3)), c.TCRSUS.ToString(string.Format("G{0}", 3)), c.DWS });
        }
        dgSedimentClass.Columns[0].ReadOnly = true;
        dgSedimentClass.RowHeadersVisible = false;
        // With the classes rebuilt, the layer defaults and bed-layer grid are refreshed to match
        // the new class count.
        FillLayerDefaultGrid(m_core, m_classes);
        UpdateBedLayerGrid();
      }
    }
  }
}
