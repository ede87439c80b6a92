using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IOPath = System.IO.Path;
using IOFile = System.IO.File;

namespace EVRALIX.EFDC
{
    public partial class Model
    {
        // Save all the model files to the specified folder
        public void SaveToFiles(object diagnostic,
            Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // WriteOption 2 or higher writes nothing at all. 0 rewrites every time series file,
            // while 1 keeps the copied data files and skips the series block below.
            if (WriteOption >= 2)
                return;

            // The GVC variant always saves in the EEMS85 layout, overriding the format the caller
            // passed in.
            if (IsEFDC_GVC) fileFormat = Constants.InputFormat.EEMS85;

            string folder;
            // The caller must pass an IODiagnostic. Any other type throws InvalidCastException
            // here, before anything is copied or written.
            IODiagnostic diag = (IODiagnostic)diagnostic;
            string workPath = diag.WorkPath;

            try
            {
                // Copying happens only when there is an original folder and the work path differs
                // from it. Saving in place skips the copy step entirely.
                if (!string.IsNullOrEmpty(originalFolder) && workPath != originalFolder)
                {
                    // Always lock the following files
                    var lockedFiles = new List<string> {
                        Constants.FILE_FLOW, Constants.FILE_WITH, Constants.FILE_WSEL,
                        Constants.CELL_LXLYH, Constants.FILE_TSER, Constants.FILE_VELTMSER,
                        Constants.FILE_ASER, Constants.FILE_WIND, Constants.FILE_DXDYMAP, Constants.FILE_LACFLAG,
                        Constants.FILE_GWSE, Constants.FILE_HT0, Constants.FILE_MRT, Constants.FILE_HW,
                        Constants.FILE_FWDEBMAP, Constants.FILE_ICMAP
                    };

                    // Only top-level files whose name contains ".dat", and the locked files, are
                    // considered, and IsCopyableFile filters them further. Files that pass both the
                    // exclusion list and the lock check are copied over any existing file of the
                    // same name in workPath.
                    var files = Directory.GetFiles(originalFolder, "*.dat*", SearchOption.TopDirectoryOnly)
                        .Concat(Directory.GetFiles(originalFolder).Where(f => lockedFiles.Contains(Path.GetFileName(f).ToUpper())))
                        .Where(IsCopyableFile);

                    foreach (var file in files)
                    {
                        var fname = Path.GetFileName(file).ToUpper();
                        // Files in this list are never copied, whatever WriteOption is. Any name
                        // containing FILE_FIB is left out here as well.
                        if (fname != Constants.FILE_ICMAP
                            && fname != Constants.FILE_FWDEBMAP
                            && fname != Constants.FILE_SAV
                            && fname != Constants.FILE_EEG
                            && fname != Constants.FILE_POINT_SEDI
                            && fname != Constants.VIRST_LYRSZ_RDX
                            && fname != Constants.FILE_POINT_SEDI
                            && fname != Constants.VIRST_LYRSZ_RDX
                            && !fname.Contains(Constants.FILE_FIB)
                            && fname != Constants.FILE_ROUGH
                            && fname != Constants.FILE_CST)
                        {
                            // With WriteOption 1 every remaining file is copied, including the
                            // locked ones. With WriteOption 0 locked files are skipped, because this method
                            // writes them itself from the model's data series further down.
                            if (!lockedFiles.Contains(fname) && !fname.Contains(Constants.FILE_FIB) ||
                                WriteOption != 0)
                                File.Copy(file, file.Replace(originalFolder, workPath), true);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A copy failure is reported to the user but does not stop the save, so the files
                // written below can end up beside a partial copy.
                MessageBox.Show(e.Message, "EFDC.NET", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            folder = "";

            // This path goes into the master file writer and the water quality writer. If the
            // Directory.Exists test fails, ".." is passed to them instead.
            folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Constants.FOLDER_SPATIALDATA);
            if (!Directory.Exists(folder))
                folder = "..";

            // The QA/QC checks run before any input file is written.
            ChecksQAQC(this);

            // Save the master input file 
            string path = Path.Combine(workPath, Constants.FILE_CSC);

            // Progress restarts at zero. Each MoveForward step counts the files the following
            // writer produces, for example 2 for the wind writer and 7 for sediment.
            diag.Reset(0);

            string msgPrefix = "Writing ";

            Calculate();

            MasterWrite.WriteToFile(this, path, folder, diag, fileFormat);

            // These two steps cover the master file and the grid files written next.
            diag.MoveForward(1);

            diag.MoveForward(4);

            // Write the Grid File
            Grid.WriteToFiles(this, workPath, diag, fileFormat);
            // Done with Gid File

            // Write the Vegetation File
            if (HydroModule.VegClasses.Count > 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_VEG);
                HydroModule.Write_VEGE(this, Path.Combine(workPath, Constants.FILE_VEG), diag, fileFormat);
                diag.MoveForward(1);
            }

            // Done with Vegetation File

            // Write the Groundwater Interaction File
            if (ISGWIT == 1)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_GWTR);
                GroundwaterModule.Write_GWATER(this, Path.Combine(workPath, Constants.FILE_GWTR), diag, fileFormat);
                diag.MoveForward(1);
            }

            // Write the Groundwater Seepage File
            if (ISGWIT == 3 && GroundwaterModule.Classes.Count > 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_GWT);
                GroundwaterModule.Write_GWSEEP(this, Path.Combine(workPath, Constants.FILE_GWT), diag, fileFormat);
                diag.MoveForward(1);
            }

            // Done with Groundwater Seepage File

            // Write the Groundwater Map File
            if (ISGWIT > 1)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_GWZ);
                GroundwaterModule.Write_GWMAP(this, Path.Combine(workPath, Constants.FILE_GWZ), diag, fileFormat);
                diag.MoveForward(1);
            }

