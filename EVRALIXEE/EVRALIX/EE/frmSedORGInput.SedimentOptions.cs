/*
 * Moves sediment settings between this dialog's controls and the model's sediment objects
 * (sedimentOptions, sedimentBed, sedimentClasses, sedimentData). The Load methods copy model
 * values into text boxes, combo boxes, radio buttons and check boxes. The Update methods parse
 * them back with TryParse, and in each grid every column after the first maps to one sediment
 * class. cmdOK_Click drives the commit: it runs the Validate chain, stops at the first failure,
 * then calls the Update methods in a fixed order before the transport check, the class update and
 * the count writes. The check-box handlers can zero initial bed masses per grid cell and layer,
 * and all six bed-stress radio buttons share one routine that enables the dependent controls.
 */
namespace EVRALIX.EE
{
    public partial class frmSedORGInput : System.Windows.Forms.Form
    {
        /// <summary>
        /// Copies the general sediment controls into sedimentOptions and sedimentBed. Each text
        /// field is read with TryParse, so text that does not parse stores 0 rather than keeping
        /// the old value.
        /// </summary>
        private void UpdateSediment()
        {
            sedimentOptions.ISBKERO = cboBedErosion.SelectedIndex;
            double str1= 0.0;
            // A TREF of zero or below is replaced with 1.0, so the step count below is never
            // divided by zero or by a negative reference time.
            double dtdyn1 = model.Timing.TREF;
            if(dtdyn1 <= 0.0) dtdyn1 = 1.0;
            double.TryParse(txtSedStep.Text,out str1);
            // The sediment step is turned into a whole number of dynamic steps, where one dynamic
            // step is TREF/NTSPTC. For example, TREF 3600 and NTSPTC 60 give 60 per step, so a
            // step of 120 gives ISEDDT 2, and a step of 150 gives 2.5, which is truncated to 2.
            sedimentBed.ISEDDT = (int)((str1)/(dtdyn1/model.Timing.NTSPTC));
            double.TryParse(txtSedStart.Text,out sedimentBed.SEDSTART);
            // bstr1 stays 0 when none of the six bed-stress buttons is checked.
            int    bstr1= 0;
            if(optBedStr0.Checked) bstr1 = 0;
            else if(optBedStr1.Checked) bstr1 = 1;
            else if(optBedStr2.Checked) bstr1 = 2;
            else if(optBedStr3.Checked) bstr1 = 3;
            else if(optBedStr4.Checked) bstr1 = 4;
            else if(optBedStr5.Checked) bstr1 = 5;
            sedimentOptions.ISBEDSTR = bstr1;
            double.TryParse(txtCoefTsbl.Text,out sedimentOptions.COEFTSBL);
            double.TryParse(txtVisMudSt.Text,out sedimentOptions.VISMUDST);
            sedimentOptions.ISBSDIAM = cboBedDiameter.SelectedIndex;

            // SEDSTEP keeps the raw parsed value, while ISEDDT above holds the derived step count.
            // Both come from the same text.
            sedimentBed.SEDSTEP = str1;
            // Checking the box sets ISBSDFUF to 1 only when it was 0, so a nonzero value loaded
            // from the model survives unchanged. Clearing the box always writes 0.
            if(chkBedSdFuf.Checked)
            {
                if(sedimentOptions.ISBSDFUF == 0) sedimentOptions.ISBSDFUF= 1;
            }
            else
            {
                sedimentOptions.ISBSDFUF= 0;
            }
        }

