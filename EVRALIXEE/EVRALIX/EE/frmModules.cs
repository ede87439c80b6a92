/*
 * Shows which simulation modules a Model has switched on, along with its EFDC version and
 * advection switches, and writes the user's choices back to that model. SetControls copies model
 * flags into the check boxes, radios and combos, and clamps out-of-range switch values in the
 * model. The CheckedChanged handlers then keep the boxes consistent: temperature gates water
 * quality and Shellfish, water quality gates Shellfish, flume excludes cohesive and non-cohesive,
 * and toxics need a sediment option. Version clicks ask for confirmation, using the mVersionShown
 * and mClearedByGVC snapshots to undo a declined switch. OK_Click runs GetControls, which resizes
 * arrays and reads inputs for newly enabled modules, sets the flags, may clear time series, and
 * refreshes the parent menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// btnOK carries DialogResult.OK, so clicking it runs OK_Click and then closes a modal showing.
    /// Cancel closes without writing anything to the model.
    /// </summary>
    public class frmModules : Form
    {
        /// <summary>
        /// Stays null until SetControls receives a non-null model. GetControls returns at once
        /// while it is null.
        /// </summary>
        private Model mModel = null;

        private Form mParent = null;
        /// <summary>
        /// True when the loaded model had cohesive or non-cohesive sediment active without flume
        /// classes. GetControls uses it to decide whether the initial-condition layers must be
        /// reversed when moving into or out of flume mode.
        /// </summary>
        private bool mIsSedimentLoaded = true;
        /// <summary>
        /// Title passed to every ReadInput call in GetControls.
        /// </summary>
        private string mTitle = EE_Config.ApplicationName();
        /// <summary>
        /// Reports read progress and errors through this form's status strip and progress bar. The
        /// constructor builds it with file-existence checks turned off.
        /// </summary>
        private IODiagnostic mDiagnostic = null;

        //Block some inputs
        private bool mIsInputVisible = false;
        /// <summary>
        /// True only inside frmModules_Load. While it is set, the cohesive and non-cohesive
        /// handlers return at once, so loading never prompts.
        /// </summary>
        private bool mIsLoading = false;
        // The version shown before a version click, and the options checking GVC cleared, so a
        // declined switch puts them back.
        private bool[] mVersionShown;
        /// <summary>
        /// Null whenever GVC has cleared nothing since the last KeepVersion. RestoreVersion takes
        /// null to mean there are no boxes to put back.
        /// </summary>
        private bool[] mClearedByGVC;

        public event EventHandler OnRefreshData;

        #region Constructor
        /// <summary>
        /// Builds the controls and status reporting without a model. SetControls must run before OK
        /// is clicked, because OK_Click calls into mModel after GetControls.
        /// </summary>
        public frmModules()
        {
            // Comes first because every later line uses the controls it creates.
            InitializeComponent();

            //Load iCON
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            //Create an error handler
            mDiagnostic = new IODiagnostic(this.statusStrip, this.lblStatus, this.progressBar.ProgressBar, "");
            mDiagnostic.CheckFileExist = false;
        }

        /// <summary>
        /// Chains to the default constructor, so the controls exist before SetControls writes to
        /// them.
        /// </summary>
        public frmModules(Model model)
            : this()
        {
            //EFDCModel
            SetControls(model);
        }
        #endregion

        /// <summary>
        /// A null model leaves the form and mModel as they were. Otherwise the form is filled from
        /// the model, and invalid ISCDCA, ISADAC and ISFCT entries are corrected in the model
        /// itself.
        /// </summary>
        public void SetControls(Model model)
        {
            //Modules
            if (model == null) return;
            mModel = model;

            //DATA CONTROLS -------------------------------------------------------------------------
            chkDyePlumeTracer.Checked = mModel.IsSalinityOn;  //Transport.LSAL//IC.Salinity
            chkWaterTempr.Checked = mModel.IsTemperatureOn;  //Transport.LTEM//IC.Temperature
            chkDye.Checked = mModel.IsDyeOn;        //Transport.LDYE

            // With NSEDFLUME at 0 or below, the cohesive flag goes to chkCohesiveSed. Otherwise
            // the same IsCohesiveOn flag is shown as chkFlume, and chkNonCohesive is left as it
            // was.
            if (model.SedimentBed.NSEDFLUME <= 0)
            {
                chkCohesiveSed.Checked = mModel.IsCohesiveOn;   //Transport.LSED 
                chkNonCohesive.Checked = mModel.IsNoncohesiveOn;   //Transport.LSND
                mIsSedimentLoaded = mModel.IsCohesiveOn || mModel.IsNoncohesiveOn;
            }
            else
            {
                chkFlume.Checked = mModel.IsCohesiveOn;
                // A flume setup counts as not loaded. GetControls then reverses the layers only
                // when leaving flume for cohesive or non-cohesive sediment.
                mIsSedimentLoaded = false;
            }

            chkToxicContam.Checked = mModel.IsToxicsOn;   //Transport.LTOX//IC.Toxic
            chkWaveInput.Checked = mModel.IsWaveOn;    //IS_WAVE 
            chkWindDrag.Checked = mModel.IsLPTOn;    //LPT 
            chkWQ.Checked = mModel.IsWaterQualityOn;   //Transport.LWQ//IC.WaterQuality 
            chkShellfish.Checked = mModel.IsShellfishOn;
            chkUsePwash.Checked = mModel.IsMHKOn; //Transport.MHK
            chkMerge2DSand.Checked = mModel.IsPropWashOn; //Propwash.LPROPUPSTREAM//PWASH

            // If neither version flag is set, no radio gets checked. Checking radioEFDC_GVC here
            // raises its CheckedChanged handler, which clears Flume, Shellfish, Waves and
            // chkWindDrag. KeepVersion then drops that snapshot, so a later declined click cannot
            // bring those boxes back.
            if (mModel.IsEFDC_EVRALIX) radioEFDC_EVRALIX.Checked = true;
            else if (mModel.IsEFDC_GVC) radioEFDC_GVC.Checked = true;
            KeepVersion();

            //Should be inputs
            if (mModel.ISCDCA[1] < 0 || mModel.ISCDCA[1] > 2) mModel.ISCDCA[1] = 0;
            // Only ISCDCA[1] is read; a value outside 0..2 is reset to 0 so the index fits the
            // three items. Setting the index raises cmbCoords2DTS_SelectedIndexChanged, which
            // disables both advection combos for index 1.
            this.cmbCoords2DTS.SelectedIndex = mModel.ISCDCA[1];

            //Advection, Room for customization
            int InitVal = 0;
            int iCheck = 0;
            // ISADAC and ISTRAN must have at least nine entries. The scheme shown comes from the
            // last active constituent (ISTRAN > 0) with a nonzero ISADAC, and iCheck ends at the
            // highest active index. Example: only ISTRAN[3]=1 with ISADAC[3]=2 gives InitVal 2 and
            // iCheck 3.
            for (int n = 0; n < 9; n++)
            {
                if (mModel.ISADAC[n] < 0 || mModel.ISADAC[n] > 2) mModel.ISADAC[n] = 0;
                if (mModel.ISADAC[n] > 0 && mModel.ISTRAN[n] > 0) InitVal = mModel.ISADAC[n];
                if (mModel.ISTRAN[n] > 0) iCheck = n;
            }
            this.cmbAdvectSchm.SelectedIndex = InitVal;
            InitVal = 0;
            // Starts at index 1. Values outside 0..1 are reset to 0, and the last active
            // constituent with FCT on selects "FCT On".
            for (int n = 1; n < 9; n++)
            {
                if (mModel.ISFCT[n] < 0 || mModel.ISFCT[n] > 1) mModel.ISFCT[n] = 0;
                if (mModel.ISFCT[n] > 0 && mModel.ISTRAN[n] > 0) InitVal = mModel.ISFCT[n];
            }

            this.cmbFCT.SelectedIndex = InitVal;

            // When no index from 1 to 8 is active, both combos default to index 1 and the scanned
            // values are ignored.
            if (iCheck == 0)
            {
                cmbAdvectSchm.SelectedIndex = 1;
                cmbFCT.SelectedIndex = 1;
            }

            //CONTROL CHANGES -------------------------------------------------------------------------
            UpdateControls();
        }

        //Update Controls for Demo Mode
        private void UpdateControls()
        {
            // Runs last in SetControls, so these enables override what the check-box handlers set
            // while the form was filled. Level 1 leaves only salinity, dye and chkWindDrag
            // enabled.
            if (Act_Program.DemoLevel == 1)
            {
                chkDyePlumeTracer.Enabled = true;
                chkWaterTempr.Enabled = false;
                chkDye.Enabled = true;
                chkShellfish.Enabled = false;

                chkCohesiveSed.Enabled = false;
                chkNonCohesive.Enabled = false;
                chkFlume.Enabled = false;
                chkToxicContam.Enabled = false;

                chkWQ.Enabled = false;
                chkWaveInput.Enabled = false;
                chkWindDrag.Enabled = true;
                chkUsePwash.Enabled = false;
                chkMerge2DSand.Enabled = false;
            }
            else if (Act_Program.DemoLevel == 2)
            {
                chkDyePlumeTracer.Enabled = true;
                chkWaterTempr.Enabled = true;
                chkDye.Enabled = true;
                chkShellfish.Enabled = true;

                chkCohesiveSed.Enabled = true;
                chkNonCohesive.Enabled = true;
                chkFlume.Enabled = true;
                chkToxicContam.Enabled = true;

                chkWQ.Enabled = true;
                chkWaveInput.Enabled = true;
                chkWindDrag.Enabled = true;
                chkUsePwash.Enabled = true;
                chkMerge2DSand.Enabled = true;
            }
            else if (Act_Program.DemoLevel == 3)
            {
                // Level 3 makes every module box read-only. GetControls still writes their values
                // back to the model.
                chkDyePlumeTracer.Enabled = false;
                chkWaterTempr.Enabled = false;
                chkDye.Enabled = false;
                chkShellfish.Enabled = false;

                chkCohesiveSed.Enabled = false;
                chkNonCohesive.Enabled = false;
                chkFlume.Enabled = false;
                chkToxicContam.Enabled = false;

                chkWQ.Enabled = false;
                chkWaveInput.Enabled = false;
                chkWindDrag.Enabled = false;
                chkUsePwash.Enabled = false;
                chkMerge2DSand.Enabled = false;  

            }
            else
            {
                // Any other level, including 0, enables the same boxes as level 2.
                chkDyePlumeTracer.Enabled = true;
                chkWaterTempr.Enabled = true;
                chkDye.Enabled = true;
                chkShellfish.Enabled = true;

                chkCohesiveSed.Enabled = true;
                chkNonCohesive.Enabled = true;
                chkFlume.Enabled = true;
                chkToxicContam.Enabled = true;

                chkWQ.Enabled = true;
                chkWaveInput.Enabled = true;
                chkWindDrag.Enabled = true;
                chkUsePwash.Enabled = true;
                chkMerge2DSand.Enabled = true;
            }
        }

        #region Get Controls and Transfer Data
        /// <summary>
        /// For most modules, a box turned on from off first resizes that module's arrays and reads
        /// its input from WorkPath, and only then sets the flag. Toggling a box off only clears the
        /// flag. After OK, the model therefore holds newly read inputs for each module switched on.
        /// </summary>
        public void GetControls()
        {
            if (mModel == null) return; 

            //Set Modeling controls
            if (chkDyePlumeTracer.Checked && !mModel.IsSalinityOn)
            {
                mModel.SaltModule.ResizeArrays();
                mModel.ReadInputSalinity(mModel.WorkPath, mTitle, mDiagnostic);
            }

            // Snapshot of the flags before any change, indexed like ISTRAN: 1 salinity, 2
            // temperature, 3 dye, 5 toxics, 6 cohesive, 7 non-cohesive, 8 water quality. The end
            // of the method uses it to detect modules switched off.
            bool[] bActive = new bool[mModel.ISTRAN.Length];
            bActive[1] = mModel.IsSalinityOn;
            bActive[2] = mModel.IsTemperatureOn;
            bActive[3] = mModel.IsDyeOn;
            bActive[6] = mModel.IsCohesiveOn;
            bActive[7] = mModel.IsNoncohesiveOn;
            bActive[8] = mModel.IsWaterQualityOn;
            bActive[5] = mModel.IsToxicsOn;
            mModel.IsSalinityOn = chkDyePlumeTracer.Checked;

            if (chkWaterTempr.Checked && !mModel.IsTemperatureOn)
            {
                mModel.TempModule.ResizeArrays();
                mModel.ReadInputTemperature(mModel.WorkPath, mTitle, mDiagnostic);
            }
            mModel.IsTemperatureOn = chkWaterTempr.Checked;

            if (chkDye.Checked && !mModel.IsDyeOn)
            {
                mModel.DyeModule.ResizeArrays();
                mModel.ReadInputDye(mModel.WorkPath, mTitle, mDiagnostic);
            }
            mModel.IsDyeOn = chkDye.Checked;

            // Sediment state before the sediment and flume boxes are applied. It is compared
            // afterwards to decide whether sediment inputs must be read.
            bool bPreviousActive = mModel.IsSedimentOn;
            mModel.IsCohesiveOn = chkCohesiveSed.Checked;
            mModel.IsNoncohesiveOn = chkNonCohesive.Checked;
            
            // Update Sediment arrays for display
            if (mModel.IsCohesiveOn || mModel.IsNoncohesiveOn)
            {
                // NSED and NSND cannot be equal to 0, set to 1 if they are 
                if (mModel.NSED == 0) mModel.NSED = 1;
                if (mModel.NSND == 0) mModel.NSND = 1;

                // Resize model sediment class arrays to update values and table
                if (mModel.SedimentModule.IsSedZLJ)
                    mModel.SedimentModule.ResizeArrays(mModel.Grid.LC, mModel.KB, mModel.NSED, mModel.NSND, mModel.SedZLJ.Bedload_Cutoff); 
                else
                    mModel.SedimentModule.ResizeArrays(mModel.Grid.LC, mModel.KB, mModel.NSED, mModel.NSND, -1.0f);

                // The bed arrays are sized by NSXD, not by NSED or NSND.
                if(mModel.SedimentBed != null)
                    mModel.SedimentBed.ResizeArrays(mModel.Grid.LC, mModel.KB, mModel.NSXD);

                if (mModel.SedZLJ != null)
                    mModel.SedZLJ.ResizeArray(); 
            }

            // Set flume sediments
            if (chkFlume.Checked)
            {
                // NSED and cannot be equal to 0, set to 1 if they are 
                if (mModel.NSED == 0) mModel.NSED = 1;

                // KB cannot be equal to 0, set to 1 if it is 
                if (mModel.KB == 0) mModel.KB = 1;

                // When no flume class exists yet and sand classes do, the sand classes are merged
                // into the cohesive count. Example: NSED 2 and NSND 3 give NSED 5, and NSND is
                // then set to 0 below.
                if (mModel.SedimentBed.NSEDFLUME < 1 && mModel.NSND > 0)
                {
                    mModel.SedimentBed.NSEDFLUME = 1;
                    mModel.NSED = mModel.NSED + mModel.NSND;

                    // Resize model sediment class arrays to update values and table
                    if (mModel.SedimentModule.IsSedZLJ)
                        mModel.SedimentModule.ResizeArrays(mModel.Grid.LC, mModel.KB, mModel.NSED, mModel.NSND, mModel.SedZLJ.Bedload_Cutoff);
                    else
                        mModel.SedimentModule.ResizeArrays(mModel.Grid.LC, mModel.KB, mModel.NSED, 0, -1.0f);

                    if (mModel.SedimentBed != null)
                        mModel.SedimentBed.ResizeArrays(mModel.Grid.LC, mModel.KB, mModel.NSXD);

                    if (mModel.SedZLJ != null)
                        mModel.SedZLJ.ResizeArray();
                }
                else if (mModel.NSED == 0)
                {
                    // NSED and cannot be equal to 0, set to 1 if they are 
                    mModel.NSED = 1;

                    // Resize model sediment class arrays to update values and table
                    if (mModel.SedimentModule.IsSedZLJ)
                        mModel.SedimentModule.ResizeArrays(mModel.Grid.LC, mModel.KB, mModel.NSED, mModel.NSND, mModel.SedZLJ.Bedload_Cutoff);
                    else
                        mModel.SedimentModule.ResizeArrays(mModel.Grid.LC, mModel.KB, mModel.NSED, 0, -1.0f);

                    if (mModel.SedimentBed != null)
                        mModel.SedimentBed.ResizeArrays(mModel.Grid.LC, mModel.KB, mModel.NSXD);

                    if (mModel.SedZLJ != null)
                        mModel.SedZLJ.ResizeArray();
                }

                // Set Sand count to 0 for flume and set Cohesive to true 
                mModel.NSND = 0;
                // Flume mode is stored as cohesive-only. IsCohesiveOn is forced true even though
                // chkFlume_CheckedChanged cleared chkCohesiveSed.
                mModel.IsCohesiveOn = true;

                // Reverse Fractions, Mass, Thickness, WetDensity, Porosity and VoidRatio for Each grid cell of IC arrays
                if (mIsSedimentLoaded)  Inverse_IC_Data();
            }
            else
            {
                // Set Flume to 0 = false
                mModel.SedimentBed.NSEDFLUME = 0;

                // Reverse the imported fractions when switching away from flume sediments
                // Needs to only occur when Cohesive and NonCohesive are selected
                if (!mIsSedimentLoaded)
                {
                    // Reverses only when the model was loaded as flume and a cohesive or
                    // non-cohesive option is now chosen. Each change of mode therefore reverses
                    // the layers once.
                    if (mModel.IsCohesiveOn || mModel.IsNoncohesiveOn) Inverse_IC_Data();
                }
            }
            //Read Input Files
            if (bPreviousActive == false && mModel.IsSedimentOn == true)
                mModel.ReadInputSediments(mModel.WorkPath, mTitle, mDiagnostic);
            
            // Set NSICM and NSEDFLUME to 1 for flume sediments
            if (chkFlume.Checked && mModel.SedimentBed.NSEDFLUME == 0)
            {
                // Reached when flume is checked but NSEDFLUME is still 0, which happens when it
                // was 0 and there were no sand classes to merge. Both counters are then set to 1.
                mModel.SedZLJ.NSICM = 1;
                mModel.SedimentBed.NSEDFLUME = 1;
            }

            // Set Toxics
            // Set NTox
            if (chkToxicContam.Checked && !mModel.IsToxicsOn)
            {
                // At least one toxic class is required before the toxic arrays are resized.
                if (mModel.NTOX == 0) mModel.NTOX = 1;
                mModel.ToxicModule.ResizeArrays();
                mModel.ReadInputToxics(mModel.WorkPath, mTitle, mDiagnostic);
            }

            // Toxics stay off unless the model reports sediment on, so a checked Toxics box alone
            // does not turn them on.
            mModel.IsToxicsOn = (mModel.IsSedimentOn && chkToxicContam.Checked);

            //Set WQ                      
            //Before setting WQ on or off, ensure the arrays have the correct size
            if (chkWQ.Checked && !mModel.IsWaterQualityOn)
            {
                mModel.WQModule.ResizeArrays();//If turning on, resize
                mModel.ReadInputWaterQuality(mModel.WorkPath, mTitle, mDiagnostic);
            }

            mModel.IsWaterQualityOn = chkWQ.Checked;

            //Shellfish
            if (chkShellfish.Checked && !mModel.IsShellfishOn)
                mModel.ReadInputShellfish(mModel.WorkPath, mTitle, mDiagnostic);

            mModel.IsShellfishOn = chkShellfish.Checked;

            //Waves
            if (chkWaveInput.Checked && !mModel.IsWaveOn)
            {
                // Wave arrays are sized to the grid cell count (Grid.LC) before the read.
                mModel.WaveModule.ResizeArray(mModel.Grid.LC);
                mModel.ReadInputWaves(mModel.WorkPath, mTitle, mDiagnostic);
            }

            mModel.IsWaveOn = chkWaveInput.Checked;

            //LPT
            if (chkWindDrag.Checked && !mModel.IsLPTOn)
                mModel.ReadInputLPT(mModel.WorkPath, mTitle, mDiagnostic);
            mModel.IsLPTOn = chkWindDrag.Checked;

            //MHK
            mModel.IsMHKOn = chkUsePwash.Checked;

            //Propwash
            mModel.IsPropWashOn = chkMerge2DSand.Checked;

            //Set the EFDC
            mModel.IsEFDC_EVRALIX = radioEFDC_EVRALIX.Checked;
            // Both flags come straight from the radios. With neither radio checked, both end
            // false.
            mModel.IsEFDC_GVC = radioEFDC_GVC.Checked;


            // Choosing GVC runs InitializeGVC every time OK is pressed. Choosing EFDC_EVRALIX caps
            // an active water-quality IWQLVL at 1; for example, IWQLVL 3 becomes 1.
            if (mModel.IsEFDC_GVC) mModel.InitializeGVC();
            else if (mModel.IsEFDC_EVRALIX && mModel.IsWaterQualityOn && mModel.WQModule.IWQLVL > 1) mModel.WQModule.IWQLVL = 1;

            // Runs after the sediment and flume blocks, so the boundary arrays get the final NSED
            // and NSND counts.
            mModel.ResizeBoundaryArrays(mModel.NDYE, mModel.NSED, mModel.NSND, mModel.NTOX);

            //Grid Control Options
            for (int n = 0; n < mModel.ISCDCA.Length; n++) mModel.ISCDCA[n] = cmbCoords2DTS.SelectedIndex; //2TIM ADCAIDX

            //INTEGER - ADVECTION CALCULATION SWITCH
            int InitVal = 0;
            // With time stepping index 1 and IS2TIM 0, advection and FCT are written as 0
            // regardless of the combos, which are disabled in that case. Otherwise the combo index
            // goes to every entry from index 1 up; entry 0 is never written.
            if (mModel.ISCDCA[1] == 1 && mModel.HydroModule.IS2TIM == 0) InitVal = 0;
            else InitVal = cmbAdvectSchm.SelectedIndex;
            for (int n = 1; n < mModel.ISADAC.Length; n++) mModel.ISADAC[n] = InitVal;

            //INTEGER - HIGH ORDER FCT ADVECTION CALCULATION SWITCH
            InitVal = 0;
            if (mModel.ISCDCA[1] == 1 && mModel.HydroModule.IS2TIM == 0) InitVal = 0;
            else InitVal = cmbFCT.SelectedIndex;
            for (int n = 1; n < mModel.ISFCT.Length; n++) mModel.ISFCT[n] = InitVal;

            //RESET Variables that were turned off.
            bool bReset = false;
            // A module counts only if it was on before and is off now. Any such module raises the
            // single prompt below.
            if (mModel.IsSalinityOn == false && bActive[1] == true) bReset = true;
            if (mModel.IsTemperatureOn == false && bActive[2] == true) bReset = true;
            if (mModel.IsDyeOn == false && bActive[3] == true) bReset = true;
            if (mModel.IsCohesiveOn == false && bActive[6] == true) bReset = true;
            if (mModel.IsNoncohesiveOn == false && bActive[7] == true) bReset = true;
            if (mModel.IsWaterQualityOn == false && bActive[8] == true) bReset = true;
            if (mModel.IsToxicsOn == false && bActive[5] == true) bReset = true;

            //Blank Time Series
            if (bReset == true && MessageBox.Show("Modules turned off could cause time series NOT to run in model.\nClear all time series?", "EFDC_EVRALIX", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Only the series of modules now off are cleared. For toxics, the dry, wet and
                // series lists are cleared together.
                if (mModel.IsSalinityOn == false) mModel.SSER.Clear();
                if (mModel.IsTemperatureOn == false) mModel.TSER.Clear();
                if (mModel.IsDyeOn == false) mModel.DSER.Clear();
                if (mModel.IsWaterQualityOn == false) mModel.WQModule.CWQSR.Clear();
                if (mModel.IsCohesiveOn == false) mModel.SDSER.Clear();
                if (mModel.IsNoncohesiveOn == false) mModel.SNSER.Clear();

                if (mModel.IsToxicsOn == false)
                {
                    mModel.TXDRY.Clear();
                    mModel.TXSER.Clear();
                    mModel.TXWET.Clear();

                }
            }
            
            // Update EFDC
            (mModel.Form as frmModelControl).UpdateMenu();
        }
        

        //Reverses the layer order of the initial condition arrays for each grid cell
        private void Inverse_IC_Data()
        {
            // For each grid cell, reverses the layer order of fractions and masses for each of the
            // NSXD classes, and of thickness, wet density, porosity and void ratio. The last four
            // are skipped for cells beyond their array length. A second call restores the original
            // order, for example [a,b,c] to [c,b,a] and back.
            SedimentModule mod = mModel.SedimentModule;
            SedimentBed bed = mModel.SedimentBed;

            for (int i = 0; i < mModel.Grid.LC; i++)
            {
                for (int j = 0; j < mModel.NSXD; j++)
                {
                    // Enumerable.Reverse yields a reversed sequence, and ToArray stores it as a
                    // new array in the cell's slot.
                    mod.FractionIC[j][i] = Enumerable.Reverse(mod.FractionIC[j][i]).ToArray();
                    mod.MassIC[j][i] = Enumerable.Reverse(mod.MassIC[j][i]).ToArray();
                }

                // Inverse Est Values
                if(i < mod.ThicknessIC.Length) mod.ThicknessIC[i] = Enumerable.Reverse(mod.ThicknessIC[i]).ToArray();
                if (i < mod.WetDensityIC.Length) mod.WetDensityIC[i] = Enumerable.Reverse(mod.WetDensityIC[i]).ToArray();
                if (i < mod.PorosityIC.Length) mod.PorosityIC[i] = Enumerable.Reverse(mod.PorosityIC[i]).ToArray();
                if (i < mod.VoidRatioIC.Length) mod.VoidRatioIC[i] = Enumerable.Reverse(mod.VoidRatioIC[i]).ToArray();
            }
        }
        #endregion

        #region Event Handlers

        //Something has been clicked
        private void OK_Click(object sender, EventArgs e)
        {
            // Set modules before assigning new classes and data
            GetControls();
            // GetControls comes first so SetEFDC_GVC and ActivateQuantities see the new flags and
            // array sizes.
            mModel.SetEFDC_GVC();
            mModel.Parameters.ActivateQuantities();
        }

        private void cmbCoords2DTS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 locks both advection combos. Any other index re-enables both, including FCT.
            if (cmbCoords2DTS.SelectedIndex == 1)
            {
                cmbAdvectSchm.Enabled = false;
                cmbFCT.Enabled = false;
            }
            else
            {
                cmbAdvectSchm.Enabled = true;
                cmbFCT.Enabled = true;
            }
        }

        private void cmbAdvectSchm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Advection scheme 0 disables the FCT choice.
            if (cmbAdvectSchm.SelectedIndex == 0) cmbFCT.Enabled = false;
            else cmbFCT.Enabled = true;
        }

        private void btnEditEFDC_Click(object sender, EventArgs e)
        {
            // Opens the input options dialog on the same model, centred on and owned by mParent.
            frmEFDCInputOptions frm = new frmEFDCInputOptions(mModel);
            Utilities.SetControlCenter(mParent, frm);
            frm.ShowDialog(mParent);
        }

        // Determine if sediment module is included in simulation (InUse status)
        private void SetSedimentEnergy(Boolean Checked)
        {
            // Checking makes non-cohesive unchecked and unchecking checks it. When unchecked while
            // the model reports sediment on, Toxics is also checked.
            chkNonCohesive.Checked = !Checked;
            if (!Checked && mModel.IsSedimentOn) chkToxicContam.Checked = true;
        }
        
        // EFDC and EFDC_EVRALIX Select and Verification
        private void radioEFDC_EVRALIX_Click(object sender, EventArgs e)
        {
            // Block selection trigger
            if (mIsInputVisible) { mIsInputVisible = false; KeepVersion(); return; }

            // If radioEFDC_EVRALIX selected, show warning; a declined change keeps the version shown before
            if (MessageBox.Show("Are you sure you want to change\nfrom EFDC classic to use EFDC_EvraLix formulations?", "EFDC", MessageBoxButtons.OKCancel) == DialogResult.OK)
                radioEFDC_EVRALIX.Checked = true;
            else RestoreVersion();
            // Snapshots again after either answer, so the next click compares against what is now
            // shown and no cleared options remain pending.
            KeepVersion();
        }
        
        /// <summary>
        /// In WinForms, an auto-check radio is already checked when Click is raised. For GVC, this
        /// means its CheckedChanged handler has already cleared and saved the four boxes before the
        /// prompt appears. mIsInputVisible, set on load, makes the first Click after loading go
        /// through without a prompt. This holds for both version handlers.
        /// </summary>
        private void radioEFDC_GVC_Click(object sender, EventArgs e)
        {
            // Block radioEFDC_GVC selection trigger
            if (mIsInputVisible) { mIsInputVisible = false; KeepVersion(); return; }

            // If radioEFDC_GVC selected, show warning; a declined change keeps the version and options shown before
            if (MessageBox.Show("Are you sure you want to change\nfrom EFDC_EvraLix to use GVC-EFDC?", "EFDC", MessageBoxButtons.OKCancel) == DialogResult.OK)
                radioEFDC_GVC.Checked = true;
            else RestoreVersion();
            KeepVersion();
        }

        /// <summary>
        /// Records the radios' current pair and drops any pending cleared options. It runs after
        /// loading and after every version click.
        /// </summary>
        private void KeepVersion()
        {
            mVersionShown = new[] { radioEFDC_EVRALIX.Checked, radioEFDC_GVC.Checked };
            mClearedByGVC = null;
        }

        /// <summary>
        /// Needs a prior KeepVersion. Setting radioEFDC_GVC back to false clears nothing, because
        /// its CheckedChanged handler acts only on true. The four boxes are restored only when a
        /// GVC switch saved them.
        /// </summary>
        private void RestoreVersion()
        {
            radioEFDC_EVRALIX.Checked = mVersionShown[0];
            radioEFDC_GVC.Checked = mVersionShown[1];
            if (mClearedByGVC == null) return;
            chkFlume.Checked = mClearedByGVC[0];
            chkShellfish.Checked = mClearedByGVC[1];
            chkWaveInput.Checked = mClearedByGVC[2];
            chkWindDrag.Checked = mClearedByGVC[3];
        }

        //Options not available with GVC are cleared
        private void radioEFDC_GVC_CheckedChanged(object sender, EventArgs e)
        {
            // Every switch to GVC saves the Flume, Shellfish, Waves and chkWindDrag boxes before
            // clearing them, including when SetControls loads a GVC model.
            if (radioEFDC_GVC.Checked)
            {
                mClearedByGVC = new[] { chkFlume.Checked, chkShellfish.Checked, chkWaveInput.Checked, chkWindDrag.Checked };
                chkFlume.Checked = false;
                chkShellfish.Checked = false;
                chkWaveInput.Checked = false;
                chkWindDrag.Checked = false;
            }
        }

        //Enable or Disable WQ and Shellfish based on temperature
        private void chkWaterTempr_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking temperature disables and clears water quality and Shellfish. Clearing
            // water quality also clears Shellfish again through chkWQ_CheckedChanged.
            chkWQ.Enabled = chkWaterTempr.Checked;
            chkShellfish.Enabled = chkWaterTempr.Checked;
            if (chkWaterTempr.Checked == false) {
                chkWQ.Checked = false;
                chkShellfish.Checked = false;
            }
        }

        //Enable or Disable Shellfish based on WQ 
        private void chkWQ_CheckedChanged(object sender, EventArgs e)
        {
            // chkShellfish is created hidden, so these rules change only its value, which
            // GetControls still writes to IsShellfishOn.
            chkShellfish.Enabled = chkWQ.Checked;
            if (chkWQ.Checked == false) chkShellfish.Checked = false;
        }

        /// <summary>
        /// Checking cohesive clears Flume and enables Toxics. Unchecking leaves Toxics enabled only
        /// if another sediment option is still checked. When flume is off and both NSED and NSND
        /// are positive, it offers to call SedimentBed.TurnOffCohesiveOrNonConhesive(true).
        /// </summary>
        private void chkCohesiveSed_CheckedChanged(object sender, EventArgs e)
        {
            // Block chkCohesiveSed selection trigger
            if (mIsLoading) return;
            
            // If checked, set and clear
            if (chkCohesiveSed.Checked)
            {
                chkToxicContam.Enabled = true;
                chkFlume.Checked = false;
            }
            else
            { 
                // Update Toxics check
                chkToxicContam.Enabled = chkNonCohesive.Checked || chkFlume.Checked;
                if (chkFlume.Checked == false && mModel.NSED > 0 && mModel.NSND > 0)
                {
                    if (MessageBox.Show("There are sand classes loaded.\nRemove simulation of sand from the model input?","Sediment?", MessageBoxButtons.YesNo)  == DialogResult.Yes)
                       mModel.SedimentBed.TurnOffCohesiveOrNonConhesive(true);
                }
            }
        }

        /// <summary>
        /// Same rules as the cohesive handler, with the roles of the two boxes swapped and false
        /// passed to TurnOffCohesiveOrNonConhesive.
        /// </summary>
        private void chkNonCohesive_CheckedChanged(object sender, EventArgs e)
        {
            // Block chkNonCohesive selection trigger
            if (mIsLoading) return;

            // If checked, set and clear
            if (chkNonCohesive.Checked)
            {
                chkToxicContam.Enabled = true;
                chkFlume.Checked = false;
            }
            else
            { 
                // Update Toxics check
                chkToxicContam.Enabled = chkCohesiveSed.Checked || chkFlume.Checked;
                if (chkFlume.Checked == false && mModel.NSED > 0 && mModel.NSND > 0)
                {
                    if (MessageBox.Show("There are cohesive classes loaded.\nRemove simulation of sand from the model input?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
                        mModel.SedimentBed.TurnOffCohesiveOrNonConhesive(false);
                }
            }
        }

        private void chkFlume_CheckedChanged(object sender, EventArgs e)
        {
            // Saves the box state because the changes below raise the cohesive and non-cohesive
            // handlers; the state is written back at the end. chkFlume is already checked when
            // those handlers run, so they skip their class prompt.
            bool bState = chkFlume.Checked;

            // If chkFlume checked, set and clear 
            if (chkFlume.Checked)
            {
                // Turn off cohesive and noncohesive sediments
                chkCohesiveSed.Checked = false;
                chkNonCohesive.Checked = false;

                // Update Toxics check
                chkToxicContam.Enabled = true;
            }
            else
            { 
                chkToxicContam.Enabled = chkCohesiveSed.Checked || chkNonCohesive.Checked;
                chkFlume.Checked = false;                
            }

            // Restore checked status
            chkFlume.Checked = bState;
        }

        private void chkDyePlumeTracer_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkDye_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkToxicContam_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkOption_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkWaveInput_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkWindDrag_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void frmModules_Load(object sender, EventArgs e)
        {
            // Arms the skip in the version Click handlers for the next version click.
            mIsInputVisible = true;
            // With mIsLoading set, the sediment handler returns at once. The temperature handler
            // runs fully and sets the water-quality and Shellfish enables from the temperature
            // box.
            mIsLoading = true;
            chkWaterTempr_CheckedChanged(sender, e);
            chkNonCohesive_CheckedChanged(sender, e);
            mIsLoading = false;
        }

        //Something has been clicked
        private void frmModules_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        //Help has been requested
        private void frmModules_HelpRequested(object sender, HelpEventArgs e)
        {
            Control cntrl = (Control)sender;
            CommonLib.ShowHelp(this);
            // Marking the request handled stops it from going on to the parent control.
            e.Handled = true;
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// btnOK and btnCancel carry DialogResult values, so either one closes a modal showing. The
        /// handlers are wired here, which is why property sets in SetControls trigger them.
        /// chkShellfish starts hidden and disabled, and chkWQ and chkToxicContam start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpModules = new System.Windows.Forms.GroupBox();
            this.chkFlume = new System.Windows.Forms.CheckBox();
            this.grpEFDCVersion = new System.Windows.Forms.GroupBox();
            this.lblVersionNote = new System.Windows.Forms.Label();
            this.radioEFDC_GVC = new System.Windows.Forms.RadioButton();
            this.radioEFDC_EVRALIX = new System.Windows.Forms.RadioButton();
            this.grpComputation = new System.Windows.Forms.GroupBox();
            this.btnEditEFDC = new System.Windows.Forms.Button();
            this.grpAdvection = new System.Windows.Forms.GroupBox();
            this.cmbFCT = new System.Windows.Forms.ComboBox();
            this.cmbAdvectSchm = new System.Windows.Forms.ComboBox();
            this.cmbCoords2DTS = new System.Windows.Forms.ComboBox();
            this.chkWindDrag = new System.Windows.Forms.CheckBox();
            this.chkMerge2DSand = new System.Windows.Forms.CheckBox();
            this.chkUsePwash = new System.Windows.Forms.CheckBox();
            this.chkShellfish = new System.Windows.Forms.CheckBox();
            this.chkWaveInput = new System.Windows.Forms.CheckBox();
            this.chkWQ = new System.Windows.Forms.CheckBox();
            this.chkToxicContam = new System.Windows.Forms.CheckBox();
            this.chkNonCohesive = new System.Windows.Forms.CheckBox();
            this.chkCohesiveSed = new System.Windows.Forms.CheckBox();
            this.chkDye = new System.Windows.Forms.CheckBox();
            this.chkWaterTempr = new System.Windows.Forms.CheckBox();
            this.chkDyePlumeTracer = new System.Windows.Forms.CheckBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.grpModules.SuspendLayout();
            this.grpEFDCVersion.SuspendLayout();
            this.grpComputation.SuspendLayout();
            this.grpAdvection.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(275, 367);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(437, 367);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // grpModules
            // 
            this.grpModules.Controls.Add(this.chkFlume);
            this.grpModules.Controls.Add(this.grpEFDCVersion);
            this.grpModules.Controls.Add(this.grpComputation);
            this.grpModules.Controls.Add(this.chkWindDrag);
            this.grpModules.Controls.Add(this.chkMerge2DSand);
            this.grpModules.Controls.Add(this.chkUsePwash);
            this.grpModules.Controls.Add(this.chkShellfish);
            this.grpModules.Controls.Add(this.chkWaveInput);
            this.grpModules.Controls.Add(this.chkWQ);
            this.grpModules.Controls.Add(this.chkToxicContam);
            this.grpModules.Controls.Add(this.chkNonCohesive);
            this.grpModules.Controls.Add(this.chkCohesiveSed);
            this.grpModules.Controls.Add(this.chkDye);
            this.grpModules.Controls.Add(this.chkWaterTempr);
            this.grpModules.Controls.Add(this.chkDyePlumeTracer);
            this.grpModules.Location = new System.Drawing.Point(12, 12);
            this.grpModules.Name = "grpModules";
            this.grpModules.Size = new System.Drawing.Size(511, 343);
            this.grpModules.TabIndex = 5;
            this.grpModules.TabStop = false;
            this.grpModules.Text = "Modules";
            // 
            // chkFlume
            // 
            this.chkFlume.AutoSize = true;
            this.chkFlume.Location = new System.Drawing.Point(12, 135);
            this.chkFlume.Name = "chkFlume";
            this.chkFlume.Size = new System.Drawing.Size(124, 17);
            this.chkFlume.TabIndex = 5;
            this.chkFlume.Text = "Flume Sediments";
            this.chkFlume.UseVisualStyleBackColor = true;
            this.chkFlume.CheckedChanged += new System.EventHandler(this.chkFlume_CheckedChanged);
            // 
            // grpEFDCVersion
            // 
            this.grpEFDCVersion.Controls.Add(this.lblVersionNote);
            this.grpEFDCVersion.Controls.Add(this.radioEFDC_GVC);
            this.grpEFDCVersion.Controls.Add(this.radioEFDC_EVRALIX);
            this.grpEFDCVersion.Location = new System.Drawing.Point(245, 19);
            this.grpEFDCVersion.Name = "grpEFDCVersion";
            this.grpEFDCVersion.Size = new System.Drawing.Size(255, 116);
            this.grpEFDCVersion.TabIndex = 12;
            this.grpEFDCVersion.TabStop = false;
            this.grpEFDCVersion.Text = "EFDC Version";
            // 
            // lblVersionNote
            // 
            this.lblVersionNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionNote.Location = new System.Drawing.Point(11, 63);
            this.lblVersionNote.Name = "lblVersionNote";
            this.lblVersionNote.Size = new System.Drawing.Size(238, 46);
            this.lblVersionNote.TabIndex = 14;
            this.lblVersionNote.Text = "Select the EFDC version used to run the model.";
            this.lblVersionNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioEFDC_GVC
            // 
            this.radioEFDC_GVC.AutoSize = true;
            this.radioEFDC_GVC.Location = new System.Drawing.Point(11, 42);
            this.radioEFDC_GVC.Name = "radioEFDC_GVC";
            this.radioEFDC_GVC.Size = new System.Drawing.Size(125, 17);
            this.radioEFDC_GVC.TabIndex = 13;
            this.radioEFDC_GVC.TabStop = true;
            this.radioEFDC_GVC.Text = "GVC-EFDC";
            this.radioEFDC_GVC.UseVisualStyleBackColor = true;
            this.radioEFDC_GVC.CheckedChanged += new System.EventHandler(this.radioEFDC_GVC_CheckedChanged);
            this.radioEFDC_GVC.Click += new System.EventHandler(this.radioEFDC_GVC_Click);
            // 
            // radioEFDC_EVRALIX
            // 
            this.radioEFDC_EVRALIX.AutoSize = true;
            this.radioEFDC_EVRALIX.Location = new System.Drawing.Point(11, 19);
            this.radioEFDC_EVRALIX.Name = "radioEFDC_EVRALIX";
            this.radioEFDC_EVRALIX.Size = new System.Drawing.Size(113, 17);
            this.radioEFDC_EVRALIX.TabIndex = 12;
            this.radioEFDC_EVRALIX.TabStop = true;
            this.radioEFDC_EVRALIX.Text = "EFDC_EvraLix";
            this.radioEFDC_EVRALIX.UseVisualStyleBackColor = true;
            this.radioEFDC_EVRALIX.Click += new System.EventHandler(this.radioEFDC_EVRALIX_Click);
            // 
            // grpComputation
            // 
            this.grpComputation.Controls.Add(this.btnEditEFDC);
            this.grpComputation.Controls.Add(this.grpAdvection);
            this.grpComputation.Location = new System.Drawing.Point(245, 141);
            this.grpComputation.Name = "grpComputation";
            this.grpComputation.Size = new System.Drawing.Size(255, 154);
            this.grpComputation.TabIndex = 19;
            this.grpComputation.TabStop = false;
            this.grpComputation.Text = "Computational Options";
            // 
            // btnEditEFDC
            // 
            this.btnEditEFDC.Location = new System.Drawing.Point(168, 125);
            this.btnEditEFDC.Name = "btnEditEFDC";
            this.btnEditEFDC.Size = new System.Drawing.Size(75, 23);
            this.btnEditEFDC.TabIndex = 17;
            this.btnEditEFDC.Text = "Edit...";
            this.btnEditEFDC.UseVisualStyleBackColor = true;
            this.btnEditEFDC.Click += new System.EventHandler(this.btnEditEFDC_Click);
            // 
            // grpAdvection
            // 
            this.grpAdvection.Controls.Add(this.cmbFCT);
            this.grpAdvection.Controls.Add(this.cmbAdvectSchm);
            this.grpAdvection.Controls.Add(this.cmbCoords2DTS);
            this.grpAdvection.Location = new System.Drawing.Point(6, 19);
            this.grpAdvection.Name = "grpAdvection";
            this.grpAdvection.Size = new System.Drawing.Size(243, 100);
            this.grpAdvection.TabIndex = 16;
            this.grpAdvection.TabStop = false;
            this.grpAdvection.Text = "Advection";
            // 
            // cmbFCT
            // 
            this.cmbFCT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFCT.FormattingEnabled = true;
            this.cmbFCT.Items.AddRange(new object[] {
            "FCT Off",
            "FCT On"});
            this.cmbFCT.Location = new System.Drawing.Point(6, 73);
            this.cmbFCT.Name = "cmbFCT";
            this.cmbFCT.Size = new System.Drawing.Size(231, 21);
            this.cmbFCT.TabIndex = 16;
            // 
            // cmbAdvectSchm
            // 
            this.cmbAdvectSchm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAdvectSchm.FormattingEnabled = true;
            this.cmbAdvectSchm.Items.AddRange(new object[] {
            "Advection Scheme 0",
            "Advection Scheme 1",
            "Advection Scheme 2"});
            this.cmbAdvectSchm.Location = new System.Drawing.Point(6, 46);
            this.cmbAdvectSchm.Name = "cmbAdvectSchm";
            this.cmbAdvectSchm.Size = new System.Drawing.Size(231, 21);
            this.cmbAdvectSchm.TabIndex = 15;
            this.cmbAdvectSchm.SelectedIndexChanged += new System.EventHandler(this.cmbAdvectSchm_SelectedIndexChanged);
            // 
            // cmbCoords2DTS
            // 
            this.cmbCoords2DTS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCoords2DTS.FormattingEnabled = true;
            this.cmbCoords2DTS.Items.AddRange(new object[] {
            "Time Stepping 0",
            "Time Stepping 1",
            "Time Stepping 2"});
            this.cmbCoords2DTS.Location = new System.Drawing.Point(6, 19);
            this.cmbCoords2DTS.Name = "cmbCoords2DTS";
            this.cmbCoords2DTS.Size = new System.Drawing.Size(231, 21);
            this.cmbCoords2DTS.TabIndex = 14;
            this.cmbCoords2DTS.SelectedIndexChanged += new System.EventHandler(this.cmbCoords2DTS_SelectedIndexChanged);
            // 
            // chkWindDrag
            // 
            this.chkWindDrag.AutoSize = true;
            this.chkWindDrag.Location = new System.Drawing.Point(12, 227);
            this.chkWindDrag.Name = "chkWindDrag";
            this.chkWindDrag.Size = new System.Drawing.Size(162, 17);
            this.chkWindDrag.TabIndex = 11;
            this.chkWindDrag.Text = "Lagrangian Particle Tracking";
            this.chkWindDrag.UseVisualStyleBackColor = true;
            this.chkWindDrag.CheckedChanged += new System.EventHandler(this.chkWindDrag_CheckedChanged);
            // 
            // chkMerge2DSand
            // 
            this.chkMerge2DSand.AutoSize = true;
            this.chkMerge2DSand.Location = new System.Drawing.Point(12, 251);
            this.chkMerge2DSand.Name = "chkMerge2DSand";
            this.chkMerge2DSand.Size = new System.Drawing.Size(98, 17);
            this.chkMerge2DSand.TabIndex = 9;
            this.chkMerge2DSand.Text = "Propeller Wash";
            this.chkMerge2DSand.UseVisualStyleBackColor = true;
            this.chkMerge2DSand.CheckedChanged += new System.EventHandler(this.chkOption_CheckedChanged);
            // 
            // chkUsePwash
            // 
            this.chkUsePwash.AutoSize = true;
            this.chkUsePwash.Location = new System.Drawing.Point(12, 274);
            this.chkUsePwash.Name = "chkUsePwash";
            this.chkUsePwash.Size = new System.Drawing.Size(162, 17);
            this.chkUsePwash.TabIndex = 9;
            this.chkUsePwash.Text = "MHK Devices";
            this.chkUsePwash.UseVisualStyleBackColor = true;
            this.chkUsePwash.CheckedChanged += new System.EventHandler(this.chkOption_CheckedChanged);
            // 
            // chkShellfish
            // 
            this.chkShellfish.AutoSize = true;
            this.chkShellfish.Enabled = false;
            this.chkShellfish.Location = new System.Drawing.Point(12, 297);
            this.chkShellfish.Name = "chkShellfish";
            this.chkShellfish.Size = new System.Drawing.Size(149, 17);
            this.chkShellfish.TabIndex = 9;
            this.chkShellfish.Text = "Shellfish";
            this.chkShellfish.UseVisualStyleBackColor = true;
            this.chkShellfish.Visible = false;
            this.chkShellfish.CheckedChanged += new System.EventHandler(this.chkOption_CheckedChanged);
            // 
            // chkWaveInput
            // 
            this.chkWaveInput.AutoSize = true;
            this.chkWaveInput.Location = new System.Drawing.Point(12, 205);
            this.chkWaveInput.Name = "chkWaveInput";
            this.chkWaveInput.Size = new System.Drawing.Size(60, 17);
            this.chkWaveInput.TabIndex = 10;
            this.chkWaveInput.Text = "Waves";
            this.chkWaveInput.UseVisualStyleBackColor = true;
            this.chkWaveInput.CheckedChanged += new System.EventHandler(this.chkWaveInput_CheckedChanged);
            // 
            // chkWQ
            // 
            this.chkWQ.AutoSize = true;
            this.chkWQ.Enabled = false;
            this.chkWQ.Location = new System.Drawing.Point(12, 182);
            this.chkWQ.Name = "chkWQ";
            this.chkWQ.Size = new System.Drawing.Size(90, 17);
            this.chkWQ.TabIndex = 7;
            this.chkWQ.Text = "Water Quality";
            this.chkWQ.UseVisualStyleBackColor = true;
            this.chkWQ.CheckedChanged += new System.EventHandler(this.chkWQ_CheckedChanged);
            // 
            // chkToxicContam
            // 
            this.chkToxicContam.AutoSize = true;
            this.chkToxicContam.Enabled = false;
            this.chkToxicContam.Location = new System.Drawing.Point(12, 158);
            this.chkToxicContam.Name = "chkToxicContam";
            this.chkToxicContam.Size = new System.Drawing.Size(57, 17);
            this.chkToxicContam.TabIndex = 6;
            this.chkToxicContam.Text = "Toxics";
            this.chkToxicContam.UseVisualStyleBackColor = true;
            this.chkToxicContam.CheckedChanged += new System.EventHandler(this.chkToxicContam_CheckedChanged);
            // 
            // chkNonCohesive
            // 
            this.chkNonCohesive.AutoSize = true;
            this.chkNonCohesive.Location = new System.Drawing.Point(12, 111);
            this.chkNonCohesive.Name = "chkNonCohesive";
            this.chkNonCohesive.Size = new System.Drawing.Size(189, 17);
            this.chkNonCohesive.TabIndex = 4;
            this.chkNonCohesive.Text = "Non-Cohesive Sediments";
            this.chkNonCohesive.UseVisualStyleBackColor = true;
            this.chkNonCohesive.CheckedChanged += new System.EventHandler(this.chkNonCohesive_CheckedChanged);
            // 
            // chkCohesiveSed
            // 
            this.chkCohesiveSed.AutoSize = true;
            this.chkCohesiveSed.Location = new System.Drawing.Point(12, 89);
            this.chkCohesiveSed.Name = "chkCohesiveSed";
            this.chkCohesiveSed.Size = new System.Drawing.Size(166, 17);
            this.chkCohesiveSed.TabIndex = 3;
            this.chkCohesiveSed.Text = "Cohesive Sediments";
            this.chkCohesiveSed.UseVisualStyleBackColor = true;
            this.chkCohesiveSed.CheckedChanged += new System.EventHandler(this.chkCohesiveSed_CheckedChanged);
            // 
            // chkDye
            // 
            this.chkDye.AutoSize = true;
            this.chkDye.Location = new System.Drawing.Point(12, 65);
            this.chkDye.Name = "chkDye";
            this.chkDye.Size = new System.Drawing.Size(45, 17);
            this.chkDye.TabIndex = 2;
            this.chkDye.Text = "Dye";
            this.chkDye.UseVisualStyleBackColor = true;
            this.chkDye.CheckedChanged += new System.EventHandler(this.chkDye_CheckedChanged);
            // 
            // chkWaterTempr
            // 
            this.chkWaterTempr.AutoSize = true;
            this.chkWaterTempr.Location = new System.Drawing.Point(12, 42);
            this.chkWaterTempr.Name = "chkWaterTempr";
            this.chkWaterTempr.Size = new System.Drawing.Size(86, 17);
            this.chkWaterTempr.TabIndex = 1;
            this.chkWaterTempr.Text = "Temperature";
            this.chkWaterTempr.UseVisualStyleBackColor = true;
            this.chkWaterTempr.CheckedChanged += new System.EventHandler(this.chkWaterTempr_CheckedChanged);
            // 
            // chkDyePlumeTracer
            // 
            this.chkDyePlumeTracer.AutoSize = true;
            this.chkDyePlumeTracer.Location = new System.Drawing.Point(12, 19);
            this.chkDyePlumeTracer.Name = "chkDyePlumeTracer";
            this.chkDyePlumeTracer.Size = new System.Drawing.Size(59, 17);
            this.chkDyePlumeTracer.TabIndex = 0;
            this.chkDyePlumeTracer.Text = "Salinity";
            this.chkDyePlumeTracer.UseVisualStyleBackColor = true;
            this.chkDyePlumeTracer.CheckedChanged += new System.EventHandler(this.chkDyePlumeTracer_CheckedChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.progressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 401);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 10, 0);
            this.statusStrip.Size = new System.Drawing.Size(535, 22);
            this.statusStrip.TabIndex = 20;
            this.statusStrip.Text = "Status";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(387, 17);
            this.lblStatus.Spring = true;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(135, 16);
            // 
            // frmModules
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(535, 423);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpModules);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModules";
            this.Tag = "Modules";
            this.Text = "Modules";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmModules_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmModules_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmModules_HelpRequested);
            this.grpModules.ResumeLayout(false);
            this.grpModules.PerformLayout();
            this.grpEFDCVersion.ResumeLayout(false);
            this.grpEFDCVersion.PerformLayout();
            this.grpComputation.ResumeLayout(false);
            this.grpAdvection.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Stays null unless the designer adds components; Dispose checks for null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpModules;
        private System.Windows.Forms.CheckBox chkWindDrag;
        private System.Windows.Forms.CheckBox chkWaveInput;
        private System.Windows.Forms.CheckBox chkWQ;
        private System.Windows.Forms.CheckBox chkToxicContam;
        private System.Windows.Forms.CheckBox chkNonCohesive;
        private System.Windows.Forms.CheckBox chkCohesiveSed;
        private System.Windows.Forms.CheckBox chkShellfish;
        private System.Windows.Forms.CheckBox chkDye;
        private System.Windows.Forms.CheckBox chkWaterTempr;
        /// <summary>
        /// chkDyePlumeTracer carries IsSalinityOn, and chkWindDrag above carries IsLPTOn.
        /// </summary>
        private System.Windows.Forms.CheckBox chkDyePlumeTracer;
        private System.Windows.Forms.GroupBox grpAdvection;
        private System.Windows.Forms.GroupBox grpComputation;
        private System.Windows.Forms.Button btnEditEFDC;
        private System.Windows.Forms.ComboBox cmbFCT;
        private System.Windows.Forms.ComboBox cmbAdvectSchm;
        private System.Windows.Forms.ComboBox cmbCoords2DTS;
        private System.Windows.Forms.GroupBox grpEFDCVersion;
        private System.Windows.Forms.RadioButton radioEFDC_GVC;
        private System.Windows.Forms.RadioButton radioEFDC_EVRALIX;
        private System.Windows.Forms.CheckBox chkFlume;
        private System.Windows.Forms.Label lblVersionNote;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        /// <summary>
        /// chkUsePwash maps to IsMHKOn and chkMerge2DSand to IsPropWashOn in both SetControls and
        /// GetControls.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUsePwash;
        private System.Windows.Forms.CheckBox chkMerge2DSand;
    }
}
