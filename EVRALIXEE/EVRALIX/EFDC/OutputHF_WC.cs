/*
 * Reads high-frequency water-column output recorded at a set of points. Open delegates to the base
 * class and then, once per instance, runs ScanData, which reads the extended header for version
 * 100 and later, registers the parameters present in a fixed order and derives the per-point,
 * field and block sizes. ReadDataHF seeks to a time block, stores that block's time, reads the
 * bytes from one point onward and walks the parameters in ScanData's order, decoding only the
 * requested one. ReadCellData and GetTimes rely on the same sizes, so ScanData must have run
 * first.
 */
using HiddenStrings;
using System.IO;
namespace EVRALIX.EFDC
{
    public class OutputHF_WC : Output
    {
        /// <summary>
        /// Prefix of the water-column high-frequency files, as parameters name them.
        /// </summary>
        public const string PrefixStr = "WC";

        /// <summary>
        /// Number of output points; read from the header for version 100 and later, and then used
        /// instead of the nPts passed to ReadDataHF.
        /// </summary>
        private int m_NPts;
        public OutputHF_WC(Model model, string fileName = "")
            : base(model, fileName)
        {
            m_model = model;
            // Defaults until ScanData runs, which replaces the header size from the file and sets
            // the field offset to 12.
            m_HeaderSize = 16L;
            m_TimeOffset = 0;
            m_FieldOffset = 8;
            m_CellSize = 4;
            if (string.IsNullOrEmpty(fileName))
            {
                m_FileName = Path.Combine(model.WorkPath, EFDCStrings.Get(unchecked(-814769718 + 260628345) ^ -553856587));
            }
        }

        /// <summary>
        /// The base class opens the file without scanning; the scan below runs only when asked and
        /// only if this instance has not been scanned yet.
        /// </summary>
        public override void Open(string fileName, bool isScan = false)
        {
            if (!File.Exists(fileName))
            {
                return;
            }
            base.Open(fileName, false);
            if (m_IsOpened && isScan && !m_IsScanned)
            {
                m_items.Clear();
                m_IsScanned = ScanData();
                m_FileName = fileName;
            }
        }

        /// <summary>
        /// For version 100 and later, the header fields are read from the reader's current
        /// position: header size, seven values into m_IsTran, layer count, sediment, sand and toxic
        /// counts, and the point count. The parameters are then registered in the same order
        /// ReadDataHF walks them, and the running total AddParam returns becomes m_CellSize, the
        /// byte stride between points.
        /// </summary>
        public bool ScanData()
        {
            if (m_ver >= 100)
            {
                m_HeaderSize = m_Reader.ReadInt32();
                for (int i = 0; i < 7; i++)
                {
                    m_IsTran[i] = m_Reader.ReadInt32();
                }
                m_KC = m_Reader.ReadInt32();
                m_NSED = m_Reader.ReadInt32();
                m_NSND = m_Reader.ReadInt32();
                m_NTOX = m_Reader.ReadInt32();
                m_NPts = m_Reader.ReadInt32();
                m_TimeIsDouble = true;
            }
            m_NDYE = m_model.NDYE;
            // Each time block starts with 12 bytes before the first point's data; ReadDataHF reads
            // the time as a double from the block start.
            m_FieldOffset = 12;
            m_items.Clear();
            int size = 0;
            if (HasSediment)
            {
                size = AddParam(Parameters.Bed_Top, m_NPts, 1, 1, 0, typeof(float), 1, size);
            }
            if (HasSalinity)
            {
                size = AddParam(Parameters.Salinity, 1, m_KC, 1, 0, typeof(float), m_KC, size);
            }
            if (HasTemperature)
            {
                size = AddParam(Parameters.Temperature, 1, m_KC, 1, 0, typeof(float), m_KC, size);
            }
            if (HasDye)
            {
                size = AddParam(Parameters.Dye, m_NDYE, m_KC, 1, 0, typeof(float), m_NDYE * m_KC, size);
            }
            if (HasShellfish)
            {
                size = AddParam(Parameters.SFL, 1, m_KC, 1, 0, typeof(float), m_KC, size);
            }
            if (HasToxics)
            {
                size = AddParam(Parameters.Toxics, m_NTOX, m_KC, 1, 0, typeof(float), m_NTOX * m_KC, size);
            }
            if (HasSediment)
            {
                if (HasCohesive)
                {
                    size = AddParam(Parameters.Bed_MassSed, m_NSED, KC, 1, 0, typeof(float), m_NSED * m_KC, size);
                }
                if (HasNoncohesive)
                {
                    size = AddParam(Parameters.Bed_MassSnd, m_NSND, KC, 1, 0, typeof(float), m_NSND * m_KC, size);
                }
            }
            m_LayerSize = 4;
            m_CellSize = size;
            // Block size = field bytes for all points + 12. Example: 10 points of 40 bytes give a
            // 400-byte field and a 412-byte block.
            m_FieldSize = m_CellSize * m_NPts;
            m_BlockSize = m_FieldSize + m_FieldOffset;
            // Times are allocated once with SnapShots entries; ReadDataHF fills an entry each time
            // it reads that block.
            if (m_Times == null)
            {
                m_Times = new double[SnapShots];
            }
            return true;
        }

        /// <summary>
        /// Returns the cached times unless they are null or forced is set. If the file exists but
        /// this reader is not open, returns null and leaves the cache alone; a missing file clears
        /// the cache.
        /// </summary>
        public double[] GetTimes(bool forced = false)
        {
            if (Times == null | forced)
            {
                if (System.IO.File.Exists(m_FileName))
                {
                    if (!m_IsOpened)
                    {
                        return null;
                    }
                    Times = ReadTimes(true, null);
                }
                else
                {
                    Times = null;
                }
            }
            return Times;
        }