        /// <summary>
        /// Writes the cohesive grid into the classes that follow the first nsed entries, so grid
        /// column i+1 fills sedimentClasses[nsed+i]. The loop covers the smaller of the grid's
        /// data-column count and nsnd. Rows 0 to 13 are read in a fixed order.
        /// </summary>
        private void UpdateCohesive()
        {
            for(int i=0;i<System.Math.Min(grdCohesive.Columns.Count-1,nsnd);i++)
            {
                EVRALIX.EFDC.SedimentClass sedClass=  sedimentClasses[nsed+i];
                double.TryParse(grdCohesive.Rows[0].Cells[i+1].Value.ToString(),out sedClass.SEDDIA);
                double.TryParse(grdCohesive.Rows[1].Cells[i+1].Value.ToString(),out sedClass.WSEDO);
                double.TryParse(grdCohesive.Rows[2].Cells[i+1].Value.ToString(),out sedClass.SSG);
                double.TryParse(grdCohesive.Rows[3].Cells[i+1].Value.ToString(),out sedClass.SDEN);
                double.TryParse(grdCohesive.Rows[4].Cells[i+1].Value.ToString(),out sedClass.TAUR);
                double.TryParse(grdCohesive.Rows[5].Cells[i+1].Value.ToString(),out sedClass.TCSHIELDS);
                double.TryParse(grdCohesive.Rows[6].Cells[i+1].Value.ToString(),out sedClass.SEDO);
                double.TryParse(grdCohesive.Rows[7].Cells[i+1].Value.ToString(),out sedClass.SEDBO);
                // TAUN is set equal to TAUR for these classes, while UpdateNonCohesive sets it to
                // zero.
                sedClass.TAUN= sedClass.TAUR;
                int.TryParse(grdCohesive.Rows[8].Cells[i+1].Value.ToString(),out sedClass.ISLTAUC);
                // Flag values outside their allowed range are reset instead of rejected. ISLTAUC
                // must be 1 to 3 and falls back to 1, so an entry of 5 is stored as 1. The flags
                // below fall back to 0.
                if(sedClass.ISLTAUC < 1 || sedClass.ISLTAUC > 3) sedClass.ISLTAUC = 1;
                int.TryParse(grdCohesive.Rows[9].Cells[i+1].Value.ToString(),out sedClass.IBLTAUC);
                if(sedClass.IBLTAUC < 0 || sedClass.IBLTAUC > 1) sedClass.IBLTAUC= 0;
                int.TryParse(grdCohesive.Rows[10].Cells[i+1].Value.ToString(),out sedClass.IROUSE);
                if(sedClass.IROUSE < 0 || sedClass.IROUSE > 1) sedClass.IROUSE= 0;
                int.TryParse(grdCohesive.Rows[11].Cells[i+1].Value.ToString(),out sedClass.ISNDM1);
                if(sedClass.ISNDM1 < 0 || sedClass.ISNDM1 > 4) sedClass.ISNDM1= 0;
                int.TryParse(grdCohesive.Rows[12].Cells[i+1].Value.ToString(),out sedClass.ISNDM2);
                if(sedClass.ISNDM2 < 0 || sedClass.ISNDM2 > 1) sedClass.ISNDM2= 0;
                double.TryParse(grdCohesive.Rows[13].Cells[i+1].Value.ToString(),out sedClass.RSNDM);
            }
        }

        /// <summary>
        /// Writes the non-cohesive grid into the first nsed classes, with column i+1 filling
        /// sedimentClasses[i]. The loop covers the smaller of the data-column count and nsed,
        /// reading rows 0 to 14.
        /// </summary>
        private void UpdateNonCohesive()
        {
            for(int i=0;i<System.Math.Min(grdNonCohesive.Columns.Count-1,nsed);i++)
            {
                EVRALIX.EFDC.SedimentClass sedClass=  sedimentClasses[i];
                double.TryParse(grdNonCohesive.Rows[0].Cells[i+1].Value.ToString(),out sedClass.SEDO);
                double.TryParse(grdNonCohesive.Rows[1].Cells[i+1].Value.ToString(),out sedClass.SEDBO);
                double.TryParse(grdNonCohesive.Rows[2].Cells[i+1].Value.ToString(),out sedClass.SSG);
                double.TryParse(grdNonCohesive.Rows[3].Cells[i+1].Value.ToString(),out sedClass.SDEN);
                double.TryParse(grdNonCohesive.Rows[4].Cells[i+1].Value.ToString(),out sedClass.WSEDO);
                double.TryParse(grdNonCohesive.Rows[5].Cells[i+1].Value.ToString(),out sedClass.TAUD);
                double.TryParse(grdNonCohesive.Rows[6].Cells[i+1].Value.ToString(),out sedClass.TAUR);
                // When TAUD exceeds TAUR a message is shown, but the values are still stored and
                // the loop goes on to the next field and class.
                if(sedClass.TAUD > sedClass.TAUR)
                {
                    System.Windows.Forms.MessageBox.Show("The Deposition Critical Shear stress in class "+(i+1)+" is greater than the Resuspension Critical Shear stress");
                }
                double.TryParse(grdNonCohesive.Rows[7].Cells[i+1].Value.ToString(),out sedClass.WRSPO);
                double.TryParse(grdNonCohesive.Rows[8].Cells[i+1].Value.ToString(), out sedClass.TEXP);
                int.TryParse(grdNonCohesive.Rows[9].Cells[i+1].Value.ToString(), out sedClass.IWRSP);
                double.TryParse(grdNonCohesive.Rows[10].Cells[i+1].Value.ToString(), out sedClass.VDRRSPO);
                double.TryParse(grdNonCohesive.Rows[11].Cells[i+1].Value.ToString(), out sedClass.COSEDHID);
                int.TryParse(grdNonCohesive.Rows[12].Cells[i+1].Value.ToString(), out sedClass.ISEDSCOR);
                int.TryParse(grdNonCohesive.Rows[13].Cells[i+1].Value.ToString(), out sedClass.ISPROBDEP);
                double.TryParse(grdNonCohesive.Rows[14].Cells[i+1].Value.ToString(), out sedClass.SEDDIA);
                // TAUN is cleared to 0.0 for every class this loop writes.
                sedClass.TAUN= 0.0;
            }
        }

