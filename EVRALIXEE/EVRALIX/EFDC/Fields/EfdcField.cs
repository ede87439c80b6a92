/*
 * Holds a field dataset for the model grid as a series of time snapshots, and reads, interpolates,
 * writes and converts it in a binary layout and a line-based text layout. A binary file is opened
 * lazily: its 80-byte header and a per-snapshot index of record sizes are read first, and snapshot
 * values are read from disk only when GetData asks for a time. A text file is parsed whole into
 * Data. Times are held in days, converted from file units with TScale and TShift on every read and
 * back on every write. The header fields (NT, NC, NL, NK, ITYPE, Version) are state shared by
 * every reader, writer and converter, so a read must finish before values are fetched or saved.
 * Values are indexed [component][zero-based cell][layer], with NaN marking cells that hold no
 * data.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace EVRALIX.EFDC.Fields
{
    public class EfdcField
    {
        /// <summary>
        /// Supplies the grid (cell count LC, the cell list, cell lookup by column and row) and the
        /// work path. The constructors, the list-format readers and BuildFilePath dereference it,
        /// so most operations need it set.
        /// </summary>
        public Model m_model;
        /// <summary>
        /// Chooses the file base name through GetFileName. When it is Wind, the constructors set
        /// two value components.
        /// </summary>
        public FieldDataType Type;

        /// <summary>
        /// The only two values accepted as the first header integer. A Version1 snapshot record
        /// starts with 12 bytes (time double plus count), and each listed cell carries three
        /// integers (id, column, row). A Version2 record starts with 24 bytes (adding ITOPT,
        /// IUPDATE and IDIST for that snapshot), and each listed cell carries two integers (column,
        /// row).
        /// </summary>
        public const int Version1 = 826559558;
        public const int Version2 = 843336774;

        /// <summary>
        /// Zero until a binary header or a text snapshot line sets it. Every record-size
        /// calculation branches on it.
        /// </summary>
        public int Version = 0;
        /// <summary>
        /// 0 means each snapshot stores all NL cells in grid order. Any other value (only 1 passes
        /// the header checks) means each snapshot lists only the cells it has, each with its column
        /// and row.
        /// </summary>
        public int ITYPE = 0;
        public int NT = 0;      // // 171034 number of snapshots in file     /- This uses CNSTS  , KSCI *IDTM+1000*IPTM
        public int NC = 1;      // 112101 number of value components    2 for wind
        public int NL = 0;      // 44609    NL    is number of cells
        public int NK = 1;      // 168449 5    NK    is number of layers per cell  ** while computing for Absolute Layers is stored seperately , NWQV * KC . However, it becomes local top layers for each cell while writes
        public int ITOPT = 0;   // 56413    ITOPT specifies interpolaton: 0 = none, 1 = latlon, 2 = UTM.
        public int IUPDATE = 0; // 56890  IUPDATE specifies update:  0 = static, 1 = update, 2 = daily, 3 = weekly, 4 = monthly)
        public int IDIST = 0;   // 57436  IDIST specifies distribution:  0 = static, 1 = ISTL > 1. Distribute quantities in snapshot within cell.

        public int NI = 0;      // not used in the code
        /// <summary>
        /// Written in place of NaN values when saving. GetLevelsWithData treats values equal to it
        /// as empty, just like NaN.
        /// </summary>
        public float NODATA = -999f;
        /// <summary>
        /// Multiplies file times to give seconds, since Times holds (time + TShift) * TScale /
        /// 86400 days. The default of 86400 therefore means file times are already in days.
        /// </summary>
        public float TScale = 8.64e04f;  // TCON  * TUNIT   
        public float TShift = 0;
        /// <summary>
        /// Carried through every header read and write. A zero read from a file is reset to 1, with
        /// VShift reset to 0.
        /// </summary>
        public float VScale = 1;
        public float VShift = 0;
        /// <summary>
        /// Snapshot times in days. FindClosestIndex scans it in order, so it must be ascending.
        /// Null means nothing is loaded or the last binary read was rejected.
        /// </summary>
        public double[] Times;
        /// <summary>
        /// One entry per snapshot. After ReadBinary only the per-snapshot cell count and controls
        /// are filled and Values stays unset. ReadAscii and Read_Binary2Ascii fill Values as well.
        /// </summary>
        public FieldData[] Data;
        public DateTime BaseDate;
        /// <summary>
        /// Byte size of the binary header: twenty 4-byte slots (version, six counts and controls,
        /// five floats, year, month, day and three record-length integers). The first snapshot
        /// record starts here.
        /// </summary>
        static int offset = 80;

        public List<string> listrow;

        private string currentFilePath;

        public FieldFileType CurrentFileType { get; set; }
        public string CurrentFilePath                       // This is the current path to the file we are loading
        {
            get { return currentFilePath; }
            // Stored lower-cased, so later path comparisons and extension checks ignore case. A
            // null value would throw here, so callers pass "" to clear the path.
            private set { currentFilePath = value.ToLower(); }
        }
        /// <summary>
        /// Set from the path in the constructors and Read_Binary2Ascii, and used in every log and
        /// error message.
        /// </summary>
        public string FileName { get; private set; }        // This is the text we display in the Field data main tree    
        public string InputFilePath { get; set; }           // This is the original path to the file we loaded
        /// <summary>
        /// Leaves the field unbound to a model. BaseDate defaults to 1 January of the current year,
        /// and the file type defaults to Binary.
        /// </summary>
        public EfdcField()
        {
            NC = 1;
            NK = 1;
            NODATA = -999f;
            TScale = 86400;
            VScale = 1;
            CurrentFileType = FieldFileType.Binary;
            listrow = new List<string>();
            BaseDate = new DateTime(DateTime.Now.Year, 1, 1);
        }
        /// <summary>
        /// Binds the field to a model grid and derives the default file path in the model work path
        /// from the field type and file type.
        /// </summary>
        public EfdcField(Model model, FieldDataType type, FieldFileType fileType)
        {
            NC = 1;
            NK = 1;
            NODATA = -999f;
            TScale = 86400;
            VScale = 1;
            CurrentFileType = FieldFileType.Binary;
            listrow = new List<string>();
            // With no model, Type, NL, the path and BaseDate keep their defaults, because each of
            // them needs the model.
            if (model == null) return;
            m_model = model;

            Type = type;
          
            // The cell count is taken from the grid, so arrays built by CreateArray match the
            // grid's cell count.
            NL = model.Grid.LC; // should never change for a run 
            CurrentFileType = fileType;
            // Type and CurrentFileType are assigned first because BuildFilePath reads both, one
            // for the base name and one for the extension.
            CurrentFilePath = BuildFilePath();
            FileName = Path.GetFileName(CurrentFilePath);

            // Wind stores two value components per cell and layer, so every array gets a first
            // dimension of 2.
            if (type == FieldDataType.Wind)
            {
                NC = 2;
            }

            BaseDate = model.Timing.DateBase;
        }
        /// <summary>
        /// Like the model constructor, but takes the file type as an integer and a display name.
        /// The path is still built from the field type, so the display name can differ from the
        /// file on disk.
        /// </summary>
        public EfdcField(Model model,FieldDataType type, int fileType, string fileName)
        {
            NC = 1;
            NK = 1;
            NODATA = -999f;
            TScale = 86400;
            VScale = 1;
            CurrentFileType = FieldFileType.Binary;
            listrow = new List<string>();
            m_model = model;

            Type = type;
           
            NL = model.Grid.LC; 
            // The integer is cast without a range check, so it must be one of the FieldFileType
            // values.
            CurrentFileType = (FieldFileType)fileType;
            CurrentFilePath = BuildFilePath();
            FileName = Path.GetFileName(fileName);

            if (type == FieldDataType.Wind)
            {
                NC = 2;
            }

            BaseDate = model.Timing.DateBase;
        }
        /// <summary>
        /// Re-aligns loaded snapshot values after the grid changes. NL is refreshed from the grid
        /// first, then each snapshot's array is passed by reference to Grid.UpdateCellArray with
        /// NaN as the fill value. It does nothing if no snapshots are loaded.
        /// </summary>
        public virtual void UpdateCellIndices()
        {
            if (Data == null) return;

            NL = m_model.Grid.LC;

            for (int i = 0; i < Data.Length; i++)
            {
                m_model.Grid.UpdateCellArray(ref Data[i].Values, float.NaN);
            }
        }
        /// <summary>
        /// Integer view of CurrentFileType. Setting it casts without a range check.
        /// </summary>
        public int FileFlag
        {
            get { return (int)CurrentFileType; }
            set { CurrentFileType = (FieldFileType)value; }
        }
        
        /// <summary>
        /// Gets the type of field file based on the file path passed.
        /// </summary>
        /// <param name="file"> A path to a field file </param>
        /// <returns> A FieldFileType enum as the type or NotUsed </returns>
        public FieldFileType GetFieldTypeFromPath(string file)
        {
            // The extension comparison ignores case, so ".efdcfld" or ".inp" are recognised.
            if (string.Equals(Path.GetExtension(file), ".EFDCFld", StringComparison.OrdinalIgnoreCase))
            {
                return FieldFileType.Binary;
            }
            else if (string.Equals(Path.GetExtension(file), ".INP", StringComparison.OrdinalIgnoreCase))
            {
                return FieldFileType.Ascii;
            }
            // Any other extension is NotUsed. ReadFromFile then reads nothing, and the path is
            // cleared.
            return FieldFileType.NotUsed;
        }

        /// <summary>
        /// NotUsed also maps to the binary extension, because only Ascii is tested.
        /// </summary>
        public string fileExtension()
        {
            if (CurrentFileType == FieldFileType.Ascii)
            {
                return ".INP";
            }
            else
            {
                return ".EFDCFld";
            }
        }
        /// <summary>
        /// Reads the 80-byte header and checks it. A wrong version or impossible sizes return false
        /// at once. Out-of-range controls, a grid mismatch or zero scales are reset to defaults and
        /// logged, and reading continues to the end of the header, but false is still returned.
        /// Callers abandon the file on any false result. On success the stream sits at the first
        /// snapshot record.
        /// </summary>
        private bool ProcessBinary(BinaryReader reader)
        {
            bool result = true;

            Version = reader.ReadInt32();

            // The version is checked before anything else, so a foreign file is rejected after
            // reading only 4 bytes.
            if (Version != Version1 && Version != Version2)
            {
                Console.WriteLine("This binary is probably not recorded well " + FileName);
                return false;
            }
            try
            {
               
                ITYPE = reader.ReadInt32();

                // Reading continues after a bad ITYPE so the header can still be consumed, but the
                // result is already false.
                if (ITYPE != 0 && ITYPE != 1)
                {
                    Console.WriteLine("This binary is probably type text, from the header data" + FileName);
                    result = false;
                }

                NT = reader.ReadInt32();
                NC = reader.ReadInt32();
                // A component count below 1 is treated as one component, so array dimensions are
                // never zero or negative.
                if (NC < 1) NC = 1;
                NL = reader.ReadInt32();

                if (ITYPE == 0)
                {
                    // A full-grid file must hold exactly one value per grid cell. On a mismatch NL
                    // is taken from the grid and the file is reported as unusable.
                    if (m_model != null && NL != m_model.Grid.Cells.Count)
                    {
                        Console.WriteLine("This binary is probably from an older version of model grid " + FileName);
                        NL = m_model.Grid.Cells.Count;
                        result = false; 
                    }
                }

                NK = reader.ReadInt32();

                // Bytes left after the header. It bounds the counts below, since any real snapshot
                // occupies bytes in that space.
                long remaining = reader.BaseStream.Length - offset;
                // The products are computed in double so that large header values cannot overflow
                // int. For example NC=2, NL=100000 and NK=20000 give 1.6e10 bytes, beyond
                // int.MaxValue. Each snapshot needs at least 12 bytes (time plus count). A
                // full-grid snapshot needs NC*NL*NK*4 bytes, and a list snapshot needs at least
                // one cell's NC*NK*4 bytes.
                if (NT < 0 || NL < 0 || NK < 0 || (double)NT * 12 > remaining
                    || (NT > 0 && ITYPE == 0 && (double)NC * NL * NK * 4 > remaining)
                    || (NT > 0 && ITYPE != 0 && (double)NC * NK * 4 > remaining)
                    || (ITYPE != 0 && m_model != null && NL > m_model.Grid.LC))
                {
                    Console.WriteLine("This binary is probably not recorded well " + FileName);
                    return false;
                }

                ITOPT = reader.ReadInt32();
                IUPDATE = reader.ReadInt32();

                // Only update codes 0 to 3 are accepted. Anything else is reset to 0.
                if (IUPDATE < 0 || IUPDATE > 3)
                {
                    Console.WriteLine("This binary is probably from an older version of model grid " + FileName);
                    IUPDATE = 0;
                    result = false;
                }
                
                
                IDIST = reader.ReadInt32();
                if (IDIST != 0 && IDIST != 1)
                {
                    Console.WriteLine("This binary is probably from an older version of model grid " + FileName);
                    IDIST = 0;
                    result = false;
                }
                NODATA = reader.ReadSingle();
                TScale = reader.ReadSingle();
                TShift = reader.ReadSingle();
                // TScale divides times when saving, so zero is replaced by the default of one day
                // per unit, with no shift.
                if (TScale == 0)
                {
                    Console.WriteLine("This binary is probably from an older version of model grid " + FileName);
                    TScale = 86400;
                    TShift = 0;
                    result = false;
                }
                VScale = reader.ReadSingle();
                VShift = reader.ReadSingle();
                if (VScale == 0)
                {
                    Console.WriteLine("This binary is probably from an older version of model grid " + FileName);
                    VScale = 1;
                    VShift = 0;
                    result = false;
                }
                // Year, month and day follow the scales. The three integers after them are the
                // record-length slots, read only to reach offset 80.
                int year = reader.ReadInt32();
                int month = reader.ReadInt32();
                int day = reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();
                reader.ReadInt32();

                try
                {
                    // An impossible date, such as month 0, makes the DateTime constructor throw.
                    // The header is then rejected.
                    BaseDate = new DateTime(year, month, day);
                }
                catch
                {
                    Console.WriteLine("This binary is probably from an older version of model grid " + FileName);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Reader errors such as a truncated stream are reported, and a partial header
                // read is reported as failed.
                CommonLib.ShowReadWriteFileError(FileName, ex, true);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Updates the Times and Data object with the header information from a binary file
        /// and index values of the file to be used when getting information 
        /// Separate method so that GetData can run without getting other datasets in memory
        /// </summary>
        private void ReadBinary()
        {
            // Builds only the snapshot index (times and per-snapshot cell counts), not the values,
            // so GetFileData can later seek straight to one snapshot. On any rejection Times is
            // left null, which FindClosestIndex and ReadFromFile treat as not loaded.
            try
            {
                // Opened for shared read, so other readers of the same file are not blocked.
                using (BinaryReader reader = new BinaryReader(File.Open(CurrentFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    if (!ProcessBinary(reader))
                    {
                        Times = null;
                        return;
                    }

                    // Sized from the header's NT, which ProcessBinary has already bounded against
                    // the file length.
                    Times = new double[NT];
                    Data = new FieldData[NT];

                    long position = offset;

                    for (int t = 0; t < NT; t++)
                    {
                        // Each loop iteration seeks to the computed start of the record rather
                        // than reading sequentially, because the values between record headers are
                        // skipped.
                        reader.BaseStream.Position = position;
                        double time = reader.ReadDouble();
                        // Converts to days. For example, with TScale 3600 and TShift 0, a stored
                        // time of 12 becomes 12 * 3600 / 86400 = 0.5 days.
                        Times[t] = (time + TShift) * TScale / 86400;

                        Data[t] = new FieldData(ITOPT, IUPDATE, IDIST);
                        Data[t].NL = reader.ReadInt32();

                        // In a list file the cell count of each snapshot decides where the next
                        // record starts, so a negative count or one above NL ends the read.
                        if (ITYPE != 0 && (Data[t].NL < 0 || Data[t].NL > NL))
                        {
                            Console.WriteLine("This binary is probably not recorded well " + FileName);
                            Times = null;
                            return;
                        }

                        // Skips the record header: 12 bytes for Version1 and 24 bytes for
                        // Version2, which adds three control integers.
                        if (Version == Version1)
                        {
                            position += 12;
                        }
                        else
                        {
                            position += 24;
                        }

                        // The count stored in a full-grid record is ignored and replaced by NL,
                        // because every cell is present. For example, Version1 with NC=1, NL=1000
                        // and NK=1 gives records of 12 + 4000 bytes, so snapshot 2 starts at 80 +
                        // 2 * 4012 = 8104.
                        if (ITYPE == 0)
                        {
                            Data[t].NL = NL;
                            position += (NC * NL * NK * 4);
                        }
                        else
                        {
                            if (Version == Version1)
                            {
                                // Each listed cell carries three integers (id, column, row) plus
                                // NC*NK floats. For example, 5 cells with NC=2 and NK=1 take 5 * 5
                                // * 4 = 100 bytes.
                                position += Data[t].NL * (3 + NC * NK) * 4;
                            }
                            else
                            {
                                // Version2 drops the cell id, so each cell carries two integers.
                                // For example, 5 cells with NC=2 and NK=1 take 5 * 4 * 4 = 80
                                // bytes, which after the 24-byte record header gives 104.
                                position += Data[t].NL * (2 + NC * NK) * 4;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported. Times and Data may be left partly filled.
                CommonLib.ShowReadWriteFileError(FileName, ex, true);
            }
        }

        /// <summary>
        /// Finds the index of the 'closest' data to a given time if it exists in the specified range
        /// and indexes are set
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private int FindClosestIndex(double time)
        {
            // The index is loaded on first use, so GetData can be called right after construction
            // for a binary field.
            if (Times == null)
            {
                ReadBinary();
            }

            // Times outside the first-to-last snapshot range return -1, which makes GetData return
            // null. No extrapolation is done.
            if (Times == null || NT < 1 || time < Times[0] || time > Times[NT - 1])
            {
                return -1;
            }

            // Returns the lower index i of the first pair with Times[i] <= time <= Times[i+1]. For
            // example, with Times {0, 1, 2} a time of 1 returns 0, and GetData then matches
            // Times[1] exactly.
            for (int i = 0; i < NT - 1; i++)
            {
                if (time >= Times[i] && time <= Times[i + 1])
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Gets the binary data for a specified indexed line of that file
        /// and returns it as a 3D array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private float[][][] GetFileData(int index)
        {
            // Record positions are recomputed from the header rather than cached, using the same
            // size rules as ReadBinary.
            long position = offset;

            // A value fetch without a prior read loads the index first.
            if (Data == null)
            {
                ReadBinary();
            }

            // Also returns null when the index read was rejected and Times was left null.
            if (Times == null || index < 0 || index >= NT || index >= Data.Length)
            {
                return null;
            }

            // Adds up the sizes of all records before the requested one. For list files, each
            // earlier record's size depends on its own cell count from the index.
            for (int i = 0; i < index; i++)
            {
                if (ITYPE == 0)
                {
                    if (Version == Version1)
                    {
                        position += 12 + (NC * NL * NK * 4);
                    }
                    else
                    {
                        position += 24 + (NC * NL * NK * 4);
                    }
                }
                else
                {
                    if (Version == Version1)
                    {
                        position += 12 + Data[i].NL * (3 + NC * NK) * 4;
                    }
                    else
                    {
                        position += 24 + Data[i].NL * (2 + NC * NK) * 4;
                    }
                }
            }

            // Skips the requested record's own header, so the stream lands on its first value.
            position += Version == Version1 ? 12 : 24;

            // Starts all NaN, so in a list file any cell not listed in this snapshot reads as no
            // data.
            float[][][] values = CreateArray();

            try
            {
                using (BinaryReader reader = new BinaryReader(File.Open(CurrentFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    reader.BaseStream.Position = position;

                    // Full-grid values are stored component first, then cell, then layer. For
                    // example, NC=2, NL=3 and NK=1 give 6 floats: component 0 for cells 0 to 2,
                    // then component 1 for cells 0 to 2.
                    if (ITYPE == 0)
                    {
                        int sizeOfData = NC * Data[index].NL * NK * 4;
                        byte[] data = reader.ReadBytes(sizeOfData);
                        int count = 0;
                        
                        for (int c = 0; c < NC; c++)
                        {
                            for (int i = 0; i < Data[index].NL; i++)
                            {
                                for (int k = 0; k < NK; k++)
                                {
                                    values[c][i][k] = BitConverter.ToSingle(data, count);
                                    count += 4;
                                }
                            }
                        }
                    
                    }
                    else
                    {
                        // The whole record is read in one call and decoded from the byte buffer.
                        int sizeOfData = Version == Version1 ? Data[index].NL * (3 + NC * NK) * 4 : Data[index].NL * (2 + NC * NK) * 4;
                        byte[] data = reader.ReadBytes(sizeOfData);
                        int count = 0;

                        for (int j = 0; j < Data[index].NL; j++)
                        {
                            // The stored id is read only to advance the cursor. The grid cell is
                            // found from column and row instead.
                            if (Version == Version1)            // We don't need the cell id just the location 
                            {
                                BitConverter.ToInt32(data, count);
                                count += 4;
                            }

                            int i1 = BitConverter.ToInt32(data, count);
                            count += 4;

                            int j1 = BitConverter.ToInt32(data, count);
                            count += 4;

                            // A column and row that match no grid cell leave that cell's values
                            // unstored.
                            var cell = m_model.Grid.Cell(i1, j1);
                            if (cell != null)
                            {
                                // Cell ids are one-based and the value arrays are zero-based, so
                                // id 1 maps to index 0.
                                int cid = cell.ID - 1;
                                for (int c = 0; c < NC; c++)
                                {
                                    for (int k = 0; k < NK; k++)
                                    {
                                        values[c][cid][k] = BitConverter.ToSingle(data, count);
                                        count += 4;
                                    }
                                }
                            }
                            else
                            {
                                // Skips the unmatched cell's values so the cursor stays aligned
                                // with the next cell entry.
                                count += NC * NK * 4;
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // The error is reported and the array is still returned, with any values not yet
                // read left as NaN.
                CommonLib.ShowReadWriteFileError(FileName, ex, true);
            }

            // A fresh array is returned on every call. Nothing read here is cached in Data.
            return values;
        }

        /// <summary>
        /// Main public member to access a time dependent field
        /// returns the matrix of data is read either binary or ascii
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public float[][][] GetData(double time)
        {
            // -1 covers an unloaded file, a rejected file and a time outside the snapshot range.
            int index = FindClosestIndex(time);

            if (index < 0)
            {
                return null;
            }

            // Text files are fully in memory. Binary files read only the bracketing snapshot from
            // disk.
            float[][][] data = CurrentFileType == FieldFileType.Ascii ? Data[index].Values : GetFileData(index);

            // An exact match within 1e-9 days returns the snapshot array itself, not a copy, so a
            // caller that changes it changes the stored text-file data.
            if (Math.Abs(time - Times[index]) < 1e-9)
            {
                return data;
            }

            // FindClosestIndex returns at most NT-2, so the next snapshot always exists.
            int j = index + 1;
            float[][][] data2 = CurrentFileType == FieldFileType.Ascii ? Data[j].Values : GetFileData(j);

            if (Math.Abs(time - Times[j]) < 1e-9)
            {
                return data2;
            }

            double delTime = Times[j] - Times[index];
            // Fraction of the way from the lower snapshot to the upper one. Two snapshots at the
            // same time give 0.5, their average.
            double times = delTime > 1e-9 ? (time - Times[index]) / delTime : 0.5;
            float[][][] values = ArrayResize.New<float>(NC,NL,NK);

            for (int c = 0; c < NC; c++)
            {
                for (int i = 0; i < NL; i++)
                {
                    for (int k = 0; k < NK; k++)
                    {
                        // Linear blend per value. For example, Times 1.0 and 2.0 with a requested
                        // time of 1.25 give a fraction of 0.25, so values 10 and 20 become 12.5. A
                        // NaN in either snapshot gives NaN.
                        values[c][i][k] = (float)(data[c][i][k] + times * (data2[c][i][k] - data[c][i][k]));
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Returns one value per grid cell for snapshot j and component c. layer is one-based, and
        /// layer 0 averages the cell's layers, which gives NaN if any layer is NaN. Needs
        /// Data[j].Values filled, so it works only after a text read or Read_Binary2Ascii.
        /// </summary>
        private float[] GetFlatData(int j, int c, int layer = 1)
        {
            int cellCount = m_model.Grid.LC; // NL
            float[] values = new float[m_model.Grid.LC]; // NL
            for (int i = 0; i < cellCount; i++)
            {
                if (layer == 0)
                {
                    values[i] = Data[j].Values[c][i].Average();
                }
                else
                {
                    values[i] = Data[j].Values[c][i][layer - 1];
                }
            }

            return values;
        }

        /// <summary>
        /// Reads a field file from disk based on the file path that it was created from
        /// </summary>
        public void ReadFromFile()
        {
            // Uses the current path.
            ReadFromFile(null);
        }

        /// <summary>
        /// Reads a field file from disk based at the given path
        /// </summary>
        /// <param name="path"> The path from which to read the file </param>
        public void ReadFromFile(string path)
        {
            try
            {
                // A null or empty argument falls back to the current path. The exception below is
                // caught by this method's own handler and logged.
                string file = string.IsNullOrEmpty(path) ? CurrentFilePath : path;

                if (string.IsNullOrEmpty(file))
                {
                    throw new ArgumentNullException("File path doesn't exist");
                }

                InputFilePath = file;
                // The file type is decided by the extension alone, so a binary file with the .INP
                // extension is parsed as text.
                CurrentFileType = GetFieldTypeFromPath(InputFilePath);

                // Only a binary read updates CurrentFilePath here, because ReadBinary and
                // GetFileData open the file through that path.
                if (CurrentFileType == FieldFileType.Binary && File.Exists(file))
                {
                    CurrentFilePath = file;
                    ReadBinary();
                }
                else if (CurrentFileType == FieldFileType.Ascii && File.Exists(file))
                {
                    // ReadAscii reads the file given here and leaves CurrentFilePath as it was.
                    ReadAscii(file);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            // Runs after any outcome, including a caught exception. A field with no times is
            // marked unused and its path cleared, so later writes and lookups do not act on a bad
            // file.
            if (Times == null)
            {
                Console.WriteLine("Field File not in right format " + Path.GetFileName(CurrentFilePath));
                CurrentFileType = FieldFileType.NotUsed;
                CurrentFilePath = "";
            }
        }
 
        /// <summary>
        /// Read the ascii file values, types and actual values          
        /// When writing the binary, save the index for faster mapping in the Binary
        /// By this approach ,We don't have to generate the run data every single time , it is 
        /// a one time job . Index also can be initialized for a new ndata[0] for run binary .
        /// </summary>
        /// <param name="filePath"></param>
        private void Read_Binary2Ascii(string filePath)
        {
            // Loads a binary file fully into memory, converting its records to the in-memory
            // text-file form. After this call GetData works from Data rather than from disk.
            int i, j, l;
            byte[] b;
            // Disposed in the finally block below, including when ProcessBinary rejects the
            // header.
            BinaryReader reader = new BinaryReader(File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read));
            try
            {
                // First Attempt to Read Binary Header if it succeeds continue or return
                if (!ProcessBinary(reader))
                {
                    // The header was rejected. Times and Data keep whatever they held before.
                    return;
                }

                Times = new double[NT];
                Data = new FieldData[NT];

                // Records are read one after another, relying on ProcessBinary leaving the stream
                // at offset 80.
                for (int t = 0; t < NT; t++)
                {
                    // Stored as read from the file, without the TScale and TShift conversion that
                    // ReadBinary applies.
                    Times[t] = reader.ReadDouble();

                    Data[t] = new FieldData(ITOPT, IUPDATE, IDIST);
                    Data[t].NL = reader.ReadInt32();

                    // Version2 records carry the per-snapshot controls, which replace the header
                    // values given to the constructor.
                    if (Version == Version2)
                    {
                        Data[t].ITOPT = reader.ReadInt32();
                        Data[t].IUPDATE = reader.ReadInt32();
                        Data[t].IDIST = reader.ReadInt32();
                    }
                    Data[t].Values = new float[NC][][];
                    if (ITYPE == 0)
                    {
                        for (int c = 0; c < NC; c++)
                        {
                            Data[t].Values[c] = new float[NL][];

                            for (i = 0; i < NL; i++)
                            {
                                Data[t].Values[c][i] = new float[NK];

                                for (j = 0; j < NK; j++)
                                {
                                    Data[t].Values[c][i][j] = reader.ReadSingle();
                                }
                            }
                        }
                    }
                    else
                    {
                        // List snapshots start all NaN, so unlisted cells read as no data.
                        Data[t].Values = CreateArray();

                        for (j = 0; j < Data[t].NL; j++)
                        {
                            if (Version == Version1)
                            {
                                reader.ReadInt32();
                            }

                            i = reader.ReadInt32();
                            l = reader.ReadInt32();
                            // The cell's values are read before the lookup, so the stream advances
                            // past them even when the cell is unknown.
                            b = reader.ReadBytes(NC * NK * 4);
                            var cell = m_model.Grid.Cell(i, l);

                            if (cell != null)
                            {
                                // Converts the one-based cell id to the array index.
                                i = cell.ID - 1;
                                int ib = 0, ip = 0;
                            
                                for (; ib < NC; ib++)
                                {
                                    for (int k = 0; k < NK; k++)
                                    {
                                        Data[t].Values[ib][i][k] = BitConverter.ToSingle(b, ip);
                                        ip += 4;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                reader?.Dispose();
            }
            // The field now counts as an in-memory text field, with the file's full path.
            FileName = Path.GetFileName(filePath);

            CurrentFileType = FieldFileType.Ascii;
            CurrentFilePath = Path.GetFullPath(filePath);
        }


        /// <summary>
        /// Parses a whole text field file into Times and Data. The first line that is not blank and
        /// does not start with a comment character is the header. Each snapshot then has a line
        /// with time, cell count and optional controls, followed by values that may wrap across any
        /// number of lines. Rejected files return early with the previous Times kept.
        /// </summary>
        private void ReadAscii(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return;
            }


            Console.WriteLine("Reading " + filePath );


            string s = "";
            int i1 = 0, i2 = 0;
            int j1 = 0;
            int nd = 0;
            int n = 0;
            int m = 0;
            int n2 = 0;
            int n3 = 0, n4 = 0, n5 = 0;
            string[] column;
            string dtype;

            using (StreamReader sr = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                try
                {
                    //001   i    else text   nt   nc  nl  nk   itopt iupdate distInit
                    do
                    {
                        // Skips blank lines and lines whose first character is in
                        // Utilities.Comments. The first other line is taken as the header.
                        s = sr.ReadLine();
                    } while (!sr.EndOfStream && (string.IsNullOrEmpty(s) || Utilities.Comments.Contains(s[0])));

                    n = InputUtilities.ParseDataLine(s, out column, out dtype);

                    // At least nine header fields are needed, for columns 0 to 8. Columns 9 to 12
                    // and 13 to 15 are optional and default to the scale, shift and date values
                    // below.
                    if (n > 8)
                    {
                        ITYPE = Utilities.ParseInt(column[0], ITYPE);
                        // Only full-grid (0) and list (1) layouts are read. Anything else ends the
                        // read.
                        if (ITYPE != 0 && ITYPE != 1)
                        {
                            Console.WriteLine("This file is probably not ascii " + FileName);
                            sr.Close();
                            return;
                        }

                        NT = Utilities.ParseInt(column[1], NT);
                        NC = Utilities.ParseInt(column[2], NC);

                        if (NC < 1) NC = 1;

                        NL = Utilities.ParseInt(column[3], NL);

                        // Only a warning. The stricter check against the grid cell count comes
                        // after the date is parsed.
                        if (NL != m_model.Grid.Cells.Count && ITYPE == 0)
                        {
                            Console.WriteLine("This file is probably from an older version of model grid " + FileName);
                        }

                        NK = Utilities.ParseInt(column[4], NK);

                        ITOPT = Utilities.ParseInt(column[5], ITOPT);
                        IUPDATE = Utilities.ParseInt(column[6], IUPDATE);

                        // Out-of-range control codes are reset to 0 and reading continues, unlike
                        // in the binary reader, which rejects the file.
                        if (IUPDATE < 0 || IUPDATE > 3)
                        {
                            Console.WriteLine("This file is probably not ascii " + FileName);
                            IUPDATE = 0;
                        }

                        IDIST = Utilities.ParseInt(column[7], IDIST);

                        if (IDIST != 0 && IDIST != 1)
                        {
                            Console.WriteLine("This file is probably not ascii " + FileName);
                            IDIST = 0;
                        }

                        NODATA = Utilities.ParseFlt(column[8], NODATA);
                        // Missing scale fields fall back to one day per time unit with no shift.
                        TScale = (n > 9) ? Utilities.ParseFlt(column[9], TScale) : 86400;
                        TShift = (n > 10) ? Utilities.ParseFlt(column[10], TShift) : 0;
                        if (TScale == 0)
                        {
                            Console.WriteLine("This file is probably not ascii " + FileName);
                            TScale = 86400;
                            TShift = 0;
                        }
                        VScale = (n > 11) ? Utilities.ParseFlt(column[11], VScale) : 1;
                        VShift = (n > 12) ? Utilities.ParseFlt(column[12], VShift) : 0;
                        if (VScale == 0)
                        {
                            Console.WriteLine("This file is probably not ascii " + FileName);
                            VScale = 1;
                            VShift = 0;
                        }

                        // The date is read only when all sixteen header fields are present, as in
                        // the data line that HeaderText writes. An impossible date throws out of
                        // this method.
                        if (n > 15)
                        {
                            n3 = Utilities.ParseInt(column[13], n3);
                            n4 = Utilities.ParseInt(column[14], n4);
                            n5 = Utilities.ParseInt(column[15], n5);
                            BaseDate = new DateTime(n3, n4, n5);
                        }
                        // The values are stored by grid cell index, so a file whose cell count
                        // differs from the grid's is refused, with a message to the user.
                        if (NL != m_model.Grid.LC)
                        {
                            MessageBox.Show(String.Format("This ascii field data file is probably from an older version of model grid. Check '{0}'", filePath));
                            sr.Close();
                            return;
                        }

                        if (NC < 1) NC = 1;
                        if (NK < 1) NK = 1;

                        long fileLength = sr.BaseStream.Length;
                        // Each value needs at least one character, so more snapshots, or more
                        // values per snapshot, than the file has bytes means a bad header. The
                        // product is taken in double so it cannot overflow.
                        if (NT < 0 || NT > fileLength || (double)NC * NK * (ITYPE == 0 ? NL : 1) > fileLength)
                        {
                            Console.WriteLine("This file is probably not ascii " + FileName);
                            sr.Close();
                            return;
                        }

                        // Created only after every header check passes. The loop below stops early
                        // at end of stream, leaving any remaining entries null.
                        Times = new double[NT];
                        Data = new FieldData[NT];
                        //004   ii  r4  ii  ii  r4 r4      008  => Data[n].NL
                        //005   ll  l1n5  
                        //006  iif    ll  r4
                        //007  iiff

                        for (n = 0; n < NT && !sr.EndOfStream; n++)
                        {
                            s = sr.ReadLine();

                            column = Regex.Split(s.Trim(), InputUtilities.Sep);
                            if (column.Length != 0)
                            {
                                // Converted to days as in the binary reader. For example, a time
                                // of 2 with TScale 86400 and no shift is 2 days.
                                double time = Utilities.ParseDbl(column[0], 0);
                                Times[n] = (time + TShift) * TScale / 86400;
                            }

                            // A snapshot line with only a time uses NL as its cell count.
                            if (column.Length > 1)
                            {
                                nd = Utilities.ParseInt(column[1], nd);
                            }
                            else
                            {
                                nd = NL;
                            }

                            // More than four fields marks this snapshot as Version2 with its own
                            // controls. Version is set per snapshot line, so it ends as whatever
                            // the last line implied.
                            if (column.Length > 4)
                            {
                                Version = Version2;
                            }

                            Data[n] = new FieldData(ITOPT, IUPDATE, IDIST);
                            Data[n].Values = new float[NC][][];

                            if (column.Length > 4)
                            {
                                Data[n].NL = nd;
                                Data[n].ITOPT = Utilities.ParseInt(column[2], Data[n].ITOPT);
                                Data[n].IUPDATE = Utilities.ParseInt(column[3], Data[n].IUPDATE);
                                Data[n].IDIST = Utilities.ParseInt(column[4], Data[n].IDIST);
                            }
                            else
                            {
                                Version = Version1;
                                Data[n].NL = nd;
                            }

                            // A full-grid snapshot reads NC*NL*NK values, which may wrap over any
                            // number of lines.
                            if (ITYPE == 0)
                            {
                                //read ncellsx2, nqvox2
                                s = sr.ReadLine();
                                column = Regex.Split(s.Trim(), InputUtilities.Sep);
                                m = column.Length;
                                n2 = NC * NL * NK;
                                int nq = 0;

                                for (int c = 0; c < NC; c++)
                                {
                                    Data[n].Values[c] = new float[NL][];
                                    
                                    for (i1 = 0; i1 < NL; i1++)
                                    {
                                        Data[n].Values[c][i1] = new float[NK];

                                        for (i2 = 0; i2 < NK; i2++)
                                        {
                                            // Reads the next line when the current line's fields
                                            // are used up. For example, 25 values written ten per
                                            // line arrive as lines of 10, 10 and 5, and this fetch
                                            // runs twice.
                                            if (nq >= m)
                                            {
                                                s = sr.ReadLine();
                                                if (!string.IsNullOrEmpty(s))
                                                {
                                                    column = Regex.Split(s.Trim(), InputUtilities.Sep);
                                                    m = column.Length;
                                                }
                                                nq = 0;
                                            }

                                            // An unparsable field keeps the array's current value,
                                            // which is 0 for a freshly created array.
                                            Data[n].Values[c][i1][i2] = Utilities.ParseFlt(column[nq++], Data[n].Values[c][i1][i2]);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // List snapshots start all NaN, so only listed cells get values.
                                Data[n].Values = CreateArray();

                                for (int t = 0; t < nd; t++)
                                {
                                    //read icell, col, row, ncellsx2, nqvox2
                                    s = sr.ReadLine();
                                    column = Regex.Split(s.Trim(), InputUtilities.Sep);
                                    m = column.Length;

                                    // Cell lines with fewer than three fields are skipped, though
                                    // they still count toward the snapshot's cell count.
                                    if (m > 2)
                                    {
                                        int p = 0;

                                        // Version1 cell lines begin with id, column and row.
                                        // Version2 lines begin with column and row. Values may
                                        // follow on the same line, which is why p starts past the
                                        // position fields.
                                        if (Version == Version1)
                                        {
                                            n3 = Utilities.ParseInt(column[p++], n3);
                                            n4 = Utilities.ParseInt(column[p++], n4);
                                            n5 = Utilities.ParseInt(column[p++], n5);
                                        }
                                        else
                                        {
                                            // Version2 lines have no id, so the fallback index
                                            // below becomes -2 and an unmatched cell's values are
                                            // read but not stored.
                                            n3 = 0;
                                            n4 = Utilities.ParseInt(column[p++], n4);
                                            n5 = Utilities.ParseInt(column[p++], n5);
                                        }
                                        var cell = m_model.Grid.Cell(n4, n5);
                                        // Prefers the grid lookup by column and row. Otherwise the
                                        // first field minus 2 is used, which maps SaveAscii's
                                        // Version1 value of cell.ID + 1 back to index cell.ID - 1.
                                        int cid = cell != null ? cell.ID - 1 : n3 - 2;

                                        for (int c = 0; c < NC; c++)
                                        {
                                            for (n2 = 0; n2 < NK; n2++)
                                            {
                                                // Values continue on the next line when this one is
                                                // used up. This accepts both SaveAscii's layout
                                                // (values on the cell line) and the converter's
                                                // (values on following lines).
                                                if (p >= m)
                                                {
                                                    s = sr.ReadLine();
                                                    column = Regex.Split(s.Trim(), InputUtilities.Sep);
                                                    m = column.Length;
                                                    p = 0;
                                                }

                                                // The field is consumed even when it is not stored,
                                                // so p stays aligned for the next value.
                                                if (cid >= 0)
                                                {
                                                    Data[n].Values[c][cid][n2] = Utilities.ParseFlt(column[p], Data[n].Values[c][cid][n2]);
                                                }

                                                p++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    sr?.Dispose();
                }
            }
            // Set even when an early return was skipped by an exception inside the try block,
            // since only the finally runs before this.
            CurrentFileType = FieldFileType.Ascii;
        }

        /// <summary>
        /// Writes to the model work path under the current FileName.
        /// </summary>
        public async Task WriteToFile()
        {
            await WriteToFile("", FileName);
        }

        public async Task WriteToFile(string workPath, string fileName, bool report = false)
        {
            // The file name comes from the field type and the current extension, with workPath as
            // the folder, or the model work path when it is empty.
            string filePath = BuildFilePath(workPath);

            // The output format follows the current file type, not the extension of any loaded
            // file.
            if (CurrentFileType == FieldFileType.Binary)
            {
                await HandleBinaryOutput(filePath, report);
            }
            else
            {
                await HandleAsciiOutput(filePath, report);
            }
        }

        /// <summary>
        /// Writes from memory when every snapshot is loaded. Otherwise it copies the existing
        /// binary file to the new path, which is how a lazily read binary field, whose Values are
        /// never filled, is saved elsewhere.
        /// </summary>
        public async Task HandleBinaryOutput(string filePath, bool report = false)
        {
            // All NT times and all NT snapshot value arrays must be present. A binary field read
            // by ReadBinary fails this check because its Values stay null.
            if (Data != null && Data.Length == NT && Times != null && Times.Length == NT && Data.All(d => d != null && d.Values != null))
            {
                SaveBin2(filePath);

                CurrentFileType = FieldFileType.Binary;
                CurrentFilePath = filePath;

                if (report)
                {
                    MessageBox.Show(Constants.FieldFileSaveSuccess + filePath, Constants.Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                try
                {
                    // Paths are compared ignoring case, so a file is never copied onto itself. A
                    // missing source throws inside File.Copy, and the error is logged.
                    if (CurrentFilePath.ToLower() != filePath.ToLower())
                    {
                        Console.WriteLine("Copying " + FileName);
                        File.Copy(CurrentFilePath, filePath, true);

                        CurrentFilePath = filePath;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Rewrites the header controls, scales and date in place without touching the snapshot
        /// records. The counts and layout fields are left as they are, so the record positions stay
        /// valid.
        /// </summary>
        public void UpdateBinaryHeader()
        {
            if (File.Exists(CurrentFilePath) && CurrentFileType == FieldFileType.Binary)
            {
                using (BinaryWriter writer = new BinaryWriter(File.Open(CurrentFilePath, FileMode.Open)))
                {
                    // Byte 24 follows the six integers (version, ITYPE, NT, NC, NL, NK). The
                    // eleven values written end at byte 68, before the three record-length slots.
                    writer.BaseStream.Position = 24;

                    writer.Write(ITOPT);
                    writer.Write(IUPDATE);
                    writer.Write(IDIST);
                    writer.Write(NODATA);
                    writer.Write(TScale);
                    writer.Write(TShift);
                    writer.Write(VScale);
                    writer.Write(VShift);
                    writer.Write(BaseDate.Year);
                    writer.Write(BaseDate.Month);
                    writer.Write(BaseDate.Day);
                }
            }
            else
            {
                MessageBox.Show(
                    "The binary file doesn't exist at the path " + Path.GetFileName(CurrentFilePath),
                    Constants.Warning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Replaces the header of a text file by moving the file aside, writing a fresh header,
        /// then appending everything after the old header. It needs the existing file to begin with
        /// exactly the 30 header lines that HeaderText writes. Errors are logged and rethrown.
        /// </summary>
        public void UpdateAsciiHeader()
        {
            try
            {
                if (!File.Exists(CurrentFilePath))
                {
                    MessageBox.Show(
                        "The ascii file doesn't exist at the path " + Path.GetFileName(CurrentFilePath),
                        Constants.Warning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // The temporary name is in the same folder, and any leftover file from an earlier
                // run is deleted first so the move cannot fail on it.
                string path = Path.Combine(Path.GetDirectoryName(CurrentFilePath), "copy-" + Path.GetFileName(CurrentFilePath));

                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                File.Move(CurrentFilePath, path);

                File.WriteAllText(CurrentFilePath, HeaderText());

                // Skips the 30 header lines that HeaderText writes. ReadLines streams the file, so
                // the whole file is not held in memory before it is appended and deleted.
                IEnumerable<string> lines = File.ReadLines(path).Skip(30);
                File.AppendAllLines(CurrentFilePath, lines);
                File.Delete(path);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Gives the same base names as GetFileName, for the type-name line of the text header.
        /// </summary>
        private string FormatBinaryFileName()
        {
            switch (Type)
            {
                case FieldDataType.Topography:
                    return "bath";
                case FieldDataType.Roughness:
                    return "drag";
                case FieldDataType.Vegetation:
                    return "tvdm";
                case FieldDataType.Groundwater:
                    return "ffriw";
                case FieldDataType.Wind:
                    return "wind";
                case FieldDataType.Pressure:
                    return "pres";
                case FieldDataType.Rainfall:
                    return "prec";
                case FieldDataType.Evaporation:
                    return "evap";
                case FieldDataType.WindShelter:
                    return "wsr2";
                case FieldDataType.AtmShading:
                    return "sron";
                case FieldDataType.Ice:
                    return "ice";
                case FieldDataType.SedZLJ:
                    return "cdz";
                default:
                    return "";
            }
        }


        /// <summary>
        /// Builds the 30-line text header: 29 fixed descriptive lines, then one comma-separated
        /// data line. That data line holds the sixteen values ReadAscii reads as columns 0 to 15,
        /// in the same order. path only sets the file name shown on the first line and defaults to
        /// the current path.
        /// </summary>
        private string HeaderText(string path = "")
        {
            if (path == "")
            {
                path = CurrentFilePath;
            }

            StringWriter writer = new StringWriter();

            // The first line shows the upper-cased file name of the target path, so converted
            // files name themselves rather than the source.
            writer.WriteLine("{0}; {1}", Path.GetFileName(path).ToUpper(), EFDC_Data.Version);

            writer.WriteLine("{0}", (m_model != null ? m_model.ProjectTitle : ""));

            writer.WriteLine("C**** FILE/UNIT DESCRIPTION");
            writer.WriteLine("{0}", FormatBinaryFileName());

            writer.WriteLine("C");

            writer.WriteLine(" ITYPE   NOT    NCSER1  NISER  NJSER  NT  NC  NL  NK  IVCT  IHCT");

            writer.WriteLine("C**** CONTROLS AS INTEGER VARIABLES");
            writer.WriteLine("  {0}	 	           0   	    0      0    1   0   0   0    0    0");


            writer.WriteLine("C");

            writer.WriteLine(" ILTVO NDFILE  INTPFT  IUPDATE  IDISTR");
            writer.WriteLine("C**** ADDITIONAL DATA CONTROLS");

            writer.WriteLine("       0      0     0     0     0");

            writer.WriteLine("C");
            writer.WriteLine("         FACTOR  VSCAL  VSHFT");
            writer.WriteLine("C*** I/O MULIPILER, OFFSETS");
            writer.WriteLine("         86400      1       0  ");

            writer.WriteLine("C");

            writer.WriteLine("         TSTART    AREFU    ALONU   RLATI    RLONI      DATEYR    DATEMO   DATEDY");
            writer.WriteLine("C***** REFERNCE SPATIAL AND B_DATE ");
            writer.WriteLine("         0.0000    0.0000   0.0000   0.0000   0.0000     2008      0        0 ");


            writer.WriteLine("C                   UNITSCALE   UNITSHFT");
            writer.WriteLine("C***** NO DATA");
            writer.WriteLine("  {0}	 	          -999        0    0    0   0   0   0    0    0");

            writer.WriteLine("C");
            writer.WriteLine("C");
            writer.WriteLine("C");
            writer.WriteLine("C");
            writer.WriteLine("C");
            writer.WriteLine("C");



            // The only line that carries live values: ITYPE, NT, NC, NL, NK, ITOPT, IUPDATE,
            // IDIST, NODATA, TScale, TShift, VScale, VShift, year, month and day. ReadAscii needs
            // all sixteen to pick up the date.
            writer.WriteLine(ITYPE + ", " +
                  NT + ", " +
                  NC + ", " +
                  NL + ", " +
                  NK + ", " +
                  ITOPT + ", " +
                  IUPDATE + ", " +
                  IDIST + ", " +
                  NODATA + ", " +
                  TScale + ", " +
                  TShift + ", " +
                  VScale + ", " +
                  VShift + ", " +
                  BaseDate.Year + ", " +
                  BaseDate.Month + ", " +
                  BaseDate.Day
                );

            return writer.ToString();
        }

        /// <summary>
        /// Writes the text form from memory when the times and snapshots are loaded. Otherwise it
        /// copies the existing file to the new path, or warns when there is no file to copy.
        /// </summary>
        public async Task HandleAsciiOutput(string filePath, bool report = false)
        {
            // Unlike the binary check, the snapshot Values are not tested here, so SaveAscii needs
            // Values filled for every snapshot.
            if (Data != null && Data.Length == NT && Times != null && Times.Length == NT)
            {
                SaveAscii(filePath);
                CurrentFileType = FieldFileType.Ascii;
                CurrentFilePath = filePath;

                if (report)
                {
                    MessageBox.Show(Constants.FieldFileSaveSuccess + filePath, Constants.Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                try
                {
                    if (File.Exists(CurrentFilePath))
                    {
                        // Paths are compared ignoring case, so a file is not copied onto itself.
                        // The success message is still shown when no copy was needed.
                        if (CurrentFilePath.ToLower() != filePath.ToLower())
                        {
                            Console.WriteLine("Copying " + FileName);

                            File.Copy(CurrentFilePath, filePath, true);

                            CurrentFileType = FieldFileType.Ascii;
                            CurrentFilePath = filePath;
                        }

                        if (report)
                        {
                            MessageBox.Show(Constants.FieldFileSaveSuccess + filePath, Constants.Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                    }
                    else
                    {
                        MessageBox.Show(
                            "The ascii file doesn't exist at the path " + Path.GetFileName(CurrentFilePath),
                            Constants.Warning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Save field dataset to a binary file
        /// Designed specifically to mimic the old writes with the version information
        /// </summary>
        /// <param name="path"></param>
        private void SaveBin2(string path, int writeVersion = Version1)
        {
            // Write record length
            int reclen = 0;

            // FileMode.Create truncates an existing file, so a failure part-way leaves a partial
            // file at the path.
            using (BinaryWriter writer = new BinaryWriter(File.Open(path, FileMode.Create)))
            {
                // Write header for Binary
                writer.Write(writeVersion);
                writer.Write(ITYPE);
                writer.Write(NT);
                writer.Write(NC);
                writer.Write(NL);
                writer.Write(NK);
                writer.Write(ITOPT);
                writer.Write(IUPDATE);
                writer.Write(IDIST);
                writer.Write(NODATA);
                writer.Write(TScale);
                writer.Write(TShift);
                writer.Write(VScale);
                writer.Write(VShift);

                writer.Write(BaseDate.Year);
                writer.Write(BaseDate.Month);
                writer.Write(BaseDate.Day);

                // Three zero record-length slots fill the header out to the 80 bytes the readers
                // expect.
                writer.Write(reclen);
                writer.Write(reclen);
                writer.Write(reclen);

                for (int t = 0; t < NT; t++)
                {
                    // Converts days back to file units, the inverse of the read conversion. For
                    // example, 0.5 days with TScale 3600 and no shift is written as 12.
                    writer.Write(Times[t] * 86400 / TScale - TShift);

                    if(ITYPE == 0)
                    {
                        // A full-grid record still writes a count, which the readers replace with
                        // NL.
                        writer.Write(Data[t].NL);

                        if (writeVersion == Version2)
                        {
                            writer.Write(Data[t].ITOPT);
                            writer.Write(Data[t].IUPDATE);
                            writer.Write(Data[t].IDIST);
                        }

                        for (int c = 0; c < NC; c++)
                        {
                            for (int i = 0; i < NL; i++)
                            {
                                for (int k = 0; k < NK; k++)
                                {
                                    writer.Write(Data[t].Values[c][i][k]);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Only cells with at least one real value are listed. A snapshot where
                        // every value is NaN or NODATA is written with a count of 0 and no cell
                        // entries.
                        List<int> nonNaNCells = GetLevelsWithData(Data[t].Values);
                        writer.Write(nonNaNCells.Count);

                        if (writeVersion == Version2)
                        {
                            writer.Write(Data[t].ITOPT);
                            writer.Write(Data[t].IUPDATE);
                            writer.Write(Data[t].IDIST);
                        }

                        for (int j = 0; j < nonNaNCells.Count; j++)
                        {
                            int id = nonNaNCells[j];
                            // The zero-based array index also indexes the grid cell list, from
                            // which the id, column and row are written.
                            var cell = m_model.Grid.Cells[id];

                            if (writeVersion == Version1)
                            {
                                writer.Write(cell.ID);
                            }
                            writer.Write(cell.Col);
                            writer.Write(cell.Row);

                            for (int c = 0; c < NC; c++)
                            {
                                for (int k = 0; k < NK; k++)
                                {
                                    // NaN is written as NODATA, so the binary file holds no NaN
                                    // values.
                                    writer.Write(!float.IsNaN(Data[t].Values[c][id][k]) ? Data[t].Values[c][id][k] : NODATA);
                                }
                            }
                        }
                    }
                }
                writer.Flush();
            }
        }

        /// <summary>
        /// Saved field dataset to a ascii file
        /// Designed specifically to mimic the old writes with the version information
        /// </summary>
        /// <param name="filePath"></param>
        private void SaveAscii(string filePath, int writeVersion = Version1)
        {
            // Overwrites any existing file, and writes the header first with the current path's
            // name.
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                // Write header
                writer.Write(HeaderText());

                for (int t = 0; t < NT; t++)
                {
                    // Times are converted from days back to file units with the header's scale
                    // and shift, and written to four decimals.
                    writer.Write("{0:F4}\t", Times[t] * 86400 / TScale - TShift);

                    if (ITYPE == 0)
                    {
                        if (writeVersion == Version1)
                        {
                            // Version1 snapshot lines carry time and cell count. Version2 adds the
                            // three per-snapshot controls, which makes them more than four fields,
                            // the test ReadAscii uses to detect them.
                            writer.WriteLine("{0}", NL);
                        }
                        else
                        {
                            writer.WriteLine("{0}\t{1}\t{2}\t{3}", NL, Data[t].ITOPT, Data[t].IUPDATE, Data[t].IDIST);
                        }

                        for (int c = 0; c < NC; c++)
                        {
                            // count resets for each component, so each component's values begin on
                            // a new line.
                            int count = 0;

                            for (int i = 0; i < NL; i++)
                            {
                                for (int k = 0; k < NK; k++)
                                {
                                    writer.Write(" {0:F3}", Data[t].Values[c][i][k]);
                                    
                                    // Wraps after every tenth value. For example, NL*NK = 25 gives
                                    // lines of 10, 10 and 5.
                                    if ((count = (count+1)%10) == 0)
                                    {
                                        writer.WriteLine();
                                    }
                                }
                            }

                            // Ends a partly filled last line. When the count is an exact multiple
                            // of ten, the line has already ended.
                            if(count % 10 > 0)
                            {
                                writer.WriteLine();
                            }
                        }
                    }
                    else
                    {
                        // Cells whose values are all NaN or NODATA are left out of the list, and
                        // the count line reflects that.
                        List<int> nonNaNCells = GetLevelsWithData(Data[t].Values);

                        // Write how many cells have data within it
                        if (writeVersion == Version1)
                        {
                            writer.WriteLine("{0}", nonNaNCells.Count);
                        }
                        else
                        {
                            writer.WriteLine("{0}\t{1}\t{2}\t{3}", nonNaNCells.Count, Data[t].ITOPT, Data[t].IUPDATE, Data[t].IDIST);
                        }

                        for (int j = 0; j < nonNaNCells.Count; j++)
                        {
                            int id = nonNaNCells[j];
                            // Version1 writes cell.ID + 1 as the first field, which ReadAscii
                            // turns back into cell.ID - 1 when its column and row lookup fails.
                            var cell = m_model.Grid.Cells[id];

                            // Column, Row and ID of the cell
                            if (writeVersion == Version1)
                            {
                                // Use ID verusion
                                writer.Write("{0}\t{1}\t{2}\t", cell.ID + 1, cell.Col, cell.Row);
                            }
                            else
                            {
                                // Values follow on the same line after the column and row, which
                                // ReadAscii handles by starting its field cursor after them.
                                writer.Write("{0}\t{1}\t", cell.Col, cell.Row);
                            }

                            int count = 0;
                            for (int c = 0; c < NC; c++)
                            {
                                for (int k = 0; k < NK; k++)
                                {
                                    // NaN and NODATA are both written as NODATA.
                                    if (!float.IsNaN(Data[t].Values[c][id][k]) && Data[t].Values[c][id][k] != NODATA)
                                    {
                                        writer.Write("{0:F3}\t", Data[t].Values[c][id][k]);
                                    }
                                    else
                                    {
                                        writer.Write("{0:F3}\t", NODATA);
                                    }

                                    if ((count = (count + 1) % 10) == 0)
                                    {
                                        writer.WriteLine();
                                    }
                                }
                            }

                            if (count % 10 > 0)
                            {
                                writer.WriteLine();
                            }
                        }
                    }
                }

                writer.Flush();
            }
        }

        /// <summary>
        /// Returns the zero-based indices of cells that have at least one component and layer value
        /// that is neither NaN nor NODATA, in ascending order. The scan stops at the first real
        /// value of a cell.
        /// </summary>
        private List<int> GetLevelsWithData(float[][][] levelValues)
        {
            List<int> nonNaNCells = new List<int>();

            for (int i = 0; i < NL; i++)
            {
                bool hasValues = false;

                for (int c = 0; c < NC; c++)
                {
                    for (int k = 0; k < NK; k++)
                    {
                        if (!float.IsNaN(levelValues[c][i][k]) && levelValues[c][i][k] != NODATA)
                        {
                            hasValues = true;
                            break;
                        }
                    }

                    if (hasValues) break;
                }

                if (hasValues)
                {
                    nonNaNCells.Add(i);
                }
            }

            return nonNaNCells;
        }

        /// <summary>
        /// Initializes a 3D array of NaN for the Number of Cells (NL) for each Value component  or Sediment (NC)
        /// </summary>
        /// <returns></returns>
        private float[][][] CreateArray()
        {
            // NaN is the "no data" marker that GetLevelsWithData and the writers rely on to decide
            // which cells to list and what to replace with NODATA.
            float[][][] values = new float[NC][][];

            for (int c = 0; c < NC; c++)
            {
                values[c] = new float[NL][];

                for (int i = 0; i < NL; i++)
                {
                    values[c][i] = new float[NK];

                    for (int k = 0; k < NK; k++)
                    {
                        values[c][i][k] = Single.NaN;
                    }
                }
            }

            return values;
        }
        
        /// <summary>
        /// Converts the current file to the other format, writing it beside the original with the
        /// other extension. It returns true only when the current path then has the new extension,
        /// which the converters set on success.
        /// </summary>
        public async Task<bool> ConvertFile()
        {
            if (!File.Exists(CurrentFilePath))
            {
                MessageBox.Show(
                    "The ascii file doesn't exist at the path " + CurrentFilePath,
                    Constants.Success,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return false;
            }

            // On success the converter leaves the type as Ascii, so the ascii branch below does
            // not run a second time.
            if (CurrentFileType == FieldFileType.Binary)
            {
                string fileOut = Path.ChangeExtension(CurrentFilePath, ".INP");
                await ConvertBinary2ASCII(CurrentFilePath, fileOut);

                // A rejected binary header makes the converter return before changing the path, so
                // this check fails and the method returns false.
                if (GetFieldTypeFromPath(CurrentFilePath) == FieldFileType.Ascii) return true;

            }

            if (CurrentFileType == FieldFileType.Ascii)
            {
                string fileOut = Path.ChangeExtension(CurrentFilePath, ".EFDCFld");
                await ConvertASCII2Binary(CurrentFilePath, fileOut);
                
                // The text-to-binary converter sets the path only after finishing, so a thrown
                // error skips this check.
                if (GetFieldTypeFromPath(CurrentFilePath) == FieldFileType.Binary) return true;
            }

            return false;

        }

        /// <summary>
        /// Streams a text field file straight into a binary file, one snapshot at a time, without
        /// storing values in Data. The header fields are copied with no range checks. writeVersion
        /// sets the record layout written, independent of the layout read. On success the field
        /// points at the new binary file.
        /// </summary>
        public void ConvertASCII2Binary2(string fileInp, string fileOut, IProgress<int> progress = null, int writeVersion = Version1)
        {
            Console.WriteLine("Writing ASCII list " + fileInp + " to Binary");
            string s = "";        
            int i = 0, j = 0, i1 = 0, i2 = 0, n, m = 0;
            int reclen = 0;
            int col = 0, row = 0;
            int nd = 0;
            string[] column;
            string dtype;
            // The input layout starts as Version1 and switches to Version2 once a snapshot line
            // has more than four fields. It is not switched back.
            int ver = Version1;
            double dval = 0;
            float f = 0;
            // Read ascii list of snapshots, convert and save to Binary
            using (BinaryWriter writer = new BinaryWriter(File.Open(fileOut, FileMode.Create)))
            using (StreamReader sr = new StreamReader(new FileStream(fileInp, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                try
                {
                    //001	   i		else	   nt	   nc 	nl	   nk	    nvox	    iupdate   idist
                    do
                    {
                        s = sr.ReadLine();
                    } while (!sr.EndOfStream && (string.IsNullOrEmpty(s) || Utilities.Comments.Contains(s[0])));

                    // Same header layout as ReadAscii: at least nine fields are needed, and the
                    // scales and date are optional.
                    n = InputUtilities.ParseDataLine(s, out column, out dtype);

                    if (n > 8)
                    {

                        ITYPE = Utilities.ParseInt(column[0], ITYPE);
                        NT = Utilities.ParseInt(column[1], NT);
                        NC = Utilities.ParseInt(column[2], NC);
                        NL = Utilities.ParseInt(column[3], NL);
                        NK = Utilities.ParseInt(column[4], NK);
                        ITOPT = Utilities.ParseInt(column[5], ITOPT);

                        IUPDATE = Utilities.ParseInt(column[6], IUPDATE);
                        IDIST = Utilities.ParseInt(column[7], IDIST);

                        NODATA = Utilities.ParseFlt(column[8], NODATA);
                        TScale = n > 9 ? Utilities.ParseFlt(column[9], TScale) : 86400;
                        TShift = n > 10 ? Utilities.ParseFlt(column[10], TShift) : 0;
                        VScale = n > 11 ? Utilities.ParseFlt(column[11], VScale) : 1;
                        VShift = n > 12 ? Utilities.ParseFlt(column[12], VShift) : 0;

                        if (n > 15)
                        {
                           i1 = Utilities.ParseInt(column[13], i1);
                           i2 = Utilities.ParseInt(column[14], i2);
                           j = Utilities.ParseInt(column[15], j);
                           BaseDate = new DateTime(i1, i2, j);
                        }

                        // Applied after parsing so the binary header never records fewer than one
                        // component or layer.
                        if (NC < 1) NC = 1;
                        if (NK < 1) NK = 1;

                        // Write header for Binary
                        writer.Write(writeVersion);
                        writer.Write(ITYPE);
                        writer.Write(NT);
                        writer.Write(NC);
                        writer.Write(NL);
                        writer.Write(NK);
                        writer.Write(ITOPT);
                        writer.Write(IUPDATE);
                        writer.Write(IDIST);
                        writer.Write(NODATA);
                        writer.Write(TScale);
                        writer.Write(TShift);
                        writer.Write(VScale);
                        writer.Write(VShift);

                        writer.Write(BaseDate.Year);
                        writer.Write(BaseDate.Month);
                        writer.Write(BaseDate.Day);

                        writer.Write(reclen);
                        writer.Write(reclen);
                        writer.Write(reclen);


                        //004   ii  r4  ii  ii  r4 r4      008  => Data[n].NL
                        //005   ll  l1n5  
                        //006  iif    ll  r4
                        //007  iii

                        for (int t = 0; t < NT; t++)
                        {
                            // Whole-percent progress. For example, NT = 4 reports 0, 25, 50 and
                            // 75, then 100 after the loop. With NT = 0 the loop does not run, so
                            // there is no division by zero.
                            if (progress != null)
                            {
                                progress.Report(100 * t / NT);
                            }

                            s = sr.ReadLine();

                            column = Regex.Split(s.Trim(), InputUtilities.Sep);

                            if (column.Length != 0)
                            {
                                // The time is copied unconverted, since a binary reader applies
                                // the same TScale and TShift that are written to the header.
                                dval = Utilities.ParseDbl(column[0], dval);
                            }

                            if (column.Length > 1)
                            {
                                nd = Utilities.ParseInt(column[1], nd);
                            }
                            else
                            {
                                nd = NL;
                            }

                            // Version2 input lines update the shared controls, which a Version2
                            // output then writes for this and later snapshots.
                            if (column.Length > 4)
                            {
                                ver = Version2;
                                ITOPT = Utilities.ParseInt(column[2], ITOPT);
                                IUPDATE = Utilities.ParseInt(column[3], IUPDATE);
                                IDIST = Utilities.ParseInt(column[4], IDIST);
                            }

                            writer.Write(dval);
                            writer.Write(nd);

                            if (writeVersion == Version2)
                            {
                                writer.Write(ITOPT);
                                writer.Write(IUPDATE);
                                writer.Write(IDIST);
                            }
                            if (ITYPE == 0)
                            {
                                //read ncellsx2, nqvox2
                                s = sr.ReadLine();

                                column = Regex.Split(s.Trim(), InputUtilities.Sep);
                                n = column.Length;
                                // Full-grid values are read across as many lines as needed and
                                // written one float at a time.
                                i1 = NC * NL * NK;
                                m = 0;

                                for (int c = 0; c < NC; c++)
                                {
                                    for (i2 = 0; i2 < NL; i2++)
                                    {
                                        for (j = 0; j < NK; j++)
                                        {
                                            if (m >= n)
                                            {
                                                s = sr.ReadLine();
                                                column = Regex.Split(s.Trim(), InputUtilities.Sep);
                                                n = column.Length;

                                                m = 0;
                                            }
                                            f = Utilities.ParseFlt(column[m], f);
                                            writer.Write(f);
                                            m++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (i2 = 0; i2 < nd; i2++)
                                {

                                    //read icell, col, row, ncellsx2, nqvox2
                                    s = sr.ReadLine();
                                    column = Regex.Split(s.Trim(), InputUtilities.Sep);
                                    n = column.Length;
                                    // Cell lines with fewer than three fields produce no entry,
                                    // even though their snapshot's count has already been written.
                                    if (n > 2)
                                    {
                                        // A Version1 input id is copied as is. For Version2 input
                                        // the id is rebuilt from the grid, as zero-based id - 1,
                                        // or 0 when no cell matches.
                                        if (ver == Version1)
                                        {
                                            i = Utilities.ParseInt(column[0], i);
                                            col = Utilities.ParseInt(column[1], col);
                                            row = Utilities.ParseInt(column[2], row);
                                        }
                                        else
                                        {
                                            col = Utilities.ParseInt(column[0], col);
                                            row = Utilities.ParseInt(column[1], row);
                                            var cell = m_model.Grid.Cell(col, row);
                                            i = cell != null ? cell.ID - 1 : 0;
                                        }

                                        if (writeVersion == Version1)
                                        {
                                            writer.Write(i);        // ID of Cell
                                        }
                                        writer.Write(col);      // Column number in Efdc
                                        writer.Write(row);      // Row number in Efdc

                                        // Starts the value cursor past the position fields, so
                                        // values on the cell line itself are taken first.
                                        m = ver == Version1 ? 3 : 2;
                                        for (int c = 0; c < NC; c++)
                                        {
                                            for (j = 0; j < NK; j++)
                                            {
                                                if (m >= n)
                                                {
                                                    s = sr.ReadLine();
                                                    column = Regex.Split(s.Trim(), InputUtilities.Sep);
                                                    n = column.Length;
                                                    m = 0;
                                                }

                                                f = Utilities.ParseFlt(column[m], f);
                                                writer.Write(f);
                                                m++;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (progress != null)
                        {
                            progress.Report(100);
                        }
                    }
                }
                finally
                {
                    sr?.Dispose();
                }
                writer.Flush();
            }
            // Set only after the output is flushed and closed, so a failed conversion leaves the
            // path unchanged.
            CurrentFileType = FieldFileType.Binary;
            CurrentFilePath = fileOut;
        }

        /// <summary>
        /// Runs the conversion synchronously, since no await is involved.
        /// </summary>
        public async Task ConvertASCII2Binary(string fileInp, string fileOut, IProgress<int> progress = null)
        {
            ConvertASCII2Binary2(fileInp, fileOut, progress);
        }


        /// <summary>
        /// Converts a binary file to the text layout in one pass, with times copied unconverted
        /// because the written header keeps the same scale and shift. The new text file is then
        /// read back with ReadAscii, so afterwards Data holds its values and the field is a text
        /// field. A rejected binary header returns with nothing written.
        /// </summary>
        public void ConvertBinary2ASCII2(string fileInp, string fileOut, IProgress<int> progress = null, int writeVersion = Version1)
        {
            int i, j, l, n, m;
            double dt = 0;
            float f = 0;
            int col = 0, row = 0;
            Console.WriteLine("Converting Binary List from " + fileInp + " to ASCII");
  
            // Read binary list of snapshots, convert and save to Ascii
            using (BinaryReader reader = new BinaryReader(File.Open(fileInp, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {

                // First Attempt to Read Binary Header if it succeeds continue or return
                if (!ProcessBinary(reader))
                {
                    return;
                }

                // Created only after the header is accepted, so a rejected binary leaves no output
                // file.
                using (StreamWriter writer = new StreamWriter(fileOut))
                {
                    // Write header
                    writer.Write(HeaderText(fileOut));

                    for (int t = 0; t < NT; t++)
                    {
                        if (progress != null)
                        {
                            progress.Report(100 * t / NT);
                        }

                        // Written with four decimals, which can round times that need more
                        // precision.
                        dt = reader.ReadDouble(); // Write Time between asc and out files are compatible

                        n = reader.ReadInt32();

                        // Version2 records replace the shared control fields, so the last record's
                        // controls remain after the conversion.
                        if (Version == Version2)
                        {
                            ITOPT = reader.ReadInt32();
                            IUPDATE = reader.ReadInt32();
                            IDIST = reader.ReadInt32();
                        }

                        if (writeVersion == Version1)
                        {
                            writer.WriteLine("{0:F4}\t{1}", dt, n);
                        }
                        else
                        {
                            writer.WriteLine("{0:F4}\t{1}\t{2}\t{3}\t{4}", dt, n, ITOPT, IUPDATE, IDIST);
                        }

                        if (ITYPE == 0)
                        {
                            int count = 0;

                            for (int c = 0; c < NC; c++)
                            {
                                for (i = 0; i < NL; i++)
                                {
                                    for (j = 0; j < NK; j++)
                                    {
                                        f = reader.ReadSingle();
                                        // NaN is written as NODATA, so the text file holds no NaN
                                        // values.
                                        writer.Write(" {0:F3}", !float.IsNaN(f) ? f : NODATA);
                                        if ((count = (count + 1) % 10) == 0)
                                        {
                                            writer.WriteLine();
                                        }
                                    }
                                }
                            }

                            if (count % 10 > 0)
                            {
                                writer.WriteLine();
                            }                                     
                        }
                        else
                        {
                            for (l = 0; l < n; l++)
                            {
                                if (Version == Version1)
                                {
                                    m = reader.ReadInt32();
                                }

                                i = reader.ReadInt32();
                                j = reader.ReadInt32();

                                // For Version1 text, the first field is the grid cell's zero-based
                                // index, or 0 when the column and row match no cell. The values
                                // then start on the following lines.
                                if (writeVersion == Version1)
                                {
                                    Cell cell = m_model.Grid.Cell(i, j);
                                    m = cell != null ? cell.ID - 1 : 0;
                                    writer.WriteLine("{0}	{1}	{2}", m, i, j);
                                }
                                else
                                {
                                    writer.WriteLine("{0}	{1}", i, j);
                                }

                                int count = 0;
                                for (int c = 0; c < NC; c++)
                                {
                                    for (int k = 0; k < NK; k++)
                                    {
                                        f = reader.ReadSingle();
                                        writer.Write(" {0:F3}", !float.IsNaN(f) ? f : NODATA);

                                        if ((count = (count + 1) % 10) == 0)
                                        {
                                            writer.WriteLine();
                                        }
                                    }
                                }

                                if (count % 10 > 0)
                                {
                                    writer.WriteLine();
                                }
                            }
                        }
                    }

                    if (progress != null)
                    {
                        progress.Report(100);
                    }
                }
            }

            // The path is switched before re-reading. ReadAscii itself is given the output path.
            CurrentFileType = FieldFileType.Ascii;
            CurrentFilePath = fileOut;

            ReadAscii(fileOut);
        }

        /// <summary>
        /// Runs the conversion synchronously, since no await is involved.
        /// </summary>
        public async Task ConvertBinary2ASCII(string fileInp, string fileOut, IProgress<int> progress = null)
        {
            ConvertBinary2ASCII2(fileInp, fileOut, progress);
        }


        /// <summary>
        /// Builds a File Path to use save as a different name of field file 
        /// based on the current file type
        /// </summary>
        /// <returns></returns>
        public string BuildFilePath(string newPath = "")
        {
            // Needs a model when no folder is given.
            string path = string.IsNullOrEmpty(newPath) ? m_model.WorkPath : newPath;

            // Combines the lower-cased base name with the current extension. For example, Wind as
            // Binary gives "wind.EFDCFld". The setter of CurrentFilePath then lower-cases the
            // whole path.
            string filePath = Path.Combine(path, GetFileName(Type).ToLower() + fileExtension());

            // An existing file's path is returned as combined. Otherwise the path is made
            // absolute, which resolves a relative work path against the current directory.
            if (File.Exists(filePath))
            {
                return filePath;
            }

            return Path.GetFullPath(filePath);
        }

        /// <summary>
        /// Gets the field name from the type based on the enum
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetName(FieldDataType type)
        {
            // Display name for each field type. Unknown types give an empty string.
            switch (type)
            {
                case FieldDataType.Topography:
                    return "Topography";
                case FieldDataType.Roughness:
                    return "Bottom Roughness";
                case FieldDataType.Vegetation:
                    return "Vegetation";
                case FieldDataType.Groundwater:
                    return "Groundwater";
                case FieldDataType.Wind:
                    return "Wind";
                case FieldDataType.Pressure:
                    return "Air Pressure";
                case FieldDataType.Rainfall:
                    return "Rainfall";
                case FieldDataType.Evaporation:
                    return "Evaporation";
                case FieldDataType.WindShelter:
                    return "Wind Shelter";
                case FieldDataType.AtmShading:
                    return "Atmospheric Shading";
                case FieldDataType.Ice:
                    return "Ice";
                case FieldDataType.SedZLJ:
                    return "Active Layer Thickness";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Picks the unit whose conversion factor matches value, a scale to the base unit, within
        /// an absolute tolerance of 1e-9. Checks run in order and the first match wins. Null is
        /// returned when no factor matches or the type has no table, as for SedZLJ.
        /// </summary>
        public static Units GetUnits(FieldDataType type, float value, int option = 0)
        {
            // Absolute, not relative, tolerance. Factors are written as float literals so they
            // equal a float scale read from a file after widening.
            Func<double, bool> check = (factor) => Math.Abs(value - factor) < 1e-9;

            switch (type)
            {
                case FieldDataType.Topography:
                case FieldDataType.Roughness:
                case FieldDataType.Ice:
                    // Length scales to metres. For example, 0.3048 returns feet.
                    if (check(1))
                        return new UnitLengthMeter();
                    if (check(0.01f))
                        return new UnitLengthCentimeter();
                    if (check(0.001f))
                        return new UnitLengthMillimeter();
                    if (check(0.0254f))
                        return new UnitLengthInch();
                    if (check(0.3048f))
                        return new UnitLengthFoot();
                    if (check(0.9144f))
                        return new UnitLengthYard();
                    break;
                case FieldDataType.Groundwater:
                    // option 1 reads the groundwater scale as a speed. Any other option reads it
                    // as a flow.
                    if (option == 1)
                    {
                        if (check(1))
                            return new UnitSpeedMeterPerSecond();
                        if (check(1f / 86400f))
                            return new UnitSpeedMeterPerDay();
                        if (check(0.01f / 86400f))
                            return new UnitSpeedCentimeterPerDay();
                        if (check(0.001f / 86400f))
                            return new UnitSpeedMillimeterPerDay();
                        if (check(0.001f / (86400f * 365.25f)))
                            return new UnitSpeedMillimeterPerYear();
                        if (check(0.3048f))
                            return new UnitSpeedFootPerSecond();
                        if (check(0.0254f))
                            return new UnitSpeedInchPerSecond();
                    }
                    else
                    {
                        if (check(1))
                            return new UnitFlowCubicMeterPerSecond();
                        if (check(1f / 3600f))
                            return new UnitFlowCubicMeterPerHour();
                        if (check(1f / 86400f))
                            return new UnitFlowCubicMeterPerDay();
                        if (check(1f / (86400f * 365.25f)))
                            return new UnitFlowCubicMeterPerYear();
                        if (check(1e6f / (86400f * 365.25f)))
                            return new UnitFlowMillionCubicMeterPerYear();
                        if (check(0.001f))
                            return new UnitFlowLiterPerSecond();
                        if (check((float)(231 * Math.Pow(0.0254, 3) / 60)))
                            return new UnitFlowGallonPerMinute();
                        if (check((float)(231e6 * Math.Pow(0.0254, 3) / 86400)))
                            return new UnitFlowMegagallonPerDay();
                        if (check((float)Math.Pow(12 * 0.0254, 3)))
                            return new UnitFlowCubicFootPerSecond();
                        if (check((float)(86400 * Math.Pow(12 * 0.0254, 3))))
                            return new UnitFlowDaySecondFoot();
                    }
                    break;
                case FieldDataType.Wind:
                case FieldDataType.Rainfall:
                case FieldDataType.Evaporation:
                    // Rate scales to metres per second. For example, 0.44704 returns miles per
                    // hour, and 0.001f / 3600f returns millimetres per hour.
                    if (check(1))
                        return new UnitSpeedMeterPerSecond();
                    if (check(0.3048f))
                        return new UnitSpeedFootPerSecond();
                    if (check(0.0254f))
                        return new UnitSpeedInchPerSecond();
                    if (check(1000f / 3600f))
                        return new UnitSpeedKilometerPerHour();
                    if (check(0.44704f))
                        return new UnitSpeedMilePerHour();
                    if (check(1852f / 3600f))
                        return new UnitSpeedKnot();
                    if (check(0.001f / 3600f))
                        return new UnitSpeedMillimeterPerHour();
                    if (check(1f / 86400f))
                        return new UnitSpeedMeterPerDay();
                    if (check(0.01f / 86400f))
                        return new UnitSpeedCentimeterPerDay();
                    if (check(0.001f / 86400f))
                        return new UnitSpeedMillimeterPerDay();
                    if (check(1f / (86400f * 365.25f)))
                        return new UnitSpeedMeterPerYear();
                    if (check(0.001f / (86400f * 365.25f)))
                        return new UnitSpeedMillimeterPerYear();
                    break;

                case FieldDataType.Pressure:
                    // Pressure scales to hectopascals. 1 is hectopascals and 0.01 is pascals.
                    if (check(0.01f))
                        return new UnitPressurePascal();
                    if (check(1))
                        return new UnitPressureHectoPascal();
                    if (check(1000))
                        return new UnitPressureBar();
                    if (check(1.3332239389419556))
                        return new UnitPressureMilliHg();
                    if (check(33.863887786865234))
                        return new UnitPressureInchHg();
                    if (check(2.490889072418213))
                        return new UnitPressureInchWater();
                    break;
                case FieldDataType.SedZLJ:
                    break;
            }

            return null;
        }
        /// <summary>
        /// Gets the field name from the type based on the enum
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetFileName(FieldDataType type)
        {
            // Base file names for each field type. BuildFilePath adds the extension. An unknown
            // type gives an empty name, so the file name is only the extension.
            switch (type)
            {
                case FieldDataType.Topography:
                    return "bath";
                case FieldDataType.Roughness:
                    return "drag";
                case FieldDataType.Vegetation:
                    return "tvdm";
                case FieldDataType.Groundwater:
                    return "ffriw";
                case FieldDataType.Wind:
                    return "wind";
                case FieldDataType.Pressure:
                    return "pres";
                case FieldDataType.Rainfall:
                    return "prec";
                case FieldDataType.Evaporation:
                    return "evap";
                case FieldDataType.WindShelter:
                    return "wsr2";
                case FieldDataType.AtmShading:
                    return "sron";
                case FieldDataType.Ice:
                    return "ice";
                case FieldDataType.SedZLJ:
                    return "cdz";
                default:
                    return string.Empty;
            }
        }

    }
}
