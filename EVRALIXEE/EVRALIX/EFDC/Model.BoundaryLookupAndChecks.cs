/*
 * Finds boundary cells and boundary groups in the model's five group lists (BcGroupLevel,
 * BcGroupFlow, BcGroupWR, BcGroupStruct, BcGroupJet), loads and saves ASCII input through an
 * IODiagnostic, and runs checks on the loaded data. The checks compare boundary cells, time
 * series, connectors and sediment settings against the grid, Timing.TBEGIN/TEND and module
 * switches, write their findings to the console, and give back a CheckEFDCDataResult or a message
 * string. ChecksQAQC chains CheckFields, CheckCellPointers and CheckSedimentTransport.
 * CheckMPIRestrictions gathers the domain-split checks into a single message.
 */
using System;
using EVRALIX.EFDC.Fields;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using System.Linq;


namespace EVRALIX.EFDC
{
    public partial class Model
    {
        /// <summary>
        /// The lists are searched in a fixed order: level, flow, BcGroupWR, structure, jet. The
        /// first hit whose runtime type matches the cell class of its list is returned, so a cell
        /// that sits in both a level and a flow group is reported as the level cell. If no typed
        /// match is found, the method returns retVal as the last lookup left it.
        /// </summary>
        public BoundaryCell FindBCCell(Cell cell)
        {
            // Groups are keyed by (i, j), where i is the grid column and j is the row.
            int i = cell.Col;
            int j = cell.Row;

            BoundaryCell retVal = null;
            foreach (BoundaryGroup BcGroup in BcGroupLevel)
            {
                retVal = BcGroup.FindBcCell(i, j);
                // The type test fails for null, so one test rejects both a miss and a hit of
                // another cell class, and the search moves on to the next group.
                if (retVal is BcLevelCell)
                    return retVal;
            }

            foreach (BoundaryGroup BcGroup in BcGroupFlow)
            {
                retVal = BcGroup.FindBcCell(i, j);
                if (retVal is BcFlowCell)
                    return retVal;
            }

            foreach (BoundaryGroup BcGroup in BcGroupWR)
            {
                retVal = BcGroup.FindBcCell(i, j);
                if (retVal is BcWRCell)
                    return retVal;
            }

            foreach (BoundaryGroup BcGroup in BcGroupStruct)
            {
                retVal = BcGroup.FindBcCell(i, j);
                if (retVal is BcStructCell)
                    return retVal;
            }

            foreach (BoundaryGroup BcGroup in BcGroupJet)
            {
                retVal = BcGroup.FindBcCell(i, j);
                if (retVal is BcJetPlumeCell)
                    return retVal;
            }

            return retVal;
        }

