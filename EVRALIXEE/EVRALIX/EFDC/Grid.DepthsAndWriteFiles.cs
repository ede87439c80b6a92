/*
 * Reads the grid's vertical layering from text files and writes the grid out as a set of model
 * input files. ReadLayerThickness fills the shared DZC array and can reset KC. ReadCellDepth
 * relies on both to give each listed cell its KL, a depth scale and optional per-cell fractions,
 * then recomputes SGZThick through SetNominalLayerHeight. WriteToFiles is the output entry point:
 * the cell map writer reclassifies m_CellMap in place through ClassifyBorderCells before printing
 * codes, and later writers follow in a fixed order, some only when IGRIDV, ISMASK, NBLOCKED or
 * ISPGNS ask for them.
 */
using System;
using EVRALIX.EFDC.Properties;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
  public partial class Grid
  {
    #region Read/Write
    /// <summary>
    /// Applies lines of at least three fields (I J KL, then optional fractions) to the matching
    /// cell. Blank lines and lines whose first character is in Utilities.Comments are skipped.
    /// Returns false only when the file is missing; an exception while reading is shown to the user
    /// and the method still returns true.
    /// </summary>
    private Boolean ReadCellDepth(String filename, IODiagnostic diag)
    {
      diag.WorkingFile = "LXY.inp";

      Int32 ic, jc, klc, kc;
      Cell cell;

      if(!File.Exists(filename))
      {
        String err = "Cannot locate file: " + filename;
        diag.AddError(err);
        Console.WriteLine(err);
        return false;
      }

      String line = "";

      try
      {
        using(StreamReader sr = new StreamReader(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
          while(!sr.EndOfStream)
          {
            line = sr.ReadLine();
            if(!String.IsNullOrEmpty(line) && !Utilities.Comments.Contains(line[0]))
            {
              String[] sta = Utilities.Split(line.Trim());
              if(sta.Length > 2)
              {
                ic = Utilities.ParseInt(sta[0], 0);
                jc = Utilities.ParseInt(sta[1], 0);
                klc = Utilities.ParseInt(sta[2], 0);

                // When no cell matches the indices, the line is logged as an error and reading
                // continues with the next line.
                cell = Cell(ic, jc);
                if(cell != null)
                {
                  cell.KL = klc;
                  // kc counts the layers from KL up to KC inclusive; e.g. KC = 5 and KL = 2 give
                  // kc = 4, covering DZC indices 1 to 4.
                  kc = KC - klc + 1;

                  float zbot = 0;

                  for(int k = 0; k < klc - 1; k++)
                    zbot += DZC[k];

                  // dept sums the global fractions of the layers KL..KC, so ZScale rescales them
                  // to total 1; e.g. DZC = {0.2, 0.2, 0.2, 0.2, 0.2} with KL = 2 gives dept = 0.8
                  // and ZScale = 1.25. A zero sum leaves ZScale as it was.
                  float dept = 0;
                  for(int k = klc - 1; k < KC; k++)
                    dept += DZC[k];

                  if(dept > 0)
                    cell.ZScale = 1f / dept;

                  // Per-cell fractions are read only when the line has the three indices, one
                  // value per layer KL..KC and one trailing field, which is the layout
                  // WriteCellDepths produces; e.g. KC = 5 and KL = 2 need exactly 8 fields.
                  if(sta.Length == kc + 4)
                  {
                    // The array is sized to KC on first use so the layers below KL hold 0; an
                    // existing array is reused and keeps its values below KL.
                    if(cell.DZC == null)
                    {
                      cell.DZC = new float[KC];
                      Array.Clear(cell.DZC, 0, KC);
                    }

                    // Field k + 3 goes into layer index KL - 1 + k; a field that fails to parse
                    // stores 0, since TryParse sets its out value on failure.
                    for(int k = 0; k < kc; k++)
                      float.TryParse(sta[k + 3], out cell.DZC[k + klc - 1]);
                  }
                }
                else
                {
                  String err = String.Format("ERROR: {0} ({1}, {2}) {3}", "Problem reading file", ic, jc, line);
                  diag.AddError(err);
                  Console.WriteLine(err);
                }
              }
              else
              {
                // Lines with fewer than three fields are reported and skipped.
                String err = String.Format("{0}) {1}", "LXY.install Error ", line);
                diag.AddError(err);
                Console.WriteLine(err);
              }
            }
          }
        }
      }
      catch(Exception e)
      {
        CommonLib.ShowReadWriteFileError(filename, e, true);        
      }

      // Runs even after a caught exception, so SGZThick reflects whichever cells were updated
      // before the failure.
      SetNominalLayerHeight();

      return true;
    }

    /// <summary>
    /// Takes the largest cell Depth (starting from 0) and splits it evenly over KC to get SGZThick;
    /// e.g. a deepest cell of 12 with KC = 4 gives 3. If that maximum does not exceed Model.HOFF,
    /// the user is warned and IGRIDV is set to 0, which turns off the depth and vegetation output
    /// in WriteToFiles; SGZThick is still assigned.
    /// </summary>
    public void SetNominalLayerHeight()
    {
      float pHEMax = 0;

      foreach(Cell cell in Cells)
      {
        pHEMax = Math.Max(pHEMax, cell.Depth);
      }      

      if(pHEMax <= Model.HOFF)
      {
        MessageBox.Show("Maximum water column depth must be greater than 'Water column height shift.'");
        IGRIDV = 0;
      }

      SGZThick = pHEMax / KC;
    }

    /// <summary>
    /// Reads KC and DZC. A line starting with '*' means the next line holds KC. A line starting
    /// with 'C' opens a block of KC lines of the form 'index value' with a 1-based index, and
    /// reading stops after that block. A line containing DX_Uniform drops the following line and
    /// sets uconst, so the line after that reaches the last branch, which clears the flag. A
    /// missing file returns false without a diagnostic.
    /// </summary>
    private Boolean ReadLayerThickness(String filename, IODiagnostic diag)
    {
      if(!File.Exists(filename))
      {
        Console.WriteLine("Cannot locate file: " + filename);
        return false;
      }

      Int32 irow = 0;
      Boolean uconst = false;
      
      String[] sta;
      String line = "";

      try
      {    
        using(StreamReader sr = new StreamReader(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
          while(!sr.EndOfStream)
          {
            line = sr.ReadLine();
            if(line.Contains("DX_Uniform"))
            {
              line = sr.ReadLine();
              uconst = true;
            }

            else if(line.StartsWith("*") && !uconst)
            {
              line = sr.ReadLine();
              sta = Utilities.Split(line.Trim());

              if(sta.Length > 0)
                KC = Utilities.ParseInt(sta[0], KC);

              continue;
            }

            else if(line.StartsWith("C") && !uconst)
            {
              // Each row writes DZC[index - 1]. An unparsable index reuses the previous row's
              // index, and an unparsable value keeps the existing entry. Rows with fewer than two
              // fields still count toward the KC rows. An index past DZC's length throws, and the
              // catch below reports it.
              for(Int32 row = 0; row < KC; row++)
              {
                line = sr.ReadLine();
                sta = Utilities.Split(line.Trim(), " \t");

                if(sta.Length > 1)
                {
                  irow = Utilities.ParseInt(sta[0], irow);

                  if(irow > 0)
                    DZC[irow - 1] = Utilities.ParseFlt(sta[1], DZC[irow - 1]);
                }
              }

              // Only the first 'C' block is read; everything after it is ignored.
              break;
            }
            else
              uconst = false;
          }
        }
      }
      catch(Exception e)
      {
        CommonLib.ShowReadWriteFileError(filename, e, true);        
      }

      return true;
    }

    /// <summary>
    /// When both a decomposition is given and Decomp exists, Decomp takes decomp's counts and its
    /// Widths and Heights. Otherwise Decomp is rebuilt as one block spanning IC columns and JC
    /// rows. In both cases UpdateCellDomainIndex then supplies one flag per block.
    /// </summary>
    public void UpdateDecomp(Decomposition decomp)
    {
      if(decomp != null && Decomp != null)
      {
        Decomp.NH = decomp.NH;
        Decomp.NV = decomp.NV;
        Decomp.ND = decomp.ND;

        Decomp.Widths = decomp.Widths;
        Decomp.Heights = decomp.Heights;
      }
      else
      {
        // A null argument also replaces an existing Decomp, so its earlier block layout is lost.
        Decomp = new Decomposition(this);

        Decomp.NH = 1;
        Decomp.NV = 1;
        Decomp.ND = 1;

        Decomp.Widths.Clear();
        Decomp.Widths.Add(IC);
        Decomp.Heights.Clear();
        Decomp.Heights.Add(JC);
      }

      Int32[] flags = UpdateCellDomainIndex(Decomp.Widths.ToArray(), Decomp.Heights.ToArray());

      // NH × NV blocks are expected; e.g. NH = 2 and NV = 3 need six flags. A null or differently
      // sized result leaves Flags unchanged. Positive flags are stored as 1 and all others as 0.
      int cnt = Decomp.NH * Decomp.NV;

      if(flags != null && flags.Length == cnt)
      {
        Decomp.Flags.Clear();

        for(int i = 0; i < cnt; i++)
        {
          Decomp.Flags.Add(flags[i] > 0 ? 1 : 0);
        }

        // The caller's object is given Decomp's Flags so it matches the recomputed values.
        if(decomp != null)
          decomp.Flags = Decomp.Flags;
      }
    }

    /// <summary>
    /// WriteCellMap runs first and rewrites m_CellMap through ClassifyBorderCells, so every writer
    /// after it sees the reclassified map.
    /// </summary>
    public void WriteToFiles(Model model, String strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      CheckCellMap();

      WriteCellMap(model, Path.Combine(strPath, model.GridFile), diag, fileFormat);
      WriteCellBoundaryMap(model, Path.Combine(strPath, "MBC.inp"), diag, fileFormat);
      // The class column also carries the MHK cells (above 90), by which the open turns MHK on.
      WriteTransitGridLXY(model.IsMHKOn ? 1 : model.HydroModule.ISVEG, Path.Combine(strPath, model.OBCDynamicOut), diag, fileFormat);
      WriteCORNERS_INP(Path.Combine(strPath, model.RSTIFile), diag, fileFormat);
      WriteCELLS_INP(Path.Combine(strPath, model.CellFile), diag, fileFormat);

      if(IGRIDV >= 1)
      {
        WriteCellDepths(Path.Combine(strPath, "DZG.INP"), diag, fileFormat);
        // The vegetation list is written under model.AnalysisPath, not strPath.
        WriteVegetationParameters(Path.Combine(model.AnalysisPath, "VEGPARMS.Dynamic"), diag);
      }

      if(ISMASK > 0)
        WriteMASK_INP(Path.Combine(strPath, "MASK.INP"), diag, fileFormat);

      if(NBLOCKED > 0)
        WriteBLOCKAGE_INP(Path.Combine(strPath, "BLOCKED.INP"), diag, fileFormat);

      // ISPGNS 1 writes only GXY.OUT, 2 writes only GCDCHAR.INP, and 3 writes both.
      if(ISPGNS == 1 || ISPGNS == 3)
        WriteNORTHSOUTH_INP(Path.Combine(strPath, "GXY.OUT"), diag, fileFormat);

      if(ISPGNS == 2 || ISPGNS == 3)
        WriteEASTWEST_INP(Path.Combine(strPath, "GCDCHAR.INP"), diag, fileFormat);

      // An existing COURANT.INP is left alone. Otherwise Decomp is reset to a single block through
      // UpdateDecomp(null) before saving, which replaces any decomposition held in memory.
      String courant = Path.Combine(strPath, "COURANT.INP");

      if(!File.Exists(courant))
      {
        UpdateDecomp(null);
        Decomp.SaveJSON(courant);
      }
    }

    /// <summary>
    /// Each cell's bottom layer and layer fractions, as ReadCellDepth reads them: I J KL, the
    /// fractions of the layers KL to KC, and the cell's depth.
    /// </summary>
    private void WriteCellDepths(String filename, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      if(!IsReady)
        return;

      try
      {
        using(StreamWriter sw = new StreamWriter(filename))
        {
          sw.WriteLine("C  " + Model.ProjectTitle);
          sw.WriteLine("C  I    J    KL    DZ(KL..KC)    DEPTH");

          foreach(Cell cell in m_Cells)
          {
            // Cells without their own fractions are written with the global DZC, so reading the
            // file back gives each listed cell its own array.
            float[] dz = cell.DZC ?? DZC;
            sw.Write("{0,5} {1,5} {2,5}", cell.Col, cell.Row, cell.KL);
            // Writes KC - KL + 1 values per cell; with the three indices and the trailing depth,
            // this is the field count ReadCellDepth checks for.
            for(int k = cell.KL - 1; k < KC; k++)
              sw.Write(" {0:0.######}", dz[k]);
            sw.WriteLine(" {0:" + Settings.HeightFormat + "}", cell.Depth);
          }
        }
      }
      catch(Exception e)
      {
        CommonLib.ShowReadWriteFileError(filename, e, true);
      }
    }

    /// <summary>
    /// Each active cell's vegetation class, kept with the analysis files.
    /// </summary>
    private void WriteVegetationParameters(String filename, IODiagnostic diag)
    {
      try
      {
        // Creates the analysis folder if needed so the writer does not fail on a missing
        // directory.
        Directory.CreateDirectory(Path.GetDirectoryName(filename));
        using(StreamWriter sw = new StreamWriter(filename))
        {
          sw.WriteLine("C  I    J    VEG");
          foreach(Cell cell in m_Cells)
          {
            if(cell.IsActive)
              sw.WriteLine("{0,5} {1,5} {2,5}", cell.Col, cell.Row, cell.Veg);
          }
        }
      }
      catch(Exception e)
      {
        CommonLib.ShowReadWriteFileError(filename, e, true);
      }
    }

    /// <summary>
    /// Rewrites every m_CellMap entry that is not a cell code. A value counts as a cell when it
    /// lies in 1..m_CelCnt, and it then indexes m_Cells at value - 1. After three passes, empty
    /// positions within two steps of a cell, counting diagonals, hold -9, and all other empty
    /// positions hold 0.
    /// </summary>
    private void ClassifyBorderCells(Model model)
    {
      int cellnum = 0;
      Cell cell, cellP, cellN, cellE, cellW, cellNE, cellNW, cellSE, cellSW;
      int code = 0;

      for(int row = 0; row < m_RowCnt; row++)
      {
        for(int col = 0; col < m_ColCnt; col++)
        {
          code = m_CellMap[col, row];
          cell = code > 0 && code <= m_CelCnt ? m_Cells[code - 1] : null;

          // For a non-cell position, the code looks up its four edge neighbours and then its four
          // diagonal neighbours, skipping any that fall outside the map.
          if(cell == null)
          {
            cellN = cellE = cellW = cellP = null;

            if(row < m_RowCnt - 1)
            {
              code = m_CellMap[col, row + 1];
              cellN = code > 0 && code <= m_CelCnt ? m_Cells[code - 1] : null;
            }
            if(row > 0)
            {
              code = m_CellMap[col, row - 1];
              cellP = code > 0 && code <= m_CelCnt ? m_Cells[code - 1] : null;
            }
            if(col < m_ColCnt - 1)
            {
              code = m_CellMap[col + 1, row];
              cellW = code > 0 && code <= m_CelCnt ? m_Cells[code - 1] : null;
            }
            if(col > 0)
            {
              code = m_CellMap[col - 1, row];
              cellE = code > 0 && code <= m_CelCnt ? m_Cells[code - 1] : null;
            }

            cellNW = cellNE = cellSW = cellSE = null;

            if(col < m_ColCnt - 1 && row < m_RowCnt - 1)
            {
              code = m_CellMap[col + 1, row + 1];
              cellNE = code > 0 && code <= m_CelCnt ? m_Cells[code - 1] : null;
            }
            if(col > 0 && row < m_RowCnt - 1)
            {
              code = m_CellMap[col - 1, row + 1];
              cellNW = code > 0 && code <= m_CelCnt ? m_Cells[code - 1] : null;
            }
            if(row > 0 && col < m_ColCnt - 1)
            {
              code = m_CellMap[col + 1, row - 1];
              cellSE = code > 0 && code <= m_CelCnt ? m_Cells[code - 1] : null;
            }
            if(row > 0 && col > 0)
            {
              code = m_CellMap[col - 1, row - 1];
              cellSW = code > 0 && code <= m_CelCnt ? m_Cells[code - 1] : null;
            }

            // A cell in any of the eight neighbours makes this position -9. Otherwise it is
            // cleared to 0, overwriting any negative or out-of-range code it held.
            if(cellE != null || cellW != null || cellN != null || cellP != null)
            {
              m_CellMap[col, row] = -9;
            }
            else if(cellNE != null || cellNW != null || cellSE != null || cellSW != null)
            {
              m_CellMap[col, row] = -9;
            }
            else
            {
              m_CellMap[col, row] = 0;
            }
          }
          else
          {
            if(m_CellMap[col, row] == 0)
              m_CellMap[col, row] = 5;

            cellnum++;
          }
        }
      }


      // Second pass: an empty interior position next to a -9, edge or diagonal, becomes -99.
      // Because -99 is not tested as -9, the band grows by exactly one ring. On the map border
      // only the inward edge neighbour is checked.
      for(int row = 0; row < m_RowCnt; row++)
      {
        for(int col = 0; col < m_ColCnt; col++)
        {
          if(m_CellMap[col, row] == 0)
          {
            if(col > 0 && col < m_ColCnt - 1 && row > 0 && row < m_RowCnt - 1)
            {
              if(m_CellMap[col - 1, row] == -9 || m_CellMap[col + 1, row] == -9 ||
                m_CellMap[col, row + 1] == -9 || m_CellMap[col, row - 1] == -9)
              {
                m_CellMap[col, row] = -99;
              }
              else if(m_CellMap[col - 1, row - 1] == -9 || m_CellMap[col - 1, row + 1] == -9 ||
                m_CellMap[col + 1, row + 1] == -9 || m_CellMap[col + 1, row - 1] == -9)
              {
                m_CellMap[col, row] = -99;
              }
            }
            else
            {
              if(col == 0 && m_CellMap[col + 1, row] == -9)
                m_CellMap[col, row] = -99;
              else if(col == m_ColCnt - 1 && m_CellMap[col - 1, row] == -9)
                m_CellMap[col, row] = -99;

              if(row == 0 && m_CellMap[col, row + 1] == -9)
                m_CellMap[col, row] = -99;
              else if(row == m_RowCnt - 1 && m_CellMap[col, row - 1] == -9)
                m_CellMap[col, row] = -99;
            }
          }
        }
      }

      #region used to be convert cell non-water map to land
      // Folds -99 and every other negative into -9. For example, with a single interior cell at
      // (5, 5), position (4, 4) is -9 after the first pass, (7, 5) becomes -99 and then -9, and
      // (8, 5) stays 0.
      for(int row = 0; row < m_RowCnt; row++)
      {
        for(int col = 0; col < m_ColCnt; col++)
        {
          if(m_CellMap[col, row] == -99 || m_CellMap[col, row] < 0)
            m_CellMap[col, row] = -9;
        }
      }
      #endregion
    }

    /// <summary>
    /// Writes a header whose first line depends on fileFormat, then a column ruler. Then it writes
    /// one line per row from JC down to 1, each with a row label followed by Code(i, row) for every
    /// column.
    /// </summary>
    private void WriteCellMap(Model model, String filename, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      if(!IsReady)
        return;

      Console.WriteLine(Resources.WriteCellMap, Path.GetFileName(filename));

      try
      {
        using(StreamWriter sw = new StreamWriter(filename))
        {
          if(fileFormat == Constants.InputFormat.EEMS85)
          {
            sw.WriteLine("{0}     {1}", IC, JC);
          }
          else
          {
            sw.WriteLine("{0}; {1}     {2}     {3}", Constants.EFDC10Header, IC, JC, EFDC_Data.Version);
          }

          sw.WriteLine("C  " + model.ProjectTitle);
          sw.Write("C            ");

          // The ruler places a tens mark every ten columns above a units line; e.g. IC = 23 gives
          // marks 1 and 2, and the units line '0123456789' twice followed by '012'.
          for(int i = 0; i < IC / 10; i++)
            sw.Write("         {0}", i + 1);

          sw.WriteLine();

          sw.Write("C   ");

          for(int i = 0; i < IC / 10; i++)
            sw.Write("0123456789");

          sw.WriteLine("0123456789".Substring(0, IC % 10));

          // Runs before any code is printed and changes m_CellMap in place, which also affects
          // every later writer.
          ClassifyBorderCells(model);

          // Columns are written in bands of 640; e.g. IC = 1000 prints every row for columns 1 to
          // 640, then every row again for 641 to 1000.
          int ureg = 640;
          int start, stop;

          for(int col = 1; col <= IC; col += ureg)
          {
            start = col;
            stop = col + ureg - 1;

            if(stop > IC)
              stop = IC;

            for(int row = JC; row > 0; row--)
            {
              #region J index labels
              // Row labels use three digits, or four once JC exceeds 999, followed by three
              // spaces.
              if(JC > 999)
                sw.Write("{0:d4}   ", row);
              else
                sw.Write("{0:d3}   ", row);

              for(int i = start; i <= stop; i++)
              {
                sw.Write("{0}", Code(i, row));
              }
              #endregion
              sw.WriteLine();

            }
          }
        }
      }
      catch(Exception e)
      {
        CommonLib.ShowReadWriteFileError(filename, e, true);        
      }
    }

    /// <summary>
    /// Uses the cell map's layout, except that row lines start with 'C', there is no tens ruler,
    /// and a position matching any level-boundary cell's IBBC and JBBC prints 8 in place of its
    /// code.
    /// </summary>
    private void WriteCellBoundaryMap(Model model, String filename, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      if(!IsReady)
        return;

      Console.WriteLine(Resources.WriteCellMap, Path.GetFileName(filename));

      try
      {
        using(StreamWriter sw = new StreamWriter(filename))
        {
          bool isBC = false;

          if(fileFormat == Constants.InputFormat.EEMS85)
          {
            sw.WriteLine("{0}     {1}", IC, JC);
          }
          else
          {
            sw.WriteLine("{0}; {1}     {2}     {3}", Constants.EFDC10Header, IC, JC, EFDC_Data.Version);
          }

          sw.WriteLine("C  " + model.ProjectTitle);
          sw.WriteLine("C Cell Map of the Boundary Condition Matrix");
          sw.Write("C   ");

          for(int i = 0; i < IC / 10; i++)
            sw.Write("0123456789");

          sw.WriteLine("0123456789".Substring(0, IC % 10));

          int ureg = 640;
          int start, stop;

          for(int col = 1; col <= IC; col += ureg)
          {
            start = col;
            stop = col + ureg - 1;

            if(stop > IC)
              stop = IC;

            for(int row = JC; row > 0; row--)
            {
              if(JC > 999)
                sw.Write("C{0:d4}   ", row);
              else
                sw.Write("C{0:d3}   ", row);

              for(int i = start; i <= stop; i++)
              {
                isBC = false;
                // The break leaves only the inner loop, so the remaining groups are still scanned.
                // Every printed position walks all boundary cells.
                foreach(BoundaryGroup group in model.BcGroupLevel)
                {
                  foreach(BcLevelCell cell in group.Cells)
                  {
                    if(i == cell.IBBC && row == cell.JBBC)
                    {
                      isBC = true;
                      break;
                    }
                  }
                }
                if(isBC)
                  sw.Write("{0}", 8);
                else
                  sw.Write("{0}", Code(i, row));
              }

              sw.WriteLine();
            }
          }
        }
      }
      catch(Exception e)
      {
        CommonLib.ShowReadWriteFileError(filename, e, true);        
      }
    }

    /// <summary>
    /// Writes one line per active cell with I, J, DX, DY, Depth, BELV and Rough, plus the cell's
    /// Veg when isVeg is non-zero. The header count is m_Cells.Count + 1.
    /// </summary>
    private void WriteTransitGridLXY(Int32 isVeg, String filename, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      if(!IsReady)
        return;

      // DX and DY use Settings.LengthFormat, Depth and BELV use HeightFormat, and Rough uses
      // HeightFormat2.
      String frmt = "{0,5} {1,5} {2:" + Settings.LengthFormat + "} {3:" + Settings.LengthFormat + "} {4:" + Settings.HeightFormat + "} {5:" + Settings.HeightFormat + "} {6:" + Settings.HeightFormat2 + "}";

      Console.WriteLine(Resources.WriteCellMap, Path.GetFileName(filename));

      try
      {
        using(StreamWriter sw = new StreamWriter(filename))
        {          
          Int32 ACTIVE = m_Cells.Count + 1;

          if(fileFormat == Constants.InputFormat.EEMS85)
          {
            sw.WriteLine("{0}; {1}", Constants.CELL_CHAR_VEG, ACTIVE);
            sw.WriteLine("C  " + this.Model.ProjectTitle);
            sw.WriteLine("C  I    J    DXEW    DYNS    BELV    HEFF    HWQ    RCBED     VGRO(I,J)");
            sw.WriteLine("C");
          }
          else
          {
            sw.WriteLine(Constants.EFDC10Header + "; {0}     {1}     {2}", Constants.CELL_CHAR_VEG, ACTIVE, EFDC_Data.Version);
            sw.WriteLine("C  " + this.Model.ProjectTitle);
            sw.WriteLine("C  I    J    DXEW    DYNS    BELV    HEFF    HWQ    RCBED      VEG");
            sw.WriteLine("C");
          }

          for(Int32 col = 1; col <= m_ColCnt; col++)
          {
            for(Int32 row = 1; row <= m_RowCnt; row++)
            {
              Cell cell = this.Cell(col, row);

              if(cell != null)
              {
                if(cell.IsActive)
                {
                  sw.Write(frmt, cell.Col, cell.Row, cell.DX, cell.DY, cell.Depth, cell.BELV, cell.Rough);

                  if(isVeg != 0)
                    sw.Write(" {0:D}", cell.Veg);

                  sw.WriteLine();
                }
              }
            }
          }
        }
      }
      catch(Exception e)
      {
        CommonLib.ShowReadWriteFileError(filename, e, true);        
      }
    }
    #endregion
  }
}
