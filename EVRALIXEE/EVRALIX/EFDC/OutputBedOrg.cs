/*
 * Reads a sediment-bed output file, by default SD_BED.OUT in the model work path, whose header and
 * record layout depend on the format version. It exposes per-cell, per-layer bed thickness, wet
 * density, porosity, class masses, class fractions and toxics. Open resolves the file, then a
 * version-specific scan reads the header, registers each parameter's byte position with AddParam
 * and derives the block sizes; the cache arrays are allocated only after that, because their
 * dimensions come from the header. ReadData loads a whole time block into the m_* arrays and
 * returns those arrays, while ReadCellData and its helpers seek to single cells instead. The
 * aggregation and D50 methods reuse m_TopLayer and m_Thickness, so they reflect whichever time
 * block was last read as a whole.
 */
using System;
using System.Linq;
using System.IO;

namespace EVRALIX.EFDC
{
    public class OutputBedOrg : Output
    {
        /// <summary>
        /// Top bed layer count per cell; the fraction loops in both field readers only cover layers
        /// z below this value, so layers above it keep earlier fractions.
        /// </summary>
        protected int[] m_TopLayer;
        /// <summary>
        /// Indexed [cell][layer]. ReadData wraps this same array rather than a copy, and the
        /// aggregation calls read it directly.
        /// </summary>
        protected float[][] m_Thickness;
        protected float[][] m_WetDensity;
        protected float[][] m_VoidRatio;
        protected float[][] m_Porosity;        
        /// <summary>
        /// Indexed [class][cell][layer], with cohesive classes at 0..m_NSED-1 and noncohesive
        /// classes starting at m_NSED; the same ordering holds for m_Mass.
        /// </summary>
        protected float[][][] m_Fraction;
        protected float[][][] m_Mass;        
        /// <summary>
        /// Per-cell, per-layer total from SedimentBed.GetAllClassesMass, used as the divisor when
        /// fractions are derived from mass.
        /// </summary>
        protected float[][] m_MassLayer;        
        /// <summary>
        /// Indexed [toxic][cell][layer]. The 8400 reader replaces this array on each read, while
        /// the older reader fills it in place.
        /// </summary>
        protected float[][][] m_BedToxic;

        /// <summary>
        /// The base constructor gets the model even when it is null; the early return only skips
        /// the m_model assignment.
        /// </summary>
        public OutputBedOrg(Model model, string fileName = "") : base(model, fileName)
        {
            if (model == null) return;

            m_model = model;
        }

        public override void Open(string fileName, bool isScan = false)
        {
            // Fallback chain: the given name, then the stored m_FileName, then SD_BED.OUT in the
            // model work path.
            if (!File.Exists(fileName)) fileName = m_FileName;
            if (!File.Exists(fileName)) fileName = Path.Combine(m_model.WorkPath, "SD_BED.OUT");

            // If no candidate exists, the method returns without calling base.Open, so the open
            // state is left as it was.
            if (!File.Exists(fileName)) return;

            base.Open(fileName, false);
            // The header is scanned at most once per instance; if no scan is requested, the arrays
            // below are not allocated either.
            if (!m_IsOpened || !isScan || m_IsScanned) return;

            // Clears earlier registrations so that AddParam offsets start again from zero.
            m_items.Clear();

            // Only version 8400 uses the parameter-major layout; every other version, including
            // any above 8400, goes through the older scan.
            if (m_ver == 8400) m_IsScanned = ScanFileVer84();
            else m_IsScanned = ScanFileVerPre84();

            m_FileName = fileName;
            // A failed scan is only printed; the arrays below are still allocated using whatever
            // dimensions were read before the failure.
            if (!m_IsScanned) Console.WriteLine(this.ErrorMessage);

            // Arrays are created only when null, so arrays kept from an earlier scan keep their
            // sizes even if the new header carries different counts.
            if (m_TopLayer == null) m_TopLayer = new int[m_LC];
            if (m_Thickness == null) m_Thickness = ArrayResize.New<float>(m_LC, m_KB);
            if (m_WetDensity == null) m_WetDensity = ArrayResize.New<float>(m_LC, m_KB);
            if (m_Porosity == null) m_Porosity = ArrayResize.New<float>(m_LC, m_KB);

            if (m_Mass == null) m_Mass = ArrayResize.New<float>(m_NSED + m_NSND, m_LC, m_KB);
            if (m_Fraction == null) m_Fraction = ArrayResize.New<float>(m_NSED + m_NSND, m_LC, m_KB);
            if (m_BedToxic == null) m_BedToxic = ArrayResize.New<float>(m_NTOX, m_LC, m_KB);

            if (m_MassLayer == null) m_MassLayer = ArrayResize.New<float>(m_LC, m_KB);
            if (m_VoidRatio == null) m_VoidRatio = ArrayResize.New<float>(m_LC, m_KB);
            
        }

