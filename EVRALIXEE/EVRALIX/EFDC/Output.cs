using EVRALIX.EFDC.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// This class reads output files generated from model simulation.
    /// </summary>
    public abstract class Output
    {
        #region Data Members

        /// <summary>
        /// The file name of the output
        /// </summary>
        protected string m_FileName = string.Empty;

        /// <summary>
        /// Output is opened
        /// </summary>
        protected bool m_IsOpened;

        /// <summary>
        /// Is the output scanned to get time values and other infomration
        /// </summary>
        protected bool m_IsScanned;

        /// <summary>
        /// File version
        /// </summary>
        protected int m_ver;

        /// <summary>
        /// Global grid I
        /// </summary>
        protected int m_IC;

        /// <summary>
        /// Global grid J
        /// </summary>
        protected int m_JC;

        /// <summary>
        /// Number of horizontal cells
        /// </summary>
        protected int m_LC;

        /// <summary>
        /// Number of maximum number of vertical layers
        /// </summary>
        protected int m_KC;

        /// <summary>
        /// Number of bed layers
        /// </summary>
        protected int m_KB;

        /// <summary>
        /// Number of dye classes
        /// </summary>
        protected int m_NDYE = 1;

        /// <summary>
        /// Is 3D cell present
        /// </summary>
        protected int m_Cell3D;

        /// <summary>
        /// IGRIDV > 0 --> variable sigma
        /// IGRIDV < 0 --> variable sigma in bed, triangular in water
        /// IGRIDV = 0 --> triangular sigma
        /// </summary>
        protected int m_IGRIDV;

        /// <summary>
        /// Is transport calculation turned on
        /// </summary>
        protected int[] m_IsTran;

        /// <summary>
        /// Size of header
        /// </summary>
        protected long m_HeaderSize;

        /// <summary>
        /// Total size of layer activity and thickness variable sigma
        /// </summary>
        protected int m_LayerSize;

        /// <summary>
        /// Total size of a cell
        /// </summary>
        protected int m_CellSize;

        /// <summary>
        /// Total size of an active cell (calculated with layer size)
        /// </summary>
        protected long[] m_CellSize83;

        /// <summary>
        /// Offset from first file position to current cell position
        /// </summary>
        protected long[] m_CellOffset;

        /// <summary>
        /// Total size of a block
        /// </summary>
        protected long m_BlockSize;

        /// <summary>
        /// Size of unique parameters per time, normally the same as block size
        /// </summary>
        protected long m_FieldSize;

        /// <summary>
        /// Time stamp offset
        /// </summary>
        protected int m_TimeOffset;

        /// <summary>
        /// Unique parameters offset, normally same as TimeOffset
        /// </summary>
        protected int m_FieldOffset;

        /// <summary>
        /// List of time values in seconds
        /// </summary>
        protected double[] m_Times;

        /// <summary>
        /// Time values are in Double
        /// </summary>
        protected bool m_TimeIsDouble;

        /// <summary>
        /// Time index of the cached buffer
        /// </summary>
        protected long m_TimeIdx = -1;

        /// <summary>
        /// Cache buffer
        /// </summary>
        protected byte[] m_Buffer;

        /// <summary>
        /// File is created by WASP model
        /// </summary>
        protected bool m_isWS;

        #endregion

        #region Properties
        /// <summary>
        /// Stream for used with the binary reader
        /// </summary>
        protected FileStream m_Stream;

        /// <summary>
        /// Binary reader
        /// </summary>
        protected BinaryReader m_Reader;

        /// <summary>
        /// The file size of output being processed
        /// </summary>
        protected long m_FileSize;

        /// <summary>
        /// The model run that this output belong to
        /// </summary>
        protected Model m_model;

        /// <summary>
        /// List of parameter output
        /// </summary>
        protected Dictionary<Parameters, OutputItem> m_items = new Dictionary<Parameters, OutputItem>();

        /// <summary>
        /// File version
        /// </summary>
        public int Version { get { return m_ver; } }

        /// <summary>
        /// Is the output file opened
        /// </summary>
        public bool IsOpened { get { return m_IsOpened; } }

        /// <summary>
        /// Is the output scanned to get unique value snapshots
        /// </summary>
        public bool IsScanned { get { return m_IsScanned; } }

        /// <summary>
        /// Number of horizontal cells
        /// </summary>
        public int LC { get { return m_LC; } }

        /// <summary>
        /// Max number of vertical layers
        /// </summary>
        public int KC { get { return m_KC; } }

        /// <summary>
        /// Get the number of bottom layers
        /// </summary>
        public int KB { get { return m_KB; } }

        /// <summary>
        /// Has salinity
        /// </summary>
        public bool HasSalinity { get { return m_IsTran[0] > 0; } }

        /// <summary>
        /// Has temperature
        /// </summary>
        public bool HasTemperature { get { return m_IsTran[1] > 0; } }

        /// <summary>
        /// Has dye
        /// </summary>
        public bool HasDye { get { return m_IsTran[2] > 0; } }

        /// <summary>
        /// Has shellfish
        /// </summary>
        public bool HasShellfish { get { return m_IsTran[3] > 0; } }

        /// <summary>
        /// Has toxicity
        /// </summary>
        public bool HasToxics { get { return m_IsTran[4] > 0; } }

        /// <summary>
        /// Has silt and clay
        /// </summary>
        public bool HasCohesive { get { return m_IsTran[5] > 0; } }

        /// <summary>
        /// Has sand
        /// </summary>
        public bool HasNoncohesive { get { return m_IsTran[6] > 0; } }

        /// <summary>
        /// Has sediment transport
        /// </summary>
        public bool HasSediment { get { return m_IsTran[5] > 0 || m_IsTran[6] > 0; } }

        /// <summary>
        /// Number of cohesive sediment classes
        /// </summary>
        protected int m_NSED;

        /// <summary>
        /// Number of cohesive sediment classes
        /// </summary>
        public int NSED
        {
            get { return m_NSED; }
            set { m_NSED = value; }
        }

        /// <summary>
        /// Number of sand classes
        /// </summary>
        protected int m_NSND;

        /// <summary>
        /// Number of sand classes
        /// </summary>
        public int NSND
        {
            get { return m_NSND; }
            set { m_NSND = value; }
        }

        /// <summary>
        /// Number of toxicity classes
        /// </summary>
        protected int m_NTOX;

        /// <summary>
        /// Number of toxicity classes
        /// </summary>
        public int NTOX
        {
            get { return m_NTOX; }
            set { m_NTOX = value; }
        }

        /// <summary>
        /// List of parameter output
        /// </summary>
        public Dictionary<Parameters, OutputItem> Items
        {
            get { return m_items; }
            set { m_items = value; }
        }

        /// <summary>
        /// List of time values in seconds
        /// </summary>
        public double[] Times
        {
            get { return m_Times; }
            set { m_Times = value; }
        }

        /// <summary>
        /// Size of sediment according to classes
        /// </summary>
        protected float[] m_SedDia;

        /// <summary>
        /// Size of sediment according to classes
        /// </summary>
        public float[] SedDia
        {
            get { return m_SedDia; }
            set { m_SedDia = value; }
        }

        /// <summary>
        /// Get number of time blocks from the output file
        /// </summary>
        public int SnapShots
        {
            get
            {
                // The snapshot count counts whole blocks only. A partly written trailing block is
                // ignored. For example, a header of 100, a file of 10100 and a block of 3000 give
                // floor(10000/3000) = 3.
                if (m_BlockSize > 0)
                {
                    return (int)Math.Floor((m_FileSize - m_HeaderSize) / (double)m_BlockSize);
                }
                return 0;
            }
        }
        #endregion

        /// <summary>
        /// Get the total number cell up to specified cell id
        /// </summary>
        /// <param name="id">Cell Id</param>
        public int TotalCells3D(long id)
        {
            int ret = 0;

            for (int i = 0; i < id; i++)
            {
                if (i < m_model.Grid.Cells.Count)
                {
                    // Each cell counts KC - KL + 1 active layers. Ids past the grid's cell count
                    // add nothing.
                    ret += m_KC - m_model.Grid.Cells[i].KL + 1;
                }
            }

            return ret;
        }
        public bool ComputedSGZ;

        /// <summary>
        /// Force the variable layer format
        /// </summary>
        public bool ForceSGZ = true;

        /// <summary>
        /// Constructor for output
        /// </summary>
        /// <param name="model">Reference to the model</param>
        /// <param name="fileName">The output file name</param>
        public Output(Model model, string fileName = "")
        {
            m_model = model;

            m_IsOpened = false;
            m_IsScanned = false;
            m_IC = 0;
            m_JC = 0;
            m_LC = 0;

            m_FileSize = 0;
            m_HeaderSize = 0;
            m_CellSize = 0;
            m_BlockSize = 0;
            m_TimeOffset = 0;
            m_FieldOffset = 0;

            m_IsTran = new int[7];
            m_NSED = 0;
            m_NSND = 0;
            m_KB = 0;
            m_KC = 0;
            m_NTOX = 0;

            m_FileName = fileName;
            m_CellOffset = new long[m_model.Grid.LC];
        }

        /// <summary>
        /// Last error message
        /// </summary>
        public string ErrorMessage = "";

        /// <summary>
        /// Open EFDC binary file
        /// </summary>
        /// <param name="isScan">Scan request flag</param>
        public virtual void Open(bool isScan = false)
        {
            Open(m_FileName, isScan);
        }

        /// <summary>
        /// Open EFDC binary file
        /// </summary>
        /// <param name="fileName">The output file name</param>
        /// <param name="isScan">Scan request flag</param>
        public virtual void Open(string fileName, bool isScan = false)
        {
            try
            {
                if (!File.Exists(fileName))
                {
                    return;
                }

                m_FileName = fileName;
                FileInfo info = new FileInfo(m_FileName);
                m_FileSize = info.Length;
                if (m_FileSize > 0)
                {
                    // ReadWrite sharing lets the file be read while another process is still
                    // writing it.
                    m_Stream = new FileStream(m_FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    m_Reader = new BinaryReader(m_Stream);
                    m_Stream.Position = 0;
                    // The version is the first int32 of the file.
                    m_ver = m_Reader.ReadInt32();
                    m_CellOffset = new long[m_model.Grid.LC];
                    m_IsOpened = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Close file stream
        /// </summary>
        public virtual void Close()
        {
            if (m_IsOpened)
            {
                m_IsOpened = false;
                m_Reader.Close();
                m_Stream.Close();
            }
        }

        /// <summary>
        /// Add parameters to output
        /// </summary>
        /// <param name="id">Parameter id to be read</param>
        /// <param name="clsCnt">Number of classes</param>
        /// <param name="lyrCnt">Number of layers</param>
        /// <param name="compCnt">Number of components</param>
        /// <param name="index">Index for storage key</param>
        /// <param name="type">Data type</param>
        /// <param name="size">Size of the parameter</param>
        /// <param name="offset">Parameter offset</param>
        public int AddParam(Parameters id, int clsCnt, int lyrCnt, int compCnt, int index, Type type, int size, int offset)
        {
            // The byte length is the element count times the size of the marshalled type. The
            // return value is the offset of the next parameter.
            int len = size * Marshal.SizeOf(type);
            OutputItem item = new OutputItem();
            item.SetSize(this, offset, len, type, index, compCnt, clsCnt, lyrCnt);
            // A repeated id keeps the first item, but the id is still added to the active list
            // again.
            if (!m_items.ContainsKey(id))
            {
                m_items.Add(id, item);
            }
            m_model.ActiveParameters.Add(id);

            return offset + len;
        }

        /// <summary>
        /// Is the output in the variable layer (SGZ) format
        /// </summary>
        /// <param name="forceFormat">Also accept older versions of the format</param>
        public bool IsSGZ(bool forceFormat = false)
        {
            if (m_model.Grid.IGRIDV > 0)
            {
                // Version 8300 and later is always SGZ for variable sigma. Version 7300 and later
                // qualifies only when forceFormat is set and the project is newer than V20170117.
                if (m_ver >= 8300 || (m_ver >= 7300 && m_model.ProjVersion > Versions.V20170117 & forceFormat))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Read all times in snapshots
        /// </summary>
        public virtual double[] ReadTimes(bool forced = false, IODiagnostic diag = null)
        {
            if (m_Times == null | forced)
            {
                double[] wsTimes = null;
                if (!m_isWS)
                {
                    wsTimes = m_model.Results.GetTimes(m_model.Results.OutputWS, forced, diag);
                }

                if (m_TimeIsDouble)
                {
                    ReadTimeDouble(diag, wsTimes);
                }
                else
                {
                    ReadTimeSingle(diag, wsTimes);
                }
            }

            if (m_Times != null)
            {
                int size = m_Times.Length;
                if (size > 0)
                {
                    // A leading zero time is replaced with the model's begin time, so the first
                    // snapshot maps onto the simulation start.
                    if (m_Times[0] == 0)
                    {
                        m_Times[0] = m_model.Timing.TBEGIN;
                    }
                }

                int failInx = -1;
                // The first decreasing pair ends the usable series. The array is truncated to
                // failInx entries, which drops both members of that pair. For example, the times
                // 0, 10, 20, 15 are cut to 0, 10.
                for (int i = 0; i < size - 1; i++)
                {
                    if (m_Times[i] > m_Times[i + 1])
                    {
                        failInx = i;
                        if(diag == null)
                        {
                            break;
                        }
                        diag.Text = "The time array is not ordered correctly.";
                        break;
                    }
                }

                if (failInx != -1)
                {
                    size = failInx;
                    ArrayResize.Resize1D(ref m_Times, size);
                }

                // The linkage window spans the first and last retained times. If truncation leaves
                // size 0, this condition still sees length 0 and skips it.
                if (m_Times.Length > 0)
                {
                    m_model.Linkage.LinkFirst = m_Times[0];
                    m_model.Linkage.LinkLast = m_Times[size - 1];
                }
            }

            return m_Times;
        }

        /// <summary>
        /// If read sucessfully from WASP WS file, then populate the remaining time
        /// </summary>
        public virtual void GetTimesMatch(double[] wsTimes)
        {
            for (int i = 0; i < SnapShots; i++)
            {
                m_Times[i] = wsTimes[i];
            }
        }

        /// <summary>
        /// Read timestamps in Double
        /// </summary>
        protected double[] ReadTimeDouble(IODiagnostic diag = null, double[] wsTimes = null)
        {
            bool isopen = m_IsOpened;
            try
            {
                if (!isopen)
                {
                    Open();
                }

                int SS = SnapShots;
                m_Times = new double[SS];

                if (diag != null)
                {
                    diag.Text = Resources.ReadingOutputTimestamps_;
                    diag.Reset(SS);
                    diag.isWriteLog = false;
                }

                long offset = m_HeaderSize + m_TimeOffset;

                // The last snapshot time is read first. If it matches the final time of the WS
                // output within tolerance, those times are reused and the per-block scan is
                // skipped. With SS = 0 the index is -1 and the shared catch returns the empty
                // array.
                m_Stream.Position = offset + (SS - 1) * m_BlockSize;

                // is output time scale aligned with WS output?
                m_Times[SS - 1] = m_Reader.ReadDouble();
                if (wsTimes != null && Utilities.IsClose(m_Times[SS - 1], wsTimes[wsTimes.Length - 1]))
                {
                    GetTimesMatch(wsTimes);
                }
                else
                {
                    Utilities.isEscape = false;
                    // Each snapshot stores its time at the same offset within its block. For
                    // example, header 1000, time offset 8 and block 4096 put snapshot 3's time at
                    // 1000 + 8 + 3*4096 = 13296.
                    for (int i = 0; i < SS; i++)
                    {
                        if (Utilities.AskToESC(Resources.ReadingOutput_) || Utilities.isEscape)
                        {
                            break;
                        }
                        m_Stream.Position = offset + i * m_BlockSize;
                        m_Times[i] = m_Reader.ReadDouble();
                        if (SS > 1000 && i % 1000 == 0)
                        {
                            Console.WriteLine(string.Format(Resources.ReadingTimesSnapshot, i / (float)SS * 100));
                        }
                    }
                }
                if (diag != null)
                {
                    diag.isWriteLog = true;
                    diag.Text = Resources.Done_;
                    diag.Done();
                }
                if (!isopen)
                {
                    Close();
                }
                return m_Times;
            }
            catch
            {
                if (!isopen)
                {
                    Close();
                }
                return m_Times;
            }
        }

        /// <summary>
        /// Read timestamps in Single (float)
        /// </summary>
        protected double[] ReadTimeSingle(IODiagnostic diag = null, double[] wsTimes = null)
        {
            bool isopen = m_IsOpened;
            try
            {
                if (!isopen)
                {
                    Open();
                }

                int SS = SnapShots;
                m_Times = new double[SS];

                if (diag != null)
                {
                    diag.Text = Resources.ReadingOutputTimestamps;
                    diag.Reset(SS);
                }

                long offset = m_HeaderSize + m_TimeOffset;

                m_Stream.Position = offset + (SS - 1) * m_BlockSize;

                // is output time scale aligned with WS output?
                m_Times[SS - 1] = m_Reader.ReadSingle();
                if (wsTimes != null && Utilities.IsClose(m_Times[SS - 1], wsTimes[wsTimes.Length - 1]))
                {
                    // Here the WS array itself replaces m_Times, so both outputs then share one
                    // array instance.
                    m_Times = wsTimes;
                }
                else
                {
                    for (int i = 0; i < SS; i++)
                    {
                        if (Utilities.AskToESC(Resources.ReadingOutput_) || Utilities.isEscape)
                        {
                            break;
                        }
                        m_Stream.Position = offset + i * m_BlockSize;
                        m_Times[i] = m_Reader.ReadSingle();
                        if (SS > 1000 && i % 1000 == 0)
                        {
                            Console.WriteLine(string.Format(Resources.ReadingTimesSnapshot, i / (float)SS * 100));
                        }
                    }
                }

                if (diag != null)
                {
                    diag.isWriteLog = true;
                    diag.Text = Resources.Done_;
                    diag.Done();
                }
                if (!isopen)
                {
                    Close();
                }
                return m_Times;
            }
            catch
            {
                if (!isopen)
                {
                    Close();
                }
                return m_Times;
            }
        }

        /// <summary>
        /// Read time block
        /// </summary>
        /// <param name="timeIdx">Time index</param>
        protected void ReadBuffer(int timeIdx)
        {
            // Only one time block is cached. A different timeIdx rereads the whole field from the
            // file.
            if (m_Buffer == null || m_TimeIdx != timeIdx)
            {
                m_TimeIdx = timeIdx;
                bool isopen = m_IsOpened;
                if (!isopen)
                {
                    Open();
                }
                // The read starts at the field section of the block and reads m_FieldSize bytes,
                // not the full block.
                long offset = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
                m_Stream.Position = offset;
                m_Buffer = m_Reader.ReadBytes((int)m_FieldSize);
                if (!isopen)
                {
                    Close();
                }
            }
        }

        #region Read

        /// <summary>
        /// Read time series output of all cells from parameter Id
        /// </summary>
        /// <param name="parId">Parameter Id</param>
        /// <param name="timeIdxBegin">Start time index</param>
        /// <param name="timeIdxEndxBeg">End time index</param>
        /// <param name="cellIdx">List of cell IDs</param>
        public virtual float[][][] GetTimeSeriesValues(Parameters parId, int timeIdxBegin, ref int timeIdxEndxBeg, int[] cellIdx)
        {
            return null;
        }

        /// <summary>
        /// Read a parameter in std.out format, e.g WQCTL.OUT
        /// </summary>
        /// <param name="parId">Parameter id</param>
        /// <param name="timeIdx">Time index</param>
        /// <param name="clsIdx">Class index</param>
        public float[][][] ReadClass(Parameters parId, int timeIdx, int clsIdx)
        {
            if (!m_items.ContainsKey(parId))
            {
                return null;
            }

            OutputItem item = m_items[parId];
            int size;
            int itemLayers = item.Layers;
            int itemClasses = item.Classes;
            // This method does not open the file itself. The stream must already be open.
            long position = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;

            // An out-of-range clsIdx reads every class. A valid clsIdx reads only its slice, which
            // is item.Size / item.Classes bytes at offset clsIdx * slice.
            if (clsIdx < 0 || clsIdx >= item.Classes)
            {
                size = item.Size;
                position += item.Offset;
            }
            else
            {
                itemClasses = 1;
                size = item.Size / item.Classes;
                position += item.Offset + (clsIdx * size);
            }

            m_Stream.Position = position;

            byte[] buffer = m_Reader.ReadBytes(size);
            int cnt = m_model.Grid.LC;
            float[][][] values = new float[itemClasses][][];
            int x = 0;
            for (int j = 0; j < itemClasses; j++)
            {
                values[j] = new float[cnt][];
                for (int i = 0; i < cnt; i++)
                {
                    values[j][i] = new float[itemLayers];
                    // Full-depth items store only the active layers KL-1..KC-1 of each cell. The
                    // inactive lower layers stay 0 in the result, and the buffer cursor x advances
                    // only over the stored layers.
                    int k = itemLayers == KC ? m_model.Grid.Cells[i].KL - 1 : 0;
                    for (int z = k; z < itemLayers; z++)
                    {
                        values[j][i][z] = BitConverter.ToSingle(buffer, x);
                        x += 4;
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Read a parameter in field format, e.g WQ3D.OUT
        /// </summary>
        /// <param name="parId">Parameter id</param>
        /// <param name="timeIdx">Time index</param>
        /// <param name="clsIdx">Class index</param>
        public float[][] ReadField(Parameters parId, int timeIdx, int clsIdx)
        {
            if (!m_items.ContainsKey(parId))
            {
                return null;
            }

            OutputItem item = m_items[parId];
            int size;
            int itemLayers = item.Layers;
            int cnt = m_model.Grid.LC;
            float[][] values = new float[cnt][];
            long position = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
            if (clsIdx >= 0 && clsIdx < item.Classes)
            {
                size = item.Size / item.Classes;
                position += item.Offset + (clsIdx * size);

                m_Stream.Position = position;

                byte[] buffer = m_Reader.ReadBytes(size);
                int x = 0;
                for (int i = 0; i < cnt; i++)
                {
                    values[i] = new float[itemLayers];
                    int k = itemLayers == KC ? m_model.Grid.Cells[i].KL - 1 : 0;
                    for (int z = k; z < itemLayers; z++)
                    {
                        values[i][z] = BitConverter.ToSingle(buffer, x);
                        x += 4;
                    }
                }
            }
            else
            {
                for (int i = 0; i < cnt; i++)
                {
                    values[i] = new float[itemLayers];
                    Array.Clear(values[i], 0, itemLayers);
                }
                int itemClasses = item.Classes;
                size = item.Size;
                position += item.Offset;

                m_Stream.Position = position;

                byte[] buffer = m_Reader.ReadBytes(size);
                int x = 0;
                for (int j = 0; j < itemClasses; j++)
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        int k = itemLayers == KC ? m_model.Grid.Cells[i].KL - 1 : 0;
                        for (int z = k; z < itemLayers; z++)
                        {
                            float val = BitConverter.ToSingle(buffer, x);
                            // clsIdx -4 keeps the minimum across classes and -3 keeps the maximum.
                            // The first class (j == 0) seeds the value so that the zero
                            // initialisation does not win. Any other negative or out-of-range
                            // index sums the classes.
                            if (clsIdx == -4)
                            {
                                if (j == 0 || values[i][z] > val)
                                {
                                    values[i][z] = val;
                                }
                            }
                            else if (clsIdx == -3)
                            {
                                if (j == 0 || values[i][z] < val)
                                {
                                    values[i][z] = val;
                                }
                            }
                            else
                            {
                                values[i][z] += val;
                            }
                            x += 4;
                        }
                    }
                }
                // clsIdx -1 turns the class sum into a mean. For example, three classes of 2, 4
                // and 6 give 12 / 3 = 4.
                if (clsIdx == -1)
                {
                    for (int i = 0; i < cnt; i++)
                    {
                        int k = itemLayers == KC ? m_model.Grid.Cells[i].KL - 1 : 0;
                        for (int z = k; z < itemLayers; z++)
                        {
                            values[i][z] /= itemClasses;
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Read a parameter in std.out format for specific classes, e.g WQCTL.OUT
        /// </summary>
        /// <param name="parId">Parameter id</param>
        /// <param name="timeIdx">Time index</param>
        /// <param name="clsIdx">Class index</param>
        public float[][][] Read084(Parameters parId, int timeIdx, int clsIdx = -1)
        {
            if (!m_items.ContainsKey(parId))
            {
                return null;
            }

            OutputItem item = m_items[parId];
            int size;
            int itemLayers = item.Layers;
            int itemClasses = item.Classes;
            long position = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;

            if (clsIdx >= 0 && clsIdx < item.Classes) // specific classes
            {
                itemClasses = 1; // class only
                size = item.Size / item.Classes;
                position += item.Offset + (clsIdx * size);
            }
            else // all class values
            {
                size = item.Size;
                position += item.Offset;
            }

            bool isopen = m_IsOpened;
            if (!isopen)
            {
                Open();
            }

            m_Stream.Position = position;
            byte[] buffer = m_Reader.ReadBytes(size);
            if (!isopen)
            {
                Close();
            }

            int cnt = m_model.Grid.LC;
            float[][][] values = new float[itemClasses][][];
            int x = 0;
            for (int j = 0; j < itemClasses; j++)
            {
                values[j] = new float[cnt][];
                for (int i = 0; i < cnt; i++)
                {
                    values[j][i] = new float[itemLayers];
                    int k = itemLayers == KC ? m_model.Grid.Cells[i].KL - 1 : 0;
                    for (int z = k; z < itemLayers; z++)
                    {
                        values[j][i][z] = BitConverter.ToSingle(buffer, x);
                        x += 4;
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Read aggregate value for time series
        /// </summary>
        /// <param name="parId">Parameter Id</param>
        /// <param name="timeStart">Start time index</param>
        /// <param name="timeEnd">End time index</param>
        /// <param name="timeOpt">Type of aggregation over time</param>
        /// <param name="clsIdx">Class index</param>
        /// <param name="lyrOpt">Type of aggregation over depth</param>
        /// <param name="depth">Cell depths</param>
        /// <param name="bottom">Cell bottom depths</param>
        /// <param name="level">User specified level</param>
        public float[] ReadTimeAggregate(Parameters parId, int timeStart, int timeEnd,
            TimeAggregationOption timeOpt, int clsIdx, int lyrOpt, float[] depth, float[] bottom, object level)
        {
            // clsIdx must be non-negative here because only values[0] is aggregated. The time
            // range is inclusive of timeEnd.
            if (timeStart < 0 || timeEnd >= SnapShots || clsIdx < 0)
            {
                return null;
            }

            TimeAggregation tAggr = new TimeAggregation(timeOpt, m_LC);

            int count = 0;
            // loop through the range of time index that user requested
            for (int t = timeStart; t <= timeEnd; t++)
            {
                float[][][] values = Read084(parId, t, clsIdx);
                float[] result = VerticalAggregation.AggregationWC(m_model, lyrOpt, values[0],  depth, bottom, level);
                tAggr.Aggregate(Times[t], result);
                count++;
            }

            return tAggr.Results;
        }

        /// <summary>
        /// Return data from the reader
        /// </summary>
        /// <param name="position">File position</param>
        /// <param name="k0">Starting layer</param>
        /// <param name="kc">Ending layer</param>
        /// <param name="clsCnt">Number of classes</param>
        /// <param name="cellIdx">Cell index</param>
        /// <param name="buffer">Data to be read from</param>
        /// <param name="bufIdx">Starting index</param>
        /// <param name="read">Reading operation</param>
        /// <param name="result">Output values</param>
        public long GetData(long position, int k0, int kc, int clsCnt, int cellIdx, byte[] buffer, ref int bufIdx, ref float[][][] result, bool read = false, bool lyrMajor = false)
        {
            // kc is exclusive, so k0..kc-1 are filled. The return value advances the position by
            // clsCnt * (kc - k0) floats, whether or not values were read.
            int lyrSize = kc - k0;
            int size = clsCnt * lyrSize;

            if(buffer == null)
            {
                return position;
            }

            if(buffer.Length == 0)
            {
                return position;
            }

            if (read)
            {
                if(result == null)
                {
                    // The result is sized to kc layers so that the index i + k0 fits. Cell index
                    // cellIdx must be below m_LC.
                    ArrayResize.Resize3D(ref result, clsCnt, m_LC, kc);
                }

                if (lyrMajor)
                {
                    for (int c = 0; c < clsCnt; c++)
                    {
                        for (int i = 0; i < lyrSize; i++)
                        {
                            result[c][cellIdx][i + k0] = BitConverter.ToSingle(buffer, bufIdx);
                            bufIdx += 4;
                        }
                    }
                }
                else
                {
                    for(int i = 0; i < lyrSize; i ++)
                    {
                        for(int c = 0; c < clsCnt; c ++)
                        {
                            result[c][cellIdx][i + k0] = BitConverter.ToSingle(buffer, bufIdx);
                            bufIdx += 4;
                        }
                    }
                }
            }
            else
            {
                bufIdx += size * 4;
            }
            
            return position + size * 4;
        }

        /// <summary>
        /// Read data from reader
        /// </summary>
        /// <param name="position">File position</param>
        /// <param name="k0">Starting layer</param>
        /// <param name="kc">Ending layer</param>
        /// <param name="clsCnt">Number of classes</param>
        /// <param name="cellIdx">Cell index</param>
        /// <param name="result">Output values</param>
        /// <param name="read">Reading operation</param>
        public void GetCellData(long position, ref FileStream st, ref BinaryReader rd, int k0, int kc, int clsCnt, int[] cellIdx, ref float[][][] result, bool read = false, bool lyrMajor = false)
        {
            int lyrSize = kc - k0;
            int size = clsCnt * lyrSize;
            int x = 0;
            if (read)
            {
                if (result == null)
                {
                    ArrayResize.Resize3D(ref result, clsCnt, cellIdx.Length, kc);
                }

                if (lyrMajor)
                {
                    for (int c = 0; c < clsCnt; c++)
                    {
                        for (int u = 0; u < cellIdx.Length; u++)
                        {
                            // Layer-major records are located by cellIdx * lyrSize. This assumes
                            // every cell holds the same number of layers.
                            st.Position = position + ((long)c * m_model.Grid.LC * lyrSize * 4) + (cellIdx[u] * lyrSize * 4);
                            byte[] buffer = rd.ReadBytes(lyrSize * 4);
                            x = 0;
                            for (int i = 0; i < lyrSize; i++)
                            {
                                result[c][u][i + k0] = BitConverter.ToSingle(buffer, x);
                                x += 4;
                            }
                        }
                    }

                    return;
                }

                for (int u = 0; u < cellIdx.Length; u++)
                {
                    st.Position = position + (cellIdx[u] * size * 4);
                    byte[] buffer = rd.ReadBytes(size * 4);
                    x = 0;
                    for (int i = 0; i < lyrSize; i++)
                    {
                        for (int c = 0; c < clsCnt; c++)
                        {
                            result[c][u][i + k0] = BitConverter.ToSingle(buffer, x);
                            x += 4;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read data from reader
        /// </summary>
        /// <param name="position">File position</param>
        /// <param name="k0">Starting layer</param>
        /// <param name="kc">Ending layer</param>
        /// <param name="clsCnt">Number of classes</param>
        /// <param name="cellIdx">Cell index</param>
        /// <param name="result">Output values</param>
        /// <param name="read">Reading operation</param>
        public void GetCellData_083(ref long position, ref FileStream st, ref BinaryReader rd, int k0, int kc, int clsCnt, int cellCnt, int cellIdx, ref float[][][] result, bool read = false, bool lyrMajor = false)
        {
            int lyrSize = kc - k0;
            int size = clsCnt * lyrSize;
            int x = 0;
            if (read)
            {
                if (position > 0 || position < m_FileSize)
                {
                    if (result == null)
                    {
                        ArrayResize.Resize3D(ref result, clsCnt, cellCnt, kc);
                    }

                    st.Position = position;
                    byte[] buffer = rd.ReadBytes(size * 4);
                    if(buffer == null || buffer.Length < 1)
                    {
                        return;
                    }

                    if (lyrMajor)
                    {
                        for (int c = 0; c < clsCnt; c++)
                        {
                            for (int i = 0; i < lyrSize; i++)
                            {
                                result[c][cellIdx][i + k0] = BitConverter.ToSingle(buffer, x);
                                x += 4;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < lyrSize; i++)
                        {
                            for (int c = 0; c < clsCnt; c++)
                            {
                                result[c][cellIdx][i + k0] = BitConverter.ToSingle(buffer, x);
                                x += 4;
                            }
                        }
                    }
                }
            }

            // The position advances only for SGZ files, so callers in other layouts keep their own
            // position.
            if (IsSGZ())
            {
                position += size * 4;
            }
        }

        /// <summary>
        /// Read water column data of all cells
        /// </summary>
        /// <param name="parId">Parameter Id</param>
        /// <param name="timeIdx">Time index</param>
        /// <param name="lyrMajor">Layer format</param>
        public float[][][] ReadDataWC_084(Parameters parId, int timeIdx, bool lyrMajor = true)
        {
            if (!m_items.ContainsKey(parId))
            {
                return null;
            }

            OutputItem item = m_items[parId];
            int cnt = m_model.Grid.LC;
            int layerCnt = item.Layers;
            int classCount = item.Classes;
            if (classCount < 1)
            {
                return null;
            }

            int readByteLen = 0;
            int sz = 0;

            // The byte count depends on storage. Full-depth items in a file with 3D cells are
            // packed to m_Cell3D values per class, layered items are LC*layers, and single-layer
            // items are LC.
            if (layerCnt == m_KC && m_Cell3D > 0)
            {
                sz = m_Cell3D * classCount;
            }
            else if (layerCnt > 1)
            {
                sz = cnt * layerCnt * classCount;
            }
            else
            {
                sz = cnt * classCount;
            }

            bool isopen = IsOpened;
            if (!isopen)
            {
                Open();
            }
            long position = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
            m_Stream.Position = position + item.Offset;
            byte[] buffer = m_Reader.ReadBytes(sz * 4);
            if (!isopen)
            {
                Close();
            }

            if (buffer.Length == 0)
            {
                return null;
            }

            float[][][] ret = null;
            ArrayResize.Resize3D(ref ret, classCount, cnt, layerCnt);
            // Bed_Top is stored as 32-bit integers and converted to float. Every other parameter
            // is read as single precision.
            bool isIntType = parId == Parameters.Bed_Top;
            if (lyrMajor)
            {
                readByteLen = 0;
                for (int c = 0; c < classCount; c++)
                {
                    for (int u = 0; u < cnt; u++)
                    {
                        int k = layerCnt == m_KC ? m_model.Grid.Cells[u].KL - 1 : 0;
                        for (int i = k; i < layerCnt; i++)
                        {
                            // In layer-major layout each class block lists every cell and its
                            // active layers in turn. The cursor must advance exactly as the sz
                            // calculation above assumed, or later values shift.
                            ret[c][u][i] = isIntType ? BitConverter.ToInt32(buffer, readByteLen) : BitConverter.ToSingle(buffer, readByteLen);
                            readByteLen += 4;
                        }
                    }
                }
            }
            else
            {
                for (int u = 0; u < cnt; u++)
                {
                    int k = layerCnt == m_KC ? m_model.Grid.Cells[u].KL - 1 : 0;
                    for (int i = k; i < layerCnt; i++)
                    {
                        // In cell-major layout the class values of one layer are interleaved, so
                        // the class loop is innermost.
                        for (int c = 0; c < classCount; c++)
                        {
                            ret[c][u][i] = isIntType ? BitConverter.ToInt32(buffer, readByteLen) : BitConverter.ToSingle(buffer, readByteLen);
                            readByteLen += 4;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Read data within the cell index
        /// </summary>
        /// <param name="parId">Parameter Id</param>
        /// <param name="timeIdx">Time index</param>
        /// <param name="cellIdx">Cell index</param>
        /// <param name="lyrMajor">Lyer format</param>
        public float[][][] ReadCell_084(Parameters parId, int timeIdx, int[] cellIdx, bool lyrMajor = true)
        {
            if (!m_items.ContainsKey(parId))
            {
                return null;
            }

            OutputItem item = m_items[parId];
            int cnt = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            int layerCnt = item.Layers;
            int classCount = item.Classes;
            if (classCount < 1)
            {
                return null;
            }

            int sk;
            int lyrCount = 0;
            int readByteLen = 0;

            // open file
            bool isopen = IsOpened;
            if (!isopen)
            {
                Open();
            }
            long position = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset + item.Offset;
            long initialPos = position;

            float[][][] values = null;
            ArrayResize.Resize3D(ref values, classCount, cnt, layerCnt);
            bool isIntType = parId == Parameters.Bed_Top;
            // Packed (SGZ) addressing is used only for full-depth items of a variable-sigma file
            // after ComputedSGZ is set. Items with fewer layers stay in the fixed-size layout.
            bool forceSGZ = ComputedSGZ && IsSGZ() && layerCnt == m_KC;
            Cell c = null;
            if (lyrMajor)
            {
                for (int cls = 0; cls < classCount; cls++)
                {
                    if (Utilities.AskToESC(Resources.ReadingOutput_) || Utilities.isEscape)
                    {
                        break;
                    }
                    // Each class block holds every cell. When SGZ packing applies and m_Cell3D is
                    // known, the block is m_Cell3D floats long; otherwise it is LC * layerCnt
                    // floats. For example, LC = 100 and layerCnt = 5 put class 2 at initialPos +
                    // 100*5*2*4 = initialPos + 4000 bytes.
                    position = initialPos + (forceSGZ && m_Cell3D != 0 ? m_Cell3D : m_model.Grid.LC * layerCnt) * cls * 4;

                    for (int u = 0; u < cnt; u++)
                    {
                        int cellId = cellIdx == null ? u : cellIdx[u];
                        c = null;
                        if (cellId >= 0)
                        {
                            c = m_model.Grid.Cells[cellId];
                        }
                        if (c != null)
                        {
                            sk = forceSGZ ? c.KL - 1 : 0;
                            // This guards against KL greater than the layer count, such as a
                            // 1-layer item on a cell with KL > 1. In that case the whole item is
                            // read from layer 0.
                            sk = sk >= layerCnt ? 0 : sk;
                            lyrCount = layerCnt - sk;
                            // In non-SGZ mode every cell occupies the same number of layers, so
                            // the offset is cellId * layerCnt * 4 (sk is 0 and lyrCount equals
                            // layerCnt). In SGZ mode the offset comes from the packed per-cell
                            // table instead.
                            m_Stream.Position = position + (forceSGZ ? GetCellPositionSGZ(cellId) : cellId * lyrCount * 4);
                            byte[] buffer = m_Reader.ReadBytes(lyrCount * 4);
                            if (buffer.Length == 0)
                            {
                                if (!isopen)
                                {
                                    Close();
                                }
                                return null;
                            }
                            readByteLen = 0;
                            for (int i = 0; i < lyrCount; i++)
                            {
                                values[cls][u][i + sk] = isIntType ? BitConverter.ToInt32(buffer, readByteLen) : BitConverter.ToSingle(buffer, readByteLen);
                                readByteLen += 4;
                            }
                        }
                    }
                }
            }
            else
            {
                for (int u = 0; u < cnt; u++)
                {
                    if (Utilities.AskToESC(Resources.ReadingOutput_) || Utilities.isEscape)
                    {
                        break;
                    }
                    int cellId = cellIdx == null ? u : cellIdx[u];
                    c = null;
                    if (cellId >= 0)
                    {
                        c = m_model.Grid.Cells[cellId];
                    }
                    if (c != null)
                    {
                        sk = forceSGZ ? c.KL - 1 : 0;
                        sk = sk >= layerCnt ? 0 : sk;
                        lyrCount = layerCnt - sk;
                        // In cell-major layout all classes of one cell are stored together, so the
                        // per-cell offset is scaled by classCount. For example, cellId = 3,
                        // lyrCount = 5 and 2 classes give 3*5*4*2 = 120 bytes.
                        position = initialPos + (forceSGZ ? GetCellPositionSGZ(cellId) * classCount : cellId * lyrCount * 4 * classCount);

                        m_Stream.Position = position;
                        byte[] buffer = m_Reader.ReadBytes(lyrCount * classCount * 4);
                        if (buffer.Length == 0)
                        {
                            if (!isopen)
                            {
                                Close();
                            }
                            return null;
                        }

                        readByteLen = 0;
                        for (int i = 0; i < lyrCount; i++)
                        {
                            for (int c2 = 0; c2 < classCount; c2++)
                            {
                                values[c2][u][i + sk] = isIntType ? BitConverter.ToInt32(buffer, readByteLen) : BitConverter.ToSingle(buffer, readByteLen);
                                readByteLen += 4;
                            }
                        }
                    }
                }
            }

            // close file
            if (!isopen)
            {
                Close();
            }
            return values;
        }

        /// <summary>
        /// Get cell offset of active cells in SGZ mode
        /// </summary>
        /// <param name="cellIdx">Cell index</param>
        public virtual long GetCellPositionSGZ(int cellIdx)
        {
            // A cached zero is treated as "not computed yet". Cell 0 has a true offset of 0, so it
            // is recomputed on every call. The result is still correct because the loop exits
            // immediately.
            long sz = m_CellOffset[cellIdx];
            if (sz == 0)
            {
                // non zero index cells
                for (int i = 0; i < m_LC; i++)
                {
                    if (i == cellIdx)
                    {
                        break;
                    }
                    int sk = m_model.Grid.Cells[i].KL - 1;
                    // A KL beyond the layer count is treated as a full column, so the offset never
                    // shrinks below zero layers for that cell.
                    sk = sk >= m_KC ? 0 : sk;
                    sz += m_KC - sk;
                }
                sz *= 4;
                m_CellOffset[cellIdx] = sz;
            }

            return sz;
        }

        /// <summary>
        /// Read time series output of a cell from parameter Id
        /// </summary>
        /// <param name="parId">Parameter Id</param>
        /// <param name="cellIdx">Cell Id</param>
        /// <param name="startTime">Start time index</param>
        /// <param name="endTime">End time index</param>
        /// <param name="readCount">Successful read counts</param>
        /// <param name="clsIdx">Read a single class output</param>
        public virtual float[][][][] ReadTimeSeriesValues(Parameters parId, int cellIdx, int startTime, int endTime, out int readCount, int clsIdx = -1)
        {
            readCount = 0;
            int t = 0;
            if (!m_items.ContainsKey(parId))
            {
                return null;
            }

            OutputItem item = m_items[parId];
            // cellIdx is accepted only in the range 1..m_LC. Cell 0 returns null.
            if (item != null && item.Active && cellIdx > 0 && cellIdx <= m_LC)
            {
                int layerCount = item.Layers;
                // clsIdx is 1-based here, unlike ReadField and Read084. A value of 0 or below
                // reads all classes.
                int classCount = clsIdx > 0 && clsIdx <= item.Classes ? 1 : item.Classes;
                if (item.Classes < 1)
                {
                    return null;
                }

                long position;
                // endTime is exclusive, so endTime - startTime records are allocated.
                int recordCnt = endTime - startTime;
                float[][][][] result = null;
                ArrayResize.Resize4D(ref result, recordCnt, classCount, 1, layerCount);

                int readByteLen = 0;
                int time;
                byte[] buffer = new byte[layerCount * 4];

                bool isopen = m_IsOpened;
                if (!isopen)
                {
                    Open();
                }
                Utilities.isEscape = false;
                // loop snapshots
                for (t = 0; t < recordCnt; t++)
                {
                    if (Utilities.AskToESC(Resources.ReadingOutput_) || Utilities.isEscape)
                    {
                        // On cancel, the result keeps only records up to t-1, so the record at t-1
                        // is dropped even if it was read. The final resize trims the result to
                        // this count.
                        recordCnt = Math.Max(t - 1, 0);
                        break;
                    }
                    time = t + startTime;
                    position = m_HeaderSize + time * m_BlockSize + m_FieldOffset + (cellIdx * m_CellSize);

                    if (clsIdx > 0 && clsIdx <= item.Classes)
                    {
                        int id = clsIdx - 1;
                        // ClassOffset takes a 1-based class number, hence the + 1 on the
                        // zero-based id.
                        m_Stream.Position = position + item.ClassOffset(id + 1);
                        buffer = m_Reader.ReadBytes(layerCount * 4);
                        readByteLen = 0;

                        for (int lay = 0; lay < layerCount; lay++)
                        {
                            result[t][0][0][lay] = BitConverter.ToSingle(buffer, readByteLen);
                            readByteLen += 4;
                        }
                    }
                    else if (position < m_FileSize)
                    {
                        // loop through class counts
                        for (int cls = 0; cls < classCount; cls++)
                        {
                            m_Stream.Position = position + item.ClassOffset(cls + 1);
                            readByteLen = 0;
                            buffer = m_Reader.ReadBytes(layerCount * 4);
                            // loop throguh layers
                            for (int lay = 0; lay < layerCount; lay++)
                            {
                                result[t][cls][0][lay] = BitConverter.ToSingle(buffer, readByteLen);
                                readByteLen += 4;
                            }
                        }
                    }
                    readCount++;
                }
                if (!isopen)
                {
                    Close();
                }
                ArrayResize.Resize4D(ref result, recordCnt, classCount, 1, layerCount);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Read values of a cell from parameter Id
        /// </summary>
        /// <param name="parId">Parameter Id</param>
        /// <param name="cellIdx">Cell Id</param>
        /// <param name="timeIdx">Time index</param>
        /// <param name="clsIdx">Read a single class output</param>
        public virtual float[][] ReadCellValues(Parameters parId, int cellIdx, int timeIdx, int clsIdx = -1)
        {
            int SS = SnapShots;
            if (!m_items.ContainsKey(parId))
            {
                return null;
            }

            OutputItem item = m_items[parId];
            if (item != null && item.Active && timeIdx >= 0 && timeIdx < SS)
            {
                int layerCount = item.Layers;
                int classCount = clsIdx > 0 && clsIdx <= item.Classes ? 1 : item.Classes;

                long position;
                float[][] result = null;
                ArrayResize.Resize2D(ref result, classCount, layerCount);

                bool isopen = m_IsOpened;
                if (!isopen)
                {
                    Open();
                }
                // Unlike ReadTimeSeriesValues, cellIdx is not range-checked here.
                position = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset + (cellIdx * m_CellSize);

                if (clsIdx > 0 && clsIdx <= item.Classes)
                {
                    int id = clsIdx - 1;
                    m_Stream.Position = position + item.ClassOffset(id + 1);

                    for (int lay = 0; lay < layerCount; lay++)
                    {
                        result[0][lay] = m_Reader.ReadSingle();
                    }
                }
                else
                // loop through class counts
                {
                    for (int cls = 0; cls < classCount; cls++)
                    {
                        m_Stream.Position = position + item.ClassOffset(cls + 1);
                        // loop throguh layers
                        for (int lay = 0; lay < layerCount; lay++)
                        {
                            result[cls][lay] = m_Reader.ReadSingle();
                        }
                    }
                }
                if (!isopen)
                {
                    Close();
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Read values in high frequency mode
        /// </summary>
        /// <param name="parId">Parameter Id</param>
        /// <param name="timeIdx">Time index</param>
        /// <param name="nPts">Number of HF points per cell</param>
        /// <param name="iPt">Point index</param>
        /// <param name="cell">EFDC Cell</param>
        public virtual float[][] ReadDataHF(Parameters parId, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            return null;
        }

        /// <summary>
        /// Read data for all the cells/time from parameter Id
        /// </summary>
        /// <param name="parId">Parameter Id</param>
        /// <param name="timeIdx">Time index</param>
        /// <param name="cellIdx">The specific cell index to be read</param>
        public virtual float[][][] ReadData(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            return null;
        }

        /// <summary>
        /// Read data for cells only from parameter Id
        /// </summary>
        /// <param name="parId">Parameter Id</param>
        /// <param name="timeIdx">Time index</param>
        /// <param name="cellIdx">The specific cell index to be read</param>
        public virtual float[][][] ReadCellData(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            return null;
        }

        /// <summary>
        /// Retrieve a value set for the selected cells only
        /// </summary>
        /// <param name="values">Values in [NC][NCell][NL]</param>
        /// <param name="NC">Number of classes</param>
        /// <param name="NK">Number of layer</param>
        /// <param name="cellIdx">Selected cell indices</param>
        /// <returns>Values of the selected cells</returns>
        public float[][][] GetDataForSelectedCells(float[][][] values, int NC, int NK, int[] cellIdx = null)
        {
            if (cellIdx == null)
            {
                return values;
            }

            int id;
            int LC = cellIdx.Length;
            // A selected cell u takes its values from row cellIdx[u] of the full set. A null
            // cellIdx returns the input unchanged.
            float[][][] ret = ArrayResize.New<float>(NC, LC, NK);
            for (int u = 0; u < LC; u++)
            {
                id = cellIdx[u];
                for (int nc = 0; nc < NC; nc++)
                {
                    for (int k = 0; k < NK; k++)
                    {
                        ret[nc][u][k] = values[nc][id][k];
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Read timestamps values in the model output if not currently read
        /// </summary>
        /// <param name="time">Time value</param>
        /// <param name="timeIdx">Time index</param>
        /// <param name="diag">Diagnostic object</param>
        public virtual int TimeIndex(double time, int timeIdx, IODiagnostic diag = null)
        {
            if (m_Times == null)
            {
                ReadTimes(false, diag);
            }

            if(m_Times == null)
            {
                return 0;
            }

            // A known index is trusted when its time lies within the tolerance. Otherwise a full
            // search is done. With no times, index 0 is returned.
            if (timeIdx >= 0 && timeIdx < m_Times.Length && Math.Abs(m_Times[timeIdx] - time) <= m_model.Manager.TimeArray.Tolerance)
            {
                return timeIdx;
            }

            return m_model.Results.FindTime(m_Times, time, m_model.Manager.TimeArray.Tolerance);
        }

        /// <summary>
        /// Check if the position is at the correct time
        /// </summary>
        /// <param name="timeIdx">Time index</param>
        /// <param name="timeValue">Time value</param>
        public virtual bool TimeIsCorrect(int timeIdx, double timeValue = 0)
        {
            if (m_Times != null)
            {
                return m_model.Results.FindTime(m_Times, timeValue, m_model.Manager.TimeArray.Tolerance) == timeIdx;
            }

            // Without loaded times a zero time always passes. Any other time is checked against
            // the stored stamp after rounding to 5 decimals.
            if (timeValue == 0)
            {
                return true;
            }

            bool isopen = m_IsOpened;
            if (!isopen)
            {
                Open();
            }
            m_Stream.Position = m_HeaderSize + timeIdx * m_BlockSize + m_TimeOffset;
            double v = 0;
            if (m_TimeIsDouble)
            {
                v = m_Reader.ReadDouble();
            }
            else
            {
                v = m_Reader.ReadSingle();
            }
            if (!isopen)
            {
                Close();
            }

            if (Math.Round(v, 5) != Math.Round(timeValue, 5))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Convert the output to strinf for debug purpose
        /// </summary>
        public override string ToString()
        {
            return string.Format(Resources.Version_0__IC_1__JC_2__LC_3__HeaderSize_4__FieldSize_5__TimeOffset_6__FieldOffset_7__B, Version, m_IC, m_JC, m_LC, m_HeaderSize, m_FieldSize, m_TimeOffset, m_FieldOffset, m_BlockSize, SnapShots);
        }

        #endregion

        /// <summary>
        /// Move reader cursor to position
        /// </summary>
        /// <param name="position">The position to be moved</param>
        public bool Goto(long position)
        {
            // Positions at or past the file size are refused, and the error message is set.
            if (position >= m_FileSize)
            {
                ErrorMessage = Resources.EOF_reached;
                return false;
            }
            m_Stream.Position = position;
            return true;
        }

        /// <summary>
        /// Read error display a message box
        /// </summary>
        /// <param name="isopen">Already opened file?</param>
        public void ReadError(bool isopen)
        {
            if (!isopen)
            {
                Close();
            }
            Console.WriteLine(Resources.Failed_to_read_the_requested_output);
        }
    }
}
