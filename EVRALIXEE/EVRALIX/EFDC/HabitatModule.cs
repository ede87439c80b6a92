/*
 * Loads, holds, evaluates and writes habitat analysis settings for a model grid. Two INI layouts
 * are handled: a suitability-curve file, read by ReadHabitatSFile into HabHSC, and a criteria
 * file, read by ReadCriteriaFile into HabitatCriteria. Each reader takes the run section first,
 * then the VAR1.. sections, then the TVSQ curve, and UpdateParam binds each variable to a model
 * parameter through its Par. HabitatCriteria_Series and HSC_Series then sample those parameters
 * for one time step over the whole grid or a cell list, reading nHab and the variable arrays
 * through the model's HabitatModule. The two writers emit the keys the readers take back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Newtonsoft.Json;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Run-level fields are overwritten in place by whichever reader runs, so the fields reflect
    /// the last file loaded. The variable arrays stay null until the matching reader has run.
    /// </summary>
    public class HabitatModule
    {
        /// <summary>
        /// Criteria variables from the VAR sections of a criteria file. The array has one slot per
        /// consecutive named section, from 0 to 5, and HabitatCriteria_Series reads slots
        /// 0..nHab-1.
        /// </summary>
        public HabitatType[] HabitatCriteria;

        /// <summary>
        /// Read from and written back under the SubDomainFile key of either file type.
        /// </summary>
        public string HabitatSubDomainFile;
        /// <summary>
        /// Starts as "HabitatRun" from the constructor. A reader sets it from RunName, or to "HSC"
        /// or "HCL" when that key is absent.
        /// </summary>
        public string HabitatRun;

        /// <summary>
        /// Read from StartTime. When the key is missing it defaults to the model's Timing.TBEGIN.
        /// </summary>
        public double HabStart;
        /// <summary>
        /// Read from EndTime. When the key is missing it defaults to the model's Timing.TEND.
        /// </summary>
        public double HabEnd;
        public float HabRAvg;

        public long HabCellView;

        /// <summary>
        /// Read from the Averaging key, or -1 when the key is absent.
        /// </summary>
        public int HabAvg;
        /// <summary>
        /// Number of variables the series methods loop over. The curve reader caps it at the number
        /// of VAR sections found. The criteria reader caps it at 5.
        /// </summary>
        public int nHab;

        /// <summary>
        /// Read from the Isolate key, or false when the key is absent.
        /// </summary>
        public bool HabCells;

        // 0 = None
        // 1 = Criteria
        // 2 = HSC
        public int HabitatAnalysis;

        /// <summary>
        /// Curve variables from the VAR sections of a suitability file. The array has one slot per
        /// consecutive named section, and HSC_Series reads slots 0..nHab-1.
        /// </summary>
        public HSCType[] HabHSC;

        /// <summary>
        /// Written under IndexFile by both writers, so both file types share this one field.
        /// </summary>
        public string HSCIndexFile;
        /// <summary>
        /// Only the suitability reader and writer touch RawIndexFile. A criteria load leaves the
        /// previous value in place.
        /// </summary>
        public string HSCRawIndexFile;

        public string HSCSettings;
        public string HCLSettings;

        /// <summary>
        /// Replaced with a fresh series on every read. With no TVSQData key the series is empty.
        /// </summary>
        public TimeSeriesData TVSQ;

        /// <summary>
        /// Both readers return false at once when this is null. UpdateParam and the series methods
        /// dereference it without a check.
        /// </summary>
        private Model myModel;

        /// <summary>
        /// Only the names are set here. HabHSC, HabitatCriteria and TVSQ stay null until a file has
        /// been read.
        /// </summary>
        public HabitatModule(Model model)
        {
            HabitatRun = "HabitatRun";
            HSCSettings = "HSCSettings_1";
            HCLSettings = "HCLSettings_1";

            myModel = model;
        }

        /// <summary>
        /// Empty in this class. A derived class can override it.
        /// </summary>
        public virtual void UpdateCellIndices() { }

        /// <summary>
        /// Codes 2 to 8 are valid only when that model module is on; every other code passes.
        /// </summary>
        public bool CheckParameter(int Param)
        {
            switch (Param)
            {
                // Any false result from this switch makes ReadHscVariable or ReadCriteriaVariable
                // fail, which stops the whole file load.
                case 1:
                    return true;
                case 2:
                    return myModel.IsSalinityOn;
                case 3:
                    return myModel.IsTemperatureOn;
                case 4:
                    return myModel.IsDyeOn;
                case 5:
                    return myModel.IsToxicsOn;
                case 6:
                    return myModel.IsCohesiveOn;
                case 7:
                    return myModel.IsNoncohesiveOn;
                case 8:
                    return myModel.IsWaterQualityOn;
                default:
                    return true;
            }
        }
        /// <summary>
        /// The HSC section must be read first so that nHab exists before ReadHFC_200910 caps it. If
        /// a variable is rejected, the method returns false before TVSQ is reread, and HabHSC keeps
        /// null slots from that variable onward. HSC_Series skips those null slots.
        /// </summary>
        public bool ReadHabitatSFile(string strFileName)
        {
            if (myModel == null)
                return false;

            // The using block disposes the IniFile on both the early return and the normal path.
            using (IniFile ini = new IniFile(strFileName))
            {
                ReadIniFile_HSC(ini, "HSC");

                if (!ReadHFC_200910(ini))
                    return false;

                ReadTvsq(ini, "TVSQ");
            }

            return true;
        }

        /// <summary>
        /// Mirrors ReadHabitatSFile for the criteria layout. The HCL section comes first, then the
        /// VAR sections, then TVSQ, and a rejected variable returns false and leaves later slots
        /// null.
        /// </summary>
        public bool ReadCriteriaFile(string strFileName)
        {
            if (myModel == null)
                return false;

            using (IniFile ini = new IniFile(strFileName))
            {
                ReadIniFile_HCL(ini, "HCL");

                if (!ReadCriteriaVariables(ini))
                    return false;

                ReadTvsq(ini, "TVSQ");
            }

            return true;
        }
        /// <summary>
        /// Unlike the criteria reader, nHab is not capped here but by ReadHFC_200910.
        /// </summary>
        void ReadIniFile_HSC(IniFile ini, string section)
        {
            HabitatRun = ini.ReadString(section, "RunName", "HSC");
            HabitatAnalysis = ini.ReadInteger(section, "Type", 0);
            HabitatSubDomainFile = ini.ReadString(section, "SubDomainFile", "");
            HSCIndexFile = ini.ReadString(section, "IndexFile", "");
            HSCRawIndexFile = ini.ReadString(section, "RawIndexFile", "");
            // ReadFloat returns a double, which HabStart takes directly. When StartTime and
            // EndTime are missing, the fields fall back to the model's timing bounds.
            HabStart = ini.ReadFloat(section, "StartTime", myModel.Timing.TBEGIN);
            HabEnd = ini.ReadFloat(section, "EndTime", myModel.Timing.TEND);
            HabAvg = ini.ReadInteger(section, "Averaging", -1);
            HabCells = ini.ReadBoolean(section, "Isolate", false);
            nHab = ini.ReadInteger(section, "Variables", 0);
        }
        /// <summary>
        /// Reads the same keys as the HSC section except RawIndexFile. nHab is capped at 5 to match
        /// the at most five VAR sections that can be read.
        /// </summary>
        void ReadIniFile_HCL(IniFile ini, string section)
        {
            HabitatRun = ini.ReadString(section, "RunName", "HCL");
            HabitatAnalysis = ini.ReadInteger(section, "Type", 0);
            HabitatSubDomainFile = ini.ReadString(section, "SubDomainFile", ""); 
            HSCIndexFile = ini.ReadString(section, "IndexFile", ""); 
            HabStart = ini.ReadFloat(section, "StartTime", myModel.Timing.TBEGIN); 
            HabEnd = ini.ReadFloat(section, "EndTime", myModel.Timing.TEND);  
            HabAvg = ini.ReadInteger(section, "Averaging", -1); 
            HabCells = ini.ReadBoolean(section, "Isolate", false);  
            nHab = ini.ReadInteger(section, "Variables", 0); 
            if (nHab > 5) 
                nHab = 5; 
        }
        /// <summary>
        /// Counts consecutive VAR1..VAR5 sections with a VariableName and stops at the first gap,
        /// so later sections are ignored. nHab is read separately and is capped to this
        /// count.
        /// </summary>
        bool ReadHFC_200910(IniFile ini)
        {
            int i = 0;
            for (; i < 5; i++)
            {
                string s = string.Format("VAR{0}", (i + 1));
                if (ini.ReadString(s, "VariableName", string.Empty).Equals(string.Empty))
                    break;
            }
            // The array is sized to the count the scan found. For example, with Variables=4 but
            // only VAR1 and VAR2 named, i is 2, nHab becomes 2, and HSC_Series never indexes past
            // HabHSC.
            HabHSC = new HSCType[i];
            if (nHab > i)
                nHab = i;
            // Sections are read in order. The first rejected section returns false, so slots at
            // and after it stay null.
            for (int n = 0; n < i; n++)
            {
                string s = string.Format("VAR{0}", (n + 1));
                if (!ReadHscVariable(ini, s, n))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Reads one curve variable into HabHSC[n]. Its code is checked before the curve is built,
        /// and on rejection the slot is never assigned. HSCData gives the number of X/Y pairs, and
        /// a missing pair key reads as 0.0.
        /// </summary>
        bool ReadHscVariable(IniFile ini, string s, int n)
        {
            HSCType HABHSC = new HSCType();
            HABHSC.Desc = ini.ReadString(s, "Desc", string.Empty);
            HABHSC.ShowValues = ini.ReadBoolean(s, "ShowValues", false);
            HABHSC.iParam = ini.ReadInteger(s, "iParam", 0);
            HABHSC.Class = ini.ReadInteger(s, "Class", 0);
            HABHSC.KMin = ini.ReadInteger(s, "KMin", 0);
            HABHSC.KMax = ini.ReadInteger(s, "KMax", 0);
            HABHSC.Layer = ini.ReadInteger(s, "Layer", 0);
            int num2 = ini.ReadInteger(s, "HSCData", 0);
            if (!CheckParameter(HABHSC.iParam))
                return false;
            HABHSC.HSC = new TimeSeriesData();
            for (int index = 0; index < num2; ++index)
            {
                // The key is built by concatenation, giving X1, X2 and so on. The format string
                // has no placeholder, so the extra argument does nothing.
                string s1 = string.Format("X" + (index + 1), 0);
                var num = (float) ini.ReadFloat(s, s1, 0.0);
                string s2 = string.Format("Y" + (index + 1), 0);
                var num3 = (float) ini.ReadFloat(s, s2, 0.0);
                // Points are added in file order. HSC_Series copies them unchanged into the arrays
                // it passes to interpolation.
                HABHSC.HSC.AddPoint(num, num3);
            }
            HabHSC[n] = HABHSC;
            // Par is bound only after the slot is stored. An iParam that UpdateParam does not map
            // leaves Par null, and HSC_Series then skips the variable unless iParam is 1000.
            UpdateParam(HABHSC);
            return true;
        }

        /// <summary>
        /// Reads rows of "cell layer value", split on blanks. A value is kept only when
        /// Grid.Cell(cell, layer) exists, so the array follows file order rather than cell numbers,
        /// and HSC_Series reads it by position l. ChanelIdx is nulled first, so a blank name, a
        /// missing file or a read error leaves it null. HSC_Series then uses 1 for every cell.
        /// </summary>
        public void LoadChanelIdx(string fileName, ref float[] ChanelIdx)
        {
            ChanelIdx = null;
            if (string.IsNullOrWhiteSpace(fileName))
                return;
            if (!File.Exists(fileName))
                return;

            try
            {
                using (StreamReader fi = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    string strLine = "";
                    string[] strData;
                    int cellIdx = 0;
                    int layerIdx = 0;
                    List<float> deval = new List<float>();
                    float val = 0.0f;

                    var commentchar = Utilities.Comments;

                    do
                    {
                        // Each line is trimmed and upper-cased. A line whose first character is in
                        // Utilities.Comments is skipped, but reading continues.
                        strLine = fi.ReadLine().Trim().ToUpper();
                        if (strLine.Length > 0 && !commentchar.Contains(strLine[0]))
                        {
                            strData = Regex.Split(strLine, CommonLib.blankDelimiter);
                            // A failed TryParse sets the out value to 0, so a bad cell or layer
                            // field is looked up as 0. A row with fewer than three fields throws,
                            // and the catch below reports it.
                            int.TryParse(strData[0], out cellIdx);
                            int.TryParse(strData[1], out layerIdx);

                            if (myModel.Grid.Cell(cellIdx, layerIdx) != null)
                            {
                                // A value that fails to parse is stored as 0.
                                float.TryParse(strData[2], out val);
                                deval.Add(val);
                            }
                        }
                    }
                    while (!fi.EndOfStream && !string.IsNullOrEmpty(strLine));

                    // The array is built only after a full read, so an exception leaves ChanelIdx
                    // null.
                    ChanelIdx = deval.ToArray();
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Binds Par for a variable from its iParam code. A code with no case here, or code 8 with
        /// water quality off, leaves Par as it was. For a freshly read variable, that means null.
        /// </summary>
        public void UpdateParam(HabitatType hscType)
        {
            int i = hscType.iParam;
            switch (i)
            {
                case -3:
                    hscType.Par = myModel.GetParameter(Parameters.Bottom_Elevation);
                    break;
                case -4:
                    hscType.Par = myModel.GetParameter(Parameters.ShearTot);
                    break;
                case 0:
                    hscType.Par = myModel.GetParameter(Parameters.WaterDepth);
                    break;
                case -10:
                    hscType.Par = myModel.GetParameter(Parameters.VelMag);
                    break;
                case 106:

                    hscType.Par = myModel.GetParameter(Parameters.ExtinctionCoeff);
                    break;
                case -6:
                    hscType.Par = myModel.GetParameter(Parameters.TSS);
                    break;
                case 1:
                    hscType.Par = myModel.GetParameter(Parameters.VelFlow);
                    break;
                case 2:
                    hscType.Par = myModel.GetParameter(Parameters.Salinity);
                    break;
                case 3:
                    hscType.Par = myModel.GetParameter(Parameters.Temperature);
                    break;
                case 4:
                    hscType.Par = myModel.GetParameter(Parameters.Dye);
                    break;
                case 5:
                    hscType.Par = myModel.GetParameter(Parameters.Toxics);
                    break;
                case 6:
                    hscType.Par = myModel.GetParameter(Parameters.SED);
                    break;
                case 7:
                    hscType.Par = myModel.GetParameter(Parameters.SND);
                    break;
                case 8:

                    // Algae and WQ..
                    if (myModel.IsWaterQualityOn)
                    {
                        Parameters parm = Parameters.None;
                        // Class picks the water quality parameter by offset. For example, Class 5
                        // gives 1705 and Class 23 gives 1724, because classes 23 to 57 shift up by
                        // one. Class 96 gives 1760 and Class 99 gives 1763. Any other class keeps
                        // Parameters.None, and that value is passed to GetParameter.
                        if (hscType.Class > 0 && hscType.Class < 58)
                        {
                            if (hscType.Class > 22 && hscType.Class < 58)
                                parm = (Parameters)(1700 + 1 + hscType.Class);
                            else
                                parm = (Parameters)(1700 + hscType.Class);
                        }
                        else if (hscType.Class >= 96 && hscType.Class <= 99)
                            parm = (Parameters)(1700 + (hscType.Class - 36));

                        hscType.Par = myModel.GetParameter(parm);
                    }
                    break;
                default:
                    // Code 1000 is matched here in the default branch. Every other unlisted code
                    // leaves Par unchanged.
                    if (i == 1000)
                        hscType.Par = myModel.GetParameter(Parameters.ChanelIndex);
                    break;
            }
        }

        /// <summary>
        /// Evaluates every criteria variable for one time step and returns its raw values per
        /// variable. For each cell, temp records a pass as 1 or a fail as 0, and tempIndex counts
        /// the passes. HabIdx becomes the product of the temp values when the count equals nHab,
        /// and 0 otherwise. The caller must size saveVal and thicks to at least LC. thicks ends
        /// with the value from the last variable processed.
        /// </summary>
        public float[][] HabitatCriteria_Series(double time, int timeIdx, float[] Depth,
            ref double[] HabIdx, ref double[] saveVal, ref int SaveHsc, ref float[] thicks, int[] cellIdx = null)
        {
            // With a cell list, results follow the list's order. Without one, results cover all LC
            // grid cells.
            int LC = cellIdx == null ? myModel.Grid.LC : cellIdx.Length;
            int[] tempIndex = new int[LC];
            // Rows for skipped variables, where the slot or its Par is null, stay null in the
            // returned array.
            float[][] columnData = new float[myModel.HabitatModule.nHab][];
            float[][] temp = new float[myModel.HabitatModule.nHab][];

            // Blank index Map
            HabIdx = new double[LC];
            // temp gets a row for every variable, so the final product can read temp[n][l] even
            // for skipped variables.
            ArrayResize.Resize2D(ref temp, myModel.HabitatModule.nHab, LC);
            
            for (int l = 0; l < LC; l++)
            {
                HabIdx[l] = 1;
                tempIndex[l] = 0;
            }
            for (int n = 0; n < myModel.HabitatModule.nHab; n++)
            {
                HabitatType habitatType = myModel.HabitatModule.HabitatCriteria[n];

                LayerOptions layerOptions = new LayerOptions();

                if (habitatType != null && habitatType.Par != null)
                {
                    layerOptions.ClassOption = habitatType.Class;
                    layerOptions.LayerOption = habitatType.Layer;

                    columnData[n] = new float[LC];

                    // Extinction coefficient
                    if (habitatType.iParam == 106)
                    {
                        float[][] vals = habitatType.Par.GetPlanViewValues(time, timeIdx, layerOptions, cellIdx);

                        for (int l = 0; l < LC; l++)
                        {
                            columnData[n][l] = vals[0][cellIdx[l]];
                            temp[n][l] = columnData[n][l];

                            if (habitatType.ShowValues || n == 0)
                            {
                                SaveHsc = n;
                                saveVal[l] = columnData[n][l];
                            }

                            // If within bounds .. Add
                            if (temp[n][l] > 0) tempIndex[l]++;
                        }
                    }
                    // Single Layer data
                    else if (habitatType.Layer >= 0)
                    {
                        float[][] parVals = null;

                        // Water depth, code 0, comes from the caller's Depth array rather than the
                        // parameter. Depth must follow the same cell order and have LC entries.
                        if (habitatType.iParam != 0)
                        {
                            parVals = habitatType.Par.GetPlanViewValues(time, timeIdx, layerOptions, cellIdx);
                        }
                        else
                        {
                            ArrayResize.Resize2D(ref parVals, 1, LC);
                            for (int l = 0; l < LC; l++)
                                parVals[0][l] = Depth[l];
                        }

                        // ..process for last time step or available results
                        for (int l = 0; l < LC; l++)
                        {
                            columnData[n][l] = parVals[0][l];

                            // ACCOUNT FOR CELLS WITH HABITAT TYPE 
                            if (Utilities.IsBetween(columnData[n][l], habitatType.vMin, habitatType.vMax))
                            {
                                tempIndex[l]++;
                                temp[n][l] = 1;

                                if (habitatType.ShowValues || n == 0)
                                {
                                    SaveHsc = n;
                                    saveVal[l] = columnData[n][l];
                                }
                            }
                            else
                                temp[n][l] = 0;
                             
                            // Layer counts from 1 here, so Layer-1 is the grid layer passed to
                            // DZCK. For Layer 0, thicks is 1.
                            thicks[l] = habitatType.Layer == 0 ? 1 : myModel.Grid.DZCK(cellIdx == null ? l : cellIdx[l], habitatType.Layer - 1, 1f);
                        }
                    }
                    // Layer Weighted
                    else if (habitatType.Layer == -1)
                    {
                        float[][] layeredVals = null;

                        layeredVals = habitatType.Par.GetLayeredValues(time, timeIdx, layerOptions, cellIdx);

                        int tmpKMax;
                        for (int l = 0; l < cellIdx.Length; l++)
                        {
                            Cell tmpCell = myModel.Grid.Cells[cellIdx[l]];
                            // KM is the larger of KMin and the cell's KL.
                            int KM = habitatType.KMin < tmpCell.KL ? tmpCell.KL : habitatType.KMin;
                            tmpKMax = habitatType.KMax < tmpCell.KL ? tmpCell.KL : habitatType.KMax;
                            // Only this second assignment reaches the loop, so the upper bound is
                            // KMax capped at the grid's KC.
                            tmpKMax = habitatType.KMax > myModel.Grid.KC ? myModel.Grid.KC : habitatType.KMax;
                            columnData[n][l] = 0;
                            float thickness = 0;

                            for (int k = KM; k < tmpKMax; k++)
                            {
                                thickness += myModel.Grid.DZCK(cellIdx[l], k, 1f);

                                columnData[n][l] += layeredVals[l][k] * myModel.Grid.DZCK(cellIdx[l], k, 1f);
                            }
                            // If the layer range is empty, thickness stays 0, and the cell keeps 0
                            // before the range test.
                            if (thickness > 0)
                                columnData[n][l] = columnData[n][l] / thickness;

                            if (Utilities.IsBetween(columnData[n][l], habitatType.vMin, habitatType.vMax))
                            {
                                tempIndex[l]++;
                                temp[n][l] = 1;

                                if (habitatType.ShowValues || n == 0)
                                {
                                    SaveHsc = n;
                                    saveVal[l] = columnData[n][l];
                                }
                            }
                            else
                                temp[n][l] = 0;

                            thicks[l] = thickness;
                        }
                    }
                    else if (habitatType.Layer == -2)
                    {
                        float[][] layeredVals = null;

                        layeredVals = habitatType.Par.GetLayeredValues(time, timeIdx, layerOptions, cellIdx);

                        int tmpKMax;
                        for (int l = 0; l < cellIdx.Length; l++)
                        {
                            Cell tmpCell = myModel.Grid.Cells[cellIdx[l]];
                            int KM = habitatType.KMin < tmpCell.KL ? tmpCell.KL : habitatType.KMin;
                            tmpKMax = habitatType.KMax < tmpCell.KL ? tmpCell.KL : habitatType.KMax;
                            tmpKMax = habitatType.KMax > myModel.Grid.KC ? myModel.Grid.KC : habitatType.KMax;
                            columnData[n][l] = 0;

                            float m = 0.0f;
                            float totalThick = 0.0f;


                            for (int k = KM ; k < tmpKMax; k++)
                            {
                                totalThick += myModel.Grid.DZCK(cellIdx[l], k, 1f);

                                if (!Utilities.IsBetween(layeredVals[l][k], habitatType.vMin, habitatType.vMax)) continue;
                                tempIndex[l]++;

                                temp[n][l] += myModel.Grid.DZCK(cellIdx[l], k, 1f);

                                // m is still 0 only at the first in-range layer, so the save value
                                // is recorded once per cell.
                                if (m == 0)
                                {
                                    if (habitatType.ShowValues || n == 0)
                                    {
                                        SaveHsc = n;
                                        saveVal[l] = columnData[n][l];
                                    }
                                }
                                m+= myModel.Grid.DZCK(cellIdx[l], k, 1f); 
                            }
                            if (totalThick > 0)
                                temp[n][l] = m / totalThick;
                            else
                                temp[n][l] = 0;

                            thicks[l] = m;
                        }
                    }
                }
            }


            // For example, with nHab = 2, a cell that passes both tests gets 1*1*1 = 1. A cell
            // that passes only one gets 0. For 0/1 variables the product is 1 exactly when every
            // test passed.
            for (int l = 0; l < LC; l++)
            {
                if (tempIndex[l] == myModel.HabitatModule.nHab)
                {
                    HabIdx[l] = 1;
                    for (int n = 0; n < myModel.HabitatModule.nHab; n++)
                        HabIdx[l] *= temp[n][l];
                }
                else
                {
                    HabIdx[l] = 0;
                }
            }

            return columnData;
        }
        
        /// <summary>
        /// Maps each curve variable's values through its X/Y curve with
        /// Interpolation2D.Interpolate_Array_S and returns one suitability row per variable. A cell
        /// whose value is NaN keeps 0. HabIdx is replaced by a new array of LC zeros and is not
        /// written again here. saveVal must have at least LC entries.
        /// </summary>
        public float[][] HSC_Series(double time, int timeIdx, float[] Depth,
            ref double[] HabIdx, ref float[] ChanelIdx, ref double[] saveVal, ref int SaveHsc, int[] cellIdx = null)
        {
            int LC = cellIdx == null ? myModel.Grid.LC : cellIdx.Length;
            float val, valprev = 0;
            double valF, valP;
            valP = 0;
            valF = 0;
            float thickness = 0;
            float[][] columnData = new float[myModel.HabitatModule.nHab][];
            float[][] Outputs = new float[myModel.HabitatModule.nHab][];

            HabIdx = new double[LC];
            ArrayResize.Resize2D(ref Outputs, myModel.HabitatModule.nHab, LC);

            for (int n = 0; n < myModel.HabitatModule.nHab; n++)
            {
                HSCType hscType = myModel.HabitatModule.HabHSC[n];

                // Skips empty slots and variables with no bound parameter. Code 1000 is the
                // exception, because it reads ChanelIdx instead of Par.
                if (hscType == null || hscType.iParam != 1000 && hscType.Par == null) continue;

                LayerOptions layerOptions = new LayerOptions();
                layerOptions.ClassOption = hscType.Class;
                layerOptions.LayerOption = hscType.Layer;

                columnData[n] = new float[LC];
                int found = 0;

                // The curve is copied into plain arrays for the interpolation call. found is
                // passed by reference and carries across the cells of one variable.
                double[] HSC_X = new double[hscType.HSC.Data.Count];
                double[] HSC_Y = new double[hscType.HSC.Data.Count];

                for (int i = 0; i < hscType.HSC.Data.Count; i++)
                {
                    HSC_X[i] = hscType.HSC.Data[i].X;
                    HSC_Y[i] = hscType.HSC.Data[i].Y;
                }
                
                if (hscType.iParam == 1000)
                {
                    // Read data from external file
                    for (int l = 0; l < LC; l++)
                    {
                        // ChanelIdx is matched by position l. When it is null or shorter than the
                        // cell list, the cell gets suitability 1 and a save value of 1.
                        if (ChanelIdx != null && l < ChanelIdx.Length)
                        {
                            valF = ChanelIdx[l];
                            if (!double.IsNaN(valF))
                                columnData[n][l] =
                                        (float)Interpolation2D.Interpolate_Array_S(valF, HSC_X, HSC_Y, hscType.HSC.Data.Count, ref found, true);
                        }
                        else
                        {
                            columnData[n][l] = 1;
                            valF = 1;
                        }

                        if (hscType.ShowValues || n == 0)
                        {
                            SaveHsc = n;
                            saveVal[l] = valF;
                        }
                    }

                } // Extinction coefficient
                else if (hscType.iParam == 106)
                {
                    float[][] vals = hscType.Par.GetPlanViewValues(time, timeIdx, layerOptions, cellIdx);
                    for (int l = 0; l < LC; l++)
                    {
                        valF = 0;
                        for (int k = 0; k < hscType.HSC.Data.Count; k++)
                        {
                            val = vals[0][cellIdx[l]];
                            valF += (val - valprev) * hscType.HSC.Data[k].Y;
                            valprev = val;
                        }
                        columnData[n][l] = (float)(valF / Depth[l]);

                        if (hscType.ShowValues || n == 0)
                        {
                            SaveHsc = n;
                            saveVal[l] = columnData[n][l];
                        }
                    }
                }
                else if (hscType.Layer >= 0)
                {
                    float[][] vals = null;

                    // Depth comes from the caller. A cell whose depth is not above HOFF becomes
                    // NaN, so it keeps suitability 0 and records no save value.
                    if (hscType.iParam != 0)
                    {
                        vals = hscType.Par.GetPlanViewValues(time, timeIdx, layerOptions, cellIdx);
                    }
                    else
                    {
                        ArrayResize.Resize2D(ref vals, 1, LC);
                        for (int l = 0; l < LC; l++)
                            vals[0][l] = Depth[l] > myModel.HOFF ? Depth[l] : float.NaN;
                    }

                    // ..process for last time step or available results
                    for (int l = 0; l < LC; l++)
                    {
                        valF = vals[0][l];

                        if (!double.IsNaN(valF))
                        {
                            columnData[n][l] =
                                    (float)Interpolation2D.Interpolate_Array_S(valF, HSC_X, HSC_Y, hscType.HSC.Data.Count, ref found, true);

                            if (hscType.ShowValues || n == 0)
                            {
                                SaveHsc = n;
                                saveVal[l] = valF;
                            }
                        }

                        thickness = hscType.Layer == 0 ? 1 : myModel.Grid.DZCK(cellIdx == null ? l : cellIdx[l], hscType.Layer - 1, 1f);
                    }

                }
                else if (hscType.Layer == -1)
                {
                    float[][] vals = null;

                    vals = hscType.Par.GetLayeredValues(time, timeIdx, layerOptions, cellIdx);

                    int tmpKMax;
                    for (int l = 0; l < cellIdx.Length; l++)
                    {
                        // Lowest active cell
                        Cell tmpCell = myModel.Grid.Cells[cellIdx[l]];
                        int KM = hscType.KMin < tmpCell.KL ? tmpCell.KL : hscType.KMin;
                        tmpKMax = hscType.KMax < tmpCell.KL ? tmpCell.KL : hscType.KMax;
                        tmpKMax = hscType.KMax > myModel.Grid.KC ? myModel.Grid.KC : hscType.KMax;

                        valF = 0;
                        thickness = 0;
                        for (int k = KM; k < tmpKMax; k++)
                        {
                            thickness += myModel.Grid.DZCK(cellIdx[l], k, 1f);
                            if (!double.IsNaN(valF))
                                valF += vals[l][k] * myModel.Grid.DZCK(cellIdx[l], k, 1f);
                        }
                        if (thickness > 0)
                            valF = valF / thickness;

                        if (!double.IsNaN(valF))
                        {
                            columnData[n][l] = (float)
                                        Interpolation2D.Interpolate_Array_S(valF, HSC_X, HSC_Y, hscType.HSC.Data.Count, ref found, true);

                            if (hscType.ShowValues || n == 0)
                            {
                                SaveHsc = n;
                                saveVal[l] = valF;
                            }
                        }

                    }

                }
                else if (hscType.Layer == -2)
                {
                    float[][] vals = null;

                    vals = hscType.Par.GetLayeredValues(time, timeIdx, layerOptions, cellIdx);

                    int tmpKMax;

                    for (int l = 0; l < cellIdx.Length; l++)
                    {
                        Cell tmpCell = myModel.Grid.Cells[cellIdx[l]];
                        // Lowest active cell
                        int KM = hscType.KMin < tmpCell.KL ? tmpCell.KL : hscType.KMin;
                        tmpKMax = hscType.KMax < tmpCell.KL ? tmpCell.KL : hscType.KMax;
                        tmpKMax = hscType.KMax > myModel.Grid.KC ? myModel.Grid.KC : hscType.KMax;

                        valF = 0;
                        thickness = 0;
                        valP = 0;

                        if (hscType.ShowValues || n == 0)
                            saveVal[l] = 0;

                        for (int k = KM; k < tmpKMax; k++)
                        {
                            valF = vals[l][k];

                            if (!double.IsNaN(valF))
                            {
                                valP =
                                    (float)Interpolation2D.Interpolate_Array_S(vals[l][k], HSC_X, HSC_Y, hscType.HSC.Data.Count, ref found, true);

                                columnData[n][l] += (float) valP * myModel.Grid.DZCK(cellIdx[l], k, 1f);

                                if (hscType.ShowValues || n == 0)
                                {
                                    SaveHsc = n;
                                    saveVal[l] += valF * myModel.Grid.DZCK(cellIdx[l], k, 1f);
                                }
                            }

                            thickness += myModel.Grid.DZCK(cellIdx[l], k, 1f);
                        }

                        if (hscType.ShowValues || n == 0)
                        {
                            if (thickness > 0)
                                saveVal[l] = saveVal[l] / thickness;
                            else
                                saveVal[l] = -999;
                        }
                    }

                }

            }
            
            return columnData;
        }

        /// <summary>
        /// Scans VAR1..VAR5 like ReadHFC_200910 and stops at the first section without a
        /// VariableName. The array is sized to that count, and nHab is left as ReadIniFile_HCL set
        /// it.
        /// </summary>
        bool ReadCriteriaVariables(IniFile ini)
        {
            int i = 0;
            for (; i < 5; i++)
            {
                string s = string.Format("VAR{0}", i + 1);
                if (ini.ReadString(s, "VariableName", string.Empty).Equals(string.Empty))
                    break;
            }
            HabitatCriteria = new HabitatType[i];
            for (int n = 0; n < i; n++)
            {
                string s = string.Format("VAR{0}", n + 1);
                if (!ReadCriteriaVariable(ini, s, n))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// The code check runs before Class, the layer bounds and vMin/vMax are read. On rejection,
        /// HabitatCriteria[n] stays null and the load stops. vMin and vMax default to 0.0 when
        /// missing.
        /// </summary>
        bool ReadCriteriaVariable(IniFile ini, string s, int n)
        {
            HabitatType HABITATCRITERIA = new HabitatType();
            HABITATCRITERIA.Desc = ini.ReadString(s, "Desc", string.Empty);
            HABITATCRITERIA.ShowValues = ini.ReadBoolean(s, "ShowValues", false);
            HABITATCRITERIA.iParam = ini.ReadInteger(s, "iParam", 0);
            if (!CheckParameter(HABITATCRITERIA.iParam))
                return false;
            HABITATCRITERIA.Class = ini.ReadInteger(s, "Class", 0);
            HABITATCRITERIA.KMin = ini.ReadInteger(s, "KMin", 0);
            HABITATCRITERIA.KMax = ini.ReadInteger(s, "KMax", 0);
            HABITATCRITERIA.vMin = ini.ReadFloat(s, "vMin", 0.0);
            HABITATCRITERIA.vMax = ini.ReadFloat(s, "vMax", 0.0);
            HABITATCRITERIA.Layer = ini.ReadInteger(s, "Layer", 0);
            HabitatCriteria[n] = HABITATCRITERIA;
            UpdateParam(HABITATCRITERIA);
            return true;
        }

        /// <summary>
        /// Builds TVSQ from TVSQData pairs X1/Y1, X2/Y2 and so on. A count of 0 or a missing count
        /// gives an empty series, and a missing pair key reads as 0.
        /// </summary>
        void ReadTvsq(IniFile ini, string s)
        {
            int num = ini.ReadInteger(s, "TVSQData", 0);
            TVSQ = new TimeSeriesData();
            for (int index = 0; index < num; ++index)
            {
                string s1 = string.Format("X" + (index + 1));
                double x = ini.ReadFloat(s, s1, 0.0);
                string s2 = string.Format("Y" + (index + 1));
                double y = ini.ReadFloat(s, s2, 0.0);
                TVSQ.AddPoint(x, y);
            }
        }

        /// <summary>
        /// Serializes the points as "x,y" pairs joined by ';', e.g. (1,0),(2,1) -&gt; "1,0;2,1", as the
        /// habitat form's curve boxes and its curve editor read them. Null or empty gives an empty string.
        /// </summary>
        public string Curve(TimeSeriesData HSC)
        {
            if (HSC == null)
                return String.Empty;

            string xy = String.Empty;
            if (HSC.Data.Count > 1)
            {
                for (int i = 0; i < HSC.Data.Count - 1; i++)
                {
                    string a = String.Format("{0},{1}", HSC.Data[i].X, HSC.Data[i].Y);
                    xy += a + ";";
                }

                // The last pair is written without a trailing ';', so splitting on ';' yields
                // exactly Count pairs.
                xy += String.Format("{0},{1}", HSC.Data[HSC.Data.Count - 1].X, HSC.Data[HSC.Data.Count - 1].Y);
            }
            else if (HSC.Data.Count == 1)
                xy = String.Format("{0},{1}", HSC.Data[0].X, HSC.Data[0].Y);

            return xy;
        }

        /// <summary>
        /// Writes the sections and keys ReadHabitatSFile reads: VAR1.. (each named by VariableName), HSC and TVSQ.
        /// </summary>
        public void WriteHabitatSCriteria(StreamWriter fo)
        {
            string s = "";
            // HabHSC must already be loaded, and each slot and its HSC curve must be non-null, or
            // this loop throws.
            for (int i = 0; i < HabHSC.Length; i++)
            {
                HSCType a = HabHSC[i];
                s = String.Format("VAR{0}", i + 1);

                fo.WriteLine("[{0}]", s);
                // VariableName is written from Desc, because the reader's scan stops at the first
                // section whose VariableName is empty. An empty Desc would hide that section and
                // every later one on reload.
                fo.WriteLine("VariableName={0}", a.Desc);
                fo.WriteLine("Desc={0}", a.Desc);
                fo.WriteLine("ShowValues={0}", a.ShowValues);
                fo.WriteLine("iParam={0}", a.iParam);
                fo.WriteLine("Class={0}", a.Class);
                fo.WriteLine("KMin={0}", a.KMin);
                fo.WriteLine("KMax={0}", a.KMax);
                fo.WriteLine("Layer={0}", a.Layer);

                fo.WriteLine("HSCData={0}", a.HSC.Data.Count);
                for (int k = 0; k < a.HSC.Data.Count; k++)
                {
                    fo.WriteLine("X{0}={1}", k + 1, a.HSC.Data[k].X);
                    fo.WriteLine("Y{0}={1}", k + 1, a.HSC.Data[k].Y);
                }
            }

            s = "HSC";
            fo.WriteLine("[{0}]", s);

            fo.WriteLine("RunName={0}", HabitatRun);
            fo.WriteLine("Type={0}", HabitatAnalysis);
            fo.WriteLine("SubDomainFile={0}", HabitatSubDomainFile);
            fo.WriteLine("IndexFile={0}", HSCIndexFile);
            fo.WriteLine("RawIndexFile={0}", HSCRawIndexFile);

            fo.WriteLine("StartTime={0}", HabStart);
            fo.WriteLine("EndTime={0}", HabEnd);
            fo.WriteLine("Averaging={0}", HabAvg);
            fo.WriteLine("Isolate={0}", HabCells);
            // nHab is written as is. ReadHFC_200910 caps it again on reload.
            fo.WriteLine("Variables={0}", nHab);

            s = "TVSQ";
            fo.WriteLine("[{0}]", s);

            // When TVSQ is null, only the bare section header is written, and the reader then gets
            // a count of 0.
            if (TVSQ != null)
            {
                fo.WriteLine("TVSQData={0}", TVSQ.Data.Count);
                for (int k = 0; k < TVSQ.Data.Count; k++)
                {
                    fo.WriteLine("X{0}={1}", k + 1, TVSQ.Data[k].X);
                    fo.WriteLine("Y{0}={1}", k + 1, TVSQ.Data[k].Y);
                }
            }
        }

        /// <summary>
        /// Writes the sections and keys ReadCriteriaFile reads: VAR1.. (each named by VariableName) and HCL;
        /// TVSQ is not written.
        /// </summary>
        public void WriteHabitatCriteria(StreamWriter fo)
        {
            string s = "";
            // HabitatCriteria must already be loaded, and every slot must be non-null.
            for (int i = 0; i < HabitatCriteria.Length; i++)
            {
                HabitatType a = HabitatCriteria[i];
                s = String.Format("VAR{0}", i + 1);
                fo.WriteLine("[{0}]", s);
                // As in the curve writer, VariableName takes Desc so that the reader's section
                // scan finds this section.
                fo.WriteLine("VariableName={0}", a.Desc);
                fo.WriteLine("Desc={0}", a.Desc);
                fo.WriteLine("ShowValues={0}", a.ShowValues);
                fo.WriteLine("iParam={0}", a.iParam);
                fo.WriteLine("Class={0}", a.Class);
                fo.WriteLine("KMin={0}", a.KMin);
                fo.WriteLine("KMax={0}", a.KMax);
                fo.WriteLine("Layer={0}", a.Layer);
                fo.WriteLine("vMin={0}", a.vMin);
                fo.WriteLine("vMax={0}", a.vMax);
            }

            s = "HCL";
            fo.WriteLine("[{0}]", s);

            fo.WriteLine("RunName={0}", HabitatRun);
            fo.WriteLine("Type={0}", HabitatAnalysis);
            fo.WriteLine("SubDomainFile={0}", HabitatSubDomainFile);
            // IndexFile is written from HSCIndexFile, the same field the curve writer uses.
            // RawIndexFile has no counterpart in this layout.
            fo.WriteLine("IndexFile={0}", HSCIndexFile);

            fo.WriteLine("StartTime={0}", HabStart);
            fo.WriteLine("EndTime={0}", HabEnd);
            fo.WriteLine("Averaging={0}", HabAvg);
            fo.WriteLine("Isolate={0}", HabCells);
            // nHab is written as is. ReadIniFile_HCL caps it at 5 on reload.
            fo.WriteLine("Variables={0}", nHab);
        }

    }
}
