/*
 * Reads a binary velocity output file whose layout depends on a version number, and returns
 * velocity components per cell and per layer. Open with scanning on picks a ScanData method by
 * m_ver. That method reads the grid sizes and the four boundary factor arrays, then sets the
 * header, block, field, layer and cell sizes. Every reader locates a snapshot at header size plus
 * time index times block size plus field offset. ReadData and ReadCellData then pass the raw
 * components through RotateVelocity, which blends each cell with its north and east neighbours;
 * ReadData also caches the whole-grid result in m_Vel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Velocity reader built on Output. A scan must run before any read, because the scan fills the
    /// size and offset fields that all the readers use.
    /// </summary>
    public class OutputVel : Output
    {
        /// <summary>
        /// Bytes of one stored velocity component (a float).
        /// </summary>
        private const int m_Sizeof = sizeof(float);

        /// <summary>
        /// East factors, one float per entry, m_LC + 3 entries, read from the file header by
        /// ReadBoundaryFactors; RotateVelocity indexes them by cell ID.
        /// </summary>
        public float[] RSSBCE;
        /// <summary>
        /// West factors, laid out like RSSBCE; they weight the cell's own x component in the
        /// rotation.
        /// </summary>
        public float[] RSSBCW;
        /// <summary>
        /// South factors, laid out like RSSBCE; they weight the cell's own y component in the
        /// rotation.
        /// </summary>
        public float[] RSSBCS;
        /// <summary>
        /// North factors, laid out like RSSBCE; they weight the north neighbour's y component in
        /// the rotation.
        /// </summary>
        public float[] RSSBCN;
        /// <summary>
        /// Rotated whole-grid field as [component][cell][layer], written by
        /// RotateVelocity(float[][][]). The ReadField methods return it unchanged when m_TimeIdx
        /// equals the requested index.
        /// </summary>
        protected float[][][] m_Vel;

        /// <summary>
        /// When fileName is empty, the default name VEL3TLB.OUT in the model work path is used. The
        /// header size 20, field offset 12 and time offset 4 set here are only defaults until a
        /// scan replaces them.
        /// </summary>
        public OutputVel(Model model, string fileName="")
            : base(model, fileName)
        {
            m_model = model;
            m_HeaderSize = 20;
            m_FieldOffset = 12;
            m_TimeOffset = 4;
            if (string.IsNullOrEmpty(fileName))
            {
                m_FileName = Path.Combine(model.WorkPath, $"VEL3TLB.OUT");
            }
            ComputedSGZ = true;
        }

        /// <summary>
        /// Nothing happens when fileName does not exist on disk. The scan runs only when the base
        /// open succeeded, scanning was asked for, and no earlier scan completed.
        /// </summary>
        public override void Open(string fileName, bool isScan = false)
        {
            if (!File.Exists(m_FileName))
            {
                m_FileName = Path.Combine(m_model.WorkPath, $"VEL3TLB.OUT");
            }
            if (!File.Exists(fileName))
            {
                return;
            }
            base.Open(fileName);
            if (m_IsOpened && isScan && !m_IsScanned)
            {
                // Parameters are cleared first because every ScanData method registers them again
                // through AddParam.
                m_items.Clear();
                // Version branches run from newest to oldest, so each m_ver matches the first
                // threshold it reaches. For example, 8350 takes the 8300 branch, which uses
                // ScanData8300 only when the grid IGRIDV is above zero and ScanData7300 otherwise.
                if (m_ver >= 8400)
                    m_IsScanned = ScanData8400();
                else if (m_ver >= 8300)
                    m_IsScanned = (m_model.Grid.IGRIDV > 0) ? ScanData8300() : ScanData7300();
                else if (m_ver >= 7300)
                    m_IsScanned = ScanData7300();
                else if (m_ver >= 7202)
                    m_IsScanned = ScanData7202();
                else if (m_ver >= 103)
                    m_IsScanned = ScanData1030();
                else if (m_ver >= 102)
                    m_IsScanned = ScanData1020();
                else
                    m_IsScanned = ScanData0000();

                ForceSGZ = false;
                if (m_ver < 8400) // early bug in the code force different blocksize for jvars, fixed on version and up
                {
                    // For versions below 8400, this replaces the block size the scan just computed
                    // with one summed from the grid's cells.
                    m_BlockSize = Get_BlockSzize();

                }
                // The name is recorded only after a scan, so a plain open keeps the earlier
                // m_FileName.
                m_FileName = fileName;
            }
        }
        /// <summary>
        /// Header fields are read in a fixed order: header size, block size, IGRIDV, the 3D cell
        /// count, IC, JC, KC and LC. The boundary factors follow them directly, so changing that
        /// order shifts every later read.
        /// </summary>
        public bool ScanData8400()
        {
            m_HeaderSize = m_Reader.ReadInt32();
            m_BlockSize = m_Reader.ReadInt32();
            m_IGRIDV = m_Reader.ReadInt32();
            m_Cell3D = m_Reader.ReadInt32();
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();

            ReadBoundaryFactors();
            m_TimeIsDouble = true;
            m_TimeOffset = 4;
            m_FieldOffset = 16;

            int s = 0;
            // The value returned by AddParam is not kept here, so VelX also starts from s = 0.
            // Each component parameter then passes its returned value on to the next one.
            this.AddParam(Parameters.VelVec, 3, m_KC, 1, 0, typeof(float), 3 * this.m_Cell3D, s);
            s = AddParam(Parameters.VelX, 1, m_KC, 3, 0, typeof(float), m_Cell3D, s);
            s = AddParam(Parameters.VelY, 1, m_KC, 3, 1, typeof(float), m_Cell3D, s);
            s = AddParam(Parameters.VelZ, 1, m_KC, 3, 2, typeof(float), m_Cell3D, s);
            m_LayerSize = 12;
            // A cell size of zero marks the 8400 layout, where the per-cell length varies and is
            // not a fixed multiple.
            m_CellSize = 0;
            // The field is the whole block minus its time prefix. For example, a block size of 616
            // with field offset 16 gives a field of 600 bytes.
            m_FieldSize = m_BlockSize - m_FieldOffset;
            return true;
        }
        /// <summary>
        /// Builds the snapshot byte length from the grid: a 12-byte prefix plus 4-byte floats,
        /// three per layer when m_ver is above 101 and two otherwise, and 4 more bytes from version
        /// 7300 on. Without SGZ every cell counts KC layers. For example, version 8300 with KC = 5
        /// and m_LC = 10 gives 12 + 3*4*5*10 + 4 = 616.
        /// </summary>
        public long Get_BlockSzize()
        {
            long blockSize = 0;
            blockSize = 12;
            if (m_ver > 101)
            {
                if (IsSGZ(ForceSGZ))
                {
                    for (int i = 0; i < m_LC; i++)
                    {
                        // With SGZ each cell stores only layers KL through KC. For KC = 5 and KL =
                        // 3 that is 3 layers, or 36 bytes.
                        blockSize += 3 * 4 * (KC - m_model.Grid.Cells[i].KL + 1);
                    }
                }
                else
                {
                    blockSize += 3 * 4 * KC * m_LC;
                }
            }
            else
            {
                if (IsSGZ(ForceSGZ))
                {
                    for (int i = 0; i < m_LC; i++)
                    {
                        blockSize += 2 * 4 * (KC - m_model.Grid.Cells[i].KL + 1);
                    }
                }
                else
                {
                    blockSize += 2 * 4 * KC * m_LC;
                }
            }

            if (m_ver >= 7300)
            {
                blockSize += 4;
            }

            return blockSize;
        }
        /// <summary>
        /// Reads the header size, then IC, JC, KC and LC, then the boundary factors, in that order.
        /// Components are interleaved per layer, which is why VelX, VelY and VelZ are registered at
        /// byte offsets 0, 4 and 8.
        /// </summary>
        public bool ScanData8300()
        {
            // Finite header section
            var headerSize = m_Reader.ReadInt32();
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();

            ReadBoundaryFactors();

            TotalCells3D(this.LC);

            this.AddParam(Parameters.VelVec, 3, this.m_KC, 1, 0, typeof(float), 3 * this.m_KC, 0);
            this.AddParam(Parameters.VelMag, 3, this.m_KC, 1, 0, typeof(float), 3 * this.m_KC, 0);
            this.AddParam(Parameters.VelMagXYZ, 3, this.m_KC, 1, 0, typeof(float), 3 * this.m_KC, 0);
            this.AddParam(Parameters.VelX, 1, this.m_KC, 3, 0, typeof(float), this.m_KC, 0);
            this.AddParam(Parameters.VelY, 1, this.m_KC, 3, 1, typeof(float), this.m_KC, 4);
            this.AddParam(Parameters.VelZ, 1, this.m_KC, 3, 2, typeof(float), this.m_KC, 8);
            m_TimeIsDouble = true;
            m_HeaderSize = headerSize;
            m_TimeOffset = 4;
            m_FieldOffset = 16;
            // Three floats per layer, so 12 bytes. For KC = 5 and m_LC = 10, a cell is 60 bytes,
            // the field 600 bytes and the block 616 bytes.
            m_LayerSize = 3 * m_Sizeof;
            m_CellSize = m_KC * m_LayerSize;
            m_FieldSize = m_LC * m_CellSize;
            m_BlockSize = m_FieldSize + m_FieldOffset;
            return true;
        }
        /// <summary>
        /// The leading header size is read only to move the reader past it; m_HeaderSize is then
        /// computed from the grid instead.
        /// </summary>
        public bool ScanData7300()
        {
            // Finite header section
            var headerSize = m_Reader.ReadInt32();
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();

            ReadBoundaryFactors();
            // Parameters
            this.AddParam(Parameters.VelVec, 3, this.m_KC, 1, 0, typeof(float), 3 * this.m_KC, 0);
            this.AddParam(Parameters.VelX, 1, this.m_KC, 3, 0, typeof(float), this.m_KC, 0);
            this.AddParam(Parameters.VelY, 1, this.m_KC, 3, 1, typeof(float), this.m_KC, 4);
            this.AddParam(Parameters.VelZ, 1, this.m_KC, 3, 2, typeof(float), this.m_KC, 8);
            m_LayerSize = 3 * m_Sizeof;
            m_CellSize = m_KC * m_LayerSize;
            // 24 fixed bytes plus four float arrays of m_LC + 3 entries each. For m_LC = 10 that
            // is 24 + 208 = 232 bytes.
            m_HeaderSize = 4 * 3 * 2 + 4 * (m_LC + 3) * 4;
            m_FieldOffset = 16;
            m_TimeOffset = 4;
            m_TimeIsDouble = true;
            m_FieldSize = m_LC * m_CellSize;
            m_BlockSize = m_FieldSize + m_FieldOffset;
            return true;
        }
        /// <summary>
        /// Same layout as version 7300, except the time prefix is 12 bytes and the time is read as
        /// a float rather than a double.
        /// </summary>
        public bool ScanData7202()
        {
            // Finite header section
            var headerSize = m_Reader.ReadInt32();
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();

            ReadBoundaryFactors();

            // Parameters
            this.AddParam(Parameters.VelVec, 3, this.m_KC, 1, 0, typeof(float), 3 * this.m_KC, 0);
            this.AddParam(Parameters.VelX, 1, this.m_KC, 3, 0, typeof(float), this.m_KC, 0);
            this.AddParam(Parameters.VelY, 1, this.m_KC, 3, 1, typeof(float), this.m_KC, 4);
            this.AddParam(Parameters.VelZ, 1, this.m_KC, 3, 2, typeof(float), this.m_KC, 8);
            m_LayerSize = 3 * m_Sizeof;
            m_CellSize = m_KC * m_LayerSize;
            m_HeaderSize = 4 * 3 * 2 + 4 * (m_LC + 3) * 4;
            m_FieldOffset = 3 * 4;
            m_TimeOffset = 4;
            m_TimeIsDouble = false;
            m_FieldSize = m_LC * m_CellSize;
            m_BlockSize = m_FieldSize + m_FieldOffset;
            return true;
        }
        /// <summary>
        /// No leading header size int is read here; the grid sizes come first and the boundary
        /// factors follow.
        /// </summary>
        public bool ScanData1030()
        {
            // Finite header section
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();
            ReadBoundaryFactors();

            // Parameters
            this.AddParam(Parameters.VelVec, 3, this.m_KC, 1, 0, typeof(float), 3 * this.m_KC, 0);
            this.AddParam(Parameters.VelX, 1, this.m_KC, 3, 0, typeof(float), this.m_KC, 0);
            this.AddParam(Parameters.VelY, 1, this.m_KC, 3, 1, typeof(float), this.m_KC, 4);
            this.AddParam(Parameters.VelZ, 1, this.m_KC, 3, 2, typeof(float), this.m_KC, 8);
            m_LayerSize = 3 * m_Sizeof;
            m_CellSize = m_KC * m_LayerSize;
            // 20 fixed bytes plus the four factor arrays. For m_LC = 10 that is 20 + 208 = 228
            // bytes.
            m_HeaderSize = 4 * 5 + 4 * (m_LC + 3) * 4;
            m_FieldOffset = 3 * 4;
            m_TimeOffset = 4;
            m_TimeIsDouble = false;
            m_FieldSize = m_LC * m_CellSize;
            m_BlockSize = m_FieldSize + m_FieldOffset;
            return true;
        }
        /// <summary>
        /// Unlike version 1030, no boundary factors are read, so the RSSBC arrays keep whatever
        /// earlier values they had and the header is just 20 bytes.
        /// </summary>
        public bool ScanData1020()
        {
            // Finite header section
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();

            // Parameters
            this.AddParam(Parameters.VelVec, 3, this.m_KC, 1, 0, typeof(float), 3 * this.m_KC, 0);
            this.AddParam(Parameters.VelX, 1, this.m_KC, 3, 0, typeof(float), this.m_KC, 0);
            this.AddParam(Parameters.VelY, 1, this.m_KC, 3, 1, typeof(float), this.m_KC, 4);
            this.AddParam(Parameters.VelZ, 1, this.m_KC, 3, 2, typeof(float), this.m_KC, 8);
            m_LayerSize = 3 * m_Sizeof;
            m_CellSize = m_KC * m_LayerSize;
            m_HeaderSize = 4 * 5;
            m_FieldOffset = 3 * 4;
            m_TimeOffset = 4;
            m_TimeIsDouble = false;
            m_FieldSize = m_LC * m_CellSize;
            m_BlockSize = m_FieldSize + m_FieldOffset;
            return true;
        }
        /// <summary>
        /// Only two components are stored, so each layer holds 8 bytes and VelVec is registered
        /// with two classes.
        /// </summary>
        public bool ScanData0000()
        {
            // Finite header section
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();

            // Parameters
            this.AddParam(Parameters.VelVec, 2, this.m_KC, 1, 0, typeof(float), 2 * this.m_KC, 0);
            this.AddParam(Parameters.VelX, 1, this.m_KC, 2, 0, typeof(float), this.m_KC, 0);
            this.AddParam(Parameters.VelY, 1, this.m_KC, 2, 1, typeof(float), this.m_KC, 4);
            m_LayerSize = 2 * m_Sizeof;
            m_CellSize = m_KC * m_LayerSize;
            m_HeaderSize = 4 * 5;
            m_FieldOffset = 3 * 4;
            m_TimeOffset = 4;
            m_TimeIsDouble = false;
            m_FieldSize = m_LC * m_CellSize;
            m_BlockSize = m_FieldSize + m_FieldOffset;
            return true;
        }

        /// <summary>
        /// Reads four arrays back to back, each m_LC + 3 floats. For m_LC = 10, that is 13 floats
        /// or 52 bytes per array, and 208 bytes read in one call; BlockCopy then splits them by
        /// byte offset.
        /// </summary>
        private void ReadBoundaryFactors()
        {
            // Extended header section
            int n = m_LC + 3;
            RSSBCE = new float[n];
            RSSBCW = new float[n];
            RSSBCS = new float[n];
            RSSBCN = new float[n];

            int blockLen = n * 4;
            var buffer = m_Reader.ReadBytes(4 * blockLen);
            Buffer.BlockCopy(buffer, 0, RSSBCE, 0, blockLen);
            Buffer.BlockCopy(buffer, blockLen, RSSBCW, 0, blockLen);
            Buffer.BlockCopy(buffer, blockLen * 2, RSSBCS, 0, blockLen);
            Buffer.BlockCopy(buffer, blockLen * 3, RSSBCN, 0, blockLen);
        }
        /// <summary>
        /// Buffer layout for version 8400: each component fills its own plane of m_Cell3D floats,
        /// and within a plane the cells are packed with only their layers KL through KC.
        /// </summary>
        public float[][][] ReadField_8_4_0(Parameters parId, int timeIdx, int[] cellIdx = null)
        {

            if ((m_Vel != null) && (m_TimeIdx == timeIdx))
            {
                return m_Vel;
            }
            ReadBuffer(timeIdx);

            float[][][] vel = new float[3][][];
            for (int c = 0; c < 3; c++)
            {
                vel[c] = new float[m_LC][];
            }
            var c3 = this.m_Cell3D;
            for (int i = 0, offset = 0; i < this.m_LC; i++)
            {
                var c0 = m_model.Grid.Cells[i];
                var kl = c0.KL - 1;
                var len = this.m_KC - c0.KL + 1;
                for (int c = 0; c < 3; c++)
                {
                    vel[c][i] = new float[m_KC];
                    // The source position is the cell's running offset inside plane c. The
                    // destination starts at index kl, so layers below KL are left as allocated.
                    // For example, KC = 5 and KL = 3 copies 3 floats into indices 2 to 4.
                    Buffer.BlockCopy(m_Buffer, (offset + c * c3) * m_Sizeof, vel[c][i], kl * m_Sizeof, len * m_Sizeof);
                }
                offset += len;
            }
            return vel;
        }
        /// <summary>
        /// Buffer layout for version 8300: each cell is packed with only its active layers, and x,
        /// y and z are interleaved within each layer.
        /// </summary>
        public float[][][] ReadField_8_3_0(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            if ((m_Vel != null) && (m_TimeIdx == timeIdx))
            {
                return m_Vel;
            }
            ReadBuffer(timeIdx);

            float[][][] vel = ArrayResize.New<float>(3, m_LC, m_KC);
            int kl;
            int offset = 0;
            int start = 0;
            for (int i = 0; i < m_LC; i++)
            {
                var cell = m_model.Grid.Cells[i];
                kl = cell.KL - 1;
                var len = m_KC - cell.KL + 1;
                for (int k = kl; k < m_KC; k++)
                {
                    // The layer position within the cell is 12 bytes per layer above kl, counted
                    // from the cell's start.
                    offset = start + 3 * (k - kl) * m_Sizeof;
                    for (int c = 0; c < 3; c++)
                    {
                        vel[c][i][k] = BitConverter.ToSingle(m_Buffer, offset);
                        offset += m_Sizeof;
                    }
                }
                // Moves past this cell's len layers of three floats. For example, len = 3 advances
                // 36 bytes.
                start += 3 * len * m_Sizeof;
            }
            return vel;
        }
        /// <summary>
        /// Here every cell occupies a fixed count * m_KC floats whatever its KL, so the position of
        /// a cell depends only on its index.
        /// </summary>
        public float[][][] ReadField_7_3_0(Parameters parId, int timeIdx, int[] cellIdx = null)
        {

            if ((m_Vel != null) && (m_TimeIdx == timeIdx))
            {
                return m_Vel;
            }
            ReadBuffer(timeIdx);
            float[][][] vel = ArrayResize.New<float>(3, m_LC, m_KC);
            // Three components when the version is above 101, two otherwise; with two, vel[2] is
            // left as allocated.
            int count = m_ver > 101 ? 3 : 2;
            int offset = 0;

            for (int i = 0; i < m_LC; i++)
            {
                var cell = m_model.Grid.Cells[i];
                // With SGZ, layers below the cell's KL are skipped but still take up space in the
                // buffer.
                var kl = (IsSGZ(false)) ? m_model.Grid.Cells[i].KL - 1 : 0;
                for (int k = kl; k < m_KC; k++)
                {
                    // only copy active layers
                    offset = (i * count * m_KC + k * count) * 4;
                    for (int c = 0; c < count; c++)
                    {
                        vel[c][i][k] = BitConverter.ToSingle(m_Buffer, offset);
                        offset += 4;
                    }
                }
            }
            return vel;
        }

        /// <summary>
        /// Combines each cell's own components with those of its east neighbour (x) and north
        /// neighbour (y), weighted by the boundary factors indexed by cell ID. Each average is then
        /// mixed by the cell's CUE/CVE and CUN/CVN coefficients. For example, with RSSBCE = RSSBCW
        /// = 1, an east x of 2 and an own x of 4, tempu = 3. The z component is copied unchanged.
        /// </summary>
        public void RotateVelocity(float[][][] V)
        {
            m_Vel = ArrayResize.New<float>(3, m_LC, m_KC);
            int i1, i, l;
            for (int LL = 0; LL < m_LC; LL++)
            {
                Cell cell = m_model.Grid.Cells[LL];
                Cell north = cell.North;
                Cell east = cell.East;
                l = cell.ID;
                // Neighbour IDs are converted to zero-based array indices; -1 marks a missing
                // neighbour, whose contribution is taken as 0.
                i1 = (north != null) ? north.ID - 1 : -1;
                i = (east != null) ? east.ID - 1 : -1;
                for (int k = cell.KL - 1; k < m_KC; k++)
                {
                    float UKE = (east == null) ? 0 : V[0][i][k];
                    float VLE = (north == null) ? 0 : V[1][i1][k];

                    float tempu = 0.5f * (RSSBCE[l] * UKE + RSSBCW[l] * V[0][LL][k]);
                    float tempv = 0.5f * (RSSBCN[l] * VLE + RSSBCS[l] * V[1][LL][k]);
                    m_Vel[0][LL][k] = (cell.CUE) * tempu + cell.CVE * tempv;
                    m_Vel[1][LL][k] = (cell.CUN) * tempu + cell.CVN * tempv;
                    m_Vel[2][LL][k] = V[2][LL][k];
                }
            }

        }
        /// <summary>
        /// Per-cell form of the rotation, used on a compacted array. LL, LE and LN are positions
        /// inside values, while i is the output row, so the input and output can have different
        /// cell orders.
        /// </summary>
        public void RotateVelocity(Cell cell, float[][][] values, ref float[][][] result, int i, int LL, int LE, int LN)
        {
            if (cell == null)
            {
                return;
            }
            int l = cell.ID;
            for (int k = cell.KL - 1; k < m_KC; k++)
            {
                float UKE = (LE == -1) ? 0 : values[0][LE][k];
                float VLE = (LN == -1) ? 0 : values[1][LN][k];
                float tempu = 0.5f * (RSSBCE[l] * UKE + RSSBCW[l] * values[0][LL][k]);
                float tempv = 0.5f * (RSSBCN[l] * VLE + RSSBCS[l] * values[1][LL][k]);
                result[0][i][k] = (cell.CUE) * tempu + cell.CVE * tempv;
                result[1][i][k] = (cell.CUN) * tempu + cell.CVN * tempv;
                result[2][i][k] = values[2][LL][k];
            }
        }
        /// <summary>
        /// Reads one cell's layers for one snapshot straight from the stream. It returns null when
        /// the parameter is unknown, inactive, the file is not open, or timeIdx is out of range.
        /// </summary>
        public override float[][] ReadCellValues(Parameters parId, int cellIdx, int timeIdx, int cmpIdx = -1)
        {
            int nt = SnapShots;
            if (!m_items.ContainsKey(parId))
            {
                return null;
            }
            var item = m_items[parId];
            if (!(!m_IsOpened || item == null || !item.Active || (timeIdx < 0 || timeIdx > nt)))
            {
                int lm = item.Layers;
                int classes = item.Classes;
                float[][] values = new float[classes][];
                for (int d = 0; d < classes; d++)
                {
                    values[d] = new float[lm];
                }
                // The same snapshot arithmetic used by every reader: header, then timeIdx whole
                // blocks, then the time prefix.
                long offset = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
                // Floats per layer, for example 3 for a 12-byte layer.
                int stride = m_LayerSize / m_Sizeof;

                if (IsSGZ(ForceSGZ))
                {
                    // With SGZ the cell position comes from GetCellPositionSGZ and is scaled by
                    // the layer stride.
                    offset += GetCellPositionSGZ(cellIdx) * stride;
                }
                else
                {
                    offset += cellIdx * m_CellSize;
                }

                // For a single-component request, comp shifts which interleaved float is kept. For
                // VelY with stride 3, n = 0 gives c = -1 and is skipped, n = 1 gives c = 0 and is
                // stored, and n = 2 gives c = 1, which is not below classes and is skipped.
                int comp = (classes == 1 && parId == Parameters.VelY) ? 1 : (classes == 1 && parId == Parameters.VelZ) ? 2 : 0;
                m_Stream.Position = offset;
                for (int L = 0; L < lm; L++)
                {
                    for (int n = 0; n < stride; n++)
                    {
                        float v = m_Reader.ReadSingle();
                        int c = n - comp;
                        if (c >= 0 && c < classes)
                        {
                            values[c][L] = v;
                        }
                    }
                }
                return values;

            }
            return null;
        }
        /// <summary>
        /// Whole-grid read: returns null for a time index beyond SnapShots or an empty cell list.
        /// Any non-null cellIdx is sent to ReadCellData instead.
        /// </summary>
        public override float[][][] ReadData(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            float[][][] output = null;

            if (timeIdx > SnapShots)
            {
                return null;
            }
            int cellCount = cellIdx == null ? m_LC : cellIdx.Length;
            if (cellCount == 0)
            {
                return null;
            }
            if (cellIdx != null)
            {
                return ReadCellData(parId, timeIdx, cellIdx);
            }

            // Each version branch yields raw, unrotated components, except a cached m_Vel returned
            // by the ReadField method.
            if (m_ver >= 8400)
            {
                output = ReadDataWC_084(Parameters.VelVec, timeIdx, true);
            }
            else if (m_ver >= 8300)
            {
                output = ReadData083(parId, timeIdx);
            }
            else
            {
                output = ReadField_7_3_0(parId, timeIdx, cellIdx);
            }
            // Rotation stores its result in m_Vel. A reference that is already m_Vel is therefore
            // not rotated a second time.
            if (output != m_Vel)
            {
                RotateVelocity(output);
            }

            switch (parId)
            {
                case Parameters.Velocity:
                case Parameters.VelVec:
                case Parameters.VelMag:
                case Parameters.VelDir:
                case Parameters.VelFlow:
                case Parameters.VelMagXYZ:

                    // Vector and derived parameters all receive the three rotated components;
                    // single-component parameters wrap just one of them.
                    return GetDataForSelectedCells(m_Vel, 3, m_KC, cellIdx);
                case Parameters.VelX:
                    return GetDataForSelectedCells(new float[][][] { m_Vel[0] }, 1, m_KC, cellIdx);

                case Parameters.VelY:
                    return GetDataForSelectedCells(new float[][][] { m_Vel[1] }, 1, m_KC, cellIdx);

                case Parameters.VelZ:
                    return GetDataForSelectedCells(new float[][][] { m_Vel[2] }, 1, m_KC, cellIdx);

            }

            return null;
        }

        /// <summary>
        /// Reads raw components for a list of cells, using the 8400 reader for version 8400 and up
        /// and the 8300-style reader below that.
        /// </summary>
        public float[][][] ReadCellDataOutput(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            if (m_ver >= 8400)
            {
                return ReadCell_084(parId, timeIdx, cellIdx, true);
            }
            return ReadData083_Cell(parId, timeIdx, cellIdx);
        }
        /// <summary>
        /// The rotation needs each cell's north and east neighbours, so those are added to the read
        /// list. For example, for cell index 4 with north ID 9 and east ID 6, the list is {4, 8,
        /// 5}.
        /// </summary>
        public override float[][][] ReadCellData(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            int LL;
            int LE;
            int LN;
            int n = cellIdx.Length;
            List<int> lst_idx = new List<int>();
            for (int j = 0; j < n; j++)
            {
                LL = cellIdx[j];
                var cell = m_model.Grid.Cells[LL];
                if (cell != null)
                {
                    lst_idx.Add(LL);
                    if (cell.North != null)
                    {
                        lst_idx.Add(cell.North.ID - 1);
                    }
                    if (cell.East != null)
                    {
                        lst_idx.Add(cell.East.ID - 1);
                    }
                }
            }
            // Duplicates are removed so that shared neighbours are read only once. IndexOf below
            // then maps each cell to its row in the compacted values.
            List<int> allcells = lst_idx.Distinct().ToList();
            var values = ReadCellDataOutput(Parameters.VelVec, timeIdx, allcells.ToArray());
            if (values == null)
            {
                return null;
            }

            var result = ArrayResize.New<float>(3, n, m_KC);
            for (int j = 0; j < n; j++)
            {
                LL = cellIdx[j];
                var cell = m_model.Grid.Cells[LL];
                if (cell == null)
                {
                    continue;
                }

                int i = allcells.IndexOf(LL);
                LN = (cell.North != null) ? allcells.IndexOf(cell.North.ID - 1) : -1;
                LE = (cell.East != null) ? allcells.IndexOf(cell.East.ID - 1) : -1;
                // Result rows follow the order of cellIdx; a null cell leaves its row as
                // allocated.
                RotateVelocity(cell, values, ref result, j, i, LE, LN);
            }
            switch (parId)
            {
                case Parameters.VelX:
                    return new float[][][] { result[0] };
                case Parameters.VelY:
                    return new float[][][] { result[1] };
                case Parameters.VelZ:
                    return new float[][][] { result[2] };
            }
            return result;
        }

        /// <summary>
        /// Opens the file temporarily when it is not already open and closes it again afterwards,
        /// so the caller's open state is kept. One whole field is read in a single call before it
        /// is decoded.
        /// </summary>
        public float[][][] ReadData083(Parameters parId, int timeIdx)
        {
            float[][][] output = null;
            bool wasOpened = m_IsOpened;
            if (!wasOpened)
            {
                Open(false);
            }
            long offset = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
            m_Stream.Position = offset;
            byte[] buffer = m_Reader.ReadBytes((int)m_FieldSize);
            if (!wasOpened)
            {
                Close();
            }
            int idx = 0;
            int kl;
            ArrayResize.Resize3D(ref output, 3, m_LC, m_KC);
            for (int i = 0; i < m_LC; i++)
            {
                // Without SGZ every cell starts at layer 0; with SGZ decoding starts at the cell's
                // KL.
                kl = (IsSGZ(false)) ? m_model.Grid.Cells[i].KL - 1 : 0;
                offset = GetData(offset, kl, m_KC, 3, i, buffer, ref idx, ref output, parId == Parameters.VelVec, false);
            }
            return output;
        }
        /// <summary>
        /// Seeks to each requested cell separately, instead of reading the whole field, and writes
        /// it to row ij of the output.
        /// </summary>
        public float[][][] ReadData083_Cell(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            int kl;
            var count = m_ver > 101 ? 3 : 2;
            int cellCount = cellIdx.Length;
            float[][][] output = null;
            ArrayResize.Resize3D(ref output, count, cellCount, m_KC);
            long offset0 = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
            bool wasOpened = m_IsOpened;
            if (!wasOpened)
            {
                Open(false);
            }
            long location = offset0;
            Cell cell = null;
            for (int ij = 0; ij < cellCount; ij++)
            {
                int i = cellIdx == null ? ij : cellIdx[ij];
                if (i >= 0)
                {
                    cell = m_model.Grid.Cells[i];
                }
                if (cell != null)
                {
                    kl = cell.KL - 1;
                    if (!IsSGZ(false))
                    {
                        // Fixed-size layout: the cell lies at index times the cell size. With SGZ
                        // the position comes from GetCellPositionSGZ scaled by the component
                        // count.
                        offset0 = location + i * m_CellSize;
                    }
                    else
                    {
                        offset0 = location + GetCellPositionSGZ(i) * count;
                    }
                    GetCellData_083(ref offset0, ref m_Stream, ref m_Reader, kl, m_KC, count, cellCount, ij, ref output, parId == Parameters.VelVec, false);
                }
            }
            if (!wasOpened)
            {
                Close();
            }

            return output;
        }
        /// <summary>
        /// ReadData already applies the rotation, so a non-null result from it is returned as it
        /// is.
        /// </summary>
        public float[][][] GetRotatedVelocity(Grid grd, int timeIdx)
        {
            int LC = grd.LC;
            int KC = grd.KC;
            var values = ReadData(Parameters.VelVec, timeIdx, null);
            if (values != null)
            {
                return values;
            }
            float[][][] velocity = null;
            ArrayResize.Resize3D(ref velocity, 3, LC, KC);
            int i1, i;
            for (int LL = 0; LL < LC; LL++)
            {
                Cell cell = grd.Cells[LL];
                Cell north = cell.North;
                Cell east = cell.East;
                i1 = (north != null) ? north.ID - 1 : -1;
                i = (east != null) ? east.ID - 1 : -1;
                RotateVelocity(cell, values, ref velocity, LL, LL, i, i1);
            }
            return velocity;
        }

        /// <summary>
        /// Reads the whole grid when no cell list is given, and otherwise reads only the listed
        /// cells together with their neighbours.
        /// </summary>
        public float[][][] GetVelocityField(Grid grd, int timeIdx, int[] cellIdx = null)
        {
            if (cellIdx == null)
            {
                return GetRotatedVelocity(grd, timeIdx);
            }
            else
            {
                return ReadCellData(Parameters.VelVec, timeIdx, cellIdx);
            }
        }
    }
}
