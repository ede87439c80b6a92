/*
 * Drives the diagenesis, sediment-interaction and class-count controls of the sediment input form,
 * and builds the initial bed layers from core samples. The Show methods force the option codes
 * stored in sedOrig into range and check the matching radio buttons, while CheckedChanged handlers
 * enable or hide the controls that depend on them. Count boxes are applied on Enter or on
 * Validated, and they change arrays only when the number really changes. For cores,
 * CalculateCoreFractions turns each sample's passing curve into class fractions, which
 * InterpolateCores later reads. InterpolateCores spreads thickness, fractions, porosity and wet
 * density from the core points to every grid cell, and StackLayers compacts and merges each cell's
 * layers using bedLayerCount.
 */
using System;
using System.Windows.Forms;
using EVRALIX.EFDC;
using Microsoft.VisualBasic;

namespace EVRALIX.EE;


public partial class frmSedORGInput : System.Windows.Forms.Form
{
    /// <summary>
    /// Copies the stored diagenesis settings into the radio buttons, check boxes and text boxes,
    /// returning before any control is touched when the model has no sediment module. Out-of-range
    /// codes are reset to 0 and written back into sedOrig before a button is chosen, so an ISNDAL
    /// of 5 becomes 0 and checks optISNDAL0.
    /// </summary>
    private void ShowDiagenesisOptions()
    {
        if (model.SedimentModule is null)
        {
            return;
        }
        if (sedOrig.ISNDAL < 0 | sedOrig.ISNDAL > 2)
            sedOrig.ISNDAL = 0;
        switch (sedOrig.ISNDAL)
        {
            case 0:
                optISNDAL0.Checked = true;

                break;
            case 1:
                optISNDAL1.Checked = true;

                break;
            case 2:
                optISNDAL2.Checked = true;

                break;
        }
        if (sedOrig.IALTYP < 0 | sedOrig.IALTYP > 1)
            sedOrig.IALTYP = 0;
        // IALTYP has two buttons, so both are set explicitly after values outside 0..1 fall back
        // to 0.
        optIALTYP0.Checked = sedOrig.IALTYP == 0;
        optIALTYP1.Checked = sedOrig.IALTYP == 1;
        // Any positive IALSTUP counts as checked.
        chkIALSTUP.Checked = sedOrig.IALSTUP > 0;
        if (sedOrig.ISEDEFF < 0 | sedOrig.ISEDEFF > 2)
            sedOrig.ISEDEFF = 0;
        switch (sedOrig.ISEDEFF)
        {
            case 0:
                optISEDEFF0.Checked = true;

                break;
            case 1:
                optISEDEFF1.Checked = true;

                break;
            case 2:
                optISEDEFF2.Checked = true;

                break;
        }
        txtCOEHEFF.Text = sedOrig.COEHEFF.ToString();
        txtCOEHEFF2.Text = sedOrig.COEHEFF2.ToString();
        txtHBEDAL.Text = sedOrig.HBEDAL.ToString();
        // This flag comes from model.SedimentBed rather than sedOrig; any positive ISBEDMAP checks
        // the box.
        cbResusMap.Checked = model.SedimentBed.ISBEDMAP > 0;
        // Called last so the visibility of the ISNDAL-dependent controls matches the checked
        // button, even when setting Checked raised no event because the button was already
        // checked.
        UpdateNdalControls();
    }
    /// <summary>
    /// All three ISNDAL buttons share one refresh, and visibility is recomputed from optISNDAL2
    /// alone whichever button changed.
    /// </summary>
    private void NdalOptionA_CheckedChanged(object sender, EventArgs e)
    {
        UpdateNdalControls();
    }
    private void NdalOptionB_CheckedChanged(object sender, EventArgs e)
    {
        UpdateNdalControls();
    }
    private void NdalOptionC_CheckedChanged(object sender, EventArgs e)
    {
        UpdateNdalControls();
    }
    private void UpdateNdalControls()
    {
        // U2rpzhFi6fg and chkIALSTUP are shown only while option 2 is selected; options 0 and 1
        // hide both.
        if (optISNDAL2.Checked)
        {
            U2rpzhFi6fg.Visible = true;
            chkIALSTUP.Visible = true;
        }
        else
        {
            U2rpzhFi6fg.Visible = false;
            chkIALSTUP.Visible = false;
        }
    }