        bool ScanFileVer84()
        {
            // The header is a fixed sequence of 32-bit integers, and these reads must stay in file
            // order.
            m_HeaderSize = m_Reader.ReadInt32();
            m_BlockSize = m_Reader.ReadInt32(); // BlockSize
            m_IC = m_Reader.ReadInt32(); // max i
            m_JC = m_Reader.ReadInt32(); // max j
            m_KC = m_Reader.ReadInt32();
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();
            for (int i = 0; i < 7; i++)
                m_IsTran[i] = m_Reader.ReadInt32();         //0. Lock Transport Onoff Flag       ' 1. Salinity 2. Temperature 3. DYE 4. SFL 5, TOX 6. SED 7. SND

            m_NSED = m_Reader.ReadInt32();        // If NSED > 0 then SedCycle
            m_NSND = m_Reader.ReadInt32();        // If NSND > 0 then SndCycle
            m_NTOX = m_Reader.ReadInt32();

            // One diameter per sediment and sand class, stored as raw 4-byte floats; for example,
            // 3 classes give c = 12 bytes copied in one block.
            int nclass = m_NSED + m_NSND;
            m_SedDia = new float[nclass];
            int c = nclass * 4;
            Buffer.BlockCopy(m_Reader.ReadBytes(c), 0, m_SedDia, 0, c);
            for (int ir = 0; ir < nclass; ir++)
                m_SedDia[ir] = 1e6f * m_SedDia[ir];

            m_TimeIsDouble = true;
            m_TimeOffset = 0;
            // Each block starts with an 8-byte time read as a double at offset 0, and the field
            // data follows it.
            m_FieldOffset = 4 * 2;        // dField = 8

            // Parameters are registered in the same parameter-major order that ReadField_8_4_0
            // parses, and each AddParam returns the running byte offset for the next one.
            int ptr = 0;
            ptr = AddParam(Parameters.Bed_Top, 1, 1, 1, 0, typeof(int), m_LC, ptr);// Bed_ElemTop
            ptr = AddParam(Parameters.Bed_Thick, 1, m_KB, 1, 0, typeof(float), m_KB * m_LC, ptr);                                   // First layer must be bed thickness
            ptr = AddParam(Parameters.Bed_WetDensity, 1, m_KB, 1, 0, typeof(float), m_KB * m_LC, ptr);                              // wet density
            ptr = AddParam(Parameters.Bed_Porosity, 1, m_KB, 1, 0, typeof(float), m_KB * m_LC, ptr);                                   // Bed_VoidRatio

            // Class mass blocks are registered only for the class groups present, so later offsets
            // shift when a group is absent.
            if (HasCohesive) ptr = AddParam(Parameters.Bed_MassSed, m_NSED, m_KB, 1, 0, typeof(float), m_NSED * m_KB * m_LC, ptr);   // Bed mass by class, sediment Bed_Mass
            if (HasNoncohesive) ptr = AddParam(Parameters.Bed_MassSnd, m_NSND, m_KB, 1, 0, typeof(float), m_NSND * m_KB * m_LC, ptr); // sand mass by class
            if (HasToxics) ptr = AddParam(Parameters.Bed_Toxics, m_NTOX, m_KB, 1, 0, typeof(float), m_NTOX * m_KB * m_LC, ptr);        // TOX

            // The field is whatever remains of the block after the time prefix.
            m_FieldSize = m_BlockSize - m_FieldOffset;    // base on different version

            return true;
        }

