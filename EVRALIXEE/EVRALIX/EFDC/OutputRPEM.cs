using System;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Model Output Module for *.RPM and *.RPH files (outputs.txt:logRPH = 3)
    /// Emergent macrophyte spatial interpolation values
    /// </summary>
    public class OutputRPEM : Output
    {
        protected int m_NRPEM;//Number of Macrophytes
        protected int m_INITRPEM;//Inactive Macrophytes
        protected int[] m_LMASK;//Bottom Cell activity
        protected int[] m_LRPEM;//fortran-to-c counter for output;
        protected int m_count; //write data count

        /// <summary>
        /// OutputRPEM class constructor
        /// </summary>
        /// <param name="model">Model object</param>
        /// <param name="fileName">RPEMTS Output File Name</param>
        public OutputRPEM(Model model, string fileName = "") : base(model, fileName)
        {
            m_model = model;
            m_TimeOffset = 0;
            // Default is an 8-byte double time stamp before each record's fields. The scan may
            // change this.
            m_FieldOffset = 8;

            // An empty name falls back to the standard output file in the model's work path.
            if (string.IsNullOrEmpty(fileName))
                m_FileName = Path.Combine(model.WorkPath, FileOut.RPEM);
        }

        private void DecideCellCount()
        {
            // Default case: every one of the m_LC cells is written.
            m_count = m_LC;
            // m_LRPEM index of Macrophytes cell, the actual is m_LRPEM[c]-1
            m_LRPEM = new int[m_LC]; // fortran-to-c counter index of m_LC from 1 to m_count
            // When INITRPEM is nonzero, only cells with LMASK == -1 are written. m_LRPEM maps a
            // cell index to its 0-based position among the written cells. Example: masks {-1, 0,
            // -1} give m_count = 2 and m_LRPEM = {0, 0, 1}. Cells that are not written keep the
            // default 0 and must not be looked up.
            if (m_INITRPEM != 0) // only cells flagged in the mask are written
            {
                m_count = 0;
                for (int c = 0; c < m_LC; c++)
                {
                    if (m_LMASK[c] == -1)
                    {
                        m_LRPEM[c] = m_count;  // count the macrophytes began from 0 in c# to write by the order
                        m_count++;
                    }
                }
            }
        }

        /// <summary>
        /// Open a new double precision RPEM output file
        /// </summary>
        /// <param name="fileName">File Name</param>
        /// <param name="isScan">Construct all variable definitions</param>
        public override void Open(string fileName, bool isScan = false)
        {
            if (!File.Exists(fileName))
                return;

            // The base class opens the reader. The scan runs only once per instance and only when
            // requested.
            base.Open(fileName, false);

            if (!m_IsOpened || !isScan || m_IsScanned)
                return;

            m_items.Clear();

            // The version decides the header and record layout. 8400 and later store one field per
            // parameter. Versions above 100 interleave the parameters per cell. Lower versions use
            // a float time stamp and a short header.
            if (m_ver >= 8400) // each batch str.rpem qwq.rpem
            {
                m_IsScanned = ScanData8400();
            }
            else if (m_ver > 100)//old version
            {
                m_IsScanned = ScanData8322();
            }
            else // oldest version, floating point number
            {
                m_IsScanned = ScanData8331();
            }

            m_FileName = fileName;
        }

        public bool ScanData8400()
        {
            // Version 8400 header: header size, block size, IC, JC, KC, KB, LC, NRPEM, INITRPEM,
            // followed by LC int32 mask values.
            m_HeaderSize = m_Reader.ReadInt32();

            m_BlockSize = m_Reader.ReadInt32();
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();// read # rows and colums
            m_KC = m_Reader.ReadInt32();
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();
            m_NRPEM = m_Reader.ReadInt32();// added to write the output file
            m_INITRPEM = m_Reader.ReadInt32();

            // The mask comes in as raw little-endian int32 bytes and is copied directly into
            // m_LMASK, which is indexed 0 to m_LC-1.
            m_LMASK = new int[m_LC];//read # from 0 to m_LC-1, original LMASK index from 1 to LC.
            int byteSize = m_LC * 4;
            Buffer.BlockCopy(m_Reader.ReadBytes(byteSize), 0, m_LMASK, 0, byteSize);
            // This must run after m_LMASK and m_INITRPEM are read, because it depends on both.
            DecideCellCount();

            m_TimeIsDouble = true;
            m_TimeOffset = 0;
            m_FieldOffset = 8;

            int offset = 0;
            // Each parameter is sized as m_count floats, so each AddParam offset advances by one
            // full field.
            offset = AddParam(Parameters.RP_Shoot, 1, 1, 1, 0, typeof(float), m_count, offset);
            offset = AddParam(Parameters.RP_Root, 1, 1, 1, 0, typeof(float), m_count, offset);
            offset = AddParam(Parameters.RP_Epiphyte, 1, 1, 1, 0, typeof(float), m_count, offset);
            offset = AddParam(Parameters.RP_Detritus, 1, 1, 1, 0, typeof(float), m_count, offset);

            // The block size is taken from the header. The data part is whatever follows the
            // 8-byte double time stamp.
            m_FieldSize = m_BlockSize - m_FieldOffset;

            return true;
        }

        /// <summary>
        /// Scan 1, 4, 6 Model Data into Paramater Structures
        /// </summary>
        /// <returns>Success</returns>
        private bool ScanData8322()
        {
            m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            // A KC that differs from the loaded grid aborts the scan and closes the file.
            if (m_model != null && m_KC != m_model.Grid.KC)
            {
                MessageBox.Show(Constants.NUMBER_OF_CELL_INCONSISTENT_INSIDE);
                Close();
                return false;
            }
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();
            m_NRPEM = m_Reader.ReadInt32();// added to write the output file
            m_INITRPEM = m_Reader.ReadInt32();
            m_LMASK = new int[m_LC];
            int byteSize = m_LC * 4;
            Buffer.BlockCopy(m_Reader.ReadBytes(byteSize), 0, m_LMASK, 0, byteSize);

            int offset = 0;
            offset = AddParam(Parameters.RP_Shoot, 1, 1, 1, 0, typeof(float), 1, offset);
            offset = AddParam(Parameters.RP_Root, 1, 1, 1, 0, typeof(float), 1, offset);
            offset = AddParam(Parameters.RP_Epiphyte, 1, 1, 1, 0, typeof(float), 1, offset);
            offset = AddParam(Parameters.RP_Detritus, 1, 1, 1, 0, typeof(float), 1, offset);
            
            m_FieldOffset = 4;
            m_TimeIsDouble = false;
            // From version 7300 on, the time stamp is a double (8 bytes) instead of a float (4
            // bytes).
            if (m_ver >= 7300)
            {
                m_FieldOffset = 8;
                m_TimeIsDouble = true;
            }
            // The header has 7 int32 values followed by the LC mask entries. Example: LC = 100
            // gives (7+100)*4 = 428 bytes.
            m_HeaderSize = (7 + m_LC) * 4;
            m_CellSize = offset;
            DecideCellCount();
            // Each record holds the time stamp plus m_count cells of m_CellSize bytes each (4
            // floats).
            m_FieldSize = m_count * m_CellSize;
            m_BlockSize = m_FieldOffset + m_FieldSize;

            return true;
        }

        /// <summary>
        /// Scan 0 Model Data into Paramater Structures
        /// </summary>
        /// <returns>Success</returns>
        private bool ScanData8331()
        {
            m_NRPEM = m_Reader.ReadInt32();// added to write the output file
            // m_model must be set for this path. A count mismatch aborts the scan.
            if (m_model.WQModule.RPEM.NRPEMEE != m_NRPEM)
            {
                Console.WriteLine(Constants.NUMBER_OF_CELL_INCONSISTENT_INSIDE);
                Close();
                return false;
            }
            m_Reader.ReadInt32();

            int offset = 0;

            offset = AddParam(Parameters.RP_Shoot, 1, 1, 1, 0, typeof(float), 1, offset);
            offset = AddParam(Parameters.RP_Root, 1, 1, 1, 0, typeof(float), 1, offset);
            offset = AddParam(Parameters.RP_Epiphyte, 1, 1, 1, 0, typeof(float), 1, offset);
            offset = AddParam(Parameters.RP_Detritus, 1, 1, 1, 0, typeof(float), 1, offset);
            m_FieldOffset = 4;
            m_TimeIsDouble = false;//FLOATING POINT NUMBER
            // The header holds two int32 values: NRPEM and one more that is skipped.
            m_HeaderSize = 8;
            m_CellSize = offset;
            DecideCellCount();
            m_FieldSize = m_count * m_CellSize;
            m_BlockSize = m_FieldOffset + m_FieldSize;

            return true;
        }

        /// <summary>
        /// Retrieve Times of Each Time Step Matching the Generic Array
        /// </summary>
        /// <param name="wsTimes">Generic Array of Times</param>
        public override void GetTimesMatch(double[] wsTimes)
        {
            int k = 0;
            for (int i = 0; i < SnapShots; i++)
            {
                m_Times[i] = wsTimes[k];
                // One snapshot is taken every |NRPEMEE| entries of the generic time array.
                // Example: NRPEMEE = -3 uses indices 0, 3, 6, and so on.
                k += Math.Abs(m_model.WQModule.RPEM.NRPEMEE);
            }
        }

        /// <summary>
        /// Read RPEM Single Precision Data for Single Parameter
        /// </summary>
        /// <param name="position">Byte Position in File</param>
        /// <param name="result">Data Array</param>
        /// <param name="cellIdx">Selected Cell</param>
        /// <param name="isRead">Read Data Flag</param>
        /// <param name="lyrMajor">Result Layer Major Flag</param>
        /// <returns>Position after Read</returns>
        public long GetData084(long position, ref float[][][] result, int[] cellIdx = null, bool isRead = false, bool lyrMajor = false)
        {
            int plusSize = 0;
            int n = m_INITRPEM != 0 ? m_count : m_LC;
            if (isRead)
            {
                m_Stream.Position = position;
                int isize = cellIdx == null ? m_LC : cellIdx.Length;

                byte[] temp = m_Reader.ReadBytes(n * 4);
                ArrayResize.Resize3D(ref result, 1, isize, 1);
                plusSize = 0;

                for (int i = 0; i < isize; i++)
                {
                    int ii = cellIdx == null ? i : cellIdx[i];
                    // A value is consumed from temp only for cells that are present in the file.
                    // Cells that are skipped stay NaN, and plusSize advances only for cells that
                    // were read.
                    bool inactive = m_INITRPEM == 0 || m_LMASK[ii] == -1;
                    result[0][i][0] = float.NaN;
                    if (inactive)
                    {
                        result[0][i][0] = BitConverter.ToSingle(temp, plusSize);
                        plusSize += 4;
                    }
                }
            }
            // The returned position always skips the full field of n floats, whether or not
            // anything was read, so the next parameter's field can be found.
            return position + n * 4;
        }

        /// <summary>
        /// Read RPEM Single Precision Data for Single Parameter by Cell 
        /// </summary>
        /// <param name="position">Byte Position in File</param>
        /// <param name="result">Data Array</param>
        /// <param name="cellIdx">Selected Cell</param>
        /// <param name="isRead">Read Data Flag</param>
        /// <param name="lyrMajor">Result Layer Major Flag</param>
        /// <returns>Position after Read</returns>
        public long GetData084_Cell(long position, ref float[][][] result, int[] cellIdx = null, bool isRead = false, bool lyrMajor = false)
        {
            int plusSize = 0;
            int n = m_INITRPEM != 0 ? m_count : m_LC;
            if (isRead)
            {
                int isize = cellIdx == null ? m_LC : cellIdx.Length;
                ArrayResize.Resize3D(ref result, 1, isize, 1);
                plusSize = 0;

                for (int i = 0; i < isize; i++)
                {
                    int ii = cellIdx == null ? i : cellIdx[i];
                    bool active = m_INITRPEM == 0 || m_LMASK[ii] == -1;
                    result[0][i][0] = float.NaN;
                    if (active)
                    {
                        plusSize = 0;
                        m_Stream.Position = position + (m_INITRPEM != 0 ? m_LRPEM[ii] : ii) * 4;
                        byte[] temp = m_Reader.ReadBytes(4);
                        result[0][i][0] = BitConverter.ToSingle(temp, plusSize);
                    }

                    // The position is not advanced per cell. Only the final n*4 is
                    // added.
                }
            }
            return position + n * 4;
        }

        /// <summary>
        /// Read Single Precision Data for Single Parameter, Layer, Cell or Cell Layer
        /// </summary>
        /// <param name="position">Byte Position in File</param>
        /// <param name="buffer">Data Buffer</param>
        /// <param name="bufIdx">Start in Buffer of Parameter Value</param>
        /// <param name="result">Data Array</param>
        /// <param name="read">Extract Data Flag</param>
        /// <returns>Position after Read (Add 4)</returns>
        public long GetData(long position, byte[] buffer, ref int bufIdx, ref float result, bool read = false)
        {
            int len = 1;

            if (read)
            {
                result = BitConverter.ToSingle(buffer, bufIdx);
                bufIdx += 4;
            }
            else
                bufIdx += len * 4;

            return position + len * 4;
        }

        /// <summary>
        /// Read Single Precision Data for Single Parameter, Layer, Cell or Cell Layer
        /// </summary>
        /// <param name="position">Byte Position in File</param>
        /// <param name="result">Data Array</param>
        /// <param name="read">Extract Data Flag</param>
        /// <returns>Position after Read (Add 4)</returns>
        public long GetData_Cell(long position, ref float result, bool read = false)
        {
            if (read)
            {
                m_Stream.Position = position;
                byte[] temp = m_Reader.ReadBytes(4);
                // If the read is past the end of the file, the result is left unchanged and the
                // position still advances 4 bytes.
                if (temp.Length == 0) // if empty, ignore
                    return position + 4;
                result = BitConverter.ToSingle(temp, 0);
            }
            return position + 4;
        }

        public float[][][] ReadData084(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            int cSize = cellIdx == null ? m_LC : cellIdx.Length;
            float[][][] data = null;
            ArrayResize.Resize3D(ref data, 1, cSize, 1);

            // Record layout for version 8400 and later: four parameter fields, each holding n
            // floats of 4 bytes, where n is m_count when INITRPEM is nonzero and m_LC otherwise.
            // Each GetData084 call moves past one field, so the order Shoot, Root, Epiphyte,
            // Detritus must match the order of the AddParam calls.
            long position = m_HeaderSize + (timeIdx * m_BlockSize) + m_FieldOffset;

            position = GetData084(position, ref data, cellIdx, parId == Parameters.RP_Shoot);
            position = GetData084(position, ref data, cellIdx, parId == Parameters.RP_Root);
            position = GetData084(position, ref data, cellIdx, parId == Parameters.RP_Epiphyte);
            position = GetData084(position, ref data, cellIdx, parId == Parameters.RP_Detritus);

            return data;
        }

        public float[][][] ReadData084_Cell(Parameters parId, int timeIdx, int[] cellIdx = null) 
        {
            // An empty selection is treated as all cells.
            int cSize = cellIdx == null || cellIdx.Length == 0 ? m_LC : cellIdx.Length;
            float[][][] data = new float[1][][];

            ArrayResize.Resize3D(ref data, 1, cSize, 1);

            long position = m_HeaderSize + (timeIdx * m_BlockSize) + m_FieldOffset;

            // A parameter that was never registered by the scan gives null.
            if (!m_items.ContainsKey(parId))
                return null;
            OutputItem item = m_items[parId];
            position += item.Offset;
            ArrayResize.Resize3D(ref data, 1, cSize, 1);

            int plusSize = 0;
            long position2 = 0;

            for (int i = 0; i < cSize; i++)
            {
                // In the 8400 layout each parameter is a contiguous field, so a cell's value sits
                // at its written index times 4 inside that field. m_LRPEM gives the packed index
                // only when INITRPEM is nonzero.
                int ii = cellIdx == null ? i : cellIdx[i];
                if (m_INITRPEM != 0)
                    position2 = position + m_LRPEM[ii] * 4;
                else
                    position2 = position + ii * 4;

                bool active = m_INITRPEM == 0 || m_LMASK[ii] == -1;
                data[0][i][0] = float.NaN;
                if (active)
                {
                    plusSize = 0;
                    m_Stream.Position = position2;
                    byte[] temp = m_Reader.ReadBytes(4);
                    // A short read means the snapshot is not fully present in the file. The whole
                    // result is then dropped rather than returned partially filled.
                    if (temp.Length == 0) // no data available
                        return null;
                    data[0][i][0] = BitConverter.ToSingle(temp, plusSize);
                }
            }

            return data;
        }

        public override float[][][] ReadData(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            // timeIdx equal to or above SnapShots gives null.
            if (timeIdx >= SnapShots)
                return null;
            float[][][] result = null;
            bool opened = IsOpened;
            // A file opened only for this read is closed again afterward, so the caller's open
            // state is kept.
            if (!opened)
                Open(false);

            if (m_ver >= 8400)
            {
                // A null cellIdx reads the whole field. A selection seeks each cell's value one at
                // a time.
                if (cellIdx == null)
                    result = ReadData084(parId, timeIdx, cellIdx);
                else
                    result = ReadData084_Cell(parId, timeIdx, cellIdx);
            }
            else
            {
                if (cellIdx == null)
                    result = ReadData083(parId, timeIdx);
                else
                    result = ReadData083_Cell(parId, timeIdx, cellIdx);
            }

            if (!opened)
                Close();
            return result;
        }

        /// <summary>
        /// Read RPEM Data from a 7th version Model
        /// </summary>
        /// <param name="parId">Parameter Identifier</param>
        /// <param name="timeIdx">Time or Snapshot Index, -1 All</param>
        /// <param name="cellIdx">Cell Index, -1 All</param>
        /// <returns>Result Data</returns>
        public float[][][] ReadData083(Parameters parId, int timeIdx, bool[] cellIdx = null)
        {
            int cSize = cellIdx == null || cellIdx.Length == 0 ? m_LC : cellIdx.Length;
            float[][][] data = new float[1][][];

            bool active;
            ArrayResize.Resize3D(ref data, 1, cSize, 1);

            long position = m_HeaderSize + (timeIdx * m_BlockSize) + m_FieldOffset;
            m_Stream.Position = position;
            byte[] buffer = m_Reader.ReadBytes((int)m_FieldSize);

            // Read by layers and cell in a layer
            int bufIdx = 0;

            for (int c = 0; c < m_LC; c++)
            {
                active = cellIdx == null || cellIdx[c];
                data[0][c][0] = float.NaN;
                // A cell is present in the file only when INITRPEM is zero or its mask is -1. The
                // four GetData calls then always advance bufIdx by 16 bytes, even when nothing is
                // extracted, so buffer offsets stay aligned with the cell order.
                if (m_INITRPEM == 0 || m_LMASK[c] == -1)
                {
                    position = GetData(position, buffer, ref bufIdx, ref data[0][c][0], active && parId == Parameters.RP_Shoot);
                    position = GetData(position, buffer, ref bufIdx, ref data[0][c][0], active && parId == Parameters.RP_Root);
                    position = GetData(position, buffer, ref bufIdx, ref data[0][c][0], active && parId == Parameters.RP_Epiphyte);
                    position = GetData(position, buffer, ref bufIdx, ref data[0][c][0], active && parId == Parameters.RP_Detritus);
                }
            }

            return data;
        }

        public float[][][] ReadData083_Cell(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            int cSize = cellIdx == null ? m_LC : cellIdx.Length;
            float[][][] data = new float[1][][];

            ArrayResize.Resize3D(ref data, 1, cSize, 1);

            long position = m_HeaderSize + (timeIdx * m_BlockSize) + m_FieldOffset;

            OutputItem item = m_items[parId];
            position += item.Offset;
            long position2 = 0;
            int plusSize = 0;

            for (int i = 0; i < cSize; i++)
            {
                int ii = cellIdx == null ? i : cellIdx[i];
                // Cells with no grid entry are skipped, so their slot keeps the value left by
                // Resize3D instead of NaN.
                if (m_model.Grid.Cells[ii] == null)
                    continue;
                if (m_INITRPEM != 0)
                    position2 = position + m_LRPEM[ii] * 4 * 4;
                else
                    position2 = position + ii * 4 * 4;

                bool inactive = m_INITRPEM == 0 || m_LMASK[ii] == -1;
                data[0][i][0] = float.NaN;
                if (inactive)
                {
                    plusSize = 0;
                    m_Stream.Position = position2;
                    byte[] temp = m_Reader.ReadBytes(4);

                    data[0][i][0] = BitConverter.ToSingle(temp, plusSize);
                }
            }
            return data;
        }
    }
}
