/*
 * Keeps a Model's dependent data consistent after the grid, layer count, sediment class counts,
 * unit system or projection zone change. It also lists the input files a run needs and clamps
 * solver options to the ranges of the selected variant. ResizeWCLayers and ResizeSediments push
 * new sizes into series, modules and boundary groups. RemoveGridCells deletes cells in Grid and,
 * if the cell map changed, UpdateCellIndices refreshes boundary groups, modules and spatial
 * fields. UpdateModelLatLon unprojects the grid centre and gives it to any series still at (0, 0).
 * GetTotalFileSize rebuilds fileList, which MoveForward later reads to advance a diagnostic by
 * file sizes.
 */
namespace EVRALIX.EFDC
{
    using EVRALIX.EFDC.Parameter;
    using OpenTK;
    using System;
    using System.Collections.Generic;

    public partial class Model
    {
        // Methods
        public void ResizeWCLayers()
        {
            // kc is read once from Grid.KC, so the grid must already hold the new layer count:
            // every series, module and boundary group below is sized from this one value.
            int kc = this.Grid.KC;
            // The five series lists here are walked without null checks, so QSER, SSER, TSER, DSER
            // and STRSER must exist; the modules below are optional and skipped when null.
            foreach (FlowDataSeries series in this.QSER)
            {
                series.ResizeWCLayers(kc);
            }
            foreach (TransportDataSeries series2 in this.SSER)
            {
                series2.ResizeWCLayers(kc);
            }
            foreach (TransportDataSeries series3 in this.TSER)
            {
                series3.ResizeWCLayers(kc);
            }
            foreach (ConcentrationDataSeries series4 in this.DSER)
            {
                series4.ResizeWCLayers(kc);
            }
            foreach (LookupTableDataSeries series5 in this.STRSER)
            {
                series5.ResizeWCLayers(kc);
            }
            if (this.SaltModule != null)
            {
                this.SaltModule.ResizeWCLayers(kc);
            }
            if (this.TempModule != null)
            {
                this.TempModule.ResizeWCLayers(kc);
            }
            if (this.DyeModule != null)
            {
                this.DyeModule.ResizeWCLayers(kc);
            }
            if (this.SFLModule != null)
            {
                this.SFLModule.ResizeWCLayers(kc);
            }
            if (this.ZoopModule != null)
            {
                this.ZoopModule.ResizeWCLayers(kc);
            }
            if (this.SedimentModule != null)
            {
                // The sediment module also takes the NSED and NSND class counts, so these must be
                // current first; ResizeSediments is what stores them.
                this.SedimentModule.ResizeWCLayers(kc, this.NSED, this.NSND);
            }
            // Toxic series are resized only when the toxic module exists. TXSER follows the column
            // with kc, but the dry and wet deposition series get one layer whatever kc is. The
            // module itself is then resized with no count.
            if (this.ToxicModule != null)
            {
                foreach (ConcentrationDataSeries series6 in this.TXSER)
                {
                    series6.ResizeWCLayers(kc);
                }
                foreach (ConcentrationDataSeries series7 in this.TXDRY)
                {
                    series7.ResizeWCLayers(1);
                }
                foreach (ConcentrationDataSeries series8 in this.TXWET)
                {
                    series8.ResizeWCLayers(1);
                }
                this.ToxicModule.ResizeWCLayers();
            }
            if (this.WQModule != null)
            {
                this.WQModule.ResizeWCLayers(kc);
            }
            if (this.LPTModule != null)
            {
                this.LPTModule.ResizeWCLayers(kc);
            }
            if (this.IceModule != null)
            {
                this.IceModule.ResizeWCLayers(kc);
            }
            // Flow boundary groups get the new layer count last, after all series and modules have
            // been resized.
            foreach (BoundaryGroup group in this.BcGroupFlow)
            {
                group.UpdateLayer(kc);
            }
        }