        bool ScanFileVerPre84()
        {
            // Versions below 100 are rejected, and the reader is closed before reporting failure.
            if (m_ver < 100)
            {
                this.ErrorMessage = "Output is only supported for EFDC file format version 108.";
                base.Close();

                return false;
            }

            // From version 108 on, the header carries its own size, KC, KB and LC in this order.
            if (m_ver >= 108)
            {
                m_HeaderSize = m_Reader.ReadInt32();
                m_KC = m_Reader.ReadInt32();
                // KC is checked only when a model is attached.
                if (m_model != null && m_KC != m_model.Grid.KC)
                {
                    this.ErrorMessage = "Output KC must be equal model KC.";
                    base.Close();

                    return false;
                }

                m_KB = m_Reader.ReadInt32();
                m_LC = m_Reader.ReadInt32();
            }
            else // for verision 106
            {
                // Older headers have a size derived from the model; for example, NSXD = 2 gives
                // (13 + 2) * 4 = 60 bytes.
                m_HeaderSize = (13 + m_model.NSXD) * 4;
            }

            // Versions below 108 carry no LC here, so the model grid's cell count is used instead.
            if (m_LC == 0) m_LC = m_model.Grid.LC;
            for (int i = 0; i < 7; i++)
            {
                m_IsTran[i] = m_Reader.ReadInt32();         //0. Lock Transport Onoff Flag       ' 1. Salinity 2. Temperature 3. DYE 4. SFL 5, TOX 6. SED 7. SND
                // Only flag index 6, compared against ISTRAN[7], can fail the scan, and that check
                // is skipped for version 108.
                if (m_model != null && m_model.ISTRAN[i + 1] != m_IsTran[i] && m_ver != 108 && i == 6)
                {
                    this.ErrorMessage = "Parameter IS" + i.ToString() + " is not matched with model setting.";
                    base.Close();

                    return false;
                }
            }

            m_NSED = m_Reader.ReadInt32();        // If NSED > 0 then SedCycle
            m_NSND = m_Reader.ReadInt32();        // If NSND > 0 then SndCycle
            // Version 108 folds sand into the cohesive count, so later steps treat all classes as
            // one group counted by m_NSED.
            if (m_ver == 108)
            {
                m_NSED = m_NSED + m_NSND;
                m_NSND = 0;
            }

            int nclass = m_NSED + m_NSND;
            // Before version 108, KB and KC come after the class counts instead of at the start of
            // the header.
            if (m_ver < 108)
            {
                m_KB = m_Reader.ReadInt32();
                m_KC = m_Reader.ReadInt32();
            }
            m_NTOX = m_Reader.ReadInt32();

            // The non-short-circuit & evaluates both operands, so m_model.NTOX is read even when
            // the file has no toxics; a mismatch is an error only when NTOX is positive.
            if (m_NTOX > 0 & m_NTOX != m_model.NTOX)    // & is necessary
            {
                this.ErrorMessage = "Number of toxcs is not matched with model setting.";
                base.Close();
                
                return false;
            }

            m_SedDia = new float[nclass];
            for (int i = 0; i < nclass; i++)
            {
                m_SedDia[i] = m_Reader.ReadSingle();
                m_SedDia[i] = 1e6f * m_SedDia[i];
            }

            int ptr = 0, c = 0;
            // Time prefix size by version: 106 to 108 use 8 bytes, 109 and above use 4, and 7300
            // and above add 4 more and read time as a double (for example, 7300 gives 4 + 4 = 8).
            if (m_ver > 105)
            {
                if (m_ver >= 109)
                {
                    m_FieldOffset = 4;
                }
                else // must be 108 unless 107
                {
                    m_FieldOffset = 4 * 2;
                }

                m_TimeIsDouble = false;
                if (m_ver >= 7300)
                {
                    m_FieldOffset += 4;
                    m_TimeIsDouble = true;
                }
                // Bed_Top is registered only for versions above 105.
                ptr = AddParam(Parameters.Bed_Top, 1, 1, 1, 0, typeof(int), m_LC, ptr);// Bed_ElemTop
            }

            // n is the number of 4-byte values in one layer record; for example, version 109 with
            // NSED 2, NSND 1 and NTOX 1 gives 3 + 2 + 1 + 1 = 7, and version 106 doubles the class
            // terms because each class also stores a fraction.
            int n = 3;
            if (m_ver == 106)
            {
                if (HasCohesive)
                {
                    n += (2 * m_NSED);      //zero down in old beds
                }
                if (HasNoncohesive)
                {
                    n += (2 * m_NSND);
                }
            }
            else
            {
                if (HasCohesive)
                {
                    n += m_NSED;      //zero down in old beds
                }
                if (HasNoncohesive)
                {
                    n += m_NSND;
                }
            }
            if (HasToxics)
            {
                n += m_NTOX;
            }
            // c is the column within a layer record: thickness is 0, wet density 1 and porosity 2,
            // so class mass columns start at 3.
            ptr = AddParam(Parameters.Bed_Thick, 1, m_KB, n, c++, typeof(float), 1, ptr);  // if VER >= 107, first layer must be bed thickness
            ptr = AddParam(Parameters.Bed_WetDensity, 1, m_KB, n, c++, typeof(float), 1, ptr);  // wet density
            ptr = AddParam(Parameters.Bed_Porosity, 1, m_KB, n, c++, typeof(float), 1, ptr);  // Bed_VoidRatio

            if (HasCohesive)
            {
                ptr = AddParam(Parameters.Bed_MassSed, m_NSED, m_KB, n, c, typeof(float), m_NSED, ptr);// Bed_Mass, 
                c += m_NSED;
                if (m_ver == 106)
                {
                    // Version 106 registers the fraction columns right after the mass columns of
                    // the same group.
                    ptr = AddParam(Parameters.Bed_FracSed, m_NSED, m_KB, n, c, typeof(float), m_NSED, ptr);// Bed_Frac, 
                    c += m_NSED;
                }
            }
            if (HasNoncohesive)
            {
                ptr = AddParam(Parameters.Bed_MassSnd, m_NSND, m_KB, n, c, typeof(float), m_NSND, ptr);// Bed_Mass, 
                c += m_NSND;
                if (m_ver == 106)
                {
                    ptr = AddParam(Parameters.Bed_FracSnd, m_NSND, m_KB, n, c, typeof(float), m_NSND, ptr);// Bed_Frac, 
                    c += m_NSND;
                }
            }
            if (HasToxics)
            {
                ptr = AddParam(Parameters.Bed_Toxics, m_NTOX, m_KB, n, c, typeof(float), m_NTOX, ptr);// TOX_BED_MASS,        // X_BED
                c += m_NTOX;
            }
            bool sedbed = HasSediment;
            // With n = 7, KB = 3 and LC = 100, the layer is 28 bytes, the cell is 84 bytes, and
            // the field is 100 * 84 + 400 = 8800 bytes; the extra LC * 4 bytes hold the top-layer
            // integers.
            this.m_LayerSize = n * 4;
            this.m_CellSize = m_LayerSize * m_KB;
            this.m_FieldSize = m_LC * m_CellSize + m_LC * 4;    // base on different version
            m_BlockSize = m_FieldOffset + m_FieldSize;

            return true;            // File is scanned correctly
        }

