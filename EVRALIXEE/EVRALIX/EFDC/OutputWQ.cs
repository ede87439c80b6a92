/*
 * Reads a binary water quality output file whose header layout depends on a version number,
 * records which variables were saved, and returns float values for whole fields, chosen cells, one
 * cell or a time series. Open picks one of seven header scanners by m_ver. Each scanner fills the
 * state every reader relies on: layer and cell counts, m_Cell3D, m_IWQ, iWQSaved, nWQSaved and the
 * header, block and field sizes. A snapshot's values start at header size plus time index times
 * block size plus the time field. From version 8400 each saved variable is one contiguous run over
 * all cells; earlier files interleave all saved variables within each cell layer.
 */
using EVRALIX.EFDC.Parameter;
using System;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EFDC {
    /// <summary>
    /// It represent data block of the EFDC water quality ouput file (.WQO). 
    /// The file holds a number of segments of data. Each of the segment 
    /// contains water quality variables of model grids. 
    /// Each segment represents one snap shot of data at a specific 
    /// simulation time.
    /// </summary>
    public class OutputWQ : Output {
        /// <summary>
        /// water quality variable number
        /// </summary>
        protected int m_NWQVAR;

        /// <summary>
        /// algae class number
        /// </summary>
        protected int m_NALGAE;

        /// <summary>
        /// Zooplankton number
        /// </summary>
        protected int m_NZOOPL;

        /// <summary>
        /// indicate which WQ variables are turned on
        /// </summary>
        protected int[] m_IWQ;

        /// <summary>
        /// the number of the wq variables save for each cell
        /// </summary>
        public int nWQSaved;

        /// <summary>
        /// record the type of wq variable from the save index eg. wqv[0] can be index of "Total_Pathogen"
        /// </summary>
        public int[] iWQSaved;

        /// <summary>
        /// the number of biota
        /// </summary>
        public int nBiota;

        /// <summary>
        /// water quality variable number
        /// </summary>
        public int NWQV { get => m_NWQVAR; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Model object</param>
        /// <param name="fileName">water quality output file</param>
        public OutputWQ(Model model, string fileName = "") : base(model, fileName) {
            // Sets defaults that hold until a header is scanned: m_NWQVAR starts at 22, and the
            // time field takes 4 bytes at the start of each block. Every scanner overwrites
            // m_NWQVAR and m_FieldOffset.
            ComputedSGZ = true;
            m_NWQVAR = 22;
            m_model = model;
            m_TimeOffset = 0;
            m_FieldOffset = 4;
            // With no name given, the reader targets WQWQ3D.OUT in the model's work path; Open
            // switches to WQKEFF.OUT in the same folder when that file is absent.
            if (string.IsNullOrEmpty(fileName)) {
                base.m_FileName = Path.Combine(model.WorkPath, "WQWQ3D.OUT");
            }
        }

        /// <summary>
        /// Open the output file and langue all essential information.
        /// </summary>
        /// <param name="fileName">.BIN file</param>
        public override void Open(string fileName, bool isScan = false) {
            // The fallback only changes m_FileName. Whether Open goes on is decided by the
            // fileName argument, and m_FileName takes that argument at the end of a scan.
            if (!File.Exists(base.m_FileName)) {
                base.m_FileName = Path.Combine(m_model.WorkPath, "WQKEFF.OUT");
            }
            if (!File.Exists(fileName)) {
                return;
            }
            base.Open(fileName, false);
            // Scanning happens only when the base reports the file open, a scan was asked for and
            // no scan has run yet. A second Open with isScan true therefore keeps the items from
            // the first scan.
            if (!m_IsOpened || !isScan || m_IsScanned) {
                return;
            }
            // Items are cleared first so that parameters registered from an earlier header do not
            // remain; each scanner registers its own items through AddParam.
            m_items.Clear();
            // Versions are integers tested from newest down, so a file goes to the scanner for the
            // highest threshold it reaches. For example 10400 goes to ScanData10300 and 8350 to
            // the 8300 branch.
            if (m_ver >= 10300) {
                m_IsScanned = ScanData10300();
            } else if (m_ver >= 8400) {
                m_IsScanned = ScanData8400();
            } else if (m_ver >= 8300) {
                // Within 8300 to 8399 the model grid decides: IGRIDV above zero selects
                // ScanData8300, otherwise the 7300 layout is assumed.
                m_IsScanned = (m_model.Grid.IGRIDV > 0 ? ScanData8300() : ScanData7300());
            } else if (m_ver >= 7300) {
                m_IsScanned = ScanData7300();
            } else if (m_ver >= 102) {
                m_IsScanned = ScanData102();
            } else if (m_ver == 100) {
                m_IsScanned = ScanData100();
            } else {
                m_IsScanned = (m_IsScanned = ScanData());
            }
            // Below 8400 the block size is computed from the grid and saved-variable count,
            // replacing the value ScanData8300 set; from 8400 on the block size read from the
            // header is kept.
            if (m_ver < 8400) {
                m_BlockSize = GetBlockSize();
            }
            // Reached only after a scan attempt; the earlier returns leave m_FileName as it was.
            base.m_FileName = fileName;
        }

        /// <summary>
        /// Compute the size in bytes of one data block of a snap shot.
        /// </summary>
        public long GetBlockSize() {
            // Depends on m_LC, m_KC and nWQSaved, so it gives a meaningful size only after a
            // scanner set them. When IsSGZ reports true, cell i stores layers KL-1 to m_KC-1, that
            // is m_KC - KL + 1 values per saved variable. Example: m_LC 3, m_KC 5 and KL of 1, 3
            // and 5 give 5 + 3 + 1 = 9 layers; with nWQSaved 4 that is 9 × 4 × 4 = 144 bytes, plus
            // 4 for the time field gives 148.
            long result = 0;
            if (IsSGZ(ForceSGZ)) {
                for (int i = 0; i < m_LC; i++) {
                    result += (m_KC - m_model.Grid.Cells[i].KL + 1) * nWQSaved * 4;
                }
                result += 4L;
            } else {
                // Otherwise every cell stores all m_KC layers; with the same numbers this is 3 × 5
                // × 4 × 4 + 4 = 244 bytes.
                result = m_LC * m_KC * nWQSaved * 4 + 4;
            }
            // From version 7300 the time field is a double, so 4 more bytes are added, matching
            // the 8-byte m_FieldOffset those scanners set. The two examples become 152 and 248
            // bytes.
            if (m_ver >= 7300) {
                result += 4L;
            }
            return result;
        }

        /// <summary>
        /// Extract all essential information from .BIN file, which version is 10.3.00
        /// m_model, m_IGRIDV, m_IC, m_JC, m_KC, m_AC, m_DXYU.
        /// </summary>
        /// <returns></returns>
        public bool ScanData10300() {
            // Each read takes the next four bytes, so the order of these statements is the header
            // layout: header size, block size, IGRIDV, 3D cell count, IC, JC, KC, KB, LC, algae
            // count, zooplankton count, variable count, then one flag per variable.
            m_HeaderSize = m_Reader.ReadInt32();
            m_BlockSize = m_Reader.ReadInt32();
            m_IGRIDV = m_Reader.ReadInt32();
            m_Cell3D = m_Reader.ReadInt32();
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();
            m_NALGAE = m_Reader.ReadInt32();
            m_NZOOPL = m_Reader.ReadInt32();
            m_NWQVAR = m_Reader.ReadInt32();
            // num is how many leading flags map one by one onto parameter ids counted from RSED0;
            // flags beyond it are not registered singly but through the grouped WQ_Bio and WQ_Zoo
            // items.
            int num = 19;
            m_IWQ = new int[m_NWQVAR];
            iWQSaved = new int[m_NWQVAR];
            // In this version iWQSaved holds the flag index itself. Example: flags 1, 0, 1, 1 put
            // 0, 2 and 3 into the first three slots with -1 in the last, and raise nWQSaved by 3.
            for (int i = 0; i < m_NWQVAR; i++) {
                iWQSaved[i] = -1;
                m_IWQ[i] = m_Reader.ReadInt32();
                if (m_IWQ[i] > 0 && i < m_NWQVAR) {
                    iWQSaved[nWQSaved] = i;
                    nWQSaved++;
                }
            }
            // The header's 3D cell count is replaced by TotalCells3D(LC). Each saved variable is
            // one run of m_Cell3D floats, and the readers step from one variable to the next by
            // m_Cell3D × 4 bytes.
            m_Cell3D = TotalCells3D(LC);
            // Time is a double here, so values start 8 bytes into each block.
            m_TimeIsDouble = true;
            m_TimeOffset = 0;
            m_FieldOffset = 8;
            int num2 = 0;
            // num2 carries AddParam's return value into the next call, so items are registered one
            // after another in flag order.
            for (int j = 0; j < num; j++) {
                if (m_IWQ[j] > 0) {
                    num2 = AddParam(Parameters.RSED0 + j, 1, m_KC, 1, 0, typeof(float), m_Cell3D, num2);
                }
            }
            if (m_NALGAE > 0) {
                num2 = AddParam(Parameters.WQ_Bio, m_NALGAE, m_KC, 1, 0, typeof(float), m_NALGAE * m_Cell3D, num2);
            }
            if (m_model.IsZooplanktonOn && m_NZOOPL > 0) {
                num2 = AddParam(Parameters.WQ_Zoo, m_NZOOPL, m_KC, 1, 0, typeof(float), m_NZOOPL * m_Cell3D, num2);
            }
            // The field is the block minus the time field, and the WaterQuality item spans it as
            // m_FieldSize / 4 floats. Example: a 1008-byte block gives 1000 bytes, 250 floats.
            m_FieldSize = m_BlockSize - m_FieldOffset;
            AddParam(Parameters.WaterQuality, nWQSaved, m_KC, 1, 0, typeof(float), (int)(m_FieldSize / 4L), 0);
            return true;
        }

        /// <summary>
        /// Extract all essential information from .BIN file, which version is 8.4.00
        /// m_model, m_IGRIDV, m_IC, m_JC, m_KC, m_AC, m_DXYU.
        /// </summary>
        /// <returns></returns>
        public bool ScanData8400() {
            // Same header as 10.3.0 except that no algae or zooplankton counts appear between LC
            // and the variable count.
            m_HeaderSize = m_Reader.ReadInt32();
            m_BlockSize = m_Reader.ReadInt32();
            m_IGRIDV = m_Reader.ReadInt32();
            m_Cell3D = m_Reader.ReadInt32();
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();
            m_NWQVAR = m_Reader.ReadInt32();
            m_IWQ = new int[m_NWQVAR];
            iWQSaved = new int[m_NWQVAR];
            // flag becomes true as soon as any phytoplankton class in the model has mobility_flag
            // 1; it changes the id stored for flag index 21.
            bool flag = false;
            foreach (PhytoplanktonClass @class in m_model.PhytoModule.Classes) {
                if (@class.mobility_flag == 1) {
                    flag = true;
                    break;
                }
            }
            nWQSaved = 0;
            // Flag indices 0 to 2 are stored as 19 to 21 and each index i from 3 up as i - 3, so
            // the first three come last in id order. With a mobile class, index 21 is stored as 22
            // instead of 18. Example: flags on at 0, 1, 5 and 21 with a mobile class give iWQSaved
            // 19, 20, 2, 22 and nWQSaved 4.
            for (int i = 0; i < m_NWQVAR; i++) {
                iWQSaved[i] = -1;
                m_IWQ[i] = m_Reader.ReadInt32();
                if (m_IWQ[i] > 0) {
                    if (flag && i == 21) {
                        iWQSaved[nWQSaved] = 22;
                    } else {
                        iWQSaved[nWQSaved] = ((i < 3) ? (19 + i) : (i - 3));
                    }
                    nWQSaved++;
                }
            }
            m_Cell3D = TotalCells3D(LC);
            m_TimeIsDouble = true;
            m_TimeOffset = 0;
            m_FieldOffset = 8;
            int num = 0;
            nBiota = 0;
            // nBiota counts how many of the first three flags are on; those variables are
            // registered together as one WQ_Bio item ahead of the single ones.
            for (int j = 0; j < 3; j++) {
                if (m_IWQ[j] > 0) {
                    nBiota++;
                }
            }
            num = AddParam(Parameters.WQ_Bio, nBiota, m_KC, 1, 0, typeof(float), m_Cell3D, num);
            // Each later flag that is on becomes its own item with id RSED0 + (k - 3), the same
            // shift used for iWQSaved above.
            for (int k = 3; k < m_NWQVAR; k++) {
                if (m_IWQ[k] > 0) {
                    num = AddParam(Parameters.RSED0 + (k - 3), 1, m_KC, 1, 0, typeof(float), m_Cell3D, num);
                }
            }
            m_FieldSize = m_BlockSize - m_FieldOffset;
            AddParam(Parameters.WaterQuality, nWQSaved, m_KC, 1, 0, typeof(float), (int)(m_FieldSize / 4L), 0);
            return true;
        }

        /// <summary>
        /// Extract all essential information from .BIN file, which version is 8.3.00
        /// m_model, m_IGRIDV, m_IC, m_JC, m_KC, m_AC, m_DXYU.
        /// </summary>
        /// <returns></returns>
        private bool ScanData8300() {
            // This header carries only KC, KB and LC as grid sizes and no block size, so the block
            // layout is derived further down.
            m_HeaderSize = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();
            m_NWQVAR = m_Reader.ReadInt32();
            bool flag = false;
            foreach (PhytoplanktonClass @class in m_model.PhytoModule.Classes) {
                if (@class.mobility_flag == 1) {
                    flag = true;
                    break;
                }
            }
            m_IWQ = new int[m_NWQVAR];
            iWQSaved = new int[m_NWQVAR];
            nWQSaved = 0;
            for (int i = 0; i < m_NWQVAR; i++) {
                iWQSaved[i] = -1;
                m_IWQ[i] = m_Reader.ReadInt32();
                if (m_IWQ[i] > 0) {
                    if (flag && i == 21) {
                        iWQSaved[nWQSaved] = 22;
                    } else {
                        iWQSaved[nWQSaved] = ((i < 3) ? (19 + i) : (i - 3));
                    }
                    nWQSaved++;
                }
            }
            // Needs LC read just above.
            m_Cell3D = TotalCells3D(LC);
            int num = 0;
            int num2 = 0;
            nBiota = 0;
            for (int j = 0; j < 3; j++) {
                if (m_IWQ[j] > 0) {
                    nBiota++;
                }
            }
            // Here items receive nWQSaved as a further argument and a running item number from
            // num2. num is a running float count; both first items get offset 0, then num grows by
            // nBiota × m_Cell3D.
            AddParam(Parameters.WaterQuality, nWQSaved, m_KC, 1, num2++, typeof(float), m_Cell3D, num);
            AddParam(Parameters.WQ_Bio, nBiota, m_KC, nWQSaved, num2++, typeof(float), m_Cell3D, num / m_LC);
            num += nBiota * m_Cell3D;
            for (int k = 3; k < m_NWQVAR; k++) {
                if (m_IWQ[k] > 0) {
                    // For each single variable num grows by m_Cell3D before its item is added, and
                    // the value passed is num / m_LC after that increase.
                    num += m_Cell3D;
                    AddParam(Parameters.RSED0 + (k - 3), 1, m_KC, nWQSaved, num2++, typeof(float), m_Cell3D, num / m_LC);
                }
            }
            m_FieldOffset = 8;
            m_TimeIsDouble = true;
            // The header size read from the file is replaced by (m_NWQVAR + 6) × 4; for 22
            // variables that is 112 bytes.
            m_HeaderSize = (m_NWQVAR + 6) * 4;
            // After the loop num equals nWQSaved × m_Cell3D, since nBiota plus the single
            // variables counted equals nWQSaved. Example: m_Cell3D 100 and nWQSaved 4 give a
            // 1600-byte field and a 1608-byte block.
            m_LayerSize = 0;
            m_CellSize = 0;
            m_FieldSize = 4L * num;
            m_BlockSize = m_FieldSize + m_FieldOffset;
            return true;
        }

        /// <summary>
        /// Extract all essential information from .BIN file, which version is 7.3.00
        /// m_model, m_IGRIDV, m_IC, m_JC, m_KC, m_AC, m_DXYU.
        /// </summary>
        /// <returns></returns>
        private bool ScanData7300() {
            // Same header and flag mapping as ScanData8300; Open also uses this scanner for 8300
            // to 8399 files when the grid's IGRIDV is not positive.
            m_HeaderSize = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();
            m_NWQVAR = m_Reader.ReadInt32();
            bool flag = false;
            foreach (PhytoplanktonClass @class in m_model.PhytoModule.Classes) {
                if (@class.mobility_flag == 1) {
                    flag = true;
                    break;
                }
            }
            m_IWQ = new int[m_NWQVAR];
            iWQSaved = new int[m_NWQVAR];
            nWQSaved = 0;
            for (int i = 0; i < m_NWQVAR; i++) {
                iWQSaved[i] = -1;
                m_IWQ[i] = m_Reader.ReadInt32();
                if (m_IWQ[i] > 0) {
                    if (flag && i == 21) {
                        iWQSaved[nWQSaved] = 22;
                    } else {
                        iWQSaved[nWQSaved] = ((i < 3) ? (19 + i) : (i - 3));
                    }
                    nWQSaved++;
                }
            }
            int num = 0;
            int num2 = 0;
            nBiota = 0;
            for (int j = 0; j < 3; j++) {
                if (m_IWQ[j] > 0) {
                    nBiota++;
                }
            }
            // Each item is registered with a size argument of 1 and num carries AddParam's return
            // value. The final num becomes m_LayerSize, and m_CellSize is m_KC times it;
            // ReadTimeSeriesValues and ReadCellValues step to a cell by cellIdx × m_CellSize when
            // IsSGZ reports false.
            num = AddParam(Parameters.WQ_Bio, nBiota, m_KC, nWQSaved, num2++, typeof(float), 1, num);
            for (int k = 3; k < m_NWQVAR; k++) {
                if (m_IWQ[k] > 0) {
                    num = AddParam(Parameters.RSED0 + (k - 3), 1, m_KC, nWQSaved, num2++, typeof(float), 1, num);
                }
            }
            m_FieldOffset = 8;
            m_TimeIsDouble = true;
            m_HeaderSize = (m_NWQVAR + 6) * 4;
            m_LayerSize = num;
            m_CellSize = m_KC * m_LayerSize;
            // GetBlockSize needs m_LC, m_KC and nWQSaved, so it runs only after they are set, and
            // the field size follows from it.
            m_BlockSize = GetBlockSize();
            m_FieldSize = m_BlockSize - m_FieldOffset;
            return true;
        }

        /// <summary>
        /// Extract all essential information from .BIN file of an older version without version header.
        /// m_model, m_IGRIDV, m_IC, m_JC, m_KC, m_AC, m_DXYU.
        /// </summary>
        /// <returns></returns>
        private bool ScanData() {
            // A file without a version header starts straight with the variable count and the
            // flags, and carries no grid sizes.
            m_NWQVAR = m_Reader.ReadInt32();
            m_IWQ = new int[m_NWQVAR];
            iWQSaved = new int[m_NWQVAR];
            nWQSaved = 0;
            bool flag = false;
            foreach (PhytoplanktonClass @class in m_model.PhytoModule.Classes) {
                if (@class.mobility_flag == 1) {
                    flag = true;
                    break;
                }
            }
            for (int i = 0; i < m_NWQVAR; i++) {
                iWQSaved[i] = -1;
                m_IWQ[i] = m_Reader.ReadInt32();
                if (m_IWQ[i] > 0) {
                    if (flag && i == 21) {
                        iWQSaved[nWQSaved] = 22;
                    } else {
                        iWQSaved[nWQSaved] = ((i < 3) ? (19 + i) : (i - 3));
                    }
                    nWQSaved++;
                }
            }
            int num = 0;
            int num2 = 0;
            nBiota = 0;
            for (int j = 0; j < 3; j++) {
                if (m_IWQ[j] > 0) {
                    nBiota++;
                }
            }
            num = AddParam(Parameters.WQ_Bio, nBiota, m_KC, nWQSaved, num2++, typeof(float), 1, num);
            for (int k = 3; k < m_NWQVAR; k++) {
                if (m_IWQ[k] > 0) {
                    num = AddParam(Parameters.RSED0 + (k - 3), 1, m_KC, nWQSaved, num2++, typeof(float), 1, num);
                }
            }
            // The layer count, KB and cell count come from the model because the file does not
            // hold them.
            m_KC = m_model.Grid.KC;
            m_KB = m_model.KB;
            m_LC = m_model.Grid.LC;
            // Time is a 4-byte float in this layout, and the header size is (2 + m_NWQVAR) × 4, 96
            // bytes for 22 variables.
            m_FieldOffset = 4;
            m_TimeIsDouble = false;
            m_HeaderSize = (2 + m_NWQVAR) * 4;
            m_LayerSize = num;
            m_CellSize = m_KC * m_LayerSize;
            m_BlockSize = GetBlockSize();
            m_FieldSize = m_BlockSize - m_FieldOffset;
            return true;
        }

        /// <summary>
        /// Extract all essential information from .BIN file, which version is 1.0.2
        /// m_model, m_IGRIDV, m_IC, m_JC, m_KC, m_AC, m_DXYU.
        /// </summary>
        /// <returns></returns>
        private bool ScanData102() {
            // Same header fields as the 7.3.0 layout, but time is a 4-byte float, so the field
            // offset is 4; the header size is (6 + m_NWQVAR) × 4.
            m_HeaderSize = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();
            m_NWQVAR = m_Reader.ReadInt32();
            m_IWQ = new int[m_NWQVAR];
            iWQSaved = new int[m_NWQVAR];
            nWQSaved = 0;
            bool flag = false;
            foreach (PhytoplanktonClass @class in m_model.PhytoModule.Classes) {
                if (@class.mobility_flag == 1) {
                    flag = true;
                    break;
                }
            }
            for (int i = 0; i < m_NWQVAR; i++) {
                iWQSaved[i] = -1;
                m_IWQ[i] = m_Reader.ReadInt32();
                if (m_IWQ[i] > 0) {
                    if (flag && i == 21) {
                        iWQSaved[nWQSaved] = 22;
                    } else {
                        iWQSaved[nWQSaved] = ((i < 3) ? (19 + i) : (i - 3));
                    }
                    nWQSaved++;
                }
            }
            int num = 0;
            int num2 = 0;
            nBiota = 0;
            for (int j = 0; j < 3; j++) {
                if (m_IWQ[j] > 0) {
                    nBiota++;
                }
            }
            num = AddParam(Parameters.WQ_Bio, nBiota, m_KC, nWQSaved, num2++, typeof(float), 1, num);
            for (int k = 3; k < m_NWQVAR; k++) {
                if (m_IWQ[k] > 0) {
                    num = AddParam(Parameters.RSED0 + (k - 3), 1, m_KC, nWQSaved, num2++, typeof(float), 1, num);
                }
            }
            m_FieldOffset = 4;
            m_TimeIsDouble = false;
            m_HeaderSize = (6 + m_NWQVAR) * 4;
            m_LayerSize = num;
            m_CellSize = m_KC * m_LayerSize;
            m_BlockSize = GetBlockSize();
            m_FieldSize = m_BlockSize - m_FieldOffset;
            return true;
        }

        /// <summary>
        /// Extract all essential information from .BIN file, which version is 1.0.0.
        /// m_model, m_IGRIDV, m_IC, m_JC, m_KC, m_AC, m_DXYU.
        /// </summary>
        /// <returns></returns>
        private bool ScanData100() {
            // Two arrays of m_NWQVAR flags follow the count. The first loop reads the first array
            // and the second loop reads the next array over m_IWQ, so only the second one decides
            // which variables are saved. The header size (2 + 2 × m_NWQVAR) × 4 accounts for both
            // arrays.
            m_NWQVAR = m_Reader.ReadInt32();
            m_IWQ = new int[m_NWQVAR];
            iWQSaved = new int[m_NWQVAR];
            nWQSaved = 0;
            for (int i = 0; i < m_NWQVAR; i++) {
                m_IWQ[i] = m_Reader.ReadInt32();
            }
            bool flag = false;
            foreach (PhytoplanktonClass @class in m_model.PhytoModule.Classes) {
                if (@class.mobility_flag == 1) {
                    flag = true;
                    break;
                }
            }
            for (int j = 0; j < m_NWQVAR; j++) {
                iWQSaved[j] = -1;
                m_IWQ[j] = m_Reader.ReadInt32();
                if (m_IWQ[j] > 0) {
                    if (flag && j == 21) {
                        iWQSaved[nWQSaved] = 22;
                    } else {
                        iWQSaved[nWQSaved] = ((j < 3) ? (19 + j) : (j - 3));
                    }
                    nWQSaved++;
                }
            }
            int num = 0;
            int num2 = 0;
            nBiota = 0;
            for (int k = 0; k < 3; k++) {
                if (m_IWQ[k] > 0) {
                    nBiota++;
                }
            }
            num = AddParam(Parameters.WQ_Bio, nBiota, m_KC, nWQSaved, num2++, typeof(float), 1, num);
            for (int l = 3; l < m_NWQVAR; l++) {
                if (m_IWQ[l] > 0) {
                    num = AddParam(Parameters.RSED0 + (l - 3), 1, m_KC, nWQSaved, num2++, typeof(float), 1, num);
                }
            }
            m_KC = m_model.Grid.KC;
            m_KB = m_model.KB;
            m_LC = m_model.Grid.LC;
            m_FieldOffset = 4;
            m_TimeIsDouble = false;
            m_HeaderSize = (2 + m_NWQVAR + m_NWQVAR) * 4;
            m_LayerSize = num;
            m_CellSize = m_KC * m_LayerSize;
            m_FieldSize = m_LC * m_CellSize;
            m_BlockSize = GetBlockSize();
            m_FieldSize = m_BlockSize - m_FieldOffset;
            return true;
        }

        /// <summary>
        /// Copies one variable for every cell from m_Buffer into result[varIdx][cell][layer]. Each
        /// cell supplies layers KL-1 to m_KC-1: with KL 3 and m_KC 5 it reads three floats (12
        /// bytes) into layers 2 to 4, and lower layers keep their earlier value. position is
        /// advanced by ref, so the next call starts where this one ended.
        /// </summary>
        private void Read10300Param(int varIdx, float[][][] result, ref int position) {
            for (int i = 0; i < m_LC; i++) {
                Cell cell = m_model.Grid.Cells[i];
                for (int j = cell.KL - 1; j < m_KC; j++) {
                    result[varIdx][i][j] = System.BitConverter.ToSingle(m_Buffer, position);
                    position += 4;
                }
            }
        }
        /// <summary>
        /// read all variables for all cells at selected snap shot from version 10.3.00
        /// </summary>
        /// <param name="parId"></param>
        /// <param name="timeIdx"></param>
        /// <param name="cellIdx"></param>
        /// <returns></returns>
        public float[][][] ReadField_10_3_0(Parameters parId, int timeIdx, int[] cellIdx = null) {
            // ReadBuffer loads snapshot timeIdx into m_Buffer; every byte offset below counts from
            // the start of that buffer.
            float[][][] result = null;
            ReadBuffer(timeIdx);
            int clsCount = m_model.PhytoModule.CountMobility(0);
            // The first dimension depends on the request. WaterQuality gets one slot per flag
            // index, 19 plus algae plus zooplankton, so values can land at iWQSaved[i]. WQ_MAC
            // gets one slot per class CountMobility(0) reports, and any single parameter gets one
            // slot.
            if (parId == Parameters.WaterQuality) {
                result = ArrayResize.New<float>(19 + m_NALGAE + m_NZOOPL, m_LC, m_KC);
            } else if (parId == Parameters.WQ_Bio) {
                result = ArrayResize.New<float>(m_NALGAE, m_LC, m_KC);
            } else if (parId == Parameters.WQ_MAC) {
                result = ArrayResize.New<float>(clsCount, m_LC, m_KC);
            } else if (parId == Parameters.WQ_Zoo) {
                result = ArrayResize.New<float>(m_NZOOPL, m_LC, m_KC);
            } else {
                result = ArrayResize.New<float>(1, m_LC, m_KC);
            }

            int num = 0;
            if (parId == Parameters.WaterQuality) {
                // Saved variable i starts i × m_Cell3D × 4 bytes in; with m_Cell3D 100, slot 2
                // starts at byte 800. num is recomputed for each variable instead of carried on.
                for (int i = 0; i < nWQSaved; i++) {
                    num = i * m_Cell3D * 4;
                    Read10300Param(iWQSaved[i], result, ref num);
                }
                return result;
            }

            if (parId == Parameters.WQ_Zoo) {
                // Zooplankton blocks are read from nWQSaved - m_NZOOPL onward. Each class
                // continues from where the previous one ended through the ref position.
                num = (nWQSaved - m_NZOOPL) * m_Cell3D * 4;
                for (int i = 0; i < m_NZOOPL; i++) {
                    Read10300Param(i, result, ref num);
                }
                return result;
            }

            // Only classes with mobility_flag 0 are copied, packed into result[0], result[1] and
            // so on. Example: three algae with flags 0, 1, 0 fill result[0] from algae block 0 and
            // result[1] from algae block 2. The algae blocks sit just before the zooplankton
            // blocks at the end of the saved list.
            if (parId == Parameters.WQ_MAC) {
                int index = 0;
                for (int i = 0; i < m_NALGAE; i++) {
                    if (m_model.PhytoModule.Classes[i].mobility_flag == 0) {
                        num = (nWQSaved - m_NALGAE - m_NZOOPL + i) * m_Cell3D * 4;
                        Read10300Param(index, result, ref num);
                        index += 1;
                    }
                }
                return result;
            }

            if (parId == Parameters.WQ_Bio) {
                // The algae blocks are contiguous, so one start offset is enough and the ref
                // position walks through them in class order.
                num = (nWQSaved - m_NALGAE - m_NZOOPL) * m_Cell3D * 4;
                for (int i = 0; i < m_NALGAE; i++) {
                    Read10300Param(i, result, ref num);
                }
                return result;
            }
            // Any other parameter is matched by id against RSED0 + iWQSaved[i]. If none matches,
            // the single slot allocated above is returned rather than null, so ReadData's fallback
            // to initial values does not apply.
            for (int i = 0; i < nWQSaved; i++) {
                if ((int)parId == (int)Parameters.RSED0 + iWQSaved[i]) {
                    num = i * m_Cell3D * 4;
                    Read10300Param(0, result, ref num);
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// read all variables for all cells at selected snap shot from version 8.4.0
        /// </summary>
        /// <param name="parId"></param>
        /// <param name="timeIdx"></param>
        /// <param name="cellIdx"></param>
        /// <returns></returns>
        public float[][][] ReadField_8_4_0(Parameters parId, int timeIdx, int[] cellIdx = null) {
            // Uses the same variable-major buffer layout as 10.3.0, with the 8400 mapping of
            // iWQSaved in which the first three variables have ids 19 and up.
            bool flag = false;
            float[][][] result = null;
            ReadBuffer(timeIdx);
            if (parId == Parameters.WaterQuality) {
                result = ArrayResize.New<float>(m_NWQVAR + 2, m_LC, m_KC);
            } else if (parId == Parameters.WQ_Bio) {
                result = ArrayResize.New<float>(m_model.PhytoModule.Classes.Count, m_LC, m_KC);
            } else {
                result = ArrayResize.New<float>(1, m_LC, m_KC);
            }
            int i = 0;
            int num = 0;
            // For WQ_Bio or a single parameter, the first saved slot that matches is copied and
            // the method returns at once. For WQ_Bio the class is iWQSaved - 19, so id 20 goes to
            // class 1.
            for (int j = 0; j < nWQSaved; j++) {
                if (parId == Parameters.WQ_Bio && iWQSaved[j] >= 19 ||
                    (int)parId == (int)Parameters.RSED0 + iWQSaved[j]) {
                    flag = true;
                    i = j * m_Cell3D * 4;
                    if (parId == Parameters.WQ_Bio && iWQSaved[j] >= 19) {
                        num = iWQSaved[j] - 19;
                    } else {
                        num = 0;
                    }
                    for (int k = 0; k < m_LC; k++) {
                        Cell cell = m_model.Grid.Cells[k];
                        for (int l = cell.KL - 1; l < m_KC; l++) {
                            result[num][k][l] = System.BitConverter.ToSingle(m_Buffer, i);
                            i += 4;
                        }
                    }
                    return result;
                }
                // For WaterQuality every slot is copied to result[iWQSaved[j]]. Ids reach 22, so
                // the m_NWQVAR + 2 slots allocated above need m_NWQVAR of at least 21.
                if (parId == Parameters.WaterQuality) {
                    num = iWQSaved[j];
                    flag = true;
                    i = j * m_Cell3D * 4;
                    for (int m = 0; m < m_LC; m++) {
                        Cell cell = m_model.Grid.Cells[m];
                        for (int l = cell.KL - 1; l < m_KC; l++) {
                            result[num][m][l] = System.BitConverter.ToSingle(m_Buffer, i);
                            i += 4;
                        }
                    }
                }
            }
            // Null means no saved variable matched; ReadData then asks the model for initial
            // values.
            if (!flag) {
                return null;
            }
            return result;
        }

        /// <summary>
        /// read all variables for all cells at selected snap shot
        /// </summary>
        /// <param name="parId"></param>
        /// <param name="timeIdx"></param>
        /// <param name="cellIdx"></param>
        /// <returns></returns>
        public float[][][] ReadField_8_3_0(Parameters parId, int timeIdx, int[] cellIdx = null) {
            // Each cell stores its layers in turn, and each layer holds all nWQSaved values side
            // by side; the offset i grows by 4 for every value, used or not. Example: nWQSaved 3,
            // m_KC 2 and IsSGZ false put cell 1, layer 0, variable 2 at value (1 × 2 + 0) × 3 + 2
            // = 8, byte 32.
            bool flag = false;
            ReadBuffer(timeIdx);

            float[][][] result = null;
            if (parId == Parameters.WaterQuality) {
                result = ArrayResize.New<float>(m_NWQVAR + 2, m_LC, m_KC);
            } else if (parId == Parameters.WQ_Bio) {
                // Four slots hold the ids 19 to 22 once 19 is subtracted.
                result = ArrayResize.New<float>(4, m_LC, m_KC);
            } else {
                result = ArrayResize.New<float>(1, m_LC, m_KC);
            }
            int i = 0;
            int num = 0;
            for (int j = 0; j < m_LC; j++) {
                Cell cell = m_model.Grid.Cells[j];
                // When IsSGZ(false) is true the layers below KL-1 are not in the file, so starting
                // the loop there keeps the offsets aligned.
                for (int k = (IsSGZ(false) ? (cell.KL - 1) : 0); k < m_KC; k++) {
                    for (int l = 0; l < nWQSaved; l++) {
                        if (parId == Parameters.WQ_Bio && iWQSaved[l] >= 19 ||
                            (int)parId == (int)Parameters.RSED0 + iWQSaved[l]) {
                            flag = true;
                            if (parId == Parameters.WQ_Bio && iWQSaved[l] >= 19) {
                                num = iWQSaved[l] - 19;
                            } else {
                                num = 0;
                            }
                            // A matched single or WQ_Bio value is skipped when its offset lies
                            // past the end of the buffer, and that entry keeps its initial value.
                            if (i < m_Buffer.Length) {
                                result[num][j][k] = System.BitConverter.ToSingle(m_Buffer, i);
                            }
                        } else if (parId == Parameters.WaterQuality) {
                            num = iWQSaved[l];
                            flag = true;
                            result[num][j][k] = System.BitConverter.ToSingle(m_Buffer, i);
                        }
                        i += 4;
                    }
                }
            }
            if (!flag) {
                return null;
            }
            return result;
        }

        /// <summary>
        /// return a value array of variable defined by parameter Id.
        /// </summary>
        /// <param name="parId">EFDC parameter variable Id.</param>
        /// <param name="timeIdx">a index of time step.</param>
        /// <param name="cellIdx">cells to be read.</param>
        /// <returns></returns>
        public override float[][][] ReadData(
            Parameters parId, int timeIdx,
            int[] cellIdx = null) {
            float[][][] result = null;
            // A time index above SnapShots returns null at once.
            if (timeIdx > SnapShots) {
                return result;
            }
            // Byte offset of a snapshot's values: the header, then timeIdx whole blocks, then the
            // time field. Example: header 112, block 1608, field offset 8 and timeIdx 2 give 112 +
            // 3216 + 8 = 3336. Only the per-cell readers use it; the whole-field readers take
            // timeIdx and call ReadBuffer.
            long position = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
            if (m_ver >= 10300) {
                // A null cellIdx reads every cell; otherwise only the listed cells are read, and
                // result rows follow the order of cellIdx.
                if (cellIdx == null) {
                    result = ReadField_10_3_0(parId, timeIdx, cellIdx);
                } else {
                    ReadCellWQ_103(parId, position, m_KC, cellIdx.Length, ref result, cellIdx, true, true);
                }
            } else if (m_ver >= 8400) {
                if (cellIdx == null) {
                    result = ReadField_8_4_0(parId, timeIdx, cellIdx);
                } else {
                    ReadCellWQ_084(parId, position, m_KC, cellIdx.Length, ref result, cellIdx, true, true);
                }
            } else {
                if (cellIdx == null) {
                    result = ReadField_8_3_0(parId, timeIdx, cellIdx);
                } else {
                    ReadCellWQ_083(parId, position, ref result, cellIdx);
                }
            }
            // When the reader found nothing and the model's parameter is a Parameter.WaterQuality,
            // the initial values from its GetIC, given the same cellIdx, take its place.
            if (result == null) {
                if (m_model.GetParameter(parId) is Parameter.WaterQuality) {
                    result = ((Parameter.WaterQuality)(object)m_model.GetParameter(parId)).GetIC(cellIdx);
                }
            }
            return result;
        }

        /// <summary>
        /// Read data block for a particular cell from a specific
        /// time step.
        /// </summary>
        /// <param name="position">data block position</param>
        /// <param name="result">reference data array</param>
        /// <param name="cellIdx">cell index to be read</param>
        public long ReadCellWQ_083(Parameters parId, long position, ref float[][][] result,
            int[] cellIdx = null) {
            // The file is opened only when it was closed and closed again afterwards, so the
            // caller's open state is kept. position is returned unchanged.
            bool isOpened = m_IsOpened;
            if (!isOpened) {
                Open(false);
            }
            GetCellData_083(parId, position, ref m_Stream, ref m_Reader, m_KC, cellIdx,
				ref result, true);
            if (!isOpened) {
                Close();
            }
            return position;
        }

        /// <summary>
        /// Reads the listed cells of one snapshot in the 8.3 layout through the given stream and
        /// reader, which are only positioned and read from. Nothing happens unless read is true.
        /// </summary>
        public void GetCellData_083(Parameters parId, long position, 
            ref FileStream st, ref BinaryReader rd, int kc, int[] cellIdx, 
            ref float[][][] result,	bool read = false, bool lyrMajor = false)
        {
            int kStart = 0;
            int layers = kc - kStart;
            int varCount = nWQSaved;
            int cells = varCount * layers;
            int index = 0;
            long shift = 0;
            int param = 0;
            // IsSGZ(false) decides both where each cell starts, through GetCellPositionSGZ, and
            // which layer comes first, KL-1.
            bool flag = IsSGZ(false);
            if (read)
            {
                // WaterQuality and single parameters are sized by cellIdx.Length; WQ_Bio gets four
                // slots over all grid cells, but its rows are filled by position in cellIdx.
                if (parId == Parameters.WaterQuality) {
                    ArrayResize.Resize3D<float>(ref result, m_NWQVAR + 2, cellIdx.Length, kc);
                } else if (parId == Parameters.WQ_Bio) {
                    result = ArrayResize.New<float>(4, m_LC, m_KC);
                } else {
                    ArrayResize.Resize3D<float>(ref result, 1, cellIdx.Length, kc);
                }
                if (lyrMajor) {
                    // In this branch each listed cell is read as one run of layers from an offset
                    // that depends only on the cell. A single parameter is tested against RSED0 +
                    // iWQSaved[v] + 1, and the loop over variables stops after it.
                    for (int v = 0; v < nWQSaved; v++) {
                        if (parId == Parameters.WaterQuality || (parId == Parameters.WQ_Bio && iWQSaved[v] >= 19 ||
                            (int)parId == ((int)Parameters.RSED0 + iWQSaved[v] + 1))) {
                            if (parId == Parameters.WaterQuality) {
                                param = iWQSaved[v];
                            } else if (parId == Parameters.WQ_Bio && iWQSaved[v] >= 19) {
                                param = iWQSaved[v] - 19;
                            } else {
                                param = 0;
                            }
                            for (int k = 0; k < cellIdx.Length; k++) {
                                Cell cell = m_model.Grid.Cells[cellIdx[k]];
                                if (flag) {
                                    shift = GetCellPositionSGZ(cellIdx[k]);
                                } else {
                                    // Without IsSGZ each cell holds kc 4-byte values; with kc 5,
                                    // cell 10 starts 200 bytes in.
                                    shift = cellIdx[k] * kc * 4;
                                }
                                kStart = flag ? cell.KL - 1 : 0;
                                layers = kc - kStart;
                                st.Position = position + shift;
                                byte[] array = rd.ReadBytes(layers * 4);
                                index = 0;
                                for (int j = 0; j < layers; j++) {
                                    result[param][k][j + kStart] = BitConverter.ToSingle(array, index);
                                    index += 4;
                                }
                            }
                            if ((int)parId == ((int)Parameters.RSED0 + iWQSaved[v] + 1)) {
                                break;
                            }
                        }
                    }
                    return;
                }
                // A cell record holds layers × nWQSaved floats, so the cell offset is scaled by
                // varCount. Example: kc 5, nWQSaved 4, cell 3 and IsSGZ false give 3 × 5 × 4 × 4 =
                // 240 bytes.
                for (int k = 0; k < cellIdx.Length; k++) {
                    Cell cell = m_model.Grid.Cells[cellIdx[k]];
                    if (flag) {
                        shift = GetCellPositionSGZ(cellIdx[k]) * varCount;
                    } else {
                        shift = cellIdx[k] * kc * varCount * 4;
                    }
                    st.Position = position + shift;
                    cell = m_model.Grid.Cells[cellIdx[k]];
                    index = 0;
                    kStart = flag ? cell.KL - 1 : 0;
                    layers = kc - kStart;
                    cells = varCount * layers;
                    byte[] array = rd.ReadBytes(cells * 4);
                    // An empty read ends the method, and cells not yet reached keep their values.
                    if (array.Length < 1)
                    {
                        return;
                    }
                    for (int j = 0; j < layers; j++)
                    {
                        for (int v = 0; v < nWQSaved; v++)
                        {
			                if (parId == Parameters.WaterQuality || (parId == Parameters.WQ_Bio && iWQSaved[v] >= 19 ||
								(int)parId == ((int)Parameters.RSED0 + iWQSaved[v])))
			                {
				                if (parId == Parameters.WaterQuality) {
					                param = iWQSaved[v];
				                } else if (parId == Parameters.WQ_Bio && iWQSaved[v] >= 19) {
					                param = iWQSaved[v] - 19;
				                } else {
					                param = 0;
				                }
				                // Variable v of the current layer is at index + v × 4; after the
				                // layer, index moves on by one record of 4 × nWQSaved bytes.
				                result[param][k][j + kStart] = BitConverter.ToSingle(array, index + v * 4);
				                if ((int)parId == ((int)Parameters.RSED0 + iWQSaved[v] + 1)) {
                                    break;
                                }
                            }
                        }
                        index += 4 * nWQSaved;
                    }
                }
                return;
            }
        }
        /// <summary>
        /// return time series values of a variable defined by parameter Id.
        /// </summary>
        /// <param name="parId">EFDC parameter variable Id.</param>
        /// <param name="cellIdx">a index of a cell.</param>
        /// <param name="startTime">a time step based on total of a run.</param>
        /// <param name="endTime">a time step based on total of a run.</param>
        /// <param name="readCount">how many data array will be returned.</param>
        /// <returns></returns>
        public override float[][][][] ReadTimeSeriesValues(
            Parameters parId, int cellIdx,
            int startTime, int endTime, out int readCount, int clsIdx = -1) {
            // readCount is zeroed first so that it holds a value on every return path.
            readCount = 0;
            if (!m_items.ContainsKey(parId)) {
                return null;
            }
            OutputItem outputItem = m_items[parId];
            // Reading needs an open file, an active item and a cell index from 1 to m_LC; index 0
            // is refused.
            if (m_IsOpened && outputItem != null && outputItem.Active && cellIdx > 0 && cellIdx <= m_LC) {
                int num = outputItem.Layers;
                // A clsIdx from 1 to the item's class count selects that class alone; any other
                // value returns every class. The result is indexed time, class, 0, layer.
                int num2 = ((clsIdx > 0 && clsIdx <= outputItem.Classes) ? 1 : outputItem.Classes);
                // endTime is exclusive: startTime 10 and endTime 15 read five steps, 10 to 14.
                int num3 = endTime - startTime;
                float[][][][] result = null;
                ArrayResize.Resize4D(ref result, num3, num2, 1, num);
                // Each step reads layers × nWQSaved floats for the cell; 5 layers and 4 variables
                // make 80 bytes.
                int num4 = 4 * nWQSaved * num;
                byte[] array = new byte[num4];
                Utilities.isEscape = false;
                for (int i = 0; i < num3; i++) {
                    // Pressing escape stops the loop. The time-step count is then cut to i,
                    // and the final resize trims the result to that length.
                    if (Utilities.AskToESC("Escape? Time Steps (" + (startTime + i + 1) + "/" + (startTime + num3 + 1) + ") ") || Utilities.isEscape) {
                        num3 = i;
                        break;
                    }
                    // The offset of step startTime + i, then the cell: with IsSGZ(ForceSGZ) the
                    // GetCellPositionSGZ value scaled by nWQSaved, otherwise cellIdx × m_CellSize.
                    long num5 = m_HeaderSize + (i + startTime) * m_BlockSize + m_FieldOffset;
                    num5 = IsSGZ(ForceSGZ) ? (num5 + GetCellPositionSGZ(cellIdx) * nWQSaved) : (num5 + cellIdx * m_CellSize);
                    m_Stream.Position = num5;
                    array = m_Reader.ReadBytes(num4);
                    if (clsIdx > 0 && clsIdx <= outputItem.Classes) {
                        // One class: start at its 4-byte slot and jump a whole layer record per
                        // layer. Example: nWQSaved 5 and clsIdx 2 read bytes 4, 24, 44 and so on.
                        int num6 = (clsIdx - 1) * 4;
                        for (int j = 0; j < num; j++) {
                            result[i][0][0][j] = System.BitConverter.ToSingle(array, num6);
                            num6 += 4 * nWQSaved;
                        }
                    } else {
                        // All classes: values are taken in file order, layer by layer with the
                        // classes of a layer side by side.
                        int num7 = 0;
                        for (int k = 0; k < num; k++) {
                            for (int l = 0; l < num2; l++) {
                                result[i][l][0][k] = System.BitConverter.ToSingle(array, num7);
                                num7 += 4;
                            }
                        }
                    }
                    readCount++;
                }
                // Keeps num3 steps, fewer than requested when escape was pressed.
                ArrayResize.Resize4D(ref result, num3, num2, 1, num);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Reads one snapshot of one cell and returns class by layer, locating the cell with the
        /// same offset rule as ReadTimeSeriesValues but with IsSGZ(true). timeIdx must lie from 0
        /// to SnapShots - 1.
        /// </summary>
        public override float[][] ReadCellValues(Parameters parId, int cellIdx, int timeIdx, int clsIdx = -1) {
            int snapShots = SnapShots;
            if (!m_items.ContainsKey(parId)) {
                return null;
            }
            OutputItem outputItem = m_items[parId];
            if (outputItem != null && outputItem.Active && timeIdx >= 0 && timeIdx < snapShots) {
                int num = outputItem.Layers;
                int num2 = ((clsIdx > 0 && clsIdx <= outputItem.Classes) ? 1 : outputItem.Classes);
                long num3;
                float[][] result = null;
                ArrayResize.Resize2D(ref result, num2, num);
                int num4 = 4 * nWQSaved * num;
                byte[] array = new byte[num4];
                num3 = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
                num3 = IsSGZ(true) ? (num3 + GetCellPositionSGZ(cellIdx) * nWQSaved) : (num3 + cellIdx * m_CellSize);
                // The file is opened only for the read if it was closed, and closed again before
                // the values are decoded.
                bool isOpened = m_IsOpened;
                if (!isOpened) {
                    Open(false);
                }
                m_Stream.Position = num3;
                array = m_Reader.ReadBytes(num4);
                if (!isOpened) {
                    Close();
                }
                // One class takes its 4-byte slot in each layer record, stepping 4 × nWQSaved
                // bytes; otherwise all classes are read in order, layer by layer.
                if (clsIdx > 0 && clsIdx <= outputItem.Classes) {
                    int num5 = (clsIdx - 1) * 4;
                    for (int i = 0; i < num; i++) {
                        result[0][i] = BitConverter.ToSingle(array, num5);
                        num5 += 4 * nWQSaved;
                    }
                } else {
                    int num6 = 0;
                    for (int j = 0; j < num; j++) {
                        for (int k = 0; k < num2; k++) {
                            result[k][j] = BitConverter.ToSingle(array, num6);
                            num6 += 4;
                        }
                    }
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Reads one field of clsCnt classes from position and returns the position just past it,
        /// so calls can walk consecutive fields. Data are decoded only when paramRead is true;
        /// otherwise the method only advances. cellIdx is a mask over grid cells, and results are
        /// stored by grid cell number.
        /// </summary>
        public long ReadDataWQ_084(long position, int kc, int clsCnt, int lc, ref float[][][] result, 
            bool[] cellIdx = null, bool paramRead = false, bool lyrMajor = false) {
            int kStart;
            int layers = 0;
            int index = 0;
            int lcount = 0;
            // The field's float count depends on kc: the model's full layer count uses m_Cell3D
            // per class, another count above 1 uses lc × kc, and one layer uses lc. Example: lc
            // 100, kc 1 and clsCnt 2 give 200 floats and a return value of position + 800.
            if (kc == m_KC)
            {
                lcount = m_Cell3D * clsCnt;
            }
            else if (kc > 1)
            {
                lcount = lc * kc * clsCnt;
            }
            else
            {
                lcount = lc * clsCnt;
            }
            bool isOpened = m_IsOpened;
            if (!isOpened)
            {
                Open(false);
            }
            if (paramRead)
            {
                m_Stream.Position = position;
                byte[] array = m_Reader.ReadBytes(lcount * 4);
                ArrayResize.Resize3D<float>(ref result, clsCnt, lc, kc);
                // Class-major: each class is one run over all cells, and each cell holds layers
                // KL-1 to kc-1.
                if (lyrMajor)
                {
                    index = 0;
                    for (int i = 0; i < clsCnt; i++)
                    {
                        for (int j = 0; j < lc; j++)
                        {
                            if (cellIdx == null ? true : cellIdx[j])
                            {
                                Cell cell = m_model.Grid.Cells[j];
                                kStart = cell.KL - 1;
                                layers = kc - kStart;
                                for (int k = 0; k < layers; k++)
                                {
                                    result[i][j][k + kStart] = BitConverter.ToSingle(array, index);
                                    index += 4;
                                }
                            }
                            else
                            {
                                // A skipped cell advances by its own layer count.
                                index += 4 * (kc - (m_model.Grid.Cells[j].KL - 1));
                            }
                        }
                    }
                }
                else
                {
                    // Cell-major: for each cell and layer all clsCnt classes sit side by side. A
                    // skipped cell moves the offset by its layer count times clsCnt; KL 3, kc 5
                    // and two classes skip 24 bytes.
                    for (int j = 0; j < lc; j++)
                    {
                        if (cellIdx == null ? true : cellIdx[j])
                        {
                            Cell cell = m_model.Grid.Cells[j];
                            kStart = cell.KL - 1;
                            layers = kc - kStart;
                            for (int k = 0; k < layers; k++)
                            {
                                for (int i = 0; i < clsCnt; i++)
                                {
                                    result[i][j][k + kStart] = BitConverter.ToSingle(array, index);
                                    index += 4;
                                }
                            }
                        }
                        else
                        {
                            index += 4 * (kc - (m_model.Grid.Cells[j].KL - 1)) * clsCnt;
                        }
                    }
                }
            }
            if (!isOpened)
            {
                Close();
            }
            return position + lcount * 4;
        }

        /// <summary>
        /// Read data block for a particular cell from a specific
        /// time step.
        /// </summary>
        /// <param name="position">data block position</param>
        /// <param name="result">reference data array</param>
        /// <param name="cellIdx">cell index to be read</param>
        public void ReadCellWQ_103(
            Parameters parId, long position, int kc, int lc, ref float[][][] result,
            int[] cellIdx = null, bool paramRead = false,
            bool lyrMajor = false) {
            // flag is true only when ComputedSGZ, IsSGZ(false) and a full kc all hold; then each
            // cell starts at KL-1 and its offset comes from GetCellPositionSGZ, otherwise every
            // cell is read with all kc layers. num4 is the class count from CountMobility(0) and
            // sizes the WQ_MAC result.
            int num = 0;
            int num2 = 0;
            int index = 0;
            bool flag = ComputedSGZ && IsSGZ(false) && kc == m_KC;
            int num3 = nWQSaved;
            int num4 = m_model.PhytoModule.CountMobility(0);
            bool isOpened = m_IsOpened;
            if (!isOpened) {
                Open(false);
            }
            if (paramRead) {
                // Every saved variable is read for every listed cell. Variable i's block starts i
                // × m_Cell3D × 4 bytes after position, the cell's offset is added, and values go
                // to slot iWQSaved[i], row j for the j-th entry of cellIdx.
                if (parId == Parameters.WaterQuality) {
                    result = ArrayResize.New<float>(19 + m_NALGAE + m_NZOOPL, lc, kc);
                    long num5 = position;
                    for (int i = 0; i < nWQSaved; i++) {
                        int num6 = iWQSaved[i];
                        for (int j = 0; j < cellIdx.Length; j++) {
                            Cell cell = m_model.Grid.Cells[cellIdx[j]];
                            // Cells the grid gives as null are skipped, and their rows stay as
                            // allocated.
                            if (!(cell == null)) {
                                num = (flag ? (cell.KL - 1) : 0);
                                num2 = kc - num;
                                // Without flag the cell offset is cellIdx × num2 × 4; with kc 5,
                                // cell 7 starts 140 bytes into its variable block.
                                position = (flag
                                    ? (num5 + i * m_Cell3D * 4 + GetCellPositionSGZ(cellIdx[j]))
                                    : (num5 + i * m_Cell3D * 4 + cellIdx[j] * num2 * 4));
                                m_Stream.Position = position;
                                byte[] array = m_Reader.ReadBytes(num2 * 4);
                                index = 0;
                                for (int k = 0; k < num2; k++) {
                                    result[num6][j][k + num] = BitConverter.ToSingle(array, index);
                                    index += 4;
                                }
                            }
                        }
                    }
                    if (!isOpened) {
                        Close();
                    }
                    return;
                }
                if (parId == Parameters.WQ_Bio) {
                    ArrayResize.Resize3D<float>(ref result, m_NALGAE, lc, kc);
                } else if (parId == Parameters.WQ_Zoo) {
                    ArrayResize.Resize3D<float>(ref result, m_NZOOPL, lc, kc);
                } else if (parId == Parameters.WQ_MAC) {
                    ArrayResize.Resize3D<float>(ref result, num4, lc, kc);
                } else {
                    ArrayResize.Resize3D<float>(ref result, 1, lc, kc);
                }
                // num7 keeps the start of the field because position is reused for each read.
                long num7 = position;

                if (lyrMajor) {
                    index = 0;
                    if (parId == Parameters.WQ_Zoo) {
                        for (int j = 0; j < m_NZOOPL; j++) {
                            // Zooplankton block j is counted from nWQSaved - m_NZOOPL.
                            int num8 = num3 - m_NZOOPL + j;
                            for (int k = 0; k < cellIdx.Length; k++) {
                                Cell cell = m_model.Grid.Cells[cellIdx[k]];
                                if (!(cell == null)) {
                                    num = (flag ? (cell.KL - 1) : 0);
                                    num2 = kc - num;
                                    position = (flag
                                        ? (num7 + num8 * m_Cell3D * 4 + GetCellPositionSGZ(cellIdx[k]))
                                        : (num7 + num8 * m_Cell3D * 4 + cellIdx[k] * num2 * 4));
                                    m_Stream.Position = position;
                                    byte[] array = m_Reader.ReadBytes(num2 * 4);
                                    // An empty read means the position is past the end of the
                                    // file. The method closes a file it opened and returns at
                                    // once.
                                    if (array.Length == 0) {
                                        if (!isOpened) {
                                            Close();
                                        }
                                        return;
                                    }
                                    index = 0;
                                    for (int l = 0; l < num2; l++) {
                                        result[j][k][l + num] = BitConverter.ToSingle(array, index);
                                        index += 4;
                                    }
                                }
                            }
                        }
                        if (!isOpened) {
                            Close();
                        }
                        return;
                    }

                    // Algae class l is in slot nWQSaved - m_NALGAE - m_NZOOPL + l; 10 saved
                    // variables, 2 algae and 1 zooplankton put them in slots 7 and 8.
                    if (parId == Parameters.WQ_Bio) {
                        for (int l = 0; l < m_NALGAE; l++) {
                            int num8 = num3 - m_NALGAE - m_NZOOPL + l;
                            for (int k = 0; k < cellIdx.Length; k++) {
                                Cell cell = m_model.Grid.Cells[cellIdx[k]];
                                if (!(cell == null)) {
                                    num = (flag ? (cell.KL - 1) : 0);
                                    num2 = kc - num;
                                    position = (flag
                                        ? (num7 + num8 * m_Cell3D * 4 + GetCellPositionSGZ(cellIdx[k]))
                                        : (num7 + num8 * m_Cell3D * 4 + cellIdx[k] * num2 * 4));
                                    m_Stream.Position = position;
                                    byte[] array = m_Reader.ReadBytes(num2 * 4);
                                    if (array.Length == 0) {
                                        if (!isOpened) {
                                            Close();
                                        }
                                        return;
                                    }
                                    index = 0;
                                    for (int j = 0; j < num2; j++) {
                                        result[l][k][j + num] = BitConverter.ToSingle(array, index);
                                        index += 4;
                                    }
                                }
                            }
                        }
                        if (!isOpened) {
                            Close();
                        }
                        return;
                    }

                    // Only classes with mobility_flag 0 are read; index2 packs them into
                    // consecutive result slots, while num8 still counts every algae class so the
                    // block positions match the file.
                    if (parId == Parameters.WQ_MAC) {
                        int index2 = 0;
                        for (int l = 0; l < m_NALGAE; l++) {
                            int num8 = num3 - m_NALGAE - m_NZOOPL + l;
                            if (m_model.PhytoModule.Classes[l].mobility_flag != 0) {
                                continue;
                            }
                            for (int k = 0; k < cellIdx.Length; k++) {
                                Cell cell = m_model.Grid.Cells[cellIdx[k]];
                                if (!(cell == null)) {
                                    num = (flag ? (cell.KL - 1) : 0);
                                    num2 = kc - num;
                                    position = (flag
                                        ? (num7 + num8 * m_Cell3D * 4 + GetCellPositionSGZ(cellIdx[k]))
                                        : (num7 + num8 * m_Cell3D * 4 + cellIdx[k] * num2 * 4));
                                    m_Stream.Position = position;
                                    byte[] array = m_Reader.ReadBytes(num2 * 4);
                                    if (array.Length == 0) {
                                        if (!isOpened) {
                                            Close();
                                        }
                                        return;
                                    }
                                    index = 0;
                                    for (int j = 0; j < num2; j++) {
                                        result[index2][k][j + num] = BitConverter.ToSingle(array, index);
                                        index += 4;
                                    }
                                }
                            }
                            index2++;
                        }
                        if (!isOpened) {
                            Close();
                        }
                        return;
                    }

                    // A single parameter is found by id, and its slot l gives the block. If no
                    // slot matches, the loop ends and the method reaches the final close with the
                    // result only resized.
                    for (int l = 0; l < num3; l++) {
                        if ((int)parId == (int)Parameters.RSED0 + iWQSaved[l]) {
                            for (int k = 0; k < cellIdx.Length; k++) {
                                Cell cell = m_model.Grid.Cells[cellIdx[k]];
                                if (!(cell == null)) {
                                    num = (flag ? (cell.KL - 1) : 0);
                                    num2 = kc - num;
                                    position = (flag
                                        ? (num7 + l * m_Cell3D * 4 + GetCellPositionSGZ(cellIdx[k]))
                                        : (num7 + l * m_Cell3D * 4 + cellIdx[k] * num2 * 4));
                                    m_Stream.Position = position;
                                    byte[] array = m_Reader.ReadBytes(num2 * 4);
                                    if (array.Length == 0) {
                                        if (!isOpened) {
                                            Close();
                                        }
                                        return;
                                    }
                                    index = 0;
                                    for (int j = 0; j < num2; j++) {
                                        result[0][k][j + num] = BitConverter.ToSingle(array, index);
                                        index += 4;
                                    }
                                }
                            }
                            if (!isOpened) {
                                Close();
                            }
                            return;
                        }
                    }
                } else {
                    // Each cell record holds num2 layers × nWQSaved floats, and per layer only the
                    // value whose id matches RSED0 + iWQSaved[j] is kept. With flag the
                    // GetCellPositionSGZ value is scaled by nWQSaved; otherwise the cell offset is
                    // cellIdx × num2 × nWQSaved × 4.
                    for (int k = 0; k < cellIdx.Length; k++) {
                        Cell cell = m_model.Grid.Cells[cellIdx[k]];
                        if (!(cell == null)) {
                            num = (flag ? (cell.KL - 1) : 0);
                            num2 = kc - num;
                            position = (flag
                                ? (num7 + GetCellPositionSGZ(cellIdx[k]) * num3)
                                : (num7 + cellIdx[k] * num2 * num3 * 4));
                            m_Stream.Position = position;
                            byte[] array = m_Reader.ReadBytes(num2 * num3 * 4);
                            if (array.Length == 0) {
                                if (!isOpened) {
                                    Close();
                                }
                                return;
                            }
                            index = 0;
                            for (int l = 0; l < num2; l++) {
                                for (int j = 0; j < num3; j++) {
                                    if ((int)parId == (int)Parameters.RSED0 + iWQSaved[j]) {
                                        result[0][k][l + num] = BitConverter.ToSingle(array, index + j * 4);
                                        break;
                                    }
                                }
                                index += 4 * num3;
                            }
                        }
                    }
                }
            }
            // Every path that opened the file closes it again before leaving.
            if (!isOpened) {
                Close();
            }
        }

		/// <summary>
		/// Read data block for a particular cell from a specific
		/// time step.
		/// </summary>
		/// <param name="position">data block position</param>
		/// <param name="result">reference data array</param>
		/// <param name="cellIdx">cell index to be read</param>
		public void ReadCellWQ_084(
			Parameters parId, long position, int kc, int lc, ref float[][][] result,
			int[] cellIdx = null, bool paramRead = false,
			bool lyrMajor = false) {
			// Per-cell reader for 8.4.0 files: the same variable-major blocks as 10.3.0, with the
			// 8400 iWQSaved mapping in which the first three variables have ids 19 and up.
			int num = 0;
			int num2 = 0;
			int index = 0;
			int param = 0;
			bool flag = ComputedSGZ && IsSGZ(false) && kc == m_KC;
			int num3 = nWQSaved;
			bool isOpened = m_IsOpened;
			if (!isOpened) {
				Open(false);
			}
			if (paramRead) {
				if (parId == Parameters.WaterQuality) {
					// Slots follow iWQSaved values, and the layer dimension is m_KC even when kc
					// is smaller.
					result = ArrayResize.New<float>(m_NWQVAR + 2, lc, m_KC);
					long num5 = position;
					for (int i = 0; i < num3; i++) {
						param = iWQSaved[i];
						for (int j = 0; j < cellIdx.Length; j++) {
							Cell cell = m_model.Grid.Cells[cellIdx[j]];
							if (!(cell == null)) {
								num = (flag ? (cell.KL - 1) : 0);
								num2 = kc - num;
								position = (flag
									? (num5 + i * m_Cell3D * 4 + GetCellPositionSGZ(cellIdx[j]))
									: (num5 + i * m_Cell3D * 4 + cellIdx[j] * num2 * 4));
								m_Stream.Position = position;
								byte[] array = m_Reader.ReadBytes(num2 * 4);
								index = 0;
								for (int k = 0; k < num2; k++) {
									result[param][j][k + num] = BitConverter.ToSingle(array, index);
									index += 4;
								}
							}
						}
					}
					if (!isOpened) {
						Close();
					}
					return;
				}
				// WQ_Bio gets one slot per phytoplankton class in the model, over all grid cells.
				if (parId == Parameters.WQ_Bio) {
					result = ArrayResize.New<float>(m_model.PhytoModule.Classes.Count, m_LC, m_KC);
				} else {
					ArrayResize.Resize3D<float>(ref result, 1, lc, kc);
				}
				long num6 = position;
				if (lyrMajor) {
					index = 0;
					// The first saved slot the test accepts is read for all listed cells and the
					// method returns; for WQ_Bio the values go to slot iWQSaved - 19.
					for (int l = 0; l < num3; l++) {
						if (parId == Parameters.WQ_Bio && iWQSaved[l] >= 19 ||
							(int)parId == (int)Parameters.RSED0 + iWQSaved[l]) {
							if (parId == Parameters.WQ_Bio && iWQSaved[l] >= 19) {
								param = iWQSaved[l] - 19;
							} else {
								param = 0;
							}
							for (int j = 0; j < cellIdx.Length; j++) {
								Cell cell = m_model.Grid.Cells[cellIdx[j]];
								if (!(cell == null)) {
									num = (flag ? (cell.KL - 1) : 0);
									num2 = kc - num;
									position = (flag
										? (num6 + l * m_Cell3D * 4 + GetCellPositionSGZ(cellIdx[j]))
										: (num6 + l * m_Cell3D * 4 + cellIdx[j] * num2 * 4));
									m_Stream.Position = position;
									byte[] array = m_Reader.ReadBytes(num2 * 4);
									if (array.Length == 0) {
										if (!isOpened) {
											Close();
										}
										return;
									}
									index = 0;
									for (int k = 0; k < num2; k++) {
										result[param][j][k + num] = BitConverter.ToSingle(array, index);
										index += 4;
									}
								}
							}
							if (!isOpened) {
								Close();
							}
							return;
						}
					}
				} else {
					// Each cell record is read whole. Per layer the loop stores the first saved
					// variable the test accepts at result[param][m][layer], then moves index on by
					// one layer record of 4 × nWQSaved bytes.
					for (int m = 0; m < cellIdx.Length; m++) {
						Cell cell = m_model.Grid.Cells[cellIdx[m]];
						if (!(cell == null)) {
							num = (flag ? (cell.KL - 1) : 0);
							num2 = kc - num;
							position = (flag
								? (num6 + GetCellPositionSGZ(cellIdx[m]) * num3)
								: (num6 + cellIdx[m] * num2 * num3 * 4));
							m_Stream.Position = position;
							byte[] array = m_Reader.ReadBytes(num2 * num3 * 4);
							if (array.Length == 0) {
								if (!isOpened) {
									Close();
								}
								return;
							}
							index = 0;
							for (int k = 0; k < num2; k++) {
								for (int l = 0; l < num3; l++) {
									if (parId == Parameters.WQ_Bio && iWQSaved[l] >= 19) {
										param = iWQSaved[l] - 19;
									} else {
										param = 0;
									}
									if (parId == Parameters.WQ_Bio || (int)parId == (int)Parameters.RSED0 + iWQSaved[l]) {
										result[param][m][k + num] = BitConverter.ToSingle(array, index + l * 4);
										break;
									}
								}
								index += 4 * num3;
							}
						}
					}
				}
			}
			// The file is closed here only if this method opened it.
			if (!isOpened) {
				Close();
			}
		}
    }
}
