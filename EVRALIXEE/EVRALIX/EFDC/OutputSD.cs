/*
 * Reads a binary snapshot file of per-cell parameters written by the model. Open has the base
 * class open the file, then, when a scan is asked for, picks a scan routine by m_ver. The scan
 * registers each parameter's offset and size and sets the header, block, field and cell sizes.
 * ReadData seeks to a snapshot at header plus time index times block size plus field offset, and
 * either hands off to base readers for version 8400 and later or decodes the older cell-by-cell
 * layout here. A scan must happen before any read, since every offset comes from the sizes it
 * sets.
 */
using System;
using System.IO;
using System.Windows.Forms;
namespace EVRALIX.EFDC
{
  public class OutputSD : Output
  {
    public OutputSD(Model model, string fileName = "") : base(model, fileName)
    {
      m_model = model;
      m_TimeOffset = 0;
      // Provisional value only: each scan routine sets its own field offset, so this holds just
      // until Open scans.
      m_FieldOffset = 4;
      // An empty name falls back to the standard output name under the model's work path, so model
      // must not be null in that case.
      if (string.IsNullOrEmpty(fileName))
        m_FileName = Path.Combine(model.WorkPath, FileOut.SD);
    }

    /// <summary>
    /// A missing file returns silently and leaves the object unopened; with isScan true the layout
    /// is scanned at most once per object.
    /// </summary>
    public override void Open(string fileName, bool isScan = false)
    {
      if (!File.Exists(fileName))
        return;

      base.Open(fileName, false);
      // Scanning is skipped if the base open failed, if the caller did not ask for it, or if a
      // scan already succeeded, so m_items and the sizes are not rebuilt.
      if (!m_IsOpened || !isScan || m_IsScanned)
        return;

      // Items from any earlier attempt are dropped so AddParam starts from an empty table.
      m_items.Clear();
      if (m_ver >= 8400)
      {
        m_IsScanned = ScanData8400();
      }
      else if (m_ver >= 8300)
      {
        // In the 8300 range both routines do the same reads and produce the same sizes; m_IGRIDV
        // only chooses which one runs.
        if (m_IGRIDV > 0)
          m_IsScanned = ScanData8302();
        else
          m_IsScanned = ScanData7600();
      }
      else if (m_ver > 100)
      {
        m_IsScanned = ScanData7600();
      }
      else
      {
        // Version 100 or below has the shortest header and takes the cell count from the model
        // grid.
        m_IsScanned = ScanData_v1();
      }

      // The name is recorded only on a path that reaches a scan; the early returns above leave
      // m_FileName unchanged.
      m_FileName = fileName;
    }