            // Done with Groundwater Map File

            // Write the Groundwater Time Series File
            diag.Text = string.Concat(msgPrefix, Constants.FILE_GWSE);
            // The groundwater time series and the boundary cells file are written on every save,
            // with no module flag checked.
            GroundwaterData.WriteToFile(this, GWSER, workPath, diag, fileFormat);
            diag.MoveForward(1);

            // Done with Groundwater Time Series File

            // Write the Boundary Cells File
            diag.Text = string.Concat(msgPrefix, Constants.FILE_LID);
            Linkage.WriteShow(workPath, Constants.FILE_LID, diag, fileFormat);
            diag.MoveForward(1);

            // Done with Boundary Cells File

            // Write the Temperature Boundary File
            if (IsTemperatureOn && AtmModule != null)
            {
                // The two variants write the same bed temperature data under different file names.
                // GVC writes it when ISBEDTEMI is 0, and the other variant writes it when TEMTHKO
                // is positive.
                if (IsEFDC_GVC && ISBEDTEMI == 0)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_TEMPBED);
                    AtmModule.Write_TEMPBED(Path.Combine(workPath, Constants.FILE_TEMPBED), diag, fileFormat);
                    diag.MoveForward(1);
                }
                else if (!IsEFDC_GVC && AtmModule.TEMTHKO > 0)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_BEDTEMP);
                    AtmModule.Write_TEMPBED(Path.Combine(workPath, Constants.FILE_BEDTEMP), diag, fileFormat);
                    diag.MoveForward(1);
                }
            }

            // Done with Temperature Boundary File

            // Write the Channel File
            if (ISCHAN > 0 && ModChan.CM_nLinks > 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_MODCHAN);
                ModChan.WriteMODCHAN(Path.Combine(workPath, Constants.FILE_MODCHAN), diag, fileFormat);
                diag.MoveForward(1);
            }
            // Done with Channel File

            // Write the Hydro Map File
            if (HydroModule.ISEVER > 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_MAPMD);
                HydroModule.Write_MAPHMD(this, Path.Combine(workPath, Constants.FILE_MAPMD), diag, fileFormat);
                diag.MoveForward(1);
            }
            // Done with Hydro Map File

            // Write the Anti Diffusion Map file
            if (HydroModule.AHD < 0)
            {
                // The anti-diffusion maps are written only for negative AHD and AVO values, and
                // progress is not advanced for them.
                diag.Text = string.Concat(msgPrefix, Constants.FILE_AHMAP);
                HydroModule.Write_AHMAP(this, Path.Combine(workPath, Constants.FILE_AHMAP), diag, fileFormat);
            }
            // Done with Anti Diffusion Map file

            // Write the Horizontal Velocity Anti Diffusion Map file
            if (HydroModule.AVO < 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_AVMAP);
                HydroModule.Write_AVMAP(this, Path.Combine(workPath, Constants.FILE_AVMAP), diag, fileFormat);
            }
            // Done with Horizontal Velocity Anti Diffusion Map file

            // Write the WindShade, Heat and Solar Radiation Files, ATM Parameters
            if (NASER > 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_ASER);
                AtmModule.WriteToFiles(this, workPath, diag, fileFormat);
                diag.MoveForward(2);

                if (AtmModule.IsUseShade)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_SHADMAP);
                    AtmModule.Write_ShadeMap(this, workPath, Constants.FILE_SHADMAP, diag, fileFormat);
                    diag.MoveForward(1);
                }

                if (AtmModule.HeatFactors)
                    AtmModule.Write_SVHTFACT(this, workPath, Constants.FILE_SVHEATFACT, diag, fileFormat);
            }

            // Done with Atmospheric Data Files

            // Write the Wind Files
            if (NWSER > 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_WIND);
                WindModule.WriteToFiles(this, workPath, diag, fileFormat);
                diag.MoveForward(2);
            }

            // Done with Wind Files

            if (WriteOption == 0)
            {
                // Write the Flow Time Series File
                if (NQSER > 0)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_FLOW);
                    FlowData.WriteToFile(this, QSER, workPath, diag, fileFormat);
                    diag.MoveForward(1);
                }

                // Done with Flow Time Series File

                // Write the Withdrawal File
                if (NQWRSR > 0)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_WITH);
                    WithdrawalReturnData.WriteToFile(this, QWRSR, workPath, diag, fileFormat);
                    diag.MoveForward(1);
                }

                // Done with Withdrawal File

                // Write the Water Surface Time Series File
                if (NPSER > 0)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_WSEL);
                    WSELData.WriteToFile(this, PSER, Path.Combine(workPath, Constants.FILE_WSEL), diag, fileFormat);
                    diag.MoveForward(1);
                }

                // Done with Water Surface Time Series File

                // Write the Salinity Time Series File
                if (IsSalinityOn && SSER != null && SSER.Count > 0)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_SAL);
                    TransportData.WriteToFile(this, SSER, DataSeriesType.Salinity, workPath, diag, fileFormat);
                    diag.MoveForward(1);
                }

                // Done with Salinity Time Series File

                // Write the Temperature Time Series File
                if (IsTemperatureOn && TSER != null && TSER.Count > 0)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_TEM);
                    TransportData.WriteToFile(this, TSER, DataSeriesType.Temp, workPath, diag, fileFormat);
                    diag.MoveForward(1);
                }

                // Done with Temperature Time Series File

                // Write the Dye Time Series File
                if (IsDyeOn && DSER != null && DSER.Count > 0)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_DYE);
                    BCSeriesData.WriteToFile(this, DSER, DataSeriesType.Dye, workPath, diag, fileFormat);
                    diag.MoveForward(1);
                }

                // Done with Dye Time Series File

                // Write the Cohesive Sediment Time Series File
                if (IsCohesiveOn && SDSER != null && SDSER.Count > 0)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_COHE);
                    BCSeriesData.WriteToFile(this, SDSER, DataSeriesType.Cohesive, workPath, diag, fileFormat);
                    diag.MoveForward(1);
                }

                // Done with Cohesive Sediment Time Series File

                // Write the Non-Cohesive Sediment Time Series File
                if (IsNoncohesiveOn && SNSER != null && SNSER.Count > 0)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_NSED);
                    BCSeriesData.WriteToFile(this, SNSER, DataSeriesType.NonCohesive, workPath, diag, fileFormat);
                    diag.MoveForward(1);
                }
                // Done with Non-Cohesive Sediment Time Series File
            }

            // Write the Salinity Boundary Cells File
            if (IsSalinityOn && SaltModule != null)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_SAL_2);
                SaltModule.WriteToFiles(this, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }
            // Done with Write the Salinity Boundary Cells File

            // Write the Temperature Boundary Cells File
            if (IsTemperatureOn && TempModule != null)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_TEM_2);
                TempModule.WriteToFiles(this, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }
            // Done with Temperature Boundary Cells File

            // Write the Dye Boundary Cells File
            if (IsDyeOn)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_DYE_2);
                DyeModule.WriteToFiles(this, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }
            // Done with Dye Boundary Cells File

            // Write the Sediment Flux Boundary Cells File
            if (SFLSR != null && SFLSR.Count > 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_SFL);
                SFLModule.WriteToFiles(this, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }

            // Done with Sediment Flux Boundary Cells File

            // Write the Shellfish Files
            if (IsShellfishFarmOn)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_CST);
                SFLModule.WriteToFiles(this, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }
            // Done with Shellfish Files

            // Write the Zooplankton Files
            if (IsZooplanktonOn)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_ZOO);
                ZoopModule.WriteToFiles(this, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }
            // Done with Zooplankton Files

            // Write the Sediment Files
            if (IsSedimentOn)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_SED);
                SedimentModule.WriteToFiles(this, workPath, diag, fileFormat);
                diag.MoveForward(7);
            }

            // Done with Sediment Files

            // Write the Toxics Files
            if (IsToxicsOn)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_TOX);
                ToxicModule.WriteToFiles(this, workPath, diag, fileFormat);
                diag.MoveForward(7);
            }
            // Toxics series files also need WriteOption 0, like the series block above, on top of
            // the toxics module being enabled.
            if (IsToxicsOn && TXSER != null && TXSER.Count > 0 && WriteOption == 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_TSED_1);
                BCSeriesData.WriteToFile(this, TXSER, DataSeriesType.Toxics, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }
            if (IsToxicsOn && TXDRY != null && TXDRY.Count > 0 && WriteOption == 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_TSED_2);
                BCSeriesData.WriteToFile(this, TXDRY, DataSeriesType.ToxDry, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }
            if (IsToxicsOn && TXWET != null && TXWET.Count > 0 && WriteOption == 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_TSED_3);
                BCSeriesData.WriteToFile(this, TXWET, DataSeriesType.ToxWet, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }
            // Done with Toxics Files

            // Write WQ
            if (IsWaterQualityOn)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_WQ);
                // The last flag tells the water quality writer whether to rewrite its time series
                // files, which is true only for WriteOption 0.
                WQModule.WriteToFiles(this, workPath, folder, diag, WriteOption == 0, fileFormat);
                diag.MoveForward(3);
            }
            // Done with WQ files

            // WQ initial condition file if need
            if (Restart.ISRESTI > 0 && Restart.RSTVer < 1000)
            {
                string rstFile = IOPath.Combine(workPath, Constants.FILE_NIKIM);

                if (!IOFile.Exists(rstFile))
                {
                    diag.Text = Constants.DownloadRestart;
                    Restart.CreateRSTWD(this, rstFile, 0, 0);
                }
            }

            //Output post processing harmonic netCDF dataFiles
            if (NPFOR > 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_HAR);
                HarmonicData.WriteToFile80(this, HARSER, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }
            // Done with harmonic netCDF dataFiles

            //Write the structure files
            if (NQCTLT > 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_QCTLT);
                HydraulicStructureData.WriteToFile(this, STRSER, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }

            if (NQCTLSER > 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_QCTL);
                HydraulicControlData.WriteToFile(this, QCTLSER, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }

            if (NQCTRULES > 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_QCTRULES);
                ControlRules.WriteQCTRULES(this, QCTRULES, workPath, diag, fileFormat);
                diag.MoveForward(1);
            }
            // Done with structure files

            //write Ice thickness file
            if (IsIceOn && IceThicknessFlag > 0 && IceThickness != null)
                IceThickness.WriteToFile(workPath, Constants.FILE_ICE_THICKNESS, false);

            //Also write ZLJ erosion rate file
            if (IsSedimentOn && SedimentModule.IsSedZLJ && SedZLJ_ERateFlag > 0 && SedZLJ_ERate != null)
                SedZLJ_ERate.WriteToFile(workPath, Constants.FILE_ZLJ_ERATE, false);

            //Also write Ice files
            if (IsIceOn)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_ICE_NET);
                IceModule.WriteToFiles(this, workPath, diag, fileFormat);
                diag.MoveForward(5);
            }

            // Write the Waves File
            if (ISWAVE == 1 || ISWAVE == 2)
            {
                // With IFWAVE set to 1 no wave files are written and progress is not advanced.
                if (WaveModule.IFWAVE != 1)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_WAVE);
                    WaveModule.WriteWaves(Path.Combine(workPath, Constants.FILE_WAVE), diag, fileFormat);
                    WaveModule.WriteWaveTimes(Path.Combine(workPath, Constants.FILE_WAVE_TIMES), diag, fileFormat);

                    diag.MoveForward(5);
                }
            }
            else
            {
                if (UseWaveCells)
                {
                    diag.Text = string.Concat(msgPrefix, Constants.FILE_WAVE_CELLS);
                    WaveModule.WriteWaveCells(Path.Combine(workPath, Constants.FILE_WAVE_CELLS), diag, fileFormat);
                }
                else
                    IOFile.Delete(Path.Combine(workPath, Constants.FILE_WAVE_CELLS));

                diag.MoveForward(5);
            }

            // Write the Current Snapshots file
            if (Linkage.UseSnapShots)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_SNAPSHOT);
                Linkage.WriteSnapshot(Path.Combine(workPath, Constants.FILE_SNAPSHOT), diag, fileFormat);
            }

            // Done with Current Snapshots File

            // Write the Subset File
            if (Linkage.HFREOUT == 1)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_SAV_2);
                Linkage.WriteSubset(Path.Combine(workPath, Constants.FILE_SAV_2), diag, fileFormat);
            }
            // Done with Subset File

            // Write the Drifter file
            if (!IsEFDC_GVC && IsLPTOn && LPTModule.ISPD > 0)
            {
                diag.Text = string.Concat(msgPrefix, Constants.FILE_LPT);
                // Under the name the load reads the drifters from (ReadInputLPT).
                LPTModule.Write_Drifter(workPath, "drift.inp", fileFormat);
                diag.MoveForward(5);
            }

            // When MHK data exists but the module is off, the vegetation it set is reset instead
            // of being written to a file.
            if (IsMHKOn && MHK != null)
            {
                var mhkfilename = Path.Combine(workPath, Constants.FILE_MHK);
                MHK.WriteToFile(mhkfilename);
            }
            else if (MHK != null)
                MHK.ResetVeg();

            if (PropWash != null)
                PropWash.SaveToFiles(workPath);

            diag.Done();

            Console.WriteLine("Have saved files to folder:");

            // Only after a full save does the work path become the current model folder.
            FolderSettings.ModelFolder = workPath;
        }

        // Check all the model parameters, update the UI grids and activate/deactivate related model components
        public void CheckOutput(IODiagnostic diag = null)
        {
            Console.WriteLine("Reading EFDC files from the folder " + Path.GetFileName(WorkPath));

            // Active parameters are cleared before results are re-read, so the lists are rebuilt
            // from the output alone. The steps that follow depend on the results being loaded
            // first.
            ActiveParameters.Clear();
            Results.CheckOutput(diag);
            Parameters.AddParameters();
            Parameters.UpdateBed();
            Parameters.UpdateWQ();
            Parameters.ActivateQuantities();
            Calibration.RescanCalibStation(this);
        }

        /// <summary>
        /// Example: project title "Bay" and run title "Run1" give "Bay. Run1". With no project
        /// title the result is just "Run1".
        /// </summary>
        public string Title => (string.IsNullOrEmpty(ProjectTitle) ? "" : ProjectTitle + ". ") + RunTitle;

    }
}
