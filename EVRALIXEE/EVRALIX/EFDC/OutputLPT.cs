/*
 * Reads drifter output from a binary file, WASPPLOT.OUT by default, and turns each saved snapshot
 * into a list of DrifterPosition records. Opening with a scan reads the header according to the
 * file version and registers the LPT parameters. ReadTimes then walks the file once, recording
 * each snapshot's time and byte position, and publishes both to the model's LPT module. ReadData
 * and ReadTSData seek to those positions, decode the particle records through Read_Arrow_Internal,
 * and cache each decoded snapshot by time index in m_driftersdata. Each method opens the file if
 * needed and closes it again only when it was closed on entry.
 */
using EVRALIX.EFDC.Properties;
using System;
using System.Collections.Generic;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Drifter output data
    /// </summary>
    public class OutputLPT : Output
    {
        /// <summary>
        /// NPD1 is scratch space for header values. NPD is the drifter count, taken from the model
        /// and replaced by the 8400 header.
        /// </summary>
        int NPD1;
        int NPD;

        /// <summary>
        /// A flag from the 8400 header; a value of 1 registers the oil parameters.
        /// </summary>
        private int m_scale;

        /// <summary>
        /// Byte offset where each snapshot record starts. Times has TBEGIN in front, so Times[k]
        /// belongs to m_PosOfTime[k - 1].
        /// </summary>
        private List<long> m_PosOfTime;
        protected float[][][] m_data;

        private IODiagnostic m_diag;
        /// <summary>
        /// Cache of decoded snapshots, one slot per entry of Times, filled as each snapshot is
        /// first read.
        /// </summary>
        protected List<DrifterPosition>[] m_driftersdata;

        protected List<DrifterPosition> m_DriftersPos;

        #region
        /// <summary>
        /// The drifter list, count and snapshot positions start from the model's LPT module, so a
        /// scan made earlier can be reused. The header and offset values are defaults that a scan
        /// replaces.
        /// </summary>
        public OutputLPT(Model model, string fileName = "", IODiagnostic diag = null)
            : base(model, fileName)
        {
            m_model = model;
            m_HeaderSize = 160;
            m_TimeOffset = 4;
            m_FieldOffset = 8;
            m_CellSize = 4;
            m_DriftersPos = m_model.LPTModule.Drifters;
            NPD = m_model.LPTModule.Drifters.Count;
            m_PosOfTime = m_model.LPTModule.DrifterPos;

            if (String.IsNullOrEmpty(fileName))
            {
                m_FileName = Path.Combine(model.WorkPath, "WASPPLOT.OUT");
            }

            m_diag = diag;
        }

        public override void Open(bool isScan = false)
        {
            Open(m_FileName, isScan);
        }


        /// <summary>
        /// Returns silently when the file does not exist. The header is scanned at most once per
        /// instance, guarded by m_IsScanned.
        /// </summary>
        public override void Open(string fileName, bool isScan = false)
        {
            if (!File.Exists(fileName))
                return;

            base.Open(fileName);

            if (m_IsOpened && isScan && !m_IsScanned)
            {
                m_items.Clear();
                // Versions below 100 are treated as 100, so ScanData7300 uses the 160-byte header.
                if (m_ver < 100)
                {
                    m_ver = 100;
                }

                // Only exactly 8400 uses the self-describing header; every other version goes
                // through ScanData7300.
                if (m_ver == EFDCVersion.ver_8400)
                {
                    m_IsScanned = ScanData8400();
                }
                else
                {
                    m_IsScanned = ScanData7300();
                }

                m_FileName = fileName;
            }
        }


        /// <summary>
        /// Reads five ints in sequence: header size, drifter count, a value kept as m_KC, the XYZ
        /// scale, and the scale flag. Each record starts with a double time, so the count field
        /// sits 8 bytes in.
        /// </summary>
        public bool ScanData8400()
        {
            m_HeaderSize = m_Reader.ReadInt32();
            NPD = m_Reader.ReadInt32();
            NPD1 = m_Reader.ReadInt32();
            m_KC = NPD1;
            NPD1 = m_Reader.ReadInt32();
            m_model.LPTModule.DrifterXYZScale = NPD1;
            m_scale = m_Reader.ReadInt32();
            m_TimeIsDouble = true;
            m_TimeOffset = 0;
            m_FieldOffset = 8;

            // Each AddParam call returns the offset the next parameter starts at.
            int offset = 0;
            offset = AddParam(Parameters.LPT_Count, 1, 1, 1, 0, typeof(int), 1, offset);
            offset = AddParam(Parameters.LPT_LLA, 1, 1, 1, 0, typeof(int), 1, offset);
            offset = AddParam(Parameters.LPT_X, 1, 1, 1, 0, typeof(int), 1, offset);
            offset = AddParam(Parameters.LPT_Y, 1, 1, 1, 0, typeof(int), 1, offset);
            offset = AddParam(Parameters.LPT_Z, 1, 1, 1, 0, typeof(int), 1, offset);
            if (m_scale == 1)
            {
                offset = AddParam(Parameters.LPT_Volume, 1, 1, 1, 0, typeof(int), 1, offset);
                AddParam(Parameters.LPT_Density, 1, 1, 1, 0, typeof(int), 1, offset);
                AddParam(Parameters.LPT_Thickness, 1, 1, 1, 0, typeof(int), 1, offset);
                AddParam(Parameters.LPT_Volume_Thickness, 1, 1, 1, 0, typeof(int), 1, offset);
                AddParam(Parameters.LPT_Weight, 1, 1, 1, 0, typeof(int), 1, offset);
            }
            return true;
        }
        /// <summary>
        /// The fixed header is 160 bytes for version 100 and 164 from 101 on. It is followed by the
        /// drifter count, an int that is skipped, and, from 7300, the XYZ scale. HeaderSize is the
        /// position after these, so version 7300 gives 164 + 4 + 4 + 4 = 176.
        /// </summary>
        public bool ScanData7300()
        {
            long pos = 0;

            if (m_ver == 100)
            {
                pos = 160;
            }
            else if (m_ver >= 101)
            {
                pos = 164;
            }

            m_Stream.Position = pos;

            m_model.LPTModule.NPD = m_Reader.ReadInt32();
            pos += 4;
            m_Reader.ReadInt32();
            pos += 4;
            // From 7300 on, times are doubles, so the particle count follows 8 bytes into the
            // record; earlier files use 4-byte times.
            if (m_ver >= EFDCVersion.ver_7300)
            {
                m_model.LPTModule.DrifterXYZScale = m_Reader.ReadInt32();
                pos += 4;
                m_TimeIsDouble = true;
                m_FieldOffset = 8;
            }
            else
            {
                m_TimeIsDouble = false;
                m_FieldOffset = 4;
            }

            m_HeaderSize = pos;
            m_TimeOffset = 0;

            int offset = 0;
            offset = AddParam(Parameters.LPT_Count, 1, 1, 1, 0, typeof(int), 1, offset);
            offset = AddParam(Parameters.LPT_LLA, 1, 1, 1, 0, typeof(int), 1, offset);
            offset = AddParam(Parameters.LPT_X, 1, 1, 1, 0, typeof(int), 1, offset);
            offset = AddParam(Parameters.LPT_Y, 1, 1, 1, 0, typeof(int), 1, offset);
            offset = AddParam(Parameters.LPT_Z, 1, 1, 1, 0, typeof(int), 1, offset);
            if (m_model.LPTModule.IsOil() == true)
            {
                offset = AddParam(Parameters.LPT_Volume, 1, 1, 1, 0, typeof(int), 1, offset);
                AddParam(Parameters.LPT_Density, 1, 1, 1, 0, typeof(int), 1, offset);
                AddParam(Parameters.LPT_Thickness, 1, 1, 1, 0, typeof(int), 1, offset);
                AddParam(Parameters.LPT_Volume_Thickness, 1, 1, 1, 0, typeof(int), 1, offset);
                AddParam(Parameters.LPT_Weight, 1, 1, 1, 0, typeof(int), 1, offset);
            }
            return true;
        }

        #endregion Open

        #region ReadData

        /// <summary>
        /// The file is walked only when no times are loaded or forced is set; otherwise the times
        /// already published to the LPT module are reused. In both cases the cache array is created
        /// with one slot per time if it is missing.
        /// </summary>
        public override double[] ReadTimes(bool forced = false, IODiagnostic diag = null)
        {
            if ((m_Times == null) | forced)
            {
                if (m_TimeIsDouble)
                {
                    m_Times = ReadTimes_Internal_Double(diag);
                }
                else
                {
                    m_Times = ReadTimes_Internal(diag);
                }

                // Publishing times and positions lets later instances for the same model skip the
                // file walk.
                m_model.LPTModule.Times = m_Times;
                m_model.LPTModule.DrifterPos = m_PosOfTime;
            }
            else
            {
                m_Times = m_model.LPTModule.Times;
            }

            int NT = Times != null ? Times.Length : 1;

            if (m_driftersdata == null)
            {
                m_driftersdata = new List<DrifterPosition>[NT];
            }

            return Times;
        }

        /// <summary>
        /// Each record holds an 8-byte time, a 4-byte count, and then count particles of five ints,
        /// or six for oil from version 720. For example, 100 non-oil particles move pos on by 12 +
        /// 100 * 20 = 2012 bytes. The walk ends at the file size, or when a read throws at the end
        /// of the file; both paths return the times gathered so far.
        /// </summary>
        private double[] ReadTimes_Internal_Double(IODiagnostic diag_ = null)
        {
            bool isOpened = m_IsOpened;
            if (!isOpened) Open(false);

            long pos;

            if (m_IsOpened)
            {
                long iTime0 = m_HeaderSize + 0 + m_TimeOffset;
                pos = iTime0;

                List<double> times = new List<double>();
                m_Times = new double[1];

                m_PosOfTime = new List<long>();

                if (diag_ != null)
                {
                    diag_.Text = Resources.str4Skypping;
                }

                // TBEGIN comes first and has no record, so Times ends up one entry longer than
                // m_PosOfTime.
                times.Add(m_model.Timing.TBEGIN);

                try
                {
                    do
                    {
                        m_Stream.Position = pos;
                        m_PosOfTime.Add(pos);

                        var t = m_Reader.ReadDouble();
                        times.Add(t);

                        int noParticle = m_Reader.ReadInt32();
                        pos += 4 + 8;
                        if (m_ver >= 720 && m_model.LPTModule.IsOil())
                        {
                            pos += noParticle * 6 * 4;
                        }
                        else
                        {
                            pos += noParticle * 5 * 4;
                        }

                    } while (pos < m_FileSize);

                    m_Times = times.ToArray();

                    if (!isOpened) Close();

                    return m_Times;
                }
                catch//reach end of file
                {
                    m_Times = times.ToArray();

                    if (!isOpened) Close();

                    return m_Times;
                }
            }
            else
            {
                if (!isOpened) Close();
                return null;
            }
        }

        /// <summary>
        /// Times are 4-byte floats here, and the record layout depends on the version. Before 102
        /// there is no count, so the model's drifter count is used. From 102 a count and a
        /// per-particle ID are stored, and from 101 a cell index. Coordinates take 20 bytes per
        /// particle: two doubles and a float. Version 102 with 10 non-oil particles therefore gives
        /// 8 + 40 + 40 + 200 = 288 bytes.
        /// </summary>
        private double[] ReadTimes_Internal(IODiagnostic diag_ = null)
        {
            bool isOpened = m_IsOpened;
            if (!isOpened) Open(false);

            long pos;

            if (m_IsOpened)
            {
                long iTime0 = m_HeaderSize + 0 + m_TimeOffset;
                pos = iTime0;

                List<double> times = new List<double>();
                m_Times = new double[1];

                m_PosOfTime = new List<long>();

                if (diag_ != null)
                {
                    diag_.Text = Resources.str4Skypping;
                }

                times.Add(m_model.Timing.TBEGIN);

                do
                {
                    m_Stream.Position = pos;
                    m_PosOfTime.Add(pos);

                    var t = (double)m_Reader.ReadSingle();
                    times.Add(t);

                    int noParticle;

                    if (m_ver < 102)
                    {
                        noParticle = m_model.LPTModule.Drifters.Count;
                    }
                    else
                    {
                        noParticle = m_Reader.ReadInt32();
                    }

                    // Time and count are 4 bytes each here; before version 102 only the time is stored.
                    pos += m_ver < 102 ? 4 : 4 + 4;

                    if (m_ver > 101)
                        pos += 4 * noParticle; // M

                    if (m_ver > 100)
                        pos += 4 * noParticle; // LBP

                    pos += 5 * 4 * noParticle; // X, Y, Z

                    if (m_ver >= 720 && m_model.LPTModule.IsOil())
                        pos += noParticle * 4; // Volume

                } while (pos < m_FileSize);

                m_Times = times.ToArray();

                if (!isOpened) Close();

                return m_Times;
            }
            else
            {
                if (!isOpened) Close();
                return null;
            }
        }

        /// <summary>
        /// Returns every drifter at one snapshot, from the cache when it is already decoded. The
        /// result of TimeIndex is reduced by one because Times[0] is TBEGIN, and it is then clamped
        /// into the range of recorded positions.
        /// </summary>
        public List<DrifterPosition> ReadData(Parameters parId, int timeIdx, double timeValue = 0.0, int cmpIdx = -1, IODiagnostic m_diag = null)
        {
            ReadTimes(false, m_diag);

            if (Times == null)
                return null;

            int NT = Times.Length;

            int piTime = TimeIndex(timeValue, timeIdx, m_diag) - 1;

            if (piTime < 0)
            {
                piTime = 0;
            }

            if (piTime > m_PosOfTime.Count - 1)
            {
                piTime = m_PosOfTime.Count - 1;
            }

            if (m_driftersdata != null && Utilities.IsBetween(timeIdx, 0, m_driftersdata.Length - 1) && m_driftersdata[timeIdx] != null)
                return m_driftersdata[timeIdx];

            // An index outside the cache replaces the whole cache with a new array of NT empty
            // slots, dropping snapshots decoded earlier.
            if (!Utilities.IsBetween(timeIdx, 0, m_driftersdata.Length - 1))
            {
                m_driftersdata = new List<DrifterPosition>[NT];
            }

            bool isOpened = IsOpened;
            if (!isOpened) Open(false);

            int LD = NPD;

            try
            {
                if (m_IsOpened && piTime >= 0 && piTime < NT)
                {
                    // Seeking past the time value lands on the particle count, or for versions
                    // before 102 directly on the first particle.
                    m_Stream.Position = m_PosOfTime[piTime] + m_FieldOffset;

                    if (m_ver >= 102)
                    {
                        LD = m_Reader.ReadInt32();
                        // A count below zero or above the model's drifter count means the file
                        // does not match the model, so nothing is decoded.
                        if (LD < 0 || LD > m_model.LPTModule.Drifters.Count)
                        {
                            Console.WriteLine(Resources.strFileIsDifferent);
                            if (!isOpened) Close();
                            return null;
                        }
                    }
                    else
                    {
                        LD = m_model.LPTModule.Drifters.Count;
                    }

                    if (m_diag != null)
                    {
                        // The bar maximum is the number of particles being decoded.
                        m_diag.Reset(LD);
                    }

                    m_driftersdata[timeIdx] = Read_Arrow_Internal(LD);

                    if (m_diag != null)
                    {
                        m_diag.Done();
                    }
                    if (!isOpened) Close();
                    return m_driftersdata[timeIdx];
                }
                if (!isOpened) Close();
                return null;
            }
            catch (Exception)
            {
                Console.WriteLine("ERROR");
                if (!isOpened) Close();
                return null;
            }
        }

        /// <summary>
        /// Decodes LD particle records from the current stream position. From 7300, all LD * f * 4
        /// bytes are read in one block and decoded with BitConverter; earlier versions read field
        /// by field. Coordinates stored as ints are divided by DrifterXYZScale, so a stored 123456
        /// with scale 1000 gives 123.456. Volume is divided by 1,000,000, and the stored cell index
        /// is 1-based, while L[0] is 0-based.
        /// </summary>
        private List<DrifterPosition> Read_Arrow_Internal(int LD)
        {
            int n = 0;
            byte[] buf = null;

            if (m_ver >= EFDCVersion.ver_7300)
            {
                int f = m_model.LPTModule.IsOil() ? 6 : 5;
                buf = new byte[LD * f];
                buf = m_Reader.ReadBytes(LD * f * 4);
            }

            // A scale of 0 is treated as 1 so that the reciprocal below stays finite.
            if (m_model.LPTModule.DrifterXYZScale == 0)
                m_model.LPTModule.DrifterXYZScale = 1;

            // A new list is built on each call, so each cache slot keeps its own list.
            m_DriftersPos = new List<DrifterPosition>();

            for (int ld = 0; ld < LD; ld++)
            {
                DrifterPosition drifter = new DrifterPosition(m_model, 1);

                // This uses the diagnostic given to the constructor, not the one passed to
                // ReadData.
                if (ld % 100 == 0 && m_diag != null)
                    m_diag.MoveForward(ld);

                if (m_ver > 101)
                {
                    if (m_ver >= EFDCVersion.ver_7300)
                    {
                        drifter.ID = BitConverter.ToInt32(buf, n);
                        n += 4;
                    }
                    else
                    {
                        drifter.ID = m_Reader.ReadInt32();
                    }
                }
                else
                {
                    // Before version 102 no ID is stored, so drifters are numbered 1, 2, 3 in file
                    // order.
                    drifter.ID = ld + 1;
                }

                if (m_ver > 100)
                {
                    if (m_ver >= EFDCVersion.ver_7300)
                    {
                        drifter.L[0] = BitConverter.ToInt32(buf, n) - 1;
                        n += 4;
                    }
                    else
                    {
                        drifter.L[0] = m_Reader.ReadInt32() - 1;
                    }
                }
                if (m_ver >= EFDCVersion.ver_7300)
                {
                    var f = 1.0 / m_model.LPTModule.DrifterXYZScale;

                    drifter.X[0] = f * BitConverter.ToInt32(buf, n);
                    n += 4;
                    drifter.Y[0] = f * BitConverter.ToInt32(buf, n);
                    n += 4;
                    drifter.Z[0] = (float)(f * BitConverter.ToInt32(buf, n));
                    n += 4;
                }
                else
                {
                    drifter.X[0] = m_Reader.ReadDouble();
                    drifter.Y[0] = m_Reader.ReadDouble();
                    drifter.Z[0] = m_Reader.ReadSingle();
                }


                // The volume field exists only from version 720, and only for oil.
                if (m_ver >= 720 && m_model.LPTModule.IsOil() == true)
                {
                    if (m_ver >= EFDCVersion.ver_7300)
                    {
                        drifter.Volume[0] = BitConverter.ToInt32(buf, n) / 1000000f;
                        n += 4;
                    }
                    else
                    {
                        drifter.Volume[0] = m_Reader.ReadSingle();
                    }
                }

                m_DriftersPos.Add(drifter);
            }
            return m_DriftersPos;
        }

        #endregion ReadData

        /// <summary>
        /// Reads the snapshots from timeIdxBegin to timeIdxEnd inclusive and returns one list per
        /// step, reusing cached snapshots. parId must lie between LPT_Count and LPT_Weight, or null
        /// is returned. For example, begin 0 and end 3 give TS 4: step 0 maps to t = -1, which is
        /// TBEGIN, so ret[0] stays null, and step 1 reads m_PosOfTime[0].
        /// </summary>
        public List<DrifterPosition>[] ReadTSData(Parameters parId, int timeIdxBegin, ref int timeIdxEnd, IODiagnostic m_diag = null)
        {

            ReadTimes(false, m_diag);
            if (Times == null)
                return null;
            int NT = Times.Length;

            bool isOpened = IsOpened;
            if (!isOpened) Open(false);

            try
            {
                if (m_IsOpened && parId >= Parameters.LPT_Count && parId <= Parameters.LPT_Weight)
                {
                    int TS = timeIdxEnd - timeIdxBegin + 1;
                    if (m_diag != null)
                    {
                        m_diag.Reset(TS);
                    }

                    int NL = NPD;

                    List<DrifterPosition>[] ret = new List<DrifterPosition>[TS];

                    int t;


                    for (int ts = 0; ts < TS; ts++)
                    {
                        int timeIdx = ts + timeIdxBegin;
                        t = timeIdx - 1;

                        if (m_driftersdata != null && Utilities.IsBetween(timeIdx, 0, m_driftersdata.Length - 1) && m_driftersdata[timeIdx] != null)
                        {
                            m_DriftersPos = m_driftersdata[timeIdx];
                            ret[ts] = m_DriftersPos;
                        }
                        else
                        {
                            if (!Utilities.IsBetween(timeIdx, 0, m_driftersdata.Length - 1))
                            {
                                m_driftersdata = new List<DrifterPosition>[NT];
                            }

                            // Stops when the user asks to cancel; timeIdxEnd is then shortened
                            // so the caller knows where reading ended.
                            if (Utilities.AskToESC("Reading Drifter Time Series"))
                            {
                                TS = ts;
                                timeIdxEnd = timeIdx - 1;
                                break;
                            }
                            if (m_diag != null)
                            {
                                // The bar is moved forward by ts on each step.
                                m_diag.Text = Resources.str4Reading + Times[timeIdxEnd].ToString("#0.000") + Resources.strTo + Times[timeIdx].ToString("#0.000");
                                m_diag.MoveForward(ts);

                            }

                            // Slots for TBEGIN, or for times past the last recorded record, are
                            // left null in the result.
                            if (t < 0) continue;
                            if (t >= m_PosOfTime.Count) continue;

                            m_Stream.Position = m_PosOfTime[t] + m_FieldOffset;

                            if (m_ver >= 102)
                            {
                                // From version 102 the file stores the count; for earlier versions
                                // it comes from the model.
                                NL = m_Reader.ReadInt32();
                            }
                            else
                            {
                                NL = m_model.LPTModule.Drifters.Count;
                            }

                            m_driftersdata[timeIdx] = Read_Arrow_Internal(NL);

                            ret[ts] = m_driftersdata[timeIdx];
                        }

                    }
                    if (m_diag != null)
                    {
                        m_diag.Done();
                    }
                    if (!isOpened) Close();
                    return ret;
                }
                if (!isOpened) Close();
                return null;
            }
            catch (Exception ex)
            {
                // The message is printed, the file is closed if it was opened here, and null is
                // returned.
                Console.WriteLine(ex.Message);
                if (!isOpened) Close();
            }

            return null;
        }
    }
}