    /// <summary>
    /// For version 8400 and later, the header size, block size and grid dimensions are read from
    /// the next seven ints rather than computed; the result is always true.
    /// </summary>
    public bool ScanData8400()
    {
      m_HeaderSize = m_Reader.ReadInt32();
      m_BlockSize = m_Reader.ReadInt32();
      m_IC = m_Reader.ReadInt32();
      m_JC = m_Reader.ReadInt32();
      m_KC = m_Reader.ReadInt32();
      m_KB = m_Reader.ReadInt32();
      m_LC = m_Reader.ReadInt32();
      m_TimeIsDouble = true;
      m_TimeOffset = 0;
      // Each block starts with an 8-byte double time, so field data begins 8 bytes in.
      m_FieldOffset = 8;

      // pos carries the running offset AddParam returns, so parameters must be added in the order
      // they appear in the file.
      int pos = 0;

      // Counts here are multiplied by m_LC, so each entry spans all cells (3 values per cell for
      // the first six parameters, 1 for the rest); m_CellSize is not set on this path.
      pos = AddParam(Parameters.SD_SMPON, 3, 1, 1, 0, typeof(float), 3 * m_LC, pos);
      pos = AddParam(Parameters.SD_SMPOP, 3, 1, 1, 0, typeof(float), 3 * m_LC, pos);
      pos = AddParam(Parameters.SD_SMPOC, 3, 1, 1, 0, typeof(float), 3 * m_LC, pos);
      pos = AddParam(Parameters.SD_SMDFN, 3, 1, 1, 0, typeof(float), 3 * m_LC, pos);
      pos = AddParam(Parameters.SD_SMDFP, 3, 1, 1, 0, typeof(float), 3 * m_LC, pos);
      pos = AddParam(Parameters.SD_SMDFC, 3, 1, 1, 0, typeof(float), 3 * m_LC, pos);
      pos = AddParam(Parameters.SD_SM1NH4, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SM2NH4, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SM1NO3, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SM2NO3, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SM1PO4, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SM2PO4, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SM1H2S, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SM2H2S, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SM1SI, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SM2SI, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SMPSI, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SMBST, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SMT, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SMCSOD, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_SMNSOD, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_WQBFNH4, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_WQBFNO3, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_WQBFO2, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_WQBFCOD, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_WQBFPO4D, 1, 1, 1, 0, typeof(float), m_LC, pos);
      pos = AddParam(Parameters.SD_WQBFSAD, 1, 1, 1, 0, typeof(float), m_LC, pos);

      //! Field Size
      m_FieldSize = m_BlockSize - m_FieldOffset;
      return true;
    }

    /// <summary>
    /// Layout for versions above 100 and below 8300, and for the 8300 range when m_IGRIDV is not
    /// positive: reads four ints, checks KC against the model, then derives every size from the
    /// registered parameters.
    /// </summary>
    bool ScanData7600()
    {
      // The first int is read only to move past it.
      m_Reader.ReadInt32();
      m_KC = m_Reader.ReadInt32();

      //! Sanity check
      if (m_model != null && m_KC != m_model.Grid.KC)
      {
        // On a layer mismatch the file is closed and false is returned, so Open leaves m_IsScanned
        // false and a later scan can try again; with no model the check is skipped.
        MessageBox.Show("Inconsistent layer number in the " + FileOut.SD + ".");
        Close();
        return false;
      }

      m_KB = m_Reader.ReadInt32();
      m_LC = m_Reader.ReadInt32();
      int pos = 0;

      // Counts are per cell: 3 values for each of the first six parameters and 1 for the rest, so
      // the final pos is the per-cell record length used as m_CellSize; this order must match the
      // GetData sequence in ReadData083.
      pos = AddParam(Parameters.SD_SMPON, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMPOP, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMPOC, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMDFN, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMDFP, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMDFC, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SM1NH4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2NH4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM1NO3, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2NO3, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM1PO4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2PO4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM1H2S, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2H2S, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM1SI, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2SI, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMPSI, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMBST, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMT, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMCSOD, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMNSOD, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFNH4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFNO3, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFO2, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFCOD, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFPO4D, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFSAD, 1, 1, 1, 0, typeof(float), 1, pos);

      m_FieldOffset = 4;
      m_TimeIsDouble = false;
      // From version 7300 the time ahead of each block is a double, widening the field offset from
      // 4 to 8 bytes.
      if (m_ver >= 7300)
      {
        m_FieldOffset = 8;
        m_TimeIsDouble = true;
      }

      // Cell records sit one after another, so with a cell size C and m_LC of 100 the field is
      // 100C bytes and the block 100C plus the offset.
      m_FieldSize = pos * m_LC;
      m_BlockSize = m_FieldSize + m_FieldOffset;
      // Header is five ints, 20 bytes: the four read above and one more.
      m_HeaderSize = sizeof(int) * 4 + sizeof(int) * 1;
      m_CellSize = pos;
      return true;
    }