        /// <summary>
        /// The new class counts are stored even when sediment is off, so a later switch-on finds
        /// them already set.
        /// </summary>
        public void ResizeSediments(int newLC, int newNSED, int newNSND)
        {
            this.m_NSED = newNSED;
            this.m_NSND = newNSND;
            if (this.IsSedimentOn)
            {
                // At least one bed layer is enforced before any bed array is sized; an m_KB of 0
                // becomes 1.
                if (this.m_KB < 1)
                {
                    this.m_KB = 1;
                }
                if (this.SedimentModule != null)
                {
                    // In the ZLJ case the cell count comes from Grid.LC rather than newLC, and the
                    // bedload cutoff is read from SedZLJ. The other path uses newLC and passes
                    // -1f.
                    if (this.SedimentModule.IsSedZLJ)
                    {
                        this.SedimentModule.ResizeArrays(this.Grid.LC, this.m_KB, this.m_NSED, this.m_NSND, SedZLJ.Bedload_Cutoff);
                    }
                    else
                    {
                        this.SedimentModule.ResizeArrays(newLC, this.m_KB, this.m_NSED, this.m_NSND, -1f);
                    }
                }
                if (this.SedimentBed != null)
                {
                    // The bed is sized by newLC, the enforced m_KB and NSXD; SedZLJ is resized
                    // last, with no arguments.
                    this.SedimentBed.ResizeArrays(newLC, this.m_KB, this.NSXD);
                }
                if (this.SedZLJ != null)
                {
                    this.SedZLJ.ResizeArray();
                }
            }
        }

        /// <summary>
        /// Event handler that forwards any change as OnChanged with this model as sender and
        /// null event args.
        /// </summary>
        public void Changed(object sender, EventArgs e)
        {
            if (this.OnChanged != null)
            {
                this.OnChanged(this, null);
            }
        }


        /// <summary>
        /// Parameters are converted only when the system really changes, so calling again with the
        /// current system converts nothing twice. If Parameters is null, only m_unit is updated.
        /// </summary>
        public void ChangeUnitSystem(UnitSystem unit_system)
        {
            if (this.m_unit != unit_system)
            {
                this.m_unit = unit_system;
                if (this.Parameters != null)
                {
                    this.Parameters.ChangeUnitSystem(unit_system);
                }
            }
        }

        /// <summary>
        /// Cells are removed inside Grid. Indices are refreshed only when Grid reports that its
        /// cell map changed, so a deletion that leaves the map as it was costs nothing more.
        /// </summary>
        public void RemoveGridCells()
        {
            this.Grid.DeleteCells();
            if (this.Grid.IsCellMapChanged)
            {
                this.UpdateCellIndices();
            }
        }


        /// <summary>
        /// Covers the five boundary group lists in order (level, flow, WR, struct, jet). Unlike
        /// UpdateCellIndices it touches no module or spatial field, and the lists are not
        /// null-checked.
        /// </summary>
        public virtual void GetCellIndices()
        {
            foreach (BoundaryGroup group in this.BcGroupLevel)
            {
                group.GetCellIndices();
            }
            foreach (BoundaryGroup group2 in this.BcGroupFlow)
            {
                group2.GetCellIndices();
            }
            foreach (BoundaryGroup group3 in this.BcGroupWR)
            {
                group3.GetCellIndices();
            }
            foreach (BoundaryGroup group4 in this.BcGroupStruct)
            {
                group4.GetCellIndices();
            }
            foreach (BoundaryGroup group5 in this.BcGroupJet)
            {
                group5.GetCellIndices();
            }
        }