        /// <summary>
        /// Reads the first float of a point's data at a zero-based time index. Example: header 100,
        /// block 412, field offset 12, cell size 40, timeIdx 2, cellIdx 3 give 100 + 824 + 12 + 120
        /// = 1056.
        /// </summary>
        public float ReadCellData(int cellIdx, int timeIdx, int k = -1)
        {
            m_Stream.Position = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset + cellIdx * m_CellSize;
            return m_Reader.ReadSingle();
        }

        /// <summary>
        /// Returns the requested parameter at point iPt for zero-based time index timeIdx, as
        /// result[class][layer], or null for an unknown parameter or a time past the end of the
        /// file.
        /// </summary>
        public override float[][] ReadDataHF(Parameters parId, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            float[][] result = null;
            Parameter.Parameter parameter = m_model.GetParameter(parId);
            if (parameter == null)
            {
                return null;
            }
            _ = m_model.Grid.LC;
            _ = parameter.Layers;
            _ = parameter.Classes;
            bool read = false;
            if (m_ver >= 100)
            {
                nPts = m_NPts;
            }
            // A reader that was closed on entry is opened for this call and closed again on both
            // the early and the normal exit.
            bool isOpened = IsOpened;
            if (!isOpened)
            {
                Open(false);
            }
            long position = m_HeaderSize + timeIdx * m_BlockSize;
            m_Stream.Position = position;
            if (m_Stream.Position >= m_Stream.Length)
            {
                if (!isOpened)
                {
                    Close();
                }
                return null;
            }
            if (m_Times != null && timeIdx < m_Times.Length)
            {
                m_Times[timeIdx] = m_Reader.ReadDouble();
            }
            // Reads m_FieldSize bytes from point iPt onward; near the end of the file ReadBytes
            // returns fewer, and GetData's bounds check then leaves the missing values unset.
            position = position + m_FieldOffset + iPt * m_CellSize;
            m_Stream.Position = position;
            m_FieldSize = (int)m_BlockSize - m_FieldOffset;
            byte[] buffer = m_Reader.ReadBytes((int)m_FieldSize);
            int bufIdx = 0;
            read = true;
            // Each block present in the data is passed through GetData in ScanData's order; only
            // the one whose id equals parId is decoded, the others just move bufIdx past their
            // bytes.
            if (HasSediment)
            {
                position = GetData(position, 0, 1, nPts, buffer, ref bufIdx, ref result, read && parId == Parameters.Bed_Top, true);
            }
            if (HasSalinity)
            {
                position = GetData(position, 0, m_KC, 1, buffer, ref bufIdx, ref result, read && parId == Parameters.Salinity, true);
            }
            if (HasTemperature)
            {
                position = GetData(position, 0, m_KC, 1, buffer, ref bufIdx, ref result, read && parId == Parameters.Temperature, true);
            }
            if (HasDye)
            {
                // Versions above 100 hold m_NDYE dye classes per layer; older ones hold a single
                // dye.
                if (m_ver > 100)
                {
                    position = GetData(position, 0, m_KC, m_NDYE, buffer, ref bufIdx, ref result, read && parId == Parameters.Dye, true);
                }
                else
                {
                    position = GetData(position, 0, m_KC, 1, buffer, ref bufIdx, ref result, read && parId == Parameters.Dye, true);
                }
            }
            if (HasShellfish)
            {
                position = GetData(position, 0, m_KC, 1, buffer, ref bufIdx, ref result, read && parId == Parameters.SFL, true);
            }
            if (HasToxics)
            {
                position = GetData(position, 0, m_KC, m_NTOX, buffer, ref bufIdx, ref result, read && parId == Parameters.Toxics, true);
            }
            if (HasSediment)
            {
                if (HasCohesive)
                {
                    position = GetData(position, 0, m_KC, m_NSED, buffer, ref bufIdx, ref result, read && parId == Parameters.SED, true);
                }
                if (HasNoncohesive)
                {
                    position = GetData(position, 0, m_KC, m_NSND, buffer, ref bufIdx, ref result, read && parId == Parameters.SND, true);
                }
            }
            if (!isOpened)
            {
                Close();
            }
            return result;
        }

        /// <summary>
        /// Consumes clsCnt*(kc-k0) floats from buffer at bufIdx and returns position advanced by
        /// the same bytes, whether or not they are decoded. With lyrMajor the bytes run class by
        /// class, all layers of a class together. Example: 2 classes and 3 layers take 24 bytes,
        /// with result[1][0] read at bufIdx+12.
        /// </summary>
        public long GetData(long position, int k0, int kc, int clsCnt, byte[] buffer, ref int bufIdx, ref float[][] result, bool read = false, bool lyrMajor = false)
        {
            int layers = kc - k0;
            int count = clsCnt * layers;
            if (read)
            {
                ArrayResize.Resize2D(ref result, clsCnt, kc);
                if (lyrMajor)
                {
                    for (int i = 0; i < clsCnt; i++)
                    {
                        for (int j = 0; j < layers; j++)
                        {
                            if (bufIdx < buffer.Length)
                            {
                                result[i][j + k0] = System.BitConverter.ToSingle(buffer, bufIdx);
                            }
                            bufIdx += 4;
                        }
                    }
                }
                else
                {
                    for (int k = 0; k < layers; k++)
                    {
                        for (int l = 0; l < clsCnt; l++)
                        {
                            if (bufIdx < buffer.Length)
                            {
                                result[l][k + k0] = System.BitConverter.ToSingle(buffer, bufIdx);
                            }
                            bufIdx += 4;
                        }
                    }
                }
            }
            else
            {
                bufIdx += count * 4;
            }
            return position + count * 4;
        }
    }
}