        /// <summary>
        /// Attaches descriptive tooltips to the dialog's sediment controls. Each call creates a new
        /// ToolTip component.
        /// </summary>
        private void AddTooltips()
        {
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.SetToolTip(txtSedStep,         "SEDIMENT COMPUTATIONAL TIME-STEP, DAYS.");
            ToolTip1.SetToolTip(txtSedStart,        "STARTING TIME FOR SEDIMENT TRANSPORT, DAYS");
            ToolTip1.SetToolTip(chkDtxBug,         "BED SEDIMENT CONCENTRATION MASS");
            ToolTip1.SetToolTip(txtCoefTsbl,  "LOWER BOUND ON TOTAL BOTTOM SHEAR STRESS,M2, DYNE/CM**2");
            ToolTip1.SetToolTip(txtVisMudSt,     "KINEMATIC VISCOSITY OF MUD, M**2/SEC");
            ToolTip1.SetToolTip(chkWaterMassBalance,                  "TIME VARYING WATER COLUMN MASS BALANCE");
            ToolTip1.SetToolTip(chkHinderedSettling,             "FLAG: 0=Non-cohesive Settling Velocity 1=Hinderred Settling Velocity");
            ToolTip1.SetToolTip(chkMud,                 "MUD (COHESIVE) SEDIMENT MODEL SELECTION");
            ToolTip1.SetToolTip(txtMinTestSize,                    "MINIMUM TEST PARTICLE SIZE FOR SEDIMENT ACTIVE LAYER DIVERSION, MM");
            ToolTip1.SetToolTip(txtTotalSuspendedSolids,           "TOTAL SUSPENDED SOLIDS CONCENTRATION (FRACTION BY WEIGHT)");
            ToolTip1.SetToolTip(txtNonCohesiveBulkDensity,          "BULK DENSITY OF NON-COHESIVE SEDIMENTS IN THE ACTIVE LAYER, KG/M**3");
            ToolTip1.SetToolTip(txtCohesiveBulkDensity,                    "BULK DENSITY OF COHESIVE SEDIMENTS IN THE ACTIVE LAYER, KG/M**3");
            ToolTip1.SetToolTip(spnClass,              "SPECIFIES LAYER FOR THICKNESS OVERRIDE");
            ToolTip1.SetToolTip(txtBulkDensityBelow,    "BULK DENSITY OF SEDIMENTS WITHIN LAYER K > BEDLYR, KG/M**3");
            ToolTip1.SetToolTip(txtBulkDensityLdBed,         "BULK DENSITY OF SEDIMENTS WITHIN LAYER K = LDBED, KG/M**3");
            ToolTip1.SetToolTip(chkShearStressType,           "FLAG: 0=Generic shear stress 1=Shields type bulk erosion shear stress");
            ToolTip1.SetToolTip(txtCriticalShear,          "CRITICAL SHEAR STRESS OF A PARTICULAR, MIXED LAYER, KG/M/SEC**2");
            ToolTip1.SetToolTip(txtErosionShear,    "EROSION SHEAR STRESS FOR SEDIMENT LAYERS BELOW ACTIVE LAYER, M2, DYNE/CM**2");
            ToolTip1.SetToolTip(chkBedSedimentFlag,        "FLAG: 0=USER SUPPLIES STRESS 1=USE STRESS FORMULATION");
            ToolTip1.SetToolTip(txtShieldsStress,   "SHIELDS STRESS BASED ON RS AND SHIELDS NUMBER, KG/M**2/SEC**2");
            ToolTip1.SetToolTip(txtPropwashConc,   "COHESIVE SEDIMENT ZONE: Bed concentration exhumed by propwash in active layer, kg/m**3");
            ToolTip1.SetToolTip(cboStressFlag,     "FLAG: 0=USER SUPPLIES STRESS 1=USE STRESS FORMULA FOR DEP. & RESUSP. WITH C1, C2 PARAMETERS 2=GENERAL ND");
            ToolTip1.SetToolTip(chkTimeVaryingDensity,         "TIME VARYING NON-COHESIVE SEDIMENT BULK DENSITY");
            ToolTip1.SetToolTip(txtTotalBedConc,      "TOTAL BED CONCENTRATION, KG/M**3");
            ToolTip1.SetToolTip(txtNuggetDensity, "NUGGET-TYPE SEDIMENTS BULK DENSITY IN BED, KG/M**3");
            ToolTip1.SetToolTip(txtSiltClayDensity,   "SILT-CLAY SEDIMENTS BULK DENSITY IN BED, KG/M**3");
            ToolTip1.SetToolTip(txtSandSettling,      "SAND SEDIMENTS SETTLING VELOCITY, CM/S");
            ToolTip1.SetToolTip(txtSandDepositionShear,          "SAND SEDIMENTS DEPOSITION SHEAR STRESS, N/M2");
            ToolTip1.SetToolTip(txtSandResuspensionShear,     "SAND SEDIMENTS RESUSPENSION SHEAR STRESS, N/M2");
            ToolTip1.SetToolTip(txtTotalBedConc2, "TOTAL BED CONCENTRATION, KG/M**3");
            ToolTip1.SetToolTip(txtSiltSettling,     "SILT-CLAY SEDIMENTS SETTLING VELOCITY, CM/S");
            ToolTip1.SetToolTip(txtSiltDepositionShear,     "SILT-CLAY SEDIMENTS DEPOSITION SHEAR STRESS, N/M2");
            ToolTip1.SetToolTip(txtSiltResuspensionShear, "SILT-CLAY SEDIMENTS RESUSPENSION SHEAR STRESS, N/M2");
            ToolTip1.SetToolTip(spnNonCohesiveClass,   "NONCOHESIVE SEDIMENT SIZE CLASS NUMBER");
        }

