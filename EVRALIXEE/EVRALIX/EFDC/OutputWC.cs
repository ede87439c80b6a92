/*
 * Reads a binary output file made of one header and a run of equal-sized time blocks, and returns
 * a requested field as a float[class][cell][layer] array. Open picks a header reader and a layout
 * scanner from the file version m_ver. The scanners register each field with AddParam, passing a
 * running offset on from call to call, so the order of the calls is the order of the fields in the
 * file. They also set m_HeaderSize, m_FieldOffset, m_FieldSize and m_BlockSize. ReadData and
 * ReadCellData choose a reader by version and layer storage, and each reader walks the same fields
 * in the same order, so a scanner and its reader must change together. Bed mass and fraction are
 * built from the per-class mass fields, and the bed top layer is cached in m_TopLayer.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EFDC {
    /// <summary>
    /// The option fields below are set by the header readers or scanners and decide which fields a
    /// time block holds. The size routines and readers test them with the same thresholds the
    /// scanners use.
    /// </summary>
    public class OutputWC : Output {
        /// <summary>
        /// Read as a four-byte float from the newer headers, or taken from the model's AtmModule in
        /// the oldest format. Only its sign matters to the layouts: a value above 0 adds a BedHeat
        /// field.
        /// </summary>
        protected double m_TEMBO;
        /// <summary>
        /// Copied from the model's SedimentModule.IsBedload in ScanData_v8_3_0. When true,
        /// GetBlockSizeWC, GetBuffer and GetCellSizeSGZ count two bedload values per noncohesive
        /// class.
        /// </summary>
        protected bool m_BedLoad;
        /// <summary>
        /// Wave output level. Above 0 adds ShearWave and ShearCurr, 3 or more also adds WaveHeight,
        /// WavePeriod and WaveDirection, and exactly 4 adds WaveDiss, WaveSxx, WaveSyy and WaveSxy.
        /// </summary>
        protected int m_IsWave;
        /// <summary>
        /// Bed-stress option. With sediment, 1 or more replaces the single ShearTot field with
        /// ShearSed, plus ShearSnd when it is exactly 1 (the exact rule varies by format).
        /// </summary>
        protected int m_IsBedStr;
        /// <summary>
        /// Above 0 adds bedload X and Y fields for each noncohesive class. When m_LSedZLJ is 100
        /// the header slot for this value is skipped, so the field keeps its earlier value.
        /// </summary>
        protected int m_IsBdldBc;
        /// <summary>
        /// When 100, the header's bedload slot is discarded and Open copies the file's grain
        /// diameters into the model's classes. ScanData_v1_0_9 also counts every noncohesive class
        /// as cohesive in that case.
        /// </summary>
        protected int m_LSedZLJ;
        /// <summary>
        /// Above 1 adds Evaporation and Rainfall fields, and only when temperature is on and the
        /// model's NASER is above 0.
        /// </summary>
        protected int m_IEVAP;
        /// <summary>
        /// Above 0 adds four fields per cell: EVAPSW, EVAPGW, QGW and AGWELV. The pre-8400 readers
        /// do not extract them and step over them as 16 bytes.
        /// </summary>
        protected int m_IsGWIE ;
        /// <summary>
        /// A value of 3 or more, with temperature on, adds IceThickness and IceTemp in the 8.4 and
        /// 10.3 layouts.
        /// </summary>
        protected int m_IsICE;
        /// <summary>
        /// Top bed layer index per cell. ScanData_v8_3_0 fills it from the header area, and
        /// ReadBedOut and ReadBedTop fill it from Bed_Top data. Open allocates it with m_LC entries
        /// if it is still null.
        /// </summary>
        protected int[] m_TopLayer;
        public int IEVAP { get { return m_IEVAP; } }
        public int IsBdldBc { get { return m_IsBdldBc; } }

        /// <summary>
        /// Sets defaults that stay until a header reader replaces them: an 80-byte header, the time
        /// value at the start of each block, and fields starting 8 bytes in. An empty file name
        /// falls back to the file named EE in the model's work path.
        /// </summary>
        public OutputWC(Model model, string fileName = "") : base(model, fileName) {
            m_model = model;
            m_HeaderSize = 80;
            m_TimeOffset = 0;
            m_FieldOffset = 8;
            if (string.IsNullOrEmpty(fileName)) m_FileName = Path.Combine(model.WorkPath, "EE");
            ComputedSGZ = true;
        }

        /// <summary>
        /// Opens fileName and, when isScan is true and no scan has been done yet, rebuilds the
        /// field layout. The version tests run from newest to oldest, so a file takes the first
        /// branch whose threshold its version reaches. For example, 8450 uses the 8.4 header with
        /// the 8.4 scanner.
        /// </summary>
        public override void Open(string fileName, bool isScan = false) {
            // If the stored name no longer points to an existing file, it is reset to the default
            // EE path in the work folder.
            if (!File.Exists(m_FileName)) m_FileName = Path.Combine(m_model.WorkPath, "EE");
            // A missing fileName returns here, with nothing opened or scanned.
            if (!File.Exists(fileName)) return;
            
            // The base class is always told not to scan; scanning is done by the version branches
            // below.
            base.Open(fileName, false);
            // Stops when the base open failed, when no scan was asked for, or when a scan is
            // already done, so repeated Open calls do not rebuild the layout.
            if (!m_IsOpened || !isScan || m_IsScanned) return;

            // Old entries are removed because every scanner registers all fields again, starting
            // from offset 0.
            m_items.Clear();

            if (m_ver >= 10300) {
                m_IsScanned = Header_v10_3();
                m_IsScanned = ScanData_v10_3_0();
            } else if (m_ver >= 8500) {
                // Versions 8500 to 10299 read the 10.0 header, which includes the dye class count,
                // and then use the 8.4 layout scanner.
                m_IsScanned = Header_v10_0();
                m_IsScanned = ScanData_v8_4_0();
            } else if (m_ver >= 8400) {
                // Versions 8400 to 8499: the 8.4 header has no NDYE value, so m_NDYE keeps
                // whatever value it already had.
                m_IsScanned = Header_v8_4_0();
                m_IsScanned = ScanData_v8_4_0();
            } else if (m_ver >= 8300) {
                // Versions 8300 to 8399 use the 8.3 layout only when the loaded model grid has
                // IGRIDV above 0; otherwise the file is read with the 1.0.9 layout. Both methods
                // read their own header.
                m_IsScanned = m_model.Grid.IGRIDV > 0 ? ScanData_v8_3_0() : ScanData_v1_0_9();
            } else if (m_ver >= 109) {
                m_IsScanned = ScanData_v1_0_9();
            } else if (m_ver >= 100) {
                // Versions 100 to 108 use the oldest layout, which takes several options from the
                // loaded model rather than from the file.
                m_IsScanned = ScanData_1_0_0();
            } else {
                // A version below 100 is reported, and the file is closed without being scanned.
                MessageBox.Show("Version not supported");
                Close();
            }

            // When m_LSedZLJ is 100 and sediment is on, the model is set to NSEDFLUME 1 and each
            // class diameter is replaced by the file's value. Noncohesive diameters were already
            // scaled by 1.0E+6 in the header reader.
            if (m_LSedZLJ == 100 && m_model.IsSedimentOn) {
                m_model.SedimentBed.NSEDFLUME = 1;
                // The loop runs over the model's class count, so m_SedDia needs at least NSED +
                // NSND entries from the header.
                for (int i = 0; i < m_model.NSED + m_model.NSND; i++) {
                    m_model.SedimentModule.Classes[i].SEDDIA = m_SedDia[i];
                }
            }

            // m_FileName takes the opened path only now, after the default-path reset at the top.
            m_FileName = fileName;
            // Allocated only if no reader has filled it, with one entry per cell (m_LC from the
            // header).
            m_TopLayer = m_TopLayer ?? new int[m_LC];
        }

        /// <summary>
        /// Reads the 10.3 header in order from the reader's current position. It reads 28 four-byte
        /// values (header and block sizes, grid sizes, seven transport flags, class counts and
        /// options) and then one float diameter per sediment class. The first two values replace
        /// m_HeaderSize and m_BlockSize. Always returns true; a file that is too short raises an
        /// end-of-stream exception from the BinaryReader.
        /// </summary>
        public bool Header_v10_3() {
            m_HeaderSize = m_Reader.ReadInt32();
            m_BlockSize = m_Reader.ReadInt32();

            m_IGRIDV = m_Reader.ReadInt32();
            m_Cell3D = m_Reader.ReadInt32();
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();

            // The transport-flag block always holds exactly seven values.
            for (int i = 0; i < 7; i++)
                m_IsTran[i] = m_Reader.ReadInt32();

            m_NDYE = m_Reader.ReadInt32();
            m_NSED = m_Reader.ReadInt32();
            m_NSND = m_Reader.ReadInt32();
            m_NTOX = m_Reader.ReadInt32();
            m_IsWave = m_Reader.ReadInt32();
            m_IsBedStr = m_Reader.ReadInt32();
            m_LSedZLJ = m_Reader.ReadInt32();

            // When m_LSedZLJ is 100, this slot is read and thrown away so the fields that follow
            // stay aligned; m_IsBdldBc is left unchanged.
            if (m_LSedZLJ == 100) {
                m_Reader.ReadInt32();
            }
            else {
                m_IsBdldBc = m_Reader.ReadInt32();
            }

            // TEMBO is stored as a single-precision float and widened to double.
            m_TEMBO = m_Reader.ReadSingle();
            m_IEVAP = m_Reader.ReadInt32();
            m_IsGWIE = m_Reader.ReadInt32();
            m_IsICE = m_Reader.ReadInt32();

            // Diameters are stored with cohesive classes first. Entries from index m_NSED onward
            // are noncohesive and are multiplied by 1.0E+6. For example, with NSED 2 and NSND 1
            // only m_SedDia[2] is scaled, so a stored 0.0002 becomes 200.
            var total = m_NSED + m_NSND;
            m_SedDia = new float[total];
            for (int i = 0; i < total; i++) {
                m_SedDia[i] = m_Reader.ReadSingle();
                if (i >= m_NSED)
                    m_SedDia[i] = 1.0E+6f * m_SedDia[i];
            }
            return true;
        }

        /// <summary>
        /// Reads the same sequence of fields as Header_v10_3, including the dye count, and is used
        /// for versions 8500 to 10299.
        /// </summary>
        public bool Header_v10_0() {
            m_HeaderSize = m_Reader.ReadInt32();
            m_BlockSize = m_Reader.ReadInt32();

            m_IGRIDV = m_Reader.ReadInt32();
            m_Cell3D = m_Reader.ReadInt32();
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();

            for (int i = 0; i < 7; i++)
                m_IsTran[i] = m_Reader.ReadInt32();

            m_NDYE = m_Reader.ReadInt32();
            m_NSED = m_Reader.ReadInt32();
            m_NSND = m_Reader.ReadInt32();
            m_NTOX = m_Reader.ReadInt32();
            m_IsWave = m_Reader.ReadInt32();
            m_IsBedStr = m_Reader.ReadInt32();
            m_LSedZLJ = m_Reader.ReadInt32();

            // The slot after m_LSedZLJ is thrown away when that value is 100; otherwise it holds
            // the bedload flag.
            if (m_LSedZLJ == 100) {
                m_Reader.ReadInt32();
            } else
                m_IsBdldBc = m_Reader.ReadInt32();

            m_TEMBO   = m_Reader.ReadSingle();
            m_IEVAP   = m_Reader.ReadInt32();
            m_IsGWIE  = m_Reader.ReadInt32();
            m_IsICE   = m_Reader.ReadInt32();

            // Same diameter handling as the 10.3 header: noncohesive entries are scaled by 1.0E+6.
            var total = m_NSED + m_NSND;
            m_SedDia = new float[total];
            for (int i = 0; i < total; i++) {
                m_SedDia[i] = m_Reader.ReadSingle();
                if (i >= m_NSED)
                    m_SedDia[i] = 1.0E+6f * m_SedDia[i];
            }
            return true;
        }

        /// <summary>
        /// Reads the 8.4 header. It matches the 10.x sequence except that no dye count sits between
        /// the transport flags and NSED, so 27 four-byte values come before the diameters.
        /// </summary>
        public bool Header_v8_4_0() {
            m_HeaderSize = m_Reader.ReadInt32();
            m_BlockSize  = m_Reader.ReadInt32();

            m_IGRIDV = m_Reader.ReadInt32();
            m_Cell3D = m_Reader.ReadInt32();
            m_IC = m_Reader.ReadInt32();
            m_JC = m_Reader.ReadInt32();
            m_KC = m_Reader.ReadInt32();
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();

            for (int i = 0; i < 7; i++)
                m_IsTran[i] = m_Reader.ReadInt32();

            // With no NDYE value, the class counts follow the transport flags directly.
            m_NSED = m_Reader.ReadInt32();
            m_NSND = m_Reader.ReadInt32();
            m_NTOX = m_Reader.ReadInt32();
            m_IsWave = m_Reader.ReadInt32();
            m_IsBedStr = m_Reader.ReadInt32();
            m_LSedZLJ = m_Reader.ReadInt32();

            if (m_LSedZLJ == 100) {
                m_Reader.ReadInt32();
            } else
                m_IsBdldBc = m_Reader.ReadInt32();

            m_TEMBO   = m_Reader.ReadSingle();
            m_IEVAP   = m_Reader.ReadInt32();
            m_IsGWIE  = m_Reader.ReadInt32();
            m_IsICE   = m_Reader.ReadInt32();

            var total = m_NSED + m_NSND;
            m_SedDia = new float[total];
            for (int i = 0; i < total; i++) {
                m_SedDia[i] = m_Reader.ReadSingle();
                if (i >= m_NSED)
                    m_SedDia[i] = 1.0E+6f * m_SedDia[i];
            }
            return true;
        }

        /// <summary>
        /// Builds the 10.3 layout, in which each field is stored for all cells at once: 2D fields
        /// hold m_LC values, 3D fields hold m_Cell3D values, and fields follow one another. Each
        /// AddParam call takes the running byte offset and returns the offset for the next field,
        /// so these conditions must follow the file's write order. At the end, m_BlockSize and
        /// m_FieldSize are recomputed from the total instead of using the header's block size.
        /// </summary>
        public bool ScanData_v10_3_0() {
            // Each block starts with the time as an 8-byte double at offset 0, and the fields
            // follow m_FieldOffset bytes in.
            m_TimeIsDouble = true;
            m_TimeOffset   = 0;
            m_FieldOffset  = 8;

            var sediments = m_NSED + m_NSND;
            var offset    = 0;

            // With sediment, Bed_Top comes first, as one int per cell.
            if (HasSediment) {
                offset = AddParam(Parameters.Bed_Top, 1, 1, 1, 0, typeof(int), m_LC, offset);
            }

            // With sediment and bed stress 1 or more, the shear fields depend on the sediment
            // module. IsSedZLJ gives one total shear. Otherwise ShearSed comes first, and ShearSnd
            // is added only when m_IsBedStr is exactly 1, so a value of 2 gives ShearSed alone.
            if (HasSediment && m_IsBedStr >= 1) {
                if (m_model.SedimentModule.IsSedZLJ) {
                    offset = AddParam(Parameters.ShearTot, 1, 1, 1, 0, typeof(float), m_LC, offset);
                } else {
                    offset = AddParam(Parameters.ShearSed, 1, 1, 1, 0, typeof(float), m_LC, offset);
                    if (m_IsBedStr == 1)
                        offset = AddParam(Parameters.ShearSnd, 1, 1, 1, 0, typeof(float), m_LC, offset);
                }
            } else {
                // Without sediment, or with bed stress 0, only total shear is written.
                offset = AddParam(Parameters.ShearTot, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }

            // Wave fields build up by level: 4 gives 2 + 3 + 4 = 9 wave fields, 3 gives 5, and 1
            // or 2 gives only the two shear fields.
            if (m_IsWave > 0) {
                offset = AddParam(Parameters.ShearWave, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.ShearCurr, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }

            if (m_IsWave >= 3) {
                offset = AddParam(Parameters.WaveHeight, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.WavePeriod, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.WaveDirection, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }

            if (m_IsWave == 4) {
                offset = AddParam(Parameters.WaveDiss, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.WaveSxx, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.WaveSyy, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.WaveSxy, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }

            // Salinity is a 3D field with m_KC layers, so it spans m_Cell3D values in total.
            if (HasSalinity) {
                offset = AddParam(Parameters.Salinity, 1, m_KC, 1, 0, typeof(float), m_Cell3D, offset);
            }

            if (HasTemperature) {
                offset = AddParam(Parameters.Temperature, 1, m_KC, 1, 0, typeof(float), m_Cell3D, offset);
                // The BedHeat, Evaporation and Rainfall fields exist only when the loaded model's
                // NASER is above 0. NASER comes from the model, not the file.
                if (m_model.NASER > 0) {
                    if (m_TEMBO > 0) {
                        offset = AddParam(Parameters.BedHeat, 1, 1, 1, 0, typeof(float), m_LC, offset);
                    }
                    if (m_IEVAP > 1) {
                        offset = AddParam(Parameters.Evaporation, 1, 1, 1, 0, typeof(float), m_LC, offset);
                        offset = AddParam(Parameters.Rainfall, 1, 1, 1, 0, typeof(float), m_LC, offset);
                    }
                }
            }

            if (HasDye) {
                // Dye has m_NDYE classes, each a full 3D field, so it spans m_NDYE * m_Cell3D
                // values.
                offset = AddParam(Parameters.Dye, m_NDYE, m_KC, 1, 0, typeof(float), m_NDYE * m_Cell3D, offset);
            }

            if (HasShellfish) {
                offset = AddParam(Parameters.SFL, 1, m_KC, 1, 0, typeof(float), m_Cell3D, offset);
            }

            if (HasToxics) {
                // All bed toxics (m_NTOX * m_LC values) come before all water-column toxics
                // (m_NTOX * m_Cell3D values).
                offset = AddParam(Parameters.Bed_Toxics, m_NTOX, 1, 1, 0, typeof(float), m_NTOX * m_LC, offset);
                offset = AddParam(Parameters.Toxics, m_NTOX, m_KC, 1, 0, typeof(float), m_NTOX * m_Cell3D, offset);
            }

            if (HasSediment) {
                // The four bed scalar fields open the sediment section.
                offset = AddParam(Parameters.Bottom_Elevation, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.Bed_Thick, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.Bed_WetDensity, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.Bed_Porosity, 1, 1, 1, 0, typeof(float), m_LC, offset);
                // The returned offset is not kept, so Bed_Mass is registered at the same position
                // as the per-class masses that follow and adds nothing to the block length. It
                // spans all NSED + NSND classes from that position.
                AddParam(Parameters.Bed_Mass, sediments, 1, 1, 0, typeof(float), sediments * m_LC, offset);
                if (HasCohesive) {
                    // Cohesive masses come before noncohesive masses, so the two per-type mass
                    // fields lie back to back under Bed_Mass.
                    offset = AddParam(Parameters.Bed_MassSed,NSED, 1, 1, 0,typeof(float), NSED * m_LC, offset);
                }

               if (HasNoncohesive) {
                    offset = AddParam(Parameters.Bed_MassSnd, NSND, 1, 1, 0,typeof(float), NSND * m_LC, offset);
                }

                // Bed_Frac does advance the offset, and it covers every class.
                offset = AddParam(Parameters.Bed_Frac, NSED + NSND, 1, 1, 0, typeof(float), (NSED + NSND) * m_LC, offset);
                if (HasCohesive) {
                    offset = AddParam(Parameters.SED, NSED, m_KC, 1, 0, typeof(float), NSED * m_Cell3D, offset);
                }
                if (HasNoncohesive) {
                    offset = AddParam(Parameters.SND, NSND, m_KC, 1, 0, typeof(float), NSND * m_Cell3D, offset);
                    // Bedload X and Y are written only when the bedload flag is set and there is
                    // at least one noncohesive class. Each component takes m_NSND * m_LC values.
                    if (m_IsBdldBc > 0 && m_NSND > 0) {
                        offset = AddParam(Parameters.Bed_LoadX, NSND, 1, 1, 0,typeof(float), m_NSND * m_LC, offset);
                         offset = AddParam(Parameters.Bed_LoadY,NSND,1,1,0,typeof(float),m_NSND * m_LC, offset);
                    }
                }
            } else if (m_model.TopoFlag > 0) {
                // Without sediment, bottom elevation is still written when the model's TopoFlag is
                // above 0.
                offset = AddParam(Parameters.Bottom_Elevation, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }
            // The groundwater fields depend on the file's m_IsGWIE, not on the model.
            if (m_IsGWIE > 0) {
                offset = AddParam(Parameters.EVAPSW, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.EVAPGW, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.QGW,    1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.AGWELV, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }

            // The ice fields need temperature on and an ice option of 3 or more.
            if (HasTemperature && m_IsICE >= 3) {
                offset = AddParam(Parameters.IceThickness, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.IceTemp, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }
            // The 8 extra bytes are the time value. For example, if the fields end at offset 1600,
            // the block is 1608 bytes, m_FieldOffset is 8 and m_FieldSize is 1600.
            m_BlockSize = offset + 2 * 4;
            m_FieldSize = m_BlockSize - m_FieldOffset;
            return true;
        }

        /// <summary>
        /// Builds the layout for versions 8400 to 10299, with fields in the same whole-field order
        /// as ScanData_v10_3_0. Two things differ: the shear choice ignores the sediment module,
        /// and the block size is not recomputed. m_BlockSize keeps the header value, and
        /// m_FieldSize is derived from it.
        /// </summary>
        public bool ScanData_v8_4_0() {
            m_TimeIsDouble = true;
            m_TimeOffset   = 0;
            m_FieldOffset  = 8;

            var sediments = m_NSED + m_NSND;
            var offset = 0;

            if (HasSediment) {
                offset = AddParam(Parameters.Bed_Top, 1, 1, 1, 0, typeof(int), m_LC, offset);
            }

            // With sediment and bed stress 1 or more, ShearSed is written, plus ShearSnd only when
            // bed stress is exactly 1; otherwise a single ShearTot.
            if (HasSediment && m_IsBedStr >= 1) {
                offset = AddParam(Parameters.ShearSed, 1, 1, 1, 0, typeof(float), m_LC, offset);
                if (m_IsBedStr == 1)
                    offset = AddParam(Parameters.ShearSnd, 1, 1, 1, 0, typeof(float), m_LC, offset);
            } else {
                offset = AddParam(Parameters.ShearTot, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }

            if (m_IsWave > 0) {
                offset = AddParam(Parameters.ShearWave, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.ShearCurr, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }

            if (m_IsWave >= 3) {
                offset = AddParam(Parameters.WaveHeight,    1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.WavePeriod,    1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.WaveDirection, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }

            if (m_IsWave == 4) {
                offset = AddParam(Parameters.WaveDiss, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.WaveSxx,  1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.WaveSyy,  1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.WaveSxy,  1, 1, 1, 0, typeof(float), m_LC, offset);
            }

            if (HasSalinity) {
                offset = AddParam(Parameters.Salinity, 1, m_KC, 1, 0, typeof(float), m_Cell3D, offset);
            }

            if (HasTemperature) {
                offset = AddParam(Parameters.Temperature, 1, m_KC, 1, 0, typeof(float), m_Cell3D, offset);
                if (m_model.NASER > 0) {
                    if (m_TEMBO > 0) {
                        offset = AddParam(Parameters.BedHeat, 1, 1, 1, 0, typeof(float), m_LC, offset);
                    }
                    if (m_IEVAP > 1) {
                        offset = AddParam(Parameters.Evaporation, 1, 1, 1, 0, typeof(float), m_LC, offset);
                        offset = AddParam(Parameters.Rainfall, 1, 1, 1, 0, typeof(float), m_LC, offset);
                    }
                }
            }

            if (HasDye) {
                // Dye is registered with m_NDYE classes over m_Cell3D values.
                offset = AddParam(Parameters.Dye, m_NDYE, m_KC, 1, 0, typeof(float), m_Cell3D, offset);
            }

            if (HasShellfish) {
                offset = AddParam(Parameters.SFL, 1, m_KC, 1, 0, typeof(float), m_Cell3D, offset);
            }

            if (HasToxics) {
                offset = AddParam(Parameters.Bed_Toxics, m_NTOX, 1, 1, 0, typeof(float), m_NTOX * m_LC, offset);
                offset = AddParam(Parameters.Toxics, m_NTOX, m_KC, 1, 0, typeof(float), m_NTOX * m_Cell3D, offset);
            }

            if (HasSediment) {
                offset = AddParam(Parameters.Bottom_Elevation, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.Bed_Thick, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.Bed_WetDensity, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.Bed_Porosity, 1, 1, 1, 0, typeof(float), m_LC, offset);
                // The offset is not advanced, so Bed_Mass covers the cohesive and noncohesive
                // masses that follow.
                AddParam(Parameters.Bed_Mass, sediments, 1, 1, 0, typeof(float), sediments * m_LC, offset);
                if (HasCohesive) {
                    offset = AddParam(Parameters.Bed_MassSed, NSED, 1, 1, 0, typeof(float), NSED * m_LC, offset);
                }
                if (HasNoncohesive) {
                    offset = AddParam(Parameters.Bed_MassSnd, NSND, 1, 1, 0, typeof(float), NSND * m_LC, offset);
                }                
                offset = AddParam(Parameters.Bed_Frac, NSED + NSND, 1, 1, 0, typeof(float), (NSED + NSND) * m_LC, offset);
                if (HasCohesive) {
                    offset = AddParam(Parameters.SED, NSED, m_KC, 1, 0, typeof(float), NSED * m_Cell3D, offset);
                }
                if (HasNoncohesive) {
                    offset = AddParam(Parameters.SND, NSND, m_KC, 1, 0, typeof(float), NSND * m_Cell3D, offset);   
                    if (m_IsBdldBc > 0 && m_NSND > 0) {
                        offset = AddParam(Parameters.Bed_LoadX, NSND, 1, 1, 0, typeof(float), m_NSND * m_LC, offset);
                        offset = AddParam(Parameters.Bed_LoadY, NSND, 1, 1, 0, typeof(float), m_NSND * m_LC, offset);
                    }
                }
            } else if (m_model.TopoFlag > 0) {
                offset = AddParam(Parameters.Bottom_Elevation, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }

            if (m_IsGWIE > 0) {
                offset = AddParam(Parameters.EVAPSW, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.EVAPGW, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.QGW,    1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.AGWELV, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }

            if (HasTemperature && m_IsICE >= 3) {
                offset = AddParam(Parameters.IceThickness, 1, 1, 1, 0, typeof(float), m_LC, offset);
                offset = AddParam(Parameters.IceTemp, 1, 1, 1, 0, typeof(float), m_LC, offset);
            }
            // m_BlockSize is still the header value here, so the field area is that block minus
            // the 8-byte time prefix.
            m_FieldSize = m_BlockSize - m_FieldOffset;

            return true;
        }

        /// <summary>
        /// Reads the 8.3 header, checks it against the loaded model, and builds a per-cell layout
        /// in which all of a cell's values are stored together as one record. Counts here are per
        /// cell (1 for a 2D value, m_KC for a 3D value), and the final offset is the record length
        /// m_CellSize. A layer or transport-flag mismatch shows a message, closes the file and
        /// returns false. The block length then comes from GetBlockSizeWC.
        /// </summary>
        public bool ScanData_v8_3_0() {
            // The first value is the header length; it becomes m_HeaderSize once the header has
            // been read.
            var recSize = m_Reader.ReadInt32();

            m_KC       = m_Reader.ReadInt32();
            // The file's layer count must equal the current grid's KC; otherwise the file is
            // closed and the scan fails.
            if (m_model != null && m_KC != m_model.Grid.KC) {
                MessageBox.Show("Number of Layer (KC) in EE.OUT is different from the current grid");
                Close();
                return false;
            }
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();

            for (int i = 0; i < 7; i++) {
                m_IsTran[i] = m_Reader.ReadInt32();
                // The index is shifted by one: file flag i is compared with the model's ISTRAN[i +
                // 1].
                if (m_model != null && m_model.ISTRAN[i + 1] != m_IsTran[i]) {
                    MessageBox.Show("Inconsistent transport option (m_IsTran[" + i + "]) - check visus.log file");
                    Close();
                    return false;
                }
            }
            
            m_NSED = m_Reader.ReadInt32();
            m_NSND = m_Reader.ReadInt32();
            m_NTOX = m_Reader.ReadInt32();
            m_IsWave = m_Reader.ReadInt32();
            m_IsBedStr = m_Reader.ReadInt32();
            // This option is kept only in a local variable; m_LSedZLJ is not changed by this
            // reader.
            var zlj    = m_Reader.ReadInt32();

            var total = m_NSED + m_NSND;

            // When the option is 100 the next slot is skipped; otherwise it holds the bedload
            // flag.
            if (zlj == 100)
                m_Reader.ReadInt32();
            else
                m_IsBdldBc = m_Reader.ReadInt32();

            m_TEMBO = m_Reader.ReadSingle();

            // Cohesive diameters are read as stored, and noncohesive ones are scaled by 1.0E+6 as
            // in the other headers.
            m_SedDia = new float[m_NSED + m_NSND];
            for (int i = 0; i < m_NSED; i++)
                m_SedDia[i] = m_Reader.ReadSingle();
            for (int i = 0; i < m_NSND; i++) {
                m_SedDia[i + NSED] = m_Reader.ReadSingle();
                m_SedDia[i + NSED] = m_SedDia[i + NSED] * 1.0E+6f;
            }

            // The header length is the record size read first. The time value is a double, and
            // fields start 8 bytes into each block.
            m_HeaderSize = recSize;
            m_FieldOffset = 8;
            m_TimeIsDouble  = true;

            // With sediment, m_LC ints follow the diameters and are taken as each cell's top bed
            // layer.
            if (HasSediment) {
                var sMod = m_model.SedimentModule;
                m_TopLayer = new int[m_LC];
                for (var c = 0; c < m_LC; c++) {
                    m_TopLayer[c] = m_Reader.ReadInt32();
                }
            }

            TotalCells3D(LC);
            // From here on, offsets are positions inside one cell's record, starting at 0.
            var offset2 = 0;
            // Split shear needs bed stress 1, the model's SedimentBed.NSEDFLUME at 0, and sediment
            // present; any other case gives a single ShearTot value.
            if (m_IsBedStr == 1 && m_model.SedimentBed.NSEDFLUME == 0 
                               && HasSediment) {
                offset2 = AddParam(Parameters.ShearSed,       1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.ShearSnd,       1, 1, 1, 0, typeof(float), 1, offset2);
            }
            else
                offset2 = AddParam(Parameters.ShearTot,       1, 1, 1, 0, typeof(float), 1, offset2);
            // In this layout current shear comes before wave shear, and wave levels 3 and 4 add 3
            // and then 4 more values.
            if (m_IsWave >= 1) {
                offset2 = AddParam(Parameters.ShearCurr,       1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.ShearWave,       1, 1, 1, 0, typeof(float), 1, offset2);
                if (m_IsWave >= 3) {
                    offset2 = AddParam(Parameters.WaveHeight,    1, 1, 1, 0, typeof(float), 1, offset2);
                    offset2 = AddParam(Parameters.WavePeriod,    1, 1, 1, 0, typeof(float), 1, offset2);
                    offset2 = AddParam(Parameters.WaveDirection, 1, 1, 1, 0, typeof(float), 1, offset2);
                    if (m_IsWave == 4) {
                        offset2 = AddParam(Parameters.WaveDiss, 1, 1, 1, 0, typeof(float), 1, offset2);
                        offset2 = AddParam(Parameters.WaveSxx,  1, 1, 1, 0, typeof(float), 1, offset2);
                        offset2 = AddParam(Parameters.WaveSyy,  1, 1, 1, 0, typeof(float), 1, offset2);
                        offset2 = AddParam(Parameters.WaveSxy,  1, 1, 1, 0, typeof(float), 1, offset2);
                    }
                }
            }

            if (HasSalinity) {
                // A 3D field takes m_KC values in each cell's record.
                offset2 = AddParam(Parameters.Salinity, 1, m_KC, 1, 0, typeof(float), m_KC, offset2);;
            }

            if (HasTemperature) {
                offset2 = AddParam(Parameters.Temperature, 1, m_KC, 1, 0, typeof(float), m_KC, offset2);
                // BedHeat is added whenever TEMBO is above 0, with no NASER test in this layout.
                if (m_TEMBO > 0) {
                    offset2 = AddParam(Parameters.BedHeat,    1, 1, 1, 0, typeof(float), 1, offset2);
                }
            }

            // Dye is registered here as a single class.
            if (HasDye) {
                offset2 = AddParam(Parameters.Dye, 1, m_KC, 1, 0, typeof(float), m_KC, offset2);;
            }

            if (HasShellfish) {
                offset2 = AddParam(Parameters.SFL,     1, m_KC, 1, 0, typeof(float), m_KC, offset2);
            }

            if (HasToxics) {
                offset2 = AddParam(Parameters.Bed_Toxics,     m_NTOX, 1, 1, 0, typeof(float), m_NTOX, offset2);
                offset2 = AddParam(Parameters.Toxics, m_NTOX, m_KC, 1, 0, typeof(float), m_NTOX * m_KC, offset2);
            }
            if (HasSediment) {
                offset2 = AddParam(Parameters.Bottom_Elevation, 1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.Bed_Thick,        1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.Bed_WetDensity,   1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.Bed_Porosity,     1, 1, 1, 0, typeof(float), 1, offset2);
                // Cohesive mass and fraction are registered at the same offset with arguments 2
                // and a last index of 0 or 1. The offset is then advanced by hand over 2 * NSED
                // floats; with NSED 3 that is 24 bytes, and the 3D concentrations follow.
                if (HasCohesive) {
                    AddParam(Parameters.Bed_MassSed, m_NSED, 1, 2, 0, typeof(float), m_NSED, offset2);
                    AddParam(Parameters.Bed_FracSed, m_NSED, 1, 2, 1, typeof(float), m_NSED, offset2);
                    offset2 = offset2 + 2 * NSED * 4;;
                    offset2 = AddParam(Parameters.SED, NSED, m_KC, 1, 0, typeof(float), NSED * m_KC, offset2);
                }
                if (HasNoncohesive) {
                    AddParam(Parameters.Bed_MassSnd, m_NSND, 1, 2, 0, typeof(float), m_NSND, offset2);
                    AddParam(Parameters.Bed_FracSnd, m_NSND, 1, 2, 1, typeof(float), m_NSND, offset2);
                    offset2 = offset2 + 2 * NSND * 4;;
                    offset2 = AddParam(Parameters.SND, NSND, m_KC, 1, 0, typeof(float), NSND * m_KC, offset2);
                    // Bedload X and Y share one offset the same way. The Bed_Load call registers
                    // the pair as two layers spanning 2 * m_NSND values, and it is the call that
                    // advances the offset.
                    if (m_IsBdldBc > 0) {
                        AddParam(Parameters.Bed_LoadX, m_NSND, 1, 2, 0, typeof(float), m_NSND, offset2);
                        AddParam(Parameters.Bed_LoadY, m_NSND, 1, 2, 1, typeof(float), m_NSND, offset2);
                        offset2 = AddParam(Parameters.Bed_Load, m_NSND, 2, 1, 0, typeof(float), 2 * m_NSND, offset2);
                    }
                }

                // These four totals are registered at the current offset without advancing it, so
                // they add nothing to m_CellSize. Bed_Mass and Bed_Frac requests are answered by
                // GetBedMass and GetBedFrac through ReadBedOut.
                AddParam(Parameters.Bed_Mass, total, 1, 1, 0, typeof(float), total, offset2);
                AddParam(Parameters.Bed_Frac, total, 1, 1, 0, typeof(float), total, offset2);
                AddParam(Parameters.TSS,      total, 1, 1, 0, typeof(float), total, offset2);
                AddParam(Parameters.Bed_D50,  total, 1, 1, 0, typeof(float), total, offset2);

            }

            // m_BedLoad comes from the model, not the file, and is used by the size routines.
            m_BedLoad = m_model.SedimentModule.IsBedload;
            // In this layout the groundwater and ice fields depend on the loaded model's options,
            // not on header values.
            if (m_model.GroundwaterModule != null && m_model.GroundwaterModule.ISGWIE > 0) {
                offset2 = AddParam(Parameters.EVAPSW, 1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.EVAPGW, 1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.QGW,    1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.AGWELV, 1, 1, 1, 0, typeof(float), 1, offset2);
            }

            if (m_ver >= 7300 && m_model.ISICE >= 3) {
                offset2 = AddParam(Parameters.IceThickness, 1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.IceTemp,      1, 1, 1, 0, typeof(float), 1, offset2);
            }

            // m_CellSize is the length of one cell's record in bytes.
            m_CellSize = offset2;

            // With sediment, each cell also has one int in the top-layer block at the start of the
            // field area. For example, 100 cells with 60-byte records give 100 * 64 = 6400 bytes,
            // against 6000 without sediment.
            m_FieldSize = HasSediment ? m_LC * (m_CellSize + 4) : m_LC * m_CellSize;

            // The block size comes from the size formula in GetBlockSizeWC, with the header's
            // TEMBO passed as the bed temperature whose sign matters.
            m_BlockSize = GetBlockSizeWC(false, m_TEMBO);
            return true;
        }

        /// <summary>
        /// Computes the byte length of one time block for the older formats. For each field the
        /// options turn on, it adds that field's per-cell size times the cell count. Under SGZ, 3D
        /// fields count KC - KL + 1 layers per cell. Options come partly from the file and partly
        /// from the model (ISWAVE, NASER, ISICE, SedORG.ISBEDSTR). Example: 10 cells, KC 3, version
        /// 109, salinity only, no SGZ, no waves, NASER 0 and no sediment give 8 + 40 + 10 * 4 * 3 =
        /// 168 bytes.
        /// </summary>
        public long GetBlockSizeWC(bool forceFormat, double bedTemp) {
            long size = 0;

            // With sediment, the starting size (time plus two shear values per cell) is set only
            // when ISBEDSTR is 1 and NSEDFLUME is 0; in every other sediment case the count starts
            // at 0.
            if (HasSediment) {
                if (m_model.SedORG.ISBEDSTR == 1 && m_model.SedimentBed.NSEDFLUME == 0)
                    size = 8 + m_LC * 8;
            } else if (m_ver == 110) {
                size = 8;
                size += m_LC * 4;
                size += m_LC * 8;
            } else {
                size = 8 + m_LC * 4;
            }

            // From version 7202 the starting size is 4 bytes smaller, and from 7300 those 4 bytes
            // come back, so only versions 7202 to 7299 are 4 bytes shorter.
            if (m_ver >= 7202)
                size -= 4;

            if (m_ver >= 7300)
                size += 4;

            // Wave values count only after version 105; the second shear value and the four
            // level-4 terms also need a version above 107.
            if (m_model.ISWAVE > 0 && m_ver > 105) {
                size += m_LC * 4;
                if (m_ver > 107)
                    size += m_LC * 4;
                if (m_model.ISWAVE >= 3)
                    size += m_LC * 4 * 3;
                if (m_model.ISWAVE == 4 && m_ver > 107)
                    size += m_LC * 4 * 4;
            }

            // Under SGZ, a cell whose lowest active layer KL is 2, in a grid with KC 4, adds 4 *
            // (4 - 2 + 1) = 12 bytes instead of 16.
            if (HasSalinity) {
                if (IsSGZ(forceFormat))
                    for (var i = 0; i < m_LC; i++)
                        size += 4 * (KC - m_model.Grid.Cells[i].KL + 1);
                else
                    size += m_LC * 4 * KC;
            }
 
            if (HasTemperature) {
                if (IsSGZ(forceFormat))
                    for (var i = 0; i < m_LC; i++)
                        size += 4 * (KC - m_model.Grid.Cells[i].KL + 1);
                else
                    size += m_LC * 4 * KC;
            }
            

            // BedHeat depends on the sign of bedTemp and on the version: positive after 104, or
            // negative at exactly 104. This test checks NASER but not HasTemperature.
            if (m_model.NASER > 0) {
                if (bedTemp > 0 && m_ver > 104) // bedTemp might be < 0 for V070700 or higher
                    size += m_LC * 4;
                else if (bedTemp < 0 && m_ver == 104)
                    size += m_LC * 4;
                // Evaporation and rainfall add two values per cell from version 7300 when the
                // model's IEvap is above 1.
                if (m_ver >= 7300 && m_model.AtmModule.IEvap > 1) {
                    size += m_LC * 4 * 2;
                }
            }

            if (HasDye) {
                if (IsSGZ(forceFormat))
                    for (var i = 0; i < m_LC; i++)
                        size += 4 * (KC - m_model.Grid.Cells[i].KL + 1);
                else
                    size += m_LC * 4 * KC;
            }

            if (HasShellfish) {
                if (IsSGZ(forceFormat))
                    for (var i = 0; i < m_LC; i++)
                        size += 4 * (KC - m_model.Grid.Cells[i].KL + 1);
                else
                    size += m_LC * 4 * KC;
            }

            // Each toxic class adds one bed value plus its column layers. That gives KC - KL + 2
            // values per class under SGZ and KC + 1 otherwise.
            if (HasToxics) {
                if (IsSGZ(forceFormat))
                    for (var i = 0; i < m_LC; i++)
                        size += 4 * (KC - m_model.Grid.Cells[i].KL + 2) * NTOX;
                else
                    size += m_LC * 4 * (KC + 1) * NTOX;
            }

            // Each cohesive class adds two bed values (mass and fraction) plus its column layers.
            if (HasCohesive) {
                if (IsSGZ(forceFormat))
                    for (var i = 0; i < m_LC; i++)
                        size += 4 * (KC - m_model.Grid.Cells[i].KL + 3) * NSED;
                else
                    size += m_LC * 4 * (KC + 2) * NSED;
            }

            // Bed scalars: four per cell for version 110, five for every other version.
            if (HasSediment) {
                if (m_ver == 110)
                    size += m_LC * 4 * 4; // Bed Mass and Frac computed m_LC * 4 * 3: Bottom_Elevation, Thick, ratio, porosity            
                else
                    size += m_LC * 4 * 5; // Bed Mass and Frac computed m_LC * 4 * 3: Bottom_Elevation, Thick, ratio, porosity, (layers*2)
            }

            // Noncohesive classes count like cohesive ones, plus two bedload values per class when
            // m_BedLoad is set.
            if (HasNoncohesive) {
                if (IsSGZ(forceFormat))
                    for (var i = 0; i < m_LC; i++)
                        size += 4 * (KC - m_model.Grid.Cells[i].KL + 3) * NSND;
                else
                    size += m_LC * 4 * (KC + 2) * NSND;
                if (m_BedLoad)
                    size += m_LC * NSND * 2 * 4;
            }
            // Ice adds two values per cell from version 7300 when the model's ISICE is 3 or more.
            if (m_ver >= 7300 && m_model.ISICE >= 3) {
                size += m_LC * 4 * 2;
            }
            return size;
        }

        /// <summary>
        /// Counts how many four-byte values one cell adds to a block. It uses the same switches as
        /// GetBlockSizeWC, but the wave level comes from the file's m_IsWave, and the result is a
        /// count, not bytes. lyrCnt is the cell's own layer count under SGZ, otherwise KC. Example:
        /// KC 4, a cell with KL 3 under SGZ, salinity and temperature on, NASER 0 and nothing else
        /// gives 1 + 2 + 2 = 5.
        /// </summary>
        public int GetBuffer(bool forceFormat, double bedTemp, Cell cell) {
            var lyrCnt = 0;
            var total  = 0;

            lyrCnt =  IsSGZ(forceFormat) ? (KC - cell.KL+1) : KC;
            total++; // Bed Elevation

            // A second shear value counts after version 102 when sediment, ISBEDSTR 1 and
            // NSEDFLUME 0 all hold.
            if (m_ver > 102 && HasSediment && m_model.SedORG.ISBEDSTR == 1 && m_model.SedimentBed.NSEDFLUME == 0)
                total++;

            // Wave
            if (m_IsWave > 0) {
                total++;
                if (m_ver > 107)
                    total++;
                if (m_IsWave >= 3) {
                    total += 3;
                    if (m_ver > 107 && m_IsWave == 4)
                        total += 4;
                }
            }

            if (HasSalinity)
                total += lyrCnt;

            if (HasTemperature) {
                    total += lyrCnt;
                    if (m_model.NASER > 0) {
                        if (bedTemp > 0 && m_ver > 104)  // bedTemp might be < 0 for V070700 or higher
                            total++;
                        else if (bedTemp < 0 && m_ver == 104)
                            total++;
                        if (m_ver >= 7300 && m_model.AtmModule.IEvap > 1) {
                            total += (2);
                        }
                    }
            }

            if (HasDye)
                total += lyrCnt;

            if (HasShellfish)
                total += lyrCnt;

            // Each toxic class adds one bed value plus lyrCnt column values.
            if (HasToxics) {
                total += NTOX;
                total += NTOX * lyrCnt;
            }

            if (HasCohesive) {
                total += (lyrCnt + 2) * NSED;
            }

            // Sediment adds five bed scalars per cell.
            if (HasSediment) {
                total += 5;
            }

            if (HasNoncohesive) {
                total += (lyrCnt + 2) * NSND;
                if (m_BedLoad)
                    total += NSND * 2;
            }

            if (m_ver >= 7300 && m_model.ISICE >= 3) {
                total += (2);
            }

            // Groundwater adds four values per cell, based on the model's ISGWIE.
            if (m_model.GroundwaterModule.ISGWIE > 0) {
                total += 4;
            }

            return total;
        }

        /// <summary>
        /// Reads a 1.0.9-style header, checks it against the loaded model, and builds a per-cell
        /// record layout like ScanData_v8_3_0. Open also uses it for 8.3 files whose model grid has
        /// IGRIDV 0 or less. When m_LSedZLJ is 100, the transport flags come from the model and
        /// every class counts as cohesive. m_FieldOffset is adjusted by version, and m_BlockSize is
        /// that offset plus m_LC records, plus one top-layer int per cell with sediment.
        /// </summary>
        public bool ScanData_v1_0_9() {
            var recSize = m_Reader.ReadInt32();

            m_KC = m_Reader.ReadInt32();
            if (m_model != null && m_KC != m_model.Grid.KC) {
                MessageBox.Show("Number of Layer (KC) in EE.OUT is different from the current grid");
                Close();
                return false;
            }
            m_KB = m_Reader.ReadInt32();
            m_LC = m_Reader.ReadInt32();

            for (int i = 0; i < 7; i++) {
                m_IsTran[i] = m_Reader.ReadInt32();
            }

            m_NSED = m_Reader.ReadInt32();
            m_NSND = m_Reader.ReadInt32();
            m_NTOX = m_Reader.ReadInt32();
            m_IsWave = m_Reader.ReadInt32();
            m_IsBedStr = m_Reader.ReadInt32();
            m_LSedZLJ = m_Reader.ReadInt32();

            // When m_LSedZLJ is 100, the file's flags are replaced by the model's. Otherwise only
            // flag index 6 is compared, and a mismatch there ends the scan.
            for (var i2 = 0; i2 < 7; i2++) {
                if (m_LSedZLJ == 100)
                    m_IsTran[i2] = m_model.ISTRAN[i2 + 1];
                if (m_model != null && m_model.ISTRAN[i2 + 1] != m_IsTran[i2] && m_LSedZLJ != 100 && i2 == 6) {
                    MessageBox.Show("Inconsistent transport option (m_IsTran[" + i2 +
                                    "]) - check visus.log file");
                    Close();
                    return false;
                }
            }

            // When m_LSedZLJ is 100, every noncohesive class is counted as cohesive. For NSED 2
            // and NSND 3 this gives NSED 5 and NSND 0, and the checks below compare those counts
            // with the model.
            if (m_LSedZLJ == 100) {
                m_NSED += m_NSND;
                m_NSND = 0;
            }
            // The class count must match the model for each sediment type the model has turned on.
            if (m_model != null && m_model.IsCohesiveOn && m_model.NSED != m_NSED) {
                MessageBox.Show("Number of cohesive classes (NSED) in EE.OUT does not match the current input");
                Close();
                return false;
            }
            if (m_model != null && m_model.IsNoncohesiveOn && m_model.NSND != m_NSND) {
                MessageBox.Show("Number of non-cohesive classes (NSND) in EE.OUT does not match the current input");
                Close();
                return false;
            }

            if (m_LSedZLJ == 100)
                m_Reader.ReadInt32();
            else
                m_IsBdldBc = m_Reader.ReadInt32();

            m_TEMBO = m_Reader.ReadSingle();

            // The total uses the adjusted counts, so when m_LSedZLJ is 100 no diameter is scaled.
            // Version 110 files also skip the 1.0E+6 scaling.
            var total = m_NSED + m_NSND;
            m_SedDia = new float[total];
            for (int i = 0; i < total; i++) {
                m_SedDia[i] = m_Reader.ReadSingle();
                if (i >= m_NSED && m_ver != 110)
                    m_SedDia[i] = 1.0E+6f * m_SedDia[i];
            }

            // From version 109 the header length is the record size read first. For older numbers
            // it is 4 + 48 + total * 4, which is 64 bytes with three classes.
            if (m_ver >= 109) {
                m_HeaderSize = recSize;
            }
            else {
                m_HeaderSize = 4 + 48 + total * 4;
            }
            // If m_FieldOffset is still the constructor's 8, versions 7202 to 7299 put the fields
            // 4 bytes into the block. From 7300 the offset is 8 again and the time value is a
            // double.
            if (m_ver >= 7202)
                m_FieldOffset -= 4;
            if (m_ver >= 7300) {
                m_FieldOffset += 4;
                m_TimeIsDouble = true;
            }

            var offset2 = 0;

            // Bed_Top is registered for all m_LC cells at offset 0, and the offset is then reset
            // so each cell record also starts at 0. The top-layer ints sit ahead of the records in
            // the block.
            if (HasSediment) {
                offset2 = AddParam(Parameters.Bed_Top, 1, 1, 1, 0, typeof(int), LC, offset2);
            }

            offset2 = 0;
            // Bed stress 0 gives ShearTot and any other value gives ShearSed. A second shear slot
            // follows for bed stress 1 with sediment and NSEDFLUME 0, and always for version 110.
            if (m_IsBedStr == 0)
                offset2 = AddParam(Parameters.ShearTot, 1, 1, 1, 0, typeof(float), 1, offset2);
            else 
                offset2 = AddParam(Parameters.ShearSed, 1, 1, 1, 0, typeof(float), 1, offset2);

            if (m_IsBedStr == 1 && m_model.SedimentBed.NSEDFLUME == 0 && HasSediment)
                offset2 = AddParam(Parameters.ShearSnd, 1, 1, 1, 0, typeof(float), 1, offset2);
            else if (m_ver == 110) 
                offset2 = AddParam(Parameters.ShearSnd, 1, 1, 1, 0, typeof(float), 1, offset2);


            // In this layout wave shear comes before current shear.
            if (m_IsWave >= 1) {
                offset2 = AddParam(Parameters.ShearWave, 1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.ShearCurr, 1, 1, 1, 0, typeof(float), 1, offset2);
                if (m_IsWave >= 3) {
                        offset2 = AddParam(Parameters.WaveHeight,    1, 1, 1, 0, typeof(float), 1, offset2);
                        offset2 = AddParam(Parameters.WavePeriod,    1, 1, 1, 0, typeof(float), 1, offset2);
                        offset2 = AddParam(Parameters.WaveDirection, 1, 1, 1, 0, typeof(float), 1, offset2);
                        if (m_IsWave == 4) {
                            offset2 = AddParam(Parameters.WaveDiss, 1, 1, 1, 0, typeof(float), 1, offset2);
                            offset2 = AddParam(Parameters.WaveSxx,  1, 1, 1, 0, typeof(float), 1, offset2);
                            offset2 = AddParam(Parameters.WaveSyy,  1, 1, 1, 0, typeof(float), 1, offset2);
                            offset2 = AddParam(Parameters.WaveSxy,  1, 1, 1, 0, typeof(float), 1, offset2);
                        }
                }
            }

            if (HasSalinity)
                offset2 = AddParam(Parameters.Salinity, 1, m_KC, 1, 0, typeof(float), m_KC, offset2);

            if (HasTemperature) {
                offset2 = AddParam(Parameters.Temperature, 1, m_KC, 1, 0, typeof(float), m_KC, offset2);
                if (m_model.NASER > 0) {
                    if (m_TEMBO > 0) {
                        offset2 = AddParam(Parameters.BedHeat, 1, 1, 1, 0, typeof(float), 1, offset2);
                    }
                    // Evaporation and rainfall follow BedHeat only from version 7300, and only
                    // when the model's IEvap is above 1.
                    if (m_ver >= 7300 && m_model.AtmModule.IEvap > 1) {
                        offset2 = AddParam(Parameters.Evaporation, 1, 1, 1, 0, typeof(float), 1, offset2);
                        offset2 = AddParam(Parameters.Rainfall, 1, 1, 1, 0, typeof(float), 1, offset2);
                    }
                }
            }

            if (HasDye)
                offset2 = AddParam(Parameters.Dye, 1, m_KC, 1, 0, typeof(float), m_KC, offset2);

            if (HasShellfish)
                offset2 = AddParam(Parameters.SFL, 1, m_KC, 1, 0, typeof(float), m_KC, offset2);

            if (HasToxics) {
                offset2 = AddParam(Parameters.Bed_Toxics, m_NTOX, 1, 1, 0, typeof(float), m_NTOX, offset2);
                offset2 = AddParam(Parameters.Toxics, m_NTOX, m_KC, 1, 0, typeof(float), m_NTOX * m_KC, offset2);
            }
            if (HasSediment) {
                offset2 = AddParam(Parameters.Bottom_Elevation, 1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.Bed_Thick, 1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.Bed_WetDensity, 1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.Bed_Porosity, 1, 1, 1, 0, typeof(float), 1, offset2);
                // Each class's mass and fraction share one offset, and the offset then skips 2 *
                // m_NSED floats by hand before the column concentrations.
                if (HasCohesive) {
                    AddParam(Parameters.Bed_MassSed, m_NSED, 1, 1, 0, typeof(float), m_NSED, offset2);
                    AddParam(Parameters.Bed_FracSed, m_NSED, 1, 1, 1, typeof(float), m_NSED, offset2);
                    offset2 = offset2 + 2 * m_NSED * 4;
                    offset2 = AddParam(Parameters.SED, m_NSED, m_KC, 1, 0, typeof(float), m_NSED * m_KC, offset2);
                }

                if (HasNoncohesive) {
                    AddParam(Parameters.Bed_MassSnd, m_NSND, 1, 1, 0, typeof(float), m_NSND, offset2);
                    AddParam(Parameters.Bed_FracSnd, m_NSND, 1, 1, 1, typeof(float), m_NSND, offset2);
                    offset2 = offset2 + 2 * m_NSND * 4;
                    offset2 = AddParam(Parameters.SND, m_NSND, m_KC, 1, 0, typeof(float), m_NSND * m_KC, offset2);
                    // Bedload X and Y are registered at one offset, and Bed_Load then advances
                    // past 2 * m_NSND values.
                    if (m_IsBdldBc > 0) {
                        AddParam(Parameters.Bed_LoadX, m_NSND, 1, 1, 0, typeof(float), m_NSND, offset2);
                        AddParam(Parameters.Bed_LoadY, m_NSND, 1, 1, 1, typeof(float), m_NSND, offset2);
                        offset2 = AddParam(Parameters.Bed_Load, m_NSND, 2, 1, 0, typeof(float), 2 * m_NSND, offset2);
                    }
                }


            }

            // The groundwater fields depend on the model's module here, not on the file.
            if (m_model.GroundwaterModule.ISGWIE > 0) {
                offset2 = AddParam(Parameters.EVAPSW, 1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.EVAPGW, 1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.QGW,    1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.AGWELV, 1, 1, 1, 0, typeof(float), 1, offset2);
            }
            if (m_ver >= 7300 && m_model.ISICE >= 3) {
                offset2 = AddParam(Parameters.IceThickness, 1, 1, 1, 0, typeof(float), 1, offset2);
                offset2 = AddParam(Parameters.IceTemp,      1, 1, 1, 0, typeof(float), 1, offset2);
            }

            m_CellSize = offset2;

            // As in the 8.3 layout, sediment adds one top-layer int per cell to the field area.
            // Example: 50 cells, 40-byte records, sediment on and m_FieldOffset 8 give m_FieldSize
            // 2200 and m_BlockSize 2208.
            m_FieldSize = HasSediment ? m_LC * (m_CellSize + 4) : m_LC * m_CellSize;
            m_BlockSize = m_FieldOffset + m_FieldSize;

            // This moves the stream to the start of the second block and reads its first float
            // when the file holds one. The value is not used.
            var filePos = m_HeaderSize + m_TimeOffset;
            m_Stream.Position = filePos + m_BlockSize;
            var test = m_Stream.Position + 4 <= m_Stream.Length ? m_Reader.ReadSingle() : 0f;

            return true;
        }

        /// <summary>
        /// Reads the oldest header, which has no length field and starts with the seven transport
        /// flags. It then builds a per-cell layout in which wave level, bed stress, TEMBO and the
        /// bedload flag all come from the loaded model, so a model must be loaded. m_LC is taken
        /// from the model grid. The header length is (13 + classes) * 4; for example, three classes
        /// give 64 bytes.
        /// </summary>
        public bool ScanData_1_0_0() {

            for (int i = 0; i < 7; i++)
                m_IsTran[i] = m_Reader.ReadInt32();

            m_NSED = m_Reader.ReadInt32();
            m_NSND = m_Reader.ReadInt32();

            // In this format KB comes before KC.
            m_KB  = m_Reader.ReadInt32();
            m_KC  = m_Reader.ReadInt32();
            m_NTOX = m_Reader.ReadInt32();
            var total = m_NSED + m_NSND;
            m_SedDia = new float[total];
            for (var i = 0; i < total; i++) {
                m_SedDia[i] = m_Reader.ReadSingle();
                if (i >= m_NSED && m_ver != 110)
                    m_SedDia[i] = 1.0E+6f * m_SedDia[i];
            }
            if (m_model != null) {
                m_LC = m_model.Grid.LC;
            }
            m_HeaderSize = (13 + total) * 4;
            m_FieldOffset = 8;
            m_IsBedStr = m_model.SedORG.ISBEDSTR;
            var offset = 0;

            offset = 0;
            // Version 100 records begin with 8 bytes and then the top-layer int, before the shear
            // values. Later versions store Bed_Top inside the sediment section instead.
            if (m_ver == 100) {
                offset += 8;
                offset = AddParam(Parameters.Bed_Top, 1, 1, 1, 0, typeof(int), 1, offset);
            }

            // Split shear needs a version above 102, bed stress 1, NSEDFLUME 0, and at least one
            // sediment type.
            if (m_ver > 102 && m_IsBedStr == 1 && m_model.SedimentBed.NSEDFLUME == 0 && (HasCohesive || HasNoncohesive)) {
                offset = AddParam(Parameters.ShearSed, 1, 1, 1, 0, typeof(float), 1, offset);
                offset = AddParam(Parameters.ShearSnd, 1, 1, 1, 0, typeof(float), 1, offset);
            }
            else 
                offset = AddParam(Parameters.ShearTot, 1, 1, 1, 0, typeof(float), 1, offset);
 
            m_IsWave = m_model.ISWAVE;
            // Wave values exist only after version 105; wave shear and the level-4 terms need a
            // version after 107.
            if (m_IsWave > 0 && m_ver > 105) {
                offset = AddParam(Parameters.ShearCurr, 1, 1, 1, 0, typeof(float), 1, offset);
                if (m_ver > 107)
                    offset = AddParam(Parameters.ShearWave, 1, 1, 1, 0, typeof(float), 1, offset);
                if (m_IsWave >= 3) {
                    offset = AddParam(Parameters.WaveHeight,    1, 1, 1, 0, typeof(float), 1, offset);
                    offset = AddParam(Parameters.WavePeriod,    1, 1, 1, 0, typeof(float), 1, offset);
                    offset = AddParam(Parameters.WaveDirection, 1, 1, 1, 0, typeof(float), 1, offset);
                    if (m_IsWave == 4 && m_ver > 107) {
                        offset = AddParam(Parameters.WaveDiss, 1, 1, 1, 0, typeof(float), 1, offset);
                        offset = AddParam(Parameters.WaveSxx,  1, 1, 1, 0, typeof(float), 1, offset);
                        offset = AddParam(Parameters.WaveSyy,  1, 1, 1, 0, typeof(float), 1, offset);
                        offset = AddParam(Parameters.WaveSxy,  1, 1, 1, 0, typeof(float), 1, offset);
                    }
                }
            }

            if (HasSalinity)
                offset = AddParam(Parameters.Salinity, 1, m_KC, 1, 0, typeof(float), m_KC, offset);

            if (HasTemperature) {
                offset = AddParam(Parameters.Temperature, 1, m_KC, 1, 0, typeof(float), m_KC, offset);
                if (m_model.NASER > 0) {
                    // TEMBO is read from the model. BedHeat is present when TEMBO is positive and
                    // the version is above 104, or negative and the version is exactly 104.
                    m_TEMBO = m_model.AtmModule.TEMBO;
                    if (m_TEMBO > 0 && m_ver > 104)  // bedTemp might be < 0 for V070700 or higher
                        offset = AddParam(Parameters.BedHeat, 1, 1, 1, 0, typeof(float), 1, offset);
                    else if (m_TEMBO < 0 && m_ver == 104)
                        offset = AddParam(Parameters.BedHeat, 1, 1, 1, 0, typeof(float), 1, offset);
                    if (m_ver >= 7300 && m_model.AtmModule.IEvap > 1) {
                        offset = AddParam(Parameters.Evaporation, 1, 1, 1, 0, typeof(float), 1, offset);
                        offset = AddParam(Parameters.Rainfall, 1, 1, 1, 0, typeof(float), 1, offset);
                    }
                }
            }

            if (HasDye)
                offset = AddParam(Parameters.Dye, 1, m_KC, 1, 0, typeof(float), m_KC, offset);

            if (HasShellfish)
                offset = AddParam(Parameters.SFL, 1, m_KC, 1, 0, typeof(float), m_KC, offset);

            if (HasToxics) {
                offset = AddParam(Parameters.Bed_Toxics, m_NTOX, 1, 1, 0, typeof(float), m_NTOX, offset);
                offset = AddParam(Parameters.Toxics, m_NTOX, m_KC, 1, 0, typeof(float), m_NTOX * m_KC, offset);
            }
            if (HasSediment) {
                // From version 101, each record holds its own Bed_Top int at the start of the
                // sediment section.
                if (m_ver > 100) {
                    offset = AddParam(Parameters.Bed_Top, 1, 1, 1, 0, typeof(int), 1, offset);
                }
                offset = AddParam(Parameters.Bottom_Elevation,1, 1, 1, 0, typeof(float), 1, offset);
                offset = AddParam(Parameters.Bed_Thick, 1,1,1,0,typeof(float),1,offset);
                offset = AddParam(Parameters.Bed_WetDensity,1,1,1,0,typeof(float),1,offset);
                offset = AddParam(Parameters.Bed_Porosity,1,1,1,0,typeof(float),1,offset);
                // Mass and fraction share one offset, and the offset then skips 2 * m_NSED floats.
                if (HasCohesive) {
                    AddParam(Parameters.Bed_MassSed, m_NSED, 1, 1, 0, typeof(float), m_NTOX, offset);
                    AddParam(Parameters.Bed_FracSed, m_NSED, 1, 1, 1, typeof(float), m_NTOX, offset);                    
                    offset = offset + 2 * m_NSED * 4;
                    offset = AddParam(Parameters.SED, m_NSED, m_KC, 1, 0, typeof(float), m_NSED * m_KC, offset);
                }

                if (HasNoncohesive) {
                    AddParam(Parameters.Bed_MassSnd, m_NSND, 1, 1, 0, typeof(float), m_NSND, offset);
                    AddParam(Parameters.Bed_FracSnd, m_NSND, 1, 1, 1, typeof(float), m_NSND, offset);
                    offset = offset + 2 * m_NSND * 4;
                    offset = AddParam(Parameters.SND, m_NSND, m_KC, 1, 0, typeof(float), m_NSND * m_KC, offset);
                    // The bedload flag is taken from the model's class at index m_NSED, the first
                    // class after the cohesive ones.
                    m_IsBdldBc = m_model.SedimentModule.Classes[m_NSED].IBEDLD;
                    if (m_IsBdldBc > 0) {
                        AddParam(Parameters.Bed_LoadX, m_NSND, 1, 1, 0, typeof(float), m_NSND, offset);
                        AddParam(Parameters.Bed_LoadY, m_NSND, 1, 1, 1, typeof(float), m_NSND, offset);
                        offset = AddParam(Parameters.Bed_Load, m_NSND, 2, 1, 0, typeof(float), 2 * m_NSND, offset);
                    }
                }


                // These totals are registered without advancing the offset, so they take no space
                // in the record.
                AddParam(Parameters.Bed_Mass,     m_NSED + m_NSND, 1, 1, 0, typeof(float), m_NSED + m_NSND, offset);
                AddParam(Parameters.Bed_Frac,     m_NSED + m_NSND, 1, 1, 0, typeof(float), m_NSED + m_NSND, offset);
                AddParam(Parameters.TSS,          m_NSED + m_NSND, 1, 1, 0, typeof(float), m_NSED + m_NSND, offset);
                AddParam(Parameters.Bed_D50,      m_NSED + m_NSND, 1, 1, 0, typeof(float), m_NSED + m_NSND, offset);
            }

            m_CellSize = offset;

            // This format has no separate top-layer block, so the field area is exactly m_LC
            // records.
            m_FieldSize = m_LC * m_CellSize;
            m_BlockSize = m_FieldOffset + m_FieldSize;

            return true;
        }

        /// <summary>
        /// Returns one parameter for one time step as [class][cell][layer]. A cell list sends the
        /// request to ReadCellData. Otherwise the whole step is read by the reader that matches the
        /// version, and the file is opened only for the call if it was closed.
        /// </summary>
        public override float[][][] ReadData(Parameters parId, int timeIdx, int[] cellIdx = null) {
            float[][][] mat = null;

            // A timeIdx above SnapShots returns null before any file access.
            if (timeIdx > SnapShots)
                return null;

            // Read all data directly from file
            if (cellIdx != null) return ReadCellData(parId, timeIdx, cellIdx);

            // Remembers whether the file was already open, so it is closed again only if this call
            // opened it.
            var firstOpen = IsOpened;
            if (!firstOpen)
                Open(false);

            // Files from version 8400 use the whole-field reader; older files use the per-cell
            // buffer reader.
            if (m_ver >= 8400)
                mat = ReadDataWC_084(parId, timeIdx, true);
            else
                mat = ReadData_v8_3_0(parId, timeIdx);

            if (!firstOpen)
                Close();
            return mat;
        }

        /// <summary>
        /// Sums every class and bed layer for each cell of a mass array laid out as
        /// [class][cell][layer]. Layers run up to the model's KB and classes up to NSED + NSND, but
        /// only indices present in the array are added. Example: a cell with class masses 2.0 and
        /// 3.0 totals 5.0. Returns null for null input.
        /// </summary>
        public float[] TotalMass(float[][][] mass, int[] cellIdx = null) {
            if (mass == null) return null;

            // The result has one entry per grid cell, or one per listed cell in cellIdx order.
            var cellCnt     = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            var kb          = m_model.KB;
            var layerCount  = m_model.NSED + m_model.NSND;
            var mat         = new float[cellCnt];
            for (long c = 0; c < cellCnt; c++) {
                for (var lyr = 0; lyr < kb; lyr++) {
                    for (var ns = 0; ns < layerCount; ns++) {
                        // These guards let the model's counts exceed the array's size. For the
                        // one-layer arrays from GetBedMass, only layer 0 is added.
                        if (ns < mass.Length && lyr < mass[ns][c].Length)
                            mat[c] += mass[ns][c][lyr];
                    }
                }
            }
            return mat;
        }

        /// <summary>
        /// Combines cohesive and noncohesive bed masses into one [NSED + NSND][cell][1] array,
        /// cohesive classes first. Each part is read only when that sediment type is present. Any
        /// exception is written to the console and null is returned.
        /// </summary>
        public float[][][] GetBedMass(int timeIdx, int[]  cellIdx = null) {
            try {
                float[][][] mat = null;
                float[][][] massSed = null;
                float[][][] massSnd = null;

                if (HasCohesive)
                    massSed = ReadData(Parameters.Bed_MassSed, timeIdx, cellIdx);
                if (HasNoncohesive)
                    massSnd = ReadData(Parameters.Bed_MassSnd, timeIdx, cellIdx);

                // If neither type returned data, there is nothing to combine and the result is
                // null.
                if (massSed == null && massSnd == null) return null;

                var cellCnt  = cellIdx == null ? LC : cellIdx.Length;

                ArrayResize.Resize3D(ref mat, NSED + NSND, cellCnt, 1);
                for (long c = 0; c < cellCnt; c++) {
                    // Output rows follow cellIdx order, while the source arrays are indexed by the
                    // grid cell number cIdx.
                    var cIdx = cellIdx == null ? c : cellIdx[c];
                    if (massSed != null)
                        for (var s = 0; s < NSED; s++) 
                            mat[s][c][0] = massSed[s][cIdx][0];
                    // Noncohesive class s goes to row NSED + s, so with NSED 2 the first
                    // noncohesive class is row 2.
                    if (massSnd != null)
                        for (var s = 0; s < NSND; s++) 
                            mat[NSED + s][c][0] = massSnd[s][cIdx][0];
                }
                return mat;
            } catch (Exception ex) {
                Console.WriteLine(Constants.ErrorPrefix + "GetMass: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns bed fractions per class as [NSED + NSND][cell][1]. Before version 107 the stored
        /// per-type fractions are copied. From 107 they are computed as each class's bed mass
        /// divided by the cell's total. Errors are written to the console and give null.
        /// </summary>
        public float[][][] GetBedFrac(int timeIdx, int[] cellIdx = null) {
            try {
                float[][][] mat  = null;
                var cellCnt = cellIdx == null ? LC : cellIdx.Length;

                if (Version < 107) {
                    // BedFrac was the computed weight fraction in previous versions
                    var fracSed = ReadData(Parameters.Bed_FracSed, timeIdx, cellIdx);
                    var fracSnd = ReadData(Parameters.Bed_FracSnd, timeIdx, cellIdx);
                    if (fracSed == null && fracSnd == null) return null;

                    ArrayResize.Resize3D(ref mat, NSED + NSND, cellCnt, 1);
                    for (long c = 0; c < cellCnt; c++) {
                        var cIdx = cellIdx == null ? c : cellIdx[c];
                        if (fracSed != null)
                            for (var s = 0; s < NSED; s++)
                                mat[s][c][0] = fracSed[s][cIdx][0];
                        if (fracSnd != null)
                            for (var s = 0; s < NSND; s++)
                                mat[NSED + s][c][0] = fracSnd[s][cIdx][0];
                    }
                } else {
                    // From version 107 the fraction is mass / total mass, or 0 when the total is
                    // not above EPSILON6. Example: masses 2.0 and 3.0 give 0.4 and 0.6, and an
                    // empty cell gives 0 for every class.
                    var mass = GetBedMass(timeIdx, cellIdx);
                    if (mass == null) return null;
                    var totalMass = TotalMass(mass, cellIdx);

                    ArrayResize.Resize3D(ref mat, NSED + NSND, cellCnt, 1);
                    var total = 0f;
                    for (long c = 0; c < cellCnt; c++) {
                        total = 0;
                        var cIdx = cellIdx == null ? c : cellIdx[c];
                        for (var s = 0; s < NSED + NSND; s++) {
                            total += mass[s][c][0];
                            mat[s][c][0] = totalMass[c] > Constants.EPSILON6 ? mass[s][c][0] / totalMass[c] : 0;
                        }
                        if (total != totalMass[c])
                            total = 0;
                    }
                }
                return mat;
            } catch (Exception ex) {
                Console.WriteLine(Constants.ErrorPrefix + "GetFrac: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Reads one bed parameter. Bed_Mass and Bed_Frac go to the combining methods, a Bed_Top
        /// read also refreshes the cached top layer, and every other parameter goes straight to
        /// ReadData.
        /// </summary>
        public float[][][] ReadBedOut(Parameters parId, int timeIdx, int[] cellIdx = null) {
            float[][][] mat = null;
            var sedOrg = m_model.SedimentModule;

            switch (parId) {
                case Parameters.Bed_Top:
                    mat = ReadData(parId, timeIdx, cellIdx);
                    if (mat == null) return null;
                    // The cache is created only if it is missing, so existing entries past the
                    // returned cells keep their values.
                    m_TopLayer = m_TopLayer ?? new int[m_LC];
                    // Top-layer values arrive as floats and are cut to int. Copying stops at
                    // whichever is smaller: m_LC or the number of cells returned.
                    for (int i = 0; i < m_LC && i < mat[0].Length; i++) {
                        m_TopLayer[i] = (int) mat[0][i][0];
                    }
                    return mat;
                case Parameters.Bed_Mass:
                    return GetBedMass(timeIdx, cellIdx);
                case Parameters.Bed_Frac:
                    return GetBedFrac(timeIdx, cellIdx);
                case Parameters.Bed_Thick:
                    mat = ReadData(parId, timeIdx, cellIdx);
                    break;
                default:
                    mat = ReadData(parId, timeIdx, cellIdx);
                    break;
            }
            return mat;
        }

        /// <summary>
        /// Reads one parameter for all cells from the per-cell record layout used before version
        /// 8400. After ReadBuffer for the time step, it walks each cell's record field by field,
        /// calling GetData for every field present so the running positions advance. Only the call
        /// whose flag is true for parId stores values in mat. Any exception is swallowed, and mat
        /// is returned as it stands at that point.
        /// </summary>
        public float[][][] ReadData_v8_3_0(Parameters parId, int timeIdx) {
            float[][][] mat = null;

            try {
                ReadBuffer(timeIdx);

                long myOffset  = 0;
                var  myPos     = 0;

                // Read bed top
                if (HasSediment && m_ver > 106) {
                    // From version 107 with sediment, top-layer ints come before all cell records.
                    // When another parameter is wanted, both positions skip the m_LC ints.
                    if (parId == Parameters.Bed_Top) {
                        for (var c = 0; c < m_LC; c++)
                            myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Bed_Top);
                    } else {
                        myPos += m_LC * 4;
                        myOffset += m_LC * 4;
                    }
                }

                for (var c = 0; c < m_LC; c++) {
                    // kLow is the cell's lowest stored layer under SGZ (KL - 1, counting from
                    // zero), otherwise 0, so 3D reads cover only the layers the cell holds.
                    int kLow;
                    if (IsSGZ(false)) {
                        kLow = m_model.Grid.Cells[c].KL - 1;
                    } else {
                        kLow = 0;
                    }

                    // Version 100 records start with 8 bytes before their top-layer int.
                    if (m_ver == 100) {
                        myOffset += 8;
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Bed_Top);
                    }

                    // The fields must be visited in the order the file writes them. One missing or
                    // extra GetData call shifts every later field of the cell.
                    if (m_IsBedStr == 0)
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.ShearTot);
                    else
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.ShearSed);

                    if (m_IsBedStr == 1 && m_model.SedimentBed.NSEDFLUME == 0 && (HasCohesive || HasNoncohesive)) 
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.ShearSnd);
                    else if (m_ver == 110) 
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.ShearSnd);

                    if (m_IsWave >= 1) {
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.ShearWave);
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.ShearCurr);
                        if (m_IsWave >= 3) {
                            myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.WaveHeight);
                            myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.WavePeriod);
                            myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.WaveDirection);
                            if (m_IsWave == 4) {
                                myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.WaveDiss);
                                myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.WaveSxx);
                                myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.WaveSyy);
                                myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.WaveSxy);
                            }
                        }
                    }

                    if (HasSalinity)
                        myOffset = GetData(myOffset, kLow, m_KC, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Salinity, true);

                    if (HasTemperature) {
                        myOffset = GetData(myOffset, kLow, m_KC, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Temperature, true);
                        // BedHeat is read when TEMBO is above 0. Evaporation and rainfall are read
                        // from version 7300 when the model's IEvap is above 1.
                        if (m_TEMBO > 0)
                            myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.BedHeat);
                        if (m_model.AtmModule.IEvap > 1 && m_ver >= 7300) {
                            myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Evaporation);
                            myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Rainfall);
                        }
                    }

                    if (HasDye)
                        myOffset = GetData(myOffset, kLow, m_KC, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Dye, true);

                    if (HasShellfish)
                        myOffset = GetData(myOffset, kLow, m_KC, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.SFL, true);

                    if (HasToxics) {
                        // For toxics, the per-class bed values come first, then the per-class
                        // column layers.
                        myOffset = GetData(myOffset, 0, 1, m_NTOX, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Bed_Toxics, true);
                        myOffset = GetData(myOffset, kLow, m_KC, m_NTOX, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Toxics, true);
                    }

                    if (HasSediment) {
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Bottom_Elevation);
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Bed_Thick);
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Bed_WetDensity);
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Bed_Porosity);
                        if (HasCohesive) {
                            myOffset = GetData(myOffset, 0, 1, m_NSED, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Bed_MassSed, true);
                            myOffset = GetData(myOffset, 0, 1, m_NSED, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Bed_FracSed, true);
                            myOffset = GetData(myOffset, kLow, m_KC, m_NSED, c, m_Buffer, ref myPos, ref mat, parId == Parameters.SED, true);
                        }

                        if (HasNoncohesive) {
                            myOffset = GetData(myOffset, 0, 1, m_NSND, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Bed_MassSnd, true);
                            myOffset = GetData(myOffset, 0, 1, m_NSND, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Bed_FracSnd, true);
                            myOffset = GetData(myOffset, kLow, m_KC, m_NSND, c, m_Buffer, ref myPos, ref mat, parId == Parameters.SND, true);
                            if (m_IsBdldBc > 0) {
                                // Both bedload components are read in one call with two layers per
                                // class, and the flag is true for either X or Y.
                                myOffset = GetData(myOffset, 0, 2, m_NSND, c, m_Buffer, ref myPos, ref mat, parId == Parameters.Bed_LoadX ||
                                                                                                            parId == Parameters.Bed_LoadY, true);
                            }
                        }
                        // The four groundwater values are not extracted; 16 bytes are added to
                        // myOffset to step past them.
                        if (m_IsGWIE > 0) {
                            myOffset += 16;
                        }
                    }
                    if (m_ver >= 7300 && m_model.ISICE >= 3) {
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.IceThickness);
                        myOffset = GetData(myOffset, 0, 1, 1, c, m_Buffer, ref myPos, ref mat, parId == Parameters.IceTemp);
                    }
                }

            } catch {
            }

            return mat;
        }

        /// <summary>
        /// Returns the byte length of one cell's record for a cell with layercnt stored layers. It
        /// counts values with the same switches as GetBuffer and multiplies by 4. Example: three
        /// layers, salinity only, no waves and no sediment give (1 + 3) * 4 = 16 bytes.
        /// </summary>
        public long GetCellSizeSGZ(int cellIdx, int layercnt) {
            var cnt = 1;

            if (m_ver > 102 && m_IsBedStr == 1 && m_model.SedimentBed.NSEDFLUME == 0 && HasSediment)
                cnt++;

            // Wave
            if (m_IsWave > 0) {
                cnt++;
                if (m_ver > 107)
                    cnt++;
                if (m_IsWave >= 3) {
                    cnt += 3;
                    if (m_ver > 107 && m_IsWave == 4)
                        cnt += 4;
                }
            }

            if (HasSalinity)
                cnt += layercnt;

            if (HasTemperature) {
                cnt += layercnt;
                if (m_model.NASER > 0) {
                    if (m_TEMBO > 0) // bedTemp might be < 0 for V070700 or higher
                        cnt++;
                    if (m_ver >= 7300 && m_model.AtmModule.IEvap > 1) {
                        cnt += 2;
                    }
                }
            }

            if (HasDye)
                cnt += layercnt;

            if (HasShellfish)
                cnt += layercnt;

            if (HasToxics) {
                cnt += m_NTOX;
                cnt += m_NTOX * layercnt;
            }

            if (HasSediment) {
                cnt += 4; //Bed_Elevation, Thick, ratio, porosity
                if (HasCohesive) {
                    cnt += m_NSED * (layercnt + 2);
                }

                if (HasNoncohesive) {
                    cnt += m_NSND * (layercnt + 2);
                if (m_BedLoad)
                    cnt += m_NSND * 2;
                }
            }

            // Groundwater here depends on the file's m_IsGWIE.
            if (m_IsGWIE > 0) {
                cnt += 4;
            };
            if (m_ver >= 7300 && m_model.ISICE >= 3) {
                cnt += 2;
            }

            return cnt * 4;
        }

        /// <summary>
        /// Returns the byte position of a cell relative to the start of the field, under SGZ
        /// storage where each cell keeps KC - KL + 1 layers. The sum over earlier cells is cached
        /// in m_CellOffset, and a cached 0 means not yet computed (cell 0 is at 0 anyway). Example:
        /// with KC 3, and cells 0 and 1 at KL 1 and 2, cell 2 is at 3 * 4 + 2 * 4 = 20.
        /// GetCellPositionSGZ083 uses the same cache, so a value stored by either method is
        /// returned by both.
        /// </summary>
        public override long GetCellPositionSGZ(int cellIdx) {
            long offset = m_CellOffset[cellIdx];
            if (offset > 0) return offset;

            for (var c = 0; c < m_LC; c++) {
                if (c == cellIdx) break;

                var kcc = m_KC - (m_model.Grid.Cells[c].KL - 1);
                offset += kcc  * 4;
            }
            m_CellOffset[cellIdx] = offset;
            return offset;
        }

        /// <summary>
        /// Counts the four-byte values in one cell's record of the 8.3 SGZ layout for a cell with
        /// lyrcnt layers. Version 110 adds a shear value, and BedHeat depends on TEMBO alone. The
        /// result is a count, which GetCellPositionSGZ083 turns into bytes. Example: two layers,
        /// salinity and temperature on, TEMBO not above 0, no waves and no sediment give 1 + 2 + 2
        /// = 5.
        /// </summary>
        public long Getbuffer (int lyrcnt) {
            var cnt = 1;
            if (m_IsBedStr == 1 && m_model.SedimentBed.NSEDFLUME == 0 && (HasCohesive || HasNoncohesive))
                cnt++;
            if (m_ver == 110)
                cnt++;

            // Wave
            if (m_IsWave >= 1) {
                cnt++;
                // The second wave shear value counts from version 107.
                if (m_ver >= 107)
                    cnt++;
                if (m_IsWave >= 3) {
                    cnt = cnt + 3;
                    // From version 108 the four extra wave terms are counted when IsWave is 4.
                    if (m_ver > 107 && m_IsWave == 4)
                        cnt = cnt + 4;
                }
            }

            if (HasSalinity)
                cnt += lyrcnt;

            if (HasTemperature) {
                cnt += lyrcnt;
                if (m_TEMBO > 0)   // bedTemp might be < 0 for V070700 or higher
                    cnt++;
                if (m_model.AtmModule.IEvap > 1 && m_ver >= 7300) {
                    cnt += (2);
                }
            }

            if (HasDye)
                cnt += lyrcnt;

            if (HasShellfish)
                cnt += lyrcnt;

            if (HasToxics) {
                cnt += m_NTOX;
                cnt += m_NTOX * lyrcnt;
            }

            if (HasSediment) {
                cnt += 4;

                if (HasCohesive) {
                    cnt += m_NSED * (lyrcnt + 2);
                }

                if (HasNoncohesive) {
                    cnt   += m_NSND * (lyrcnt + 2);
                    if (m_IsBdldBc > 0)
                        cnt += m_NSND * 2;
                }

                // Groundwater counts only inside the sediment branch, which is also where the
                // readers skip its 16 bytes.
                if (m_IsGWIE > 0) {
                    cnt += 4;
                }
            }

            if (m_ver >= 7300 && m_model.ISICE >= 3) {
                cnt += (2);
            }

            return cnt;
        }

        /// <summary>
        /// Returns a cell's byte position in the record area of an 8.3 SGZ block by adding
        /// Getbuffer(KC - KL + 1) * 4 for every earlier cell. It shares the m_CellOffset cache with
        /// GetCellPositionSGZ. Example: KC 3, salinity only; cell 0 with KL 1 takes 16 bytes and
        /// cell 1 with KL 2 takes 12, so cell 2 starts at 28.
        /// </summary>
        public long GetCellPositionSGZ083(int cellIdx) {
            long offset = m_CellOffset[cellIdx];
            if (offset > 0) return offset;

            for (var c = 0; c < m_LC; c++) {
                if (c == cellIdx) break;

                var kcc = m_KC - (m_model.Grid.Cells[c].KL - 1);
                offset += Getbuffer(kcc) * 4;
            }
            m_CellOffset[cellIdx] = offset;
            return offset;
        }

        /// <summary>
        /// Reads one parameter for selected cells of a pre-8400 file stored with SGZ layers,
        /// seeking to each cell instead of loading the whole step. mat is sized from the model's
        /// parameter definition as [classes][requested cells][layers], and results are stored by
        /// position in cellIdx. The file is opened for the call if needed and closed again only if
        /// this call opened it.
        /// </summary>
        public float[][][] ReadData_v8_3_0_SGZCell(Parameters parId, int timeIdx, int[] cellIdx) {
            int cellCnt;
            float[][][] mat = null;

            cellCnt = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            var par = m_model.GetParameter(parId);
            ArrayResize.Resize3D(ref mat, par.Classes, cellCnt, par.Layers);

            // Start of the field area for this step. For example, header 200, block 5000, step 3
            // and field offset 8 give 15208.
            long filePos  = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
            var firstOpen = m_IsOpened;
            if (!firstOpen)
                Open(false);
            m_Stream.Position = filePos;

            // The top-layer ints start the field area, one per grid cell, so a requested cell's
            // int is at its grid index * 4.
            if (HasSediment) {
                long myOffset = filePos;
                for (int c = 0; c < cellCnt; c++) {
                    var cIdx = cellIdx == null ? c : cellIdx[c];
                    if (m_model.Grid.Cells[cIdx] != null) {
                        myOffset = filePos + cIdx * 4;
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                        cellCnt, c, ref mat, parId == Parameters.Bed_Top);
                    }
                }
                // The record offsets come after the top-layer block. This moves past its LC ints.
                filePos += m_LC * 4;
            }

            for (int cn = 0; cn < cellCnt; cn++) {
                // The loop stops early if the user cancels, and cells already read stay in mat.
                if (Utilities.AskToESC("Reading Global variables") || Utilities.isEscape) break;
                var cIdx4Cell = cellIdx == null ? cn : cellIdx[cn];

                var c = m_model.Grid.Cells[cIdx4Cell];
                // Cells with no grid entry are skipped and keep their default values.
                if (c == null) continue;
                var kLow        = c.KL - 1;

                // Each cell's record starts at its cached SGZ position, after the top-layer block.
                long myOffset = filePos + GetCellPositionSGZ083(cIdx4Cell);

                // Each GetCellData_083 call moves myOffset past its field, so every field present
                // must be passed through in file order, even when it is not the one requested.
                if (m_IsBedStr == 1 && m_model.SedimentBed.NSEDFLUME == 0 && (HasCohesive || HasNoncohesive)) {
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, cn, 
                                    ref mat, parId == Parameters.ShearSed);

                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.ShearSnd);
                } else
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                   cellCnt, cn, ref mat, parId == Parameters.ShearTot);
                                
                if (m_IsWave >= 1) {
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.ShearWave);
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.ShearCurr);

                    if (m_IsWave >= 3) {
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                        cellCnt, cn, ref mat,  parId == Parameters.WaveHeight);
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                        cellCnt, cn, ref mat,  parId == Parameters.WavePeriod);
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                        cellCnt, cn, ref mat,  parId == Parameters.WaveDirection);
                        if (m_IsWave == 4) {
                            GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1,
                                            cellCnt, cn, ref mat,  parId == Parameters.WaveDiss);
                            GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1,
                                            cellCnt, cn, ref mat,  parId == Parameters.WaveSxx);
                            GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1,
                                            cellCnt, cn, ref mat,  parId == Parameters.WaveSyy);
                            GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1,
                                            cellCnt, cn, ref mat,  parId == Parameters.WaveSxy);
                        }
                    }
                }

                if (HasSalinity)
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, kLow, m_KC, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.Salinity, true);

                if (HasTemperature) {
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, kLow, m_KC, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.Temperature, true);
                    if (m_TEMBO > 0)
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                        cellCnt, cn, ref mat, parId == Parameters.BedHeat);
                    if (m_model.AtmModule.IEvap > 1 && m_ver >= 7300) {
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                        cellCnt, cn, ref mat, parId == Parameters.Evaporation);
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                        cellCnt, cn, ref mat, parId == Parameters.Rainfall);
                    }
                }

                if (HasDye)
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, kLow, m_KC, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.Dye, true);

                if (HasShellfish)
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, kLow, m_KC, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.SFL, true);

                if (HasToxics) {
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, m_NTOX, 
                                    cellCnt, cn, ref mat, parId == Parameters.Bed_Toxics, true);
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, kLow, m_KC, m_NTOX, 
                                    cellCnt, cn, ref mat, parId == Parameters.Toxics, true);
                }

                if (HasSediment) {
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.Bottom_Elevation);
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.Bed_Thick);
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.Bed_WetDensity);
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.Bed_Porosity);
                    if (HasCohesive) {
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, m_NSED, 
                                        cellCnt, cn, ref mat, parId == Parameters.Bed_MassSed, true);
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, m_NSED, 
                                        cellCnt, cn, ref mat, parId == Parameters.Bed_FracSed, true);
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, kLow, m_KC, m_NSED, 
                                        cellCnt, cn, ref mat, parId == Parameters.SED, true);
                    }

                    if (HasNoncohesive) {
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, m_NSND, 
                                        cellCnt, cn, ref mat, parId == Parameters.Bed_MassSnd, true);
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, m_NSND, 
                                        cellCnt, cn, ref mat, parId == Parameters.Bed_FracSnd, true);
                        GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, kLow, m_KC, m_NSND, 
                                        cellCnt, cn, ref mat, parId == Parameters.SND, true);
                        if (m_IsBdldBc > 0) {
                            GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 2, m_NSND, 
                                            cellCnt, cn, ref mat, parId == Parameters.Bed_LoadX ||  
                                                                                    parId == Parameters.Bed_LoadY, true);
                        }
                    }
                    // The groundwater values are skipped as 16 bytes.
                    if (m_IsGWIE > 0) {
                        myOffset += 16;
                    }
                }
                if (m_ver >= 7300 && m_model.ISICE >= 3) {
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.IceThickness);
                    GetCellData_083(ref myOffset, ref m_Stream, ref m_Reader, 0, 1, 1, 
                                    cellCnt, cn, ref mat, parId == Parameters.IceTemp);
                }
            }

            if (!firstOpen)
                Close();
            return mat;
        }

        /// <summary>
        /// Reads one parameter for selected cells of a pre-8400 file with full KC layers per cell.
        /// It computes each cell's position directly from the offset the scanner registered for the
        /// field, instead of walking the record. Returns null if the scan never registered parId.
        /// mat is sized [classes][m_LC][layers] from the model's parameter definition, or stays
        /// null when the model has no such parameter.
        /// </summary>
        public float[][][] ReadData_v8_3_0_Cell(Parameters parId, int timeIdx, int[] cellIdx) {
            int cellCnt = cellIdx == null ? m_LC : cellIdx.Length;
            float[][][] mat = null;
            var par = m_model.GetParameter(parId);
            if (par != null) {
                ArrayResize.Resize3D(ref mat, par.Classes, LC, par.Layers);
            }

            // Under SGZ this start position is not recomputed for each cell; filePos changes only
            // through the reads below.
            long filePos  = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
            if (!m_items.ContainsKey(parId))
                return null;
            OutputItem oItem = m_items[parId];
            long offset = 0;

            // From version 107 with sediment, Bed_Top is in the top-layer block at the start of
            // the field area, and all requested cells are read in one call.
            if (HasSediment  && parId == Parameters.Bed_Top && m_ver > 106) {
                GetCellData(filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellIdx, ref mat, parId == Parameters.Bed_Top);
                return mat;
            }
            // With sediment, every other field comes after that block of m_LC ints.
            offset = (HasSediment && m_ver > 106 ? m_LC * 4 : 0);

            for (var c = 0; c < cellCnt; c++) {
                if (Utilities.AskToESC("Reading variables") || Utilities.isEscape) break;
                var cIdx4Cell = cellIdx == null ? c : cellIdx[c];

                if (m_model.Grid.Cell(cIdx4Cell + 1) == null)
                    continue;

                // Example: header 100, block 2000, step 2, field offset 8, cell 5 with 40-byte
                // records, field position 12 inside the record and a 400-byte top-layer block give
                // 100 + 4000 + 8 + 200 + 12 + 400 = 4720.
                if (!IsSGZ(false))
                    filePos = m_HeaderSize + timeIdx * m_BlockSize
                            + m_FieldOffset + cIdx4Cell * m_CellSize + oItem.Offset + offset;
                int kLow = (IsSGZ(false) ? m_model.Grid.Cells[c].KL - 1 : 0);

                // Only the requested field is read, so each case passes GetCellData_083 the class
                // and layer shape of that field; 3D fields start at kLow.
                switch (parId) {
                    case Parameters.ShearSed:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.ShearSed);
                        break;
                    case Parameters.ShearSnd:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.ShearSnd);
                        break;
                    case Parameters.ShearTot:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.ShearTot);
                        break;
                    case Parameters.ShearWave:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.ShearWave);
                        break;
                    case Parameters.ShearCurr:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.ShearCurr);
                        break;
                    case Parameters.WaveHeight:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat,  parId == Parameters.WaveHeight);
                        break;
                    case Parameters.WavePeriod:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat,  parId == Parameters.WavePeriod);
                        break;
                    case Parameters.WaveDirection:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat,  parId == Parameters.WaveDirection);
                        break;
                    case Parameters.WaveDiss:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c,
                                        ref mat, parId == Parameters.WaveDiss);
                        break;
                    case Parameters.WaveSxx:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat,  parId == Parameters.WaveSxx);
                        break;
                    case Parameters.WaveSyy:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat,  parId == Parameters.WaveSyy);
                        break;
                    case Parameters.WaveSxy:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat,  parId == Parameters.WaveSxy);
                        break;
                    case Parameters.Salinity:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, kLow, m_KC, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.Salinity, true);
                        break;
                    case Parameters.Temperature:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader,  kLow, m_KC, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.Temperature, true);
                        break;
                    case Parameters.BedHeat:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader,  0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.BedHeat);
                        break;
                    case Parameters.Evaporation:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader,  0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.Evaporation);
                        break;
                    case Parameters.Rainfall:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader,  0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.Rainfall);
                        break;
                    case Parameters.Dye:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, kLow, m_KC, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.Dye, true);
                        break;
                    case Parameters.SFL:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, kLow, m_KC, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.SFL, true);
                        break;
                    case Parameters.Bed_Toxics:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader,  0, 1, m_NTOX, cellCnt, c, 
                                        ref mat, parId == Parameters.Bed_Toxics, true);
                        break;
                    case Parameters.Toxics:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, kLow, m_KC, m_NTOX, cellCnt, c, 
                                        ref mat, parId == Parameters.Toxics, true);
                        break;
                    case Parameters.Bed_Top:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.Bed_Top);
                        break;
                    case Parameters.Bottom_Elevation:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.Bottom_Elevation);
                        break;
                    case Parameters.Bed_Thick:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.Bed_Thick);
                        break;
                    case Parameters.Bed_WetDensity:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.Bed_WetDensity);
                        break;
                    case Parameters.Bed_Porosity:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.Bed_Porosity);
                        break;
                    case Parameters.Bed_MassSed:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, m_NSED, cellCnt, c, 
                                        ref mat, parId == Parameters.Bed_MassSed, true);
                        break;
                    case Parameters.Bed_FracSed:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, m_NSED, cellCnt, c, 
                                        ref mat, parId == Parameters.Bed_FracSed, true);
                        break;
                    case Parameters.SED:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, kLow, m_KC, m_NSED, cellCnt, c, 
                                        ref mat, parId == Parameters.SED, true);
                        break;
                    case Parameters.Bed_MassSnd:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, m_NSND, cellCnt, c, 
                                        ref mat, parId == Parameters.Bed_MassSnd, true);
                        break;
                    case Parameters.Bed_FracSnd:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, m_NSND, cellCnt, c, 
                                        ref mat, parId == Parameters.Bed_FracSnd, true);
                        break;
                    case Parameters.SND:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, kLow, m_KC, m_NSND, cellCnt, c, 
                                        ref mat, parId == Parameters.SND, true);
                        break;
                    // Both bedload components come from one two-layer read.
                    case Parameters.Bed_LoadX:
                    case Parameters.Bed_LoadY:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 2, m_NSND, cellCnt, c, 
                                        ref mat, parId == Parameters.Bed_LoadX || parId == Parameters.Bed_LoadY, true);
                        break;
                    case Parameters.IceThickness:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.IceThickness);
                        break;
                    case Parameters.IceTemp:
                        GetCellData_083(ref filePos, ref m_Stream, ref m_Reader, 0, 1, 1, cellCnt, c, 
                                        ref mat, parId == Parameters.IceTemp);
                        break;
                }
            }
            return mat;
        }

        /// <summary>
        /// Reads one parameter for the listed cells, or for all cells when cellIdx is null. It uses
        /// the whole-field reader from version 8400, the SGZ seeking reader for older SGZ files,
        /// and the direct-offset reader otherwise. The file is opened and closed around the call if
        /// it was closed.
        /// </summary>
        public override float[][][] ReadCellData(Parameters parId, int timeIdx, int[] cellIdx = null) {
            float[][][] mat = null;

            var firstOpen = IsOpened;
            if (!firstOpen)
                Open(false);

            if (m_ver >= 8400)
                mat = ReadCell_084(parId, timeIdx, cellIdx, true);
            else if (IsSGZ(false))
                mat = ReadData_v8_3_0_SGZCell(parId, timeIdx, cellIdx);
            else
                mat = ReadData_v8_3_0_Cell(parId, timeIdx, cellIdx);

            if (!firstOpen)
                Close();
            return mat;
        }

        /// <summary>
        /// Reads Bed_Top for one time step and returns it as ints. Returns null when no data comes
        /// back.
        /// </summary>
        public int[] ReadBedTop(int timeIdx, int[] cellIdx = null) {
            var cellCnt = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;

            var mat = ReadData(Parameters.Bed_Top, timeIdx, cellIdx);
            if (mat == null) return null;

            var sedModule = m_model.SedimentModule;
            // m_TopLayer is replaced by a new array, so after a call with cellIdx it holds one
            // entry per requested cell in cellIdx order, not one per grid cell.
            m_TopLayer = new int[cellCnt];
            for (var i = 0; i < cellCnt; i++) {
                m_TopLayer[i] = (int)mat[0][i][0];
            }
            return m_TopLayer;
        }

    }
}