        /// <summary>
        /// The four open-boundary directions all resolve to BcGroupLevel. The other types each map
        /// to their own list. Example: iBCType cast to BoundaryType.North with Id 3 returns the
        /// first level group whose ID is 3. An unknown type, or no group with a matching ID, gives
        /// null.
        /// </summary>
        public BoundaryGroup FindBCGroup(int iBCType, int Id)
        {
            switch ((BoundaryType)iBCType)
            {
                case BoundaryType.South:
                case BoundaryType.East:
                case BoundaryType.West:
                case BoundaryType.North:
                    foreach (BoundaryGroup BcGroup in BcGroupLevel)
                    {
                        if (BcGroup.ID == Id)
                            return BcGroup;
                    }

                    break;
                case BoundaryType.Flow:
                    foreach (BoundaryGroup BcGroup in BcGroupFlow)
                    {
                        if (BcGroup.ID == Id)
                            return BcGroup;
                    }

                    break;
                case BoundaryType.WR:
                    foreach (BoundaryGroup BcGroup in BcGroupWR)
                    {
                        if (BcGroup.ID == Id)
                            return BcGroup;
                    }

                    break;
                case BoundaryType.Struct:
                    foreach (BoundaryGroup BcGroup in BcGroupStruct)
                    {
                        if (BcGroup.ID == Id)
                            return BcGroup;
                    }

                    break;
                case BoundaryType.JetPlume:
                    foreach (BoundaryGroup BcGroup in BcGroupJet)
                    {
                        if (BcGroup.ID == Id)
                            return BcGroup;
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Every Form held in m_objects is closed before ModelThread, if there is one, is aborted.
        /// Non-form objects in m_objects are left alone.
        /// </summary>
        public void Close()
        {
            foreach (Object o in m_objects)
            {
                if (o is Form)
                    (o as Form).Close();
            }
            if (ModelThread != null)
                ModelThread.Abort();
        }

        /// <summary>
        /// This only sets ThreadCancelled. No thread is stopped or joined here.
        /// </summary>
        public void Cancel()
        {
            ThreadCancelled = true;
        }

        /// <summary>
        /// The folder reaches LoadFromFiles only through diag.WorkPath, so with a null diag the
        /// folder is not passed on to the load.
        /// </summary>
        public void LoadASCII(
                  string folder,
                  IODiagnostic diag,
                  BackgroundWorker worker = null,
                  DoWorkEventArgs e = null
                  )
        {
            if (diag != null)
                diag.WorkPath = folder;

            this.LoadFromFiles(diag);
            // Latitude/longitude are recomputed only when no latitude was loaded (zero) and a UTM
            // zone is set (UTMZ non-zero).
            if(Latitude == 0 && UTMZ != 0)
                UpdateModelLatLon();

            // Read errors are shown to the user after loading rather than thrown, so the model can
            // stay partly loaded.
            if (diag != null && diag.ErrorCount > 0)
            {
                MessageBox.Show("Error(s) occured when reading input files\n\n" + diag.Errors, "Error Reading Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Unlike LoadASCII, diag is used without a null test, so callers must pass one. The format
        /// defaults to EEMS10.
        /// </summary>
        public void SaveASCII(string folder,
                              IODiagnostic diag, BackgroundWorker worker, DoWorkEventArgs e,
                              Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            diag.WorkPath = folder;
            SaveToFiles(diag, fileFormat);
        }

        /// <summary>
        /// The warning and error results from CheckCellPointers and the result of
        /// CheckSedimentTransport are not returned. The outcome shows only through console output
        /// and through flags and PrimaryId values changed on the model.
        /// </summary>
        public static void ChecksQAQC(Model model)
        {
            CheckFields(model);
            CheckEFDCDataResult CheckWarning = CheckEFDCDataResult.OK;
            CheckEFDCDataResult CheckError = CheckEFDCDataResult.OK;
            model.CheckCellPointers(ref CheckWarning, ref CheckError);
            model.CheckSedimentTransport();
        }

        /// <summary>
        /// Each optional field that has no data gets its flag set to NotUsed, so a flag never
        /// points at a missing field. Ice thickness is checked only when ice is on. The SEDZLJ
        /// erosion-rate field is checked only when sediment is on and the SEDZLJ option is
        /// selected.
        /// </summary>
        public static void CheckFields(Model model)
        {
            if (model.Topo == null)
                model.TopoFlag = (int)Fields.FieldFileType.NotUsed;

            if (model.Roughness == null)
                model.RoughnessFlag = (int)Fields.FieldFileType.NotUsed;

            if (model.Vegetation == null)
                model.VegetationFlag = (int)Fields.FieldFileType.NotUsed;

            if (model.Seepage == null)
                model.SeepageFlag = (int)Fields.FieldFileType.NotUsed;

            if (model.Wind == null)
                model.WindFlag = (int)Fields.FieldFileType.NotUsed;

            if (model.Pressure == null)
                model.PressureFlag = (int)Fields.FieldFileType.NotUsed;

            if (model.Rainfall == null)
                model.RainfallFlag = (int)Fields.FieldFileType.NotUsed;

            if (model.Evaporation == null)
                model.EvaporationFlag = (int)Fields.FieldFileType.NotUsed;

            if (model.WindShelter == null)
                model.WindShelterFlag = (int)Fields.FieldFileType.NotUsed;

            if (model.AtmShading == null)
                model.AtmShadingFlag = (int)Fields.FieldFileType.NotUsed;

            if (model.IsIceOn && model.IceThickness == null)
                model.IceThicknessFlag = (int)Fields.FieldFileType.NotUsed;

            if(model.IsSedimentOn && model.SedimentModule.IsSedZLJ && model.SedZLJ_ERate == null)
                model.SedZLJ_ERateFlag = (int)Fields.FieldFileType.NotUsed;

        }

        /// <summary>
        /// Control data is linked only when structure cells exist (NQCTLT &gt; 0), at least one
        /// lookup series or rule set exists, and NQCTL is non-zero. Every cell in BcGroupStruct is
        /// cast to BcStructCell, so any other cell type in those groups throws.
        /// </summary>
        public static void CheckStructureControl(Model model)
        {
            if (model.NQCTLT > 0)
            {
                if ((model.NQCTLSER > 0) || (model.NQCTRULES > 0))
                {
                    if (model.NQCTL == 0)
                        return;

                    foreach (BoundaryGroup BcGroup in model.BcGroupStruct)
                    {
                        foreach (BoundaryCell cbc in BcGroup.Cells)
                        {
                            BcStructCell bc = (BcStructCell)cbc;
                            ControlStructure ctls = bc.Control;
                            // Idx is 1-based. For example, Type 1 with Idx 2 takes QCTLSER[1]. An
                            // Idx of 0 or one beyond the list only prints an error and leaves the
                            // link unchanged. Control types other than 1, 2 and 3 are skipped.
                            int idx = ctls.Idx;
                            switch (ctls.Type)
                            {
                                case 1:
                                    // Gate Level table
                                    if (idx > 0 && idx <= model.QCTLSER.Count)
                                        ctls.Series = model.QCTLSER[idx - 1];
                                    else
                                        Console.WriteLine("Error {0} Control Structure {1} has no lookup table", idx, ctls.Name);

                                    break;
                                case 2:
                                case 3:
                                    if (idx > 0 && idx <= model.QCTRULES.Count)
                                    {
                                        ctls.Rules = model.QCTRULES[idx - 1];
                                        for (int r = 0; r < ctls.Rules.Trigger.Count; r++)
                                            if (ctls.Rules.Trigger[r].CurveID < 0 || ctls.Rules.Trigger[r].CurveID > model.STRSER.Count)
                                                Console.WriteLine("Error {0} Curve not found, Structure {1} has no Lookup Table", ctls.Rules.Trigger[r].CurveID, ctls.Name);
                                    }
                                    else
                                        Console.WriteLine("Error {0} Control Structure {1} has no control rule", idx, ctls.Name);
                                    break;
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// CheckWarning is only ever raised to WARNING, never reset, so it can carry results across
        /// several calls. Each empty group prints its own line.
        /// </summary>
        public void CheckBoundaryGroupCells(List<BoundaryGroup> GroupList, ref CheckEFDCDataResult CheckWarning)
        {
            foreach (BoundaryGroup Group in GroupList)
            {
                if (Group.Cells.Count == 0)
                {
                    Console.WriteLine("{0} Boundary cells not found", Group.Name);
                    CheckWarning = CheckEFDCDataResult.WARNING;
                }

            }

        }
        /// <summary>
        /// The empty-group scan runs over all five lists before flow series are checked.
        /// </summary>
        public void CheckCellPointers(ref CheckEFDCDataResult CheckWarning, ref CheckEFDCDataResult CheckError)
        {
            //check boundary custom cells
            CheckBoundaryGroupCells(BcGroupFlow, ref CheckWarning);
            CheckBoundaryGroupCells(BcGroupJet, ref CheckWarning);
            CheckBoundaryGroupCells(BcGroupLevel, ref CheckWarning);
            CheckBoundaryGroupCells(BcGroupStruct, ref CheckWarning);
            CheckBoundaryGroupCells(BcGroupWR, ref CheckWarning);

            //check boundary flow series
            foreach (BoundaryGroup Group in BcGroupFlow)
                if (Group.PrimaryId < 0 || Group.PrimaryId > NQSER)
                {
                    Console.WriteLine("{0} Invalid flow station", Group.Name);
                    Group.PrimaryId = 0;
                    CheckError = CheckEFDCDataResult.ERROR;
                }
        }

        /// <summary>
        /// Builds a flag per entry of SeriesList, marking the series that any flow, jet or level
        /// cell references through ICSER at the constituent's slot. ICSER is 1-based, so ICSER = 3
        /// marks used[2]. A value of 0, or one past SeriesList.Count, marks nothing.
        /// </summary>
        public bool[] GetUsedStationIndexes<T>(List<T> SeriesList, ConstituentType type) where T : EFDC_DataSeries
        {
            bool[] used = new bool[SeriesList.Count];
            for (int i = 0; i < SeriesList.Count; i++)
                used[i] = false;
            foreach (BoundaryGroup Group in BcGroupFlow)
            {
                // The foreach element type casts each flow cell to BcFlowCell. The jet and level
                // loops below make the same cast explicitly.
                foreach (BcFlowCell Cell in Group.Cells)
                {
                    int ICSER = Cell.ICSER[(int)type];
                    if (ICSER > 0 && ICSER <= SeriesList.Count)
                        used[ICSER - 1] = true;
                }
            }
            foreach (BoundaryGroup Group in BcGroupJet)
            {
                foreach (BoundaryCell cell in Group.Cells)
                {
                    BcJetPlumeCell Cell = (BcJetPlumeCell)cell;
                    int ICSER = Cell.ICSER[(int)type];
                    if (ICSER > 0 && ICSER <= SeriesList.Count)
                        used[ICSER - 1] = true;
                }
            }
            foreach (BoundaryGroup Group in BcGroupLevel)
            {
                foreach (BoundaryCell cell in Group.Cells)
                {
                    BcLevelCell Cell = (BcLevelCell)cell;
                    int ICSER = Cell.ICSER[(int)type];
                    if (ICSER > 0 && ICSER <= SeriesList.Count)
                        used[ICSER - 1] = true;
                }
            }

            return used;
        }

        /// <summary>
        /// Only series that some boundary uses are validated. The series type is taken from the
        /// first element, so the list is treated as holding one type. An empty list is OK at once.
        /// </summary>
        public CheckEFDCDataResult CheckValidSeries<T>(List<T> SeriesList, bool CheckAllTimeSeries = false) where T : EFDC_DataSeries
        {
            if (SeriesList.Count == 0)
                return CheckEFDCDataResult.OK;

            bool[] used = new bool[SeriesList.Count];
            for (int i = 0; i < SeriesList.Count; i++)
                used[i] = false;

            string prefix = String.Empty;

            switch (SeriesList[0].Type)
            {
                case DataSeriesType.Flow:
                    #region Flow BC
                    prefix = "Flow";
                    foreach (BoundaryGroup Group in BcGroupFlow)
                    {
                        foreach (BcFlowCell Cell in Group.Cells)
                        {
                            // Flow uses IQSERQ and level uses NPSER[0], both 1-based and bounded
                            // by NQSER and NPSER rather than by SeriesList.Count.
                            if (Cell.IQSERQ > 0 && Cell.IQSERQ <= NQSER)
                                used[Cell.IQSERQ - 1] = true;
                        }
                    }
                    #endregion
                    break;
                case DataSeriesType.Level:
                    #region Level BC
                    foreach (BoundaryGroup Group in BcGroupLevel)
                    {
                        foreach (BcLevelCell Cell in Group.Cells)
                        {
                            if (Cell.NPSER[0] > 0 && Cell.NPSER[0] <= NPSER)
                                used[Cell.NPSER[0] - 1] = true;
                        }
                    }

                    prefix = "Level";
                    #endregion
                    break;
                case DataSeriesType.Salinity:
                    // For constituents, the flags come from the model's own list for that
                    // constituent (SSER, TSER, DSER and so on) and are then indexed by position in
                    // SeriesList. When the module is off, used stays all false and nothing is
                    // checked.
                    if (IsSalinityOn)
                    {
                        used = GetUsedStationIndexes<TransportDataSeries>(SSER, ConstituentType.Salinity);
                        prefix = "Salinity";
                    }
                    break;
                case DataSeriesType.Temp:
                    if (IsTemperatureOn)
                    {
                        used = GetUsedStationIndexes<TransportDataSeries>(TSER, ConstituentType.Temperature);
                        prefix = "Temperature";
                    }
                    break;
                case DataSeriesType.Dye:
                    if (IsDyeOn)
                    {
                        used = GetUsedStationIndexes<ConcentrationDataSeries>(DSER, ConstituentType.Dye);
                        prefix = "Dye";
                    }
                    break;
                case DataSeriesType.Toxics:
                    if (IsToxicsOn)
                    {
                        used = GetUsedStationIndexes<ConcentrationDataSeries>(TXSER, ConstituentType.Toxic);
                        prefix = "Toxic";
                    }
                    break;
                case DataSeriesType.ToxDry:
                    if (IsToxicsOn)
                    {
                        used = GetUsedStationIndexes<ConcentrationDataSeries>(TXDRY, ConstituentType.Toxic);
                        prefix = "ToxicDry";
                    }
                    break;
                case DataSeriesType.ToxWet:
                    if (IsToxicsOn)
                    {
                        used = GetUsedStationIndexes<ConcentrationDataSeries>(TXWET, ConstituentType.Toxic);
                        prefix = "ToxicWet";
                    }
                    break;
                case DataSeriesType.Cohesive:
                    if (IsCohesiveOn)
                    {
                        used = GetUsedStationIndexes<ConcentrationDataSeries>(SDSER, ConstituentType.Cohesive);
                        prefix = "Cohesive";
                    }
                    break;
                case DataSeriesType.NonCohesive:
                    if (IsNoncohesiveOn)
                    {
                        used = GetUsedStationIndexes<ConcentrationDataSeries>(SNSER, ConstituentType.NonCohesive);
                        prefix = "NonCohesive";
                    }
                    break;
                case DataSeriesType.WaterQuality:
                    if (IsWaterQualityOn)
                    {
                        used = GetUsedStationIndexes<WaterQualityDataSeries>(WQModule.CWQSR, ConstituentType.WQ);
                        prefix = "WaterQuality";
                    }
                    break;
                // Every atmospheric series is treated as used. An unrecognised type marks none, so
                // it always returns OK.
                case DataSeriesType.Atmospheric:
                    #region Atmospheric
                    for (int i = 0; i < SeriesList.Count; i++)
                        used[i] = true;
                    #endregion
                    break;
                default: prefix = ""; break;
            }

            CheckEFDCDataResult ret = CheckEFDCDataResult.OK;
            for (int i = 0; i < SeriesList.Count; i++)
            {
                EFDC_DataSeries Series = SeriesList[i];
                if (used[i])
                {
                    // A used series needs at least two records spanning TBEGIN..TEND, with no
                    // tolerance. Example: TBEGIN = 0, TEND = 10 and times 0.5…12 fail only the
                    // start test. A single record prints "Warning" yet still sets ERROR.
                    if (Series.RowCnt > 0)
                    {
                        if (Series.RowCnt < 2)
                        {
                            Console.WriteLine("Warning {0} Time Series {1} has only 1 data record", prefix, Series.Name);
                            ret = CheckEFDCDataResult.ERROR;
                        }
                        else
                        {
                            if (Series.Times[0] > this.Timing.TBEGIN)
                            {
                                Console.WriteLine("Error {0} Time Series {1} does not have a record that corresponds with TBEGIN", prefix, Series.Name);
                                ret = CheckEFDCDataResult.ERROR;
                            }
                            if (Series.Times[Series.RowCnt - 1] < this.Timing.TEND)
                            {
                                Console.WriteLine("Error {0} Time Series {1} does not have a record that corresponds with TEND", prefix, Series.Name);
                                ret = CheckEFDCDataResult.ERROR;
                            }
                        }
                    }
                    else
                    {
                        // fail due to no data records
                        Console.WriteLine("Error {0} Time Series {1} does not have data", prefix, Series.Name);
                        ret = CheckEFDCDataResult.ERROR;
                    }
                }
            }

            return (ret);

        }

        /// <summary>
        /// Every check runs, with no early return, so msg gathers all failures and ret is false if
        /// any check fails. msg always starts with the header line, even when ret is true, so
        /// callers must test ret rather than msg.
        /// </summary>
        public bool CheckMPIRestrictions(out string msg)
        {
            msg = "Errors exist in the sim that will cause the MPI version to crash.\n";
            bool ret = true;

            // MPI Bound check
            string gc = Grid.CheckGhostCells();

            if(!String.IsNullOrEmpty(gc))
            {
                msg += gc;
                ret = false;
            }

            // The MPI path needs IS2TIM non-zero, ISGWIE zero and no segmented channels. Each
            // violation adds its own line.
            if (HydroModule.IS2TIM == 0)
            {
                msg += "Not implemented: 2nd Order hydro is off and is required\n";
                ret = false;
            }

            if (GroundwaterModule.ISGWIE > 0)
            {
                msg += "Not implemented: Groundwater is on and is required to be off\n";
                ret = false;
            }

            if (ModChan.SegChan.Count > 0)
            {
                msg += "Not implemented: Segmented Channel is on and is required to be off\n";
                ret = false;
            }

            string s = CheckFlowBoundary(BcGroupFlow, "Flow");
            if (!String.IsNullOrEmpty(s))
            {
                msg += s;
                ret = false;
            }

            s = CheckBoundary(BcGroupWR, "Water Withdarwal");
            if (!String.IsNullOrEmpty(s))
            {
                msg += s;
                ret = false;
            }

            s = CheckStruct();
            if (!String.IsNullOrEmpty(s))
            {
                msg += s;
                ret = false;
            }

            s = CheckConnectors<NorthSouthConnector>(Grid.NS, "N/S");
            if (!String.IsNullOrEmpty(s))
            {
                msg += s;
                ret = false;
            }

            s = CheckConnectors<EastWestConnector>(Grid.EW, "E/W");
            if (!String.IsNullOrEmpty(s))
            {
                msg += s;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns at the first problem: an upstream cell not on the grid, upstream and downstream
        /// cells in different domains, or NQCTYP 3 or 4. A missing downstream cell skips only the
        /// domain comparison.
        /// </summary>
        private string CheckStruct()
        {
            string outLine = "Structure Inside an MPI Boundary: ";
            foreach (BoundaryGroup Group in BcGroupStruct)
            {
                foreach (BcStructCell cell in Group.Cells)
                {
                    //check upstream 
                    Cell up = cell.GetGridCell(0);
                    if (up == null)
                        return String.Format("{0} {1} cannot be found", outLine.ToLower(), cell.Address(0));

                    Cell dn = cell.GetGridCell(1);
                    if (up != null && dn != null && up.Domain != dn.Domain)
                        return String.Format("{0} {1}", outLine, Group.Name);

                    if (cell.NQCTYP == 3 || cell.NQCTYP==4)
                        return "On/Off or Orifice " + Group.Name;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Same upstream/downstream domain test as CheckStruct, without the structure-type rule.
        /// The name is lower-cased only in the not-found message.
        /// </summary>
        private string CheckBoundary(List<BoundaryGroup> brgs, string name)
        {
            foreach (BoundaryGroup Group in brgs)
            {
                foreach (BoundaryCell cell in Group.Cells)
                {
                    Cell up = cell.GetGridCell(0);
                    if (up == null)
                        return String.Format("{0} {1} cannot be found", name.ToLower(), cell.Address(0));

                    Cell dn = cell.GetGridCell(1);
                    if (up != null && dn != null && up.Domain != dn.Domain)
                        return String.Format("{0} Boundary {1}", name, Group.Name);
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Only groups with flow multiplier 6 or 7 are checked. All their upstream cells must share
        /// one domain. iDomain is reset per group, and -1 means no domain has been seen yet.
        /// Example: cells in domains 2, 2, 3 fail on the third cell.
        /// </summary>
        private string CheckFlowBoundary(List<BoundaryGroup> brgs, string name)
        {
            foreach (BoundaryGroup Group in brgs)
            {
                int iDomain = -1;
                if (Group.FlowMultiplier == BoundaryFlowMultiplier.BoundaryFlowMultiplier6 || Group.FlowMultiplier == BoundaryFlowMultiplier.BoundaryFlowMultiplier7)
                {
                    foreach (BoundaryCell cell in Group.Cells)
                    {
                        Cell up = cell.GetGridCell(0);
                        if (up == null)
                            return String.Format("{0} {1} cannot be found", name.ToLower(), cell.Address(0));

                        if (iDomain < 0)
                            iDomain = up.Domain;
                        else if (up.Domain != iDomain)
                            return String.Format("{0} Boundary {1}", name, Group.Name);
                    }
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Each connector needs both end cells, and they must share a domain. The first failing
        /// connector ends the scan. Only the missing-cell message ends with a newline.
        /// </summary>
        private string CheckConnectors<T>(List<T> a, string name) where T : CellConnector
        {
            foreach (T item in a)
            {
                CellConnector Connector = item;
                Cell up = Connector.First;
                Cell dn = Connector.Second;

                if (up == null || dn == null)
                    return String.Format("{0} Connector can't be found.\n", name);

                if (up.Domain != dn.Domain)
                    return String.Format("{0} Connector", name);
            }

            return String.Empty;
        }

        /// <summary>
        /// True only when both cells exist and lie in different domains. A missing cell gives
        /// false.
        /// </summary>
        private bool CheckIndex(int iUpC, int jUpC, int iDnC, int jDnC)
        {
            Cell up = Grid.Cell(iUpC, jUpC); // set for 2D
            Cell dn = Grid.Cell(iDnC, jDnC); // set for 2D
            return (up != null && dn != null && up.Domain != dn.Domain);
        }

        /// <summary>
        /// With a single atmospheric series, or when IsEFDC_GVC is set, the series are validated
        /// directly; CheckValidSeries treats every atmospheric series as used. Otherwise only the
        /// time coverage of AtmMap is reported. Times[0,0] is the first interval's start and
        /// Times[1, last] the last interval's end, each compared to TBEGIN/TEND unless
        /// CommonLib.isClose matches them with tolerance 0.0001.
        /// </summary>
        public CheckEFDCDataResult CheckASER()
        {
            EFDC_Weight W = AtmModule.AtmMap;
            CheckEFDCDataResult CheckWarning = CheckEFDCDataResult.OK;

            if (NASER == 1 || IsEFDC_GVC)
            {
                return CheckValidSeries<AtmosphericDataSeries>(AtmModule.ASER);
            }
            else
            {
                if (W != null)
                {
                    if (W.TimeCount >= 1 && W.Times[0, 0] > this.Timing.TBEGIN &&
                      !CommonLib.isClose(W.Times[0, 0], this.Timing.TBEGIN, 0.0001))
                    {
                        Console.WriteLine("Error Wind Data Does not have a time interval with a starting date that corresponds with TBEGIN");
                    }

                    if (W.TimeCount > 1 && W.Times[1, W.TimeCount - 1] < this.Timing.TEND &&
                      !CommonLib.isClose(W.Times[1, W.TimeCount - 1], this.Timing.TEND, 0.0001))
                    {
                        Console.WriteLine("Error: Wind Data Does not have a time interval with an ending date that corresponds with TEND {0}", W.TimeCount);
                    }
                }
            }

            // In the mapped branch CheckWarning is never changed, so coverage gaps are printed but
            // OK is returned.
            return CheckWarning;

        }

        /// <summary>
        /// Each wind series with WIND_HEIGHT below 0.1 is reported and makes the result ERROR.
        /// Example: a height of 0.05 gives ERROR. Coverage of the WindMap intervals is checked only
        /// when NWSER &gt; 1 and, as in CheckASER, is printed without changing the result.
        /// </summary>
        public CheckEFDCDataResult CheckWSER()
        {
            CheckEFDCDataResult CheckWarning = CheckEFDCDataResult.OK;

            foreach (WindDataSeries i in WindModule.WSER)
            {
                if (i.WIND_HEIGHT < 0.1)
                {
                    Console.WriteLine("Warning {0} Wind Name has zero height", i.Name);
                    CheckWarning = CheckEFDCDataResult.ERROR;
                }
            }

            if (NWSER > 1)
            {
                EFDC_Weight W = WindModule.WindMap;
                if (W != null)
                {
                    if (WindModule.WindMap.TimeCount >= 1 && W.Times[0, 0] > this.Timing.TBEGIN &&
                      !CommonLib.isClose(W.Times[0, 0], this.Timing.TBEGIN, 0.0001))
                    {
                        Console.WriteLine("Error Wind Data Does not have a time interval with a starting date that corresponds with TBEGIN");
                    }

                    if (W.TimeCount > 1 && W.Times[1, W.TimeCount - 1] < this.Timing.TEND &&
                      !CommonLib.isClose(W.Times[1, W.TimeCount - 1], this.Timing.TEND, 0.0001))
                    {
                        Console.WriteLine("Error: Wind Data Does not have a time interval with an ending date that corresponds with TEND {0}", W.TimeCount);
                    }
                }
            }

            return CheckWarning;
        }

        /// <summary>
        /// The branch is entered for ISTOPT[2] equal to 1 or above 3. Example: ISTOPT[2] = 4 with
        /// NWSER = 0 prints the wind message. The result is always the enum value cast from 2,
        /// whatever is printed.
        /// </summary>
        public CheckEFDCDataResult CheckTempOptions()
        {
            int ret = 2;
            if (ISTOPT[2] == 1 || ISTOPT[2] > 3)
            {
                if (ISTOPT[2] > 0)
                {
                    if (NWSER < 1)
                    {
                        Console.WriteLine("Heat Exchange requires wind data!");
                    }

                    if (NASER < 1)
                    {
                        Console.WriteLine("Heat Exchange requires atmospheric data!");
                    }
                }
            }
            return (CheckEFDCDataResult)ret;
        }

        public CheckEFDCDataResult CheckSedimentTransport()
        {
            CheckEFDCDataResult ret = CheckEFDCDataResult.OK;

            if (IsSedimentOn)
            {
                SedimentModule SM = SedimentModule;
                SedimentBed SB = SedimentBed;
                SedOrigModule SO = SedORG;

                // The layer count runs only for a cold start (ISRESTI = 0) with no flume data,
                // ISNDAL = 2, IALSTUP >= 0 and IALTYP = 0.
                if (SB.NSEDFLUME == 0 && Restart.ISRESTI == 0 && SO.ISNDAL == 2 && SO.IALSTUP >= 0 && SO.IALTYP == 0)
                {
                    int topLayerIdx;
                    int top1cnt = 0;
                    foreach (Cell c in Grid.Cells)
                    {
                        // Cell IDs are 1-based, so ID - 1 indexes TopLayerIC. A cell counts when
                        // its initial top-layer thickness is within 0.001 of HBEDAL.
                        topLayerIdx = SM.TopLayerIC[c.ID - 1];
                        if (SM.ThicknessIC[topLayerIdx].Length > 0 && CommonLib.isClose(SM.ThicknessIC[topLayerIdx][0], SO.HBEDAL, 0.001))
                            top1cnt++;
                    }

                    // Integer division makes the threshold 0 when LC < 10 and 1 otherwise.
                    // Example: LC = 50 gives Min(5, 1) = 1, so two or more matching cells trigger
                    // the message. ret is never changed, so OK is returned.
                    if (top1cnt > Math.Min(Grid.LC / 10, 1))
                    {
                        if (SO.IALSTUP == 0)
                            Console.WriteLine("SEDZLJ tries to collect internal SAP based on unchanged layer!");
                        else if (SO.IALSTUP > 0)
                            Console.Write("SEDZLJ does not tries to collect internal SAP since top layer changed!");
                    }
                }
            }

            return ret;
        }

    }
}
