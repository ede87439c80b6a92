/*
 * Reads per-cell output stored as fixed-size blocks, one per snapshot, each holding header fields
 * followed by one 4-byte float per cell. Opening falls back from the given name to the default
 * WSSURF.OUT and then to WSELSURF.OUT. A scan picks the header layout by version, checks the grid
 * size against the model, and sets the header size, block size and field offset. Reads seek to
 * HeaderSize + timeIdx * BlockSize + FieldOffset + cell * 4. Whole-snapshot reads are cached in
 * m_Depth, which the single-cell and time-series reads consult first.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// sequential data in WS file, cell index based
    /// </summary>
    public class OutputWS : Output
    {
        /// <summary>
        /// Cache with one row of m_LC floats per snapshot. It is allocated on scan and each row is
        /// filled on its first ReadData.
        /// </summary>
        protected float[][] m_Depth;

        #region
        /// <summary>
        /// The header and offset values are defaults that the version-specific scan replaces.
        /// </summary>
        public OutputWS(Model model, string fileName = "")
            : base(model, fileName)
        {
            m_isWS = true;
            m_model = model;
            m_HeaderSize = 16;
            m_TimeOffset = 4;
            m_FieldOffset = 12;
            m_CellSize = 4;
            if (String.IsNullOrEmpty(fileName))
            {
                m_FileName = Path.Combine(model.WorkPath, "WSSURF.OUT");
            }
        }
        #endregion

        #region Open

        /// <summary>
        /// Missing files fall back, in order, to the stored name and then to WSELSURF.OUT in the
        /// work path; if neither exists the method returns without opening.
        /// </summary>
        public override void Open(string fileName, bool isScan = false)
        {
            if (!File.Exists(fileName))
            {
                fileName = m_FileName;
            }

            if (!File.Exists(fileName))
            {
              fileName = Path.Combine(m_model.WorkPath, "WSELSURF.OUT");
            }

            if (!File.Exists(fileName))
                return;

            base.Open(fileName);

            if (m_IsOpened && isScan && !m_IsScanned)
            {
                m_items.Clear();

                if (m_ver >= EFDCVersion.ver_8400)
                {
                    m_IsScanned = ScanData8400();
                }
                else if (m_ver >= EFDCVersion.ver_8300)
                {
                    m_IsScanned = ScanData8300();
                }
                else
                {
                    m_IsScanned = ScanData7x00();
                }

                m_FileName = fileName;

                // The cache gets one empty row per snapshot, counted by the base class's
                // SnapShots.
                int TIMESTEP = SnapShots;

                m_Depth = new float[TIMESTEP][];
            }
        }

        /// <summary>
        /// From 7201 an extra int grows the header from 16 to 20 bytes, and from 7300 a double time
        /// widens the field offset to 16. For example, version 7300 with 1000 cells gives a block
        /// of 16 + 4000 = 4016 bytes, so snapshot 2 data starts at 20 + 2 * 4016 + 16 = 8068.
        /// </summary>
        public bool ScanData7x00()
        {
            if (m_ver >= EFDCVersion.ver_7201)
            {
                m_Reader.ReadInt32();
                m_HeaderSize = 20;
            }

            if (m_ver >= EFDCVersion.ver_7300)
            {
                m_FieldOffset = 16;
                m_TimeIsDouble = true;
            }

            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();

            // The grid check fails when either IC or JC differs from the model grid.
            if (m_model != null && (m_IC != m_model.Grid.IC || m_JC != m_model.Grid.JC))
            {
                ErrorMessage = "Grid Size is Not Matched";
                Close();
                return false;
            }

            m_LC = m_Reader.ReadInt32();
            m_KC = 1;
            AddParam(Parameters.TimeStep, 1, 1, 1, 0, typeof(float), 1, 0);
            AddParam(Parameters.WaterDepth, 1, 1, 1, 0, typeof(float), m_LC, 0);
            m_LayerSize = 4;
            m_CellSize = m_LayerSize;
            m_FieldSize = m_LC * m_CellSize;
            m_BlockSize = m_FieldOffset + m_FieldSize;
            return true;
        }

        /// <summary>
        /// Same layout as 7300, with one more 4-byte field per block, so the field offset is 16 + 4
        /// = 20; GetLMin reads that field.
        /// </summary>
        public bool ScanData8300()
        {
            m_Reader.ReadInt32();
            m_HeaderSize = 20;
            m_FieldOffset = 16;
            m_TimeIsDouble = true;

            m_FieldOffset += 4;

            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();

            if (m_model != null && (m_IC != m_model.Grid.IC || m_JC != m_model.Grid.JC))
            {
                ErrorMessage = "Grid Size is Not Matched";
                Close();
                return false;
            }
            m_LC = m_Reader.ReadInt32();
            m_KC = 1;

            int offset = 0;
            offset = AddParam(Parameters.TimeStep, 1, 1, 1, 0, typeof(float), 1, offset);
            offset = AddParam(Parameters.WaterDepth, 1, 1, 1, 0, typeof(float), m_LC, 0);
            
            m_LayerSize = 4;
            m_CellSize = m_LayerSize;
            m_FieldSize = m_LC * m_CellSize;
            m_BlockSize = (int)(m_FieldOffset + m_FieldSize);

            return true;
        }

        /// <summary>
        /// Header size and block size come from the file itself, and the field size is derived as
        /// the block size minus the 20 bytes in front of the cell values.
        /// </summary>
        public bool ScanData8400()
        {
            m_HeaderSize = m_Reader.ReadInt32();
            m_BlockSize = m_Reader.ReadInt32();
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();

            if (m_model != null && (m_IC != m_model.Grid.IC || m_JC != m_model.Grid.JC))
            {
                ErrorMessage = "Grid Size is Not Matched";
                Close();
                return false;
            }

            m_TimeIsDouble = true;
            m_TimeOffset = 4;
            m_FieldOffset = 20;
            int offset = 0;
            offset = AddParam(Parameters.TimeStep, 1, 1, 1, 0, typeof(float), 1, offset);
            offset = AddParam(Parameters.WaterDepth, 1, 1, 1, 0, typeof(float), m_LC, offset);

            m_LayerSize = 4;
            m_CellSize = m_LayerSize;
            m_FieldSize = m_BlockSize - m_FieldOffset;

            return true;
        }
        #endregion Open

        #region ReadData
        /// <summary>
        /// A cached row answers at once; otherwise a single float is read at the cell's offset in
        /// the block.
        /// </summary>
        public float ReadCellData(int timeIdx, int cellIdx)
        {
            bool isOpened = m_IsOpened;
            if (!isOpened) Open(false);

            if (m_Depth != null && timeIdx < m_Depth.Length && m_Depth[timeIdx] != null)
            {
                if (!isOpened) Close();
                return m_Depth[timeIdx][cellIdx];
            }

            m_Stream.Position = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset + cellIdx * m_CellSize;
            float ret = m_Reader.ReadSingle();

            if (!isOpened) Close();

            return ret;
        }

        /// <summary>
        /// Read Data from WS File
        /// </summary>
        /// <param name="parId"></param>
        /// <param name="timeIdx"></param>
        /// <param name="cellIdx"></param>
        /// <returns></returns>
        public override float[][][] ReadData(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            // Returns null until a scan has created the cache, or when timeIdx is past the last
            // snapshot.
            if (m_Depth == null || timeIdx > m_Depth.Length - 1)
                return null;

            if (m_Depth[timeIdx] == null)
            {
                bool isOpened = m_IsOpened;
                if (!isOpened) Open(false);
                long pos = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;

                m_Stream.Position = pos;
                // Reads m_FieldSize bytes in one call and decodes one float per 4 bytes for each
                // of the m_LC cells.
                byte[] buf = m_Reader.ReadBytes((int)m_FieldSize);

                if (!isOpened) Close();

                m_Depth[timeIdx] = new float[m_LC];
                int j = 0;
                for (int i = 0; i < m_LC; i++)
                {
                    m_Depth[timeIdx][i] = BitConverter.ToSingle(buf, j);
                    j += 4;
                }

            }

            // The result is shaped [1][cells][1], holding copies of the cached values.
            float[][][] ret = new float[1][][];
            ret[0] = new float[m_LC][];

            for (int i = 0; i < m_LC; i++)
            {
                ret[0][i] = new float[1];
                ret[0][i][0] = m_Depth[timeIdx][i];
            }

            return ret;
        }        

        /// <summary>
        /// read data of the given cells for a time step
        /// </summary>
        /// <param name="timeIdx"></param>
        /// <param name="cellIdx"></param>
        /// <returns></returns>
        public float[] ReadCellData(int timeIdx, int[] cellIdx)
        {
            // Each cell is read through ReadCellData, so cached rows are used where they exist.
            if (cellIdx == null)
                return null;

            int n = cellIdx.Length;
            float[] ret = new float[n];

            for (int i = 0; i < n; i++)
            {
                ret[i] = ReadCellData(timeIdx, cellIdx[i]);
            }

            return ret;
        }

        /// <summary>
        /// Skips a 4-byte leading field and the time value (4 bytes, or 8 from 7300), then reads a
        /// float. For version 7300 that is block offset 12.
        /// </summary>
        public float GetTimeStep(int timeIdx)
        {
            int dTime = 4;
            if (m_ver >= EFDCVersion.ver_7300) dTime += 4;
            bool isOpened = IsOpened;
            if (!isOpened) Open(false);

            long pos = m_HeaderSize + timeIdx * m_BlockSize + 4 + dTime;
            m_Stream.Position = pos;
            float ret = m_Reader.ReadSingle();

            if (!isOpened) Close();

            return ret;
        }

        /// <summary>
        /// Files before 8300 lack this field, so int.MinValue is returned. Otherwise the int at
        /// block offset 16 is read, after the leading field, the 8-byte time and the 4-byte step.
        /// </summary>
        public int GetLMin(int timeIdx)
        {
            int dTime = 4;
            if (m_ver < EFDCVersion.ver_8300) return int.MinValue;
            dTime += 4;
            bool isOpened = IsOpened;
            if (!isOpened) Open(false);

            long pos = m_HeaderSize + timeIdx * m_BlockSize + 4 + 4 + dTime;
            m_Stream.Position = pos;
            int ret = m_Reader.ReadInt32();

            if (!isOpened) Close();

            return ret;
        }
        #endregion ReadData

        /// <summary>
        /// Returns values shaped [cell][step][0] for steps timeIdxBegin to timeIdxEnd inclusive;
        /// when cellIdx is null, all LC cells of the model grid are read. Cached rows are used
        /// where present, and other values are read one cell at a time. For example, begin 5 and
        /// end 7 give 3 steps.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(Parameters parId, int timeIdxBegin, ref int timeIdxEnd, int[] cellIdx)
        {
            bool isOpened = m_IsOpened;
            if (!isOpened) Open(false);

            int TS = timeIdxEnd - timeIdxBegin + 1;
            int cellid;
            int IJ = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            float[][][] ret = null;
            ArrayResize.Resize3D(ref ret, IJ, TS, 1);
            for (int ts = 0; ts < TS; ts++)// Time
            {
                int t = ts + timeIdxBegin;

                for (int c = 0; c < IJ; c++)
                {
                    cellid = cellIdx == null ? c : cellIdx[c];

                    if (m_Depth[t] != null)
                    {
                        ret[c][ts][0] = m_Depth[t][cellid];
                    }
                    else
                    {
                        var pos = m_HeaderSize + t * m_BlockSize + m_FieldOffset + cellid * 4;
                        m_Stream.Position = pos;
                        ret[c][ts][0] = m_Reader.ReadSingle();
                    }
                }
            }

            if (!isOpened) Close();

            return ret;
        }

    }
}