        /// <summary>
        /// The bed-load panel is enabled only while the first combo entry is selected.
        /// </summary>
        private void cbo1_BDLW_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            pnlBedLoad.Enabled = cboBedLoad.SelectedIndex == 0;
            // spnClass counts from 1 within the classes after the first nsed. For example, with
            // nsed 2 and spnClass 1 the index is 2. Only the upper bound is checked before ISBDLD
            // is written.
            int i = nsed+spnClass.Value-1;
            if(i < sedimentClasses.Count) sedimentClasses[i].ISBDLD= cboBedLoad.SelectedIndex;
        }

        /// <summary>
        /// Commits the whole dialog. Nothing is written unless every validator passes and class
        /// changes are confirmed.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // The && chain stops at the first validator that fails, so later tabs are not checked
            // after an earlier failure.
            if(ValidateSediment()
                && ValidateSedimentClasses()
                && ValidateBedLayers()
                && ValidateBedLoad()
                && ValidateOptions()
                && ValidateZones())
            {
                // With no model, or when the class-change confirmation is declined, the handler
                // returns before writing anything and the dialog stays open.
                if(model == null) return;
                if(!ConfirmClassChanges(true)) return;
                // Update order follows the tabs. The settling values are written last, before the
                // transport check reads the classes.
                UpdateGeneral();
                UpdateSediment();
                UpdateBedLayers();
                UpdateBedLoad();
                UpdateOptions();
                UpdateZones();
                UpdateCohesiveZones();
                UpdateSettling();
                // The transport check sees the values just written. When it fails, the classes and
                // counts are still committed, so the model stays consistent, but the dialog stays
                // open.
                bool transportValid = sedimentData.CheckSedimentTransport(sedimentClasses);
                // Class data and the class limit are written before NSED and NSND.
                // ActivateQuantities then runs only after both counts hold the new values.
                UpdateSedimentClasses();
                sedimentData.ClassMax = classMax;
                model.NSED = nsed;
                model.NSND = nsnd;
                model.Parameters.ActivateQuantities();
                // SedimentUpdated is raised after the counts are written, and it is raised even
                // when the transport check failed.
                if(SedimentUpdated != null) SedimentUpdated.Invoke(sender,null);
                if(transportValid) DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// Sets tooltips on the three bed concentration and density boxes using its own ToolTip
        /// instance.
        /// </summary>
        private void frmSedORGInput_Load(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.SetToolTip(txtTotalBedConc, "TOTAL BED CONCENTRATION, KG/M**3");
            ToolTip1.SetToolTip(txtNuggetDensity, "NUGGET-TYPE SEDIMENTS BULK DENSITY IN BED, KG/M**3");
            ToolTip1.SetToolTip(txtSiltClayDensity, "SILT-CLAY SEDIMENTS BULK DENSITY IN BED, KG/M**3");
        }

        /// <summary>
        /// Checks the sediment text boxes one at a time and returns false at the first failure. The
        /// bounds passed are the full float range, so no range narrower than float is requested
        /// here. fieldNum is -1 for the first three boxes and 0 for the rest.
        /// </summary>
        private bool ValidateSediment()
        {
            int fieldNum;
            fieldNum = -1;
            if(!EVRALIX.DataValid.NumericTextValid(tabMain,txtSpinUpStep,"Sediment Tab:SEDIMENT SEDSTEP",tabPageSediment,fieldNum,float.MinValue,float.MaxValue)) return false;
            if(!EVRALIX.DataValid.NumericTextValid(tabMain,txtSpinUpStart,"Sediment Tab:SEDIMENT SEDSTART",tabPageSediment,fieldNum,float.MinValue,float.MaxValue)) return false;
            if(!EVRALIX.DataValid.NumericTextValid(tabMain,txtBedLowerBound,"Sediment Tab:SEDIMENT COEFTSBL",tabPageSediment,fieldNum,float.MinValue,float.MaxValue)) return false;
            fieldNum = 0;
            if(!EVRALIX.DataValid.NumericTextValid(tabMain,txtBedConc,"Sediment Tab:SEDIMENT COEFTSBL",tabPageSediment,fieldNum,float.MinValue,float.MaxValue)) return false;
            if(!EVRALIX.DataValid.NumericTextValid(tabMain,txtCbhe,"Sediment Tab:SEDIMENT CBHE",tabPageSediment,fieldNum,float.MinValue,float.MaxValue)) return false;
            if(!EVRALIX.DataValid.NumericTextValid(tabMain,txtSedStep,"Sediment Tab:SEDIMENT CBHE",tabPageSediment,fieldNum,float.MinValue,float.MaxValue)) return false;
            if(!EVRALIX.DataValid.NumericTextValid(tabMain,txtSedStart,"Sediment Tab:SEDIMENT SEDSTART",tabPageSediment,fieldNum,float.MinValue,float.MaxValue)) return false;
            if(!EVRALIX.DataValid.NumericTextValid(tabMain,txtCoefTsbl,"Sediment Tab:SEDIMENT COEFTSBL",tabPageSediment,fieldNum,float.MinValue,float.MaxValue)) return false;
            if(!EVRALIX.DataValid.NumericTextValid(tabMain,txtVisMudSt,"Sediment Tab:SEDIMENT COEFTSBL",tabPageSediment,fieldNum,float.MinValue,float.MaxValue)) return false;
            return true;
        }

        /// <summary>
        /// Fills the general sediment controls from the model. It runs alongside the loading flag
        /// that the check-box handlers test.
        /// </summary>
        private void LoadSediment()
        {
            chkSed.Checked= (model.ISTRAN[6] > 0);
            chkSnd.Checked= (model.ISTRAN[7] > 0);
            // The bed-load box reads the class at index nsed, the first class after the first
            // group, so it is only read when nsnd is above 0.
            if(nsnd > 0)
            {
                chkBedLoad.Checked= (sedimentClasses[nsed].IBEDLD > 0);
            }

            // An ISBKERO outside 0 to 2 is reset to 0 in the model itself before it is shown, so
            // loading the dialog can change the stored option.
            if(sedimentOptions.ISBKERO < 0 || sedimentOptions.ISBKERO > 2) sedimentOptions.ISBKERO=0;
            cboBedErosion.SelectedIndex= sedimentOptions.ISBKERO;

            txtSedStep.Text =sedimentBed.SEDSTEP.ToString();
            txtSedStart.Text =sedimentBed.SEDSTART.ToString();
            chkDtxBug.Checked=sedimentOptions.ISDTXBUG > 0;

            // An ISBEDSTR outside 0 to 5 matches no case, and the radio buttons keep whatever
            // state they already had.
            switch (sedimentOptions.ISBEDSTR)
            {
                case 0:
                    optBedStr0.Checked=true;
                    break;
                case 1:
                    optBedStr1.Checked=true;
                    break;
                case 2:
                    optBedStr2.Checked=true;
                    break;
                case 3:
                    optBedStr3.Checked=true;
                    break;
                case 4:
                    optBedStr4.Checked=true;
                    break;
                case 5:
                    optBedStr5.Checked=true;
                    break;
            }
            chkBedSdFuf.Checked = sedimentOptions.ISBSDFUF != 0;
            txtCoefTsbl.Text=sedimentOptions.COEFTSBL.ToString();
            txtVisMudSt.Text=sedimentOptions.VISMUDST.ToString();
            cboBedDiameter.SelectedIndex= sedimentOptions.ISBSDIAM;
        }

        /// <summary>
        /// Runs only for user changes, not during loading. The mass-clearing prompt appears only
        /// when the box is turned on while ISTRAN[6] is already above 0 and both class counts are
        /// above 0.
        /// </summary>
        private void chkSed_CheckedChanged(object sender, System.EventArgs e)
        {
            if(loading)return;
            if(chkSed.Checked && model.ISTRAN[6] > 0 && nsed > 0 && nsnd > 0)
            {
                if(System.Windows.Forms.MessageBox.Show("Clear all non-cohesive sediment masses","Question",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // On Yes, every cell k and layer j is zeroed for classes 0 to nsed-1. Each
                    // cell's layer thickness is recomputed right after its masses are cleared, and
                    // CleanSedimentBeds runs once after all cells are done.
                    for(int k=0;k<model.Grid.LC;k++)
                    {
                        for(int j=0;j<numLayers;j++)
                        {
                            for(int i=0;i<nsed;i++)
                            {
                                sedimentData.MassIC[i][k][j] = 0.0f;
                            }
                        }
                        sedimentBed.UpdateLayerThickness(k);
                    }
                    sedimentBed.CleanSedimentBeds(0.001f);
                }
            }
            // Code 64002 is passed to TrackLogs on every non-loading change, whether or not any
            // mass was cleared.
            EVRALIX.TrackLogs.InsertCode(64002,"");
            return;
        }

        /// <summary>
        /// The bed-load box is enabled exactly when this box is checked. The clearing below zeroes
        /// classes nsed to nsed+nsnd-1, under the same conditions as chkSed.
        /// </summary>
        private void chkSnd_CheckedChanged(object sender, System.EventArgs e)
        {
            if(loading)return;
            chkBedLoad.Enabled = chkSnd.Checked;
            if(chkSnd.Checked && model.ISTRAN[7] > 0 && nsed > 0 && nsnd > 0)
            {
                if(System.Windows.Forms.MessageBox.Show("Clear all cohesive sediment masses","Question",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    for(int k=0;k<model.Grid.LC;k++)
                    {
                        for(int j=0;j<numLayers;j++)
                        {
                            for(int i=0;i<nsnd;i++)
                            {
                                sedimentData.MassIC[nsed+i][k][j] = 0.0f;
                            }
                        }
                        sedimentBed.UpdateLayerThickness(k);
                    }
                    sedimentBed.CleanSedimentBeds(0.001f);
                }
            }
            EVRALIX.TrackLogs.InsertCode(64002,"");
            return;
        }

        /// <summary>
        /// chkBedSdFuf is enabled only for options 0 to 3. The formulation inputs are disabled only
        /// when option 0 is checked.
        /// </summary>
        private void UpdateBedStressControls()
        {
            chkBedSdFuf.Enabled = optBedStr0.Checked || optBedStr1.Checked || optBedStr2.Checked || optBedStr3.Checked;
            bool enableBedFormulation = !optBedStr0.Checked;
            txtCoefTsbl.Enabled = enableBedFormulation;
            txtCoefTsbl.Enabled = enableBedFormulation;
            cboBedDiameter.Enabled = enableBedFormulation;
            txtVisMudSt.Enabled = enableBedFormulation;
        }

        /// <summary>
        /// All six radio-button handlers route to the same routine. CheckedChanged fires both on
        /// the button that loses its check and on the one that gains it.
        /// </summary>
        private void optBedStr0_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateBedStressControls();
        }

        private void optBedStr1_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateBedStressControls();
        }

        private void optBedStr4_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateBedStressControls();
        }

