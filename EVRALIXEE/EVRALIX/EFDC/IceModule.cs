/*
 * Holds the ice settings and per-cell ice arrays for a grid model, and reads and writes ice input
 * in one of three forms chosen by model.ISICE: 1 is time series stations in ISER, plus a weight
 * map when there is more than one station; 2 is station data with every cell set to RICETHK0;
 * above 2 is a per-cell thickness file. ReadFromFiles and WriteToFiles dispatch on that switch to
 * the matching reader or writer. IceThick_Weight and TMap_UpdateCells turn station values into
 * cell values by inverse distance weighting. The cell arrays are indexed by cell ID minus one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
namespace EVRALIX.EFDC
{
    public class IceModule
    {



        public int ISICECOV;// IN:  ICE DATA FORMAT; 0 = ICETHK CONSTANT,  1 = ICETHK VARIABLE
        public float ISICETHK;//   IN:  ICE thickness constant
        public float ICETHKFUN; //IN:  Factor for thickness function
        public double DYICEBEG; //IN: Delta year for start of ice coverage, disregard before this time
        public double DYICEEND; //IN: Delta year for end of ice coverage, disregard after this time
        public double DYICEM1; //IN:  Delta year for departure from full ice coverage
        public double DYICEM2; //IN:  Transition to no ice
        public double RICETHKMAX; //IN: MAXIMUM ICE THICKNESS ALLOWED (M)
        public double RICETHK0; // IN: Initial Ice Thickness

        public double TEMPICE; // OUTPUT: FORMED ICE TEMPERATURE in degrees C treat as temperature magnitude 
        public double CDICE; // CONSTANT: MOMENTUM TRANSFER COEFFICIENT UNDER ICE SHEET

        public double RISEVEL; // CONSTANT: SLIP VELOCITY UNDER ICE
        public double HWI; // CONSTANT: BASAL HEAT CONDUCTANCE (W/M-E2/C)
        public double ALBEDO; // ALBEDO OF THE SURFACE OF THE ICE SHEET AS IT MELDS OR IS MELTING
        public double ICEK; // coefficient of thermal conductivity in ice
        public double BETAI; // Fraction of solar radiation passing through the ice sheet
        public double GAMMAI; // Solar radiation attenuation coefficient of ice the ice sheet (1/m)
        public double ICETHMN; // minimum ice sheet thickness (m)
        public double RHOI; // Density of ice (kg/m3)

        public int ISRHEVAP;//>     Switch for ice surface heat evaporation/sublimation

        public double AFW;
        public double BFW;
        public double CFW;
        public double MELTFACTOR;



        /// <summary>
        /// Station series; Read_ISER copies its count into model.NISER, and station index i here
        /// matches row i of Ice_Distance and the station index of the weight map.
        /// </summary>
        public List<IceDataSeries> ISER; //21 aug    Ice datasets

        /// <summary>
        /// Sized by UpdateCellIndices or ReadICECellArray; ReadICECellArray only sets listed cells
        /// to 0.
        /// </summary>
        public float[] IceTemperature;      // 21 aug:  Cell array for ice temperature values

        /// <summary>
        /// Sized by UpdateCellIndices or ReadICECellArray (Cells.Count), or by ReadFromFiles for
        /// ISICE 2 (Grid.LC); indexed by cell ID minus one.
        /// </summary>
        public float[] IceThickness;        // 21 aug: Cell array for ice thickness values

        /// <summary>
        /// Created only by Read_ISER when more than one station is read, so it stays null otherwise
        /// and callers check it.
        /// </summary>
        public EFDC_Weight IceMap;

        private Model parentModel;
        public bool isDataRead;

        /// <summary>
        /// Only the "HEADER" key is used: ReadICECellArray stores the captured comment lines there,
        /// and the EEMS85 writer reuses them when they are long enough.
        /// </summary>
        public Dictionary<string, string> header = new Dictionary<string, string>();




        /// <summary>
        /// Sets defaults; ISICECOV, the DY* values, RICETHK0, TEMPICE and AFW/BFW/CFW keep their
        /// zero defaults.
        /// </summary>
        public IceModule(Model model)
        {
            

            parentModel = model;
            ISICETHK = 1.0f;
            ICETHKFUN = 0.1f;
            RICETHKMAX = 1.0;
            CDICE = 0.001;
            RISEVEL = 0.01;
            HWI = 10.0;
            ALBEDO = 0.25;
            ICEK = 2.12;
            BETAI = 0.60;
            GAMMAI = 0.07;
            ICETHMN = 0.005;
            RHOI = 916.0;
            MELTFACTOR = 1.0;

            ISER = new List<IceDataSeries>();

            InitializeHeaderArray();
        }

        /// <summary>
        /// Resizes both cell arrays to the current grid, filling new entries with 0, so
        /// ID-minus-one indexing stays in range after the grid changes.
        /// </summary>
        public virtual void UpdateCellIndices()
        {
            parentModel.Grid.UpdateCellArray<float>(ref IceTemperature, 0.0f);
            parentModel.Grid.UpdateCellArray<float>(ref IceThickness, 0.0f);

            if (IceMap != null)
            {
                IceMap.UpdateCellIndices();
            }
        }

        public void ResizeWCLayers(int KKC)
        {
         
        }

        /// <summary>
        /// ReadICECellArray only stores the header when the "HEADER" key exists, so this must run
        /// before it.
        /// </summary>
        public void InitializeHeaderArray()
        { 
            header.Clear();
            header["HEADER"] = "";
        }

        /// <summary>
        /// Recomputes the map, then for each cell scales every stored station weight by
        /// (1/distance)^power and renormalises per time slot so the weights sum to 1. Example with
        /// power 2: stations at distances 1 and 2 give 1 and 0.25; stored weights 0.5 and 0.5
        /// become 0.5 and 0.125, sum 0.625, so 0.8 and 0.2.
        /// </summary>
        public void TMap_UpdateCells(Model model, int InverseDistacePowerMap)
        {
            IceMap.ComputeMap(model, model.IceModule.ISER);
            
            float[] newWeights, oldWeights;
            int TimeCount = IceMap.TimeCount;

            // Reused for every cell; each cell overwrites all NISER entries before use.
            newWeights = new float[model.NISER];
            oldWeights = new float[model.NISER];

            foreach (Cell c in model.Grid.Cells)
            {
                for (int i = 0; i < model.NISER; i++)
                {
                    float dist = (float)Math.Sqrt(Math.Pow(c.Xc - model.IceModule.ISER[i].X, 2) + Math.Pow(c.Yc - model.IceModule.ISER[i].Y, 2));
                    newWeights[i] = 1.0f / dist;
                    newWeights[i] = (float)Math.Pow(newWeights[i], InverseDistacePowerMap);
                }

                int cell = c.ID - 1;
                for (var t = 0; t < TimeCount; t++)
                {
                    double sum = 0;
                    for (int j = 0; j < model.NISER; j++)
                    {
                        oldWeights[j] = newWeights[j] * IceMap.Weights(t, j)[cell];
                        sum += oldWeights[j];
                    }
                    for (int i = 0; i < model.NISER; i++)
                    {
                        // When every scaled weight is zero the cell gets all zero weights instead
                        // of a division by zero.
                        if (sum != 0)
                        {
                            IceMap.Weights(t, i)[cell] = (float)(oldWeights[i] / sum);
                        }
                        else
                        {
                            IceMap.Weights(t, i)[cell] = 0f;
                        }
                    }
                }

            }   


        }


        /// <summary>
        /// Scans leading lines until the first line that is neither blank nor a comment, or the end
        /// of the stream, keeping every scanned line. That first data line is parsed at c == 0 from
        /// instr; each later iteration reads one more line. A row needs at least three fields, I, J
        /// and thickness. Rows whose cell is not found or whose ID is out of range are skipped.
        /// </summary>
        private void ReadICECellArray(String strPath, IODiagnostic diag)
        {
            string filename = Path.Combine(strPath, Constants.ICE);
            int c, iLoc, jLoc, ID;
            List<string> allLinesList = new List<string>();

            try
            {
                if (!File.Exists(filename))
                {
                    Console.WriteLine("File " + filename + " not found.");
                    return;
                }
                Console.WriteLine("Reading ice cell array file");
                string instr = "";
                try
                {
                    using (StreamReader sw = new StreamReader(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    {
                        do
                        {
                            string line = sw.ReadLine();
                            instr = line.Trim();
                            allLinesList.Add(line);
                        } while (sw.EndOfStream == false && (string.IsNullOrEmpty(instr) || Utilities.Comments.Contains(instr[0])));  // select comment lines

                        // Fresh arrays, so cells not listed in the file stay 0.
                        IceTemperature = new float[parentModel.Grid.Cells.Count];
                        IceThickness = new float[parentModel.Grid.Cells.Count];

                        for (c = 0; c < parentModel.Grid.Cells.Count; c++)
                        {
                            // For c == 0 this stops when the last scanned line is still blank or a
                            // comment, meaning the file held nothing else; later rows stop at the
                            // end of the stream.
                            if (c > 0 ? sw.EndOfStream : (string.IsNullOrEmpty(instr) || Utilities.Comments.Contains(instr[0])))
                                break;
                            if (c > 0)
                                instr = sw.ReadLine();

                            var instrArr = Regex.Split(instr.Trim(), Constants.DelimiterChars);
                            if (instrArr.Length >= 3)
                            {
                                iLoc = Utilities.ParseInt(instrArr[0]);
                                jLoc = Utilities.ParseInt(instrArr[1]);

                                var theCell = parentModel.Grid.Cell(iLoc, jLoc);
                                if (theCell != null)
                                {
                                    ID = theCell.ID;
                                    if (ID > 0 && ID <= parentModel.Grid.Cells.Count)
                                    {
                                        IceTemperature[ID - 1] = 0.0f;
                                        IceThickness[ID - 1] = Utilities.ParseFlt(instrArr[2], IceThickness[ID - 1]);
                                    }
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Shows the error; the header capture below still runs with whatever lines
                    // were collected.
                    CommonLib.ShowReadWriteFileError(filename, ex, true);
                }
                // The last collected line is the first data row, so dropping it leaves only the
                // leading comment lines as the header.
                allLinesList.RemoveAt(allLinesList.Count - 1);
                if (header.ContainsKey("HEADER"))
                {
                    header["HEADER"] = string.Join(Environment.NewLine, allLinesList.ToArray());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occured when reading cell array file: " + ex.Message);
            }
        }
        private void WriteICECellArray(String strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            string filename = Path.Combine(strPath, Constants.ICE);
            Console.WriteLine("Writing ice cell array file");
            
            try
            {
                int ID;
                // Created under the name the reader opens (lower-cased, it was another file on Linux).
                using (StreamWriter sw = new StreamWriter(filename))
                {
                    try
                    {
                        // Write whole header in case of EEMS85
                        if (fileFormat == Constants.InputFormat.EEMS85)
                        {
                            if (header["HEADER"].Length > Constants.HeaderLengthCheck)
                            {
                                sw.WriteLine(header["HEADER"]);
                            }
                            else
                            {
                                sw.WriteLine("C TITLE LINE: " + parentModel.ProjectTitle);
                                sw.WriteLine("C VERSION: {1} (Note : {0} Beta version)", "EFDC Explorer", EFDC_Data.Version);
                                sw.WriteLine("C FORMAT      (T1/T2)");
                                sw.WriteLine("C   T1: 1P6F13.5");
                            }
                        }
                        else // EEMS10 JSON input
                        {
                            sw.WriteLine("C VERSION: {1} (Note : {0} Beta version)", "EFDC Explorer", EFDC_Data.Version);
                            sw.WriteLine("C TITLE LINE: " + parentModel.ProjectTitle);
                            sw.WriteLine("C FORMAT      (T1/T2)");   
                            sw.WriteLine("C   T1: 1P6F13.5");   
                        }

                        for (int iLoc = 0; iLoc < parentModel.Grid.IC; iLoc++)
                        {
                            for (int jLoc = 0; jLoc < parentModel.Grid.JC; jLoc++)
                            {
                                Cell t = parentModel.Grid.Cell(iLoc, jLoc);
                                if (t != null && t.IsActive)
                                {
                                    ID = t.ID;
                                    // Writes 0 when the thickness array is missing or too short
                                    // for this ID.
                                    sw.WriteLine("{0,5} {1,5} {2,13:F5}", iLoc, jLoc, (IceThickness != null && ID-1 < IceThickness.Length ? IceThickness[ID-1] : 0.0f));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("An error occured when writing cell array file: " + ex.Message);
                        // Rethrown so the outer handler also reports the failure for this file.
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filename, ex, true);
            }
        }

        /// <summary>
        /// Reads station series, sets model.NISER, and returns whether usable data was read.
        /// </summary>
        public bool Read_ISER(Model model, string strPath, IODiagnostic diag)
        {

            IceData.ReadIser(ISER, strPath, diag);

            model.NISER = ISER.Count;

            // A weight map is only built when there is more than one station. Otherwise the
            // station data alone counts as read when it holds a series.
            isDataRead = model.NISER > 0;
            if (model.NISER > 1)
            {
                // The map reads its weights from the ICE_Weights file, and isDataRead then takes
                // that file's result instead of the station count.
                IceMap = new EFDC_Weight(model.Grid, model.Timing, model.NISER, ISER);

                string fileName= Constants.ICE_Weights;
                Console.WriteLine("Reading map file: " + fileName);
                isDataRead = IceMap.ReadFromFile(model, model.NISER, Path.Combine(strPath, fileName),diag);
              
                IceMap.ReadFromEFDC_EE(strPath, model, ISER, Constants.ICE);
                
                // Maps that report Version 80 are recomputed from the stations after a successful
                // read.
                if (isDataRead && IceMap.Version == 80)
                    IceMap.ComputeMap(model, ISER);

            }
            return isDataRead;
        }

        /// <summary>
        /// Writes the weight file only when a map exists and more than one station is present,
        /// always in EEMS10 form, then writes the station series in the requested format.
        /// </summary>
        public void Create_ISER(Model model, string strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Write the weight file
            if (IceMap != null && model.IceModule.ISER.Count > 1)
            {

                IceMap.WriteToFiles(model, ISER, 3, strPath, Constants.ICE_Weights, diag,Constants.InputFormat.EEMS10);
            }

            IceData.WriteIser(model, ISER, Path.Combine(strPath, Constants.ICE), diag,fileFormat);
        }


        /// <summary>
        /// Fills the same ISER list as Read_ISER, but model.NISER and the weight map are left as
        /// they are.
        /// </summary>
        public void Read_ISTAT(Model model, string strPath, IODiagnostic diag)
        {
            IceData.ReadIsat(ISER, 
                strPath, diag);
        }
        public void Create_ISTAT(Model model, string strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            IceData.WriteIsat(model, ISER, Path.Combine(strPath, Constants.ICE), diag,fileFormat);
        }

        /// <summary>
        /// Builds an NISER by LC matrix of straight-line distances from each station to each cell
        /// centre. Column j is position j in Grid.Cells, not a cell ID.
        /// </summary>
        public double[,] Ice_Distance()
        {
            double[,] icedist = null;
            ArrayResize.Resize2D<double>(ref icedist, parentModel.NISER, parentModel.Grid.LC);
            for (int i = 0; i < parentModel.NISER; i++)
            {
                for (int j = 0; j < parentModel.Grid.LC; j++)
                {
                    Cell c = parentModel.Grid.Cells[j];

                    icedist[i, j] = Math.Sqrt(Math.Pow((c.Xc - (ISER[i].X)), 2) + Math.Pow((c.Yc - ISER[i].Y), 2));
                }
            }
            return icedist;
        }

        /// <summary>
        /// Sums 1/d^3 over only the stations whose series holds exactly this time, so stations
        /// without that time drop out and the remaining weights still sum to 1.
        /// </summary>
        private double IdwDenominator(double time, double[,] iceidwmatrix, int j) // returns double bottom of IDW equation
        {
            double bottomIDWequation = 0;
            for (int i = 0; i < parentModel.NISER; i++) // for each ice data series
            {
                for (int h = 0; h < ISER[i].RowCnt; h++)
                {
                    if (time == ISER[i].Times[h])
                    {
                        bottomIDWequation += ((1) / (Math.Pow(iceidwmatrix[i, j], 3)));
                        break;
                    }
                }
            }
            return bottomIDWequation;
        }


        /// <summary>
        /// For each cell, sums (1/d^3)/denominator times column 0 of each matching station's value
        /// at an exact time match. Example: stations at distances 1 and 2 with values 0.4 and 0.8
        /// give weights 1 and 0.125, denominator 1.125, so (0.4 + 0.1)/1.125 ≈ 0.444. The distance
        /// matrix is rebuilt on every call.
        /// </summary>
        public float[] IceThick_Weight(double time)  // takes in double time to find matching time in the ice datasets
        {
            float[] valueList = new float[parentModel.Grid.LC];
            double[,] iceidwmatrix = Ice_Distance();

            bool timestate = false;

            for (int j = 0; j < parentModel.Grid.LC; j++) // for each cell use the cell's x and y to find the idw values
            {
                double ourbottom = IdwDenominator(time, iceidwmatrix, j); //returns the bottom of the idw equation
                timestate = false;

                for (int i = 0; i < parentModel.NISER; i++) //for each ice dataset
                {
                    for (int h = 0; h < ISER[i].RowCnt; h++)   // for each row within each ISER
                    {
                        // The times are compared with exact double equality, so the requested time
                        // must equal a stored time to count.
                        if (time == ISER[i].Times[h])
                        {
                            valueList[j] += (float)((((1 / System.Math.Pow(iceidwmatrix[i, j], 3))) / ourbottom) * ISER[i].Values[h, 0]);
                            timestate = true;
                            break;
                        }
                    }
                }
                // A cell with no station matching the time is set to NaN instead of 0.
                if (timestate == false)
                {
                    valueList[j] = float.NaN;
                }



            }
            return valueList;// returns the idw ice thickness at each cell
        }




        /// <summary>
        /// Only ISICE 1 returns the Read_ISER result; ISICE 2 and above return false, and ISICE 0
        /// or below reads nothing.
        /// </summary>
        public bool ReadFromFiles(Model model, String strPath, IODiagnostic diag)
        {
            if (model.ISICE == 1)
                return Read_ISER(model, strPath, diag);
            else if (model.ISICE == 2)
            {
                Read_ISTAT(model, strPath, diag);
                // Sized by Grid.LC rather than by Cells.Count, and every entry is set to the
                // initial thickness RICETHK0.
                model.IceModule.IceThickness = new float[model.Grid.LC];
                for (int cell = 0; cell < model.Grid.LC; cell++)
                     model.IceModule.IceThickness[cell] = (float)model.IceModule.RICETHK0;
            }
            else if (model.ISICE > 2)
            {
                ReadICECellArray(strPath, diag);
            }
            return false;
        }
        /// <summary>
        /// Uses the same ISICE switch as ReadFromFiles, so files are written in the form that the
        /// reader expects for that setting.
        /// </summary>
        public void WriteToFiles(Model model, String strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (model.ISICE == 1)
                Create_ISER(model, strPath, diag,fileFormat);
            else if (model.ISICE == 2)
                Create_ISTAT(model, strPath, diag,fileFormat);
            else if (model.ISICE > 2)
            {
                WriteICECellArray(strPath, diag,fileFormat);
            }
        }
    }
}