    /// <summary>
    /// The ISEDEFF buttons decide how many coefficient boxes can be edited: none disables both,
    /// single enables only txtCOEHEFF, double enables both. Disabled boxes keep their text.
    /// </summary>
    private void SedEffNone_CheckedChanged(object sender, EventArgs e)
    {
        txtCOEHEFF.Enabled = false;
        txtCOEHEFF2.Enabled = false;
    }

    private void SedEffSingle_CheckedChanged(object sender, EventArgs e)
    {
        txtCOEHEFF.Enabled = true;
        txtCOEHEFF2.Enabled = false;
    }
    private void SedEffDouble_CheckedChanged(object sender, EventArgs e)
    {
        txtCOEHEFF.Enabled = true;
        txtCOEHEFF2.Enabled = true;
    }

    /// <summary>
    /// Enables or disables both ISEDBINT buttons together and leaves their checked state as it is.
    /// </summary>
    private void EnableBedInterpolation(bool enable)
    {
        optISEDBINT0.Enabled = enable;
        optISEDBINT1.Enabled = enable;
    }

    /// <summary>
    /// The first two ISEDINT options disable the bed interpolation choice and the last two enable
    /// it. Each handler also passes its own code with an empty message to TrackLogs.InsertCode.
    /// </summary>
    private void SedIntOptionA_CheckedChanged(object sender, EventArgs e)
    {
        EnableBedInterpolation(false);
        TrackLogs.InsertCode(66001, "");
    }

    private void SedIntOptionB_CheckedChanged(object sender, EventArgs e)
    {
        EnableBedInterpolation(false);

        TrackLogs.InsertCode(66002, "");
    }

    private void SedIntOptionC_CheckedChanged(object sender, EventArgs e)
    {
        EnableBedInterpolation(true);
        TrackLogs.InsertCode(66003, "");
    }

    private void SedIntOptionD_CheckedChanged(object sender, EventArgs e)
    {
        EnableBedInterpolation(true);
        TrackLogs.InsertCode(66004, "");
    }

    /// <summary>
    /// Shows the stored ISEDINT and ISEDBINT choices and returns without change when sedimentModule
    /// is null. Unlike the diagenesis options, out-of-range values are clamped to the nearest bound
    /// and written back, so an ISEDINT of 7 becomes 3 and -1 becomes 0.
    /// </summary>
    private void ShowSedIntOptions()
    {
        if (sedimentModule is null)
        {
            return;
        }
        if (sedOrig.ISEDINT < 0)
            sedOrig.ISEDINT = 0;
        else if (sedOrig.ISEDINT > 3)
            sedOrig.ISEDINT = 3;
        switch (sedOrig.ISEDINT)
        {
            case 0:
                optISEDINT0.Checked = true;

                break;
            case 1:
                optISEDINT1.Checked = true;

                break;
            case 2:
                optISEDINT2.Checked = true;

                break;
            case 3:
                optISEDINT3.Checked = true;

                break;
        }
        // After clamping to 0..1, the value 0 checks optISEDBINT0 and 1 checks optISEDBINT1.
        if (sedOrig.ISEDBINT < 0)
            sedOrig.ISEDBINT = 0;
        else if (sedOrig.ISEDBINT > 1)
            sedOrig.ISEDBINT = 1;
        if (sedOrig.ISEDBINT == 0)
        {
            optISEDBINT0.Checked = true;
        }
        else
        {
            optISEDBINT1.Checked = true;
        }
    }