    /// <summary>
    /// Same reads, layer check and sizes as ScanData7600, only assigned in a different order; Open
    /// uses it in the 8300 range when m_IGRIDV is positive.
    /// </summary>
    bool ScanData8302()
    {
      m_Reader.ReadInt32();
      m_KC = m_Reader.ReadInt32();

      //! Sanity check
      if (m_model != null && m_KC != m_model.Grid.KC)
      {
        MessageBox.Show("Inconsistent layer number in the " + FileOut.SD + ".");
        Close();
        return false;
      }

      m_KB = m_Reader.ReadInt32();
      m_LC = m_Reader.ReadInt32();
      int pos = 0;

      pos = AddParam(Parameters.SD_SMPON, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMPOP, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMPOC, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMDFN, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMDFP, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMDFC, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SM1NH4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2NH4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM1NO3, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2NO3, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM1PO4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2PO4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM1H2S, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2H2S, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM1SI, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2SI, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMPSI, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMBST, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMT, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMCSOD, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMNSOD, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFNH4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFNO3, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFO2, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFCOD, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFPO4D, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFSAD, 1, 1, 1, 0, typeof(float), 1, pos);

      m_FieldOffset = 4;
      m_TimeIsDouble = false;
      if (m_ver >= 7300)
      {
        m_FieldOffset = 8;
        m_TimeIsDouble = true;
      }

      m_HeaderSize = sizeof(int) * 4 + sizeof(int) * 1;
      m_CellSize = pos;
      m_FieldSize = pos * m_LC;
      m_BlockSize = m_FieldSize + m_FieldOffset;
      return true;
    }

    /// <summary>
    /// Layout for version 100 and below: one int is skipped, times are 4-byte floats, and nothing
    /// in the file gives the cell count.
    /// </summary>
    bool ScanData_v1()
    {
      m_Reader.ReadInt32();
      int pos = 0;

      pos = AddParam(Parameters.SD_SMPON, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMPOP, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMPOC, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMDFN, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMDFP, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SMDFC, 3, 1, 1, 0, typeof(float), 3, pos);
      pos = AddParam(Parameters.SD_SM1NH4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2NH4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM1NO3, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2NO3, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM1PO4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2PO4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM1H2S, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2H2S, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM1SI, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SM2SI, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMPSI, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMBST, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMT, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMCSOD, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_SMNSOD, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFNH4, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFNO3, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFO2, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFCOD, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFPO4D, 1, 1, 1, 0, typeof(float), 1, pos);
      pos = AddParam(Parameters.SD_WQBFSAD, 1, 1, 1, 0, typeof(float), 1, pos);

      m_FieldOffset = 4;
      m_TimeIsDouble = false;

      // The cell count comes from the model grid, so m_model must not be null on this path.
      m_LC = m_model.Grid.LC;
      // Header is two ints, 8 bytes.
      m_HeaderSize = sizeof(int) * 1 + sizeof(int) * 1;
      m_CellSize = pos;
      // Example: cell size C and a grid of 50 cells give a block of 50C + 4 bytes and a field of
      // 50C.
      m_BlockSize = m_CellSize * m_LC + m_FieldOffset;
      m_FieldSize = m_BlockSize - m_FieldOffset;
      return true;
    }

    /// <summary>
    /// Returns one snapshot of a parameter, or null when timeIdx is at or past SnapShots; negative
    /// indexes are not checked. A null cellIdx reads all cells, otherwise only the listed ones,
    /// which are zero-based on the older path.
    /// </summary>
    public override float[][][] ReadData(Parameters parId, int timeIdx, int[] cellIdx = null)
    {
      if (timeIdx >= SnapShots)
        return null;

      if (m_ver >= 8400)
      {
        // Version 8400 and later reads go through the base class readers.
        if (cellIdx == null)
          return ReadDataWC_084(parId, timeIdx, true);
        else
          return ReadCell_084(parId, timeIdx, cellIdx, true);
      }
      else
      {
        if (cellIdx == null)
          return ReadData083(parId, timeIdx);
        else
          return ReadData083_Cell(parId, timeIdx, cellIdx);
      }
    }

