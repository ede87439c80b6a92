/*
 * Reads each optional module's input files from a folder into the Model and reports progress
 * through the shared IODiagnostic, setting its Text and calling MoveForward after most reads.
 * Sediments, toxics and water quality hand the work to their modules' ReadFromFiles. Waves pick
 * among balance, wavex, SWAN and wave cell files using ISWAVE, IFWAVE and other wave flags.
 * Groundwater picks its files by ISGWIT. LPT reads drifters. Calculate copies the sizes of the
 * loaded series lists into the matching N-prefixed count fields.
 */
using System.Collections.Generic;
using System.IO;
using EVRALIX.EFDC.Fields;

namespace EVRALIX.EFDC
{
    public partial class Model
    {
        #region Input Functions

        public void ReadInputSediments(string folder, string msg, IODiagnostic diag)
        {
            diag.Text = "Reading Sediment input Files...";

            this.SedimentModule.ReadFromFiles(this, folder, diag);

            //SED-ZLJ Extra Input File
            if (this.SedimentModule.IsSedZLJ && SedZLJ_ERateFlag > 0)
            {
                // The extra SED-ZLJ file is found under WorkPath, not under the folder argument.
                string file = Path.Combine(WorkPath, "sed_zlj.inp");

                // An existing SedZLJ_ERate field is kept, so calling this again does not build a
                // new one. The field is only constructed here with the flag and path, with no
                // explicit read call.
                SedZLJ_ERate = SedZLJ_ERate ?? new EfdcField(this, FieldDataType.SedZLJ, SedZLJ_ERateFlag, file);
            }

            diag.Text = "Sed Finished.";
        }
        public void ReadInputToxics(string folder, string msg, IODiagnostic diag)
        { 
            diag.Text = "Reading Toxic input Files...";

            this.ToxicModule.ReadFromFiles(this, folder, diag);
            MoveForward(diag, "Reading Toxic Files...", "Reading Toxic Files...", "Reading Toxic Files...", "Reading Toxic Files...");

            diag.Text = "Tox Finished.";
        }
        public void ReadInputWaterQuality(string folder, string msg, IODiagnostic diag)
        {
            diag.Text = "Reading Water Quality input Files...";
          

            WQModule.ReadFromFiles(this, folder, diag);

            MoveForward(diag, "Reading Water Quality Files...", "Reading Water Quality Files...", "Reading Water Quality Files...");

            diag.Text = "WQ Finished.";
        }
        public void ReadInputWaves(string folder, string msg, IODiagnostic diag)
        {
            // The module is created before the empty-folder check, so WaveModule is never null
            // after this method returns, even when nothing is read.
            if (this.WaveModule == null)
                this.WaveModule = new WaveModule(this);

            if (string.IsNullOrEmpty(folder))
                return;

            if (ISWAVE > 0)
            {
                //if wave file is under control of Balance Position option
                if (ISWAVE == 1 && this.WaveModule.IFWAVE != 1)
                {
                    if (this.WaveModule.bWaveNewF == false)
                    {
                        this.WaveModule.ReadWaveBL(Path.Combine(folder, "wave-balance.inp"), diag);
                        MoveForward(diag, "Wave input files");

                        //if wavex file to be used 
                        if (this.WaveModule.IFWAVE == 0)
                        {
                            int wi = 0;
                            string wavexf = "";
                            while (true)
                            {
                                // Files are numbered by wi followed by a literal 0. wi 1 gives
                                // wavex.10 and wi 12 gives wavex.120. The scan stops at the first
                                // missing number, so files after a gap are never read.
                                wi++;
                                wavexf = Path.Combine(folder, "wavex." + string.Format("{0}", wi) + "0");

                                if (!File.Exists(wavexf))
                                    break;

                                this.WaveModule.ReadWaveXXX(wavexf, diag);
                            }

                        }
                    }
                    else
                    {
                        this.WaveModule.ReadWaves(Path.Combine(folder, "waves.inp"),diag);

                        if(this.WaveModule.bWaveNewF)
                            this.WaveModule.ReadWaveTimes(Path.Combine(folder, "wave_times.inp"), diag);
                        else
                        {
                            // Without a times file, block start times are spaced evenly from
                            // TBEGIN. With TBEGIN 0, TEND 10 and nBlocks 4 they are 0, 2.5, 5 and
                            // 7.5, so the last block starts one interval before TEND. nBlocks must
                            // be at least 1, or writing Times[0] throws IndexOutOfRangeException.
                            this.WaveModule.Times = new double[this.WaveModule.nBlocks];
                            this.WaveModule.Times[0] = this.Timing.TBEGIN;

                            for (int i = 1; i < this.WaveModule.nBlocks; i++)
                                this.WaveModule.Times[i] = this.WaveModule.Times[i-1] + (this.Timing.TEND - this.Timing.TBEGIN) / this.WaveModule.nBlocks;
                        }
                    }
                }
                else if (ISWAVE == 2 && this.WaveModule.IFWAVE != 1)
                {
                    // For ISWAVE 2, swan_group.inp is read through the same ReadWaves path that
                    // ISWAVE 1 uses for waves.inp.
                    this.WaveModule.ReadWaves(Path.Combine(folder, "swan_group.inp"), diag);

                    if (this.WaveModule.bWaveNewF)
                        this.WaveModule.ReadWaveTimes(Path.Combine(folder, "wave_times.inp"), diag);
                    else
                    {
                        this.WaveModule.Times = new double[this.WaveModule.nBlocks];
                        this.WaveModule.Times[0] = this.Timing.TBEGIN;

                        for (int i = 1; i < this.WaveModule.nBlocks; i++)
                            this.WaveModule.Times[i] = this.WaveModule.Times[i - 1] + (this.Timing.TEND - this.Timing.TBEGIN) / this.WaveModule.nBlocks;
                    }
                    
                }
                else if ((ISWAVE == 1 || ISWAVE == 2) && this.WaveModule.IFWAVE == 1)
                {
                    // The times file is read only when ISSTEAD is 0. With ISSTEAD set, the SWAN
                    // reads below run with no wave times.
                    if (this.WaveModule.ISSTEAD == 0)
                    {
                        this.WaveModule.ReadWaveTimes(Path.Combine(folder, "wave_times.inp"), diag);
                        MoveForward(diag, "Reading Wave Times...");
                    }

                    if (this.WaveModule.SWANGRP == 1)
                    {
                        this.WaveModule.ReadSwanGroup(Path.Combine(folder, "swan_group.inp"), diag);
                        MoveForward(diag, "Reading SWAN Timeseries...",  "Reading SWAN Timeseries...",  "Reading SWAN Timeseries...");
                        // Returning here makes the SWANGRP 1 and SWANGRP 2 reads exclusive and
                        // ends the method.
                        return;
                    }

                    if (this.WaveModule.SWANGRP == 2)
                    {
                        this.WaveModule.ReadSwanLocation(Path.Combine(folder, "swan_loc.inp"), diag);
                        this.WaveModule.ReadSwanTable(Path.Combine(folder, "swan_table.inp"),false,-1, diag);
                        MoveForward(diag,  "Reading SWAN Coordinates...",  "Reading SWAN Table...");
                        return;
                    }
                }
                else if (ISWAVE > 0)
                {
                    if (this.UseWaveCells)
                    {
                        this.WaveModule.ReadWaveCells(Path.Combine(folder, "wavecell.inp"), diag);
                        MoveForward(diag, "Reading Wave Cells File...");
                    }
                    else
                    {
                        if (this.WaveModule != null)
                        {
                            // Without a wave cell file, every non-null grid cell is flagged as a
                            // wave cell. WaveCells is indexed by ID - 1, so cell IDs are taken as
                            // 1-based.
                            foreach (Cell c in this.Grid.Cells)
                            {
                                if (c != null)
                                    this.WaveModule.WaveCells[c.ID - 1] = true;
                            }
                        }
                    }
                }
            }

        }
        public void ReadInputGroundwater(string folder, string msg, IODiagnostic diag)
        {
            // ISGWIT 1 reads the groundwater file. ISGWIT 3 reads the seepage file and then the
            // map. ISGWIT 2 reads only the map.
            if (ISGWIT == 1)
            {
                diag.Text = msg + "Reading Groundwater File...";
                this.GroundwaterModule.Read_GWATER(this, Path.Combine(folder, Constants.FILE_GWTR), diag); // the name its writer writes
                MoveForward(diag, "Reading Ground Water Data...");
            }

            if (ISGWIT == 3)
            {
                diag.Text = msg + "Reading Groundwater Seepage File...";
                this.GroundwaterModule.Read_GWSEEP(folder, "gwater_seepage.inp", diag);
                MoveForward(diag, "Reading Ground Water Seepage Data...");
            }

            if (ISGWIT > 1)
            {
                diag.Text = msg + "Reading Groundwater.map File...";
                this.GroundwaterModule.Read_GWMAP(this, Path.Combine(folder, "groundwater.map"), diag);
                MoveForward(diag, "Reading Ground Water Map File...");
            }

            // The time series file is read for every ISGWIT value, including 0.
            diag.Text = msg + "Reading Groundwater_ser File...";
            // One column comes for each dye, sediment, sand and toxic, plus four fixed ones. NDYE
            // 1, NSED 2, NSND 1 and NTOX 0 give 8.
            this.GroundwaterModule.LayerCnt = 4 + NDYE + NSED + NSND + NTOX;
            GroundwaterData.ReadFromFile(this, this.GWSER, this.GroundwaterModule.LayerCnt, folder, diag);
            MoveForward(diag, "Reading Ground Water Time-Serie Data...");

            if(SeepageFlag > 0)
            {
                diag.Text = msg + "Reading Seepage File...";

                // The seepage file is found under WorkPath rather than the folder argument.
                string file = Path.Combine(this.WorkPath, "SEEPAGE.INP");

                // The field is built only once, but ReadFromFile runs on every call, so the same
                // object is filled again each time.
                Seepage = Seepage ?? new EfdcField(this, FieldDataType.Groundwater, this.SeepageFlag, file);
                Seepage.ReadFromFile();
            }
 
        }
        public void ReadInputLPT(string folder, string msg, IODiagnostic diag)
        {
            // LPT drifters are skipped entirely for EFDC_GVC models, and otherwise read only when
            // ISPD is above 0.
            if (!this.IsEFDC_GVC)
            {
                if (this.LPTModule.ISPD > 0)
                {
                    diag.Text = msg + "Reading LPT Drifters File...";
                    this.LPTModule.Read_Drifter(folder, "drift.inp");
                    MoveForward(diag, "Reading Drifter File...");
                }
            }
        }
        #endregion

        #region Privates
        /// <summary>
        /// Brings each series count in line with its list. When a list is null, its count keeps
        /// whatever value it had before. The STRSER count is stored in NQCTLT.
        /// </summary>
        private void Calculate()
        {
            if (this.AtmModule.ASER != null)
                NASER = this.AtmModule.ASER.Count;

            if (this.WindModule.WSER != null)
                NWSER = this.WindModule.WSER.Count;

            if (this.PSER != null)
                NPSER = this.PSER.Count;

            if (this.QCTLSER != null)
                NQCTLSER = this.QCTLSER.Count;

            if (this.QCTRULES != null)
                NQCTRULES = this.QCTRULES.Count;

            if (this.QSER != null)
                NQSER = this.QSER.Count;

            if (this.QWRSR != null)
                NQWRSR = this.QWRSR.Count;

            if (this.STRSER != null)
                NQCTLT = this.STRSER.Count;
        }
        #endregion

    }
}
