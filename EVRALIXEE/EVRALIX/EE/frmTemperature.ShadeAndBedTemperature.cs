/*
 * Event handlers and helpers for the temperature form's settings tab, working directly on the
 * shared model in m_model. The atmospheric options handler fills the shared EE_General.GenOpts
 * prompt and default arrays, opens frmOptionView, and on OK parses the edited Def strings back
 * into AtmModule and HEQT. Other handlers open frmInterp2D over the grid to edit per-cell ice
 * thickness or spatial coefficient arrays, and toggle control visibility. The bed helpers fill,
 * average and compare per-cell bed temperature and thickness, then set the model's ISBEDTEMI flag.
 */
using EVRALIX.EFDC;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmTemperature : Form
    {
        #region Form Subroutines

        #region Settings Tab

        /// <summary>
        /// Builds the option list for the selected ISTOPT[2] heat mode, shows it in a dialog, and
        /// writes the accepted values back into the model.
        /// </summary>
        private void cboSourceNSWR_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With comboBoxeheat at index 2 or 3 no dialog is shown and nothing in the model
            // changes.
            if (comboBoxeheat.SelectedIndex == 2 || comboBoxeheat.SelectedIndex == 3) return;
            // GenOpts is shared static state, so every array is rebuilt at the current nOpts
            // before the dialog opens and read back after it closes.
            EE_General.GenOpts.Caption = string.Format("Atmospheric Options: {0}", "");
            // Modes 1 and 4 use 13 options: the first 11 map to MiscData[0..10] and the last two
            // to the solar radiation and shade flags.
            if (m_model.ISTOPT[2] == 1 || m_model.ISTOPT[2] == 4)
            {
                EE_General.GenOpts.nOpts = 13;
                EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.Prompt[0] = "% Incident Wind Attenuation";
                EE_General.GenOpts.Prompt[1] = "Surface Water Transparency";
                EE_General.GenOpts.Prompt[2] = "Wind Multiplier [0 - No Wind, 1 - Full Wind]";
                EE_General.GenOpts.Prompt[3] = "Reflected Solar Radiation (2). [0 - No Reflection, 1 - Full Reflection]";
                EE_General.GenOpts.Prompt[4] = "Direct Atmospheric Heat Flux (9). [0 - No Direct Atmospheric Radiation]";
                EE_General.GenOpts.Prompt[5] = "Emissivity [0 - None, 1 - Full]";
                EE_General.GenOpts.Prompt[6] = "Convection coefficient";
                EE_General.GenOpts.Prompt[7] = "Evaporation heat loss coefficient adjustment factor";
                EE_General.GenOpts.Prompt[8] = "Conduction heat transfer coefficient adjustment factor";
                EE_General.GenOpts.Prompt[9] = "Atmospheric Pressure (mm Hg)";
                EE_General.GenOpts.Prompt[10] = "Natural Evaporation Rate Adjustment Factor";
                EE_General.GenOpts.Prompt[11] = "Compute Solar Radiation from Shortwave Radiation and Cloud Cover";
                EE_General.GenOpts.Prompt[12] = "Use Shade Effects on short wave solar radiation";
                // Mode 4 keeps all 13 slots but relabels them. Slots 1 and 3 are marked not used,
                // and slot 2 is marked not used unless IEvap is 2.
                if (m_model.ISTOPT[2] == 4)
                {
                    EE_General.GenOpts.Prompt[0] = "% Incident Wind Attenuation";
                    EE_General.GenOpts.Prompt[1] = Constants.NotUsed;
                    if (m_model.AtmModule.IEvap != 2) EE_General.GenOpts.Prompt[2] = Constants.NotUsed;
                    EE_General.GenOpts.Prompt[3] = Constants.NotUsed;
                    EE_General.GenOpts.Prompt[4] = "Direct Atmospheric Heat Flux";
                    EE_General.GenOpts.Prompt[5] = "Emissivity";
                    EE_General.GenOpts.Prompt[6] = "Convection Coefficient [0 - None, 1 - Full]";
                    EE_General.GenOpts.Prompt[7] = "Evaporation Heat Loss Coefficient [0 - None, 1 - Full]";
                    EE_General.GenOpts.Prompt[8] = "Conduction Heat Transfer Coefficient [0 - None, 1 - Full]";
                    EE_General.GenOpts.Prompt[9] = "Atmospheric Pressure (mm Hg)";
                    EE_General.GenOpts.Prompt[10] = "Natural Evaporation Rate Adjustment Factor";
                }
            }
            else if (m_model.ISTOPT[2] == 3)
            {
                // Mode 3 has two options, the wind multiplier held in MiscData[2] and HEQT, and
                // their defaults are filled here rather than in the block below.
                EE_General.GenOpts.nOpts = 2;
                EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.Prompt[0] = "Wind Multiplier [0 - No Wind, 1 - Full Wind]";
                EE_General.GenOpts.Prompt[1] = "Heat Exchange Coefficient Adjustment Factor";
                EE_General.GenOpts.Def[0] = m_model.AtmModule.ASER[0].MiscData[2].ToString();
                EE_General.GenOpts.Def[1] = m_model.HEQT.ToString();
            }
            else
            {
                // Every other mode offers only the wind multiplier, which again comes from
                // MiscData[2] of the first atmospheric series.
                EE_General.GenOpts.nOpts = 1;
                EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
                EE_General.GenOpts.Prompt[0] = "Wind Multiplier [0 - No Wind, 1 - Full Wind]";
                EE_General.GenOpts.Def[0] = m_model.AtmModule.ASER[0].MiscData[2].ToString();
            }

            // Def is longer than 11 only in the 13-option branch, so this block loads defaults
            // just for modes 1 and 4, and only when at least one series exists.
            if (m_model.AtmModule.ASER.Count > 0 && EE_General.GenOpts.Def.Length > 11)
            {
                for (int i = 0; i < 11; i++)
                {
                    EE_General.GenOpts.Def[i] = m_model.AtmModule.ASER[0].MiscData[i].ToString();
                }

                // Slots 11 and 12 hold the two flags as their bool text, which ParseBool reads
                // back after the dialog.
                EE_General.GenOpts.Def[11] = m_model.AtmModule.IsComputeSolRad.ToString();
                EE_General.GenOpts.Def[12] = m_model.AtmModule.IsUseShade.ToString();
            }

            // If the dialog is cancelled, the model stays as it was before the handler ran.
            var frm = new frmOptionView(null);
            Utilities.SetControlCenter(this, frm);

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // The write-back branches on ISTOPT[2] again and so matches the layout that was
                // built above.
                if (m_model.ISTOPT[2] == 1 || m_model.ISTOPT[2] == 4)
                {
                    for (int i = 0; i < 11; i++)
                    {
                        // float.TryParse writes 0 into the MiscData slot when the text does not
                        // parse, so an unparsable entry replaces the old value with zero.
                        float.TryParse(EE_General.GenOpts.Def[i], out m_model.AtmModule.ASER[0].MiscData[i]);
                    }

                    m_model.AtmModule.IsComputeSolRad = Utilities.ParseBool(EE_General.GenOpts.Def[11].ToString(), false, "");
                    m_model.AtmModule.IsUseShade = Utilities.ParseBool(EE_General.GenOpts.Def[12].ToString(), false, "");
                }
                else if (m_model.ISTOPT[2] == 3)
                {
                    float.TryParse(EE_General.GenOpts.Def[0], out m_model.AtmModule.ASER[0].MiscData[2]);
                    // HEQT is written through out directly, so a failed parse also sets it to 0.
                    double.TryParse(EE_General.GenOpts.Def[1], out m_model.HEQT);
                }
                else
                {
                    float.TryParse(EE_General.GenOpts.Def[0], out m_model.AtmModule.ASER[0].MiscData[2]);
                }
            }
        }

        /// <summary>
        /// Does nothing when the model has no ice module. Otherwise it lets the user interpolate a
        /// per-cell ice thickness field over the grid.
        /// </summary>
        private void btnInterpolateIceThickness_Click(object sender, EventArgs e)
        {
            if(m_model.IceModule != null)
            {
                var frm = new frmInterp2D(m_model.Grid, m_model.IceModule.IceThickness);
                frm.Text = string.Format("{0}- Edit {1} Data", Constants.InterpolationFormTitle, "Ice Thickness");
                Utilities.SetControlCenter(this, frm);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Logs action code 97001 before the accepted results replace the ice thickness
                    // array.
                    TrackLogs.InsertCode(97001, "");
                    m_model.IceModule.IceThickness = frm.Results;
                    // The text box shows the mean of the new field in "e3" format, so a mean of
                    // 0.5 appears as 5.000e-001.
                    var avg = m_model.IceModule.IceThickness.Average();
                    textBoxInitialIceThickness.Text = string.Format("{0:e3}", avg);
                }
            }
        }

        /// <summary>
        /// Syncs the bed temperature print inputs and, when the saved thickness value is negative,
        /// spreads the bed defaults into the per-cell arrays.
        /// </summary>
        private void chkIPRINTS_CheckedChanged(object sender, EventArgs e)
        {
            // Both controls follow chkPrintBedTemperatures.
            txtPrintBedTemperatures1.Enabled = chkPrintBedTemperatures.Checked;
            txtPrintBedTemperatures2.Enabled = chkPrintBedTemperatures.Checked;
            // When m_savedTEMTHKO is negative, active cells are filled with the absolute values of
            // TEMBO and TEMTHKO. Inactive and null cells are left unchanged.
            if (m_savedTEMTHKO < 0.0f)
            {
                // In the GVC layout every one of the KBH bed layers gets the temperature, but
                // TBedThk is not touched.
                if (m_model.IsEFDC_GVC)
                {
                    for (int c = 0; c < m_model.Grid.LC; c++)
                    {
                        // Grid cells are numbered from 1, while the bed arrays are indexed from 0,
                        // hence c + 1 here and c below.
                        Cell gcell = m_model.Grid.Cell(c + 1);
                        if (gcell != null && gcell.IsActive)
                        {
                            for (int k = 0; k < m_model.KBH; k++)
                            {
                                if (m_model.AtmModule.TBed != null) m_model.AtmModule.TBed[k][c] = Math.Abs(m_model.AtmModule.TEMBO);
                            }
                        }
                    }

                }
                else
                {
                    // In the other layout only layer 0 of TBed is used, and a cell is filled only
                    // when both TBed and TBedThk exist.
                    for (int c = 0; c < m_model.Grid.LC; c++)
                    {
                        Cell gcell = m_model.Grid.Cell(c + 1);
                        if (gcell != null && gcell.IsActive && m_model.AtmModule.TBed != null && m_model.AtmModule.TBedThk != null)
                        {
                            m_model.AtmModule.TBed[0][c] = Math.Abs(m_model.AtmModule.TEMBO);
                            m_model.AtmModule.TBedThk[c] = Math.Abs(m_model.AtmModule.TEMTHKO);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Despite its name, this handler switches on cboSpatialCoefficient and opens the
        /// interpolation editor for the matching per-cell atmospheric array.
        /// </summary>
        private void cboSHADE_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_model.AtmModule == null) return;
            var atm = m_model.AtmModule;
            // Index 0 edits REVC (evaporation), 1 edits RCHC (heat) and 2 edits BACKE
            // (background). Any other index does nothing, and a cancelled editor leaves the array
            // unchanged.
            switch (cboSpatialCoefficient.SelectedIndex)
            {
                case 0:
                    {
                        var InterpForm = new frmInterp2D(m_model.Grid, atm.REVC);
                        InterpForm.Text = string.Format("{0}- Edit {1} Data", Constants.InterpolationFormTitle, "Evaporation");
                        Utilities.SetControlCenter(this, InterpForm);
                        if (InterpForm.ShowDialog(this) == DialogResult.OK)
                        {
                            atm.REVC = InterpForm.Results;
                        }
                    }

                    break;
                case 1:
                    {
                        var InterpForm = new frmInterp2D(m_model.Grid, atm.RCHC);
                        InterpForm.Text = string.Format("{0}- Edit {1} Data", Constants.InterpolationFormTitle, "Heat");
                        Utilities.SetControlCenter(this, InterpForm);
                        if (InterpForm.ShowDialog(this) == DialogResult.OK)
                        {
                            atm.RCHC = InterpForm.Results;
                        }
                    }

                    break;
                case 2:
                    {
                        var InterpForm = new frmInterp2D(m_model.Grid, atm.BACKE);
                        InterpForm.Text = string.Format("{0}- Edit {1} Data", Constants.InterpolationFormTitle, "Background");
                        Utilities.SetControlCenter(this, InterpForm);
                        if (InterpForm.ShowDialog(this) == DialogResult.OK)
                        {
                            atm.BACKE = InterpForm.Results;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Changes only the Enabled state. Selecting a map in cboSpatialCoefficient is what
        /// actually opens an editor.
        /// </summary>
        private void chkWETDRY_CheckedChanged(object sender, EventArgs e)
        {
            // Both controls follow chkSpatiallyVarying.
            cboSpatialCoefficient.Enabled = chkSpatiallyVarying.Checked;
            lblSpatialMap.Enabled = chkSpatiallyVarying.Checked;
        }

        /// <summary>
        /// Sets the coefficient labels and text boxes for the selected cboEvaporationOption. The
        /// first lines reset labels and states before the per-option branches adjust them.
        /// </summary>
        private void cboSHADE_StartDrag(object sender, EventArgs e)
        {
            lblCoefficients.Text = "Shade";
            lblDescription.Text = "Description";
            lblDescription.Visible = false;
            txtRatio.Enabled = true;
            lblRatio.Visible = false;
            // Options 0, 1, 2, 11 and 12 start with all coefficient controls hidden. The branches
            // below then show only what each of these options needs.
            if (cboEvaporationOption.SelectedIndex == 0 || cboEvaporationOption.SelectedIndex == 1 || cboEvaporationOption.SelectedIndex == 2 || cboEvaporationOption.SelectedIndex == 11 || cboEvaporationOption.SelectedIndex == 12)
            {
                lblCoefficients.Visible = false;
                lblCoefficientA.Visible = false;
                lblCoefficientB.Visible = false;
                lblDescription.Visible = false;
                txtCoefficientA.Visible = false;
                txtCoefficientB.Visible = false;
                txtRatio.Visible = false;
            }

            // Option 2 shows a read-only ratio only when the model has atmospheric series (NASER
            // above 0). The labels depend on whether chkREVAP is checked.
            if (cboEvaporationOption.SelectedIndex == 2)
            {
                if (m_model.NASER > 0)
                {
                    lblCoefficients.Visible = true;
                    txtRatio.Visible = true;
                    if (chkREVAP.Checked)
                    {
                        lblCoefficients.Text = "REVAP Coefficient";
                        lblRatio.Text = "Evaporation";
                    }
                    else
                    {
                        lblCoefficients.Text = "Surface Exchange";
                        lblRatio.Text = "Ratio";
                    }

                    // The ratio mirrors textBoxReflectFraction and is disabled, so it displays
                    // that value rather than storing a separate one.
                    txtRatio.Text = textBoxReflectFraction.Text;
                    txtRatio.Enabled = false;
                    lblRatio.Visible = true;
                    // Right-aligns the label 5 pixels to the left of the ratio box, for example a
                    // 60-pixel label beside a box at Left 200 is placed at 135.
                    lblRatio.Left = txtRatio.Left - lblRatio.Width - 5;
                }
            }
            else if (cboEvaporationOption.SelectedIndex == 11)
            {
                // Option 11 shows only the heading, relabelled "Shade", while its inputs stay
                // hidden.
                lblCoefficients.Visible = true;
                lblCoefficients.Text = "Shade";
            }
            else if (cboEvaporationOption.SelectedIndex == 12)
            {
                lblCoefficients.Visible = false;
            }
            else if (cboEvaporationOption.SelectedIndex > 2)
            {
                // Because 11 and 12 are caught earlier, this branch serves 3 to 10 and any higher
                // index. Indices above 10 show the controls but set no preset text.
                lblCoefficients.Visible = true;
                lblCoefficientA.Visible = true;
                lblCoefficientB.Visible = true;
                lblDescription.Visible = true;
                txtCoefficientA.Visible = true;
                txtCoefficientB.Visible = true;
                txtRatio.Visible = true;
                lblCoefficients.Text = "Coefficients";
                switch (cboEvaporationOption.SelectedIndex)
                {
                    case 3:
                        txtCoefficientA.Text = "0";
                        txtCoefficientB.Text = "No Wind Threshold Velocity";
                        txtRatio.Text = "0";
                        break;
                    case 4:
                        txtCoefficientA.Text = "0";
                        txtCoefficientB.Text = "No Wind Threshold Velocity";
                        txtRatio.Text = "0";
                        break;
                    case 5:
                        txtCoefficientA.Text = "No Wind Section Velocity";
                        txtCoefficientB.Text = "0";
                        txtRatio.Text = "Helland Bub";
                        break;
                    case 6:
                        txtCoefficientA.Text = "0";
                        txtCoefficientB.Text = "No Wind Threshold Velocity";
                        txtRatio.Text = "Siegel Ga";
                        break;
                    case 7:
                        txtCoefficientA.Text = "Harleman Gamma";
                        txtCoefficientB.Text = "No Wind Threshold Velocity";
                        txtRatio.Text = "0";
                        break;
                    case 8:
                        txtCoefficientA.Text = "Harleman Gamma";
                        txtCoefficientB.Text = "No Wind Threshold Velocity";
                        txtRatio.Text = "0";
                        break;
                    case 9:
                        txtCoefficientA.Text = "Harleman Gamma";
                        txtCoefficientB.Text = "Harleman Sea Level Density";
                        txtRatio.Text = "Harleman Lapse Rate";
                        break;
                    case 10:
                        // Option 10 writes two fixed coefficients in exponential notation, with 8
                        // decimal digits for A and 4 for the ratio.
                        var a = 6.9005866f;
                        var b = 0.34502935f;
                        txtCoefficientA.Text = a.ToString("e8");
                        txtCoefficientB.Text = "0";
                        txtRatio.Text = b.ToString("e4");
                        break;
                }
            }
        }

        /// <summary>
        /// Maps the selected tab to a topic name in the form's Tag. A tab index beyond 3 leaves Tag
        /// unchanged.
        /// </summary>
        private void SetHelpTag()
        {
            switch (tabControlTemperature.SelectedIndex)
            {
                case 0:
                    this.Tag = "Temperature Settings";
                    break;
                case 1:
                    this.Tag = "Temperature Initial Conditions";
                    break;
                case 2:
                    this.Tag = "Temperature Boundary Conditions";
                    break;
                case 3:
                    this.Tag = "Temperature Advanced Options";
                    break;
            }
        }

        private void cmdRESET_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Turns off restart reading when a new average initial temperature differs from
        /// OriginalAvgTemp while restart and its temperature flag ISCI[2] are both on.
        /// </summary>
        private void CheckRestartTemperature(double value)
        {
            // The 0.0001 tolerance absorbs rounding. With an original of 12.0, a value of 12.00005
            // keeps restart on, while 12.001 turns it off. Once ISRESTI is 0, later calls show
            // nothing.
            if (m_model.Restart.ISRESTI > 0 && m_model.Restart.ISCI[2] > 0 && Math.Abs(value - OriginalAvgTemp) > 0.0001)
            {
                MessageBox.Show("The initial temperature has changed, so temperature will no longer be read from the restart file. Restart options have been turned off.", EE_Config.ApplicationName());
                m_model.Restart.ISRESTI = 0;
                m_model.Restart.ICONTINUE = 0;
            }
        }

        /// <summary>
        /// Recomputes TEMBO as the mean of layer 0 of TBed over the grid cells, then refreshes the
        /// uniform flag against the new average.
        /// </summary>
        private void UpdateBedTemperatureAverage()
        {
            var atm = m_model.AtmModule;
            float oldTemp = atm.TEMBO;
            atm.TEMBO = 0f;
            foreach (Cell cell in m_model.Grid.Cells)
            {
                // Cell IDs start at 1, so ID - 1 is the array index, and the sum is divided by
                // Grid.LC.
                atm.TEMBO += atm.TBed[0][cell.ID - 1];
            }

            atm.TEMBO = atm.TEMBO / m_model.Grid.LC;
            // A negative old TEMBO is treated as a sign to keep. If the old value is -5 and the
            // cells hold 10 and 12, the new mean of 11 is stored as -11.
            if (oldTemp < 0f)
            {
                atm.TEMBO = -Math.Abs(atm.TEMBO);
            }

            CheckUniformBedTemperature();
        }

        /// <summary>
        /// Recomputes TEMTHKO as the mean cell thickness, for example 1 and 3 over an LC of 2 gives
        /// 2. Unlike the temperature, no sign is carried over.
        /// </summary>
        private void UpdateBedThicknessAverage()
        {
            var atm = m_model.AtmModule;
            atm.TEMTHKO = 0f;
            foreach (Cell cell in m_model.Grid.Cells)
            {
                atm.TEMTHKO += atm.TBedThk[cell.ID - 1];
            }

            // The division uses Grid.LC, as in the temperature average, and the uniform check runs
            // afterwards so it compares against the new mean.
            atm.TEMTHKO = atm.TEMTHKO / m_model.Grid.LC;
            CheckUniformBedTemperature();
        }

        /// <summary>
        /// Sets ISBEDTEMI to 1 when every cell's layer-0 bed temperature and bed thickness lie
        /// within 0.001 of TEMBO and TEMTHKO, and to 0 otherwise.
        /// </summary>
        private void CheckUniformBedTemperature()
        {
            var atm = m_model.AtmModule;
            // The flag is set to 1 first and is cleared only if some cell differs, so a grid with
            // no cells ends with the flag at 1.
            m_model.ISBEDTEMI = 1;
            foreach (Cell cell in m_model.Grid.Cells)
            {
                // The first cell outside the 0.001 tolerance in either value clears the flag and
                // stops the scan. For example, a temperature of 10.002 against an average of 10.0
                // is enough.
                if (atm.TBed != null && Math.Abs(atm.TBed[0][cell.ID - 1] - atm.TEMBO) > 0.001 || Math.Abs(atm.TBedThk[cell.ID - 1] - atm.TEMTHKO) > 0.001)
                {
                    m_model.ISBEDTEMI = 0;
                    return;
                }
            }
        }

        #endregion

        #endregion
    }
}
