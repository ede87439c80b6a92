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
    private void ApplyToModel()
    {
      // A checked box stores 0 and an unchecked box stores 1. These flags are the reverse of the
      // check state.
      this.m_WQ.ISRPEM = this.xIBpY7aIWme.Checked ? 0 : 1;
      this.RPEM.IRPEMWC = this.y84p0rPnV8i.Checked ? 0 : 1;
      this.RPEM.IRPEME = this.BO2pYNPFiqi.Checked ? 0 : 1;
      this.RPEM.IRPEMSD = this.QIbpYLjCyyv.Checked ? 0 : 1;
      this.RPEM.INITRPEM = this.NBZpYesuh1c.SelectedIndex;
      // A failed TryParse writes 0 into the field, so blank or bad text saves as zero.
      // ValidateInputs checks only the initial-condition and nutrient boxes, not the rate and
      // kinetic boxes below.
      int.TryParse(this.WWtpYXHirRW.Text, out this.RPEM.HRPEMIC);
      float.TryParse(this.Gs6pYhORfSJ.Text, out this.RPEM.RPSO);
      float.TryParse(this.POcpYOl0Rjc.Text, out this.RPEM.RPRO);
      float.TryParse(this.beApYGHdgXA.Text, out this.RPEM.RPEO);
      float.TryParse(this.JEspYxPaQxb.Text, out this.RPEM.RPDO);
      float.TryParse(this.s1Wp059Z08Z.Text, out this.RPEM.SMNH4);
      float.TryParse(this.NC2p0bg7C8A.Text, out this.RPEM.SMNO3);
      float.TryParse(this.oTVp0daZF2B.Text, out this.RPEM.SMPO4);
      this.RPEM.PolyFile = this.uQ1pYqQsphK.Text;
      float.TryParse(this.gflpY5n7rnN.Text, out this.RPEM.PMRPS);
      float.TryParse(this.nqepYd2lQmq.Text, out this.RPEM.FPRPR);
      float.TryParse(this.xacpYImoJFX.Text, out this.RPEM.RMRPS);
      float.TryParse(this.yUwpYwjseGo.Text, out this.RPEM.rLRPS);
      float.TryParse(this.DsEpYbPg4CV.Text, out this.RPEM.FRPSD);
      float.TryParse(this.lMkpYEOTVi2.Text, out this.RPEM.rKHNPRPS);
      float.TryParse(this.XpbpY0ici9c.Text, out this.RPEM.rKSH);
      float.TryParse(this.zNOp5mbgYk4.Text, out this.RPEM.rKHI);
      float.TryParse(this.SI7p0aAISrl.Text, out this.RPEM.rISSOM);
      float.TryParse(this.xjKp57iW8cu.Text, out this.RPEM.RMRPR);
      float.TryParse(this.iP5p5ZBK5jp.Text, out this.RPEM.rLRPR);
      float.TryParse(this.qGCp5AfEqiW.Text, out this.RPEM.rLRPD);
      // The radio buttons are checked in order, so when several are set the last checked one wins.
      // When none is checked, the earlier value stays.
      if (this.RM8p5gGras7.Checked)
        this.RPEM.iJRPRS = 0;
      if (this.b3Mp5Jacywn.Checked)
        this.RPEM.iJRPRS = 1;
      if (this.w1Up5XJifT9.Checked)
        this.RPEM.iJRPRS = 2;
      float.TryParse(this.qUEpEllrxNR.Text, out this.RPEM.rKHNRPS);
      float.TryParse(this.Ab2pEUxSMlb.Text, out this.RPEM.rKHNRPR);
      float.TryParse(this.FLdpEuEp0Op.Text, out this.RPEM.rKHPRPS);
      float.TryParse(this.hv2pECfMZdk.Text, out this.RPEM.rKHPRPR);
      float.TryParse(this.imfp0zeKqZ6.Text, out this.RPEM.rKHNRPE);
      float.TryParse(this.hdhpEmBByD4.Text, out this.RPEM.rKHPRPE);
      float.TryParse(this.aevpEekXcFP.Text, out this.RPEM.RPSOC);
      float.TryParse(this.AHRpE6ngZRO.Text, out this.RPEM.RPSNC);
      float.TryParse(this.OZfpENCQUcc.Text, out this.RPEM.RPSPC);
      float.TryParse(this.NXWpE8GteRW.Text, out this.RPEM.RPRNC);
      float.TryParse(this.HnDpEVvTaLK.Text, out this.RPEM.RPRPC);
      float.TryParse(this.Le9pEncokOj.Text, out this.RPEM.RPEOC);
      float.TryParse(this.r2QpE7Z2U29.Text, out this.RPEM.RPENC);
      float.TryParse(this.BlnpEZUBmam.Text, out this.RPEM.RPEPC);
      float.TryParse(this.BwZp0JT0Zdg.Text, out this.RPEM.PMRPE);
      float.TryParse(this.aRXp0XnXTXj.Text, out this.RPEM.RMRPE);
      float.TryParse(this.MKxp0gVB8ut.Text, out this.RPEM.rLRPE);
      float.TryParse(this.jFtp095okDb.Text, out this.RPEM.rKHNPRPE);
      float.TryParse(this.Ierp0pORyJP.Text, out this.RPEM.TR2RPE);
      float.TryParse(this.f7gp0mqe8VT.Text, out this.RPEM.TR1RPE);
      float.TryParse(this.iidp5zbWwar.Text, out this.RPEM.rKTR2RPE);
      float.TryParse(this.BvYp5FgWNpk.Text, out this.RPEM.rKTR1RPE);
      float.TryParse(this.Js1p0HPyqFN.Text, out this.RPEM.TP2RPE);
      float.TryParse(this.u0Jp0LPDPtJ.Text, out this.RPEM.TP1RPE);
      float.TryParse(this.Fuap0cbowoN.Text, out this.RPEM.rKTP2RPE);
      float.TryParse(this.gNFp0QTNhZ7.Text, out this.RPEM.rKTP1RPE);
      float.TryParse(this.BBop5KoIsKu.Text, out this.RPEM.TR2RPS);
      float.TryParse(this.EtDp5dxvEwg.Text, out this.RPEM.TR1RPS);
      float.TryParse(this.m0kp5IoShsS.Text, out this.RPEM.rKTR2RPS);
      float.TryParse(this.b5Fp5wBkcBC.Text, out this.RPEM.rKTR1RPS);
      float.TryParse(this.wxjp5s7hXdI.Text, out this.RPEM.TR2RPR);
      float.TryParse(this.Mcqp5qpQQPX.Text, out this.RPEM.TR1RPR);
      float.TryParse(this.MaPp5i1w6ew.Text, out this.RPEM.rKTR2RPR);
      float.TryParse(this.dJKp5r5BIyM.Text, out this.RPEM.rKTR1RPR);
      float.TryParse(this.wMsp5SUFDqU.Text, out this.RPEM.TP2RPS);
      float.TryParse(this.teXp5TsvqJX.Text, out this.RPEM.TP1RPS);
      float.TryParse(this.h3Ap5leRj9m.Text, out this.RPEM.rKTP2RPS);
      float.TryParse(this.KDQp5UjIphP.Text, out this.RPEM.rKTP1RPS);
      float.TryParse(this.HXlp01Tcecg.Text, out this.RPEM.rKeRPE);
      float.TryParse(this.Q9Yp0PKWTp0.Text, out this.RPEM.CChlRPE);
      float.TryParse(this.bdRp0SXGrDT.Text, out this.RPEM.rISSOEM);
      // File-based initial conditions are read only when the first option is selected. With any
      // other option, the typed constants set above are kept.
      if (this.NBZpYesuh1c.SelectedIndex != 0)
        return;
      InputWQRPEM.ReadFromICFile(this.m_model, this.RPEM, string.Empty, string.Empty, this.NBZpYesuh1c.SelectedIndex);
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
      // Validation runs first, so nothing is written to the model when any checked box is invalid.
      if (!this.ValidateInputs())
        return;
      // The QA check runs on the model before this dialog's values are applied, so it sees the
      // earlier settings.
      InputWQRPEM.QA_Check(this.m_model);
      this.ApplyToModel();
      // Listeners are told after the values are applied. They get a null EventArgs.
      if (this.Mh6pRtfdMSi != null)
        this.Mh6pRtfdMSi(sender, (EventArgs) null);
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    /// <summary>
    /// Marks every active cell that is not in the selection with -999 in all four initial-condition
    /// arrays. Arrays are indexed by zero-based cell ID, so cell ID 1 maps to slot 0.
    /// </summary>
    private void ClearUnselectedCells()
    {
      for (int index = 0; index < this.m_model.Grid.LC; ++index)
      {
        int id = this.m_model.Grid.Cells[index].ID - 1;
        // Contains scans the whole IRPEM array, including the -1 padding, so each active cell
        // costs a full pass. The work grows with LC squared.
        if (!Enumerable.Contains<int>((IEnumerable<int>) this.RPEM.IRPEM, id))
        {
          this.RPEM.RP_Shoot[id] = -999f;
          this.RPEM.RP_Root[id] = -999f;
          this.RPEM.RP_Epiphyte[id] = -999f;
          this.RPEM.RP_Detritus[id] = -999f;
        }
      }
    }

    private void ShootButton_Click(object sender, EventArgs e)
    {
      frmInterp2D frmInterp2D = new frmInterp2D(this.m_model.Grid, this.RPEM.RP_Shoot);
      frmInterp2D.Text = string.Format("{0} {1} {2}", (object) EVRALIX.EFDC.Constants.InterpolationFormTitle, (object) "Submerged Root Masses (g/m²)", (object) this.LuIpYJEqvCR.Text);
      EVRALIX.Utilities.SetControlCenter((System.Windows.Forms.Form) this, (System.Windows.Forms.Form) frmInterp2D);
      if (frmInterp2D.ShowDialog((System.Windows.Forms.IWin32Window) this) != System.Windows.Forms.DialogResult.OK)
        return;
      // The interpolated array replaces the stored one as a whole. Clearing is then done again so
      // values spread into unselected cells are reset to -999.
      this.RPEM.RP_Shoot = frmInterp2D.Results;
      this.ClearUnselectedCells();
    }

    private void RootButton_Click(object sender, EventArgs e)
    {
      frmInterp2D frmInterp2D = new frmInterp2D(this.m_model.Grid, this.RPEM.RP_Root);
      frmInterp2D.Text = string.Format("{0} {1} {2}", (object) EVRALIX.EFDC.Constants.InterpolationFormTitle, (object) "Submerged Root Lengths (m)", (object) this.HCjpYBib5kD.Text);
      EVRALIX.Utilities.SetControlCenter((System.Windows.Forms.Form) this, (System.Windows.Forms.Form) frmInterp2D);
      if (frmInterp2D.ShowDialog((System.Windows.Forms.IWin32Window) this) != System.Windows.Forms.DialogResult.OK)
        return;
      this.RPEM.RP_Root = frmInterp2D.Results;
      this.ClearUnselectedCells();
    }

    private void EpiphyteButton_Click(object sender, EventArgs e)
    {
      frmInterp2D frmInterp2D = new frmInterp2D(this.m_model.Grid, this.RPEM.RP_Epiphyte);
      frmInterp2D.Text = string.Format("{0} {1} {2}", (object) EVRALIX.EFDC.Constants.InterpolationFormTitle, (object) "Epiphyton Densities (g D.W./m²)", (object) this.V9npYPwx2J5.Text);
      // Unlike the other three buttons, this dialog is shown without an owner and is not centred
      // on this form.
      if (frmInterp2D.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        return;
      this.RPEM.RP_Epiphyte = frmInterp2D.Results;
      this.ClearUnselectedCells();
    }

    private void DetritusButton_Click(object sender, EventArgs e)
    {
      frmInterp2D frmInterp2D = new frmInterp2D(this.m_model.Grid, this.RPEM.RP_Detritus);
      frmInterp2D.Text = string.Format("{0} {1} {2}", (object) EVRALIX.EFDC.Constants.InterpolationFormTitle, (object) "Detritus Densities (g D.W./m²)", (object) this.HKEpYUCpHg3.Text);
      EVRALIX.Utilities.SetControlCenter((System.Windows.Forms.Form) this, (System.Windows.Forms.Form) frmInterp2D);
      if (frmInterp2D.ShowDialog((System.Windows.Forms.IWin32Window) this) != System.Windows.Forms.DialogResult.OK)
        return;
      this.RPEM.RP_Detritus = frmInterp2D.Results;
      this.ClearUnselectedCells();
    }

    private void PolygonCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (!this.y7apYiv4ZbU.Checked)
        return;
      try
      {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Title = "Select Polygon Shape File(s)";
        openFileDialog.Filter = "Shape Files (*.shp)|*.shp";
        openFileDialog.FilterIndex = 1;
        openFileDialog.Multiselect = true;
        openFileDialog.InitialDirectory = FolderSettings.GetWorkingFolder("");
        if (openFileDialog.ShowDialog((System.Windows.Forms.IWin32Window) this) == System.Windows.Forms.DialogResult.OK)
        {
          foreach (string fileName in openFileDialog.FileNames)
          {
            // Each file becomes its own layer, numbered one past the current count, so layers
            // picked in earlier openings keep their numbers and stay in the list.
            OverlayLayer overlayLayer = new OverlayLayer(this.m_polygons.Count + 1, false);
            overlayLayer.ReadFromFile(fileName, true);
            this.m_polygons.Add(overlayLayer);
          }
          FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog.FileName));
        }
        // This runs even when the file dialog is cancelled, so the selection is rebuilt from every
        // layer already held, not only from newly picked files.
        if (this.m_polygons != null && this.m_polygons.Count > 0)
        {
          int index1 = 0;
          // Every slot of the selection list is set to -1 before filling, so slots past the final
          // count hold -1 and never match a zero-based cell ID.
          for (int index2 = 0; index2 < this.m_model.Grid.LC; ++index2)
            this.RPEM.IRPEM[index2] = -1;
          foreach (OverlayLayer polygon in this.m_polygons)
          {
            foreach (object obj in polygon.Objects)
            {
              if (obj is Polyline3D)
              {
                Polyline3D polyline3D = obj as Polyline3D;
                // A cell is tested by its centre point only, with Z set to zero, so a cell that
                // only partly lies inside a polygon counts only when its centre is inside.
                for (int index2 = 0; index2 < this.m_model.Grid.LC; ++index2)
                {
                  if (PointInPolygon.CrossingsTest(new Point3D(this.m_model.Grid.Cells[index2].Xc, this.m_model.Grid.Cells[index2].Yc, 0.0), polyline3D.Points, false))
                  {
                    // IRPEM is filled from the front with zero-based cell IDs, one per hit. A cell
                    // inside two polylines is added twice, so the count can go above LC. Example:
                    // 3 cells in polygon A plus 2 of them again in polygon B gives a count of 5.
                    this.RPEM.IRPEM[index1] = this.m_model.Grid.Cells[index2].ID - 1;
                    ++index1;
                  }
                }
              }
            }
          }
          this.RPEM.nRPEMCells = index1;
          this.OQPpRFOeuPI.Text = index1.ToString();
          // The second number is the count of shape layers, not the count of grid cells.
          System.Windows.Forms.MessageBox.Show(string.Format("{0}/{1} cell(s) selected.", (object) index1, (object) this.m_polygons.Count), EE_Config.ApplicationName());
          // Once the selection is rebuilt, cells that are no longer selected lose their shoot,
          // root, epiphyte and detritus values.
          this.ClearUnselectedCells();
          // The file box shows only the first chosen file, even when several files were picked and
          // loaded.
          if (openFileDialog.FileNames.Length > 0)
            this.uQ1pYqQsphK.Text = openFileDialog.FileNames[0];
        }
      }
      catch (Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(ex.Message, "Select Polygon Shape File(s)", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void InitialConditionCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Index 0 turns on the constant boxes and polygon picking and turns off the four spatial
      // buttons. Any other index does the reverse.
      this.upapYu1gV8i.Enabled = this.NBZpYesuh1c.SelectedIndex != 0;
      this.P2DpYTLuwM4.Enabled = this.NBZpYesuh1c.SelectedIndex != 0;
      this.EtRpYlrrWJs.Enabled = this.NBZpYesuh1c.SelectedIndex != 0;
      this.HKEpYUCpHg3.Enabled = this.NBZpYesuh1c.SelectedIndex != 0;
      this.z7FpYCNIfWN.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      this.xBSpYr5biLx.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      this.gAwpYWTWrre.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      this.lUqpYj7wJhF.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      this.Gs6pYhORfSJ.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      this.POcpYOl0Rjc.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      this.beApYGHdgXA.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      this.JEspYxPaQxb.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      this.y7apYiv4ZbU.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      this.uQ1pYqQsphK.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      this.nTFpYsyxT58.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      this.dJFpY9o2o4l.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      this.WWtpYXHirRW.Enabled = this.NBZpYesuh1c.SelectedIndex == 0;
      // Warns only when polygon selection is on and no cell has been selected.
      if (!this.y7apYiv4ZbU.Checked || this.RPEM.nRPEMCells >= 1)
        return;
      System.Windows.Forms.MessageBox.Show("No cells are selected by the polygon file(s).", EE_Config.ApplicationName());
    }

    private void SetControlStates(bool useConstant)
    {
      this.Gs6pYhORfSJ.Enabled = useConstant;
      this.POcpYOl0Rjc.Enabled = useConstant;
      this.beApYGHdgXA.Enabled = useConstant;
      this.JEspYxPaQxb.Enabled = useConstant;
      this.gQ6pY27p75e.Enabled = !useConstant;
      // These four lines are overwritten right after by the lines below. Only the constant-mode
      // flag decides the final state of the spatial buttons.
      this.upapYu1gV8i.Enabled = this.RPEM.nRPEMCells > 0;
      this.P2DpYTLuwM4.Enabled = this.RPEM.nRPEMCells > 0;
      this.EtRpYlrrWJs.Enabled = this.RPEM.nRPEMCells > 0;
      this.HKEpYUCpHg3.Enabled = this.RPEM.nRPEMCells > 0;
      this.upapYu1gV8i.Enabled = !useConstant;
      this.P2DpYTLuwM4.Enabled = !useConstant;
      this.EtRpYlrrWJs.Enabled = !useConstant;
      this.HKEpYUCpHg3.Enabled = !useConstant;
    }

    private void InitialConditionCombo_Changed(object sender, EventArgs e)
    {
      // Acts only while the combo has focus, so index changes made by code, such as on load, do
      // not change the control states here.
      if (!this.NBZpYesuh1c.Focused)
        return;
      this.SetControlStates(this.NBZpYesuh1c.SelectedIndex == 0);
    }

    private bool ValidateInputs()
    {
      bool flag = true;
      int result1 = 0;
      float result2 = 0f;
      // Blank text passes and later saves as zero. Only text that is present and does not parse is
      // an error.
      if (this.Gs6pYhORfSJ.Text.Trim() != "" && !float.TryParse(this.Gs6pYhORfSJ.Text, out result2))
      {
        // Every failure switches to the second tab and takes focus, so the last failing box in
        // this order keeps the focus.
        this.wCqpRzlWjkj.SelectedIndex = 1;
        // The error icon is set on the label of the value, not on the text box. The hours box
        // below is the one exception.
        this.IZjpEYh22Jy.SetError((Control) this.LuIpYJEqvCR, "Value NOT valid.");
        this.Gs6pYhORfSJ.Focus();
        flag = false;
      }
      else
        this.IZjpEYh22Jy.SetError((Control) this.LuIpYJEqvCR, "");
      if (this.POcpYOl0Rjc.Text.Trim() != "" && !float.TryParse(this.POcpYOl0Rjc.Text, out result2))
      {
        this.wCqpRzlWjkj.SelectedIndex = 1;
        this.IZjpEYh22Jy.SetError((Control) this.HCjpYBib5kD, "Value NOT valid.");
        this.POcpYOl0Rjc.Focus();
        flag = false;
      }
      else
        this.IZjpEYh22Jy.SetError((Control) this.HCjpYBib5kD, "");
      if (this.beApYGHdgXA.Text.Trim() != "" && !float.TryParse(this.beApYGHdgXA.Text, out result2))
      {
        this.wCqpRzlWjkj.SelectedIndex = 1;
        this.IZjpEYh22Jy.SetError((Control) this.V9npYPwx2J5, "Value NOT valid.");
        this.beApYGHdgXA.Focus();
        flag = false;
      }
      else
        this.IZjpEYh22Jy.SetError((Control) this.V9npYPwx2J5, "");
      if (this.JEspYxPaQxb.Text.Trim() != "" && !float.TryParse(this.JEspYxPaQxb.Text, out result2))
      {
        this.wCqpRzlWjkj.SelectedIndex = 1;
        this.IZjpEYh22Jy.SetError((Control) this.L5WpYSquZfF, "Value NOT valid.");
        this.JEspYxPaQxb.Focus();
        flag = false;
      }
      else
        this.IZjpEYh22Jy.SetError((Control) this.L5WpYSquZfF, "");
      if (this.s1Wp059Z08Z.Text.Trim() != "" && !float.TryParse(this.s1Wp059Z08Z.Text, out result2))
      {
        this.wCqpRzlWjkj.SelectedIndex = 1;
        this.IZjpEYh22Jy.SetError((Control) this.BHLp0RPTKxS, "Value NOT valid.");
        this.s1Wp059Z08Z.Focus();
        flag = false;
      }
      else
        this.IZjpEYh22Jy.SetError((Control) this.BHLp0RPTKxS, "");
      if (this.NC2p0bg7C8A.Text.Trim() != "" && !float.TryParse(this.NC2p0bg7C8A.Text, out result2))
      {
        this.wCqpRzlWjkj.SelectedIndex = 1;
        this.IZjpEYh22Jy.SetError((Control) this.U9ip00JVoxp, "Value NOT valid.");
        this.NC2p0bg7C8A.Focus();
        flag = false;
      }
      else
        this.IZjpEYh22Jy.SetError((Control) this.U9ip00JVoxp, "");
      if (this.oTVp0daZF2B.Text.Trim() != "" && !float.TryParse(this.oTVp0daZF2B.Text, out result2))
      {
        this.wCqpRzlWjkj.SelectedIndex = 1;
        this.IZjpEYh22Jy.SetError((Control) this.MZXp0wxWUfE, "Value NOT valid.");
        this.oTVp0daZF2B.Focus();
        flag = false;
      }
      else
        this.IZjpEYh22Jy.SetError((Control) this.MZXp0wxWUfE, "");
      if (this.WWtpYXHirRW.Text.Trim() != "" && !int.TryParse(this.WWtpYXHirRW.Text, out result1))
      {
        this.wCqpRzlWjkj.SelectedIndex = 1;
        this.IZjpEYh22Jy.SetError((Control) this.WWtpYXHirRW, "Value NOT valid.");
        this.WWtpYXHirRW.Focus();
        flag = false;
      }
      else
        this.IZjpEYh22Jy.SetError((Control) this.WWtpYXHirRW, "");
      return flag;
    }
  }
}
