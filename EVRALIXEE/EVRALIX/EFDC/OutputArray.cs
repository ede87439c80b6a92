/*
 * Reads a binary file of named model arrays, some constant and some repeated at every time step.
 * Open records the grid sizes from the model and, when asked, calls ScanData. ScanData walks the
 * records after the 8-byte header, adds one EFDCArray per record to m_list and measures two sizes:
 * the bytes of constant records (m_FieldOffset) and the bytes of one time step's varying records
 * (m_BlockSize). GetData and GetDataCells use those sizes to seek straight to a 1-based time step
 * and replace the Value of each listed time-varying array, for all cells or for chosen cells. Both
 * need ScanData to have run on the same open stream, because the list and the sizes come only from
 * it.
 */
using HiddenStrings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace EVRALIX.EFDC
{
    public class OutputArray : Output
    {
        /// <summary>
        /// Arrays found by ScanData, in file order; the GetData methods find entries by ID and
        /// overwrite their Value.
        /// </summary>
        protected List<EFDCArray> m_list;

        /// <summary>
        /// Number of time-varying records in each time step, taken from the second header word.
        /// </summary>
        protected int m_nTimeVary;

        public List<EFDCArray> ListArray
        {
            get
            {
                return m_list;
            }
        }

        public OutputArray(Model model, string fileName = "")
            : base(model, fileName)
        {
            m_list = new List<EFDCArray>();
            m_model = model;
            // Without a file name, a fixed default name inside the model's work folder is used.
            if (string.IsNullOrEmpty(fileName))
            {
                m_FileName = Path.Combine(model.WorkPath, EFDCStrings.Get(844220550 ^ 844456014));
            }
        }

        /// <summary>
        /// A missing file leaves everything unchanged; an empty file is remembered by name and size
        /// but not opened. Grid sizes are copied here, so later reads use the dimensions that were
        /// current at open time.
        /// </summary>
        public override void Open(string fileName, bool isScan = false)
        {
            if (!File.Exists(fileName))
            {
                return;
            }
            m_FileName = fileName;
            FileInfo fileInfo = new FileInfo(m_FileName);
            m_FileSize = fileInfo.Length;
            if (m_FileSize > 0)
            {
                m_Stream = new FileStream(m_FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                m_Reader = new BinaryReader(m_Stream);
                m_LC = m_model.Grid.LC;
                m_KC = m_model.Grid.KC;
                m_KB = m_model.KB;
                m_IsOpened = true;
                if (isScan)
                {
                    ScanData();
                }
            }
        }

        /// <summary>
        /// Clears m_list and re-reads from position 0, so calling it again on the same stream
        /// rebuilds the list and sizes from scratch. Returns true once the loop ends, including
        /// after a user interruption.
        /// </summary>
        public bool ScanData()
        {
            Cursor.Current = Cursors.WaitCursor;
            m_list.Clear();
            int kind = 0;
            int timeVaryCount = 0;
            int timeVary = 0;
            int count = 0;
            m_Stream.Position = 0L;
            // The header is two ints, a version and the time-varying record count; records start
            // right after, at byte 8.
            m_ver = m_Reader.ReadInt32();
            m_nTimeVary = m_Reader.ReadInt32();
            m_HeaderSize = 8L;
            m_Stream.Position = m_HeaderSize;
            m_BlockSize = 0L;
            m_FieldOffset = 0;
            Utilities.isEscape = false;
            // Each record is a 16-byte header (int kind, int time-varying flag, 8-byte name)
            // followed by count floats. The loop ends at end of file, on a user interruption, or
            // once m_nTimeVary time-varying records have been read, so with the usual layout it
            // stops after the first time step's block.
            do
            {
                if (!(m_Stream.Position < m_FileSize))
                {
                    break;
                }
                kind = m_Reader.ReadInt32();
                timeVary = m_Reader.ReadInt32();
                byte[] nameBytes = new byte[8];
                nameBytes = m_Reader.ReadBytes(8);
                string text = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                text = text.Trim();
                // Kind sets the float count: 0 gives LC, 1 gives LC*KC, 2 gives LC*(KC+1), 3 gives
                // LC*KB. Example: LC 100 and KC 3 give 300 for kind 1 and 400 for kind 2. Any
                // other kind keeps the count of the previous record and builds no array.
                if (kind == 0)
                {
                    count = m_LC;
                }
                else if (kind == 1)
                {
                    count = m_LC * m_KC;
                }
                else if (kind == 2)
                {
                    count = m_LC * (m_KC + 1);
                }
                else if (kind == 3)
                {
                    count = m_LC * m_KB;
                }
                // Record sizes are count*4 plus the 16-byte record header; for example, 300 floats
                // take 1216 bytes. Time-varying sizes add up to one step's block, while constant
                // sizes add up to the offset GetData skips before the first block, which assumes
                // every constant record comes before the first time-varying one.
                if (timeVary == 1)
                {
                    timeVaryCount++;
                    m_BlockSize += count * 4 + 16;
                }
                else
                {
                    m_FieldOffset += count * 4 + 16;
                }
                m_Buffer = m_Reader.ReadBytes(count * 4);
                // An interruption ends the scan before the current record is stored; arrays
                // already in m_list are kept.
                if (Utilities.AskToESC("Output reading is interupted by user! continue?") || Utilities.isEscape)
                {
                    break;
                }
                float[][] values = null;
                int offset = 0;
                // Each layer's LC values are stored together, so the outer loop runs over layers
                // and the table is filled as values[cell][layer]. Example: with LC 100, the float
                // at byte 4*(2*100+5) = 820 goes to values[5][2].
                if (kind == 0)
                {
                    ArrayResize.Resize2D(ref values, m_LC, 1);
                    for (int i = 0; i < m_LC; i++)
                    {
                        // A record cut short by the end of the file stops filling; the break
                        // leaves only the inner loop, but each later pass breaks at once, so the
                        // remaining entries are not read.
                        if (offset + 4 > m_Buffer.Length)
                        {
                            break;
                        }
                        values[i][0] = BitConverter.ToSingle(m_Buffer, offset);
                        offset += 4;
                    }
                }
                else if (kind == 1)
                {
                    ArrayResize.Resize2D(ref values, m_LC, m_KC);
                    for (int j = 0; j < m_KC; j++)
                    {
                        for (int k = 0; k < m_LC; k++)
                        {
                            if (offset + 4 > m_Buffer.Length)
                            {
                                break;
                            }
                            values[k][j] = BitConverter.ToSingle(m_Buffer, offset);
                            offset += 4;
                        }
                    }
                }
                else if (kind == 2)
                {
                    ArrayResize.Resize2D(ref values, m_LC, m_KC + 1);
                    for (int l = 0; l < m_KC + 1; l++)
                    {
                        for (int m = 0; m < m_LC; m++)
                        {
                            if (offset + 4 > m_Buffer.Length)
                            {
                                break;
                            }
                            values[m][l] = BitConverter.ToSingle(m_Buffer, offset);
                            offset += 4;
                        }
                    }
                }
                else if (kind == 3)
                {
                    ArrayResize.Resize2D(ref values, m_LC, m_KB);
                    for (int n = 0; n < m_KB; n++)
                    {
                        for (int o = 0; o < m_LC; o++)
                        {
                            if (offset + 4 > m_Buffer.Length)
                            {
                                break;
                            }
                            values[o][n] = BitConverter.ToSingle(m_Buffer, offset);
                            offset += 4;
                        }
                    }
                }
                if (values != null)
                {
                    // The trimmed name serves as both ID and description, and the time-varying
                    // flag becomes Type.
                    m_list.Add(new EFDCArray(text, text, timeVary, values));
                }
            }
            while (timeVaryCount != m_nTimeVary);
            Cursor.Current = Cursors.Default;
            return true;
        }

        /// <summary>
        /// A non-null cellidx hands the work to GetDataCells; otherwise every cell of each matching
        /// time-varying array is replaced for the given time step.
        /// </summary>
        public void GetData(int timeIdx, int[] cellidx)
        {
            if (cellidx != null)
            {
                GetDataCells(timeIdx, cellidx);
                return;
            }
            if (m_nTimeVary < 0 || m_list.Count == 0)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            int kind = 0;
            int count = 0;
            int offset = 0;
            // The offset is 8 + constant bytes + (timeIdx-1)*block, so timeIdx is 1-based.
            // Example: m_FieldOffset 400 and m_BlockSize 1216 put timeIdx 3 at 8 + 400 + 2432 =
            // 2840. A position at or past the end of the file returns without reading.
            m_Stream.Position = m_HeaderSize + m_FieldOffset + (timeIdx - 1) * m_BlockSize;
            if (m_Stream.Position >= m_FileSize)
            {
                return;
            }
            // Exactly m_nTimeVary records are read from the block; a record whose flag is not 1 is
            // still read in full so the stream stays aligned with the next record header.
            for (int i = 0; i < m_nTimeVary; i++)
            {
                kind = m_Reader.ReadInt32();
                int timeVary = m_Reader.ReadInt32();
                byte[] nameBytes = new byte[8];
                nameBytes = m_Reader.ReadBytes(8);
                string text = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                text = text.Trim();
                if (kind == 0)
                {
                    count = m_LC;
                }
                else if (kind == 1)
                {
                    count = m_LC * m_KC;
                }
                else if (kind == 2)
                {
                    count = m_LC * (m_KC + 1);
                }
                else if (kind == 3)
                {
                    count = m_LC * m_KB;
                }
                m_Buffer = m_Reader.ReadBytes(count * 4);
                if (timeVary != 1)
                {
                    continue;
                }
                // Only the first list entry whose ID equals the trimmed name is updated; names
                // missing from m_list are read and skipped.
                EFDCArray item = m_list.Where((EFDCArray a) => a.ID == text).FirstOrDefault();
                if (item != null)
                {
                    float[][] values = null;
                    offset = 0;
                    if (kind == 0)
                    {
                        ArrayResize.Resize2D(ref values, m_LC, 1);
                        for (int j = 0; j < m_LC; j++)
                        {
                            values[j][0] = BitConverter.ToSingle(m_Buffer, offset);
                            offset += 4;
                        }
                    }
                    else if (kind == 1)
                    {
                        ArrayResize.Resize2D(ref values, m_LC, m_KC);
                        for (int k = 0; k < m_KC; k++)
                        {
                            for (int l = 0; l < m_LC; l++)
                            {
                                values[l][k] = BitConverter.ToSingle(m_Buffer, offset);
                                offset += 4;
                            }
                        }
                    }
                    else if (kind == 2)
                    {
                        ArrayResize.Resize2D(ref values, m_LC, m_KC + 1);
                        for (int m = 0; m < m_KC + 1; m++)
                        {
                            for (int n = 0; n < m_LC; n++)
                            {
                                values[n][m] = BitConverter.ToSingle(m_Buffer, offset);
                                offset += 4;
                            }
                        }
                    }
                    else if (kind == 3)
                    {
                        ArrayResize.Resize2D(ref values, m_LC, m_KB);
                        for (int o = 0; o < m_KB; o++)
                        {
                            for (int p = 0; p < m_LC; p++)
                            {
                                values[p][o] = BitConverter.ToSingle(m_Buffer, offset);
                                offset += 4;
                            }
                        }
                    }
                    if (values != null)
                    {
                        item.Value = values;
                    }
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same walk over one time block as GetData, but each new table has one row per entry of
        /// cellidx, in the same order. The indices are zero-based positions within a layer's LC
        /// values, so row j holds the data of cell cellidx[j].
        /// </summary>
        public void GetDataCells(int timeIdx, int[] cellidx)
        {
            if (m_nTimeVary < 0 || m_list.Count == 0)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            int kind = 0;
            int count = 0;
            // An empty cellidx still walks the block and gives each matching array a table with no
            // rows.
            int nCells = cellidx.Length;
            m_Stream.Position = m_HeaderSize + m_FieldOffset + (timeIdx - 1) * m_BlockSize;
            if (m_Stream.Position >= m_FileSize)
            {
                return;
            }
            for (int i = 0; i < m_nTimeVary; i++)
            {
                kind = m_Reader.ReadInt32();
                int timeVary = m_Reader.ReadInt32();
                byte[] nameBytes = new byte[8];
                nameBytes = m_Reader.ReadBytes(8);
                string text = Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                text = text.Trim();
                if (kind == 0)
                {
                    count = m_LC;
                }
                else if (kind == 1)
                {
                    count = m_LC * m_KC;
                }
                else if (kind == 2)
                {
                    count = m_LC * (m_KC + 1);
                }
                else if (kind == 3)
                {
                    count = m_LC * m_KB;
                }
                m_Buffer = m_Reader.ReadBytes(count * 4);
                if (timeVary != 1)
                {
                    continue;
                }
                EFDCArray item = m_list.Where((EFDCArray a) => a.ID == text).FirstOrDefault();
                if (item != null)
                {
                    float[][] values = null;
                    if (kind == 0)
                    {
                        ArrayResize.Resize2D(ref values, nCells, 1);
                        for (int j = 0; j < nCells; j++)
                        {
                            values[j][0] = BitConverter.ToSingle(m_Buffer, cellidx[j] * 4);
                        }
                    }
                    else if (kind == 1)
                    {
                        ArrayResize.Resize2D(ref values, nCells, m_KC);
                        for (int k = 0; k < m_KC; k++)
                        {
                            for (int l = 0; l < nCells; l++)
                            {
                                // The byte offset is (layer*LC + cell)*4. Example: LC 100, layer
                                // 2, cell 5 gives (200+5)*4 = 820.
                                values[l][k] = BitConverter.ToSingle(m_Buffer, (k * m_model.Grid.LC + cellidx[l]) * 4);
                            }
                        }
                    }
                    else if (kind == 2)
                    {
                        ArrayResize.Resize2D(ref values, nCells, m_KC + 1);
                        for (int m = 0; m < m_KC + 1; m++)
                        {
                            for (int n = 0; n < nCells; n++)
                            {
                                values[n][m] = BitConverter.ToSingle(m_Buffer, (m * m_model.Grid.LC + cellidx[n]) * 4);
                            }
                        }
                    }
                    else if (kind == 3)
                    {
                        ArrayResize.Resize2D(ref values, nCells, m_KB);
                        for (int o = 0; o < m_KB; o++)
                        {
                            for (int p = 0; p < nCells; p++)
                            {
                                values[p][o] = BitConverter.ToSingle(m_Buffer, (o * m_model.Grid.LC + cellidx[p]) * 4);
                            }
                        }
                    }
                    if (values != null)
                    {
                        item.Value = values;
                    }
                }
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
