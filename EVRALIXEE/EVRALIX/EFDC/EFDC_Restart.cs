/*
 * Builds a warm-start input set for the model. It reads the state at a chosen time from stored
 * results into the model's initial-condition slots, saves the model as ASCII input, and then puts
 * the model back as it was. Generate runs the steps in order: BackupIC copies every enabled
 * module's current ICs into this class's fields, then SetWarmStartIC overwrites them with result
 * values. Option flags are then set to fixed values, SaveASCII writes the files, and RestoreIC
 * hands the copies back. The fields are the only link between BackupIC and RestoreIC, so a restore
 * needs a backup taken earlier on the same model with the same modules enabled.
 */
using System;
using System.Collections.Generic;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EFDC
{
    public class EFDC_Restart
    {
        #region Fields (33) 

        /// <summary>
        /// Holds model.RunTitle from before Generate may replace it, so the original title can be
        /// put back at the end.
        /// </summary>
        private string     m_restartPath;
        /// <summary>
        /// FolderSettings.ModelFolder as captured at the start of Generate; it is assigned back
        /// just before Generate returns.
        /// </summary>
        private string     m_topPath;
        /// <summary>
        /// Original TBEGIN and Length, kept because Generate sets the timing to the warm-start
        /// window while saving.
        /// </summary>
        private double     m_tmTBEGIN = 0.0;
        private double     m_tmLength = 0.0;

        /// <summary>
        /// Per-cell water depth and bottom elevation copied by BackupIC and written back cell by
        /// cell by RestoreIC.
        /// </summary>
        private float[]    m_WD      = null;
        private float[]    m_BL      = null;
        /// <summary>
        /// Snapshot fields filled with deep clones by BackupIC and reassigned by RestoreIC; a field
        /// whose module is off keeps whatever it held before.
        /// </summary>
        private float[][][] m_SALToldValue = null;
        private float[]    m_TBEDold = null;
        private float[]    m_TBEDDold = null;
        private float[][][] m_TEMoldValue = null;
        private float[][][] m_SFLoldValue = null;
        private float[][][] m_DYEoldValue = null;
        private float[][][] m_TOXoldValue = null;
        private float[][][] m_TOXValue = null;
        private float[][][] m_SEDoldValue = null;
        private float[][][] m_SEDValue = null;
        private float[][][] m_WQoldValue = null;
        private float[][][] m_WQSDValue = null;

        private float[][]   m_ZZEoldValue = null;
        private int[]       m_KBIoldValue = null;
        private float[][]   m_SDMoldValue = null;
        private float[][]   m_SDDoldValue = null;
        private float[][]   m_SEDVoldValue = null;
        private float[][][] m_SEDToldValue = null;

        private float[][]   m_DOCWoldValue = null;
        private float[][]   m_POCWoldValue = null;
        private float[][]   m_DOCBoldValue = null;
        private float[][]   m_POCBoldValue = null;
        private float[][][] m_FPOCWoldValue = null;
        private float[][][] m_FPOCBoldValue = null;
        private float[][][] m_FOCBoldValue = null;

        /// <summary>
        /// Five slots: [0] is IRPEM cast to float, and [1] to [4] are shoot, root, epiphyte and
        /// detritus, in the order BackupIC writes and RestoreIC reads them.
        /// </summary>
        private float[][]   m_RPEMoldvalue = null;

        /// <summary>
        /// Deep copy of the drifter list, restored by reference when LPT is on.
        /// </summary>
        private List<DrifterPosition> m_LDToldValue = null;
        #endregion Fields 

        public EFDC_Restart()
        {
            // Allocated here because BackupIC writes into indices 0 to 4 without creating the
            // outer array.
            m_RPEMoldvalue = new float[5][];
        }

        #region Methods (5) 

        /// <summary>
        /// Returns false with nothing changed when timeStart is not after TBEGIN; otherwise returns
        /// SetWarmStartIC's result. The save, the restore and the flag reset run whichever way that
        /// result goes.
        /// </summary>
        public bool Generate(WarmStartOptions options, IODiagnostic diag)
        {
            bool ok = false;
            Model model = options.Model;
            double timeStart = options.TimeStart;
            double timeDuration = options.TimeDuration;
            string modelTitle = options.ModelTitle;
            string modelFolder = options.ModelFolder;
            bool update = options.IsUpdateRestart;
            if (timeStart <= model.Timing.TBEGIN)
                return false;

            int numSteps = 0;

            // Captured before anything changes so the end of the method can undo the title, timing
            // and folder.
            m_topPath = FolderSettings.ModelFolder;
            m_restartPath = model.RunTitle;
            m_tmTBEGIN = model.Timing.TBEGIN;
            m_tmLength = model.Timing.Length;

            // An empty or null title keeps the current run title for the saved files.
            if (!string.IsNullOrEmpty(modelTitle))
                model.RunTitle = modelTitle;

            int modelFactor = 0;
            // BackupIC adds one to modelFactor per enabled module it copies. With salinity and
            // temperature on, modelFactor is 2, numSteps is 5 and mainFactor is 100 / 4 = 25.
            BackupIC(model, timeStart, update, ref modelFactor, diag);
            numSteps = modelFactor + 3;

            float mainFactor = 100.0f / (modelFactor + 2);
            // From here on modelFactor is the running progress position, passed by ref and
            // advanced by SetWarmStartIC, the save and RestoreIC.
            modelFactor = 1;
            diag.Reset(numSteps);
            ok = SetWarmStartIC(model, timeStart, update, ref modelFactor, mainFactor, diag);

            // Set only after SetWarmStartIC, which rejects any time not past TBEGIN and would fail
            // if TBEGIN already equalled timeStart.
            model.Timing.TBEGIN = timeStart;
            model.Timing.Length = timeDuration;

            // Save-and-override stack: each flag's old value is pushed in order, and the restore
            // block below pops in exactly the same condition order. Ints needed are at most 9 + 2
            // × NTOX, and that count must fit in 100, so NTOX can be at most 45.
            System.Int32[] tmpIntValue = new System.Int32[100];
            System.Single[] tmpFTValue = new System.Single[100];
            System.Int32 i1 = 0;
            System.Int32 i2 = 0;


            // ISRESTI is forced to 0 for the saved files, and the other flags below are forced to
            // fixed values the same way.
            tmpIntValue[i1++] = model.Restart.ISRESTI;      model.Restart.ISRESTI = 0;
            if (model.IsSalinityOn) { tmpIntValue[i1++] = model.ISTOPT[1]; model.ISTOPT[1] = 1; }
            // TEMO is a double but is kept in a float slot, so the value put back is the
            // float-rounded one.
            if (model.IsTemperatureOn) { tmpFTValue[i2++] = (float)model.TEMO; model.TEMO = -1.0; }
            if (model.IsDyeOn) { tmpIntValue[i1++] = model.ISTOPT[3]; model.ISTOPT[3] = 1; }
            if (model.IsShellfishOn) { tmpIntValue[i1++] = model.ISTOPT[4]; model.ISTOPT[4] = 1; }
            // Two ints per toxic class, ICFLAG then ITXBDUT.
            if (model.IsToxicsOn) {
                for (int i = 0; i < model.NTOX; i++) {
                    tmpIntValue[i1++] = model.ToxicModule.Classes[i].ICFLAG;
                    tmpIntValue[i1++] = model.ToxicModule.Classes[i].ITXBDUT;
                    model.ToxicModule.Classes[i].ICFLAG = 3;
                    model.ToxicModule.Classes[i].ITXBDUT = 1;
                }
            }
            if (model.IsSedimentOn) {
                tmpIntValue[i1++] = model.SedORG.ISEDINT;
                tmpIntValue[i1++] = model.SedORG.ISEDBINT;
                model.SedORG.ISEDINT = 3;
                model.SedORG.ISEDBINT = 1;
                // IALSTUP is pushed only when not IsSedZLJ; the restore uses the same test, so
                // that flag must not change in between.
                if (!model.SedimentModule.IsSedZLJ) { tmpIntValue[i1++] = model.SedORG.IALSTUP; model.SedORG.IALSTUP = 0; }
            }
            if (model.IsWaterQualityOn) {
                tmpIntValue[i1++] = model.WQModule.IWQICI; model.WQModule.IWQICI = 2;
                if (model.WQModule.ISRPEM > 0) { tmpIntValue[i1++] = model.WQModule.RPEM.INITRPEM; model.WQModule.RPEM.INITRPEM = 2; }
            }

            // Writes the model while it holds the warm-start ICs, timing and flags.
            model.SaveASCII(modelFolder, diag, null, null, Constants.InputFormat.EEMS10);
            diag.MoveForward(modelFactor++);

            // Runs after the save so the written files keep the warm-start values while the
            // in-memory model returns to its prior ICs.
            RestoreIC(model, timeStart, update, ref modelFactor, mainFactor, diag);

            diag.Done();

            // Undoes the title and timing changed above.
            model.RunTitle = m_restartPath;
            model.Timing.TBEGIN = m_tmTBEGIN;
            model.Timing.Length = m_tmLength;

            // Indexes restart at zero so the values pop in the order they were pushed.
            i1 = 0;
            i2 = 0;
            model.Restart.ISRESTI = tmpIntValue[i1++];
            if (model.IsSalinityOn) model.ISTOPT[1] = tmpIntValue[i1++];
            if (model.IsTemperatureOn) model.TEMO = tmpFTValue[i2++];
            if (model.IsDyeOn) model.ISTOPT[3] = tmpIntValue[i1++];
            if (model.IsShellfishOn) model.ISTOPT[4] = tmpIntValue[i1++];
            if (model.IsToxicsOn) {
                for (int i = 0; i < model.NTOX; i++) {
                    model.ToxicModule.Classes[i].ICFLAG = tmpIntValue[i1++];
                    model.ToxicModule.Classes[i].ITXBDUT = tmpIntValue[i1++];
                }
            }
            if (model.IsSedimentOn) {
                model.SedORG.ISEDINT = tmpIntValue[i1++];
                model.SedORG.ISEDBINT = tmpIntValue[i1++];
                if (!model.SedimentModule.IsSedZLJ) model.SedORG.IALSTUP = tmpIntValue[i1++];
            }
            if (model.IsWaterQualityOn) {
                model.WQModule.IWQICI = tmpIntValue[i1++];
                if (model.WQModule.ISRPEM > 0) model.WQModule.RPEM.INITRPEM = tmpIntValue[i1++];
            }

            // Puts FolderSettings.ModelFolder back to the value captured at the start.
            FolderSettings.ModelFolder = m_topPath;

            return ok;
        }

        /// <summary>
        /// Stops at the first missing data set and returns false. Values already written into the
        /// model stay there, which is why Generate always runs RestoreIC afterwards. tsTarget comes
        /// from TimeIndex with -1 and is passed, together with the time, to every reader below.
        /// </summary>
        public bool SetWarmStartIC(Model model, double timeValue, bool getRS, ref int step, float factor, IODiagnostic diag)
        {
            if (timeValue <= model.Timing.TBEGIN) return false;

            System.String[] tmpName = new System.String[2];
            int nCell = model.Grid.LC, nCellK = model.Grid.KC;

            float[][][] data = null;
            float[] waterDepth, bottomElev;
            float[] sumWLBL = null;

            int tsTarget = model.Results.TimeIndex(timeValue, -1);

            tmpName[0] = $"Processing [{model.RunTitle}] hydro ...";
            diag.Text = tmpName[0];

            //*** Water depth
            waterDepth = model.Results.GetWaterDepth(timeValue, tsTarget);
            if (waterDepth == null) return false;

            bottomElev = model.Results.GetBottomElevation(timeValue, tsTarget);
            if (bottomElev == null) return false;
            // Depth is rebuilt as (bottom + depth) − bottom, then clamped: NaN or anything under
            // HOFF becomes HOFF. For example, bottom 2.0, depth 0.01 and HOFF 0.05 give a depth of
            // 0.05.
            sumWLBL = new float[nCell];
            for (int i = 0; i < nCell; i++) {
                Cell c = model.Grid.Cells[i];
                sumWLBL[i] = bottomElev[i] + waterDepth[i];

                c.BELV = bottomElev[i];
                c.Depth = sumWLBL[i] - c.BELV;
                if (float.IsNaN(c.Depth) || c.Depth < model.HOFF)
                    c.Depth = model.HOFF;
            }

            if (model.IsSalinityOn) {
                tmpName[0] = $"Processing [{model.RunTitle}] Salinity ...";
                diag.Text = tmpName[0];
                // Each enabled module advances progress by one step; step is shared with the
                // caller by ref.
                diag.MoveForward(step++);

                data = (model.GetParameter(Parameters.Salinity) as Salinity).GetValues(timeValue, tsTarget);
                if (data == null) return false;
                model.SaltModule.IC = data;
            }

            if (model.IsTemperatureOn) {
                tmpName[0] = $"Processing [{model.RunTitle}] Temperature ...";
                diag.Text = tmpName[0];
                diag.MoveForward(step++);

                data = (model.GetParameter(Parameters.Temperature) as Temperature).GetValues(timeValue, tsTarget);
                if (data == null) return false;
                model.TempModule.IC = data;

                //*** Bed Temp
                if (model.AtmModule != null && model.AtmModule.TEMBO > 0) {
                    data = (model.GetParameter(Parameters.BedHeat) as BedTemperature).GetValues(timeValue, tsTarget);
                    if (data == null) return false;
                    for (int i = 0; i < nCell; i++) model.AtmModule.TBed[0][i] = data[0][i][0];

                    data = (model.GetParameter(Parameters.Thermal_Thick) as ThermalThickness).GetValues(timeValue, tsTarget);
                    if (data == null) return false;
                    for (int i = 0; i < nCell; i++) model.AtmModule.TBedThk[i] = data[0][i][0];
                }
            }

            if (model.IsShellfishOn) {
                tmpName[0] = $"Processing [{model.RunTitle}: Shellfish] ...";
                diag.Text = tmpName[0];
                diag.MoveForward(step++);

                // Shellfish reads the water column straight from Results by time index rather than
                // through a parameter object.
                data = model.Results.ReadWaterColumn(Parameters.SFL, tsTarget);
                if (data == null) return false;
                model.SFLModule.IC = data;
            }

            if (model.IsDyeOn) {
                tmpName[0] = $"Processing [{model.RunTitle}: Dye] ...";
                diag.Text = tmpName[0];
                diag.MoveForward(step++);

                data = (model.GetParameter(Parameters.Dye) as Dye).GetValues(timeValue, tsTarget);
                if (data == null) return false;
                model.DyeModule.IC = data;
            }

            if (model.IsToxicsOn) {
                tmpName[0] = $"Processing [{model.RunTitle}: Toxics] ...";
                diag.Text = tmpName[0];
                diag.MoveForward(step++);
                data = (model.GetParameter(Parameters.Toxics) as ToxicWC).GetValues(timeValue, tsTarget);
                if (data == null) return false;
                model.ToxicModule.IC = data;


                // ToxOpt is -1 for the bed read and reset to 0 after it.
                ToxicBed urr = model.GetParameter(Parameters.Bed_Toxics) as ToxicBed;
                urr.ToxOpt = -1;
                data = urr.GetValues(timeValue, tsTarget);
                if (data == null) return false;
                model.ToxicModule.BedToxicIC = data;
                urr.ToxOpt = 0;
            }

            if (model.IsSedimentOn) {
                tmpName[0] = $"Processing [{model.RunTitle}: Sediment] ...";
                diag.Text = tmpName[0];
                diag.MoveForward(step++);


                SedimentBed sed = model.SedimentBed;
                SedimentModule module = model.SedimentModule;
                // Thickness, wet density and porosity keep only the first element of the returned
                // array; fraction and mass keep the whole array.
                data = (model.GetParameter(Parameters.TSS) as SuspendedSediment).GetValues(timeValue, tsTarget);
                if (data == null) return false;
                model.SedimentModule.IC = data;

                data = (model.GetParameter(Parameters.Bed_Thick) as BedSedimentThickness).GetValues(timeValue, tsTarget);
                if (data == null) return false;
                module.ThicknessIC = data[0];

                data = (model.GetParameter(Parameters.Bed_WetDensity) as BedSedimentDensity).GetValues(timeValue, tsTarget);
                if (data == null) return false;
                module.WetDensityIC = data[0];


                data = (model.GetParameter(Parameters.Bed_Porosity) as BedSedimentPorosity).GetValues(timeValue, tsTarget);
                if (data == null) return false;
                module.PorosityIC = data[0];

                data = (model.GetParameter(Parameters.Bed_Frac) as BedSedimentFraction).GetValues(timeValue, tsTarget);
                if (data == null) return false;
                module.FractionIC = data;

                data = (model.GetParameter(Parameters.Bed_Mass) as BedSedimentMass).GetValues(timeValue, tsTarget);
                if (data == null) return false;
                module.MassIC = data;
            }

            if (model.IsWaterQualityOn) {
                tmpName[0] = $"Processing [{model.RunTitle}: WaterQuality] ...";
                diag.Text = tmpName[0];
                diag.MoveForward(step++);


                data = (model.GetParameter(Parameters.WaterQuality) as Parameter.WaterQuality).GetValues(timeValue, tsTarget);
                if (data == null) return false;
                // GenerateClassIC copies values into the arrays IC currently references, and the
                // next line then points IC at data itself. The backup made by BackupIC is a clone,
                // so neither step touches it.
                GenerateClassIC(model, ref model.WQModule.IC, data, data.Length);
                model.WQModule.IC = data;

                // Diagenesis and RPEM are updated through Results and do not advance the progress
                // step.
                if (model.IsDiagenesisOn) {
                    tmpName[0] = $"Processing [{model.RunTitle}: Diagenesis] ...";
                    diag.Text = tmpName[0];

                    model.Results.UpdateDiagenesisIC(timeValue, tsTarget);
                }

                if (model.WQModule.ISRPEM == 1) {
                    tmpName[0] = $"Processing [{model.RunTitle}: RPEM] ...";
                    diag.Text = tmpName[0];

                    model.Results.UpdateRPEMIC(timeValue, tsTarget);
                }
            }

            if (model.IsLPTOn) {
                tmpName[0] = $"Processing [{model.RunTitle}: LPT LLA] ...";
                diag.Text = tmpName[0];
                diag.MoveForward(step++);

                ParticlePosition item = model.GetParameter(Parameters.LPT_LLA) as ParticlePosition;
                // The drifters come from the first list returned, and SetICDrifters applies them
                // to the model's drifter collection.
                List<DrifterPosition>[] data2 = item.GetData(timeValue, 0, 0f);
                if (data2 == null) return false;

                item.SetICDrifters(data2[0], model.LPTModule.Drifters);
            }


            // The console message is printed only when getRS is true.
            if (getRS) Console.WriteLine($"Generated the Restart IC at time step {tsTarget}.");

            return true;
        }

        /// <summary>
        /// Copies every class s below clsCnt, cell by cell over LC and layer by layer over KC.
        /// Classes at or beyond IC.Length are skipped: with clsCnt 22 and IC.Length 21, class 21 is
        /// ignored. Each IC[s] and data[s] needs at least LC cells of KC layers.
        /// </summary>
        public void GenerateClassIC(Model model, ref float[][][] IC, float[][][] data, int clsCnt)
        {
            int nCell = model.Grid.LC;
            int nCellK = model.Grid.KC;
            for (int s = 0; s < clsCnt; s++) {
                if (s >= IC.Length) continue;
                for (int i = 0; i < nCell; i++)
                    for (int k = 0; k < nCellK; k++)
                        IC[s][i][k] = data[s][i][k];
            }
        }


        /// <summary>
        /// Always returns true. Deep clones are used so that the later reassignment and in-place
        /// copying in SetWarmStartIC leave the snapshot intact. step grows by one for each of up to
        /// seven modules: salinity, temperature, shellfish, dye, toxics, sediment and water
        /// quality. LPT is not counted.
        /// </summary>
        public bool BackupIC(Model model, double timeValue, bool getRS, ref int step, IODiagnostic diag)
        {
            System.String[] tmpName = new System.String[2];

            tmpName[0] = $"Bakup [{model.RunTitle}] hydro ...";
            diag.Text = tmpName[0];

            int nCell = model.Grid.LC, nCellK = model.Grid.KC;

            // Arrays are sized to LC, so RestoreIC needs the grid to keep the same cell count.
            m_WD = new float[nCell];
            m_BL = new float[nCell];
            for (int i = 0; i < nCell; i++) {
                Cell c = model.Grid.Cells[i];
                m_BL[i] = c.BELV;
                m_WD[i] = c.Depth;
            }


            if (model.IsSalinityOn) {
                m_SALToldValue = model.SaltModule.IC.DeepClone();
                step++;
            }

            if (model.IsTemperatureOn) {
                m_TEMoldValue = model.TempModule.IC.DeepClone();
                step++;

                //*** Bed Temp
                if (model.AtmModule != null && model.AtmModule.TEMBO > 0) {
                    // Only layer 0 of TBed is copied, matching the single layer SetWarmStartIC
                    // writes.
                    m_TBEDold = model.AtmModule.TBed[0].DeepClone();
                    m_TBEDDold = model.AtmModule.TBedThk.DeepClone();
                }
            }

            if (model.IsShellfishOn) {
                m_SFLoldValue = model.SFLModule.IC.DeepClone();
                step++;
            }

            if (model.IsDyeOn) {
                m_DYEoldValue = model.DyeModule.IC.DeepClone();
                step++;
            }

            if (model.IsToxicsOn) {
                m_TOXoldValue = model.ToxicModule.IC.DeepClone();
                m_TOXValue = model.ToxicModule.BedToxicIC.DeepClone();

                // The carbon arrays are copied so they are restored along with the toxic ICs.
                m_DOCWoldValue = model.ToxicModule.DOCW.DeepClone();
                m_POCWoldValue = model.ToxicModule.POCW.DeepClone();
                m_DOCBoldValue = model.ToxicModule.DOCB.DeepClone();
                m_POCBoldValue = model.ToxicModule.POCB.DeepClone();
                m_FPOCWoldValue = model.ToxicModule.FPOCW.DeepClone();
                m_FPOCBoldValue = model.ToxicModule.FPOCB.DeepClone();
                m_FOCBoldValue = model.ToxicModule.FOCB.DeepClone();
                step++;
            }

            if (model.IsSedimentOn) {
                SedimentModule m = model.SedimentModule;
                m_SEDoldValue = model.SedimentModule.IC.DeepClone();

                // Void ratio and top layer are copied as well, even though SetWarmStartIC does not
                // write them, so all bed ICs return together.
                m_ZZEoldValue = m.ThicknessIC.DeepClone();
                m_SDMoldValue = m.WetDensityIC.DeepClone();
                m_SDDoldValue = m.VoidRatioIC.DeepClone();
                m_KBIoldValue = m.TopLayerIC.DeepClone();
                m_SEDVoldValue = m.PorosityIC.DeepClone();
                m_SEDToldValue = m.FractionIC.DeepClone();

                m_SEDValue = m.MassIC.DeepClone();
                step++;
            }

            if (model.IsWaterQualityOn) {
                m_WQoldValue = model.WQModule.IC.DeepClone();
                step++;

                if (model.IsDiagenesisOn)
                    m_WQSDValue = model.WQModule.SD.SD.DeepClone();

                if (model.WQModule.ISRPEM == 1) {
                    RPEMModule m = model.WQModule.RPEM;
                    // The int array is stored as float to fit the float[][] slot. RestoreIC
                    // truncates it back to int, which round-trips exactly for magnitudes up to
                    // 2^24.
                    m_RPEMoldvalue[0] = Array.ConvertAll(m.IRPEM, x => (float)x);
                    m_RPEMoldvalue[1] = m.RP_Shoot.DeepClone();
                    m_RPEMoldvalue[2] = m.RP_Root.DeepClone();
                    m_RPEMoldvalue[3] = m.RP_Epiphyte.DeepClone();
                    m_RPEMoldvalue[4] = m.RP_Detritus.DeepClone();
                }
            }

            if (model.IsLPTOn)
                m_LDToldValue = model.LPTModule.Drifters.DeepClone();


            return true;
        }

        /// <summary>
        /// Assigns the snapshot arrays back by reference, so the model then holds the clones made
        /// by BackupIC. It needs BackupIC to have run with the same modules enabled, or null or
        /// stale fields would be assigned. Hydro is the only step that moves progress here.
        /// </summary>
        public bool RestoreIC(Model model, double timeValue, bool getRS, ref int step, float factor, IODiagnostic diag)
        {
            System.String[] tmpName = new System.String[2];

            tmpName[0] = $"Restore [{model.RunTitle}] Hydro ...";
            diag.Text = tmpName[0];
            diag.MoveForward(step++);

            int nCell = model.Grid.LC, nCellK = model.Grid.KC;

            for (int i = 0; i < nCell; i++) {
                Cell c = model.Grid.Cells[i];
                c.BELV = m_BL[i];
                c.Depth = m_WD[i];
            }

            if (model.IsSalinityOn) model.SaltModule.IC = m_SALToldValue;
            if (model.IsTemperatureOn) {
                model.TempModule.IC = m_TEMoldValue;
                if (model.AtmModule != null && model.AtmModule.TEMBO > 0) {
                    model.AtmModule.TBed[0] = m_TBEDold;
                    model.AtmModule.TBedThk = m_TBEDDold;
                }
            }
            if (model.IsShellfishOn) model.SFLModule.IC = m_SFLoldValue;
            if (model.IsDyeOn) model.DyeModule.IC = m_DYEoldValue;
            if (model.IsToxicsOn) {
                model.ToxicModule.IC = m_TOXoldValue;
                model.ToxicModule.BedToxicIC = m_TOXValue;

                model.ToxicModule.DOCW = m_DOCWoldValue;
                model.ToxicModule.POCW = m_POCWoldValue;
                model.ToxicModule.DOCB = m_DOCBoldValue;
                model.ToxicModule.POCB = m_POCBoldValue;
                model.ToxicModule.FPOCW = m_FPOCWoldValue;
                model.ToxicModule.FPOCB = m_FPOCBoldValue;
                model.ToxicModule.FOCB = m_FOCBoldValue;
            }

            if (model.IsSedimentOn) {
                SedimentModule m = model.SedimentModule;
                model.SedimentModule.IC = m_SEDoldValue;

                m.ThicknessIC = m_ZZEoldValue;
                m.WetDensityIC = m_SDMoldValue;
                m.VoidRatioIC = m_SDDoldValue;
                m.TopLayerIC = m_KBIoldValue;
                m.PorosityIC = m_SEDVoldValue;
                m.FractionIC = m_SEDToldValue;

                m.MassIC = m_SEDValue;
            }

            if (model.IsWaterQualityOn) {
                model.WQModule.IC = m_WQoldValue;

                if (model.IsDiagenesisOn)
                    model.WQModule.SD.SD = m_WQSDValue;

                if (model.WQModule.ISRPEM == 1) {
                    RPEMModule m = model.WQModule.RPEM;
                    // Truncating cast back to the int index array stored in slot 0.
                    m.IRPEM = Array.ConvertAll(m_RPEMoldvalue[0], x => (int)x);
                    m.RP_Shoot = m_RPEMoldvalue[1];
                    m.RP_Root = m_RPEMoldvalue[2];
                    m.RP_Epiphyte = m_RPEMoldvalue[3];
                    m.RP_Detritus = m_RPEMoldvalue[4];
                }
            }

            if (model.IsLPTOn)
                model.LPTModule.Drifters = m_LDToldValue;

            return true;
        }

        #endregion Methods 
    }
}