        /// <param name="cellIdx">Index is zero-based</param>
        public override float[][][] ReadData(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            // The check allows timeIdx up to SnapShots itself.
            if (timeIdx > SnapShots) return null;

            // A cell list bypasses the cached whole-grid arrays and uses per-cell seeks instead.
            if (cellIdx != null) return ReadCellData(parId, timeIdx, cellIdx);

            // The whole time block is re-parsed only when no buffer exists or the buffered time
            // index differs; otherwise the cached arrays are returned as they are.
            if (m_Buffer == null || m_TimeIdx != timeIdx)
            {
                if (m_ver < 8400) ReadField_8_3_0(parId, timeIdx, cellIdx); // read entire matrix ignoring cellIdx
                else ReadField_8_4_0(parId, timeIdx, cellIdx);
            }

            float[][][] var = null;
            switch (parId)
            {
                case Parameters.Bed_Top:
                    // Bed_Top is converted from int to float in a [1][LC][1] array.
                    ArrayResize.Resize3D<float>(ref var, 1, m_LC, 1);
                    for (int c = 0; c < m_LC; c++) var[0][c][0] = m_TopLayer[c];
                    return var;

                case Parameters.Bed_Thick:
                    // These wrappers hold the cached member arrays themselves, so a caller that
                    // changes them also changes the cache.
                    return new float[][][] { m_Thickness };

                case Parameters.Bed_WetDensity:
                    return new float[][][] { m_WetDensity };

                case Parameters.Bed_Porosity:
                    return new float[][][] { m_Porosity };

                case Parameters.Bed_Mass:
                    return m_Mass;

                // The cohesive part is the first m_NSED classes, and the sand part is everything
                // after them.
                case Parameters.Bed_MassSed:
                    return m_Mass.Take(m_NSED).ToArray();

                case Parameters.Bed_MassSnd:
                    return m_Mass.Skip(m_NSED).ToArray();

                // Bed_Frac is computed from the cached mass through GetBedFrac, rather than
                // returned from m_Fraction.
                case Parameters.Bed_Frac:
                    return GetBedFrac(timeIdx, cellIdx);

                case Parameters.Bed_FracSed:
                    return m_Fraction.Take(m_NSED).ToArray();

                case Parameters.Bed_FracSnd:
                    return m_Fraction.Skip(m_NSED).ToArray();

                case Parameters.Bed_Toxics:
                    return m_BedToxic;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Parses one 8400-format time block parameter by parameter: all top layers, then every
        /// cell's layers for thickness, wet density and porosity, then each class's full grid, then
        /// toxics. ptr walks m_Buffer in 4-byte steps, so the read order must match the order
        /// registered in ScanFileVer84.
        /// </summary>
        public void ReadField_8_4_0(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            // Fills m_Buffer with the field bytes for timeIdx; all parsing below indexes that
            // buffer.
            ReadBuffer(timeIdx);

            SedimentModule msed = m_model.SedimentModule;
            SedimentBed sedbed = m_model.SedimentBed;

            int ptr = 0;
            for (int i = 0; i < m_LC; i++)
            {
                m_TopLayer[i] = BitConverter.ToInt32(m_Buffer, ptr);
                ptr += 4;
            }

            for (int i = 0; i < m_LC; i++)
            {
                for (int z = 0; z < m_KB; z++)
                {
                    m_Thickness[i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                    ptr += 4;
                }
            }
            for (int i = 0; i < m_LC; i++)
            {
                for (int z = 0; z < m_KB; z++)
                {
                    m_WetDensity[i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                    ptr += 4;
                }
            }
            for (int i = 0; i < m_LC; i++)
            {
                for (int z = 0; z < m_KB; z++)
                {
                    m_Porosity[i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                    ptr += 4;
                }
            }
            if (HasCohesive)
            {
                for (int k = 0; k < m_NSED; k++)
                {
                    for (int i = 0; i < m_LC; i++)
                    {
                        for (int z = 0; z < m_KB; z++)
                        {
                            m_Mass[k][i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                            ptr += 4;
                        }
                    }
                }
            }
            if (HasNoncohesive)
            {
                for (int k = 0; k < m_NSND; k++)
                {
                    for (int i = 0; i < m_LC; i++)
                    {
                        for (int z = 0; z < m_KB; z++)
                        {
                            // Sand classes are stored after the cohesive classes, at index k +
                            // m_NSED.
                            m_Mass[k + m_NSED][i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                            ptr += 4;
                        }
                    }
                }
            }

            if (HasToxics)
            {
                float[][][] var = ArrayResize.New<float>(m_NTOX, m_LC, m_KB);
                for (int k = 0; k < m_NTOX; k++)
                {
                    for (int i = 0; i < m_LC; i++)
                    {
                        for (int z = 0; z < m_KB; z++)
                        {
                            var[k][i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                            ptr += 4;
                        }
                    }
                }

                m_BedToxic = var;
            }

            // The layer totals are refreshed before fractions are derived from them.
            m_MassLayer = sedbed.GetAllClassesMass(m_Mass, cellIdx);

            // Fraction = class mass / layer total; for example, a class mass of 2 in a layer whose
            // total is 8 gives 0.25, and a total at or below 1e-6 gives 0.
            for (int n = 0; n < m_LC; n++)
                for (int z = 0, topLayer = m_TopLayer[n]; z < topLayer; z++)
                    for (int k = 0; k < m_NSED + m_NSND; k++)
                        m_Fraction[k][n][z] = m_MassLayer[n][z] <= 1e-6 ? 0f : m_Mass[k][n][z] / m_MassLayer[n][z];
        }

        /// <summary>
        /// Parses an older-format time block: first all top-layer integers, then each cell's
        /// layers, where each layer record interleaves thickness, wet density, porosity, class
        /// masses (each followed by its fraction before version 107) and toxics.
        /// </summary>
        public void ReadField_8_3_0(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            ReadBuffer(timeIdx);

            SedimentModule msed = m_model.SedimentModule;
            SedimentBed sedbed = m_model.SedimentBed;

            //---- Read data into local buffer matrix ---
            int ptr = 0, z;
            for (int i = 0; i < m_LC; i++)
            {
                m_TopLayer[i] = BitConverter.ToInt32(m_Buffer, ptr);
                ptr += 4;
            }

            for (int i = 0; i < m_LC; i++)
            {
                for (z = 0; z < m_KB; z++)
                {
                    m_Thickness[i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                    ptr += 4;
                    m_WetDensity[i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                    ptr += 4;
                    m_Porosity[i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                    ptr += 4;

                    if (HasCohesive)
                    {
                        for (int k = 0; k < m_NSED; k++)
                        {
                            m_Mass[k][i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                            ptr += 4;
                            // Before version 107, each class fraction is stored right after its
                            // mass, so skipping this read would shift every later value.
                            if (m_ver < 107)
                            {
                                m_Fraction[k][i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                                ptr += 4;
                            }
                        }
                    }

                    if (HasNoncohesive)
                    {
                        for (int k = 0; k < m_NSND; k++)
                        {
                            m_Mass[k + m_NSED][i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                            ptr += 4;
                            if (m_ver < 107)
                            {
                                m_Fraction[k + m_NSED][i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                                ptr += 4;
                            }
                        }
                    }
                    if (HasToxics)
                    {
                        for (int k = 0; k < m_NTOX; k++)
                        {
                            m_BedToxic[k][i][z] = BitConverter.ToSingle(m_Buffer, ptr);
                            ptr += 4;
                        }
                    }
                }
            }

            m_MassLayer = sedbed.GetAllClassesMass(m_Mass, cellIdx);
            // From version 107 on, the file has no fractions, so they are derived from mass in the
            // same way as in ReadField_8_4_0.
            if (m_ver >= 107)
            {
                for (int m = 0; m < m_LC; m++)
                {
                    int topLayer = m_TopLayer[m];
                    for (z = 0; z < topLayer; z++)
                    {
                        for (int k = 0; k < m_NSED + m_NSND; k++)
                        {
                            m_Fraction[k][m][z] = m_MassLayer[m][z] <= 1e-6 ? 0f : m_Mass[k][m][z] / m_MassLayer[m][z];
                        }
                    }
                }
            }
        }

        /// <param name="timeIdx">Index is zero-based</param>
        /// <param name="cellIdx">Index is zero-based</param>
        public float[][][] ReadData083_Cell(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            // Reads one registered parameter for selected cells by seeking to each value, without
            // touching the cached whole-grid arrays.
            float[][][] var = null;
            if (!m_items.ContainsKey(parId)) return null;

            OutputItem item = m_items[parId];

            int lyr = item.Layers;
            int cls = item.Classes;
            // A negative class count is treated as a single class.
            if(cls < 0) cls = 1;

            int ncell = (cellIdx == null) ? m_LC : cellIdx.Length;

            ArrayResize.Resize3D<float>(ref var, cls, ncell, lyr);

            // Byte position where the field data of this time block starts: header, then timeIdx
            // whole blocks, then the time prefix.
            long pos0 = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
            
            byte[] bytes;
            int ptr;

            // If the file was closed, it is opened only for this read and closed again at the end.
            bool openAlready = m_IsOpened;
            if (!openAlready) Open(false);

            if (parId == Parameters.Bed_Top)
            {
                for (int i = 0; i < ncell; i++)
                {
                    int cell = (cellIdx == null) ? i : cellIdx[i];
                    // Grid cells are looked up one-based, so the zero-based index is shifted by
                    // one; missing cells are skipped and their slots stay as Resize3D left them.
                    if (m_model.Grid.Cell(cell + 1) == null) continue;

                    // Top-layer integers sit in one run of 4 bytes per cell, so the position is
                    // based on the cell index times 4.
                    m_Stream.Position = pos0 + cell * 4 + item.Offset;
                    bytes = m_Reader.ReadBytes(cls * lyr * 4);
                    ptr = 0;
                    for (int z = 0; z < lyr; z++)
                        for (int k = 0; k < cls; k++)
                        {
                            var[k][i][z] = BitConverter.ToInt32(bytes, ptr);
                            ptr += 4;
                        }
                }
            }
            else
            {
                for (int i = 0; i < ncell; i++)
                {
                    int cell = (cellIdx == null) ? i : cellIdx[i];
                    if (m_model.Grid.Cell(cell + 1) == null) continue;
                    for (int z = 0; z < lyr; z++)
                    {
                        // Cell record, then item offset, then layer step; when lyr equals m_KB the
                        // step is m_LayerSize. For example, with a cell size of 84 and 3 layers,
                        // cell 2 and layer 1 are at pos0 + 168 + Offset + 28.
                        m_Stream.Position = pos0 + cell * m_CellSize + item.Offset + z * m_CellSize / lyr;
                        bytes = m_Reader.ReadBytes(cls * 4);
                        ptr = 0;
                        for (int k = 0; k < cls; k++)
                        {
                            var[k][i][z] = BitConverter.ToSingle(bytes, ptr);
                            ptr += 4;
                        }
                    }
                }
            }

            if (!openAlready) Close();

            return var;
        }

        /// <summary>
        /// Mass and fraction are assembled from their class groups; every other parameter is read
        /// directly with the per-cell reader for the file version.
        /// </summary>
        public override float[][][] ReadCellData(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            float[][][] var = null;

            switch (parId)
            {
                case Parameters.Bed_Mass:
                    return GetCellBedMass(timeIdx, cellIdx);

                case Parameters.Bed_Frac:
                    return GetCellBedFrac(timeIdx, cellIdx);

                default:
                    if (m_ver < 8400) var = ReadData083_Cell(parId, timeIdx, cellIdx);
                    else var = ReadCell_084(parId, timeIdx, cellIdx, true);

                    return var;
            }
        }

        /// <summary>
        /// Reads a parameter, collapses its bed layers according to lyrIdx and dist with the cached
        /// top layers and thicknesses, then reduces the result to one value per cell with
        /// AggregationByClass.
        /// </summary>
        public float[] ReadOtherBeds(Parameters parId, int timeIdx, int lyrIdx = 0, int clsIdx = 1, object dist = null, int[] cellIdx = null)
        {
            SedimentModule sed = m_model.SedimentModule;

            // Mass, Fraction, D50, NetDzDt, Bed_Thick, Bed_Porosity, Bed_WetDensity, Bed_VoidRatio
            float[][][] var = ReadData(parId, timeIdx, cellIdx);
            float[][] bed = VerticalAggregation.AggregationBed(m_model, lyrIdx, dist, m_TopLayer, m_Thickness, var, cellIdx);

            return VerticalAggregation.AggregationByClass(bed, 1, 1);
        }

        /// <summary>
        /// Returns porosity per cell: a thickness-weighted average when lyrIdx is 0, otherwise the
        /// same aggregation that ReadOtherBeds uses.
        /// </summary>
        float[] ReadOtherBeds84(int timeIdx, int lyrIdx, object dist, int[] cellIdx = null)
        {
            // With no cell list, the model grid's LC sets the output length.
            int LC = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;

            float[] var = new float[LC];
            SedimentModule sed = m_model.SedimentModule;
            SedimentBed bed = m_model.SedimentBed;

            float[][][] dat = ReadData(Parameters.Bed_Porosity, timeIdx, cellIdx);
                       

            if (lyrIdx == 0)
            {
                // weighted avarage with thickness
                float thick = 0, qq = 0;
                float[][][] dz = ReadData(Parameters.Bed_Thick, timeIdx, cellIdx);

                for (long i = 0; i < var.Length; i++)
                {
                    // For example, thicknesses 1 and 3 with porosities 0.4 and 0.6 give (0.4 +
                    // 1.8) / 4 = 0.55; a cell with zero total thickness gives 0.
                    thick = dz[0][i].Sum();
                    qq = 0;
                    if (thick > 0)
                    {
                        for (int m = 0; m < m_model.KB; m++) qq += dat[0][i][m] * dz[0][i][m];
                        qq = qq / thick;
                    }
                    // The result is rounded to 4 decimal places.
                    var[i] = (float)Math.Round(qq, 4);
                }
            }
            else
            {
                var = VerticalAggregation.AggregationByClass(VerticalAggregation.AggregationBed(m_model, lyrIdx, dist, m_TopLayer, m_Thickness, dat, cellIdx), 1, 1);
            }

            return var;
        }

        /// <summary>
        /// Returns one registered bed parameter as [cell][layer], aggregated by lyrIdx and dist,
        /// after checking the time index and the timestep against timeValue.
        /// </summary>
        public float[][] GetSedimentBedOutByLayer(Parameters parId, int timeIdx, double timeValue = 0, int lyrIdx = 0, int clsIdx = 0, object dist = null, int[] cellIdx = null)
        {
            int snaps = SnapShots;
            SedimentModule msed = m_model.SedimentModule;
            SedimentBed bed = m_model.SedimentBed;
            float[] fltData = null;

            // Unregistered parameters return null without setting ErrorMessage.
            if (!m_items.ContainsKey(parId)) return null;

            OutputItem item = m_items[parId];

            // This accepts a time index from 0 to SnapShots - 1, the range the error below
            // describes.
            if (IsOpened && item != null && item.Active && timeIdx >= 0 && timeIdx < snaps)
            {
                float[][] var = null;
                // Sized from the model grid and model KB rather than from the file header; for IDs
                // without a case below, this array is returned as allocated.
                ArrayResize.Resize2D<float>(ref var, m_model.Grid.LC, m_model.KB);

                if (!TimeIsCorrect(timeIdx, timeValue)) // check time parameters
                {
                    ErrorMessage = string.Format("Outputfile COUPLE.OUT using different timestep.", timeValue);
                    return null;
                }

                // GetBedMass returns the cached m_Mass, so this keeps the mass from the last
                // whole-field read.
                m_Mass = GetBedMass(timeIdx, cellIdx);

                switch (item.ID)
                {
                    case Parameters.Bed_Mass:
                        var = VerticalAggregation.AggregationBed(m_model, lyrIdx, dist, m_TopLayer, m_Thickness, m_Mass, cellIdx);
                        break;

                    case Parameters.Bed_Frac:
                        m_Fraction = GetBedFrac(timeIdx, cellIdx);
                        var = VerticalAggregation.AggregationBed(m_model, lyrIdx, dist, m_TopLayer, m_Thickness, m_Fraction, cellIdx);
                        break;

                    // D50 is computed one layer at a time from the derived fractions and the
                    // cached thickness, and each layer's values are added into column k.
                    case Parameters.Bed_D50:               // D50
                        m_Fraction = GetBedFrac(timeIdx, cellIdx);
                        m_Thickness = ReadData(Parameters.Bed_Thick, timeIdx)[0];
                        for (int k = 0; k < m_model.KB; k++)
                        {
                            fltData = bed.GetBedD50(m_TopLayer, m_Thickness, m_Fraction, k);
                            for (int i = 0; i < m_model.Grid.LC; i++) var[i][k] += fltData[i];
                        }
                        break;

                    case Parameters.Bed_Thick:             
                        var = VerticalAggregation.AggregationBed(m_model, lyrIdx, dist, m_TopLayer, m_Thickness, ReadData(parId, timeIdx, cellIdx), cellIdx);
                        break;

                    case Parameters.Bottom_Elevation:
                    case Parameters.Bed_WetDensity:
                    case Parameters.Bed_Porosity:
                    case Parameters.Bed_LoadX:
                    case Parameters.Bed_LoadY:
                    case Parameters.Bed_Toxics:
                        var = VerticalAggregation.AggregationBed(m_model, lyrIdx, dist, m_TopLayer, m_Thickness, ReadData(parId, timeIdx, cellIdx), cellIdx);
                        break;
                }

                return var;
            }
            else
            {
                // If the file is simply not open, neither message is set, and null is returned
                // with ErrorMessage unchanged.
                if (timeIdx < 0 || timeIdx >= snaps)
                {
                    ErrorMessage = string.Format("Time index ({0}) must be between {1} and {2}.", timeIdx, 0, snaps - 1);
                }
                else if (item == null || !item.Active)
                {
                    ErrorMessage = string.Format("Output {0} is not available.", item);
                }
            }

            return null;
        }

        /// <summary>
        /// Ignores both arguments and returns the cached mass array from the last whole-field read.
        /// </summary>
        public float[][][] GetBedMass(int timeIdx, int[] cellIdx = null)
        {
            return m_Mass;
        }

        /// <summary>
        /// Builds [class][cell][layer] mass for selected cells from the cohesive and sand groups
        /// read separately, with sand placed after the cohesive classes.
        /// </summary>
        public float[][][] GetCellBedMass(int timeIdx, int[] cellIdx = null)
        {
            float[][][] var = null;
            float[][][] cohBed = null;
            float[][][] nonBed = null;

            int ncell = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            ArrayResize.Resize3D<float>(ref var, m_NSED + m_NSND, ncell, m_KB);

            // In the pre-8400 path, a group that was not registered comes back null, and the loop
            // below then skips it.
            cohBed = ReadCellData(Parameters.Bed_MassSed, timeIdx, cellIdx);
            nonBed = ReadCellData(Parameters.Bed_MassSnd, timeIdx, cellIdx);

            if (cohBed == null && nonBed == null) return null;

            for (long i = 0; i < ncell; i++)
            {
                for (int z = 0; z < m_KB; z++)
                {
                    float qq = 0;
                    if (cohBed != null)
                        for (int k = 0; k < m_NSED; k++)
                        {
                            var[k][i][z] = cohBed[k][i][z];
                            qq += cohBed[k][i][z];
                        }
                    if (nonBed != null)
                        for (int k = 0; k < m_NSND; k++)
                        {
                            var[k + m_NSED][i][z] = nonBed[k][i][z];
                            qq += nonBed[k][i][z];
                        }

                    // Bed mass = 0 if the total sediment mass is too small.
                    if (qq <= 1e-6)
                        for (int k = 0; k < m_NSED + m_NSND; k++)
                            var[k][i][z] = 0f;
                }
            }

            return var;
        }

        /// <summary>
        /// Class fractions for selected cells: before version 107 they are copied from the stored
        /// fraction columns, and otherwise they are derived from per-cell mass.
        /// </summary>
        public float[][][] GetCellBedFrac(int timeIdx, int[] cellIdx = null)
        {
            float[][][] var = null;
            int nc = m_NSED + m_NSND;
            int ncell = (cellIdx == null) ? m_LC : cellIdx.Length;

            ArrayResize.Resize3D<float>(ref var, nc, ncell, KB);
            SedimentModule sedment = m_model.SedimentModule;
            SedimentBed sedbed = m_model.SedimentBed;

            // Only version 106 registers the stored fraction parameters.
            if (Version < 107)
            {
                float[][][] cohBed = ReadCellData(Parameters.Bed_FracSed, timeIdx, cellIdx);
                float[][][] nonBed = ReadCellData(Parameters.Bed_FracSnd, timeIdx, cellIdx);
                if (cohBed == null && nonBed == null) return null;

                for (long i = 0; i < ncell; i++)
                {
                    if (cohBed != null)
                        for (int n = 0; n < m_NSED; n++)
                        {
                            for (int z = 0; z < m_KB; z++)
                                var[n][i][z] = cohBed[n][i][z];
                        }

                    if (nonBed != null)
                        for (int n = 0; n < m_NSND; n++)
                        {
                            for (int z = 0; z < m_KB; z++)
                                var[n + m_NSED][i][z] = nonBed[n][i][z];
                        }
                }

            }
            else
            {
                // GetCellBedMass has already zeroed the masses in layers with tiny totals.
                float[][][] mass = GetCellBedMass(timeIdx, cellIdx);
                if (mass == null) return null;

                float[][] tmass = sedbed.GetAllClassesMass(mass, cellIdx);

                for (long c = 0; c < ncell; c++)
                {
                    float tmsinv;
                    for (int z = 0; z < KB; z++)
                    {
                        // A layer whose total is at or below EPSILON6 gets NaN for every class;
                        // for example, masses 1 and 3 with a total of 4 give 0.25 and 0.75.
                        tmsinv = tmass[c][z] > Constants.EPSILON6 ? 1 / tmass[c][z] : 0;

                        for (int n = 0; n < nc; n++)
                            var[n][c][z] = tmsinv == 0 ? float.NaN :mass[n][c][z] * tmsinv; //EPSILON is for avoid divided by zero
                    }
                }

            }
            return var;
        }

        /// <summary>
        /// Whole-grid class fractions from the cached mass; unlike the per-cell version, an empty
        /// layer gets 0 because the inverse is 0, and all KB layers are filled, not just those
        /// below the top layer.
        /// </summary>
        public float[][][] GetBedFrac(int timeIdx, int[] cellIdx = null)
        {
            float[][][] var = null;
            int nc = m_NSED + m_NSND;
            int ncell = (cellIdx == null) ? m_LC : cellIdx.Length;

            // Allocated for m_LC cells whatever cellIdx holds.
            ArrayResize.Resize3D<float>(ref var, nc, m_LC, KB);

            SedimentModule sedment = m_model.SedimentModule;
            SedimentBed sedbed = m_model.SedimentBed;

            // Before version 107, the cached m_Fraction array itself is returned, and the array
            // allocated above is dropped.
            if (Version < 107) // BED_FracSed, BED_FracSnd
                var = m_Fraction;
            else
            {
                if (m_Mass == null) return null;
                // Layer totals are computed for all cells only if no whole-field read has set them
                // yet.
                if (m_MassLayer == null) m_MassLayer = sedbed.GetAllClassesMass(m_Mass, null);

                float[][] tmass = m_MassLayer;
                for (int c = 0; c < LC; c++)
                {
                    float tmsinv;
                    for (int z = 0; z < KB; z++)
                    {
                        // For example, a layer total of 8 gives an inverse of 0.125, so a class
                        // mass of 2 gives 0.25.
                        tmsinv = tmass[c][z] > Constants.EPSILON6 ? 1 / tmass[c][z] : 0;

                        for (int n = 0; n < nc; n++)
                            var[n][c][z] = m_Mass[n][c][z] * tmsinv; //EPSILON is for avoid divided by zero
                    }
                }
            }
            return var;
        }
    }
}
