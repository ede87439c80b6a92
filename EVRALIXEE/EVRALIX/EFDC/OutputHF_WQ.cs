/*
 * Reads high-frequency water-quality output at a set of points. Open chooses a scanner by file
 * version, ScanWQ10300 for 10300 and later and ScanWQ100 otherwise. Both read the header, skip the
 * point location records, read one on/off flag per water-quality variable, map each active
 * variable to an index, register the parameters and derive the cell, field and block sizes.
 * ReadDataHF then reads a block's time and one point's bytes, decodes every active variable by
 * layer, and copies the rows that match the requested parameter into an output array indexed by
 * variable or class.
 */
using HiddenStrings;
using System.IO;

namespace EVRALIX.EFDC
{
    public class OutputHF_WQ : Output
    {
        private int m_NPts;

        /// <summary>
        /// Number of water-quality variables, one on/off flag each.
        /// </summary>
        private int m_NWQV;

        private int[] m_WQVOn;

        /// <summary>
        /// For each active variable, in file order, the index used to match parameters: the
        /// variable number itself for 10300 files, and a remapped number for older ones.
        /// </summary>
        private int[] m_WQVIndex;

        /// <summary>
        /// Count of active variables, equal to the number of rows decoded per point in ReadDataHF.
        /// </summary>
        private int m_NWQVOn;

        public OutputHF_WQ(Model model, string fileName = "")
            : base(model, fileName)
        {
            m_model = model;
            m_HeaderSize = 16L;
            m_TimeOffset = 4;
            m_FieldOffset = 8;
            m_CellSize = 4;
            if (string.IsNullOrEmpty(fileName))
            {
                m_FileName = Path.Combine(model.WorkPath, EFDCStrings.Get(1260025738 ^ 1260314262));
            }
        }

        /// <summary>
        /// The base class opens without scanning; the version-specific scan runs once per instance
        /// when asked, and the times array is then allocated with SnapShots entries.
        /// </summary>
        public override void Open(string fileName, bool isScan = true)
        {
            if (!System.IO.File.Exists(fileName))
            {
                return;
            }
            base.Open(fileName, false);
            if (m_IsOpened && isScan && !m_IsScanned)
            {
                if (m_ver >= 10300)
                {
                    m_IsScanned = ScanWQ10300();
                }
                else
                {
                    m_IsScanned = ScanWQ100();
                }
                m_FileName = fileName;
                if (m_Times == null)
                {
                    m_Times = new double[SnapShots];
                }
            }
        }

        public bool ScanWQ10300()
        {
            // Header: header size, one skipped int, variable count and point count.
            m_HeaderSize = m_Reader.ReadInt32();
            m_Reader.ReadInt32();
            m_NWQV = m_Reader.ReadInt32();
            m_NPts = m_Reader.ReadInt32();
            // Each point location record is two ints and two doubles (24 bytes), read only to move
            // past them.
            for (int i = 0; i < m_NPts; i++)
            {
                m_Reader.ReadInt32();
                m_Reader.ReadInt32();
                m_Reader.ReadDouble();
                m_Reader.ReadDouble();
            }
            m_WQVOn = new int[m_NWQV];
            m_WQVIndex = new int[m_NWQV];
            m_NWQVOn = 0;
            // Active variables are listed in order in m_WQVIndex. Example: flags on at 0 and 2
            // give m_WQVIndex {0, 2} and m_NWQVOn 2.
            for (int i = 0; i < m_NWQV; i++)
            {
                m_WQVOn[i] = m_Reader.ReadInt32();
                if (m_WQVOn[i] > 0)
                {
                    m_WQVIndex[m_NWQVOn] = i;
                    m_NWQVOn++;
                }
            }
            m_TimeIsDouble = true;
            m_TimeOffset = 0;
            m_FieldOffset = 8;
            m_items.Clear();
            int size = 0;
            int index = 0;
            m_KC = m_model.Grid.KC;
            // The first 19 flags are registered one by one as parameter ids 1701 to 1719, so the
            // file needs at least 19 variables.
            int nVars = 19;
            for (int i = 0; i < nVars; i++)
            {
                if (m_WQVOn[i] > 0)
                {
                    size = AddParam((Parameters)(1700 + i + 1), 1, m_KC, 1, index++, typeof(float), 1, size);
                }
            }
            // Phytoplankton classes are registered whenever any exist, and zooplankton classes
            // only when the model has zooplankton on.
            int nPhyto = m_model.PhytoModule.Classes.Count;
            int nZoo = m_model.ZoopModule.Classes.Count;
            if (nPhyto > 0)
            {
                size = AddParam(Parameters.WQ_Bio, nPhyto, m_KC, 1, 0, typeof(float), nPhyto, size);
            }
            if (m_model.IsZooplanktonOn && nZoo > 0)
            {
                size = AddParam(Parameters.WQ_Zoo, nZoo, m_KC, 1, 0, typeof(float), nZoo, size);
            }
            // The per-layer total from AddParam times the layer count gives the bytes per point;
            // the block adds the 8-byte time. Example: 20 bytes per layer, 5 layers and 10 points
            // give 100-byte cells, a 1000-byte field and a 1008-byte block.
            m_LayerSize = size;
            m_CellSize = m_KC * m_LayerSize;
            m_FieldSize = m_CellSize * m_NPts;
            m_BlockSize = m_FieldSize + m_FieldOffset;
            return true;
        }

