/*
 * Writes the water-quality module's input files into a target folder. WriteToFiles is the entry
 * point. It picks file names and writers by input format: EEMS85 gets the legacy .inp files, and
 * other formats also get JSON copies. It then writes the RPEM, point-source, time-series,
 * initial-condition, benthic and zone files according to the module's flags. The private zone
 * writers open a StreamWriter, write a header that depends on the format, write the data rows, and
 * close the writer in finally; they print errors to the console instead of rethrowing them.
 * WriteIniFile and ReadIniFile save and restore the RPEM polygon file path as INI keys.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;

namespace EVRALIX.EFDC
{
    public partial class WaterQualityModule : WCTransportModule<WaterQualityClass>
    {
        /// <summary>
        /// The algal-group conversion runs before any writer, so every file below sees the
        /// converted model. Branch conditions mostly read the m_model field, while most writers
        /// receive the model parameter.
        /// </summary>
        public void WriteToFiles(Model model, string strPath, string mdbFile, IODiagnostic diag, bool IsWriteTimeSeries = true, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            //convert groups if need be (only for 10.3 and up)
            InputWQ3DWC.ConvertMultipleTo4AlgalGroups( model ) ;

            string strFile;
            if (fileFormat == Constants.InputFormat.EEMS85)
            {
                // EEMS85 writes only the single legacy parameter file, with no JSON copy and no
                // separate phytoplankton files.
                strFile = Path.Combine(strPath, "wq3d.inp");
                InputWQ3DWC.WriteToFile(model, strFile, mdbFile, diag);

            }
            else
            {
                strFile = Path.Combine(strPath, "wq3dwc.inp");
                InputWQ3DWC.WriteToFile(model, strFile, mdbFile, diag);

                strFile = Path.Combine(strPath, "wq3dwc.json");
                Console.WriteLine("Writing WQv10.3 WC Parameters File");
                InputWQ3DWC.WriteToFileJSON(model, strFile, diag);
                // The file the model is opened from (InputWQ3DWC.TITLE_INFILE).
                InputWQ3DWC.WriteToJSON(model, strFile);

                // Phytoplankton parameters are written only when at least one algal group exists,
                // and always in EEMS10 format whatever fileFormat is.
                if (m_model.NALGAE > 0)
                {
                    Console.WriteLine("Writing Phytoplankton Model Parameters");
                    m_model.PhytoModule.WriteToFiles(model, strPath, diag, Constants.InputFormat.EEMS10);
                } 
            }

            // Runs for every format, before the point-source and series writers; its second
            // argument is true only when IWQPSL equals 2.
            Set_WQ_OpenBCs(model, IWQPSL == 2, true);


            // RPEM files are written when ISRPEM is 1 or more. Both branches write the .inp file,
            // and only the non-EEMS85 branch adds the JSON files.
            if (ISRPEM >= 1)
            {

                if (fileFormat == Constants.InputFormat.EEMS85)
                {
                    InputWQRPEM.WriteToFile(model, strPath, mdbFile, fileFormat);
                }
                else
                {
                    InputWQRPEM.WriteToFile(model, strPath, mdbFile, fileFormat);
                    string rpemFile = Path.Combine(strPath, "wq_rpem.json".ToLower());
                    InputWQRPEM.WriteToFileJSON(model, rpemFile, diag);
                    // The file the model is opened from.
                    InputWQRPEM.WriteToJSON(model, Path.Combine(strPath, InputWQRPEM.JSON_FILE));
                }
                // Both RPEM initial-condition files, the .json and the .inp, go through the same
                // WriteToICFile call for every format, differing only in file name.
                string icFile = "wq_rpem_ic.json".ToLower();
                InputWQRPEM.WriteToICFile(model, strPath, icFile, fileFormat);

                icFile = "wq_rpem_ic.inp".ToLower();
                InputWQRPEM.WriteToICFile(model, strPath, icFile, fileFormat);
            }

            // Point sources are written unconditionally, before the series block decides whether
            // any time series exist.
            WaterQualityData.Write_WQ_PointSources(model, CWQSR, DataSeriesType.WaterQuality, model.Grid.KC, NWQV, strPath, diag, fileFormat);
            // Because && binds tighter than ||, the last clause is (IWQPSL == 2 && NQSIJ > 0). Any
            // series count, any open-boundary count, or that combined case enters the block.
            if (m_model.NCSER[8] > 0 || 
                m_model.WQModule.NWQOBS > 0 || m_model.WQModule.NWQOBW > 0 || m_model.WQModule.NWQOBE > 0 || m_model.WQModule.NWQOBN > 0 || m_model.WQModule.IWQPSL == 2 && m_model.NQSIJ > 0)
            {
                // When IsWriteTimeSeries is false, no series file is written, but the series count
                // below is still refreshed.
                if (IsWriteTimeSeries)
                {
                    // EEMS85 passes the literal 21 where the other branch passes FIXEDPARAMS. The
                    // other branch always writes in EEMS103 format, not in the requested one.
                    if (fileFormat == Constants.InputFormat.EEMS85)
                    { WaterQualityData.WriteToFile85(model, CWQSR, DataSeriesType.WaterQuality, model.Grid.KC, 21, strPath, diag, fileFormat); }
                    else
                    { WaterQualityData.WriteToFile(model, CWQSR, DataSeriesType.WaterQuality, model.Grid.KC, FIXEDPARAMS, strPath, diag, Constants.InputFormat.EEMS103); }
                }

                // Keeps the model's series counter in step with the collection; for example, 3
                // entries in CWQSR store 3 in NCSER[8].
                model.NCSER[8] = CWQSR.Count;
            }

            // IWQICI 0 or below writes no initial conditions. A value of 1 writes the ICI file,
            // and any larger value writes the restart file instead.
            if (m_model.WQModule.IWQICI > 0)
            {
                if (m_model.WQModule.IWQICI == 1)
                {
                    m_model.WQModule.Write_WQICI(strPath, fileFormat);
                }
                else
                {
                    m_model.WQModule.Write_WQWCRST(strPath, fileFormat);
                }
            }

            // IWQBEN 1 writes the benthos parameter files and 2 writes the SD flux and map files;
            // any other value writes neither.
            if (IWQBEN == 1)
            {
                if (fileFormat == Constants.InputFormat.EEMS85)
                {
                    string sedFluxFile = Path.Combine(strPath, "wq_benthos.inp");
                    InputWQ3DSD.WriteToFile(m_model, sedFluxFile, mdbFile);
                }
                else
                {
                    string sedFluxFile = Path.Combine(strPath, "wq_benthos.inp");
                    InputWQ3DSD.WriteToFile(m_model, sedFluxFile, mdbFile);

                    string sedFluxFileJSON = Path.Combine(strPath, "wq_benthos.json");
                    InputWQ3DSD.WriteToFileJSON(m_model, sedFluxFileJSON, diag);
                    // The file the model is opened from.
                    InputWQ3DSD.WriteToJSON(m_model, Path.Combine(strPath, InputWQ3DSD.TITLE_INFILE));
                }
            }
            else if(IWQBEN == 2)
            {
                SD.Create_WQ_BENFLX( strPath, fileFormat ) ;
                SD.Create_WQ_BenMap( strPath ) ;
            }

            // Zone files need at least one zone. The base zone map is written for both formats,
            // and the extra zone files then follow format-specific flags.
            if (NWQZ >= 1)
            {
                Create_WQ_Zones(strPath, fileFormat);
                if (fileFormat == Constants.InputFormat.EEMS85)
                {
                    if (IWQAGR == 1)
                    {
                        Create_WQ_Algae_Zones(strPath, fileFormat);
                    }

                    if (IWQZONES == 1)
                    {
                        Create_WQ_RefMeta_Zones(strPath, fileFormat);
                    }

                    if (IWQSTL == 1)
                    {
                        Create_WQ_Light_Zones(m_model.PhytoModule, strPath, fileFormat);
                    }

                    // Diagenesis zones are written only when there is more than one sediment zone,
                    // in both format branches.
                    if (NSMZ > 1)
                    {
                        SD.Create_WQ_DiagenZones(strPath, fileFormat);
                    }
                }
                else//fileFormat == Constants.InputFormat.EEMS10
                {
                    if (IWQZONES == 1)
                    {
                        //WQ Main
                        Write_WQZones(strPath, fileFormat);
                    }

                    if (IWQZONES == 1 && m_model.PhytoModule.NALGAE > 0)
                    {
                        Write_PhytoZoneFile(strPath, fileFormat);
                    }

                    if (IWQZONES == 1 && m_model.ZoopModule.NZOOP > 0)
                    {
                        Write_ZoopZoneFile(strPath, fileFormat);
                    }

                    if (NSMZ > 1)
                    {
                        SD.Create_WQ_DiagenZones(strPath, fileFormat);
                    }
                }
            }

            // This second IWQBEN check writes diagenesis initial conditions after the zone files,
            // and only for IWQBEN 1.
            if (IWQBEN == 1)
            {
                SD.Create_WQ_DiagenICI(strPath, fileFormat);
            }
        }

        /// <summary>
        /// Writes wq_agr.inp: after the header, one line per zone with 13 comma-led values. These
        /// are growth, metabolism and predation zone indices for classes 0 to 3, then
        /// KineticZones[7, k]. Missing classes write 0; with 2 classes growth reads ",g0,g1,0,0".
        /// </summary>
        private void Create_WQ_Algae_Zones(string strPath, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            string strAgrFile = Path.Combine(strPath, "wq_agr.inp");
            // Starts as null so the finally block can skip Close when the constructor throws.
            StreamWriter aro = null;
            float ta = 0;
            try
            {
                var phyto = m_model.PhytoModule;
                Console.WriteLine("Writing WQ Algae Zone File");
                aro = new StreamWriter(Utilities.LowerFileName(strAgrFile));

                if (fileFormat == Constants.InputFormat.EEMS85)
                {
                    aro.WriteLine("MODEL TitleLine01 : " + m_model.ProjectTitle);
                    aro.WriteLine("MODEL TitleLine02 : ");
                    aro.WriteLine("MODEL TitleLine03 : ");
                    aro.WriteLine("MODEL TitleLine04 : ");
                    aro.WriteLine("-------------------------------------------------------------------");
                }
                else //Constants.InputFormat.EEMS97 or EEMS103
                {
                    aro.WriteLine("{0}\r\n#       EE{1} Water Column Algae Zones Input File #", "#################################################", EFDC_Data.Version);
                    aro.WriteLine("# " + m_model.ProjectTitle);
                    aro.WriteLine("# TN ");
                    aro.WriteLine("#################################################");
                }

                for (int k = 0; k < NWQZ; k++)
                {
                    ta = (phyto.Classes.Count > 0) ? phyto.Classes[0].max_growth_zone[k] : 0;
                    // The custom format "###0" prints a whole number, rounding the float, so 2.6
                    // is written as 3 and 0 as "0".
                    aro.Write(",{0:###0}", ta);
                    ta = (phyto.Classes.Count > 1) ? phyto.Classes[1].max_growth_zone[k] : 0;
                    aro.Write(",{0:###0}", ta);
                    ta = (phyto.Classes.Count > 2) ? phyto.Classes[2].max_growth_zone[k] : 0;
                    aro.Write(",{0:###0}", ta);
                    ta = (phyto.Classes.Count > 3) ? phyto.Classes[3].max_growth_zone[k] : 0;
                    aro.Write(",{0:###0}", ta);

                    ta = (phyto.Classes.Count > 0) ? phyto.Classes[0].max_metabolism_zone[k] : 0;
                    aro.Write(",{0:###0}", ta);
                    ta = (phyto.Classes.Count > 1) ? phyto.Classes[1].max_metabolism_zone[k] : 0;
                    aro.Write(",{0:###0}", ta);
                    ta = (phyto.Classes.Count > 2) ? phyto.Classes[2].max_metabolism_zone[k] : 0;
                    aro.Write(",{0:###0}", ta);
                    ta = (phyto.Classes.Count > 3) ? phyto.Classes[3].max_metabolism_zone[k] : 0;
                    aro.Write(",{0:###0}", ta);

                    ta = (phyto.Classes.Count > 0) ? phyto.Classes[0].max_predation_zone[k] : 0;
                    aro.Write(",{0:###0}", ta);
                    ta = (phyto.Classes.Count > 1) ? phyto.Classes[1].max_predation_zone[k] : 0;
                    aro.Write(",{0:###0}", ta);
                    ta = (phyto.Classes.Count > 2) ? phyto.Classes[2].max_predation_zone[k] : 0;
                    aro.Write(",{0:###0}", ta);
                    ta = (phyto.Classes.Count > 3) ? phyto.Classes[3].max_predation_zone[k] : 0;
                    aro.Write(",{0:###0}", ta);

                    aro.Write(",{0:###0}", m_model.WQModule.KineticZones[7, k]);
                    aro.WriteLine();
                }

                aro.WriteLine("#################################################");
                // Returning from try still runs finally, which closes the writer.
                return;
            }
            catch (Exception exc)
            {
                Console.WriteLine(Constants.ErrorPrefix + "Writing WQ Kinetics Zone File - " + exc.Message);
                return;
            }
            finally
            {
                aro?.Close();
            }
        }

        /// <summary>
        /// Does nothing when WQZone is null. The writer is created before the try, so an exception
        /// from opening the file is not caught here and reaches the caller.
        /// </summary>
        private void Create_WQ_Zones(string strPath, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (WQZone == null) { return; }

            string strZoneFile = Path.Combine(strPath, "wq_zone.inp");

            StreamWriter aro = new StreamWriter(Utilities.LowerFileName(strZoneFile));

            int wqZonei;
            try
            {
                Console.WriteLine("Writing WQ Zone File");

                if (fileFormat == Constants.InputFormat.EEMS85)
                {
                    aro.WriteLine("MODEL TitleLine01 : " + m_model.ProjectTitle);
                    aro.WriteLine("MODEL TitleLine02 : ");
                    aro.WriteLine("MODEL TitleLine03 : ");
                    aro.WriteLine("MODEL TitleLine04 : ");
                }
                else //Constants.InputFormat.EEMS97 or EEMS103
                {
                    aro.WriteLine("{0}\r\n#       EE{1} Water Column Total Nitrogen Input File #", "#################################################", EFDC_Data.Version);
                    aro.WriteLine("# " + m_model.ProjectTitle);
                    aro.WriteLine("# TN ");
                    aro.WriteLine("#################################################");
                }

                // Rows run j-outer, i-inner. Only active cells produce output, and each active
                // cell writes one line per layer.
                for (int j = 0; j < m_model.Grid.JC; j++)
                    for (int i = 0; i < m_model.Grid.IC; i++)
                    {
                        Cell c = m_model.Grid.Cell(i, j);
                        if (c != null && c.IsActive)
                        {
                            wqZonei = c.ID;
                            for (int k = 0; k < m_model.Grid.KC; k++)
                            {
                                // i and j are written zero-based and the layer one-based. The zone
                                // comes from WQZone indexed by cell ID minus one, so a cell with
                                // ID 5 and KC 3 writes three lines from WQZone[4][0..2].
                                aro.WriteLine(" {0,5:D} {1,5:D}{2,5:D}{3,5:D}", i, j, k + 1, WQZone[wqZonei - 1][k]);
                            }
                        }
                    }
                return;
            }
            catch (Exception exc)
            {
                Console.WriteLine(Constants.ErrorPrefix + "Writing WQ Zone File - " + exc.Message);
                return;
            }
            finally
            {
                aro.Close();
            }
        }

        /// <summary>
        /// Writes the RPEM polygon path quoted, a fixed X_GROUND of 0, and the current number of WQ
        /// series.
        /// </summary>
        public void WriteIniFile(StreamWriter fo)
        {
            fo.WriteLine("# WQ WINDOW");
            fo.WriteLine("WQ_POLY     ='{0}'", RPEM.PolyFile);
            fo.WriteLine("X_GROUND    = 0");
            fo.WriteLine("NWQSR = {0}", m_model.WQModule.CWQSR.Count);
        }
        /// <summary>
        /// Only the polygon path is restored, and an empty string is used when the key is absent.
        /// </summary>
        public void ReadIniFile(IniFile fi)
        {
            RPEM.PolyFile = fi.ReadString("WQ_WINDOW", "WQ_POLY", "");
        }
    }
}
