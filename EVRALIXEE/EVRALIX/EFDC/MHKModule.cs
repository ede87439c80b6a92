/*
 * Holds the settings for a set of turbine devices and ties them to grid cells. ReadFromFile fills
 * the four global options, the Devices list and the four relaxation parameters from a text file
 * whose layout WriteToFile produces. CheckQA then rebuilds Cells from grid cells whose Veg value
 * is above 90, taking Veg minus 90 as a one-based device type. When the input file is absent,
 * ResetVeg clears those marker values and turns MHK off on the owning model. The model given to
 * the constructor is shared by CheckQA and ResetVeg, which read and modify its grid directly.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// MHK turbine model
    /// </summary>
    public class MHKModule
    {
        #region Members

        /// <summary>
        /// Model that owns this module
        /// </summary>
        private Model m_model;

        /// <summary>
        /// Is module used or not
        /// </summary>
        public Boolean IsUse;

        /// <summary>
        /// Power output computation option
        /// </summary>
        public Int32 FlagPwr;

        /// <summary>
        /// Avoidance assumption
        /// </summary>
        public Int32 Upstream;

        /// <summary>
        /// Output power option
        /// </summary>
        public Int32 OutputFlag;

        /// <summary>
        /// First relaxation parameter for MHK energy extraction
        /// </summary>
        public Single BetaP;

        /// <summary>
        /// Second relaxation parameter for MHK energy extraction
        /// </summary>
        public Single BetaD;

        /// <summary>
        /// Mechanical Energy Conversion Efficiency
        /// </summary>
        public Single CE4MHK;

        /// <summary>
        /// Power Coefficient
        /// </summary>
        public Single PBCoef;

        /// <summary>
        /// List of turbine devices for multiple type of devices
        /// All the information return from UI will be stored here.
        /// </summary>
        public List<MHKDevice> Devices;

        /// <summary>
        /// List of MHK cells
        /// All analysed MHK cells will be stored here.
        /// Each cell will be mapped to one device via type.
        /// </summary>
        public List<MHKCell> Cells;

        /// <summary>
        /// File path of MHK input file
        /// </summary>
        public String FileName;

        /// <summary>
        /// Turbine object
        /// </summary>
        public MHKObject Turbine;

        /// <summary>
        /// Support object
        /// </summary>
        public MHKObject Support;

        /// <summary>
        /// Use the device settings or not
        /// </summary>
        public Boolean UseDeviceSettings;

        #endregion

        #region Properties

        /// <summary>
        /// Count of MHK
        /// </summary>
        public Int32 MHKCount
        {
            // Derived from Devices, so it counts what ReadFromFile appended and is the upper bound
            // CheckQA accepts for a cell's device type.
            get { return Devices.Count; }
        }

        /// <summary>
        /// Count of MHK Cells
        /// </summary>
        public Int32 MHKCells
        {
            // Number of entries CheckQA last built; zero until CheckQA or AddCell runs.
            get { return Cells.Count; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create MHK instance for a given model
        /// </summary>
        public MHKModule(Model model)
        {
            // These defaults survive whenever ReadFromFile leaves a field unset, which happens for
            // any token that fails to parse or when the file is absent.
            IsUse = false;
            FlagPwr = 1;
            Upstream = 1;
            OutputFlag = 1;
            BetaP = 0.05f;
            BetaD = 2.5f;
            CE4MHK = 10f;
            PBCoef = 0.3658f;
            Devices = new List<MHKDevice>();
            Cells = new List<MHKCell>();
            Turbine = new MHKObject("Turbine", true);
            Support = new MHKObject("Support", false);
            m_model = model;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Filter MHK cells
        /// </summary>
        public void CheckQA()
        {
            // Without an owning model there is no grid to scan, so Cells is left as it was.
            if (m_model == null)
            {
                return;
            }
            // Clearing first makes each call rebuild the list from the current grid instead of
            // appending to the previous result.
            this.Cells.Clear();
            Int32 n = 0;
            foreach (Cell c in m_model.Grid.Cells)
            {
                // No AVel or AElev or AUVel or ADep or AWDep for MHK Cells.
                if (c.Veg > 90)
                {
                    // Veg values above 90 mark device cells; for example Veg 93 gives type 3,
                    // which is accepted only if Devices holds at least three entries.
                    Int32 t = c.Veg - 90;
                    // Types from 1 to MHKCount are accepted; a larger type, for example Veg 95
                    // with two devices, is reported on the console and the cell is not added.
                    if (t > this.MHKCount)
                    {
                        Console.WriteLine("WARN: Unknown MHK Type ({0},{1}) id:{2}", c.Col, c.Row, t);
                    }
                    else
                    {
                        AddCell(c, t);
                        n++;
                    }
                }
            }
        }

        /// <summary>
        /// Copies column, row, cell ID, centre coordinates and BELV from the grid cell into a new
        /// MHKCell and appends it; no duplicate check is made, so each call adds one entry.
        /// </summary>
        public void AddCell(Cell gc, Int32 type)
        {
            var cell = new MHKCell()
            {
                I = gc.Col,
                J = gc.Row,
                L = gc.ID,
                X = gc.Xc,
                Y = gc.Yc,
                Z = gc.BELV,
                Type = type,
            };
            Cells.Add(cell);
        }

        /// <summary>
        /// Reset Veg value at MHK Cell
        /// </summary>
        public void ResetVeg()
        {
            // Undoes the markers CheckQA reads: every cell with Veg above 90 is set to 0, so a
            // later CheckQA finds no device cells.
            foreach (Cell c in m_model.Grid.Cells)
            {
                // No AVel or AElev or AUVel or ADep or AWDep for MHK Cells.
                if (c.Veg > 90)
                {
                    c.Veg = 0;
                }
            }
            // The model flag is cleared even when no marked cell was found.
            m_model.IsMHKOn = false;
        }

        /// <summary>
        /// Read MHK input content file
        /// </summary>
        public void ReadFromFile(String fileName)
        {
            // A missing file means no devices are configured, so the grid markers are cleared and
            // the model's MHK switch is turned off rather than leaving marked cells without device
            // data.
            if (!File.Exists(fileName))
            {
                ResetVeg();
                return;
            }
            String line;
            String[] tokens;
            String unit;
            Int32 count = 0;
            Int32 i;
            Int32 flag = 0;
            Single value;
            using (StreamReader sr = new StreamReader(fileName))
            {
                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine();
                    // The first line not starting with C, M or T is taken as the header;
                    // everything after it is read by position and the method returns, so later
                    // lines are never checked for comment prefixes.
                    if (!line.StartsWith("C") && !line.StartsWith("M") && !line.StartsWith("T") && flag == 0)
                    {
                        flag++;
                        tokens = Regex.Split(line.Trim(), "\\s+");
                        // At least four tokens are needed; otherwise count stays 0, no device
                        // lines are read and the four options keep their earlier values.
                        if (tokens.Length > 3)
                        {
                            // MHKCount
                            if (Int32.TryParse(tokens[0], out i))
                            {
                                count = i;
                            }
                            // FlagPwr
                            if (Int32.TryParse(tokens[1], out i))
                            {
                                FlagPwr = i;
                            }
                            // Upstream
                            if (Int32.TryParse(tokens[2], out i))
                            {
                                Upstream = i;
                            }
                            // output option
                            if (Int32.TryParse(tokens[3], out i))
                            {
                                OutputFlag = i;
                            }
                        }

                        // Reads exactly count lines straight after the header, one per device,
                        // with no comment lines allowed between them; devices are appended to
                        // whatever Devices already holds.
                        for (i = 0; i < count; i++)
                        {
                            line = sr.ReadLine();

                            // Check MHK device ID
                            var n1 = line.IndexOf(",");
                            if (n1 > 0)
                            {
                                // Text after the first comma, trimmed, becomes the device ID; with
                                // no comma, or a comma at position 0, the ID comes from the
                                // position, e.g. the third device line gives Turbine3.
                                unit = line.Substring(n1 + 1).Trim();
                                line = line.Substring(0, n1 - 1);
                            }
                            else
                            {
                                unit = String.Format("Turbine{0}", i + 1);
                            }

                            tokens = Regex.Split(line.Trim(), "\\s+");
                            // Eleven numeric fields are required; a shorter line is skipped but
                            // still uses one of the count iterations, so Devices can end up with
                            // fewer than count new entries.
                            if (tokens.Length > 10)
                            {
                                var device = new MHKDevice();
                                device.ID = unit;
                                // A field that fails to parse keeps the MHKDevice default instead
                                // of rejecting the whole line.
                                if (Single.TryParse(tokens[0], out value))
                                {
                                    device.WIDTHMHK = value;
                                }
                                if (Single.TryParse(tokens[1], out value))
                                {
                                    device.WIDTHSUP = value;
                                }
                                if (Single.TryParse(tokens[2], out value))
                                {
                                    device.BOFFMHK = value;
                                }
                                if (Single.TryParse(tokens[3], out value))
                                {
                                    device.BOFFSUP = value;
                                }
                                if (Single.TryParse(tokens[4], out value))
                                {
                                    device.TOFFMHK = value;
                                }
                                if (Single.TryParse(tokens[5], out value))
                                {
                                    device.TOFFSUP = value;
                                }
                                if (Single.TryParse(tokens[6], out value))
                                {
                                    device.CTMHK = value;
                                }
                                if (Single.TryParse(tokens[7], out value))
                                {
                                    device.CDSUP = value;
                                }
                                if (Single.TryParse(tokens[8], out value))
                                {
                                    device.VMinCut = value;
                                }
                                if (Single.TryParse(tokens[9], out value))
                                {
                                    device.VMaxCut = value;
                                }
                                if (Single.TryParse(tokens[10], out value))
                                {
                                    device.DenMHK = value;
                                }
                                this.Devices.Add(device);
                            }
                        }

                        // The first read skips the line between the device list and the relaxation
                        // values, matching the comment line WriteToFile emits there; the second
                        // holds BetaP, BetaD, CE4MHK and PBCoef in that order.
                        line = sr.ReadLine();
                        line = sr.ReadLine();
                        tokens = Regex.Split(line.Trim(), "\\s+");
                        // Fewer than four tokens leaves all four relaxation values unchanged.
                        if (tokens.Length > 3)
                        {
                            if (Single.TryParse(tokens[0], out value))
                            {
                                this.BetaP = value;
                            }
                            if (Single.TryParse(tokens[1], out value))
                            {
                                this.BetaD = value;
                            }
                            if (Single.TryParse(tokens[2], out value))
                            {
                                this.CE4MHK = value;
                            }
                            if (Single.TryParse(tokens[3], out value))
                            {
                                this.PBCoef = value;
                            }
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Save MHK input settings to model input folder at user requests
        /// </summary>
        /// <param name="fileName"></param>
        public void WriteToFile(String fileName)
        {
            // StreamWriter created from a path overwrites any existing file there.
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                // Every header line starts with C, so ReadFromFile skips all of them and treats
                // the following count line as its header.
                sw.WriteLine("C ********************************************************************");
                sw.WriteLine("C *                      UNSTEADY MHK MODEL                          *");
                sw.WriteLine("C ********************************************************************");
                sw.WriteLine("C|MHKCount|MHKFlagPWR|Upstream|Output|");
                sw.WriteLine("C Turbine Type Device Parameters");
                sw.WriteLine("C WIDTHMHK  WIDTHSUP  BOFFMHK  BOFFSUP  TOFFMHK  TOFFSUP  CTMHK     CDSUP     VMinCut   VMaxCut  DenMHK  , ID");
                // The leading space keeps this line from starting with C, M or T; MHKCount is
                // written so the reader reads back exactly as many device lines as follow.
                sw.WriteLine(" {0} {1} {2} {3}", this.MHKCount, this.FlagPwr, this.Upstream, this.OutputFlag);

                for (Int32 i = 0; i < this.MHKCount; i++)
                {
                    MHKDevice current = this.Devices[i];
                    // Fields appear in the order ReadFromFile parses them, and the ID follows a
                    // comma so the reader can split it off; a device with ID T1 ends in ", T1".
                    sw.WriteLine(" {0:f4} {1:f3} {2:g} {3:g} {4:g} {5:g} {6:f3} {7:f3} {8:f3} {9:f3} {10:f3} , {11}", current.WIDTHMHK, current.WIDTHSUP, current.BOFFMHK, current.BOFFSUP, current.TOFFMHK, current.TOFFSUP, current.CTMHK, current.CDSUP, current.VMinCut, current.VMaxCut, current.DenMHK, current.ID);
                }
                // This is the single line ReadFromFile skips before the relaxation values, so
                // exactly one line must sit here.
                sw.WriteLine("C Relaxation Parameters for MHK Energy Extraction");
                // Fixed decimals round the stored values: the default PBCoef 0.3658 is written as
                // 0.366 and read back as that rounded value, and BetaD 2.5 appears as 2.50.
                sw.WriteLine(" {0:f2} {1:f2} {2:f1} {3:f3}", this.BetaP, this.BetaD, this.CE4MHK, this.PBCoef);
                sw.WriteLine("C ********************************************************************");
            }
        }

        #endregion
    }
}
