/*
 * Holds initial-condition values for a water-column constituent such as salinity, temperature,
 * dye, surface flux or toxics, stored as IC[class][cell][layer] and sized from the model grid's LC
 * cells and KC layers. ReadFromFiles picks an input file by constituent type and resizes IC. It
 * then either parses the file through the multi-class ReadFromFileIC or fills constants through
 * SetConstantIC. WriteToFiles builds a fixed-width number format and passes IC to WriteToFileIC,
 * which writes the EEMS85 or EEMS10 layout that the reader parses back. WCAverage and Statistics
 * compute volume-weighted averages over wet cells, while GetIC, LayerName and UnitName supply
 * values and legend text for display. Classes must hold at least m_NC entries before any method
 * reads class flags, names or units.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;


namespace EVRALIX.EFDC
{
    /// <summary>
    /// T describes one class; ICFLAG, Name and Units are read from it here. A class whose ICFLAG is
    /// 0 takes constant values from SetConstantIC, while other classes keep whatever IC already
    /// holds.
    /// </summary>
    public class WCTransportModule<T> where T : WaterColumnClass
    {
        /// <summary>
        /// Source of the grid sizes (LC cells, KC layers), cell geometry and model switches; every
        /// array shape below follows its grid.
        /// </summary>
        protected Model m_model;
        /// <summary>
        /// Selects the file name, precision, default value and legend text in the switch statements
        /// below.
        /// </summary>
        protected ConstituentType m_type = ConstituentType.Salinity;
        /// <summary>
        /// Class count actually used to size and loop over IC. It is set from m_clsCnt in
        /// ResizeArrays and by ResizeClasses, and nothing here ties it to Classes.Count.
        /// </summary>
        protected int m_NC = 1;
        protected int m_prec;   // data output precision
        /// <summary>
        /// The constructor keeps this at 1 or more.
        /// </summary>
        protected int m_clsCnt = 1;   // number of concentration class or size

        /// <summary>
        /// Indexed [class][cell][layer]: the cell index runs 0..LC-1 (cell ID minus 1) and the
        /// layer index runs 0..KC-1.
        /// </summary>
        public float[][][] IC;
        /// <summary>
        /// Filled by Statistics with one WCAverage result per class, each laid out as {avg, min,
        /// max, count, volume, volume*value}.
        /// </summary>
        public float[][] ICStats;
        /// <summary>
        /// Per-class settings; LayerName and UnitName index this list by class number minus 1.
        /// </summary>
        public List<T> Classes;

        public string FileIC;
        public string FileBC;

        /// <summary>
        /// After InitializeHeaderArray this holds the keys C1 to C8, each mapped to an empty
        /// string. Dictionary.Add throws on a repeated key, so the Clear before refilling is
        /// required.
        /// </summary>
        public Dictionary<string, string> header = new Dictionary<string, string>();

        public Model Model { get => m_model; set => m_model = value; }

        /// <summary>
        /// A class count of zero or less becomes 1, so IC always gets at least one class slice.
        /// Arrays are sized from the grid at construction, so a grid resized later needs
        /// ResizeArrays or ResizeWCLayers.
        /// </summary>
        public WCTransportModule(Model model, ConstituentType type, int clsCnt = 1)
        {
            m_model = model;
            m_type = type;

            m_clsCnt = clsCnt > 0 ? clsCnt : 1;

            ResizeArrays();
            InitializeHeaderArray();
        }

        public virtual void UpdateCellIndices(float value = float.NaN)
        {
            // IC is passed by reference, so the grid call may replace the array object as well as
            // its contents; value defaults to NaN.
            m_model.Grid.UpdateCellArray(ref IC, value);
        }

        /// <summary>
        /// Used after readin inputs
        /// </summary>
        public virtual void ResizeArrays()
        {
            // m_NC is reset from the constructor count before ResizeClasses runs, which may set it
            // again; the IC resize below uses whatever count ResizeClasses leaves.
            m_NC = m_clsCnt;
            int LC = m_model.Grid.LC;
            int KC = m_model.Grid.KC;

            ResizeClasses(m_clsCnt);

            ArrayResize.Resize3D<float>(ref IC, m_NC, LC, KC);
        }

        public virtual void InitializeHeaderArray()
        {
            header.Clear();
            header.Add("C1", "");
            header.Add("C2", "");
            header.Add("C3", "");
            header.Add("C4", "");
            header.Add("C5", "");
            header.Add("C6", "");
            header.Add("C7", "");
            header.Add("C8", "");
        }

        /// <summary>
        /// Used when resizing layers
        /// </summary>
        /// <param name="KC"></param>
        public virtual void ResizeWCLayers(int KC)
        {
            // Only the layer dimension follows the KC argument; the class count comes from m_NC
            // and the cell count from the grid's current LC. An exception from the resize is
            // caught here and not passed on.
            int LC = m_model.Grid.LC;
            try
            {
                ArrayResize.Resize3D<float>(ref IC, m_NC, LC, KC);

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }


        /// <summary>
        /// Resize cannot remove already existing classes
        /// </summary>
        /// <param name="NC"> Clas count</param>
        public virtual void ResizeClasses(int NC)
        {
            // Only the stored count changes here; IC keeps its shape until ResizeArrays or
            // ResizeWCLayers resizes it.
            m_NC = NC;
        }

        /// <summary>
        /// Compue average by volume from each estuary cells
        /// </summary>
        /// <param name="data">data array</param>
        /// <param name="lyrcnt">layer to be used, -1 = model KC</param>
        /// <param name="selectedCells"> Optional array to specify the cells that joining of average</param>
        /// <param name="selectedLayers"> Optional array to specify the layers that joining of average</param>
        /// <returns></returns>
        public float[] WCAverage(float[][] data, int lyrcnt = -1, bool[] selectedCells = null, bool[] selectedLayers = null)
        {
            // Returns {avg, min, max, count, volume, volume*value}. Example: a wet cell with layer
            // volumes 2 and 6 holding 10 and 20 gives volDATA 2*10+6*20 = 140, VOL 8, avg 140/8 =
            // 17.5, min 10, max 20 and count 2.
            int KC = m_model.Grid.KC;
            float avg = 0.0f;
            float cnt = 0.0f;
            float vel = 0.0f;
            float VOL = 0.0f;
            float volDATA = 0.0f;
            float min = float.MaxValue, max = float.MinValue;

            //compute average value combining all classes with 
            //value as its mass in each volume cell
            if (data != null)
            {
                for (int l = 0; l < m_model.Grid.LC; l++)
                {
                    // selectedCells and selectedLayers, when given, must be at least LC and KC
                    // long; a null array means every cell or layer counts.
                    if (selectedCells == null || selectedCells[l])
                    {
                        // Layer indexes under KL-1 are never visited for this cell. KL is 1-based,
                        // so KL = 3 starts the loop at index 2.
                        int kStart = m_model.Grid.Cells[l].KL - 1;  // zero based cell layer
                        // lyrcnt is an exclusive upper layer index, not a count from kStart. Once
                        // -1 is replaced by KC, that value stays for every later cell.
                        if (lyrcnt == -1) lyrcnt = KC;

                        for (int k = kStart; k < lyrcnt; k++)
                        {
                            // Cells whose depth is not above the model's HOFF threshold count as
                            // dry and add nothing to the sums.
                            if (m_model.Grid.Cells[l].Depth > this.Model.HOFF) //only interested in wet cell
                            {
                                if (selectedLayers == null || selectedLayers[k])
                                {
                                    vel = m_model.Grid.CellLayerVolume(l, k);
                                    // Layers with NaN or non-positive volume, and NaN data, are
                                    // left out of both sums, so they add no weight and no count.
                                    if (!float.IsNaN(vel) && vel > 0 && !float.IsNaN(data[l][k]))
                                    {
                                        //Average only takes current CLASS volume weighted by its content (data)
                                        volDATA += vel * data[l][k];
                                        VOL += vel;
                                        cnt++;

                                        if (min > data[l][k]) min = data[l][k];
                                        if (max < data[l][k]) max = data[l][k];
                                    }
                                }
                            }
                        }
                    }
                }

                if (VOL > 0)
                {
                    // When every accepted value is equal, that value is returned directly instead
                    // of volDATA/VOL, which in float arithmetic could come out slightly different.
                    avg = (min == max) ? min : volDATA / VOL;

                    return new float[] { avg, min, max, cnt, VOL, volDATA };
                }
            }
            // With no data or no accepted volume, min and max come back as 0 rather than their
            // float.MaxValue/MinValue seeds. Callers can check count (index 3) or VOL (index 4) to
            // tell this case apart.
            return new float[] { avg, 0, 0, cnt, VOL, volDATA }; ;
        }

        /// <summary>
        /// Return a Sum of average value of all classes
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public float Statistics(float[][][] data)
        {
            float result = 0;
            if (data != null)
            {
                // ICStats is replaced on each call. When data has fewer classes than m_NC, the
                // trailing entries stay null.
                ICStats = new float[m_NC][];
                for (int i = 0; i < m_NC && i < data.Length; i++)
                {
                    ICStats[i] = WCAverage(data[i]);
                    // The return value is the sum of the per-class volume-weighted averages; for
                    // example, averages 1.5 and 2.5 give 4.0.
                    result += ICStats[i][0];
                }
            }
            return result;
        }



        /// <summary>
        /// Extract IC values of layer within depth/elevation defined in fixedLevel input
        /// </summary>
        /// <param name="clsIdx">class index</param>
        /// <param name="layerIdx"> layer index, can be 0: surface, 1: bottom, 2: all, 3: fixed level</param>
        /// <param name="fixedlevel"> fixed level input in depth of elevation</param>
        /// <returns></returns>
        public float[] GetIC(int clsIdx, int layerIdx, float fixedlevel)
        {
            int LC = m_model.Grid.LC;
            int KC = m_model.Grid.KC;
            float[] result;
            float[] outData = new float[LC];
            Cell c;

            for (int i = 0; i < LC; i++)
            {
                c = m_model.Grid.Cells[i];
                // Each cell's layer column for class clsIdx is reduced by VerticalAggregation
                // using layerIdx, the cell's Depth and BELV, and fixedlevel. Only the first
                // element of its result is kept.
                result = VerticalAggregation.AggregationWCbyCell(m_model, c, layerIdx, IC[clsIdx][i], c.Depth, c.BELV, fixedlevel);
                outData[i] = result[0];
            }
            return outData;
        }

        /// <summary>
        /// Extract all class and layer IC values of a cell
        /// </summary>
        /// <param name="cellIdx">cell index within grid array</param>
        /// <returns></returns>
        public float[][] GetIC(int cellIdx)
        {
            float[][] result = null;
            // Returns null when there are no classes.
            if (m_NC < 1) return result;

            int NK = m_model.Grid.KC;
            // The result is [class][layer] with KC layers per class, filled with values copied out
            // of IC.
            ArrayResize.Resize2D(ref result, m_NC, NK);
            for (int c = 0; c < m_NC; c++)
            {
                for (int l = 0; l < NK; l++)
                {
                    result[c][l] = IC[c][cellIdx][l];
                }
            }
            return result;
        }

        /// <summary>
        /// Set the constant initial condition over all layer cells (IC[i][j]) to the argument value
        /// </summary>
        /// <param name="IC"></param>
        /// <param name="NK"></param>
        /// <param name="value"></param>
        public void SetConstantIC(ref float[][] IC, int NK, float value)
        {
            // The IC parameter is a single class slice [cell][layer] and shadows the field of the
            // same name. It needs at least LC cells, each with at least NK layers.
            int LC = m_model.Grid.LC;
            for (int i = 0; i < LC; i++)
            {
                for (int j = 0; j < NK; j++)
                {
                    IC[i][j] = value;
                }
            }
        }

        /// <summary>
        /// Set the constant initial condition over all classes, layers, and all cells (IC[c][i][j]) to the argument value
        /// </summary>
        /// <param name="IC"></param>
        /// <param name="value"></param>
        public void SetConstantIC(ref float[][][] IC, float value)
        {

            int LC = m_model.Grid.LC;
            int NK = m_model.Grid.KC;

            // The class and cell counts are checked; a layer count mismatch is not caught here.
            // IC must be non-null before Classes is read below.
            if (IC == null || IC.Length != m_NC || (m_NC > 0 && IC[0].Length != LC))
            {
                ArrayResize.Resize3D<float>(ref IC, m_NC, LC, NK);
            }
            // Only classes with ICFLAG 0 are overwritten, so values already read from a file for
            // other classes survive.
            for (int c = 0; c < m_NC; c++)
            {
                if (Classes[c].ICFLAG == 0) SetConstantIC(ref IC[c], NK, value);
            }
        }

        /// <summary>
        /// Fills IC with zero only when it has never been allocated, then sets icFlag to 1 to
        /// report that initial conditions are set. An existing IC is left as it is, but icFlag is
        /// still set to 1.
        /// </summary>
        public void InitilizeIC(ref int icFlag)
        {
            float dconst = 0.0f;
            if (IC == null)
            {
                SetConstantIC(ref IC, dconst);
            }
            icFlag = 1;
        }

        public void GetWCData()
        {

        }

        // SEDTRAN IC reader
        public void ReadFromFileIC(string strPath, string fileName, ref float[][] IC, int KC, IODiagnostic diag)
        {
            // Reads one class slice [cell][layer]. The first non-blank, non-comment line starts
            // with the aggregate flag, and each following row gives one cell. With flag 1, the row
            // "5 12 7 1.0 2.0" goes to the cell at I=12, J=7 with layers 1.0 and 2.0. With flag 0,
            // the n-th row fills cell n-1 starting from its first token.
            int i, j, kk;
            int inptmp, itmp, jtmp, k, target_cellid;
            int aggregrateFlag;

            string fpath;
            string fline = "";
            string[] substr;

            int rowcount = 0;
            int n_icells = m_model.Grid.LC;

            diag.Text = "Reading Initial Condition: " + fileName;
            fpath = Path.Combine(strPath, fileName);
            try
            {
                using (var sr = new StreamReader(new FileStream(fpath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Data, which may have a > 132 characters per line
                    do
                    {
                        // Leading blank lines and lines that start with a character in
                        // Utilities.Comments are skipped. The loop also stops at end of stream, so
                        // fline can end up as the last line even if that line is a comment.
                        fline = sr.ReadLine().Trim();
                        rowcount++;
                    } while (!sr.EndOfStream && (string.IsNullOrEmpty(fline) || Utilities.Comments.Contains(fline[0]))); // OR a '; ' character

                    if (fline != null)
                    {
                        substr = Regex.Split(fline.Trim(), "\\s+");
                        if (substr.Length >= 1)
                        {
                            // 0 is passed as the fallback, so a flag token that does not parse
                            // selects the unaggregated layout.
                            aggregrateFlag = Utilities.ParseInt(substr[0], 0);
                        }
                        else
                        {
                            aggregrateFlag = 0;
                        }

                        // At most LC rows are read. i advances even when a row is skipped, so a
                        // skipped row still uses up one of the LC reads.
                        for (i = 0; i < n_icells; i++)
                        {
                            inptmp = i;
                            if (sr.EndOfStream) break; //end of file

                            kk = 0;
                            fline = sr.ReadLine();
                            rowcount++;
                            substr = Regex.Split(fline.Trim(), "\\s+");

                            if (aggregrateFlag == 1)
                            {
                                itmp = Utilities.ParseInt(substr[1], 0);
                                jtmp = Utilities.ParseInt(substr[2], 0);
                                Cell findCell = m_model.Grid.Cell(itmp, jtmp);
                                // Rows whose I,J pair matches no grid cell are ignored.
                                if (findCell == null) continue;
                                inptmp = findCell.ID - 1;
                                kk = 3;
                            }

                            for (k = 0; k < KC; k++)
                            {
                                //for hydro/nutrients always limit file read records to match current grid cells
                                //since this is mostly hyrdo-related, we do not track the row number
                                //EEMS version limits read to only 1 per activer cell seen in input file.
                                if (k + kk < substr.Length)
                                    IC[inptmp][k] = Utilities.ParseFlt(substr[k + kk], IC[inptmp][k]);
                            }

                        }
                        // Reached when the file ran out before LC rows; the message carries the
                        // number of lines read.
                        if (sr.EndOfStream && i < n_icells)
                        {
                            Console.WriteLine(string.Format("{0} Mismatched between limit data and file: {1}", rowcount, fileName));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Read errors are reported through CommonLib with the file name and the method
                // returns, leaving the rows read so far in IC.
                CommonLib.ShowReadWriteFileError(fileName, ex, true); return;
            }
        }

        /// <summary>
        /// EEMS85 like read IC/BC
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="fileName"></param>
        /// <param name="IC"></param>
        /// <param name="NK"></param>
        /// <param name="idx"></param>
        /// <param name="NC"></param>
        /// <param name="diag"></param>
        public void ReadFromFileIC(string strPath, string fileName, ref float[][][] IC, int NK, int idx, int NC, IODiagnostic diag)
        {
            // Reads NC classes in sequence into IC[idx] through IC[idx+NC-1]. Each class block has
            // its own header and flag line followed by one row per cell, which matches what
            // WriteToFileIC produces in either format.
            int i, j;
            int inptmp, itmp, jtmp, k, target_cellid;
            int aggregrateFlag;

            string fpath;
            string fline = "";
            string[] substr;

            int rowcount = 0;

            // An empty path or a missing file returns without touching IC or reporting anything.
            if (String.IsNullOrEmpty(strPath)) return;

            diag.Text = "Reading Initial Condition: " + fileName;
            fpath = Path.Combine(strPath, fileName);
            int n_icells = m_model.Grid.LC;

            if (!File.Exists(fpath)) return;
            try
            {
                using (var sr = new StreamReader(new FileStream(fpath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    //The multiple class files are write in such way that c is outer loop and n_icells inner-loop (EEMS85). warning: file format in EEMS's User Guide is wrong.
                    for (int c = 0; c < NC; c++)
                    {
                        // Reset so that a class whose first header read fails is skipped by the
                        // null check below.
                        fline = null;
                        // An exception while scanning, such as calling Trim on the null that
                        // ReadLine returns at end of file, is swallowed, and fline keeps the last
                        // value it was given.
                        try
                        {
                            // Data, which may have a > 132 characters per line
                            do
                            {
                                // Lines starting with '&' or '/', and lines containing '=' other
                                // than the NS= line, are skipped. EEMS10 lines such as
                                // "CVAR='Salinity'" and "IC=2" therefore never reach the parser,
                                // and the NS= line ends the header.
                                fline = sr.ReadLine().Trim();
                                rowcount++;
                            } while (!sr.EndOfStream && (string.IsNullOrEmpty(fline) || Utilities.Comments.Contains(fline[0])
                                // the EEMS10 form the writer writes: its namelist lines up to "NS=<aggregate flag>"
                                || fline[0] == '&' || fline[0] == '/' || (fline.Contains("=") && !fline.StartsWith("NS=")))); // OR a '; ' character
                        }
                        catch { }

                        if (fline != null)
                        {
                            // Stripping "NS=" leaves the flag as the first token; "NS=1 NB=0 UL=1"
                            // splits into 1, NB=0 and UL=1, giving flag 1.
                            if (fline.StartsWith("NS=")) fline = fline.Substring(3);
                            substr = Regex.Split(fline.Trim(), "\\s+");
                            if (substr.Length >= 1)
                            {
                                aggregrateFlag = Utilities.ParseInt(substr[0], 0);
                            }
                            else
                            {
                                aggregrateFlag = 0;
                            }

                            // i counts cells for this class only. The loop ends after LC data rows
                            // or at end of file, and the next class's header is read from where it
                            // stopped.
                            for (i = 0; i < n_icells; i++)
                            {
                                inptmp = i;
                                if (sr.EndOfStream) break; //end of file

                                fline = sr.ReadLine();
                                rowcount++;
                                // Blank rows are skipped without using up a cell index.
                                if (String.IsNullOrEmpty(fline.Trim()))
                                {
                                    i--;
                                    continue;
                                }

                                // An EEMS10 row " LCT=2,  I=3,  J=3  !  v1 v2" holds the EEMS85 row's numbers.
                                substr = Regex.Split(Regex.Replace(fline, "[A-Z]+=|,|!", " ").Trim(), "\\s+");

                                //Special check. read file might contain column header starting with a number 1
                                if (substr.Length >= NK)
                                {
                                    k = 0;
                                    if (aggregrateFlag == 1)
                                    {
                                        itmp = Utilities.ParseInt(substr[1], 0);
                                        jtmp = Utilities.ParseInt(substr[2], 0);
                                        Cell findCell = m_model.Grid.Cell(itmp, jtmp);
                                        if (findCell == null) continue;
                                        inptmp = findCell.ID - 1;
                                        k = 3;
                                    }

                                    // A row with fewer values than NK fills only the layers it
                                    // has, and the remaining layers keep their previous values.
                                    for (j = 0; j < NK && j + k < substr.Length; j++)
                                    {
                                        //for hydro/nutrients always limit file read records to match current grid cells
                                        //since this is mostly hyrdo-related, we do not track the row number
                                        //EEMS version limits read to only 1 per activer cell seen in input file.
                                        IC[c + idx][inptmp][j] = Utilities.ParseFlt(substr[j + k], IC[c + idx][inptmp][j]);
                                    }
                                }
                            }
                            if (sr.EndOfStream && i < n_icells)
                            {
                                Console.WriteLine(string.Format("{0} Mismatched between limit data and file: {1}", rowcount, fileName));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure is reported with the file name, and classes already read stay
                // in IC.
                CommonLib.ShowReadWriteFileError(fileName, ex, true); return;
            }
        }

        /// <summary>
        /// Scans every value of every class, cell and layer and shows one warning dialog if any
        /// salinity is below 0 or above 100. The values are only reported, never changed. NaN fails
        /// both comparisons and so is not flagged.
        /// </summary>
        private void CheckSalinityRange()
        {
            if (IC == null) return;

            float min = float.MaxValue, max = float.MinValue;

            //find minimum and maximum values over all classes, cells and layers
            for (int c = 0; c < IC.Length; c++)
            {
                for (int l = 0; l < IC[c].Length; l++)
                {
                    for (int k = 0; k < IC[c][l].Length; k++)
                    {
                        if (IC[c][l][k] > max) max = IC[c][l][k];
                        if (IC[c][l][k] < min) min = IC[c][l][k];
                    }
                }
            }

            string message = "";

            if (min < 0 && max > 100)
            {
                message = "System found negative values and also values exceed 100 for salinity.";
            }
            else if (min < 0)
            {
                message = "System found negative values for salinity.";
            }
            else if (max > 100)
            {
                message = "System found values exceed 100 for salinity.";
            }

            if (!String.IsNullOrEmpty(message))
            {
                // MessageBox.Show is modal, so the reading code waits here until the user closes
                // the dialog.
                System.Windows.Forms.MessageBox.Show(message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// write IC as EEMS85 like IC or EEMS10 format BC input files
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="fileName"></param>
        /// <param name="fileFormat">EEMS85 or EEMS10 format</param>
        public void WriteToFileIC(string strPath, float[][][] IC, int n0, int n1, string fileName, string format, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Writes classes n0 to n1-1 into a single file. Each class gets a header block, an NS
            // line and then one row per grid cell holding KC layer values, each formatted with the
            // composite string format, where {0} is the value.
            if (IC == null) return;

            int aggregateFlag = 1;  //collectively aggregate into one file input
            int k = m_model.Grid.KC;
            //File name is always in lower case
            // (it was: on Linux names differ by case, so the file is written under the name its reader opens)
            string fpath = Path.Combine(strPath, fileName);
            int i, j;
            try
            {
                // This StreamWriter constructor overwrites an existing file, and the using block
                // closes it even when writing throws.
                using (var sw = new StreamWriter(fpath))
                {
                    for (int c = n0; c < n1; c++)
                    {
                        //header and schedule
                        if (fileFormat == Constants.InputFormat.EEMS85)
                        {
                            // In the EEMS85 layout, SAL, TEM and DYE get a short control header,
                            // while other names get the longer block of extra lines. The
                            // class-number line is written only when n1 exceeds 1.
                            if (fileName == "SAL" || fileName == "TEM" || fileName == "DYE")
                            {
                                sw.WriteLine("C  {0}                       EFDC Version {1}", fileName, EFDC_Data.Version);
                                if (n1 > 1) sw.WriteLine("C  {0}                       Constituent Class ", c + 1);
                                sw.WriteLine("C  ID    " + m_model.ProjectTitle);
                                sw.WriteLine("C  TCON TVAR CTIM CGI CMD CRST");
                                sw.WriteLine("C                 1.     0     0    0    0    0");
                            }
                            else
                            {
                                sw.WriteLine("C  {0}                       EFDC Version {1}", fileName, EFDC_Data.Version);
                                if (n1 > 1) sw.WriteLine("C  {0}                       Constituent Class ", c + 1);
                                sw.WriteLine("C  ID    " + m_model.ProjectTitle);
                                sw.WriteLine("C  TCON TVAR CTIM IC NS CSCA");
                                sw.WriteLine("C                 1.     0     0    0    0    0");
                                sw.WriteLine("C  TCBR TCBL CSDT CRS CPAR CBLK   CVER   CWDT   CLEN   CELV CCON");
                                sw.WriteLine("C                 1.     0     0    0    0    0");
                                sw.WriteLine("C  NB BTSS CMDA1 CMDA2 CMDO1 CMDO2");

                                // The extra TSS line is left out when the model uses the GVC grid
                                // option.
                                if (fileName == "TSS" && !m_model.IsEFDC_GVC)
                                    sw.WriteLine("C  ID NBST CPART CMDS IVW IFLC IOC CBDT IRGD");
                            }
                        }
                        else //EEMS10 (some versions use TMPR instead of TEM)
                        {
                            string varType = "";

                            // varType stays empty for names not listed here, so CVAR is written as
                            // ''.
                            if (fileName == "SAL")
                                varType = "Salinity";
                            else if (fileName == "TMPR")
                                varType = "Temperature";
                            else if (fileName == "SFL")
                                varType = "Surface Fluxes";
                            else if (fileName == "SED")
                                varType = "Sediments";
                            else if (fileName == "SND")
                                varType = "Non-cohesive Sediments";
                            else if (fileName == "DYE")
                                varType = "Dye Concentrations";

                            // For SAL, TMPR and DYE, the &INP and &CON blocks are repeated for
                            // every class. Other names write them once, at class n0, then mark
                            // each class with an &IA block holding its 1-based number. The reader
                            // skips all of these lines by their leading '&' or '/' or their '='
                            // sign.
                            if (fileName == "SAL" || fileName == "TMPR" || fileName == "DYE")
                            {
                                // The format string contains \r\n, so this call writes two lines:
                                // the CBCTYPE line and the FOR_VER line.
                                sw.WriteLine(@"&INP CBCTYPE = '{0}'! Variable type" + "\r\nFOR_VER={1}", fileName, EFDC_Data.Version);
                                sw.WriteLine(@"ID=" + m_model.ProjectTitle);
                                sw.WriteLine(@"/");

                                sw.WriteLine(@"&CON      ! Control Data", varType);
                                sw.WriteLine(@"CVAR='{0}'", varType);
                                sw.WriteLine(@"  TVAR=1.0 ! Conversion factor");
                                sw.WriteLine(@"/");
                            }
                            else
                            {
                                if (c == n0)
                                {
                                    sw.WriteLine("&INP CBCTYPE = '{0}'! Variable type" + "\r\nFOR_VER={1}", fileName, EFDC_Data.Version);
                                    sw.WriteLine(@"ID=" + m_model.ProjectTitle);
                                    sw.WriteLine(@"/");

                                    sw.WriteLine(@"&CON      ! Control Data", varType);
                                    sw.WriteLine(@"CVAR='{0}'", varType);
                                    sw.WriteLine(@"/");
                                }

                                sw.WriteLine(@"&IA       ! Initial Data");
                                sw.WriteLine(@"IC={0}", c + 1);
                            }
                        }

                        //column header
                        sw.WriteLine(@"NS={0} NB=0 UL=1", aggregateFlag);
                        int cellNo = 1;

                        for (int v = 0; v < m_model.Grid.LC; v++)
                        {
                            cellNo++;

                            if (aggregateFlag == 1)
                            {
                                sw.Write(@" LCT={0},  I={1},  J={2}  !", cellNo, m_model.Grid.Cells[v].Col, m_model.Grid.Cells[v].Row);
                            }
                            for (j = 0; j < k; j++)
                            {
                                // NaN is written as 0 through the same format, and for SAL
                                // negative values are also written as 0.
                                if (IC.Length > c && float.IsNaN(IC[c][v][j]))
                                    sw.Write(format, 0);
                                else if (fileName == "SAL")
                                {
                                    sw.Write(format, IC[c][v][j] > 0 ? IC[c][v][j] : 0);
                                }
                                else
                                {
                                    sw.Write(format, IC[c][v][j]);
                                }
                            }
                            sw.WriteLine();
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Failures are reported through CommonLib with the file name; whatever was written
                // before the failure stays in the file.
                CommonLib.ShowReadWriteFileError(fileName, ex, false); return;
            }
        }

        /// <summary>
        /// Generalized file IC reader 
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="diag"></param>
        public virtual void ReadFromFiles(Model model, string strPath, IODiagnostic diag)
        {
            // Picks the file name and defaults by constituent type, resizes IC to the current
            // grid, then reads the file if it exists and is enabled, and otherwise fills
            // constants. Types not listed in the switch keep an empty file name, so Path.Combine
            // yields the directory path, File.Exists returns false for it, and the constant branch
            // runs.
            string fpath = "";
            float defaultIC = 0;
            bool existIC = true;
            DataSeriesType tsd = DataSeriesType.Salinity;

            switch (m_type)
            {
                case ConstituentType.Salinity:
                    tsd = DataSeriesType.Salinity;
                    fpath = Constants.SALIN;
                    break;
                case ConstituentType.Temperature:
                    // Temperature with ISTOPT[2] equal to 0 and a positive TEMO ignores the file.
                    // In every temperature case the constant is |TEMO|, so TEMO = -12 gives 12.
                    if (model.ISTOPT[2] == 0 && model.TEMO > 0)
                    {
                        existIC = false;
                    }
                    defaultIC = (float)Math.Abs(model.TEMO);
                    tsd = DataSeriesType.Temp;
                    fpath = Constants.TEMPR;
                    break;
                case ConstituentType.Dye:
                    // Dye files are read only when ISTOPT[3] is non-zero.
                    if (m_model.ISTOPT[3] == 0)
                    {
                        existIC = false;
                    }
                    tsd = DataSeriesType.Dye;
                    fpath = Constants.DYE;
                    break;
                case ConstituentType.SFL:
                    tsd = DataSeriesType.SFL;
                    fpath = Constants.SDTMASS;
                    break;
            }
            // IC is resized before the path check, so an empty path still returns with IC sized to
            // the grid.
            ArrayResize.Resize3D<float>(ref IC, m_NC, model.Grid.LC, model.Grid.KC);

            if (String.IsNullOrEmpty(strPath)) return;

            // The non-short-circuit & evaluates File.Exists even when existIC is false; the
            // outcome is the same as with &&.
            if (File.Exists(Path.Combine(strPath, fpath)) & existIC)
            {
                // handled aggregated
                ReadFromFileIC(strPath, fpath, ref IC, model.Grid.KC, 0, m_NC, diag);

                // The range warning follows a salinity file read only, not the constant fill.
                if (fpath == Constants.SALIN)
                {
                    CheckSalinityRange();
                }
            }
            else
            {
                // For temperature every class is forced to ICFLAG 0, so SetConstantIC fills all of
                // them with |TEMO|. For other types, only classes already flagged 0 receive the
                // default of 0.
                if (tsd == DataSeriesType.Temp)
                {
                    foreach (T item in Classes)
                    {
                        item.ICFLAG = 0;
                    }
                }
                this.SetConstantIC(ref IC, defaultIC);
            }
        }

        /// <summary>
        /// Chooses the file name, class range and decimal places by constituent type, then builds a
        /// composite format for WriteToFileIC. Only Dye and Toxic write more than one class, taking
        /// n1 from NDYE or NTOX.
        /// </summary>
        public virtual void WriteToFiles(Model model, string strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            string fpath = "";
            int precision = 5;
            int n0 = 0;
            int n1 = 1;

            //original EFDC layer structure file had column number: 5 and precision: %14.4E
            switch (m_type)
            {
                case ConstituentType.Salinity:
                    fpath = Constants.SALIN;
                    precision = 5;
                    break;
                case ConstituentType.Temperature:
                    fpath = Constants.TEMPR;
                    precision = 3;
                    break;
                case ConstituentType.Dye:
                    fpath = Constants.DYE;
                    n1 = m_model.NDYE; //DYEP
                    precision = 4;
                    break;
                case ConstituentType.SFL:
                    fpath = Constants.SDTMASS;
                    precision = 5;
                    break;
                case ConstituentType.Toxic:
                    fpath = Constants.TOXM;
                    n1 = m_model.NTOX; //SEDP
                    precision = 5;
                    break;
            }

            diag.Text = "Writing Initial Condition: " + fpath;

            // The field width is precision plus 5. For example, Salinity with precision 5 gives "
            // {0,10:F5}", a right-aligned width-10 field with five decimals, and Temperature gives
            // " {0,8:F3}". For Toxic the :F part is omitted, so values use default formatting in a
            // width-10 field.
            string format = " {0," + string.Format("{0}", precision + 5);

            if (m_type != ConstituentType.Toxic)
                format = format + string.Format(":F{0}", precision);

            format = format + "}";

            WriteToFileIC(strPath, IC, n0, n1, fpath, format, fileFormat);
        }

        /// <summary>
        /// Applies the same flag to every class. With flag 0, the next SetConstantIC call
        /// overwrites all of them.
        /// </summary>
        public void SetICFlag(int flag)
        {
            foreach (T item in Classes)
            {
                item.ICFLAG = flag;
            }
        }

        /// <summary>
        /// Return mapper legend's string
        /// </summary>
        /// <param name="clsOpt">class option 0: for sum of all class</param>
        /// <param name="lyrOpt">layer option</param>
        /// <param name="level"></param>
        /// <returns></returns>
        public string LayerName(int clsOpt, int lyrOpt, object level)
        {
            // VerticalAggregation supplies the layer part, which gets a " - " prefix when
            // non-empty. clsOpt 0 asks for the combined label, and any other value is a 1-based
            // class number; for example, Dye with clsOpt 2 gives "Dye2 - " plus Classes[1].Name
            // plus the layer part.
            string result = VerticalAggregation.LayerName(lyrOpt, m_model.Grid.KC, level);
            if (!String.IsNullOrEmpty(result)) result = " - " + result;

            switch (m_type)
            {
                case ConstituentType.Salinity:         //ICConst.PSU: "ppt"
                    return "Salinity" + result;
                case ConstituentType.Temperature:      //ICConst.Celcius: "degree C"
                    return "Temperature" + result;
                case ConstituentType.SFL:              //ICConst.Concentration: "mg/L"
                    return "Surface Flux" + result;
                case ConstituentType.Dye:              //ICConst.Concentration: "mg/L"
                    // When NDYE is below 1, the first class's name is used whatever clsOpt is.
                    if (m_model.NDYE < 1)
                        return Classes[0].Name + result;
                    else
                        return (clsOpt == 0 ? "Combined Dye" : "Dye" + clsOpt.ToString() + " - " + Classes[clsOpt - 1].Name) + result;
                case ConstituentType.Toxic:            //ICConst.Concentration: "mg/L"
                    return (clsOpt == 0 ? "Combined Toxic" : "Toxic" + clsOpt.ToString() + " - " + Classes[clsOpt - 1].Name) + result;
                case ConstituentType.Cohesive:         //ICConst.Concentration: "mg/L"
                    return (clsOpt == 0 ? "Combined Cohesive Sediment" : "Cohesive Sediment" + clsOpt.ToString()) + result;
                case ConstituentType.NonCohesive:      //ICConst.Concentration: "mg/L"
                    return (clsOpt == 0 ? "Combined Noncohesive Sediment" : "Noncohesive Sediment" + clsOpt.ToString()) + result;
                case ConstituentType.Sediment:         //ICConst.Concentration: "mg/L"
                    return (clsOpt == 0 ? "Combined Sediment" : Classes[clsOpt - 1].Name) + result;
                case ConstituentType.WQ:            //ICConst.Concentration: "g/m3"
                    return (clsOpt == 0 ? "Combined WQ" : Classes[clsOpt - 1].Name) + result;
                default:
                    // Types not listed above use the enum's description text: "Sum of Class " plus
                    // that text for clsOpt 0, otherwise the text, the class number and the class
                    // name.
                    return (clsOpt == 0 ? "Sum of Class " + Utilities.GetDescription<ConstituentType>(m_type) : Utilities.GetDescription<ConstituentType>(m_type) + clsOpt.ToString() + " - " + Classes[clsOpt - 1].Name) + result;
            }
        }

        /// <summary>
        /// clsOpt 0 and 1 both map to the first class's units; any other value is read as a 1-based
        /// class number.
        /// </summary>
        public string UnitName(int clsOpt)
        {
            return Classes[clsOpt > 0 ? (clsOpt - 1) : 0].Units.AsPrefix();
        }
    }
}
