/*
 * Moves the RPEM settings between this dialog and the model. OkButton_Click validates eight
 * numeric fields, runs the model QA check, copies the form's controls into m_WQ and RPEM through
 * ApplyToModel, notifies the refresh handler and closes with OK. Four buttons each edit one
 * per-cell array (shoot, root, epiphyte, detritus) in an interpolation dialog. The polygon check
 * box fills RPEM.IRPEM with the zero-based IDs of cells whose centres fall inside loaded shapefile
 * polylines. After an accepted edit, ClearUnselectedCells writes -999 into the four arrays for
 * every cell not listed in IRPEM, so IRPEM should be set before the arrays are relied on.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
  public partial class frmWQRPEM : System.Windows.Forms.Form
  {
    /// <summary>
    /// Copies the form into m_WQ and RPEM without checking anything itself. Each TryParse writes 0
    /// into its field when the text cannot be parsed, blank text included, so ValidateInputs must
    /// run first for the fields it covers; any other unparsable field becomes 0. Each Off radio
    /// button maps to 0 and its partner to 1.
    /// </summary>
    private void ApplyToModel()
    {
      this.m_WQ.ISRPEM = this.rbRPEMOff.Checked ? 0 : 1;
      this.RPEM.IRPEMWC = this.rbWCCouplingOff.Checked ? 0 : 1;
      this.RPEM.IRPEME = this.rbEpiphyteOff.Checked ? 0 : 1;
      this.RPEM.IRPEMSD = this.rbSedimentOff.Checked ? 0 : 1;
      // The combo index is stored unchanged, so INITRPEM 0 is the constant-value mode that the
      // handlers below enable the text boxes for.
      this.RPEM.INITRPEM = this.comboBox1.SelectedIndex;
      int.TryParse(this.txtHRPEMIC.Text, out this.RPEM.HRPEMIC);
      float.TryParse(this.txtRPSO.Text, out this.RPEM.RPSO);
      float.TryParse(this.txtRPRO.Text, out this.RPEM.RPRO);
      float.TryParse(this.txtRPEO.Text, out this.RPEM.RPEO);
      float.TryParse(this.txtRPDO.Text, out this.RPEM.RPDO);
      float.TryParse(this.txtSMNH4.Text, out this.RPEM.SMNH4);
      float.TryParse(this.txtSMNO3.Text, out this.RPEM.SMNO3);
      float.TryParse(this.txtSMPO4.Text, out this.RPEM.SMPO4);
      this.RPEM.PolyFile = this.txtPolyFile.Text;
      float.TryParse(this.txtPMRPS.Text, out this.RPEM.PMRPS);
      float.TryParse(this.txtFPRPR.Text, out this.RPEM.FPRPR);
      float.TryParse(this.txtRMRPS.Text, out this.RPEM.RMRPS);
      float.TryParse(this.txtLRPS.Text, out this.RPEM.rLRPS);
      float.TryParse(this.txtFRPSD.Text, out this.RPEM.FRPSD);
      float.TryParse(this.txtKHNPRPS.Text, out this.RPEM.rKHNPRPS);
      float.TryParse(this.txtKSH.Text, out this.RPEM.rKSH);
      float.TryParse(this.txtKHI.Text, out this.RPEM.rKHI);
      float.TryParse(this.txtISSOM.Text, out this.RPEM.rISSOM);
      float.TryParse(this.txtRMRPR.Text, out this.RPEM.RMRPR);
      float.TryParse(this.txtLRPR.Text, out this.RPEM.rLRPR);
      float.TryParse(this.txtLRPD.Text, out this.RPEM.rLRPD);
      // If none of the three JRPRS buttons is checked, iJRPRS keeps its previous value.
      if (this.rbJRPRS0.Checked)
        this.RPEM.iJRPRS = 0;
      if (this.rbJRPRS1.Checked)
        this.RPEM.iJRPRS = 1;
      if (this.rbJRPRS2.Checked)
        this.RPEM.iJRPRS = 2;
      float.TryParse(this.txtKHNRPS.Text, out this.RPEM.rKHNRPS);
      float.TryParse(this.txtKHNRPR.Text, out this.RPEM.rKHNRPR);
      float.TryParse(this.txtKHPRPS.Text, out this.RPEM.rKHPRPS);
      float.TryParse(this.txtKHPRPR.Text, out this.RPEM.rKHPRPR);
      float.TryParse(this.txtKHNRPE.Text, out this.RPEM.rKHNRPE);
      float.TryParse(this.txtKHPRPE.Text, out this.RPEM.rKHPRPE);
      float.TryParse(this.txtRPSOC.Text, out this.RPEM.RPSOC);
      float.TryParse(this.txtRPSNC.Text, out this.RPEM.RPSNC);
      float.TryParse(this.txtRPSPC.Text, out this.RPEM.RPSPC);
      float.TryParse(this.txtRPRNC.Text, out this.RPEM.RPRNC);
      float.TryParse(this.txtRPRPC.Text, out this.RPEM.RPRPC);
      float.TryParse(this.txtRPEOC.Text, out this.RPEM.RPEOC);
      float.TryParse(this.txtRPENC.Text, out this.RPEM.RPENC);
      float.TryParse(this.txtRPEPC.Text, out this.RPEM.RPEPC);
      float.TryParse(this.txtPMRPE.Text, out this.RPEM.PMRPE);
      float.TryParse(this.txtRMRPE.Text, out this.RPEM.RMRPE);
      float.TryParse(this.txtLRPE.Text, out this.RPEM.rLRPE);
      float.TryParse(this.txtKHNPRPE.Text, out this.RPEM.rKHNPRPE);
      float.TryParse(this.txtTR2RPE.Text, out this.RPEM.TR2RPE);
      float.TryParse(this.txtTR1RPE.Text, out this.RPEM.TR1RPE);
      float.TryParse(this.txtKTR2RPE.Text, out this.RPEM.rKTR2RPE);
      float.TryParse(this.txtKTR1RPE.Text, out this.RPEM.rKTR1RPE);
      float.TryParse(this.txtTP2RPE.Text, out this.RPEM.TP2RPE);
      float.TryParse(this.txtTP1RPE.Text, out this.RPEM.TP1RPE);
      float.TryParse(this.txtKTP2RPE.Text, out this.RPEM.rKTP2RPE);
      float.TryParse(this.txtKTP1RPE.Text, out this.RPEM.rKTP1RPE);
      float.TryParse(this.txtTR2RPS.Text, out this.RPEM.TR2RPS);
      float.TryParse(this.txtTR1RPS.Text, out this.RPEM.TR1RPS);
      float.TryParse(this.txtKTR2RPS.Text, out this.RPEM.rKTR2RPS);
      float.TryParse(this.txtKTR1RPS.Text, out this.RPEM.rKTR1RPS);
      float.TryParse(this.txtTR2RPR.Text, out this.RPEM.TR2RPR);
      float.TryParse(this.txtTR1RPR.Text, out this.RPEM.TR1RPR);
      float.TryParse(this.txtKTR2RPR.Text, out this.RPEM.rKTR2RPR);
      float.TryParse(this.txtKTR1RPR.Text, out this.RPEM.rKTR1RPR);
      float.TryParse(this.txtTP2RPS.Text, out this.RPEM.TP2RPS);
      float.TryParse(this.txtTP1RPS.Text, out this.RPEM.TP1RPS);
      float.TryParse(this.txtKTP2RPS.Text, out this.RPEM.rKTP2RPS);
      float.TryParse(this.txtKTP1RPS.Text, out this.RPEM.rKTP1RPS);
      float.TryParse(this.txtKeRPE.Text, out this.RPEM.rKeRPE);
      float.TryParse(this.txtCChlRPE.Text, out this.RPEM.CChlRPE);
      float.TryParse(this.txtISSOEM.Text, out this.RPEM.rISSOEM);
      // ReadFromICFile is called only in constant mode (index 0), with empty strings for both
      // string arguments. For any other index the per-cell arrays edited through the interpolation
      // buttons are left as they are.
      if (this.comboBox1.SelectedIndex != 0)
        return;
      InputWQRPEM.ReadFromICFile(this.m_model, this.RPEM, string.Empty, string.Empty, this.comboBox1.SelectedIndex);
    }

    /// <summary>
    /// When validation fails nothing is applied and the dialog stays open, with the errors shown
    /// through errorProvider1.
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
      if (!this.ValidateInputs())
        return;
      // QA_Check runs on the model before ApplyToModel, so it sees the values held before this
      // dialog's edits are copied in.
      InputWQRPEM.QA_Check(this.m_model);
      this.ApplyToModel();
      // The optional callback is called with null event args, so a handler must not rely on e.
      if (this.m_refreshHandler != null)
        this.m_refreshHandler(sender, null);
      // Setting DialogResult on a modal form closes it.
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    /// <summary>
    /// Converts each cell's 1-based ID to a zero-based array index. When that index is not listed
    /// anywhere in RPEM.IRPEM, the cell is set to -999 in all four arrays. Example: a cell with ID
    /// 7 uses index 6; if IRPEM holds {2, 5}, its shoot, root, epiphyte and detritus values all
    /// become -999. Contains scans the whole IRPEM array, not only the first nRPEMCells entries.
    /// </summary>
    private void ClearUnselectedCells()
    {
      for (int index = 0; index < this.m_model.Grid.LC; ++index)
      {
        int id = this.m_model.Grid.Cells[index].ID - 1;
        if (!Enumerable.Contains<int>(RPEM.IRPEM, id))
        {
          this.RPEM.RP_Shoot[id] = -999f;
          this.RPEM.RP_Root[id] = -999f;
          this.RPEM.RP_Epiphyte[id] = -999f;
          this.RPEM.RP_Detritus[id] = -999f;
        }
      }
    }

    /// <summary>
    /// Opens frmInterp2D on the current shoot array. Only an OK result replaces RP_Shoot, and the
    /// cells outside the selection are then reset to -999; Cancel leaves the array untouched.
    /// </summary>
    private void ShootButton_Click(object sender, EventArgs e)
    {
      frmInterp2D frmInterp2D = new frmInterp2D(this.m_model.Grid, this.RPEM.RP_Shoot);
      frmInterp2D.Text = string.Format("{0} {1} {2}", Constants.InterpolationFormTitle, "Submerged Root Masses (g/m²)", label12.Text);
      EVRALIX.Utilities.SetControlCenter(this, frmInterp2D);
      if (frmInterp2D.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
        return;
      // The array reference is replaced by Results, and ClearUnselectedCells then overwrites
      // entries in that new array.
      this.RPEM.RP_Shoot = frmInterp2D.Results;
      this.ClearUnselectedCells();
    }

    /// <summary>
    /// Same flow as the shoot editor, applied to RP_Root.
    /// </summary>
    private void RootButton_Click(object sender, EventArgs e)
    {
      frmInterp2D frmInterp2D = new frmInterp2D(this.m_model.Grid, this.RPEM.RP_Root);
      frmInterp2D.Text = string.Format("{0} {1} {2}", Constants.InterpolationFormTitle, "Submerged Root Lengths (m)", label13.Text);
      EVRALIX.Utilities.SetControlCenter(this, frmInterp2D);
      if (frmInterp2D.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
        return;
      this.RPEM.RP_Root = frmInterp2D.Results;
      this.ClearUnselectedCells();
    }

    /// <summary>
    /// Same flow as the shoot editor, applied to RP_Epiphyte.
    /// </summary>
    private void EpiphyteButton_Click(object sender, EventArgs e)
    {
      frmInterp2D frmInterp2D = new frmInterp2D(this.m_model.Grid, this.RPEM.RP_Epiphyte);
      frmInterp2D.Text = string.Format("{0} {1} {2}", Constants.InterpolationFormTitle, "Epiphyton Densities (g D.W./m²)", label14.Text);
      if (frmInterp2D.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        return;
      this.RPEM.RP_Epiphyte = frmInterp2D.Results;
      this.ClearUnselectedCells();
    }

    /// <summary>
    /// Same flow as the shoot editor, applied to RP_Detritus; the title takes its last part from
    /// button5's text.
    /// </summary>
    private void DetritusButton_Click(object sender, EventArgs e)
    {
      frmInterp2D frmInterp2D = new frmInterp2D(this.m_model.Grid, this.RPEM.RP_Detritus);
      frmInterp2D.Text = string.Format("{0} {1} {2}", Constants.InterpolationFormTitle, "Detritus Densities (g D.W./m²)", button5.Text);
      EVRALIX.Utilities.SetControlCenter(this, frmInterp2D);
      if (frmInterp2D.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
        return;
      this.RPEM.RP_Detritus = frmInterp2D.Results;
      this.ClearUnselectedCells();
    }

    /// <summary>
    /// Acts only when the box becomes checked; unchecking it clears neither IRPEM nor the loaded
    /// layers.
    /// </summary>
    private void PolygonCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (!this.checkBox1.Checked)
        return;
      try
      {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Title = "Select Polygon Shape File(s)";
        openFileDialog.Filter = "Shape Files (*.shp)|*.shp";
        openFileDialog.FilterIndex = 1;
        openFileDialog.Multiselect = true;
        openFileDialog.InitialDirectory = FolderSettings.GetWorkingFolder("");
        if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
        {
          foreach (string fileName in openFileDialog.FileNames)
          {
            // Layers are appended to m_polygons and never removed here, so each new check adds to
            // the layers loaded before. The number passed is the layer's 1-based position in the
            // list.
            OverlayLayer overlayLayer = new OverlayLayer(this.m_polygons.Count + 1, false);
            overlayLayer.ReadFromFile(fileName, true);
            this.m_polygons.Add(overlayLayer);
          }
          // FileName is the first selected file, so its folder becomes the next starting folder.
          FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog.FileName));
        }
        // This also runs when the dialog was cancelled, re-selecting cells from the layers loaded
        // earlier.
        if (this.m_polygons != null && this.m_polygons.Count > 0)
        {
          // index1 is both the write position into IRPEM and the final count stored in nRPEMCells.
          int index1 = 0;
          // Resets the first LC entries to -1 before they are refilled.
          for (int index2 = 0; index2 < this.m_model.Grid.LC; ++index2)
            this.RPEM.IRPEM[index2] = -1;
          foreach (OverlayLayer polygon in this.m_polygons)
          {
            foreach (object obj in polygon.Objects)
            {
              // Only Polyline3D objects are tested; other objects in a layer are skipped.
              if (obj is Polyline3D)
              {
                Polyline3D polyline3D = obj as Polyline3D;
                for (int index2 = 0; index2 < this.m_model.Grid.LC; ++index2)
                {
                  // Tests each cell's centre (Xc, Yc) with z = 0. A cell that lies inside two
                  // polylines is appended twice and counted twice.
                  if (PointInPolygon.CrossingsTest(new Point3D(this.m_model.Grid.Cells[index2].Xc, this.m_model.Grid.Cells[index2].Yc, 0.0), polyline3D.Points, false))
                  {
                    this.RPEM.IRPEM[index1] = this.m_model.Grid.Cells[index2].ID - 1;
                    ++index1;
                  }
                }
              }
            }
          }
          this.RPEM.nRPEMCells = index1;
          this.txtRPEMCells.Text = index1.ToString();
          // The second number is the count of layers, not of cells. For example, 40 matches across
          // 3 shapefiles shows "40/3 cell(s) selected."
          System.Windows.Forms.MessageBox.Show(string.Format("{0}/{1} cell(s) selected.", index1, m_polygons.Count), EE_Config.ApplicationName());
          this.ClearUnselectedCells();
          // After a cancelled dialog FileNames is empty, so the path box keeps its text.
          if (openFileDialog.FileNames.Length > 0)
            this.txtPolyFile.Text = openFileDialog.FileNames[0];
        }
      }
      catch (Exception ex)
      {
        // Any failure while reading or testing is reported here. Layers added before the failure
        // stay in m_polygons.
        System.Windows.Forms.MessageBox.Show(ex.Message, "Select Polygon Shape File(s)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Index 0 enables the constant-value inputs, the polygon controls and txtHRPEMIC. Any other
    /// index enables only button2 to button5. button1 is not changed here.
    /// </summary>
    private void InitialConditionCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.button2.Enabled = this.comboBox1.SelectedIndex != 0;
      this.button3.Enabled = this.comboBox1.SelectedIndex != 0;
      this.button4.Enabled = this.comboBox1.SelectedIndex != 0;
      this.button5.Enabled = this.comboBox1.SelectedIndex != 0;
      this.label8.Enabled = this.comboBox1.SelectedIndex == 0;
      this.label9.Enabled = this.comboBox1.SelectedIndex == 0;
      this.label10.Enabled = this.comboBox1.SelectedIndex == 0;
      this.label11.Enabled = this.comboBox1.SelectedIndex == 0;
      this.txtRPSO.Enabled = this.comboBox1.SelectedIndex == 0;
      this.txtRPRO.Enabled = this.comboBox1.SelectedIndex == 0;
      this.txtRPEO.Enabled = this.comboBox1.SelectedIndex == 0;
      this.txtRPDO.Enabled = this.comboBox1.SelectedIndex == 0;
      this.checkBox1.Enabled = this.comboBox1.SelectedIndex == 0;
      this.txtPolyFile.Enabled = this.comboBox1.SelectedIndex == 0;
      this.button6.Enabled = this.comboBox1.SelectedIndex == 0;
      this.label6.Enabled = this.comboBox1.SelectedIndex == 0;
      this.txtHRPEMIC.Enabled = this.comboBox1.SelectedIndex == 0;
      // Warns when polygon selection is on but has selected no cells.
      if (!this.checkBox1.Checked || this.RPEM.nRPEMCells >= 1)
        return;
      System.Windows.Forms.MessageBox.Show("No cells are selected by the polygon file(s).", EE_Config.ApplicationName());
    }

    /// <summary>
    /// When useConstant is true, the four constant text boxes are enabled and button1 is disabled;
    /// when false, the reverse applies.
    /// </summary>
    private void SetControlStates(bool useConstant)
    {
      this.txtRPSO.Enabled = useConstant;
      this.txtRPRO.Enabled = useConstant;
      this.txtRPEO.Enabled = useConstant;
      this.txtRPDO.Enabled = useConstant;
      this.button1.Enabled = !useConstant;
      this.button2.Enabled = this.RPEM.nRPEMCells > 0;
      this.button3.Enabled = this.RPEM.nRPEMCells > 0;
      this.button4.Enabled = this.RPEM.nRPEMCells > 0;
      this.button5.Enabled = this.RPEM.nRPEMCells > 0;
      // These later assignments set the final state of button2 to button5, so those buttons end up
      // enabled exactly when useConstant is false.
      this.button2.Enabled = !useConstant;
      this.button3.Enabled = !useConstant;
      this.button4.Enabled = !useConstant;
      this.button5.Enabled = !useConstant;
    }

    private void InitialConditionCombo_Changed(object sender, EventArgs e)
    {
      // Acts only while the combo has focus, so index changes made in code do not rerun it.
      if (!this.comboBox1.Focused)
        return;
      this.SetControlStates(this.comboBox1.SelectedIndex == 0);
    }

    /// <summary>
    /// Checks only these eight fields, and blank text passes because ApplyToModel then stores 0.
    /// Every check runs even after a failure, so all bad fields are marked at once. The tab
    /// switches to index 1, and the last bad field in this order keeps focus.
    /// </summary>
    private bool ValidateInputs()
    {
      bool flag = true;
      int result1 = 0;
      float result2 = 0f;
      if (this.txtRPSO.Text.Trim() != "" && !float.TryParse(this.txtRPSO.Text, out result2))
      {
        this.tabControl1.SelectedIndex = 1;
        this.errorProvider1.SetError(label12, "Value NOT valid.");
        this.txtRPSO.Focus();
        flag = false;
      }
      else
        this.errorProvider1.SetError(label12, "");
      if (this.txtRPRO.Text.Trim() != "" && !float.TryParse(this.txtRPRO.Text, out result2))
      {
        this.tabControl1.SelectedIndex = 1;
        this.errorProvider1.SetError(label13, "Value NOT valid.");
        this.txtRPRO.Focus();
        flag = false;
      }
      else
        this.errorProvider1.SetError(label13, "");
      if (this.txtRPEO.Text.Trim() != "" && !float.TryParse(this.txtRPEO.Text, out result2))
      {
        this.tabControl1.SelectedIndex = 1;
        this.errorProvider1.SetError(label14, "Value NOT valid.");
        this.txtRPEO.Focus();
        flag = false;
      }
      else
        this.errorProvider1.SetError(label14, "");
      if (this.txtRPDO.Text.Trim() != "" && !float.TryParse(this.txtRPDO.Text, out result2))
      {
        this.tabControl1.SelectedIndex = 1;
        this.errorProvider1.SetError(label16, "Value NOT valid.");
        this.txtRPDO.Focus();
        flag = false;
      }
      else
        this.errorProvider1.SetError(label16, "");
      if (this.txtSMNH4.Text.Trim() != "" && !float.TryParse(this.txtSMNH4.Text, out result2))
      {
        this.tabControl1.SelectedIndex = 1;
        this.errorProvider1.SetError(label81, "Value NOT valid.");
        this.txtSMNH4.Focus();
        flag = false;
      }
      else
        this.errorProvider1.SetError(label81, "");
      if (this.txtSMNO3.Text.Trim() != "" && !float.TryParse(this.txtSMNO3.Text, out result2))
      {
        this.tabControl1.SelectedIndex = 1;
        this.errorProvider1.SetError(label83, "Value NOT valid.");
        this.txtSMNO3.Focus();
        flag = false;
      }
      else
        this.errorProvider1.SetError(label83, "");
      if (this.txtSMPO4.Text.Trim() != "" && !float.TryParse(this.txtSMPO4.Text, out result2))
      {
        this.tabControl1.SelectedIndex = 1;
        this.errorProvider1.SetError(label85, "Value NOT valid.");
        this.txtSMPO4.Focus();
        flag = false;
      }
      else
        this.errorProvider1.SetError(label85, "");
      // Integer parse: "12" passes and "2.5" fails. The error mark goes on the text box itself
      // rather than on a label.
      if (this.txtHRPEMIC.Text.Trim() != "" && !int.TryParse(this.txtHRPEMIC.Text, out result1))
      {
        this.tabControl1.SelectedIndex = 1;
        this.errorProvider1.SetError(txtHRPEMIC, "Value NOT valid.");
        this.txtHRPEMIC.Focus();
        flag = false;
      }
      else
        this.errorProvider1.SetError(txtHRPEMIC, "");
      return flag;
    }
  }
}