    /// <summary>
    /// Sizes the result for a parameter: 3 values for the first six parameters, 1 for every other
    /// one, including any parameter not listed. m, locNum and n go to Resize3D in that order.
    /// </summary>
    void SetArray(Parameters parId, ref float[][][] data, int locNum)
    {
      int m = 1;
      int n = 1;

      switch (parId)
      {
        case Parameters.SD_SMPON:
        case Parameters.SD_SMPOP:
        case Parameters.SD_SMPOC:
        case Parameters.SD_SMDFN:
        case Parameters.SD_SMDFP:
        case Parameters.SD_SMDFC:
          n = 1;
          m = 3;
          break;
        case Parameters.SD_SM1NH4:
        case Parameters.SD_SM2NH4:
        case Parameters.SD_SM1NO3:
        case Parameters.SD_SM2NO3:
        case Parameters.SD_SM1PO4:
        case Parameters.SD_SM2PO4:
        case Parameters.SD_SM1H2S:
        case Parameters.SD_SM2H2S:
        case Parameters.SD_SM1SI:
        case Parameters.SD_SM2SI:
        case Parameters.SD_SMPSI:
        case Parameters.SD_SMBST:
        case Parameters.SD_SMT:
        case Parameters.SD_SMCSOD:
        case Parameters.SD_SMNSOD:
        case Parameters.SD_WQBFNH4:
        case Parameters.SD_WQBFNO3:
        case Parameters.SD_WQBFO2:
        case Parameters.SD_WQBFCOD:
        case Parameters.SD_WQBFPO4D:
        case Parameters.SD_WQBFSAD:
          n = 1;
          m = 1;
          break;
      }

      ArrayResize.Resize3D(ref data, m, locNum, n);
    }