        public bool ScanWQ100()
        {
            // Version 100 has the same header layout as 10300; any other version word is the
            // variable count itself, and the header is then taken as 4 + 4 bytes per variable.
            if (m_ver == 100)
            {
                m_HeaderSize = m_Reader.ReadInt32();
                m_Reader.ReadInt32();
                m_NWQV = m_Reader.ReadInt32();
                m_NPts = m_Reader.ReadInt32();
            }
            else
            {
                m_NWQV = m_ver;
                m_HeaderSize = 4 + 4 * m_NWQV;
            }
            for (int i = 0; i < m_NPts; i++)
            {
                m_Reader.ReadInt32();
                m_Reader.ReadInt32();
                m_Reader.ReadDouble();
                m_Reader.ReadDouble();
            }
            m_WQVOn = new int[m_NWQV];
            m_WQVIndex = new int[m_NWQV];
            m_NWQVOn = 0;
            for (int i = 0; i < m_NWQV; i++)
            {
                m_WQVOn[i] = m_Reader.ReadInt32();
                if (m_WQVOn[i] > 0)
                {
                    // The first three variables are the algae and map to 19, 20 and 21, so they
                    // land in the class range ReadDataHF uses for WQ_Bio; the others shift down by
                    // three. Example: i=0 maps to 19, i=5 to 2.
                    m_WQVIndex[m_NWQVOn] = ((i < 3) ? (19 + i) : (i - 3));
                    m_NWQVOn++;
                }
            }
            m_TimeIsDouble = true;
            m_TimeOffset = 0;
            m_FieldOffset = 8;
            m_items.Clear();
            int size = 0;
            int index = 0;
            m_KC = m_model.Grid.KC;
            int nAlgae = 0;
            for (int i = 0; i < 3; i++)
            {
                if (m_WQVOn[i] > 0)
                {
                    nAlgae++;
                }
            }
            // Active algae among the first three flags are registered together as WQ_Bio classes;
            // each remaining active variable gets id 1700+i+1, e.g. i=3 gives 1704.
            size = AddParam(Parameters.WQ_Bio, nAlgae, m_KC, 1, index++, typeof(float), 1, size);
            for (int i = 3; i < m_NWQV; i++)
            {
                if (m_WQVOn[i] > 0)
                {
                    size = AddParam((Parameters)(1700 + i + 1), 1, m_KC, 1, index++, typeof(float), 1, size);
                }
            }
            m_LayerSize = size;
            m_CellSize = m_KC * m_LayerSize;
            m_FieldSize = m_CellSize * m_NPts;
            m_BlockSize = m_FieldSize + m_FieldOffset;
            return true;
        }

        public float ReadCellData(int cellIdx, int timeIdx, int k = -1)
        {
            m_Stream.Position = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset + cellIdx * m_CellSize;
            return m_Reader.ReadSingle();
        }