        /// <summary>
        /// Order is boundary groups, then modules, then Results and the spatial field objects.
        /// Every object after the group lists is skipped when null.
        /// </summary>
        public virtual void UpdateCellIndices()
        {
            foreach (BoundaryGroup group in this.BcGroupLevel)
            {
                group.UpdateCellIndices();
            }
            foreach (BoundaryGroup group2 in this.BcGroupFlow)
            {
                group2.UpdateCellIndices();
            }
            foreach (BoundaryGroup group3 in this.BcGroupWR)
            {
                group3.UpdateCellIndices();
            }
            foreach (BoundaryGroup group4 in this.BcGroupStruct)
            {
                group4.UpdateCellIndices();
            }
            foreach (BoundaryGroup group5 in this.BcGroupJet)
            {
                group5.UpdateCellIndices();
            }
            if (this.HydroModule != null)
            {
                this.HydroModule.UpdateCellIndices();
            }
            if (this.AtmModule != null)
            {
                this.AtmModule.UpdateCellIndices();
            }
            if (this.WindModule != null)
            {
                this.WindModule.UpdateCellIndices();
            }
            if (this.GroundwaterModule != null)
            {
                this.GroundwaterModule.UpdateCellIndices();
            }
            if (this.SaltModule != null)
            {
                // Salt, temperature, dye, SFL and zoop modules take a float argument here, and all
                // five are passed float.NaN.
                this.SaltModule.UpdateCellIndices(float.NaN);
            }
            if (this.TempModule != null)
            {
                this.TempModule.UpdateCellIndices(float.NaN);
            }
            if (this.DyeModule != null)
            {
                this.DyeModule.UpdateCellIndices(float.NaN);
            }
            if (this.SFLModule != null)
            {
                this.SFLModule.UpdateCellIndices(float.NaN);
            }
            if (this.ZoopModule != null)
            {
                this.ZoopModule.UpdateCellIndices(float.NaN);
            }
            if (this.SedimentModule != null)
            {
                this.SedimentModule.UpdateCellIndices();
            }
            if (this.SedimentBed != null)
            {
                this.SedimentBed.UpdateCellIndices();
            }
            if (this.SedORG != null)
            {
                this.SedORG.UpdateCellIndices();
            }
            if (this.SedZLJ != null)
            {
                this.SedZLJ.UpdateCellIndices();
            }
            if (this.ToxicModule != null)
            {
                this.ToxicModule.UpdateCellIndices();
            }
            if (this.WQModule != null)
            {
                this.WQModule.UpdateCellIndices();
            }
            if (this.IceModule != null)
            {
                this.IceModule.UpdateCellIndices();
            }
            if (this.WaveModule != null)
            {
                this.WaveModule.UpdateCellIndices();
            }
            if (this.HabitatModule != null)
            {
                this.HabitatModule.UpdateCellIndices();
            }
            // WQModule.SD is refreshed after WQModule itself; the combined check keeps a null
            // module from being dereferenced.
            if (this.WQModule != null && this.WQModule.SD != null)
            {
                this.WQModule.SD.UpdateCellIndices();
            }
            if (this.Results != null)
            {
                this.Results.UpdateCellIndices();
            }
            if (this.Topo != null)
            {
                this.Topo.UpdateCellIndices();
            }
            if (this.Roughness != null)
            {
                this.Roughness.UpdateCellIndices();
            }
            if (this.Vegetation != null)
            {
                this.Vegetation.UpdateCellIndices();
            }
            if (this.Seepage != null)
            {
                this.Seepage.UpdateCellIndices();
            }
            if (this.Wind != null)
            {
                this.Wind.UpdateCellIndices();
            }
            if (this.Pressure != null)
            {
                this.Pressure.UpdateCellIndices();
            }
            if (this.Rainfall != null)
            {
                this.Rainfall.UpdateCellIndices();
            }
            if (this.Evaporation != null)
            {
                this.Evaporation.UpdateCellIndices();
            }
            if (this.WindShelter != null)
            {
                this.WindShelter.UpdateCellIndices();
            }
            if (this.AtmShading != null)
            {
                this.AtmShading.UpdateCellIndices();
            }
            if (this.SnowDepth != null)
            {
                this.SnowDepth.UpdateCellIndices();
            }
            if (this.Snowfall != null)
            {
                this.Snowfall.UpdateCellIndices();
            }
            if (this.IceThickness != null)
            {
                this.IceThickness.UpdateCellIndices();
            }
            if (this.SedZLJ_ERate != null)
            {
                this.SedZLJ_ERate.UpdateCellIndices();
            }
        }

