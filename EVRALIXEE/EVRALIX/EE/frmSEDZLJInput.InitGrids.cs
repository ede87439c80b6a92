/*
 * Moves sediment-bed settings between the form's grids and controls and the model's ZLJ sediment
 * objects, and checks them. InitControls copies model values into check boxes, text boxes and the
 * core selectors, then calls InitVegetationGrids, which fills the class and cohesive grids and
 * then FillLayerDefaultGrid and FillERateSummaryTable for the current core. The Assign methods run
 * the other way: they parse grid cells into the form's m_scnd, m_tau, m_cads and m_cefs arrays and
 * hand those to m_zlj. m_NSEDFLUME selects the mode throughout, deciding which summary table is
 * built, how the erosion grid is read and whether layer mass fractions are averaged from the
 * MassIC arrays. SedimentZLJMasterValid collects every problem it finds into one message box and
 * also adjusts some stored values, while Form1_Validating stops at the first bad text box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;
using EVRALIX;

namespace EVRALIX.EE
{
    /// <summary>
    /// This class contains the main Sediment input form
    /// </summary>
    public partial class frmSEDZLJInput : Form
    {
        
        /// <summary>
        /// Assigns critical shear stress variable values to Globals stress arrays
        /// </summary>
        private void AssignStress()  //形成前模块与现实数值连接 TauC
        {
            // Rows are matched to classes by position, so when the grid row count differs from
            // m_NSICM nothing is read and the model keeps its previous values.
            if (dgERate.Rows.Count != m_NSICM)
            {
                return;
            }
            //.assign values to local variables
            if (m_NSEDFLUME > 1)
            {
                // In this mode column 0 holds the class value for m_scnd and columns 1 to 3 fill
                // the three m_cads arrays, which become ActDepA, ActDepN and ActDepMax in that
                // order.
                for (int j = 0; j < m_NSICM; j++)
                {
                    // float.TryParse writes 0 into the target when the text does not parse, so a
                    // blank or non-numeric cell stores zero rather than keeping the old value.
                    float.TryParse(dgERate.Rows[j].Cells[0].Value.ToString(), out m_scnd[j]);
                    for (int ii = 0; ii < 3; ii++)
                    {
                        float.TryParse(dgERate.Rows[j].Cells[ii + 1].Value.ToString(), out m_cads[ii][j]);
                    }
                }
                m_zlj.ActDepA = m_cads[0];
                m_zlj.ActDepN = m_cads[1];
                m_zlj.ActDepMax = m_cads[2];
            }
            else
            { //erosion rates
                // Otherwise columns 1..m_ITBM hold one erosion rate each, and m_cefs[nr, j] takes
                // column nr+1 of row j; the column-count test skips rates that have no grid
                // column, leaving those entries unchanged. For example, with m_ITBM 4 and only 4
                // grid columns, rate index 3 is skipped.
                for (int j = 0; j < m_NSICM; j++)
                {
                    float.TryParse(dgERate.Rows[j].Cells[0].Value.ToString(), out m_scnd[j]);
                    for (int nr = 0; nr < m_ITBM; nr++)
                    {
                        if (nr + 1 < dgERate.ColumnCount)
                        {
                            float.TryParse(dgERate.Rows[j].Cells[nr + 1].Value.ToString(), out m_cefs[nr, j]);
                        }
                    }
                }
                // ERATEND receives the whole matrix, including any entries not refreshed above.
                m_zlj.ERATEND = m_cefs;
            }
        }

        /// <summary>
        /// Assign classes to global classes
        /// </summary>
        private void AssignClasses()
        {
             // Grid rows are read in the order of m_classes, so row j must belong to the j-th
             // class; column 0 is the read-only row number written by InitVegetationGrids and is
             // not read back.
             int j = 0;
            if (m_classes == null) { return; }
            foreach (SedimentClass sClass in m_classes)
            {
                float.TryParse(dgSedimentClass.Rows[j].Cells[1].Value.ToString(), out sClass.D50);
                float.TryParse(dgSedimentClass.Rows[j].Cells[2].Value.ToString(), out sClass.TCRE);
                float.TryParse(dgSedimentClass.Rows[j].Cells[3].Value.ToString(), out sClass.TCRSUS);
                float.TryParse(dgSedimentClass.Rows[j].Cells[4].Value.ToString(), out sClass.DWS);
                // SEDDIA is kept equal to the D50 just read.
                sClass.SEDDIA = sClass.D50;
                j += 1;
            }
        }

        /// <summary>
        /// Assign cohesive global vriables to local variables
        /// </summary>
        private void AssignCohesive()  //形成前模块与现实数值连接 SCND, TAUCRITE
        {
            // Column 0 is the read-only row number, and columns 1 and 2 go to m_scnd and m_tau.
            // AssignStress also writes m_scnd from dgERate, so whichever of the two runs last
            // decides the stored values.
            for (int j = 0; j < m_NSICM; j++)
            {
                float.TryParse(dgCohesive.Rows[j].Cells[1].Value.ToString(), out m_scnd[j]);
                float.TryParse(dgCohesive.Rows[j].Cells[2].Value.ToString(), out m_tau[j]);
            }
            // When m_NSICM is 0 the model arrays are left as they were.
            if (m_NSICM > 0)
            {
                m_zlj.SCND = m_scnd;
                m_zlj.TAUCRITE = m_tau;
            }
        }

        /// <summary>
        /// Selection changed event of the core grid
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="oArgs"></param>
        private void CVLGrid1_SelectionChanged(object oSender, EventArgs oArgs)
        {
        }

        /// <summary>
        /// ZLJ fine-sediment reference checking function
        /// </summary>
        /// <param name="sedZLJ"></param>
        private void SedimentZLJMasterValid(SedZLJModule sedZLJ)
        {
            // If the general sediment-transport check fails, this returns without any message of
            // its own.
            if (!m_model.SedimentModule.CheckSedimentTransport(null)) { return; }
            // At least one core is required; with none, the message is shown and no further checks
            // run.
            if (sedZLJ.INCORE < 1) { MessageBox.Show(TextStrings.getString(408)); return; }
            // A single core is forced to be the default core, and the variable-bed option is
            // switched off.
            if (sedZLJ.INCORE == 1)
            {
                sedZLJ.SNL_DefaultCore = 1;
                sedZLJ.VAR_BED = 0;
            }
            // Every failing check appends to errMsg, so the user sees all problems in one message
            // at the end.
            string errMsg = "";

            bool bottomLayerSet = false;

            for (int j = 0; j < sedZLJ.NSICM; j++)
            {
                // For each class the rates across the ITBM steps must not decrease, and the break
                // limits the report to one line per class. For example, 2 followed by 1 is
                // reported, while 1, 1, 2 passes.
                for (int nr = 1; nr < sedZLJ.ITBM; nr++)
                {
                    if (sedZLJ.ERATEND[nr - 1, j] > sedZLJ.ERATEND[nr, j])
                    {
                        errMsg = errMsg + String.Format("Erosion rates for class {0} must be in ascending order\n", j + 1);
                        break;
                    }
                }
            }

            for (int inc = 0; inc < sedZLJ.INCORE; inc++)
            {
                for (int kk = 0; kk < m_model.KB; kk++)
                {
                    // The two top layers must have non-zero thickness.
                    if (kk < 2 && sedZLJ.Cores[inc].LayerThick[kk] == 0)
                    {
                        errMsg = errMsg + String.Format("Core {0}: The top 2 layers can not be zero thickness", inc + 1);
                    }
                    else if (kk > 1)
                    {
                        // A positive layer that follows a zero one is reported.
                        if (sedZLJ.Cores[inc].LayerThick[kk] > 0 && sedZLJ.Cores[inc].LayerThick[kk - 1] == 0)
                        {
                            // With thicknesses 0.1, 0.1, 0, 0.05 the fourth layer is reported,
                            // while 0.1, 0.1, 0, 0 passes.
                            errMsg = errMsg + String.Format("Core {0}, Layer {1}: All / (Large numbered) Layers below a zero thickness layer must to be fixed at zero thickness (unusable)\n", inc + 1, kk + 1);
                        }
                    }
                }
            }
            // The smallest SCND value may not exceed the smallest class D50; with no sediment
            // classes minD50 stays at float.MaxValue and this test cannot fail.
            float minD50 = float.MaxValue;
            foreach (SedimentClass sedClass in m_model.SedimentModule.Classes)
            {
                minD50 = Math.Min(minD50, sedClass.D50);
            }
            float minSccnd = float.MaxValue;
            for (int n = 0; n < sedZLJ.NSICM; n++)
            {
                minSccnd = Math.Min(minSccnd, sedZLJ.SCND[n]);
            }
            if (minSccnd > minD50)
            {
                errMsg = errMsg + "Minimum Erosion rate's 'coarsest D50' is larger than the Sediment Class's 'Coarsest D50'.  Each array must range from fine to coarse.  The critical value for coarsest erosion rate (Labeled D50max currently)  must be greater that the smallest D50 in Vegetation DC22 (class D50).\n";
            }

            // Likewise the largest class D50 may not exceed the largest SCND value. For example,
            // classes of 0.01 and 0.2 with SCND from 0.005 to 0.3 pass both tests. If NSICM is 0
            // while classes exist, both tests report, because the SCND extremes stay at their
            // initial float limits.
            float maxD50 = float.MinValue;
            foreach (SedimentClass sedClass in m_model.SedimentModule.Classes)
            {
                maxD50 = Math.Max(maxD50, sedClass.D50);
            }
            float maxSccnd = float.MinValue;
            for (int n = 0; n < sedZLJ.NSICM; n++)
            {
                maxSccnd = Math.Max(maxSccnd, sedZLJ.SCND[n]);
            }
            if (maxD50 > maxSccnd)
            {
                errMsg = errMsg + "Minimum Erosion rate's 'coarsest D50' is larger than the Sediment Class's 'Coarsest D50'.  Each array must range from fine to coarse.  The critical value for coarsest erosion rate (labled D50max currently)  must be greater that the smallest D50 in Vegetation DC22 (Sediment Class D50).\n";
            }

            for (int inc = 0; inc < sedZLJ.INCORE; inc++)
            {
                bottomLayerSet = false;
                for (int kk = 0; kk < m_model.KB; kk++)
                {
                    for (int n = 0; n < sedZLJ.ITBM; n++)
                    {
                        if (sedZLJ.ERATEND[kk, n] > 0) bottomLayerSet = true;
                        // Non-positive rates are overwritten with 1e-12, so this check also
                        // changes the stored ERATEND values; the error is added only when the scan
                        // finds no positive entry.
                        if (sedZLJ.ERATEND[kk, n] <= 0) sedZLJ.ERATEND[kk, n] = 1e-12f;
                    }
                }
                if (!bottomLayerSet)
                {
                    errMsg = errMsg + "ERATE(KB-1,ITBM)[EROSION RATE] is ZERO and must be set to a number.";
                }
                else
                {
                    bottomLayerSet = true;
                }
            }

            // The method is void, so its outcome is visible only through this dialog.
            if (errMsg.Length > 0) { MessageBox.Show(errMsg, "Sediment Input Invalid:  Sediment ZLJ:"); }
        }


        #region Events

        /// <summary>
        /// Tooltip popup event
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="oArgs"></param>
        private void ToolTip_Popup(object oSender, EventArgs oArgs)
        {
            ToolTip incrementValues = new ToolTip();
        }



        /// <summary>
        /// Validate what hasn't already been validated OnFormClosed
        /// </summary>
        /// <returns>TRUE: Form is valid AND | FALSE: form is NOT correctly validated</returns>
        private bool Form1_Validating()
        {
            int indx = -1;
            // Each check returns false at the first invalid text box, so later boxes are not
            // checked until earlier ones are corrected; the bounds span the whole float range.
            if (!DataValid.NumericTextValid(errorProvider1, txtSCNDBASE, TextStrings.getString(672), tabControl2, indx, float.MinValue, float.MaxValue)) { return false; }

            if (!DataValid.NumericTextValid(errorProvider1, txtSCNDSTEP, TextStrings.getString(945), tabControl2, indx, float.MinValue, float.MaxValue)) { return false; }
            // The index passed with tabControl2 changes from -1 to 0 for the remaining three
            // checks.
            indx = 0;
            if (!DataValid.NumericTextValid(errorProvider1, txt_SedSteadyState, TextStrings.getString(671), tabControl2, indx, float.MinValue, float.MaxValue)) { return false; }
            if (!DataValid.NumericTextValid(errorProvider1, txtMaxDepLimit, TextStrings.getString(670), tabControl2, indx, float.MinValue, float.MaxValue)) { return false; }
            if (!DataValid.NumericTextValid(errorProvider1, txtMinDepositsHBED, TextStrings.getString(1024), tabControl2, indx, float.MinValue, float.MaxValue)) { return false; }

            return true;
        }

        #endregion


        /// <summary>
        /// Initialize the controls on the form using the current model information
        /// </summary>
        private void InitControls()
        {
            // Only the first core is shown on load; coreIdx stays 0 throughout.
            int coreIdx = 0; // active row in datagridview
            SedimentBed cBed = m_sedBed;
            SedZLJModule sedZLJ = m_model.SedZLJ;


            // // Sediment settings
            chkCohesiveSediments.Checked = m_model.IsCohesiveOn == true && m_NSEDFLUME > 0;
            // The cohesive frame is usable only when cohesive sediments are on and m_NSEDFLUME is
            // positive.
            fraCohesiveZLJ.Enabled = m_model.IsCohesiveOn == true && m_NSEDFLUME > 0;
            // m_NSEDFLUME values 3 and 2 hide the slider frame and the ITBM box; any other value,
            // including 0 and 1, selects optBLWC and shows them.
            if (m_NSEDFLUME == 3)
            { optSN.Checked = true; framePSliderZLJ.Visible = false; txtITBM.Visible = false; }
            else if (m_NSEDFLUME == 2)
            {
                optEN.Checked = true; framePSliderZLJ.Visible = false; txtITBM.Visible = false;
            }
            else
            { optBLWC.Checked = true; framePSliderZLJ.Visible = true; txtITBM.Visible = true; }
            // chkPSlider is enabled only when optSN is checked, which at this point means
            // m_NSEDFLUME is 3.
            chkPSlider.Enabled = optSN.Checked;


            cb_Init_From_File.Checked = m_model.SedimentBed.ISBEDMAP > 0;
            txtMaxDepositsHBED.Text = m_model.SedORG.HBEDMAX.ToString();
            txt_SedSteadyState.Text = cBed.SEDSTART.ToString();
            cb_ISTOPT6.Checked = m_model.ISTOPT[6] > 0;
            cbx_Use_DTXBUG_Bug.Checked = m_model.SedORG.ISDTXBUG > 0;
            txtSedStep.Text = cBed.SEDSTEP.ToString();


            // // // Morphology
            if (sedZLJ != null)
            {
                cb_SEDZLJ_Morphchange.Checked = m_model.IsMorphologyOn;
                cb_Init_Bed_Cal.Checked = sedZLJ.NCALC_BL > 0;
                cb_SED_ZLJBedSlopeCheck.Checked = sedZLJ.ISSLOPE > 0;
                cbx_Variable_Bed.Checked = sedZLJ.VAR_BED > 0;
                cbx_Bedload_Option.Checked = sedZLJ.NCALC_BL > 1;
                cb_Init_From_Zero.Checked = sedZLJ.IHTSTRT > 0;
                txtMaxDepLimit.Text = sedZLJ.MAXDEPLIMIT.ToString();
                txtMinDepositsHBED.Text = sedZLJ.HPMIN.ToString(); //.HPMIN hpmin
                txtITBM.Text = sedZLJ.ITBM.ToString();
                txt_Bedload_Cutoff.Text = sedZLJ.Bedload_Cutoff.ToString();
                txtTCR.Text = sedZLJ.NSICM.ToString();

                // ISBKERO is clamped to 0..2 before it becomes the combo index, because an
                // out-of-range SelectedIndex throws; an invalid value is also reset in the model.
                if (m_model.SedORG.ISBKERO < 0 || m_model.SedORG.ISBKERO > 2)
                    m_model.SedORG.ISBKERO = 0;

                cmbx_Bank_Erosion.SelectedIndex = m_model.SedORG.ISBKERO;
                txtNBEPAIR.Text = cBed.NBEPAIR.ToString();
                txtNBESER.Text = cBed.NBESER.ToString();
                // A zero ZBSKIN is shown as a placeholder in a disabled box rather than as 0.
                cbx_Zero_ZBSKIN.Checked = (sedZLJ.ZBSKIN == 0);
                if (cbx_Zero_ZBSKIN.Checked)
                {
                    txtZBSKIN.Enabled = false;
                    txtZBSKIN.Text = "---"; //.ZBSKIN
                }
                else
                {
                    txtZBSKIN.Enabled = true;
                    txtZBSKIN.Text = sedZLJ.ZBSKIN.ToString();
                }

                // TAUCONST works the same way: a value of 0 or less disables the text box and
                // shows dashes.
                chkTauConst.Checked = sedZLJ.TAUCONST > 0;
                if (!chkTauConst.Checked)
                {
                    txt_Constant_Tau.Enabled = false;
                    txt_Constant_Tau.Text = "----";
                }
                else
                {
                    txt_Constant_Tau.Enabled = true;
                    txt_Constant_Tau.Text = sedZLJ.TAUCONST.ToString();
                }

                cbtn_Old_format.Checked = sedZLJ.CF_Format == 2;
                txtCoreLayerMultiplier.Text = sedZLJ.LayerMultiplier.ToString();
                txt_SolidsRe.Text = sedZLJ.INCORE.ToString();
                if (m_zlj.Cores != null)
                {
                    // LoadInternals is true only while the core list is rebound to the combo box,
                    // and it is cleared before the selection is set.
                    LoadInternals = true;
                    cboCoreListing.DataSource = m_zlj.Cores.ToList();
                    LoadInternals = false;
                    if (coreIdx < cboCoreListing.Items.Count) { cboCoreListing.SelectedIndex = coreIdx; }

                    //.make sure we can load sediment core arrays
                    if (coreIdx < m_cores.Length)
                    {
                        // m_core follows the same index into m_cores, and its layer grid is filled
                        // only when that index exists.
                        m_core = m_cores[coreIdx];
                        FillLayerDefaultGrid(m_core, m_classes);
                    }

                    txtCoreCount.Text = m_zlj.Cores.Length.ToString();
                    // The spinner range follows the core count: with 3 cores it runs from 1 to 3
                    // and starts at 1. With none, both limits are 0 and the value is left alone,
                    // because NumericUpDown throws for a value outside its range.
                    numCurrentCoreLayers.Minimum = m_cores.Length > 0 ? 1 : 0;
                    numCurrentCoreLayers.Maximum = m_cores.Length;
                    if (coreIdx + 1 <= numCurrentCoreLayers.Maximum) { numCurrentCoreLayers.Value = coreIdx + 1; }

                    if (coreIdx < m_zlj.Cores.Length)
                    {
                        txtCoreWD.Text = m_zlj.Cores[coreIdx].WaterDens.ToString();
                        txtSolidsDens.Text = m_zlj.Cores[coreIdx].SedDens.ToString();
                        txtCoreX.Text = m_zlj.Cores[coreIdx].X.ToString();
                        txtCoreY.Text = m_zlj.Cores[coreIdx].Y.ToString();
                    }
                }


                txtCoreICFile.Text = sedZLJ.SNL_CoreICFile;
                // SNL_DefaultCore is reset to 1 when it is below 1 or above the core count, for
                // example 5 with INCORE 3; when INCORE is 0, only the lower limit applies.
                if (sedZLJ.SNL_DefaultCore < 1 || (sedZLJ.SNL_DefaultCore > sedZLJ.INCORE && sedZLJ.INCORE > 0))
                {
                    sedZLJ.SNL_DefaultCore = 1;
                }
                txtDefaultCore.Text = sedZLJ.SNL_DefaultCore.ToString();
                // SNL_CoreAssignment is forced to 0 or 1, and exactly one of the two option
                // buttons is checked from it.
                if (sedZLJ.SNL_CoreAssignment < 0 || sedZLJ.SNL_CoreAssignment > 1)
                {
                    sedZLJ.SNL_CoreAssignment = 0;
                }
                optCoreAssignmentDist.Checked = sedZLJ.SNL_CoreAssignment==0;
                optCoreAssignmentNearest.Checked = sedZLJ.SNL_CoreAssignment != 0;

                // The bank-erosion selection handler is run once directly, with null sender and
                // arguments, after its index has been set.
                cboBkero_SelectedIndexChanged(null, null);

                // // Wind waves and wave shear stresses/erosion rates
                if (m_model.WaveModule != null)
                    if (m_model.WaveModule.IFWAVE < 0 || m_model.WaveModule.IFWAVE > 2) m_model.WaveModule.IFWAVE = 0;

                // Defaults to the first entry when there is no wave module; otherwise IFWAVE,
                // already clamped to 0..2, selects the entry.
                cbx_Wave_Effects.SelectedIndex = 0;
                if (m_model.WaveModule != null)
                    cbx_Wave_Effects.SelectedIndex = m_model.WaveModule.IFWAVE;


            }

            //.Fill the sediment grids with loaded model data
            InitVegetationGrids();

            //.set phi to visible
            if (cbx_Variable_Bed.Checked)
                txtPhi.Visible = true;
            else
                txtPhi.Visible = false;

            // CF_Format 1 checks the new-format button, just as CF_Format 2 checked the old-format
            // button above.
            cbtn_New_format.Checked = m_zlj.CF_Format == 1;
        }

        /// <summary>
        /// Load sediment grids 
        /// </summary>
        private void InitVegetationGrids()
        {
            // Fills the sediment class grid, the cohesive grid, the layer grid and the erosion
            // summary for the current core, in that order; column 0 of each class row is a 1-based
            // row number.
            int j = 1;  //row
            dgSedimentClass.Rows.Clear();
            foreach (SedimentClass sediment in m_classes)
            {
                // TCRE and TCRSUS are shown with at most five decimals, for example 0.1234567 as
                // .12346. AssignClasses parses the shown text back, so the stored value is rounded
                // once the grid is read again.
                dgSedimentClass.Rows.Add(new object[] { j++, sediment.D50, sediment.TCRE.ToString("#.#####"), sediment.TCRSUS.ToString("#.#####"), sediment.DWS });
            }
            dgSedimentClass.Columns[0].ReadOnly = true;
            dgSedimentClass.RowHeadersVisible = false;


            // The cohesive grid is rebuilt only when m_zlj exists; its rows come from the first
            // m_NSICM entries of m_scnd and m_tau.
            if (m_zlj != null)
            {
                dgCohesive.Rows.Clear();
                j = 0;
                for (; j < m_NSICM; j++)
                {
                    dgCohesive.Rows.Add(new object[] { j + 1, m_scnd[j], m_tau[j] });
                }
                dgCohesive.Columns[0].ReadOnly = true;
                dgCohesive.RowHeadersVisible = false;
                SetAscendingZeroSources();
            }

            //.repopulate the layer distribution grid
            FillLayerDefaultGrid(m_core, m_classes);
            FillERateSummaryTable(m_core);
        }

        /// <summary>
        /// Load sediment sediment system grid
        /// </summary>
        /// <param name="core"></param>
        /// <param name="sedTemp"></param>
        private void FillLayerDefaultGrid(SedZLJCore core, List<SedimentClass> sedTemp)
        {
            // Without a core or a class list nothing is built, and the grid keeps whatever it
            // showed before.
            if (core == null || sedTemp == null) { return; }
            DataTable dt = new DataTable("LayerDefaults");
            dt.Columns.Add("Bottom Sediment Layer");
            dt.Columns.Add("Tau [Pa]");
            dt.Columns.Add("Dry Density [kg/m3]");
            dt.Columns.Add("Thickness [m]");
            // Four fixed columns are followed by one column per class. The 1-based class number in
            // each name keeps column names unique even when two classes share a rounded D50, since
            // DataTable rejects duplicate names.
            for (int j = 0; j < m_NSXD; j++)
            {//.from the main class
                if (m_NSEDFLUME == 3)//当NLYER==3时
                {
                    dt.Columns.Add(String.Format("D50{0} [mm]: {1}", j + 1, Math.Round(sedTemp[j].D50, 3))).Caption = string.Format("D50 [mm]: {0}", Math.Round(sedTemp[j].D50, 3));
                }
                else
                {
                    dt.Columns.Add(String.Format("D50{0} [mm]: {1}", j + 1, Math.Round(sedTemp[j].D50, 3))).Caption = string.Format("D50_ [mm]: {0}", Math.Round(sedTemp[j].D50, 3));
                }
            }
            DataRow dr = null;
            // One row is added per bed layer, m_KB rows in all.
            for (int p = 0; p < m_KB; p++)
            {
                dr = dt.NewRow();
                dt.Rows.Add(dr);
            }

            for (int k = 0; k < m_KB; k++)
            {
                //Determine if this is the top layer or bottom layer
                if (k == 0)
                {
                    // Row 1 is labelled Top, row 2 middle and every later row Bottom; with m_KB 4,
                    // rows 3 and 4 both read Bottom.
                    dt.Rows[k][0] = string.Format("{0}. (Top)", k + 1);
                }
                else if (k == 1)
                {
                    dt.Rows[k][0] = string.Format("{0}. (middle)", k + 1);
                }
                else
                {
                    dt.Rows[k][0] = string.Format("{0}. (Bottom)", k + 1);
                }
                //TAUC
                dt.Rows[k][1] = core.TauC[k];
                
                //DRYDENS
                dt.Rows[k][2] = core.DryDens[k];
                //LAYTHIK
                dt.Rows[k][3] = core.LayerThick[k];

                //.for 3 layer also write the mass fractions
                if (m_NSEDFLUME == 3)
                {
                    // In the three-layer mode the core's density, thickness and mass fractions are
                    // replaced by area-weighted averages over the model's grid cells, taken from
                    // the sediment module's MassIC, ThicknessIC, WetDensityIC and PorosityIC
                    // arrays.
                    SedimentModule sedModule = m_model.SedimentModule;
                    SedimentBed sedBed = m_model.SedimentBed;
                    double avgPercent = 0;
                    double avgArea = 0;

                    double totMass = 0;
                    double mass;

                    double area;
                    double avgD50;
                    double thick = 0;
                    double wetDens = 0;

                    double avgPor = 0;
                    double avgDryDens = 0;
                    double Rho = 0;
                    double avgRho = 0;
                    double[] avgClassMassFraction = new double[m_model.NSXD];
                    bool calculate = true;
                    int layer = 0;
                    mass = 0;
                    avgPercent = 0;
                    totMass = 0;
                    avgDryDens = 0;
                    avgDryDens = 0;
                    avgArea = 0;
                    avgPor = 0;
                    area = 0;
                    wetDens = 0;
                    thick = 0f;
                    avgD50 = 0;
                    avgPor = 0;
                    avgRho = 0;
                    avgDryDens = 0;

                    for (int j = 0; j < m_model.NSXD; j++)
                    {
                        avgClassMassFraction[j] = 0;
                    }

                    // The layer index into those arrays is k when SedimentBed.NSEDFLUME is
                    // positive; otherwise it counts from the other end, as KB-k-1.
                    if (m_model.SedimentBed.NSEDFLUME > 0) { layer = k; }
                    else { layer = m_model.KB - k - 1; }
                    calculate = true;
                    for (int i = 0; i < m_model.Grid.LC; i++)
                    {
                        // With a bed map in use, only cells whose BedMap entry is positive are
                        // averaged; otherwise every cell is.
                        if (sedBed.ISBEDMAP > 0)
                        {
                            calculate = false;
                            if (sedBed.BedMap[i] > 0) { calculate = true; }
                        }
                        mass = 0;
                        if (calculate)
                        {
                            for (int j = 0; j < m_model.NSXD; j++)
                            {
                                if (sedModule.MassIC != null)
                                {
                                    mass += sedModule.MassIC[j][i][layer];
                                    totMass += sedModule.MassIC[j][i][layer];
                                }
                            }

                            avgD50 = 2.65f;

                            // Cells with no mass add nothing to any sum, including area, so they
                            // do not dilute the averages.
                            if (mass > 0)
                            {
                                area = m_model.Grid.Cells[i].Area;
                                avgD50 = 0;
                                for (int j = 0; j < m_model.NSXD; j++)
                                {
                                    // Each class's share of the cell mass, weighted by cell area,
                                    // accumulates into avgClassMassFraction; avgD50 here collects
                                    // the share-weighted SSG, not a grain size.
                                    avgPercent = sedModule.MassIC[j][i][layer] / mass;
                                    avgClassMassFraction[j] += avgPercent * area;
                                    avgD50 += sedModule.SSG[j] * avgPercent;
                                }

                                avgArea += area;
                                avgDryDens += avgD50 * area;
                                thick += sedModule.ThicknessIC[i][layer] * area;
                                wetDens += sedModule.WetDensityIC[i][layer] * area;
                                avgPor += sedModule.PorosityIC[i][layer] * area;
                                // Rho is the wet density less 1000 times the porosity; for
                                // example, 1800 and 0.5 give 1300.
                                Rho = sedModule.WetDensityIC[i][layer] - 1000 * sedModule.PorosityIC[i][layer];
                                avgRho += Rho * area;
                            }
                        }

                    }
                    // The sums become averages only when some mass and area were found; otherwise
                    // they stay 0 and the row shows 0.0.
                    if (totMass > 0 && avgArea > 0)
                    {
                        avgD50 = avgDryDens / avgArea;
                        thick = thick / avgArea;
                        wetDens = wetDens / avgArea;
                        Rho = avgRho / avgArea;
                        avgPor = avgPor / avgArea;
                        for (int j = 0; j < m_model.NSXD; j++)
                        {
                            avgClassMassFraction[j] = avgClassMassFraction[j] / avgArea;
                        }
                    }

                    for (int j = 0; j < m_model.NSXD; j++)
                    {
                        // Fractions are shown as percentages with one decimal, for example 0.4 as
                        // 40.0.
                        dt.Rows[k][j+4] = string.Format("{0:0.0}", (avgClassMassFraction[j] * 100));
                    }
                    //.Dry Density - Densiy of Sediment
                    dt.Rows[k][2] = string.Format("{0:0.0}", Rho / 1000);
                    // The averaged thickness is shown multiplied by 100 with one decimal, so 0.25
                    // becomes 25.0; Rho above is divided by 1000 in the same format, so 1300 shows
                    // as 1.3.
                    dt.Rows[k][3] = string.Format("{0:0.0}", thick * 100);
                }
                else
                {
                    // Outside the three-layer mode the core's own MassFrac values are copied, and
                    // cells beyond the array's bounds are left empty.
                    for (int j = 0; j < m_NSXD; j++)
                    {
                        if (k < core.MassFrac.GetLength(0) && j < core.MassFrac.GetLength(1))
                        {
                            dt.Rows[k][j+4] =  core.MassFrac[k, j];
                        }

                    }
                }
            }
            dg.DataSource = dt;
            // A header BackColor only takes effect when EnableHeadersVisualStyles is false, so it
            // is switched off before the columns from index 2 onward are greyed.
            if (m_NSEDFLUME == 3)
            {
                dg.EnableHeadersVisualStyles = false;
                for (int k = 2; k < dg.ColumnCount; k++)
                {
                    dg.Columns[k].HeaderCell.Style.BackColor = System.Drawing.Color.LightGray;
                }
            }
            else
            {
                dg.EnableHeadersVisualStyles = true;
            }
            dg.Columns[0].ReadOnly = true;
            dg.RowHeadersVisible = false;
        }

        /// <summary>
        /// Write the Erosion Summary Table
        /// </summary>
        /// <param name="sedZLJCore"></param>
        private void FillERateSummaryTable(SedZLJCore sedZLJCore)
        {
            // A null core leaves the summary grid unchanged; an m_NSEDFLUME above 1 shows the
            // per-layer parameters, and any other value shows the rate table.
            if (sedZLJCore == null) { return; }
            if (m_NSEDFLUME > 1)
            {
                ERateSummaryTableA(sedZLJCore);
            }
            else
            {
                ERateSummaryTableB(sedZLJCore);
            }
        }

        /// <summary>
        /// Write Erosion Summary Table B
        /// </summary>
        /// <param name="sedZLJCore"></param>
        private void ERateSummaryTableB(SedZLJCore sedZLJCore)
        {
            DataTable dt = new DataTable("summaryTable");
            dt.Columns.Add("Erosion Rate [m/s] X Layer");
            DataRow dr;
            // Columns are added only for Tau entries that exist, so the table may have fewer than
            // m_ITBM rate columns.
            for (int j = 0; j < m_ITBM; j++)
            {
                if (j < sedZLJCore.Tau.Length)
                {
                    dt.Columns.Add(string.Format("D50{0}[mm]: {1}", j + 1, sedZLJCore.Tau[j]));
                }
            }

            //.top erosion row
            dr = null;
            dr = dt.NewRow();
            // The first row repeats the Tau values under the label, in place of the column headers
            // that are hidden below.
            dr[0] = "Top     ";
            for (int j = 0; j < m_ITBM; j++)
            {
                if (j < sedZLJCore.Tau.Length)
                {
                    dr[j + 1] = string.Format("{0}", sedZLJCore.Tau[j]);
                }

            }
            dt.Rows.Add(dr);

            //.middle erosion rows
            for (int i = 0; i < m_KB; i++)
            {
                dr = dt.NewRow();
                dr[0] = string.Format("Mid{0}", (i + 1));
                dt.Rows.Add(dr);
            }

            // Rows are filled in reverse layer order: Mid1 takes ERate layer m_KB-1 and the last
            // Mid row takes layer 0. For example, with m_KB 3, Mid1, Mid2 and Mid3 show layers 2,
            // 1 and 0.
            for (int i = 0; i < m_KB; i++)
            {
                for (int j = 0; j < m_ITBM; j++)
                {
                    if ((j + 1) < dt.Columns.Count && j < sedZLJCore.ERate.GetLength(1))
                    {
                        dt.Rows[i + 1][j + 1] = sedZLJCore.ERate[m_KB - i - 1, j];
                    }
                }
            }

            // The headers are hidden because the Top row already carries their values.
            dgERateSummary.ColumnHeadersVisible = false;
            dgERateSummary.DataSource = dt;
            dgERateSummary.Columns[0].ReadOnly = true;
            dgERateSummary.RowHeadersVisible = false;
        }

        /// <summary>
        /// Write Erosion Summary Table A
        /// </summary>
        /// <param name="sedZLJCore"></param>
        private void ERateSummaryTableA(SedZLJCore sedZLJCore)
        {
            if (sedZLJCore == null) { return; }
            DataTable dt = new DataTable("zljSummaryTable");
            dt.Columns.Add("Layer  [Yes/No/Ignore Sand?]");
            dt.Columns.Add("Epsilon B Ark [/Pa]");
            dt.Columns.Add("Epsilon B Klute [kg/m2.s]");
            dt.Columns.Add("Erosion Rate [m/s]: Max");

            DataRow dr = dt.NewRow();
            // There is one row per layer, labelled with its 1-based number; EA, EN and MaxRate
            // must each hold at least m_KB entries.
            for (int i = 0; i < m_KB; i++)
            {
                dr = dt.NewRow();
                dr[0] = String.Format("{0},Max", (i + 1));
                dt.Rows.Add(dr);
            }

            for (int i = 0; i < m_KB; i++)
            {
                dt.Rows[i][1] = sedZLJCore.EA[i];
                dt.Rows[i][2] = sedZLJCore.EN[i];
                dt.Rows[i][3] = sedZLJCore.MaxRate[i];
            }

            // The headers are shown again because table B hides them on the same grid.
            dgERateSummary.ColumnHeadersVisible = true;
            dgERateSummary.DataSource = dt;
            dgERateSummary.Columns[0].ReadOnly = true;
            dgERateSummary.RowHeadersVisible = false;
        }

        /// <summary>
        /// Core composition check; always succeeds
        /// </summary>
        private bool FillCoreCompositionGrid()
        {
            return true;
        }


        /// <summary>
        /// Activates the CellFormatting Event of Critical shear stress datagridview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgERate_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have a negative row index and are skipped.
            if (e.RowIndex < 0) { return; }
            // Only the display of the cell in row 0, column 1 is blanked; its value is unchanged,
            // and FormattingApplied stops any further formatting of it.
            if (e.ColumnIndex == 1 && e.RowIndex == 0)
            {
                e.Value = "";
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Paint top header of erosion rate summary datagriedview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgERate_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex > -1)  //.only applicable for header and than only for the top row
            {
                // Content is drawn in the lower half of the header cell: the rectangle starts
                // halfway down and is half as tall.
                Rectangle rect = e.CellBounds;
                rect.Y = rect.Y + (e.CellBounds.Height / 2);
                rect.Height = e.CellBounds.Height / 2;
                // When m_NSEDFLUME is below 1, the rectangle also widens by half the width of each
                // of the m_zlj.ITBM rate columns, counting from column 1; for example, two
                // 80-pixel columns add 80.
                if (m_NSEDFLUME < 1)
                {
                    for (int k = 0; k < m_zlj.ITBM; k++)
                    {
                        rect.Width += dgERate.Columns[k + 1].Width / 2;
                    }
                }
                e.PaintBackground(rect, true);
                e.PaintContent(rect);
                // Handled skips the grid's default header painting, so only this rectangle is
                // drawn.
                e.Handled = true;
            }
        }

    }
}
