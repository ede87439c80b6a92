/*
 * Holds a grid model's groundwater settings and reads and writes them as three text inputs:
 * seepage classes (a count line, then one rate per class), a per-cell map of class number and
 * factor, and an interaction switch with depth, porosity and time scale. Per-cell values live in
 * GWSeries and GWFactor, which are sized to the grid's LC count and indexed by cell ID minus one.
 * Read_GWSEEP and Read_GWMAP each save the comment lines before their data into their own slot of
 * the header dictionary, and Write_GWSEEP reuses its slot for the EEMS85 format. ReadClass_EE only
 * renames classes that already exist, so it has an effect only after Read_GWSEEP has filled
 * Classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Contains properties for a groundwater seepage class
    /// </summary>
    public class GWSeepage
    {
        /// <summary>
        /// index of this class (for lookup in the lists)
        /// </summary>
        private int m_Id;

        /// <summary>
        ///  string representation of the number
        ///  applies to an input in the lists
        /// </summary>
        public string Name;

        /// <summary>
        /// Attached description to the class
        /// </summary>
        public string Desc;

        /// <summary>
        /// seepage rate
        /// </summary>
        public float Seepage;                       // m/day

        /// <summary>
        /// Constructors
        /// </summary>
        /// <param name="id">index of the element</param>
        /// 
        public GWSeepage(int id)
        {
            // Name ends up as "C" followed by the id, and Desc stays empty. Read_GWSEEP passes the
            // zero-based index, so the first class read is named C0 until ReadClass_EE renames it.
            this.Name = "";
            this.Desc = "";
            this.Name = String.Format("C{0}", id);
        }

        /// <summary>
        /// Printable version of the element
        /// </summary>
        /// <returns>string name</returns>
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// One instance belongs to one model, and the constructor needs that model's Grid already built
    /// because it reads Grid.LC to size the per-cell arrays.
    /// </summary>
    public class GroundwaterModule
    {
        /// <summary>
        /// Supplies the grid for the constructor, GWMap, UpdateCellIndices and ReadClass_EE; the
        /// file readers and writers use the model passed to them instead.
        /// </summary>
        private Model m_model;
        public List<Cell> Cells;        // the good list, don't add or remove
        public List<GWSeepage> Classes;

        /// <summary>
        /// Class number per cell, taken from the third value of a map row.
        /// </summary>
        public int[] GWSeries;
        /// <summary>
        /// Per-cell factor, taken from the fourth value of a map row.
        /// </summary>
        public float[] GWFactor;

        public int LayerCnt;            // for computing the geometry of the aquifer

        /// <summary>
        /// Read_GWATER reads the next line of values only when this is 1 or more.
        /// </summary>
        public int ISGWIE;              // in/out of flow to/from the ground water     
        /// <summary>
        /// Each value is keyed by a fixed string; the readers store the header text saved from each
        /// file under their own key.
        /// </summary>
        public Dictionary<string, string> header;
        public float DAGWZ;             // (M) minimum depth for ground water interaction
        public float RNPOR;             // (-) porosity
        public float RIFTRM;            // (days) Ground water / Surface water interaction time scale

        public GroundwaterModule(Model model)
        {
            Cells = new List<Cell>();
            Classes = new List<GWSeepage>();
            this.header = new Dictionary<string, string>();
            // Uses the same value Read_GWATER restores when interaction is switched off.
            RNPOR = 1.0e-12f;

            m_model = model;
            GWSeries = new int[m_model.Grid.LC];
            GWFactor = new float[m_model.Grid.LC];

            // This sets the values C# already gives new arrays, so every cell starts with class 0
            // and factor 0.
            for (int i = 0; i < m_model.Grid.LC; i++)
            {
                GWSeries[i] = 0;
                GWFactor[i] = 0.0f;
            }
            // Creates the four keys so that later lookups through the indexer, such as the one in
            // Write_GWSEEP, find an entry.
            this.InitializeHeaderArray();
        }

        public void InitializeHeaderArray()
        {
            // Clearing first matters because Dictionary.Add throws on a duplicate key, so a second
            // call would fail without it.
            this.header.Clear();
            this.header.Add("# classes", "");
            this.header.Add(" #             Name              Description", "");
            this.header.Add("C##############################################################", "");
            this.header.Add("###############################################################", "");
        }

        public float[] GWMap
        {
            get
            {
                // A new array is built on each get, so changes to the returned floats do not reach
                // GWSeries.
                float[] type = new float[m_model.Grid.LC];
                for (int i = 0; i < m_model.Grid.LC; i++)
                {
                    type[i] = this.GWSeries[i];
                }
                return type;
            }
        }

        public virtual void UpdateCellIndices()
        {
            // Both arrays are passed by ref, so the grid call may replace them. Zero goes along as
            // the second argument, which matches the value the constructor starts cells with.
            m_model.Grid.UpdateCellArray<int>(ref GWSeries, 0);
            m_model.Grid.UpdateCellArray<float>(ref GWFactor, 0.0f);
        }

        /// <summary>
        /// Write the GWSEEP File.
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <param name="diag">IO diagnostic</param>
        /// <param name="classes">the classes to write; null writes the module's own</param>
        public void Write_GWSEEP(Model model, string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10, List<GWSeepage> classes = null)
        {
            // A caller can write a different list without touching Classes.
            classes = classes ?? this.Classes;
            try
            {
                // StreamWriter on a path overwrites any existing file of that name.
                using (StreamWriter writer = new StreamWriter(Utilities.LowerFileName(fileName)))
                {
                    //// insert header 
                    if (fileFormat == Constants.InputFormat.EEMS85)
                    {
                        // For EEMS85 the text saved by the last Read_GWSEEP is written as it was,
                        // provided it is longer than HeaderLengthCheck. A read followed by a write
                        // therefore keeps the original comment lines.
                        if (this.header["C##############################################################"].Length > Constants.HeaderLengthCheck)
                        {
                            writer.WriteLine(this.header["C##############################################################"]);
                        }
                        else
                        {
                            writer.WriteLine("# groundwater seepage input file -  date: {0}-- version: {1}", "C##############################################################",
                                                EFDC_Data.Version);
                            writer.WriteLine("# model: " + model.ProjectTitle);
                            writer.WriteLine("C EEMS -cmp feature - 8 chars for real w/dec pt, 6 integer");
                            writer.WriteLine("# classes Name Desc");
                            writer.WriteLine("##############################################################");
                        }
                    }
                    else
                    {
                        writer.WriteLine("# groundwater seepage input file -  date: {0}-- version: {1}", "C##############################################################",
                                             EFDC_Data.Version);
                        writer.WriteLine("# model: " + model.ProjectTitle);
                        writer.WriteLine("#");
                        writer.WriteLine("# classes Name Desc");
                        writer.WriteLine("##############################################################");
                    }


                    // Both placeholders use argument 0, so the count appears twice, each
                    // left-aligned in eight characters. Three classes give "3       3
                    // #classes ", and Read_GWSEEP parses only the first field.
                    writer.WriteLine("{0,-8:f0}{0,-8}  #classes ", classes.Count);

                    for (int i = 0; i < classes.Count; i++)
                    {
                        // Rows are numbered from 1. With a rate of 0.25, class index 0 gives "S1
                        // 0.250    C1  ", and Read_GWSEEP takes the second field as the rate.
                        writer.WriteLine("S{0,-7:f0}{1,-8:f3} C{0:0}  ", i + 1, classes[i].Seepage);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
        }

        /// <summary>
        /// Read GWSEEP file, creates the water class data
        /// </summary> 
        /// <param name="strPath">directory path</param>
        //// <param name="fileName">filename</param>
        /// <param name="diag">IO diagnostics</param>
        public void Read_GWSEEP(string strPath, string fileName, IODiagnostic diag)
        {
            string pathName = Path.Combine(strPath, fileName);
            List<string> headerKeep = new List<string>();
            // The slot is emptied before the existence check, so a missing file leaves it blank.
            this.header["C##############################################################"] = string.Empty;

            if (!File.Exists(pathName))
            {
                // On a missing file, Classes and the saved header are left as they are.
                Console.WriteLine("Error cannot find file {0}", fileName);
                return;
            }

            Console.WriteLine("Reading File..." + fileName);
            int cnt = 0;
            string[] split;
            string line = "";
            try
            {
                // FileShare.ReadWrite lets the file open while another process holds it for
                // writing.
                using (StreamReader reader = new StreamReader(new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    //// jump over the header
                    do
                    {
                        // Every row is kept, including the first data row that ends the loop,
                        // which is why the last entry is removed below. In an empty file ReadLine
                        // returns null, Trim throws, and the catch block reports the error.
                        string row = reader.ReadLine();
                        line = row.Trim();
                        headerKeep.Add(row);
                    } while (!reader.EndOfStream && (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));

                    //// Get to the start of the parameters
                    split = Regex.Split(line, CommonLib.RxSplitStr);

                    // If the first field is not an integer, no classes are read. New classes are
                    // appended, because the list is not cleared here.
                    if (int.TryParse(split[0], out cnt))
                    {
                        for (int index = 0; index < cnt; index++)
                        {
                            // If the file has fewer rows than the count, ReadLine returns null and
                            // Trim throws. The classes already added stay in the list.
                            line = reader.ReadLine();
                            split = Regex.Split(line.Trim(), CommonLib.RxSplitStr);
                            GWSeepage cl = new GWSeepage(index);
                            // A row with only one field keeps a rate of 0. For an existing class,
                            // ParseFlt receives the current value as its second argument.
                            if (split.Length > 1)
                            {
                                cl.Seepage = Utilities.ParseFlt(split[1], cl.Seepage);
                            }

                            this.Classes.Add(cl);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }

            // The last kept line is the count line, not header text, so it is dropped. If the file
            // was empty or the read failed before any line, nothing is removed.
            if (headerKeep.Count > 0)
            {
                headerKeep.RemoveAt(headerKeep.Count - 1);
            }
            // The kept lines are joined with the platform newline, so Write_GWSEEP can write them
            // back as one string.
            this.header["C##############################################################"] = string.Join(Environment.NewLine, headerKeep.ToArray());
        }

        // read the groundwater seepage class data from the EE file
        public void ReadClass_EE()
        {
            // The output log in the work path is tried first, then the list file.
            string pathName = Path.Combine(m_model.WorkPath, Constants.OutputLog);

            if (m_model == null)
            {
                return;
            }

            if (!File.Exists(pathName))
            {
                pathName = Path.Combine(m_model.WorkPath, Constants.FileNameLst);
            }

            if (!File.Exists(pathName))
            {
                return;
            }

            using (IniFile iniFile = new IniFile(pathName))
            {
                string section = "Groundwater";

                for (int i = 0; i < Classes.Count; i++)
                {
                    // When the Groundwater section is empty, names and descriptions stay as they
                    // are. Keys are numbered from 1, so the class at index 0 reads "C1 Name" and
                    // "C1 Desc", with "" passed as the fallback argument.
                    if (iniFile.ReadSection(section).Count > 0)
                    {
                        Classes[i].Name = iniFile.ReadString(section, string.Format("C{0} Name", (i + 1)), "");
                        Classes[i].Desc = iniFile.ReadString(section, string.Format("C{0} Desc", (i + 1)), "");
                    }
                }
            }
        }

        /// <summary>
        /// Read the GWMAP file.
        /// If dimensions differ from the current model resize
        /// </summary>
        /// <param name="model">model</param>
        /// <param name="fileName">File name</param>
        /// <param name="diag">IO diagnostics</param>
        public bool Read_GWMAP(Model model, string fileName, IODiagnostic diag)
        {
            // Unlike Read_GWSEEP, this method takes a full path rather than combining a directory
            // with a name.
            if (!File.Exists(fileName))
            {
                Console.WriteLine("Error cannot find file " + fileName);
                return false;
            }
            List<string> headerKeep = new List<string>();
            this.header[" #             Name              Description"] = string.Empty;

            string[] split;
            int cnt = 0;
            int index;
            string s = "";
            try
            {
                using (StreamReader reader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    //// get past the comment lines and header info
                    do
                    {
                        // This loop does not test EndOfStream. A file that holds only comments
                        // ends with a null from ReadLine, Trim throws, and the method returns
                        // false.
                        string row = reader.ReadLine();
                        s = row.Trim();
                        headerKeep.Add(row);

                    } while (s.Length == 0 || Utilities.Comments.Contains(s[0]));

                    int.TryParse(s.Trim(), out cnt);

                    // The arrays are replaced with fresh zeroed ones sized to the model's grid.
                    // Earlier values are dropped, and cells not listed in the file keep class 0
                    // and factor 0.
                    this.GWSeries = new int[model.Grid.LC];
                    this.GWFactor = new float[model.Grid.LC];

                    // Each pass handles one line, starting with the first non-comment line, and
                    // the loop reads at most LC lines. Once ReadLine returns null, the remaining
                    // passes do nothing.
                    for (index = 0; index < model.Grid.LC; index++)
                    {
                        if (s != null)
                        {
                            split = Regex.Split(s.Trim(), CommonLib.RxSplitStr);
                            int firstVal;
                            // If the first field is not an integer, o becomes 1 and the four
                            // values are taken one field later. "M 5 7 2 1.000" as written by
                            // Write_GWMAP and "5 7 2 1.000" both give cell fields 5 and 7, class 2
                            // and factor 1.
                            int o = int.TryParse(split[0], out firstVal) ? 0 : 1;
                            // A single-field line, such as a count line, has too few fields and is
                            // skipped.
                            if (split.Length > 3 + o)
                            {
                                // The first two numbers are written as column then row by
                                // Write_GWMAP and are used here to look up the cell. An unknown
                                // cell skips the row.
                                Cell cell = model.Grid.Cell(Utilities.ParseInt(split[o], 0), Utilities.ParseInt(split[1 + o], 0));
                                if (cell != null)
                                {
                                    // Cell IDs start at 1, so cell ID 1 is stored at index 0.
                                    this.GWSeries[cell.ID - 1] = Utilities.ParseInt(split[2 + o], 0);
                                    this.GWFactor[cell.ID - 1] = Utilities.ParseFlt(split[3 + o], 0.0f);
                                }
                            }
                            s = reader.ReadLine();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
                return false;
            }

            // Removes the first data line from the saved header. The list is never empty at this
            // point, because the loop above added at least one row.
            headerKeep.RemoveAt(headerKeep.Count - 1);
            this.header[" #             Name              Description"] = string.Join(Environment.NewLine, headerKeep.ToArray());
            return true;
        }

        /// <summary>
        /// Write the GWMAP file.
        /// </summary>
        /// <param name="model">Model</param>
        /// <param name="fileName">File name</param>
        /// <param name="diag">IO diagnostics</param>
        public void Write_GWMAP(Model model, string fileName, IODiagnostic dia, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(Utilities.LowerFileName(fileName)))
                {
                    //// insert header 
                    if (fileFormat == Constants.InputFormat.EEMS85)
                    {
                        writer.WriteLine("C groundwater input data map");
                        // Stamps the current date and time in the culture's short formats.
                        writer.WriteLine("C edited on " + System.DateTime.Now.ToString("d") + " at " + System.DateTime.Now.ToString("t"));
                        writer.WriteLine("#");
                        writer.WriteLine("C map i j Avgtmp Baromin GWclass GWfactor");
                        writer.WriteLine("#");
                        writer.WriteLine("C     CELL    CELL     G.W.       G.W.  ");
                        writer.WriteLine("#");
                        writer.WriteLine("C      I       J     CLASS      FACTOR ");
                        writer.WriteLine("#");
                        writer.WriteLine("#       _      _       _          _");
                    }
                    else
                    {
                        writer.WriteLine("# groundwater input data map -  date: {0}-- version: {1}", " #             Name              Description",
                                                                                         EFDC_Data.Version);
                        writer.WriteLine("# model: " + model.ProjectTitle);
                        writer.WriteLine("#");
                        writer.WriteLine("# map i j Avgtmp Baromin GWclass GWfactor");
                        writer.WriteLine("#");
                        writer.WriteLine("#     CELL    CELL     G.W.       G.W.");
                        writer.WriteLine("#");
                        writer.WriteLine("#       I      J      CLASS      FACTOR");
                        writer.WriteLine("#");
                        writer.WriteLine("#       _      _       _          _");
                    }

                    // Null entries in the grid's cell list are skipped.
                    foreach (Cell c in model.Grid.Cells)
                    {
                        if (c == null)
                        {
                            continue;
                        }

                        // Each value is left-aligned in eight characters, and the factor has three
                        // decimals. Column 5, row 7, class 2 and factor 1 give "M 5       7
                        // 2       1.000   ". The leading M makes Read_GWMAP shift its fields by
                        // one.
                        writer.WriteLine("M {0,-8}{1,-8}{2,-8 }{3,-8:f3}", c.Col, c.Row, this.GWSeries[c.ID - 1], this.GWFactor[c.ID - 1]);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }
        }

        /// <summary>
        /// Read GWATER input file.
        /// </summary>
        /// <param name="model">model</param>
        /// <param name="fileName">path</param>
        /// <param name="diag">IO diagnostics</param>
        /// <returns>true if no errors</returns>
        public bool Read_GWATER(Model model, string fileName, IODiagnostic diag)
        {
            // The status text is set before the existence check, so it also shows when the file is
            // missing.
            diag.Text = "Reading water interaction.";

            if (!File.Exists(fileName))
            {
                Console.WriteLine("Error cannot find file " + fileName);
                return false;
            }

            string[] split;
            string line = "";
            try
            {
                using (StreamReader reader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    //// jump over the header
                    do
                    {
                        // Stops at the first non-empty line that does not begin with a comment
                        // character, or at the end of the stream.
                        line = reader.ReadLine().Trim();
                    } while (!reader.EndOfStream && (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));

                    split = Regex.Split(line, CommonLib.RxSplitStr);


                    if (split != null && split.Length > 0)
                    {
                        // ParseInt receives the current ISGWIE as its second argument.
                        ISGWIE  = Utilities.ParseInt(split[0], ISGWIE); 
                    }

                    if (ISGWIE >= 1)
                    { 

                        // When interaction is on, the next line must hold DAGWZ, RNPOR and RIFTRM
                        // in that order. With fewer than three fields, all three keep their
                        // current values.
                        line = reader.ReadLine().Trim();
                        split = Regex.Split(line, CommonLib.RxSplitStr);
                        if (split.Length > 2)
                        {
                            DAGWZ = Utilities.ParseFlt(split[0], DAGWZ);
                            RNPOR = Utilities.ParseFlt(split[1], RNPOR);
                            RIFTRM = Utilities.ParseFlt(split[2], RIFTRM);
                            return true;
                        }
                    }
                    else
                    {
                        // Interaction off resets the three values, and the porosity returns to the
                        // constructor's 1.0e-12.
                        DAGWZ = 0f;
                        RNPOR = 1.0e-12f;
                        RIFTRM = 0f;
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
                return false;
            }

            // Returns true on every path after the file is found and read without an exception.
            return true;
        }

        /// <summary>
        /// Write GWATER input file.
        /// </summary>
        /// <param name="model">model</param>
        /// <param name="fileName">path</param>
        /// <param name="diag">IO diagnostics</param>
        public void Write_GWATER(Model model, string fileName, IODiagnostic dia, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            try
            {
                // Created under the name the reader opens (lower-cased, it was another file on Linux).
                using (StreamWriter writer = new StreamWriter(fileName))
                {
                    //// insert header 
                    writer.WriteLine("# GWATER input file -  date: {0}-- version: {1}", "# classes", EFDC_Data.Version);
                    writer.WriteLine("# model: " + model.ProjectTitle);
                    writer.WriteLine("#");
                    writer.WriteLine("# field 1               ISGWIE  : [0 No <|> 1..3 Yes]");
                    writer.WriteLine("#  Groundwater/Surface water interaction index");
                    writer.WriteLine("# if ISGWIE >= 1 then the following two lines ISGWIE={1,2,3}, DAGWZ, RNPOR :");
                    writer.WriteLine("#    code    DAGWZ      RNPOR     Description");
                    writer.WriteLine("#variables  DAGWZ     RNPOR");
                    writer.WriteLine("#");
                    writer.WriteLine("#<data>");
                    writer.WriteLine("L-11{0}#", ISGWIE);
                    // The f8 format writes fixed-point numbers with eight decimals, so the default
                    // RNPOR of 1.0e-12 comes out as 0.00000000.
                    writer.WriteLine("L-12{0:f8}{1:f8}{2:f8} ", DAGWZ, RNPOR, RIFTRM);
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex);
            }

        }

    }
}