    /// <summary>
    /// Enter applies the count at once. Leaving the box applies it again through
    /// ClassCount_Validated, and that second call does nothing because the count is then unchanged.
    /// </summary>
    private void ClassCount_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            UpdateClassCount();
        }
    }
    /// <summary>
    /// Reads the cohesive class count from txtClassCount and accepts 0 to 20. Invalid text returns
    /// early and leaves cohesiveCount as it was.
    /// </summary>
    private void UpdateClassCount()
    {
        // Validate if the number of sediment classes is valid 
        if (!DataValid.NumericTextValid(errorProvider, txtClassCount, "JSED", null, -1, 0f, 20f))
            return;

        int tempI = 0;
        int.TryParse(txtClassCount.Text, out tempI); // If text can't be parsed to integer, it will be 0 (also validated above)
        // Work happens only when the count really changes, so the paired Enter and Validated
        // events do not resize anything twice.
        if (tempI != cohesiveCount)
        {
            cohesiveCount = tempI;
            // classMax holds the class limits that CalculateCoreFractions reads, so its length
            // follows GetClassCount() after every count change.
            ArrayResize.Resize1D(ref classMax, GetClassCount());
            // resize classes keeping existing classes values
            SedimentModule.ResizeClasses(model, ref sedimentClasses, cohesiveCount, noncohesiveCount, -1f);
            // xLypM3xRegp and UyrpML0VDr6 run only after both classMax and sedimentClasses have
            // been resized.
            xLypM3xRegp();
            UyrpML0VDr6();
        }
    }

    private void LayerCount_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
            UpdateLayerCount();
    }

    private void ClassCount_Validated(object sender, EventArgs e)
    {
        UpdateClassCount();
    }
    private void LayerCount_Validated(object sender, EventArgs e)
    {
        UpdateLayerCount();
    }
    /// <summary>
    /// Follows the same pattern as UpdateClassCount for txtLayerCount and accepts 0 to 20. Here the
    /// value is stored in noncohesiveCount and the refresh goes through PqRpMwiuMk4.
    /// </summary>
    private void UpdateLayerCount()
    {
        // Validate first if the number of bed layers is valid
        if (!DataValid.NumericTextValid(errorProvider, txtLayerCount, "Left", null, -1, 0f, 20f))
            return;

        // Convert newly entered layer count to integer
        int tempI = 0;
        int.TryParse(txtLayerCount.Text, out tempI); // If text can't be parsed to integer, it will be 0 (validated above)
        // Nothing is resized when the count is unchanged; in this method ResizeClasses runs before
        // classMax is resized.
        if (tempI != noncohesiveCount)
        {
            // If it is different than the existing layer count, resize the existing classes
            noncohesiveCount = tempI;
            // Redim existing sediment classes based on new layer count
            SedimentModule.ResizeClasses(model, ref sedimentClasses, cohesiveCount, noncohesiveCount, -1f);
            ArrayResize.Resize1D(ref classMax, GetClassCount());
            // Update grid
            PqRpMwiuMk4();
            UyrpML0VDr6();
            // Caps the updNoncohesiveClass selector at the new count, so with 3 classes the
            // selector cannot go past 3.
            updNoncohesiveClass.Maximum = noncohesiveCount;
        }
    }
    /// <summary>
    /// Reads txtFlagCount within 0 to 99 into bedLayerCount, the per-cell layer count that
    /// StackLayers uses. Nothing is resized or refreshed here.
    /// </summary>
    private void UpdateFlagCount()
    {
        if (!DataValid.NumericTextValid(errorProvider, txtFlagCount, "NSEDFLAG", null, -1, 0f, 99f))
            return;
        int tempI = 0;
        int.TryParse(txtFlagCount.Text, out tempI); // If text can't be parsed to integer, it will be 0 (also validated above)
        if (tempI != bedLayerCount)
        {
            bedLayerCount = tempI;
        }
    }

    private void FlagCount_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
            UpdateFlagCount();
    }
    private void FlagCount_Validated(object sender, EventArgs e)
    {
        UpdateFlagCount();
    }
    /// <summary>
    /// Sets one tooltip for each formatted cell of gridNoncohesive from its row index alone, so
    /// every column in a row shares the same text. Rows without a case get an empty string, which
    /// clears any earlier tooltip.
    /// </summary>
    private void ParametersGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        var str = "";

        switch (e.RowIndex)
        {
            // Row 4 is the only row whose text depends on another control, so its tooltip follows
            // RRopFe9xHUp each time the cell is formatted.
            case 4:
                {
                    if (RRopFe9xHUp.Checked)
                    {
                        str = "Expressed in terms of wet bulk density (g/cm^3)";
                        str += Constants.vbCrLf;
                        str += "You can choose different units on the Options - Preferences menu";
                    }
                    else
                    {
                        str = "Expressed in terms of specific solids density (g/cm^3)";
                        str += Constants.vbCrLf;
                        str += "This value is used to convert the fall velocities entered in";
                        str += Constants.vbCrLf;
                        str += "the grid below from dimensionless units to m/day" + Constants.vbCrLf;
                        str += "You may need to manually adjust the converted values of";
                        str += Constants.vbCrLf;
                        str += "the fall velocities.";
                    }
                }
                break;
            case 5:
                {
                    str = "Specific to G-Model simulations only! See the EFDC+ User Manual";
                    str += Constants.vbCrLf;
                    str += "for details on the G-Model";
                }

                break;
            case 8:
                {
                    str += "Only available if bed sediment composition specified is from" + Constants.vbCrLf;
                    str += "Bed Liyers or Routing with Bed Layers" + Constants.vbCrLf;
                    str += "May be adjusted locally from the grid below. Non-cohesive classes might" + Constants.vbCrLf;
                    str += "be assigned very low critical stress values" + Constants.vbCrLf;
                }

                break;
            case 9:
                {
                    str += "Only available if bed sediment composition specified" + Constants.vbCrLf;
                    str += "is from Bed Layers or Routing with Bed Layers" + Constants.vbCrLf;
                    str += "Actual erosion will be a function of the excess stress"+Constants.vbCrLf;
                    str += "and the current fraction this class represents" + Constants.vbCrLf;
                    str += "May be adjusted locally from the grid below";
                }

                break;
            case 10:
                {
                    str += "For Bed Layers only: the dry bulk density of this class," + Constants.vbCrLf;
                    str += "If a value is input here it used instead of the effective" + Constants.vbCrLf;
                    str += "settling velocity arising solely from water depth" + Constants.vbCrLf;
                }

                break;
            case 11:
                {
                    str += "Wet bulk density must be greater than or equal to 1.1 g/cm^3";
                    str += Constants.vbCrLf;
                    str += "Solids density must be greater than or equal to 2.0 g/cm^3";
                    str += Constants.vbCrLf;
                    str += "You can specify different units on the Options - Preferences menu" + Constants.vbCrLf;
                    str += "Depositional layers are limited to values between 1.0 and 4.0";
                }

                break;
            case 12:
                {
                    str += "Specifies if the fall velocity is changed in relation" + Constants.vbCrLf;
                    str += "to bottom stress sheer (ISSBSTR site ID 1st column of bottom roughness file)";
                }

                break;
            case 13:
                {
                    str = "Only valid with Bed Layers or Routing Reference with Bed Layers";
                }

                break;
        }
    
        
        gridNoncohesive.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = str;
    }

   
    /// <summary>
    /// Fills the per-cell initial arrays for layers 0 to nLayers-1, handling thickness, class
    /// fractions, porosity and wet density for each layer in turn. core.Fractions must already
    /// exist, so CalculateCoreFractions has to run first. The point count is taken from pLayerUnsat
    /// while the cores themselves are read from pLayerSat.Objects.
    /// </summary>
    private void InterpolateCores(ScatterLayer pLayerUnsat, ScatterLayer pLayerSat, int nLayers, double[] xx, double[] yy, double dPower)
    {
        for (var l = 0; l < nLayers; l++)
        {
            InterpolateLayerProperty(pLayerUnsat, pLayerSat, nLayers, 1, l, xx, yy, dPower);
            InterpolateLayerFractions(pLayerUnsat, pLayerSat, nLayers, l, xx, yy, dPower);
            InterpolateLayerProperty(pLayerUnsat, pLayerSat, nLayers, 2, l, xx, yy, dPower);
            InterpolateLayerProperty(pLayerUnsat, pLayerSat, nLayers, 3, l, xx, yy, dPower);
        }
    }
    /// <summary>
    /// Selector i picks the property: 1 is thickness, 2 is porosity and 3 is wet density (BulkDen).
    /// Any other value leaves val as zeros and writes nothing.
    /// </summary>
    private void InterpolateLayerProperty(ScatterLayer pLayerUnsat, ScatterLayer pLayerSat, int nLayers, int i, int l, double[] xx, double[] yy, double dPower)
    {
        float[] val = new float[pLayerUnsat.Count];
     
        if (i == 1)
        {
            statusLabel.Text = $"SEDZLJ:  interpolating bottom layer filter thickness - layer {l}";
        }
        else if (i == 2)
        {
            statusLabel.Text = $"SEDZLJ:  interpolating bottom layer filter porosity - layer {l}";
        }
        else if (i == 3)
        {
            statusLabel.Text = $"SEDZLJ:  interpolating bottom layer wet density - layer {l}";
        }
        // DoEvents lets the status label repaint before the long loops below.
        Application.DoEvents();
     
        for (var ot = 0; ot < pLayerUnsat.Count; ot++)
        {
            BedCore core = (BedCore)((ScatterLayer)pLayerSat).Objects[ot];

            if (i == 1)
            {
                val[ot] = core.Layers[   l].Thickness;
            }
            else if (i == 2)
            {
                val[ot] = core.Layers[ l].Porosity;
            }
            else if (i == 3)
            {
                val[ot] = core.Layers[l ].BulkDen;
            }
        }

        // Array slot c is filled from grid cell c + 1, so the IC arrays start at 0 while Cell is
        // asked for cells from 1.
        for (int c = 0; c < model.Grid.LC; c++)
        {
            var cell = model.Grid.Cell(c + 1);
            double cx = cell.Xc;
            double cy = cell.Yc;

            if (i == 1)
            {
                // TopLayerIC is set to nLayers on the thickness pass of every layer; StackLayers
                // later replaces it with the actual top index.
                sedimentModule.TopLayerIC[c] = nLayers;
                // Each cell value comes from Interpolation2D.Interpolate_XYZ_Field using
                // PowerInvDist weighting with power dPower over the core points given by xx, yy
                // and val.
                sedimentModule.ThicknessIC[c][l] =(float) Interpolation2D.Interpolate_XYZ_Field(  cx, cy,  xx,  yy,   val, 0f, dPower, Interpolation2D.PowerInvDist,  0, Interpolation2D.nQuads);
            }
            else if (i == 2)
            {
                sedimentModule.PorosityIC[c][l] = (float)Interpolation2D.Interpolate_XYZ_Field(cx, cy,  xx, yy,  val, 0f, dPower, Interpolation2D.PowerInvDist, 0, Interpolation2D.nQuads);
            }
            else if (i == 3)
            {
                sedimentModule.WetDensityIC[c][l] = (float)Interpolation2D.Interpolate_XYZ_Field(cx, cy, xx,  yy,  val, 0f, dPower, Interpolation2D.PowerInvDist, 0, Interpolation2D.nQuads);
            }

        }
    }

    /// <summary>
    /// Interpolates each class fraction of layer l separately onto every cell, using
    /// model.NSXD as the class count.
    /// </summary>
    private void InterpolateLayerFractions(ScatterLayer pLayerUnsat, ScatterLayer pLayerSat, int nLayers, int l, double[] xx, double[] yy, double dPower)
    {
        // The class count is model.NSXD, not GetClassCount(), so core.Fractions needs at least
        // NSXD rows.
        int nClasses = model.NSXD;
        float[] val = new float[pLayerUnsat.Count];
   
        statusLabel.Text = $"SEDZLJ:  interpolating initial fractions - layer {l}";
               Application.DoEvents();

        // val is reused for each class, and every entry is overwritten before the cell loop reads
        // it.
        for (var i = 0; i < nClasses; i++)
        {
            for (var ot = 0; ot < pLayerUnsat.Count; ot++)
            {
                BedCore core = (BedCore)((ScatterLayer)pLayerSat).Objects[ot];
                val[ot] = core.Fractions[i, l];
            }

            for (int c = 0; c < model.Grid.LC; c++)
            {
                var cell = model.Grid.Cell(c + 1);
                double cx = cell.Xc;
                double cy = cell.Yc;
                // FractionIC is indexed by class, then cell, then layer.
                sedimentModule.FractionIC[i][ c][ l] = (float)Interpolation2D.Interpolate_XYZ_Field(
                cx, cy, xx, yy, val, 0f, dPower, Interpolation2D.PowerInvDist, 0, Interpolation2D.nQuads);
            }
        }
    }

    /// <summary>
    /// Merges thin bed layers per cell using bedLayerCount as the layer count. Each cell first has
    /// zero-thickness layers squeezed out, then layers are scanned from TopLayerIC downward and any
    /// layer thinner than minFilter is folded into its neighbour.
    /// </summary>
    private void StackLayers(float minFilter)
    {
        int l = 1;
   
        statusLabel.Text = "Stacking Layers";
               Application.DoEvents();

        for (var c = 0; c < model.Grid.LC; c++)
        {
            // The sum over the first bedLayerCount layers decides whether the cell has any bed at
            // all. A zero or negative total takes the else branch, which resets the cell to a
            // single layer.
            float totalFilter = 0f;
            l = 0;

            for (; l < bedLayerCount; l++)
            {
                totalFilter += sedimentModule.ThicknessIC[c][l];
            }

            if (totalFilter > 0f)
            {
                l = 0;
                var issue = 0;


                // The first pass squeezes out empty layers. When layer l has zero or negative
                // thickness, every layer above it moves down one slot and the top slot's
                // thickness, density, porosity and void ratio are zeroed. l is then tested again,
                // because a new layer now sits there. With bedLayerCount 3 and thicknesses 0, 0.2,
                // 0.1, the result is 0.2, 0.1, 0. The issue counter rises on every step and ends
                // the loop once it passes bedLayerCount.
                while (true)
                {
                    if (sedimentModule.ThicknessIC[c][l] <= 0)
                    {
                        var k = l;

                        for (; k < bedLayerCount - 1; k++)
                        {
                            sedimentModule.ThicknessIC[ c][k] = sedimentModule.ThicknessIC[ c][ k + 1];
                            sedimentModule.WetDensityIC[ c][ k] = sedimentModule.WetDensityIC[ c][ k + 1];
                            sedimentModule.PorosityIC[ c][ k] = sedimentModule.PorosityIC[ c][ k + 1];
                            sedimentModule.VoidRatioIC[ c][ k] = sedimentModule.VoidRatioIC[ c][ k + 1];
                            for (var i = 0; i < GetClassCount(); i++)
                            {
                                sedimentModule.FractionIC[i][ c][ k] = sedimentModule.FractionIC[i][ c][ k + 1];
                                sedimentModule.MassIC[i][ c][ k] = sedimentModule.MassIC[i][ c][ k + 1];
                            }
                        }

                        sedimentModule.ThicknessIC[ c][ k] = 0f;
                        sedimentModule.WetDensityIC[ c][ k] = 0f;
                        sedimentModule.PorosityIC[ c][ k] = 0f;
                        sedimentModule.VoidRatioIC[ c][ k] = 0f;
                        issue++;
                        if (issue <= bedLayerCount)
                        {
                            continue;
                        }
                        break;
                    }

                    l++;
                    issue++;

                    if (l > bedLayerCount)
                    {
                        break;
                    }
                }

                l = 0;

                // The second pass derives void ratio and mass for each layer and leaves TopLayerIC
                // at the highest index with positive thickness. Void ratio is porosity / (1 -
                // porosity), so a porosity of 0.4 gives about 0.667.
                for (; l < bedLayerCount; l++)
                {
                    if (sedimentModule.ThicknessIC[c][l] > 0f)
                    {
                        sedimentModule.TopLayerIC[c] = l;
                        sedimentModule.VoidRatioIC[c][ l] = sedimentModule.PorosityIC[c][ l] / (1f - sedimentModule.PorosityIC[c][ l]);
                        for (var i = 0; i < GetClassCount(); i++)
                        {
                            // Class mass is fraction × thickness × (wet density − porosity × 1000)
                            // × 1000. For fraction 0.5, thickness 0.1, wet density 1500 and
                            // porosity 0.4 that is 0.5 × 0.1 × 1100 × 1000 = 55000.
                            sedimentModule.MassIC[i][ c][ l] = sedimentModule.FractionIC[i][ c][ l] * sedimentModule.ThicknessIC[c][l] * (sedimentModule.WetDensityIC[c][l] - sedimentModule.PorosityIC[c][ l] * 1000f) * 1000f;
                        }
                    }
                    else
                    {
                        // An empty layer takes the void ratio of the layer below it and has every
                        // class mass set to zero.
                        sedimentModule.VoidRatioIC[c][ l] = sedimentModule.VoidRatioIC[c][ l - 1];
                        for (var i = 0; i < GetClassCount(); i++)
                        {
                            sedimentModule.MassIC[i][  c][ l] = 0f;
                        }
                    }
                }

                // The third pass walks down from the top layer, with l as the layer being tested
                // and q as the one below it. It ends once q drops below 1, so nothing is ever
                // merged into layer 0.
                l = sedimentModule.TopLayerIC[c];
                var q = l - 1;
                issue = 0;

                while (true)
                {
                    if (q < 1)
                    {
                        break;
                    }

                    // So... deposition layers that are extreemly small, have their texture lost...
                    // combining them into the base layer.
                    if (sedimentModule.ThicknessIC[c][l] < minFilter - 0.001)
                    {
                        if (l == 1)
                        {
                            if (bedLayerCount > 1)
                            {
                                if (sedimentModule.ThicknessIC[c][2] <= 0)
                                {
                                    break;
                                }

                                l = 2;
                                q = 1;
                            }
                        }

                        // A layer thinner than minFilter minus 0.001 is merged; minFilter 0.05
                        // gives a threshold of 0.049. After the swap, l is the lower layer that
                        // receives the merge and q is the thin one.
                        Utilities.Swap(ref l, ref q);
                        totalFilter = sedimentModule.ThicknessIC[c][l] + sedimentModule.ThicknessIC[c][q];
                        // order and d are the thickness shares of the two layers. A lower layer of
                        // 0.3 and a thin layer of 0.1 give a total of 0.4, order 0.75 and d 0.25.
                        double order = sedimentModule.ThicknessIC[c][l] / totalFilter;
                        double d = sedimentModule.ThicknessIC[c][q] / totalFilter;
                        sedimentModule.ThicknessIC[c][l] = totalFilter;
                        // Density, porosity, void ratio, class fractions and class masses all
                        // become thickness-weighted averages; wet densities 1800 and 1400 with
                        // those shares give 1700.
                        sedimentModule.WetDensityIC[c][l] = (float)(sedimentModule.WetDensityIC[c][l] * order + sedimentModule.WetDensityIC[c][q] * d);
                        sedimentModule.PorosityIC[c][l] = (float)(sedimentModule.PorosityIC[c][l] * order + sedimentModule.PorosityIC[c][q] * d);
                        sedimentModule.VoidRatioIC[c][l] = (float)(sedimentModule.VoidRatioIC[c][l] * order + sedimentModule.VoidRatioIC[c][q] * d);
                        for (var i = 0; i < GetClassCount(); i++)
                        {
                            sedimentModule.FractionIC[i][  c][ l] = (float)(sedimentModule.FractionIC[i][  c][ l] * order + sedimentModule.FractionIC[i][  c][ q] * d);
                            sedimentModule.MassIC[i][  c][ l] = (float)(sedimentModule.MassIC[i][  c][ l] * order + sedimentModule.MassIC[i][  c][ q] * d);
                        }
                        // Layers above the removed one move down a slot, and the freed slot at
                        // index bedLayerCount is then zeroed, including its fractions and masses.
                        q = l + 1;

                        for (; q < bedLayerCount; q++)
                        {
                            sedimentModule.ThicknessIC[c][q] = sedimentModule.ThicknessIC[c][q + 1];
                            sedimentModule.WetDensityIC[c][q] = sedimentModule.WetDensityIC[c][q + 1];
                            sedimentModule.PorosityIC[c][q] = sedimentModule.PorosityIC[c][q + 1];
                            sedimentModule.VoidRatioIC[c][q] = sedimentModule.VoidRatioIC[c][q + 1];
                            for (var i = 0; i < GetClassCount(); i++)
                            {
                                sedimentModule.FractionIC[i][c  ][q] = sedimentModule.FractionIC[i][c][ q + 1];
                                sedimentModule.MassIC[i][  c][ q] = sedimentModule.MassIC[i][  c][ q + 1];
                            }
                        }

                        sedimentModule.ThicknessIC[c][q] = 0f;
                        sedimentModule.WetDensityIC[c][q] = 0f;
                        sedimentModule.PorosityIC[c][q] = 0f;
                        sedimentModule.VoidRatioIC[c][q] = 0f;
                        for (var i = 0; i < GetClassCount(); i++)
                        {
                            sedimentModule.FractionIC[i][ c][ q] = 0f;
                            sedimentModule.MassIC[i][  c][  q] = 0f;
                         }
                        // The merged layer l is tested again against its new lower neighbour, so
                        // several thin layers can collapse into one.
                        q = l - 1;
                    }
                    else
                    {
                        // A layer that is thick enough is kept, and the scan moves one layer down.
                        l--;
                        q = l - 1;
                    }
                }

                l = 0;

                // TopLayerIC is recomputed as the last index before the first empty layer,
                // counting up from 0. If layer 0 is empty, the value from the second pass stays.
                for (; l < bedLayerCount; l++)
                {
                    if (sedimentModule.ThicknessIC[c][l] <= 0)
                    {
                        break;
                    }
                    sedimentModule.TopLayerIC[c]  = l;
                }
            }

            else
            {
                // When the first bedLayerCount layers sum to zero or less, layer 0 is left as it
                // is and TopLayerIC is set to 1. Layers 1 to bedLayerCount-1 are cleared,
                // fractions and masses included.
                sedimentModule.TopLayerIC[c] = 1;
                l = 1;

                for (; l < bedLayerCount; l++)
                {
                    sedimentModule.ThicknessIC[c][ l] = 0f;
                    sedimentModule.WetDensityIC[c][ l] = 0f;
                    sedimentModule.PorosityIC[c][ l] = 0f;
                    sedimentModule.VoidRatioIC[c][ l] = 0f;
                    for (var i = 0; i < GetClassCount(); i++)
                    {
                        sedimentModule.FractionIC[i][  c][ l] = 0f;
                        sedimentModule.MassIC[i][  c][ l] = 0f;
                    }
                }
            } 
        }
    }
    /// <summary>
    /// Converts each core sample's cumulative passing curve into per-class fractions, using
    /// classMax as the class size limits.
    /// </summary>
    private void CalculateCoreFractions(ScatterLayer layer)
    {
   
        statusLabel.Text = "Calculating Fractions";
                Application.DoEvents();

        // Pct holds the cumulative passing value at each class limit for the current sample. It is
        // shared across samples because every entry is rewritten in class order before it is read.
        float[] Pct = new float[GetClassCount()];

        for (var k = 0; k < layer.Count; k++)
        {
            BedCore core = (BedCore)((ScatterLayer)layer).Objects[k];
            // Fractions is reallocated for each core as class × sample layer, which discards any
            // earlier values.
            core.Fractions = new float[GetClassCount(), core.Count];

            for (var i = 0; i < core.Count; i++)
            {
                BedSample bed = core.Layers[i];

                // If the last passing value exceeds 1.05, the curve is taken as percent and scaled
                // to 0..1, so 100 becomes 1.0. The 1.05 margin lets curves already in fractions,
                // even slightly above 1, pass unchanged.
                if (bed.Data[bed.Count - 1].Passing > 1.05)
                {
                    for (var j = 0; j < bed.Count; j++)
                    {
                        bed.Data[j].Passing = bed.Data[j].Passing / 100f;
                    }
                }

                // The last class always gets a cumulative value of 1, so it takes whatever remains
                // above the previous class. The earlier classes use bed.GrainSizeFraction at
                // classMax[j].
                for (var j = 0; j < GetClassCount(); j++)
                {
                    if (j == GetClassCount() - 1)
                    {
                        Pct[j] = 1f;
                    }
                    else
                    {
                        Pct[j] = bed.GrainSizeFraction(classMax[j]);
                    }
                    // Each class fraction is the step between consecutive cumulative values,
                    // rounded to four decimals on the next line. Cumulative values of 0.2, 0.65
                    // and 1 give fractions of 0.2, 0.45 and 0.35.
                    core.Fractions[j, i] = j == 0 ? Pct[j] : Pct[j] - Pct[j - 1];
                    core.Fractions[j, i] = (float)Math.Round((double)core.Fractions[j, i], 4);
                }
            }
        }
    }



}
