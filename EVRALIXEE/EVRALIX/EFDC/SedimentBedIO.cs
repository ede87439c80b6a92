/*
 * Reads and writes the text input files that set up a sediment bed on the model grid: per-layer
 * initial thickness, wet density and porosity, per-class layer fractions, a bed type map, a
 * consolidation map, a pair of counts, and the sediment boundary cell list. ReadFromFiles uses
 * flags on the bed and sediment objects to pick which readers run, then has the bed built from the
 * arrays they filled. WriteToFiles writes the three per-layer files back. Readers skip leading
 * blank or comment lines and split each line with CommonLib.Delimiters. The layer count m_KB is
 * shared: readers overwrite it from each file's record, capped at the model's KB, and writers use
 * it as the number of values per row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Holds references to the model's sediment objects. ReadFromFiles and WriteToFiles re-bind
    /// them from the model they are given before doing any work, so an instance can be reused with
    /// another model.
    /// </summary>
    public class SedimentBedIO
    {
        /// <summary>
        /// Holds the first value of the most recent record parsed by ReadFromFileBedIC. It is kept
        /// between calls, so a record with fewer than two tokens leaves the value from the previous
        /// file in force. For SEDBDC.INP it selects how each layer value is interpreted.
        /// </summary>
        float VERTEX = 0f;
        /// <summary>
        /// Layer count for the current read or write. Each reader replaces it with the value from
        /// its file's record, capped at the model's KB, so after a read it reflects the last file
        /// read, not necessarily the model. The KB property exposes this same field.
        /// </summary>
        protected int m_KB;
        /// <summary>
        /// Number of grid cells, taken from Grid.LC when the object is built.
        /// </summary>
        protected int m_LC;
        protected Model m_model;
        protected SedimentModule m_sed;
        protected SedimentBed m_bed;
        protected SedZLJModule m_zlj;
        protected SedOrigModule m_org;
        /// <summary>
        /// Digits after the decimal point in the E-notation values written for thickness and
        /// porosity. Wet density is always written with 3.
        /// </summary>
        public int Precision = 5;
        public bool IsSedFlume = true;
        public int MaxUniformLayers;
        public BedLayer[] LayerData;
        /// <summary>
        /// Keyed by file name. A reader stores the raw comment lines that came before the file's
        /// first record or data line; WritetoFileIC can echo them back for the EEMS85 format.
        /// </summary>
        public Dictionary<string, string> header = new Dictionary<string, string>();

        public int KB { get => m_KB; set => m_KB = value; }
        /// <summary>
        /// KB and LC are copied from the model here. Both are refreshed again later, because the
        /// read and write entry points re-bind the model themselves.
        /// </summary>
        public SedimentBedIO(Model model)
        {
            m_model = model;
            m_KB = m_model.KB;
            m_LC = m_model.Grid.LC;

            m_sed = m_model.SedimentModule;
            m_bed = m_model.SedimentBed;

            m_org = m_model.SedORG;
            m_KB = m_model.KB;
            m_LC = m_model.Grid.LC;
            InitializeHeaderArray();
        }

        /// <summary>
        /// Seeds empty header entries for the five per-layer files. The EEMS85 branch of
        /// WritetoFileIC indexes header[fileName] directly, so these keys must exist before a
        /// write. Clear runs first so that calling this again does not make Dictionary.Add throw on
        /// a duplicate key.
        /// </summary>
        public void InitializeHeaderArray()
        {
            header.Clear();
            header.Add("SEDTHC.INP", "");
            header.Add("SEDWDC.INP", "");
            header.Add("SEDBDC.INP", "");
            header.Add("BEMAP.INP", "");
            header.Add("SEDDIA.INP", "");
        }

        /// <summary>
        /// Runs only when no flume bed is configured (NSEDFLUME &lt;= 0) and the model has bed
        /// layers. With ISEDINT &gt; 1, it reads per-cell initial conditions from files and then
        /// generates beds from them. Otherwise it generates a uniform bed. The bed map,
        /// consolidation map and BEMAP counts are read after that, each when its own flag is set.
        /// The diag argument is not used in this method.
        /// </summary>
        public void ReadFromFiles(Model model, string strPath, IODiagnostic diag)
        {
            m_model = model;
            m_sed = m_model.SedimentModule;
            m_bed = m_model.SedimentBed;
            m_org = m_model.SedORG;
            m_KB = model.KB;

            if (m_bed.NSEDFLUME <= 0 && m_KB > 0)
            {
                if (m_org.ISEDINT > 1)
                {
                    // These readers write into existing ThicknessIC, WetDensityIC and PorosityIC
                    // arrays without allocating them. SEDBDC.INP also fills VoidRatioIC.
                    ReadFromFileBedIC(strPath, "SEDTHC.INP", ref m_sed.ThicknessIC);
                    ReadFromFileBedIC(strPath, "SEDWDC.INP", ref m_sed.WetDensityIC);
                    ReadFromFileBedIC(strPath, "SEDBDC.INP", ref m_sed.PorosityIC);
                    if ((model.NSED > 0) && (model.IsCohesiveOn))
                    {
                        // Cohesive classes fill FractionIC slots 0 to NSED-1.
                        ReadFromFileBedClassIC(strPath, "BEMAP.INP", ref m_sed.FractionIC, 0, model.NSED);
                    }
                    if ((model.NSND > 0) && (model.IsNoncohesiveOn))
                    {
                        // Noncohesive classes are placed after the cohesive ones. For example,
                        // NSED = 2 and NSND = 3 gives slots 2, 3 and 4.
                        ReadFromFileBedClassIC(strPath, "SEDDIA.INP", ref m_sed.FractionIC, model.NSED, model.NSND);
                    }

                    // Bed generation comes after all the reads so that it sees the values that
                    // were loaded.
                    m_bed.GenerateBeds(model);

                }
                else
                {
                    m_bed.GenerateUniformBed(model);

                }
                if (m_bed.ISBEDMAP > 0)
                {
                    // ReadFromFileBedMap stores into BedMap in place and never allocates it. Cells
                    // that the file does not list keep whatever this call set.
                    m_bed.Initialize_BedMap();
                    ReadFromFileBedMap(strPath, "BEDMAP.INP", ref m_bed.BedMap);
                }
                if (m_org.IBMECH == 9)
                {
                    Read_ConsolMap(strPath, "CONSOLMAP.INP", ref m_org.ConsolMap);
                }
                if (m_org.ISBKERO > 0)
                {
                    // BEMAP.INP may already have been read above as cohesive fractions. This call
                    // reads only its first record again, for the pair counts.
                    Read_BEMAP(strPath, "BEMAP.INP");
                }
            }
        }

        /// <summary>
        /// Loads one value per cell into a newly allocated array of LC entries, which replaces the
        /// caller's array through ref. The first record's first token says whether each cell comes
        /// with a line naming it (1) or not.
        /// </summary>
        public void Read_ConsolMap(string strWorkPath, string fileName, ref Single[] IC)
        {
            string filePath = Path.Combine(strWorkPath, fileName);
            if (File.Exists(filePath) == false)
            {
                Console.WriteLine("The file {0} doesn't exist!", fileName);
                return;
            }
            Console.WriteLine("Reading File: " + fileName); ;
            int i;
            Int32 ikIn = 0;
            StreamReader fo = null;
            int iRead = 0;
            String line = "";
            try
            {
                FileStream fr = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                fo = new StreamReader(fr);
                // After this loop, line holds the first non-blank, non-comment line, which is the
                // record.
                do  // skip comment lines
                {
                    line = fo.ReadLine().Trim();
                    iRead++;
                }
                while (!fo.EndOfStream && (String.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));

                string[] Items = Regex.Split(line.Trim(), CommonLib.Delimiters);
                if (Items.Length > 0)
                {
                    // An empty first token or one that fails to parse gives 0, which selects
                    // sequential cell order.
                    ikIn = Utilities.ParseInt(Items[0], 0);
                }
                else
                {
                    ikIn = 0;
                }

                // Change from 1 based to 0 based
                int idx;
                int row = 0, col = 0;
                IC = new Single[m_model.Grid.LC];
                for (i = 0; i < m_model.Grid.LC; i++)
                {
                    idx = i;
                    iRead++;
                    line = fo.ReadLine();
                    Items = Regex.Split(line.Trim(), CommonLib.Delimiters);
                    // Each cell takes two lines: a locating line, then a value line. When ikIn is
                    // not 1, the locating line is still consumed but ignored, and values go to
                    // cells in file order.
                    if (ikIn == 1)
                    {
                        // Tokens 1 and 2 of the locating line are passed, in that order, to
                        // Grid.Cell.
                        int.TryParse(Items[1], out col);
                        int.TryParse(Items[2], out row);
                        Cell cell = m_model.Grid.Cell(col, row);
                        if (cell != null)
                        {
                            idx = cell.ID - 1;
                        }
                        else
                        {
                            // When no cell matches, idx keeps the loop position i, so the value is
                            // stored in sequential order instead.
                            Console.WriteLine("Error in reading cell information in line {0} in file {1}, Please check it!", iRead, fileName);
                        }
                    }
                    line = fo.ReadLine();
                    Items = Regex.Split(line.Trim(), CommonLib.Delimiters);
                    // Only the first token of the value line is used. An unparsable token stores
                    // 0.
                    IC[idx] = Utilities.ParseFlt(Items[0], 0.0f);
                }

            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
            finally
            {
                if (fo != null) fo.Close();
            }
        }
        /// <summary>
        /// Reads only the first record of the file and stores its first two integers as NBEPAIR and
        /// NBESER on the model's bed.
        /// </summary>
        public void Read_BEMAP(string strWorkPath, string fileName)
        {
            string filePath = Path.Combine(strWorkPath, fileName);
            if (File.Exists(filePath) == false)
            {
                Console.WriteLine("The file {0} doesn't exist!", fileName);
                return;
            }

            Console.WriteLine("Reading File: " + fileName); ;
            int iRead = 0;
            StreamReader fo = null;
            String line = "";
            try
            {
                FileStream fr = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                fo = new StreamReader(fr);
                do  // skip comment lines
                {
                    line = fo.ReadLine().Trim();
                    iRead++;
                }
                // The comment skip stops once 11 lines have been read. The 11th line is then
                // parsed as the record even if it is a comment.
                while (!fo.EndOfStream &&
                    (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])) && iRead != 11);

                string[] Items = Regex.Split(line.Trim(), CommonLib.Delimiters);
                if (Items.Length > 0)
                {
                    m_model.SedimentBed.NBEPAIR = Utilities.ParseInt(Items[0], 0);
                    m_model.SedimentBed.NBESER = Utilities.ParseInt(Items[1], 0);
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
            finally
            {
                if (fo != null) fo.Close();
            }
        }
        /// <summary>
        /// Fills IC[cell][layer] from a per-layer file and records the comment header for later
        /// writes. The record holds VERTEX, a flag (1 means each data line starts with an index and
        /// two cell coordinates), and the layer count. After it come up to LC data lines. For
        /// SEDBDC.INP, void ratio is also filled.
        /// </summary>
        public void ReadFromFileBedIC(string strWorkPath, string fileName, ref float[][] IC)
        {
            List<string> lines = new List<string>();
            // The header is cleared first, so a missing file or an early return leaves it empty
            // rather than stale.
            header[fileName] = string.Empty;


            string filePath = Path.Combine(strWorkPath, fileName);
            if (File.Exists(filePath) == false)
            {
                Console.WriteLine("The file {0} doesn't exist!", fileName);
                return;
            }

            Console.WriteLine("Reading File: " + fileName); ;
            int i;
            int ika = 0;
            int iwa = 0;
            int iRead = 0;
            StreamReader fo = null;
            String line = "";
            try
            {
                FileStream fr = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                fo = new StreamReader(fr);
                do  // skip comment lines
                {
                    string text = fo.ReadLine();
                    line = text.Trim();
                    // Untrimmed lines are kept, so the header keeps its original spacing. The last
                    // line added is the record itself, which is removed after reading.
                    lines.Add(text);
                }
                while (!fo.EndOfStream && (String.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));

                string[] Items = Regex.Split(line.Trim(), CommonLib.Delimiters);
                // With fewer than two tokens, iwa stays 0 and m_KB keeps its previous value.
                if (Items.Length >= 2)
                {
                    VERTEX = Utilities.ParseFlt(Items[0], VERTEX);
                    if (fileName == "SEDBDC.INP")
                    {
                        // For porosity input, VERTEX above 3 ends the read before any data line
                        // and before the header is saved.
                        if (VERTEX > 3)
                        {
                            Console.WriteLine("The file {0} not supported due to no read code is used!", fileName);

                            return;
                        }
                    }
                    iwa = Utilities.ParseInt(Items[1], 0);
                    // A record asking for more layers than the model has is cut down. For example,
                    // a file with 10 layers and a model KB of 6 reads 6.
                    m_KB = Utilities.ParseInt(Items[2], 0);

                    if (m_KB > m_model.KB)
                    {
                        m_KB = m_model.KB;
                    }
                }

                int idx;
                float val = 0f;
                // At most LC data lines are read. Reaching end of file stops early, and cells not
                // reached keep their existing values.
                for (i = 0; i < m_model.Grid.LC; i++)
                {
                    idx = i;
                    line = fo.ReadLine();
                    if (line == null)
                    { break; }

                    Items = Regex.Split(line.Trim(), CommonLib.Delimiters);
                    ika = 0;
                    // With the flag set, tokens 1 and 2 locate the cell and values start at token
                    // 3. Token 0 is not read.
                    if (iwa == 1)
                    {
                        Cell cell = m_model.Grid.Cell(Utilities.ParseInt(Items[1], 0), Utilities.ParseInt(Items[2], 0));
                        // A line whose cell is not found is consumed and skipped, but it still
                        // uses up one of the LC passes.
                        if (cell == null) continue;
                        idx = cell.ID - 1;
                        ika = 3;
                    }

                    // Reads no more than the tokens present. For example, m_KB = 3 with the line
                    // "5 10 12 0.1 0.2" gives min(3, 5 - 3) = 2 layers.
                    for (iRead = 0; iRead < Math.Min(m_KB, Items.Length - ika); iRead++)
                    {
                        val = 0;
                        // float.TryParse leaves val at 0 when the token does not parse.
                        float.TryParse(Items[iRead + ika], out val);
                        if (fileName == "SEDBDC.INP")
                        {
                            if (VERTEX == 1f)
                            {
                                // VERTEX 1 stores zeros instead of using the value read.
                                m_sed.VoidRatioIC[idx][iRead] = 0;
                                IC[idx][0] = 0;
                            }
                            else if (VERTEX == 2)
                            {
                                // The value is taken as porosity n, and void ratio e = n/(1-n) is
                                // derived. For example, n = 0.4 gives e ≈ 0.667.
                                m_sed.VoidRatioIC[idx][iRead] = val / (1f - val);
                                IC[idx][iRead] = val;
                            }
                            else   // default VERTEX == 3
                            {
                                // Besides 3, a VERTEX of 0 or any value that is neither 1 nor 2
                                // (and not above 3) also lands here.
                                m_sed.VoidRatioIC[idx][iRead] = val;
                                // The value is taken as void ratio e, and n = e/(1+e) is stored in
                                // IC. For example, e = 1 gives 0.5.
                                IC[idx][iRead] = val / (1 + val);
                            }
                        }
                        else
                        {
                            IC[idx][iRead] = val;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
            finally
            {
                if (fo != null) fo.Close();
            }
            // Drops the record line, leaving only the lines before it. If the file ends inside the
            // comment block, the last comment line is dropped instead.
            if (lines.Count > 0) lines.RemoveAt(lines.Count - 1);
            if (header.ContainsKey(fileName))
            { header[fileName] = string.Join(Environment.NewLine, lines.ToArray()); }
        }

        /// <summary>
        /// Reads NC class blocks, one after another, from a single file into IC[idx +
        /// m][cell][layer]. Each block has its own comment lines, its own record and LC data lines.
        /// The idx offset lets cohesive and noncohesive classes share one array.
        /// </summary>
        public void ReadFromFileBedClassIC(string strWorkPath, string fileName, ref float[][][] IC, int idx, int NC)
        {
            string filePath = Path.Combine(strWorkPath, fileName);
            if (File.Exists(filePath) == false)
            {
                Console.WriteLine("The file {0} doesn't exist!", fileName);
                return;
            }
            Console.WriteLine("Reading File: " + fileName); ;
            int ikIn, iwIn, i, m, jj;
            int ika = 0;
            int iRead = 0;
            int iwa = 0;
            StreamReader fo = null;
            String line = "";
            try
            {
                FileStream fr = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                fo = new StreamReader(fr);
                // Every class block repeats the comment skip and the record, so each class can set
                // its own location flag and layer count.
                for (m = 0; m < NC; m++)
                {
                    do
                    {
                        line = fo.ReadLine();
                        iRead++;
                    }
                    while (!fo.EndOfStream && (String.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));

                    if (line == null)
                    { break; }
                    string[] Items = Regex.Split(line.Trim(), CommonLib.Delimiters);
                    if (Items.Length >= 1)
                    {
                        iwa = Utilities.ParseInt(Items[0], 0);
                    }
                    else
                    {
                        iwa = 0;
                    }

                    // A third record token sets the layer count, capped at the model's KB. Without
                    // it, the model's full KB is used.
                    if (Items.Length > 2)
                    {
                        m_KB = Utilities.ParseInt(Items[2], 0);
                        if (m_KB > m_model.KB)
                        {
                            m_KB = m_model.KB;
                        }
                    }
                    else  // update for GSD inputs that do not contain a layer record
                    {
                        m_KB = m_model.KB;
                    }

                    int cellIdx;
                    for (i = 0; i < m_model.Grid.LC; i++)
                    {
                        cellIdx = i;
                        iRead++;
                        line = fo.ReadLine();
                        // Unlike ReadFromFileBedIC, hitting end of file does not break here. The
                        // remaining passes read null and change nothing.
                        if (line != null)
                        {
                            Items = Regex.Split(line.Trim(), CommonLib.Delimiters);
                            ika = 0;
                            if (iwa == 1)
                            {
                                ikIn = Utilities.ParseInt(Items[1], 0);
                                iwIn = Utilities.ParseInt(Items[2], 0);
                                Cell cell = m_model.Grid.Cell(ikIn, iwIn);
                                if (cell == null) continue;
                                cellIdx = cell.ID - 1;
                                ika = 3;
                            }
                            for (jj = 0; jj < Math.Min(m_KB, Items.Length - ika); jj++)
                            {
                                // Unparsable tokens store 0.0. Layers past the tokens on the line
                                // keep their earlier values.
                                IC[idx + m][cellIdx][jj] = Utilities.ParseFlt(Items[jj + ika], 0.0f);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
            finally
            {
                if (fo != null) fo.Close();
            }
        }

        /// <summary>
        /// Reads lines of I, J and bed type into IC at each cell's ID minus one. There is no record
        /// line: the first non-comment line is already data.
        /// </summary>
        public void ReadFromFileBedMap(string strWorkPath, string fileName, ref int[] IC)
        {
            List<string> lines = new List<string>();
            header[fileName] = string.Empty;
            string filePath = Path.Combine(strWorkPath, fileName);
            if (File.Exists(filePath) == false)
            {
                Console.WriteLine("The file {0} doesn't exist!", fileName);
                return;
            }

            Console.WriteLine("Reading File: " + fileName);
            int iIn, jIn, ii;
            int k = 0;
            StreamReader fo = null;
            String line = "";
            try
            {
                FileStream fr = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                fo = new StreamReader(fr);
                do  // skip comment lines
                {
                    string text = fo.ReadLine();
                    line = text.Trim();
                    lines.Add(text);
                }
                while (!fo.EndOfStream && (String.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));

                // The loop handles the line already in hand first and reads the next one at the
                // bottom, so the first data line found by the skip is not lost.
                k = 0;
                for (ii = 0; ii < m_model.Grid.LC; ii++)
                {
                    if (line != null)
                    {
                        string[] Items = Regex.Split(line.Trim(), CommonLib.Delimiters);
                        int.TryParse(Items[0], out iIn);
                        if ((iIn > 1) && (iIn < m_model.Grid.IC))
                        {
                            int.TryParse(Items[1], out jIn);
                            if ((jIn > 1) && (jIn < m_model.Grid.JC))
                            {
                                Cell cell = m_model.Grid.Cell(iIn, jIn);
                                if (cell != null)
                                {
                                    k = cell.ID - 1;
                                    // A third token that does not parse stores 0 for that cell.
                                    int.TryParse(Items[2], out IC[k]);
                                }
                            }
                        }
                    }
                    line = fo.ReadLine();
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
            finally
            {
                if (fo != null) fo.Close();
            }
            // Removes the first data line that the skip loop appended, so the header keeps only
            // the comment lines.
            if (lines.Count > 0) lines.RemoveAt(lines.Count - 1);
            if (header.ContainsKey(fileName))
            { header[fileName] = string.Join(Environment.NewLine, lines.ToArray()); }
        }

        /// <summary>
        /// Writes thickness, wet density and porosity when sediment is on and either ISEDINT &gt; 1
        /// or NSEDFLUME is 3. Class fractions and maps are not written here. The diag argument is
        /// not used.
        /// </summary>
        public void WriteToFiles(Model model, String strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            m_model = model;
            m_sed = m_model.SedimentModule;
            m_bed = m_model.SedimentBed;
            m_org = m_model.SedORG;
            // Resets the layer count to the model's, so rows are not cut short by a smaller count
            // left behind by an earlier read.
            m_KB = model.KB;

            if (m_model.IsSedimentOn)
            {
                if ((m_model.SedORG.ISEDINT > 1) || (m_model.SedimentBed.NSEDFLUME == 3))  // active sediment layers
                {
                    WritetoFileIC(strPath, "SEDTHC.INP", Precision, m_sed.ThicknessIC, fileFormat);
                    // Wet density uses a fixed 3 digits. The other two files use Precision.
                    WritetoFileIC(strPath, "SEDWDC.INP", 3, m_sed.WetDensityIC, fileFormat);
                    WritetoFileIC(strPath, "SEDBDC.INP", Precision, m_sed.PorosityIC, fileFormat);
                }
            }
        }

        /// <summary>
        /// Writes the bed type map for active cells only, in I-major then J order. The file
        /// name is lower-cased; the folder keeps its case.
        /// </summary>
        public void WriteToFileBedMap(String fileName)
        {
            using (StreamWriter fw = new StreamWriter(Utilities.LowerFileName(fileName)))
            {
                fw.WriteLine("C  'BEMAP.INP'   -    Bed surface type for all bed layers");
                fw.WriteLine("C  I     J      ISBMAP");
                fw.WriteLine("C    ISBMA(ISCO) holds index of model type for each bed layer and cell");
                fw.WriteLine("C    ISBMAP(ISCO)denotes the bed class as follows; applies to all layers");
                fw.WriteLine("C Sand = 0; Cohesive = 1; Mixed = 2; Armoring = 3; Weathering 4");
                fw.WriteLine("C  -");

                for (int i = 1; i <= m_model.Grid.IC; i++)
                {
                    for (int j = 1; j <= m_model.Grid.JC; j++)
                    {
                        Cell c = m_model.Grid.Cell(i, j);
                        if (c != null && c.IsActive)
                        {
                            int idx = c.ID - 1;
                            // Each row is three right-aligned fields 8 wide: I, J and the bed type
                            // stored at the cell's ID minus one.
                            fw.WriteLine("{0,8:D} {1,8:D} {2,8:D}", i, j, m_model.SedimentBed.BedMap[idx]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the sediment boundary cell list. It contains structure cells when flow structures
        /// exist, then level boundary cells for each side that has any. Every data row is I, J, 0,
        /// 0 and a flag, each field 8 wide. Any exception is reported through
        /// ShowReadWriteFileError, not thrown.
        /// </summary>
        public void Write_SEDBLBC_File(String strPath, String fileName, int prec, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            try
            {
                // Unlike WritetoFileIC, the file name is lower-cased here.
                using (StreamWriter fo = new StreamWriter(Path.Combine(strPath, fileName.ToLower())))
                {
                    // The EEMS85 layout writes only comment lines, with no count record.
                    if (fileFormat == Constants.InputFormat.EEMS85)
                    {
                        fo.WriteLine("C   'SEDFL3D_RES.INP'");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C   IWSP(Cells with Specified Concentration)");
                        fo.WriteLine("C   IWSO(Cells with Open Boundary Condition)");
                        fo.WriteLine("C");
                        fo.WriteLine("C   IWSF(Cells with Radiation Condition)");
                        fo.WriteLine("C");

                    }
                    else
                    {
                        fo.WriteLine("C     EE8.0 " + "bcsedl.inp " + EFDC_Data.Version );
                        fo.WriteLine("C     " + m_model.ProjectTitle);
                        fo.WriteLine("C     *******************");
                        fo.WriteLine("C");
                        fo.WriteLine("C   IWSP(Cells with Specified Concentration)");
                        fo.WriteLine("C   IWSO(Cells with Open Boundary Condition)");
                        fo.WriteLine("C");
                        fo.WriteLine("C     FORMAT:  IWSP IWSO IWSF IWSR IWRL");
                        // The count is the sum of NQCTL and the four level boundary counts,
                        // zero-padded to 3 digits and followed by four 000 fields.
                        fo.WriteLine("       {0:D3}     000     000     000     000",
                                                                 m_model.NQCTL + m_model.NPBS + m_model.NPBE + m_model.NPBW + m_model.NPBN);
                    }

                    int IUMORE1 = 0;

                    // With no flow structures (NQSIJ < 1), no structure cells are written; level
                    // boundaries are still written.
                    if (m_model.NQSIJ >= 1)
                    {
                        if (m_model.BcGroupStruct.Count > 0)
                        {
                            if (m_model.BcGroupStruct[0].Cells.Count > 0)
                            {
                                int j2 = 0;
                                foreach (BcStructCell bcCll in m_model.BcGroupStruct[0].Cells)
                                {
                                    if ((j2 != 0) && (m_model.NQCTL > 0))
                                    {
                                        if (m_model.NQCTL == 1)
                                        {
                                            if (m_model.Grid.IC > m_model.Grid.JC) { IUMORE1 = 1; } else { IUMORE1 = 2; }
                                        }
                                        else
                                        {
                                            if (bcCll.JQCTLU == j2) { IUMORE1 = 1; } else { IUMORE1 = 2; }
                                        }
                                    }
                                    j2 = bcCll.JQCTLU;
                                    break;
                                }
                            }

                            int j2U = 0;
                            // Structure cells from every group are written in order. j2U carries
                            // across groups, so the flag logic treats them as one sequence.
                            foreach (BoundaryGroup grp in m_model.BcGroupStruct)
                            {
                                foreach (BcStructCell bcCllU in grp.Cells)
                                {
                                    fo.WriteLine("{0,8:D}{1,8:D}{2,8:D}{3,8:D}{4,8:D}", bcCllU.IQCTLU, bcCllU.JQCTLU, 0, 0, IUMORE1);
                                    // The flag is updated after a row is written, so it affects
                                    // the next row. For example, J values 5, 5, 6 are written with
                                    // flags x, x, 2, where x is the value carried in from above.
                                    if (j2U != 0) if (bcCllU.JQCTLU == j2U) { IUMORE1 = 2; } else { IUMORE1 = 1; }
                                    j2U = bcCllU.JQCTLU;
                                }
                            }
                        }
                    }

                        // Every level boundary row is written with flag 2, whatever the structure
                        // rows used.
                        IUMORE1 = 2;

                        // Sediment Level Boundary Conditions
                        if (m_model.NPBS > 0)
                        {
                            // Sides are written in the order South, North, East, West, each only
                            // when its count is positive.
                            WriteLevelBcGroup(fo, BoundaryType.South, IUMORE1);
                        }
                        if (m_model.NPBN > 0)
                        {
                            WriteLevelBcGroup(fo, BoundaryType.North, IUMORE1);
                        }
                        if (m_model.NPBE > 0)
                        {
                            WriteLevelBcGroup(fo, BoundaryType.East, IUMORE1);
                        }
                        if (m_model.NPBW > 0)
                        {
                            WriteLevelBcGroup(fo, BoundaryType.West, IUMORE1);
                        }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
        }

        /// <summary>
        /// Writes every cell of every level group whose type matches, as I, J, 0, 0 and the given
        /// flag. This is the same 8-wide layout as the structure rows.
        /// </summary>
        public void WriteLevelBcGroup(StreamWriter fo, BoundaryType type, int iSW)
        {
            foreach (BoundaryGroup grp in m_model.BcGroupLevel)
            {
                if (grp.Type == type)
                {
                    foreach (BcLevelCell bcCll2 in grp.Cells)
                    {
                        fo.WriteLine("{0,8:D}{1,8:D}{2,8:D}{3,8:D}{4,8:D}", bcCll2.IBBC, bcCll2.JBBC, 0, 0, iSW);
                    }
                }
            }
        }
        /// <summary>
        /// Writes one per-layer initial-condition file: a comment header chosen by file name and
        /// format, a record line, then one row per active cell with m_KB values. A name other than
        /// the three known files gets no header and no record, only data rows. Errors are reported,
        /// not thrown.
        /// </summary>
        public void WritetoFileIC(String strPath, String fileName, int prec, Single[][] IC, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            try
            {
                // The name is used as given. The header lookups below use this same string as the
                // key.
                using (StreamWriter fo = new StreamWriter(Path.Combine(strPath, fileName)))
                {
                    int i, iii;

                    switch (fileName.ToUpper())
                    {
                        case "SEDTHC.INP":
                            if (fileFormat == Constants.InputFormat.EEMS85)
                            {
                                // With EEMS85, a header captured by a reader that is longer than
                                // Constants.HeaderLengthCheck is written back unchanged in place
                                // of the default text.
                                if (header[fileName].Length > Constants.HeaderLengthCheck)
                                {
                                    fo.WriteLine(header[fileName]);
                                }
                                else
                                {
                                    fo.WriteLine("C    {0} {1}", "SEDTHC.INP", EFDC_Data.Version);
                                    fo.WriteLine("C    " + m_model.ProjectTitle);
                                    fo.WriteLine("C    ******************************************************************");
                                    fo.WriteLine("C    Specify Sediment Bed layer thickness[m].");
                                    fo.WriteLine("C    A blnak SEDTHC.INP if ISEDINT = 1");
                                    fo.WriteLine("C    I_IN J_IN - SPATIAL INDICES FOR VERTICAL PROFILE.");
                                    fo.WriteLine("C    ");
                                    fo.WriteLine("C    Format:   VERTEX");
                                    fo.WriteLine("C    K_IN - TOTAL NO. OF SEDIMENT BED LAYERS(<= MAX(KBT(I,W))).");
                                }
                            }
                            else
                            {
                                fo.WriteLine("C    {0} {1}", "SEDTHC.INP", EFDC_Data.Version);
                                fo.WriteLine("C    " + m_model.ProjectTitle);
                                fo.WriteLine("C    ******************************************************************");
                                fo.WriteLine("C Specify Bed Thickness [m].");
                                fo.WriteLine("C    I_IN J_IN - SPATIAL INDICES FOR VERTICAL PROFILE.");
                                fo.WriteLine("C    K_IN - TOTAL NO. OF SEDIMENT BED LAYERS(<= MAX(KBT(I,W))).");
                                fo.WriteLine("C       ");
                                fo.WriteLine("C Format:   VERTEX I_IN J_IN  K_In");
                                fo.WriteLine("C    ******************************************************************");
                            }
                            // The record is VERTEX 3, flag 1 and the layer count. The flag of 1
                            // makes ReadFromFileBedIC expect index and coordinate columns on each
                            // row.
                            fo.WriteLine("       {0:D3}     {1:D3}     {2:D3}", 3, 1, m_KB);

                            break;

                        case "SEDWDC.INP":
                            if (fileFormat == Constants.InputFormat.EEMS85)
                            {
                                fo.WriteLine("C       " + m_model.ProjectTitle + "   'SEDWDC.INP'");
                                fo.WriteLine("C       *******************************");
                                fo.WriteLine("C       Use the reversed setting for porosity setting");
                                fo.WriteLine("C       First column must be A_n or dry density (ie gamma)  kg/m3 Not ksat");
                                fo.WriteLine("C    Format:   VERTEX I_IN J_IN    K_IN gamma_1 gamma_2 gamma_3 ... gamma_KB");
                                fo.WriteLine("C       ");
                                fo.WriteLine("C    I_IN J_IN - SPATIAL INDICES FOR VERTICAL PROFILE.");
                                fo.WriteLine("C    K_IN - TOTAL NO. OF SEDIMENT BED LAYERS(<= MAX(KBT(I,W))).");
                            }
                            else
                            {
                                fo.WriteLine("C    {0} {1}", "SEDWDC.INP", EFDC_Data.Version);
                                fo.WriteLine("C       " + m_model.ProjectTitle);
                                fo.WriteLine("C       *******************************");
                                fo.WriteLine("C       ");
                                fo.WriteLine("C       First column must be A_n or dry density (ie gamma)  kg/m3 Not ksat");
                                fo.WriteLine("C       Use the reversed setting for porosity setting");
                                fo.WriteLine("C    I_IN J_IN - SPATIAL INDICES FOR VERTICAL PROFILE.");
                                fo.WriteLine("C    K_IN - TOTAL NO. OF SEDIMENT BED LAYERS(<= MAX(KBT(I,W))).");
                                fo.WriteLine("C    the first line of this file should be coded as:");
                                fo.WriteLine("C    Format:   VERTEX I_IN J_IN    K_IN gamma_1 gamma_2 gamma_3 ... gamma_KB");
                                fo.WriteLine("C    ******************************************************************");
                            }
                            // Wet density is written with VERTEX 1 and flag 1.
                            fo.WriteLine("       {0:D3}     {1:D3}     {2:D3}", 1, 1, m_KB);

                            break;
                        case "SEDBDC.INP":
                            if (fileFormat == Constants.InputFormat.EEMS85)
                            {
                                if (header[fileName].Length > Constants.HeaderLengthCheck)
                                {
                                    fo.WriteLine(header[fileName]);
                                }
                                else
                                {
                                    fo.WriteLine("C    {0} {1}", "SEDBDC.INP", EFDC_Data.Version);
                                    fo.WriteLine("C     " + m_model.ProjectTitle);
                                    fo.WriteLine("C     ********************************************************************");
                                    fo.WriteLine("C    Spatial variation of initial bed porosity");
                                    fo.WriteLine("C    Format:   VERTEX   I_IN J_IN    K_IN  SEDBDC1 SEDBDC2");
                                    fo.WriteLine("C    VERTEX  - 1       SEDBDC(I,J,2) = A_N (Vertical Profile Structure)");
                                    fo.WriteLine("C            - 2       SEDBDC(I,J,2) = POROSITY");
                                    fo.WriteLine("C            - 3       SEDBDC(I,J,2) = WET BULK DENSITY(KG/M**3)");
                                    fo.WriteLine("C    ******************************************************************");
                                }
                            }
                            else
                            {
                                fo.WriteLine("C    {0} {1}", "SEDBDC.INP", EFDC_Data.Version);
                                fo.WriteLine("C     " + m_model.ProjectTitle);
                                fo.WriteLine("C       ");
                                fo.WriteLine("C First column must be A_n, or porosity, or wet bulk density for a value of 1, 2, or 3 in first column.");
                                fo.WriteLine("C    VERTEX  - 1       SEDBDC(I,J,2) = A_N (Vertical Profile Structure)");
                                fo.WriteLine("C            - 2       SEDBDC(I,J,2) = POROSITY");
                                fo.WriteLine("C            - 3       SEDBDC(I,J,2) = WET BULK DENSITY(KG/M**3)");
                                fo.WriteLine("C    I_IN J_IN - SPATIAL INDICES FOR VERTICAL PROFILE.");
                                fo.WriteLine("C    K_IN - TOTAL NO. OF SEDIMENT BED LAYERS(<= MAX(KBT(I,W))).");
                                fo.WriteLine("C    Format:   VERTEX I_IN J_IN    K_IN || A_n1 A_n2 A_n3 ... A_nKB");
                                fo.WriteLine("C    SEDBDC1 - A_N for bed layer 1");
                                fo.WriteLine("C    SEDBDC2 - A_N for bed layer 2");
                            }
                            // VERTEX 2 makes ReadFromFileBedIC read these values back as porosity
                            // and derive the void ratio from them.
                            fo.WriteLine("       {0:D3}     {1:D3}     {2:D3}", 2, 1, m_KB);

                            break;
                    }

                    // Cells are looked up by the numbers 1 to LC, and only active ones are
                    // written.
                    for (i = 0; i < m_model.Grid.LC; i++)
                    {
                        Cell c = m_model.Grid.Cell(i + 1);
                        if (c.IsActive)
                        {
                            iii = c.ID - 1;
                            // The first column is the cell ID plus one, zero-padded to 8 digits.
                            // ReadFromFileBedIC ignores it and locates the cell from the Col and
                            // Row columns that follow.
                            fo.Write("     {0,8:d8}  {1,8:d8}  {2,8:d8}", iii + 2, c.Col, c.Row);
                            for (int k = 0; k < m_KB; k++)
                            {
                                // Values are in E notation with prec decimals. For example, prec 5
                                // and 0.25 give 2.50000E-001.
                                fo.Write(" {0:E" + prec.ToString() + "}", IC[iii][k]);
                            }
                            fo.WriteLine();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
        }

    }
}
