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
    /// Derives drag coefficient, shear terms and fall velocity for one grain size. InputValue is
    /// the diameter in metres, since callers divide micrometres by 1,000,000. Results come back
    /// through the ref arguments, so the argument order at the call site decides which local gets
    /// which value.
    /// </summary>
    private void CalcSettlingVelocities(ref float InputValue, ref float Rhoice, ref float ResultSS, ref float ResultZOB,
        ref float ResultCD, ref float Ustar, ref float Ustarice, ref float WuICE, float Viscosity = 0)
    {
      float SUMP, DSTAR, SPWGT = 9.8071F, TANG20, VSTOKE, VINTER, RHI;
      // A zero or negative viscosity falls back to 1e-6, which keeps the divisions below finite.
      if (Viscosity <= 0) Viscosity = 0.000001F;

      // Submerged relative weight (relative density minus one, times gravity). A relative density
      // of 2.65 gives 1.65 * 9.8071 = 16.18.
      SUMP = (Rhoice - 1) * SPWGT;
      // Dimensionless grain size. For 100 micrometres (1e-4 m) at 2.65, 1e-4 * (16.18 /
      // 1e-12)^(1/3) is about 2.53.
      DSTAR = InputValue * (float)Math.Pow((SUMP / (Viscosity * Viscosity)), 0.333333);
      // Ustar receives the dimensionless grain size, not a shear velocity. The settling report
      // later overwrites that variable.
      Ustar = DSTAR;
      VSTOKE = SUMP * InputValue;
      TANG20 = (float)Math.Sqrt(VSTOKE);
      VINTER = TANG20 * InputValue / Viscosity;
      // When the grain size is zero this block is skipped, so ResultCD keeps whatever value the
      // caller passed in.
      if (DSTAR != 0)
      {
        // Piecewise drag coefficient by dimensionless size. For the 2.53 example this branch gives
        // 0.24 / 2.53, about 0.095.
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
      // Fall velocity uses three diameter regimes: below 0.1 mm, 0.1 to 1 mm, and 1 mm and up.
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
      // Grains under 0.2 mm reuse ResultSS directly. Larger grains derive ResultZOB from the fall
      // velocity.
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

    private void btnSettlingReport_Click(object sender, EventArgs e)
    {
      // Top layer index. All initial conditions below are sampled at cell 0 of this layer.
      int k = kNftxCQJED.Grid.KC - 1;
      int LocationType = Tu1M66Cypw.SelectedIndex;

      bool freshwater = true;
      // Without a temperature module or initial conditions, 20 degrees is used.
      float Temp = kNftxCQJED.TempModule == null || kNftxCQJED.TempModule.IC == null ? 20F : kNftxCQJED.TempModule.IC[0][0][k];
      float salt = 0, sed = 0;
      if (kNftxCQJED.IsSalinityOn && kNftxCQJED.SaltModule != null && kNftxCQJED.SaltModule.IC != null)
      {
        // The flag passed to the density routine is true only when salinity is above 2.
        freshwater = kNftxCQJED.SaltModule.IC[0][0][k] > 2;
        salt = kNftxCQJED.SaltModule.IC[0][0][k];
      }

      if (kNftxCQJED.IsSedimentOn && kNftxCQJED.SedimentModule != null && kNftxCQJED.SedimentModule.IC != null)
      {
        for (int n = 0; n < kNftxCQJED.NSXD; n++)
        {
          // Total suspended sediment is summed over all NSXD classes, so it raises the water
          // density used below.
          sed += kNftxCQJED.SedimentModule.IC[n][0][k];
        }
      }

      float RHOW = WaterScience.WaterDensity(Temp, salt, sed, freshwater);
      float D = 0, SS, RE, ZOB, CD, TAU, USTARI;
      float InputValue, RHOI;
      D = 0; SS = 0; RE = 0; ZOB = 0; CD = 0; TAU = 0; USTARI = 0; RHOI = 0;

      StringWriter sw = new StringWriter();

      Report.WriteReportHeader(sw, "Sediment Zhang lin jang settling velocity calculator.", true);

      for (int i = 0; i < N01MEPfFcy.Rows.Count; i++)
      {
        // An unparsable diameter leaves D at 0, and the class then prints only the empty line.
        float.TryParse(N01MEPfFcy.Rows[i].Cells[1].Value.ToString(), out D);
        sw.WriteLine("Class:  {0}  Diameter:  {1,8:0.00}", (i + 1), D);
        sw.WriteLine("mm     M/S        CM/S        GR/G        RE          CD          LB/Ft**2    N/M**2");
        if (D > 0)
        {
          if (LocationType > 0)
          {
            // Only the non-default location types take the density from the text box. A value
            // outside 0.5 to 4 falls back to 2.65.
            float.TryParse(Jy8MeINZQq.Text, out RHOI);
            if (RHOI < 0.5 || RHOI > 4) RHOI = 2.65F;
          }
          else
          {
            RHOI = 2.65F;
          }
          // The value actually used is written back so the text box shows any fallback.
          Jy8MeINZQq.Text = RHOI.ToString();
          InputValue = D / 1000000;
          // RE receives the fall velocity in m/s, and TAU receives the dimensionless grain size.
          CalcSettlingVelocities(ref InputValue, ref RHOI, ref SS, ref ZOB, ref CD, ref TAU, ref USTARI, ref RE);

          sw.WriteLine("  SS:     {0,18:0.00000000}  {1,18:0.0000}", SS, SS * 1000);
          sw.WriteLine("  ZOB:    {0,18:0.00000000}  {1,18:0.0000}", ZOB, ZOB * 1000);
          sw.WriteLine("  USTAR:  {0,18:0.00000000}", USTARI);
          // Fall velocity printed in cm/s (times 100) and in m per day (times 86400).
          sw.WriteLine("  WS:     {0,18:0.00000000}  {1,18:0.0000}", RE * 100, RE * 86400);

          // InputValue returns to micrometres before the next formula.
          InputValue = InputValue * 1000000;
          // Recomputes the dimensionless size with the water density from the local conditions, in
          // CGS units (980 cm/s^2, viscosity 0.01 cm^2/s).
          TAU = (float)(InputValue / 10000 * Math.Pow(((RHOI * 1000 / RHOW) - 1) * 980 / Math.Pow(.01, 2), (0.33333333F)));
          // This replaces RE with the Zhang fall velocity in cm/s. Multiplying by 864 converts it
          // to m per day.
          RE = (float)(0.01 / (InputValue * .0001) * Math.Pow((Math.Sqrt(25 + 1.2 * Math.Pow(TAU, 2)) - 5), 1.5));
          sw.WriteLine("          (according to zhang lin jang)             {0,18:0.00000000}  {1,18:0.0000}", RE, RE * 864);
        }
        else
          sw.WriteLine("                 (according to zhang lin jang)");
        sw.WriteLine("-------------------------------------------------------------------------------------");
      }

      Report.WriteReportFooter(sw);

      // The report opens to the right of this form, using the same top edge.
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

    private void btnCalcSettling_Click(object sender, EventArgs e)
    {
      int k = kNftxCQJED.Grid.KC - 1;
      int LocationType = Tu1M66Cypw.SelectedIndex;
      // Without at least one class row there is nothing to compute.
      if (N01MEPfFcy.Rows.Count < 1)
      {
        MessageBox.Show("Sediment classes must be defined.");
        return;
      }

      bool freshwater = true;
      float Temp = kNftxCQJED.TempModule == null || kNftxCQJED.TempModule.IC == null ? 20F : kNftxCQJED.TempModule.IC[0][0][k];
      float salt = 0, sed = 0;
      if (kNftxCQJED.IsSalinityOn && kNftxCQJED.SaltModule != null && kNftxCQJED.SaltModule.IC != null)
      {
        freshwater = kNftxCQJED.SaltModule.IC[0][0][k] > 2;
        salt = kNftxCQJED.SaltModule.IC[0][0][k];
      }

      if (kNftxCQJED.IsSedimentOn && kNftxCQJED.SedimentModule != null && kNftxCQJED.SedimentModule.IC != null)
      {
        for (int n = 0; n < kNftxCQJED.NSXD; n++)
        {
          sed += kNftxCQJED.SedimentModule.IC[n][0][k];
        }
      }

      float RHOW = WaterScience.WaterDensity(Temp, salt, sed, freshwater);
      float D = 0, SS, RE, ZOB, CD, TAU, Ustari;
      float inputValue, RHOI;
      D = 0; SS = 0; RE = 0; ZOB = 0; CD = 0; TAU = 0; Ustari = 0; RHOI = 0;
      // The loop runs over the class list but indexes grid rows, so the grid must hold at least as
      // many rows as the list.
      for (int i = 0; i < x7ot3B52nO.Count; i++)
      {
        float.TryParse(N01MEPfFcy.Rows[i].Cells[1].Value.ToString(), out D);
        // A negative diameter stops the whole pass. Rows already processed keep their new values.
        // A zero diameter is computed anyway.
        if (D < 0)
        {
          MessageBox.Show(string.Format("Grain size for class {0} must be a positive number. Please recheck data in the sediment classes. ", (i + 1)));
          return;
        }

        if (LocationType > 0)
        {
          float.TryParse(Jy8MeINZQq.Text, out RHOI);
          if (RHOI < 0.5 || RHOI > 4) RHOI = 2.65F;
        }
        else
        {
          RHOI = 2.65F;
        }
        Jy8MeINZQq.Text = RHOI.ToString();
        inputValue = D / 1000000;
        CalcSettlingVelocities(ref inputValue, ref RHOI, ref SS, ref ZOB, ref CD, ref TAU, ref Ustari, ref RE);

        // The results are scaled by 10000 and 100 before being shown in the grid.
        N01MEPfFcy.Rows[i].Cells[2].Value = string.Format("{0:#.0000000e#}", SS * 10000);
        N01MEPfFcy.Rows[i].Cells[3].Value = string.Format("{0:#.0000000e#}", ZOB * 10000);
        N01MEPfFcy.Rows[i].Cells[4].Value = string.Format("{0:#.0000000e#}", RE * 100);
      }
    }

    /// <summary>
    /// In table mode (H68tadHQVo == 1), row 0 of the erosion grid holds the shear values for each
    /// column after the first. Any shear value without a grid column stays 0.
    /// </summary>
    private float[] GetTauValues()
    {
      float[] values = new float[VXytbjAPys];
      if (H68tadHQVo == 1)
      {
        for (int i = 0; i < VXytbjAPys; i++)
        {
          if (i + 1 < OpvMdMU3SP.ColumnCount)
            float.TryParse(OpvMdMU3SP.Rows[0].Cells[i + 1].Value.ToString(), out values[i]);
        }
      }
      return values;
    }
    #endregion

    #region Settle Parameter Methods
    /// <summary>
    /// Copies the form fields and grids into the given core, then validates it and reports every
    /// problem in one message.
    /// </summary>
    private void PutCoreValuesIntoGrid(SedZLJCore core)
    {
      string s = "";

      float.TryParse(hRbM2nTSCm.Text, out core.WaterDens);
      float.TryParse(Jy8MeINZQq.Text, out core.SedDens);
      double.TryParse(kZAM8vXLSW.Text, out core.X);
      double.TryParse(B5MMc3vlLX.Text, out core.Y);
      // Out-of-range densities are replaced before validation, so the range messages below only
      // react to these replaced values.
      if (core.WaterDens < 0.7 || core.WaterDens > 1.5) core.WaterDens = 1;
      if (core.SedDens < 1 || core.SedDens > 4) core.SedDens = 2.65F;

      // Update the core class
      if (GS6MwXRxge.Rows.Count < orTtGrgar8) return;

      for (int n = 0; n < orTtGrgar8; n++)
      {
        float.TryParse(GS6MwXRxge.Rows[n].Cells[1].Value.ToString(), out core.TauC[n]);
        float.TryParse(GS6MwXRxge.Rows[n].Cells[2].Value.ToString(), out core.DryDens[n]);
        float.TryParse(GS6MwXRxge.Rows[n].Cells[3].Value.ToString(), out core.LayerThick[n]);
        for (int k = 0; k < m_NSXD; k++)
        {
          float.TryParse(GS6MwXRxge.Rows[n].Cells[k + 4].Value.ToString(), out core.MassFrac[n, k]);
        }
      }

      float xd;
      for (int n = 0; n < orTtGrgar8; n++)
      {
        // Converts each layer's wet density through the volume fraction derived from the sediment
        // density. The result is written back in place.
        xd = (core.WetDens[n] - core.SedDens) / (1 - core.SedDens);
        core.WetDens[n] = (1 - xd) * core.SedDens;
      }
      if (H68tadHQVo == 1)
      {
        // All cores share one shear array object, so a later change through any core is seen by
        // all of them.
        core.Tau = GetTauValues();
        foreach (SedZLJCore c in JKgtsRiMT3)
        {
          // Share with the other cores
          if (c != core)
            c.Tau = core.Tau;
        }
        mIMtyGl8Pq = new float[orTtGrgar8, VXytbjAPys];
        for (int n = 0; n < orTtGrgar8; n++)
        {
          for (int i = 0; i < VXytbjAPys; i++)
          {
            if (i + 1 < OpvMdMU3SP.Columns.Count)
            {
              // Grid rows run opposite to the layer index. Row 1 fills the last layer, and row 0
              // is the shear row.
              float.TryParse(OpvMdMU3SP.Rows[n + 1].Cells[i + 1].Value.ToString(), out core.ERate[orTtGrgar8 - n - 1, i]);
              mIMtyGl8Pq[n, i] = core.ERate[orTtGrgar8 - n - 1, i];
            }
          }
        }
      }
      else
      {
        // The arrays are resized to the layer count before parsing so the loop below never runs
        // past their end.
        ArrayResize.Resize1D<float>(ref core.EA, orTtGrgar8);
        ArrayResize.Resize1D<float>(ref core.EN, orTtGrgar8);
        ArrayResize.Resize1D<float>(ref core.MaxRate, orTtGrgar8);
        for (int n = 0; n < orTtGrgar8; n++)
        {
          float.TryParse(OpvMdMU3SP.Rows[n].Cells[1].Value.ToString(), out core.EA[n]);
          float.TryParse(OpvMdMU3SP.Rows[n].Cells[2].Value.ToString(), out core.EN[n]);
          float.TryParse(OpvMdMU3SP.Rows[n].Cells[3].Value.ToString(), out core.MaxRate[n]);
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

      for (int n = 0; n < orTtGrgar8; n++)
      {
        sumMassFrac = 0;

        // Layers 1e-6 thick or less are not checked for mass fractions.
        if (core.LayerThick[n] > 1E-06)
        {
          // Check that there is sediment
          // sum the mass fractions of the layer
          for (int i = 0; i < W30tOvriQp; i++)
          {
            sumMassFrac += core.MassFrac[n, i];
          }

          // A sum near 1 is treated as fractions and scaled to percent. A sum between 99 and 101
          // is accepted as it is.
          if (sumMassFrac >= 0.99 && sumMassFrac <= 1.01)
          {
            //convert from fraction to percentage if input units are fraction
            for (int i = 0; i < W30tOvriQp; i++)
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

      if (H68tadHQVo == 1)
      {
        for (int i = 1; i < VXytbjAPys; i++)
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
        for (int n = 0; n < orTtGrgar8; n++)
        {
          // Messages number layers from the top, as orTtGrgar8 - n.
          if (core.EA[n] < 0 || core.EN[n] < 0)
            s += string.Format("Erosion parameter for layer {0} must be a positive number", (orTtGrgar8 - n));
        }
        for (int n = 0; n < orTtGrgar8; n++)
        {
          if (core.MaxRate[n] < 0)
            s += string.Format("Maximum erosion rate value for layer {0} must be a positive number", (orTtGrgar8 - n));
        }
      }
      if (s.Length > 0)
        MessageBox.Show(s);
    }

    private void SetCoreGridValues(SedZLJCore core)
    {
      if (core == null)
        return;
      Jy8MeINZQq.Text = core.SedDens.ToString();
      hRbM2nTSCm.Text = core.WaterDens.ToString();
      kZAM8vXLSW.Text = core.X.ToString();
      B5MMc3vlLX.Text = core.Y.ToString();

      SetDryDensValues(core, x7ot3B52nO);
      SetCorePotentialErosionArray(core);
    }

    /// <summary>
    /// Saves the edits for the outgoing core before loading the selected one.
    /// </summary>
    private void cboCore_SelectedIndexChanged(object sender, EventArgs e)
    {
      // This flag is set while the spinner is updated below, which blocks re-entry from its change
      // event.
      if (tB1tK43OKp) return;
      bool prevloading = tB1tK43OKp;
      if (Tu1M66Cypw.SelectedIndex < 0 || yCHtdEAZmA < 0) return;
      if (Tu1M66Cypw.Items.Count < 1) return;
      if (C3dtqt3Zud != null)
      {
        PutCoreValuesIntoGrid(C3dtqt3Zud);
        CalculateTotalHc();
      }
      yCHtdEAZmA = Tu1M66Cypw.SelectedIndex;
      tB1tK43OKp = true;//prevent endless recursion
      // The spinner only moves when the new position is below its maximum.
      if ((decimal)(yCHtdEAZmA + 1) < l44MtJFige.Maximum)
        l44MtJFige.Value = (decimal)(yCHtdEAZmA + 1);
      tB1tK43OKp = prevloading;
      if (JKgtsRiMT3 != null && yCHtdEAZmA < JKgtsRiMT3.Length)
      {
        C3dtqt3Zud = JKgtsRiMT3[yCHtdEAZmA];
        SetCoreGridValues(C3dtqt3Zud);
      }
    }

    private void btnExportCores_Click(object sender, EventArgs e)
    {
      try
      {
        SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
        SaveFileDialog1.Title = "Risk Value File";
        SaveFileDialog1.InitialDirectory = FolderSettings.GetWorkingFolder("");
        SaveFileDialog1.Filter = "Text Files (*.txt)|*.txt|Data Files (*.dat)|*.dat|All Files (*.*)|*.*";

        // Runs the selection handler first so the current core's edits are stored before export.
        cboCore_SelectedIndexChanged(sender, e);
        if (SaveFileDialog1.ShowDialog(this) == DialogResult.OK)
        {
          FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(SaveFileDialog1.FileName));
          try
          {
            using (StreamWriter sw = new StreamWriter(SaveFileDialog1.FileName))
            {
              foreach (SedZLJCore core in JKgtsRiMT3)
              {
                // One line per core: X, Y, ID and a constant -999.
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
      if (r4sMh83qOg.Checked)
      {
        wNk1BTDyXy.Visible = true;
      }
      else
      {
        wNk1BTDyXy.Visible = false;
      }
    }

    private void optInputSource_CheckedChanged(object sender, EventArgs e)
    {
      bool visible = false;
      if (bIn1xXIDF5.Checked)
      {
        visible = false;
      }
      else
      {
        visible = true;
      }

      CX0MlkZbUv.Visible = visible;
      FRLMUKeyya.Visible = visible;
      xuQ1jTAo9i.Visible = visible;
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
        eV6MPSkJBU.Enabled = false;
        if (ofd.FileName != "")
        {
          xuQ1jTAo9i.Text = ofd.FileName;
          // Import stays disabled unless the chosen file exists and the checkbox is set.
          eV6MPSkJBU.Enabled = File.Exists(ofd.FileName) && cx01GS8jbs.Checked;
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
      DataGrid.dgvData_KeyDown(sender, e, N01MEPfFcy, new DataTable());
      UpdateSedimentClasses();
      SetDryDensValues(C3dtqt3Zud, x7ot3B52nO);
      UpdateBedLayerGrid();
    }

    private void dgvCores_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      DataGrid.dgvData_KeyDown(sender, e, em41XNVfbS, new DataTable());
      CoresListChanged();
      CalculateTotalHc();
      SetCorePotentialErosionArray(C3dtqt3Zud);
    }
    private void dgvBedLayers_Scroll(object sender, ScrollEventArgs e)
    {
      Rectangle r = GS6MwXRxge.DisplayRectangle;
      r.Height = GS6MwXRxge.ColumnHeadersHeight / 2;
      for (int i = 0; i < m_NSXD; i++)
      {
        r.Width = GS6MwXRxge.Columns[i + 4].Width / 2;
      }
      GS6MwXRxge.Invalidate(r);
    }

    private void dgvBedLayers_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
      Rectangle r = GS6MwXRxge.DisplayRectangle;
      r.Height = GS6MwXRxge.ColumnHeadersHeight / 2;
      for (int i = 0; i < m_NSXD; i++)
      {
        r.Width += GS6MwXRxge.Columns[i + 4].Width / 2;
      }
      GS6MwXRxge.Invalidate(r);
    }

    private void dgvShearTable_KeyDown(object sender, KeyEventArgs e)
    {
      DataGrid.dgvData_KeyDown(sender, e, CuVMZdO5LW, new DataTable());

      if (!tB1tK43OKp && H68tadHQVo == 1)
        DrawChart(CuVMZdO5LW.CurrentCell.RowIndex, CuVMZdO5LW.CurrentCell.ColumnIndex, true);
    }

    private void dgvBedLayers_KeyDown(object sender, KeyEventArgs e)
    {
      DataGrid.dgvData_KeyDown(sender, e, GS6MwXRxge, new DataTable());
    }

    private void dgvErosion_KeyDown(object sender, KeyEventArgs e)
    {
      DataGrid.dgvData_KeyDown(sender, e, OpvMdMU3SP, new DataTable());
      PutCoreValuesIntoGrid(C3dtqt3Zud);
      CalculateTotalHc();
    }

    private void frmSEDZLJInput_Resize(object sender, EventArgs e)
    {
      SOx1gkD00w.Size = new Size((hJq1KO6YJH.Width - 237), hJq1KO6YJH.Height - 51);
      em41XNVfbS.Size = new Size((SOx1gkD00w.Width - 20), SOx1gkD00w.Height - 53);
      SotMVGBHK2.Size = new Size((ysHtfIr2Wk.Width - 14), ysHtfIr2Wk.Height - 62);
      wNk1BTDyXy.Size = new Size(ysHtfIr2Wk.Width - 33, ysHtfIr2Wk.Height - 50);
    }

    private void txtNSED_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        NSEDChanged();
      }
    }

    private void NSEDChanged()
    {
      // Only accepts whole numbers from 0 to 99. Entering the current count does nothing.
      if (!DataValid.NumericTextValid(M9M1EEe7ZA, zky1DIEheL, "Number of sediment classes", null, -1, 0F, 99F))
        return;

      int current;
      int.TryParse(zky1DIEheL.Text, out current);
      if (current == W30tOvriQp) return;

      // Changing the class count resets classes, cores and sediment arrays, so it asks for
      // confirmation first.
      if (current != kNftxCQJED.NSED)
      {
        DialogResult result;
        result = MessageBox.Show("This will clear the classes, cores, and sediment", EE_Config.ApplicationName(), MessageBoxButtons.OKCancel);
        if (result == DialogResult.Cancel)
        {
          return;
        }

        //Reset the arrays
        W30tOvriQp = current;
        // The count held in OKitjVhNah is reset to 0 together with the class count.
        OKitjVhNah = 0;
        ArrayResize.Resize1D<float>(ref P1YttAQ6QR, m_NSXD);
        SedimentModule.ResizeClasses(kNftxCQJED, ref x7ot3B52nO, W30tOvriQp, OKitjVhNah, qiKtiWPU6A.Bedload_Cutoff);
        SedZLJModule.ResizeCores(ref JKgtsRiMT3, ufrtIcvqR1, orTtGrgar8, m_NSXD, VXytbjAPys);
        kNftxCQJED.NSED = W30tOvriQp;
        kNftxCQJED.NSND = OKitjVhNah;
        kNftxCQJED.KB = orTtGrgar8;
        qiKtiWPU6A.KB = orTtGrgar8;
        EsutWVR6Rp.ResizeArrays(kNftxCQJED.Grid.LC, kNftxCQJED.KB, W30tOvriQp, kNftxCQJED.NSND, kNftxCQJED.SedZLJ.Bedload_Cutoff);
        if (QKJtrXkf60 != null)
          QKJtrXkf60.ResizeArrays(kNftxCQJED.Grid.LC, kNftxCQJED.KB, kNftxCQJED.NSXD);
        if (qiKtiWPU6A != null)
          qiKtiWPU6A.ResizeArray();
        kNftxCQJED.ResizeModuleArrays(kNftxCQJED.NDYE, kNftxCQJED.NSED, kNftxCQJED.NSND, kNftxCQJED.NTOX);
        // Classes are resized again after the module arrays change size, so the class list matches
        // the new sizes.
        SedimentModule.ResizeClasses(kNftxCQJED, ref x7ot3B52nO, W30tOvriQp, OKitjVhNah, qiKtiWPU6A.Bedload_Cutoff);

        N01MEPfFcy.Rows.Clear();
        int count = 1;
        foreach (SedimentClass c in x7ot3B52nO)
        {
          // Critical shears are shown with three significant digits.
          N01MEPfFcy.Rows.Add(new object[] { count++, c.D50, c.TCRE.ToString(string.Format("G{0}", 3)), c.TCRSUS.ToString(string.Format("G{0}", 3)), c.DWS });
        }
        N01MEPfFcy.Columns[0].ReadOnly = true;
        N01MEPfFcy.RowHeadersVisible = false;
        SetDryDensValues(C3dtqt3Zud, x7ot3B52nO);
        UpdateBedLayerGrid();
      }
    }
  }
}