        /// <summary>
        /// cell.ID is one-based, so the rows are placed at ID-1. The solar radiation step uses
        /// m_Times[timeIdx], which is set only after ReadDataHF has read that time block.
        /// </summary>
        public float[][] GetData(float[][] result, Cell cell, Parameters parId, int timeIdx, int DOOpt = 0, float DOCutOff = 2f)
        {
            float[][][] values = null;
            m_LC = m_model.Grid.LC;
            ArrayResize.Resize3D(ref values, result.Length, m_LC, m_KC);
            for (int i = 0; i < result.Length; i++)
            {
                values[i][cell.ID - 1] = result[i];
            }
            WaterQuality.Set_SolarRad(m_model, m_Times[timeIdx]);
            return null;
        }

        /// <summary>
        /// Reads all active variables at point iPt for zero-based time index timeIdx and returns
        /// the rows for parId; a time past the end of the file returns null.
        /// </summary>
        public override float[][] ReadDataHF(Parameters parId, int timeIdx, int nPts, int iPt, Cell cell = null)
        {
            float[][] result = null;
            long position = m_HeaderSize + timeIdx * m_BlockSize;
            m_Stream.Position = position;
            if (position >= m_Stream.Length)
            {
                return null;
            }
            if (m_Times != null && timeIdx < m_Times.Length)
            {
                m_Times[timeIdx] = m_Reader.ReadDouble();
            }
            position = position + m_FieldOffset + iPt * m_CellSize;
            m_Stream.Position = position;
            int count = m_CellSize;
            byte[] buffer = m_Reader.ReadBytes(count);
            int bufIdx = 0;
            // The point's bytes run layer by layer, all active variables within each layer, and
            // are decoded into result[variable][layer]. Example: 3 active variables and 2 layers
            // put result[1][1] at byte (1*3+1)*4 = 16.
            position = GetData(position, 0, m_KC, m_NWQVOn, buffer, ref bufIdx, ref result, true);
            // WaterQuality asks for every variable, so the output has m_NWQV rows; WQ_Bio and
            // WQ_Zoo take their module's class count; any other parameter gets one row.
            int nOut = ((parId != Parameters.WaterQuality) ? 1 : m_NWQV);
            if (parId == Parameters.WQ_Bio)
            {
                nOut = m_model.PhytoModule.Classes.Count;
            }
            else if (parId == Parameters.WQ_Zoo)
            {
                nOut = m_model.ZoopModule.Classes.Count;
            }
            float[][] output = new float[nOut][];
            int idx = 0;
            for (int i = 0; i < m_NWQVOn; i++)
            {
                // A row is kept for WaterQuality, for WQ_Bio or WQ_Zoo when its index is 19 or
                // more, or when parId equals the base id plus its index. Both base ids reproduce
                // the id given at scan time: for an older file, variable i=5 has index 2, and
                // 1704+2 = 1706 = 1700+5+1.
                if (parId == Parameters.WaterQuality || ((parId == Parameters.WQ_Bio || parId == Parameters.WQ_Zoo) && m_WQVIndex[i] >= 19) || (int)parId == ((m_ver >= 10300) ? 1701 : 1704) + m_WQVIndex[i])
                {
                    if (parId == Parameters.WaterQuality)
                    {
                        idx = m_WQVIndex[i];
                    }
                    else if (((parId == Parameters.WQ_Bio) || (parId == Parameters.WQ_Zoo)) && m_WQVIndex[i] >= 19)
                    {
                        idx = m_WQVIndex[i] - 19;
                    }
                    else
                    {
                        idx = 0;
                    }
                    if (Utilities.IsBetween(idx, 0, nOut))
                    {
                        // Output rows point to the same arrays as result, and the range check
                        // keeps out indices beyond the output length.
                        output[idx] = result[i];
                    }
                    if ((int)parId == 1704 + m_WQVIndex[i] + 1)
                    {
                        break;
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Same layout rules as OutputHF_WC's GetData: consumes clsCnt*(kc-k0) floats and returns
        /// position advanced by that many bytes. Without lyrMajor the bytes run layer by layer,
        /// every class within a layer. In that order bufIdx moves only while it is inside the
        /// buffer, so a short buffer leaves the remaining entries unset.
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
                            result[i][j + k0] = System.BitConverter.ToSingle(buffer, bufIdx);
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
                                bufIdx += 4;
                            }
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