    /// <summary>
    /// Loads a whole snapshot field into memory and decodes the requested parameter for every cell;
    /// the optional cellIdx mask is indexed by cell and marks which cells keep their values.
    /// </summary>
    public float[][][] ReadData083(Parameters parId, int timeIdx, bool[] cellIdx = null)
    {
      float[][][] data = null;

      // A closed file is opened only for this read and closed again before decoding, so the
      // caller's open state is kept.
      bool isOpend = IsOpened;
      if (!isOpend)
        Open(false);

      // Example: header 20, block 1008, offset 8 and timeIdx 2 give 20 + 2016 + 8 = 2044, the
      // first byte after that snapshot's time value.
      long pos = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
      m_Stream.Position = pos;
      // All cells are read in one call; decoding below works on this buffer through readPos.
      byte[] buffers = m_Reader.ReadBytes((int)m_FieldSize);

      if (!isOpend)
        Close();

      int readPos = 0;
      SetArray(parId, ref data, m_LC);
      // Each cell record is walked in full. Every GetData call advances readPos past its
      // parameter, and only the call matching parId for a cell passing the mask stores values, so
      // the sequence must follow the scan order exactly.
      for (int i = 0; i < m_LC; i++)
      {
        bool ok = (cellIdx == null ? true : cellIdx[i]);

        pos = GetData(pos, 0, 1, 3, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SMPON ? true : false));
        pos = GetData(pos, 0, 1, 3, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SMPOP ? true : false));
        pos = GetData(pos, 0, 1, 3, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SMPOC ? true : false));
        pos = GetData(pos, 0, 1, 3, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SMDFN ? true : false));
        pos = GetData(pos, 0, 1, 3, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SMDFP ? true : false));
        pos = GetData(pos, 0, 1, 3, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SMDFC ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SM1NH4 ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SM2NH4 ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SM1NO3 ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SM2NO3 ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SM1PO4 ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SM2PO4 ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SM1H2S ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SM2H2S ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SM1SI ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SM2SI ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SMPSI ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SMBST ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SMT ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SMCSOD ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_SMNSOD ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_WQBFNH4 ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_WQBFNO3 ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_WQBFO2 ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_WQBFCOD ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_WQBFPO4D ? true : false));
        pos = GetData(pos, 0, 1, 1, i, buffers, ref readPos, ref data, (ok && parId == Parameters.SD_WQBFSAD ? true : false));
      }

      return data;
    }

    /// <summary>
    /// Seeks to each selected cell's record in the stream instead of loading the whole field.
    /// Unlike ReadData083 it does not open the file, so the stream must already be open.
    /// </summary>
    public float[][][] ReadData083_Cell(Parameters parId, int timeIdx, int[] cellIdx = null)
    {
      int locCount = cellIdx == null ? m_LC : cellIdx.Length;
      float[][][] data = null;

      if (timeIdx >= SnapShots)
        return null;

      long pos = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset;
      // Parameters the scan never registered return null.
      if (!m_items.ContainsKey(parId))
        return null;

      OutputItem item = m_items[parId];
      SetArray(parId, ref data, locCount);

      for (int i = 0; i < locCount; i++)
      {
        // Cell indexes are zero-based here while the grid lookup is one-based; cells with no grid
        // entry are skipped and keep whatever SetArray left.
        int idx = cellIdx == null ? i : cellIdx[i];
        if (m_model.Grid.Cell(idx + 1) == null)
          continue;
        // Example: header 20, block 1008, offset 8, timeIdx 1, cell 3, cell size C and item offset
        // 12 give 20 + 1008 + 8 + 3C + 12.
        pos = m_HeaderSize + timeIdx * m_BlockSize + m_FieldOffset + idx * m_CellSize + item.Offset;

        switch (parId)
        {
          case Parameters.SD_SMPON:
          case Parameters.SD_SMPOP:
          case Parameters.SD_SMPOC:
          case Parameters.SD_SMDFN:
          case Parameters.SD_SMDFP:
          case Parameters.SD_SMDFC:
            // Values go into slot i of the result, the position in the request, not slot idx.
            GetCellData_083(ref pos, ref m_Stream, ref m_Reader, 0, 1, 3, locCount, i, ref data, true);
            break;
          case Parameters.SD_SM1NH4:
          case Parameters.SD_SM2NH4:
          case Parameters.SD_SM1NO3:
          case Parameters.SD_SM2NO3:
          case Parameters.SD_SM1PO4:
          case Parameters.SD_SM2PO4:
          case Parameters.SD_SM1H2S:
          case Parameters.SD_SM2H2S:
          case Parameters.SD_SM1SI:
          case Parameters.SD_SM2SI:
          case Parameters.SD_SMPSI:
          case Parameters.SD_SMBST:
          case Parameters.SD_SMT:
          case Parameters.SD_SMCSOD:
          case Parameters.SD_SMNSOD:
          case Parameters.SD_WQBFNH4:
          case Parameters.SD_WQBFNO3:
          case Parameters.SD_WQBFO2:
          case Parameters.SD_WQBFCOD:
          case Parameters.SD_WQBFPO4D:
          case Parameters.SD_WQBFSAD:
            GetCellData_083(ref pos, ref m_Stream, ref m_Reader, 0, 1, 1, locCount, i, ref data, true);
            break;
          default:
            // Parameters outside the lists read nothing and leave their slot as sized.
            continue;
        }
      }

      return data;
    }

    /// <summary>
    /// Gives snapshot i the time wsTimes[i * |ISSDBIN|]: with ISSDBIN of -3 the snapshots take
    /// entries 0, 3, 6 and so on. wsTimes needs at least (SnapShots - 1) * |ISSDBIN| + 1 entries.
    /// An ISSDBIN of 0 gives every snapshot wsTimes[0].
    /// </summary>
    public override void GetTimesMatch(double[] wsTimes)
    {
      int idx = 0;
      for (int i = 0; i < SnapShots; i++)
      {
        m_Times[i] = wsTimes[idx];
        idx += Math.Abs(m_model.WQModule.SD.ISSDBIN);
      }
    }
  }
}