        private void optBedStr2_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateBedStressControls();
        }

        private void optBedStr3_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateBedStressControls();
        }

        private void optBedStr5_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateBedStressControls();
        }

        /// <summary>
        /// Checks the two text boxes first, then rows 0 to 14 of the non-cohesive grid for the
        /// first nsed classes. These are the same rows and columns that UpdateNonCohesive reads,
        /// and column k+1 maps to class k.
        /// </summary>
        private bool ValidateSedimentClasses()
        {
            int fieldNum =1;
            if(!EVRALIX.DataValid.NumericTextValid(tabMain, txtSedMdMin, "Cohesive Sediment Tab: SEDIMENT TAU_D", tabPageSediment, fieldNum, float.MinValue, float.MaxValue)) return false;
            if(!EVRALIX.DataValid.NumericTextValid(tabMain, txtSedMdMax, "Cohesive Sediment Tab: SEDIMENT TAU_R", tabPageSediment, fieldNum, float.MinValue, float.MaxValue)) return false;
            // j always equals nsed.
            int j=System.Math.Min(nsed,nsed);
            for(int i=0;i<15;i++)
            {
                for(int k=0;k<j;k++)
                {
                    if(!EVRALIX.DataValid.CellValid(grdNonCohesive.Rows[i].Cells[k+1], "Noncohesive Sediment Tab: NonCohesive Sediment Data", tabPageSediment, fieldNum, float.MinValue, float.MaxValue)) return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fills the option controls from sedimentOptions and the model.
        /// </summary>
        private void LoadSedimentOptions()
        {
            txtSedVw.Text=sedimentOptions.ISEDVW.ToString();
            chkWaterMassBalance.Checked=model.ISTOPT[6] > 0;
            chkSedAl.Checked=(sedimentOptions.ISEDAL != 0);
            // The hindered-settling box reads class 0, so it is only set when at least one class
            // exists and otherwise keeps its previous state.
            if(nsed > 0)
            {
                chkHinderedSettling.Checked=(sedimentClasses[0].IWRSPB > 0);
            }
            chkMud.Checked=sedimentOptions.ISMUD > 0;
            txtSedMdMin.Text =sedimentOptions.SEDMDMN.ToString();
            txtSedMdMax.Text =sedimentOptions.SEDMDMX.ToString();
                
            // UpdateOptionControls runs after all the values are in place, so it sees the loaded
            // settings.
            UpdateOptionControls();
        }
    }
}