        /// <summary>
        /// Passes straight through to Parameters, which must be non-null here because, unlike
        /// ChangeUnitSystem, nothing is checked.
        /// </summary>
        public EVRALIX.EFDC.Parameter.Parameter GetParameter(Parameters key)
        {
            return this.Parameters.GetParameter(key);
        }


        public void UpdateModelLatLon()
        {
            // A UTMZ of 0 returns at once, leaving Longitude, Latitude and every series location
            // unchanged.
            if (this.UTMZ == 0)
                return;
            double lon, lat;
            // The grid's bounding-box centre is used; for Xmin 500000 and Xmax 502000, EX is
            // 501000.
            double EX = 0.5 * (this.Grid.Xmin + this.Grid.Xmax);
            double EY = 0.5 * (this.Grid.Ymin + this.Grid.Ymax);
            // A new Projection is built on each call with the model zone, then Unproject turns the
            // centre easting and northing into longitude and latitude.
            Projection proj = new Projection()
            {
                Zone = this.UTMZ
            };
            proj.Unproject(EX, EY, out lon, out lat);
            this.Longitude = lon;
            this.Latitude = lat;

            // Runs only after Longitude and Latitude are set, because series still at (0, 0) are
            // given these new values.
            SetBoundaryLocation();
        }


        /// <summary>
        /// Gives the model centre to every series listed here whose location is exactly (0, 0). A
        /// series with any nonzero coordinate keeps its own location.
        /// </summary>
        private void SetBoundaryLocation()
        {
            // A missing wind or atmosphere module is skipped; any other failure stops the remaining
            // assignments and is only written to the console.
            try
            {
                // The null check is part of the loop condition, so a missing module ends the loop
                // before WSER is touched.
                for (int i = 0; this.WindModule != null && i < this.WindModule.WSER.Count; i++)
                {
                    // Both coordinates must be exactly 0.0; a series at (0, 5) is left as is.
                    if (this.WindModule.WSER[i].Longitude == 0.0 && this.WindModule.WSER[i].Latitude == 0.0)
                    {
                        this.WindModule.WSER[i].Longitude = this.Longitude;
                        this.WindModule.WSER[i].Latitude = this.Latitude;
                    }
                }

                for (int i = 0; this.AtmModule != null && i < this.AtmModule.ASER.Count; i++)
                {
                    if (this.AtmModule.ASER[i].Longitude == 0.0 && this.AtmModule.ASER[i].Latitude == 0.0)
                    {
                        this.AtmModule.ASER[i].Longitude = this.Longitude;
                        this.AtmModule.ASER[i].Latitude = this.Latitude;
                    }
                }

                // The pressure, structure, flow and withdrawal-return lists are processed whatever
                // module flags are set.
                for (int i = 0; i < this.PSER.Count; i++)
                {
                    if (this.PSER[i].Longitude == 0.0 && this.PSER[i].Latitude == 0.0)
                    {
                        this.PSER[i].Longitude = this.Longitude;
                        this.PSER[i].Latitude = this.Latitude;
                    }
                }

                for (int i = 0; i < this.STRSER.Count; i++)
                {
                    if (this.STRSER[i].Longitude == 0.0 && this.STRSER[i].Latitude == 0.0)
                    {
                        this.STRSER[i].Longitude = this.Longitude;
                        this.STRSER[i].Latitude = this.Latitude;
                    }
                }

                for (int i = 0; i < this.QSER.Count; i++)
                {
                    if (this.QSER[i].Longitude == 0.0 && this.QSER[i].Latitude == 0.0)
                    {
                        this.QSER[i].Longitude = this.Longitude;
                        this.QSER[i].Latitude = this.Latitude;
                    }
                }

                for (int i = 0; i < this.QWRSR.Count; i++)
                {
                    if (this.QWRSR[i].Longitude == 0.0 && this.QWRSR[i].Latitude == 0.0)
                    {
                        this.QWRSR[i].Longitude = this.Longitude;
                        this.QWRSR[i].Latitude = this.Latitude;
                    }
                }

                // Salinity and temperature series need both the flag and the module, while dye
                // needs only the flag. SetLocation itself ignores a null list.
                if (this.IsSalinityOn && this.SaltModule != null)
                {
                    SetLocation(this.SSER, this.Longitude, this.Latitude);
                }

                if (this.IsTemperatureOn && this.TempModule != null)
                {
                    SetLocation(this.TSER, this.Longitude, this.Latitude);
                }

                if (this.IsDyeOn)
                {
                    SetLocation(this.DSER, this.Longitude, this.Latitude);
                }

                // Toxic series follow the same (0, 0) rule inline. Unlike SetLocation, this loop
                // does not check TXSER for null.
                if (this.IsToxicsOn)
                {
                    for (int i = 0; i < this.TXSER.Count; i++)
                    {
                        if (this.TXSER[i].Longitude == 0.0 && this.TXSER[i].Latitude == 0.0)
                        {
                            this.TXSER[i].Longitude = this.Longitude;
                            this.TXSER[i].Latitude = this.Latitude;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Write(StringsLog.ERROR_CONVERT + ex.Message);
            }
        }

        /// <summary>
        /// Generic over EFDC_DataSeries, so any series list can be located with the same (0, 0)
        /// rule. A null list is ignored.
        /// </summary>
        public void SetLocation<T>(List<T> series, double lng, double lat) where T : EFDC_DataSeries
        {
            if (series != null)
            {
                for (int i = 0; i < series.Count; i++)
                {
                    if (series[i].Longitude == 0.0 && series[i].Latitude == 0.0)
                    {
                        series[i].Longitude = lng;
                        series[i].Latitude = lat;
                    }
                }
            }
        }


        public void GetTotalFileSize()
        {
            // A new inventory rooted at WorkPath replaces any earlier one, so names from a
            // previous call do not carry over. The five core files are added whatever options are
            // set.
            this.fileList = new FileInventory(WorkPath);

            this.fileList.Add(this.inputFilename);
            this.fileList.Add(this.GridFile);
            this.fileList.Add(this.OBCDynamicOut);
            this.fileList.Add(this.RSTIFile);
            this.fileList.Add(this.CellFile);

            // Groundwater files depend on ISGWIT. For example, ISGWIT 2 adds gw_bc.inp, then
            // gw_geom.inp because it is positive. The module's Classes are read only when ISGWIT
            // is 3, through short-circuit evaluation.
            if (this.ISGWIT == 1)
            {
                this.fileList.Add("gw_gbc.inp");
            }

            if (this.ISGWIT == 2)
            {
                this.fileList.Add("gw_bc.inp");
            }

            if (this.ISGWIT == 3 && this.GroundwaterModule.Classes.Count > 0)
            {
                this.fileList.Add("gw_aqui.inp");
            }

            if (this.ISGWIT > 0)
            {
                this.fileList.Add("gw_geom.inp");
            }

            if (this.ISCHAN > 0)
            {
                this.fileList.Add("channel.inp");
            }

            // HydroModule is read here and further down without a null check, so it must exist.
            if (this.HydroModule.ISEVER > 0)
            {
                this.fileList.Add("momentum.h5");
            }

            // md.h5 and, further on, hvo.txt are listed whatever options are set.
            this.fileList.Add("md.h5");

            if (this.Grid.ISMASK > 0)
            {
                this.fileList.Add("current.rpt");
            }

            if (this.Grid.ISPGNS > 0)
            {
                this.fileList.Add("nspecfld.txt");
                this.fileList.Add("nhorzdrmap.txt");
            }

            if (this.NWSER > 0)
            {
                this.fileList.Add("wind_params.inp");
                this.fileList.Add("wind.inp");
            }

            if (this.NASER > 0)
            {
                this.fileList.Add("atm_params.inp");
                this.fileList.Add("atm.inp");
            }

            // The GVC variant lists bedthermo.inp when ISBEDTEMI is 0. Otherwise AtmModule is
            // read, and sed_thermo_params.inp is listed when TEMTHKO is positive.
            if (this.IsEFDC_GVC && this.ISBEDTEMI == 0)
            {
                this.fileList.Add("bedthermo.inp");
            } else if (!IsEFDC_GVC && this.AtmModule.TEMTHKO > 0f)
            {
                this.fileList.Add("sed_thermo_params.inp");
            }

            if (this.NPSER > 0)
            {
                this.fileList.Add("pres_params.inp");
                this.fileList.Add("pres.inp");
            }

            if (this.NQCTLT > 0)
            {
                this.fileList.Add("qctl.inp");
            }

            if (this.NQSER > 0)
            {
                this.fileList.Add("qser.inp");
            }

            if (this.NQWRSR > 0)
            {
                this.fileList.Add("qwr.inp");
            }

            if (this.IsSalinityOn)
            {
                this.fileList.Add("salt_params.inp");
                this.fileList.Add("s.inp");
            }

            if (this.IsTemperatureOn)
            {
                this.fileList.Add("temp_params.inp");
                this.fileList.Add("t.inp");
            }

            if (this.IsDyeOn)
            {
                this.fileList.Add("dye_params.inp");
                this.fileList.Add("d.inp");
            }

            // With sediment on, sand.inp and mud.inp are always listed. Class-specific files are
            // added when the cohesive or sand counts are above zero.
            if (this.IsSedimentOn)
            {
                this.fileList.Add("sand.inp");
                this.fileList.Add("mud.inp");

                if (this.m_NSED > 0)
                {
                    this.fileList.Add("cohe_params.inp");
                    this.fileList.Add("cohe.inp");
                }

                if (m_NSND > 0)
                {
                    this.fileList.Add("sand_params.inp");
                    this.fileList.Add("sand.inp");
                    // SedORG is read only inside the sand branch; ISEDBINT above 1 adds the three
                    // biotext files.
                    if (SedORG.ISEDBINT > 1)
                    {
                        fileList.Add("BtmBiotextN1.INP");
                        fileList.Add("BtmBiotextN2.INP");
                        fileList.Add("BtmBiotextN3.INP");
                    }
                }
            }

            if (this.IsToxicsOn)
            {
                this.fileList.Add("tox_params.inp");
                // The bed toxic file needs sediment on and at least one bed layer.
                if (this.IsSedimentOn && this.m_KB > 0)
                {
                    this.fileList.Add("bedtox.inp");
                }

                this.fileList.Add("t1.inp");
                this.fileList.Add("dispersion.inp");
                this.fileList.Add("tox_global.inp");
                this.fileList.Add("t2.inp");

                // ISTPOCB 4 adds bedthermo.inp and sand_params.inp, which earlier branches may
                // already have listed.
                if (this.ToxicModule.ISTPOCB == 4)
                {
                    this.fileList.Add("bedthermo.inp");
                    this.fileList.Add("sand_params.inp");
                }

                // Counts how many of the first NTOX classes have dry deposition; only whether the
                // count is positive matters. For example, NTOX 3 with ITXDRY values 0, 2, 0 gives
                // n = 1, so pri_drydep.inp is listed.
                int n = 0;

                for (int kk = 0; kk < this.NTOX; kk++)
                {
                    if (this.ToxicModule.Classes[kk].ITXDRY > 0)
                    {
                        n++;
                    }
                }

                if (n > 0)
                {
                    this.fileList.Add("pri_drydep.inp");
                }

                // Same test for wet deposition, using ITXWET to decide on pri_wetdep.inp.
                int num2 = 0;

                for (int kk = 0; kk < this.NTOX; kk++)
                {
                    if (this.ToxicModule.Classes[kk].ITXWET > 0)
                    {
                        num2++;
                    }
                }

                if (num2 > 0)
                {
                    this.fileList.Add("pri_wetdep.inp");
                }
            }

            if (this.IsWaterQualityOn)
            {
                this.fileList.Add("wq_rea_params.inp");
                this.fileList.Add("wq_con_params.inp");
                this.fileList.Add("wq_kinetics.inp");
            }

            if (this.IsIceOn)
            {
                this.fileList.Add("ice_albedo.inp");
                this.fileList.Add("ice_k1.inp");
                this.fileList.Add("ice_pars.inp");
                this.fileList.Add("ice.inp");
                this.fileList.Add("ice_params.inp");
            }

            this.fileList.Add("hvo.txt");

            if (this.HydroModule.ISVEG > 0)
            {
                this.fileList.Add("vegetation.inp");
            }

            // For ISWAVE 1 or 2 with IFWAVE other than 1, the files depend on the bWaveNewF format
            // flag. IFWAVE 1 with ISWAVE 1 or 2 lists steady or SWAN files. Any larger ISWAVE can
            // only list wavecells.inp.
            if (this.ISWAVE > 0)
            {
                if (this.ISWAVE == 1 && this.WaveModule.IFWAVE != 1)
                {
                    if (!this.WaveModule.bWaveNewF)
                    {
                        this.fileList.Add("wave.inp");
                        if (this.WaveModule.IFWAVE == 0)
                        {
                            // Adds numbered names until Add first returns false. The pre-increment
                            // starts numbering at 1, and the format pads to three digits, so i = 7
                            // gives wv007.inp.
                            int i = 0;
                            while (true)
                            {
                                if (!this.fileList.Add("wv" + string.Format("{0:000}", ++i) + ".inp"))
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        this.fileList.Add("kh_params.inp");
                    }
                }
                else if (this.ISWAVE == 2 && this.WaveModule.IFWAVE != 1)
                {
                    this.fileList.Add("wave_swan.inp");
                    if (this.WaveModule.bWaveNewF)
                    {
                        this.fileList.Add("kh_params.inp");
                    }
                }
                else
                {
                    if ((this.ISWAVE == 1 || this.ISWAVE == 2) && this.WaveModule.IFWAVE == 1)
                    {
                        if (this.WaveModule.ISSTEAD == 0)
                        {
                            this.fileList.Add("wv_steady.inp");
                        }

                        // SWANGRP 2 lists wv_steady.inp and swan_cg.inp together, so wv_steady.inp
                        // can appear twice when ISSTEAD is also 0.
                        if (this.WaveModule.SWANGRP == 1)
                        {
                            this.fileList.Add("swan_cg.inp");
                        }
                        else if (this.WaveModule.SWANGRP == 2)
                        {
                            this.fileList.Add("wv_steady.inp");
                            this.fileList.Add("swan_cg.inp");
                        }
                    }
                    else if (this.ISWAVE > 0 && this.UseWaveCells)
                    {
                        this.fileList.Add("wavecells.inp");
                    }
                }
            }

            // Linkage is read without a null check.
            if (this.Linkage.HFREOUT == 1)
            {
                this.fileList.Add("nscreen.inp");
            }
        }

        /// <summary>
        /// Does nothing until GetTotalFileSize has built fileList. After that, the inventory size
        /// of each name is passed to diag.MoveForward in argument order, and an empty name list
        /// advances nothing.
        /// </summary>
        public void MoveForward(IODiagnostic diag, params string[] fileNames)
        {
            if (this.fileList == null)
            {
                return;
            }
            foreach (string name in fileNames)
            {
                int size = this.fileList.GetSize(name);
                diag.MoveForward(size);
            }
        }

        /// <summary>
        /// Clamps options to the valid range of the selected variant, resetting out-of-range values
        /// to defaults. Both branches set IsEFDC_TT, while IsEFDC_EVRALIX is false for GVC and true
        /// otherwise.
        /// </summary>
        public void SetEFDC_GVC()
        {
            if (IsEFDC_GVC)
            {
                IsEFDC_TT = true;
                IsEFDC_EVRALIX = false;
                // ISTOPT[2] is allowed 0 to 3 under GVC but 0 to 5 otherwise; a value of 4 is
                // reset to 0 here but kept in the other branch.
                if (this.ISTOPT[2] < 0 || this.ISTOPT[2] > 3)
                {
                    this.ISTOPT[2] = 0;
                }

                if (IsWaterQualityOn)
                {
                    // Under GVC, IWQSUN outside 0 to 2 becomes 0, and IWQPSL outside 0 to 1
                    // becomes 1.
                    if (this.WQModule.IWQSUN < 0 || this.WQModule.IWQSUN > 2)
                    {
                        this.WQModule.IWQSUN = 0;
                    }

                    if (this.WQModule.IWQPSL < 0 || this.WQModule.IWQPSL > 1)
                    {
                        this.WQModule.IWQPSL = 1;
                    }

                    // With water quality on, kWQBC is fixed at 1, and a KBH below 2 becomes 10.
                    // ISPD and ISWAVE are then set to 0, which turns waves off in this variant.
                    this.WQModule.kWQBC = 1;
                    this.Dummy.ISDMPQ = 0;
                    if (this.KBH < 2)
                    {
                        this.KBH = 10;
                    }

                    this.ISPD = 0;
                    this.ISWAVE = 0;
                }

                // Any nonzero ISDRY becomes 1 under GVC and -99 in the other branch; 0 stays 0.
                if (this.HydroModule.ISDRY != 0)
                {
                    this.HydroModule.ISDRY = 1;
                }

                // Only the GVC branch sets IS2TIM to 0 and ISETGVC to 1.
                this.HydroModule.IS2TIM = 0;
                this.HydroModule.ISETGVC = 1;
            }
            else
            {
                IsEFDC_TT = true;
                IsEFDC_EVRALIX = true;

                if (this.ISTOPT[2] < 0 || this.ISTOPT[2] > 5)
                {
                    this.ISTOPT[2] = 0;
                }

                // IEvap outside 0 to 12 is reset to 2, and only when the atmosphere module exists.
                if (this.AtmModule != null)
                {
                    if (this.AtmModule.IEvap < 0 || this.AtmModule.IEvap > 12)
                    {
                        this.AtmModule.IEvap = 2;
                    }
                }

                if (IsWaterQualityOn)
                {
                    if (this.WQModule.IWQSUN < 0 || this.WQModule.IWQSUN > 3)
                    {
                        this.WQModule.IWQSUN = 0;
                    }

                    // IWQPSL outside 0 to 2 becomes 2. kWQBC then follows it: with Grid.KC 8 and
                    // IWQPSL 2, kWQBC is 8, while other IWQPSL values give 1. This branch leaves
                    // ISWAVE unchanged.
                    if (this.WQModule.IWQPSL < 0 || this.WQModule.IWQPSL > 2)
                    {
                        this.WQModule.IWQPSL = 2;
                    }

                    this.WQModule.kWQBC = (this.WQModule.IWQPSL == 2) ? this.Grid.KC : 1;
                    this.Dummy.ISDMPQ = 0;
                    if (this.KBH < 2)
                    {
                        this.KBH = 10;
                    }

                    this.ISPD = 0;
                }

                if (this.HydroModule.ISDRY != 0)
                {
                    this.HydroModule.ISDRY = -99;
                }
            }

            // Applied under both variants: ISHOW becomes 1, IRVEC 9, and KSIG the current layer
            // count. Restart and HydroModule must therefore be non-null.
            this.Restart.ISHOW = 1;
            this.HydroModule.IRVEC = 9;
            this.HydroModule.KSIG = this.Grid.KC;
        }
    }
}
