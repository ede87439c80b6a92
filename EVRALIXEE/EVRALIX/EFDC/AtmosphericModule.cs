/*
 * Holds a model's atmospheric inputs and answers per-cell queries against them. ASER keeps the
 * atmospheric data series, and AtmMap keeps the weights that blend several series per cell. The
 * per-cell arrays are PShade, bed temperature by layer with its thickness, and REVC, RCHC and
 * BACKE. ReadFromFiles fills ASER and AtmMap, after which GetComponents turns a parameter and a
 * time into one value per cell. REVC, RCHC and BACKE use -999 to mean "not set", and AssignArrays
 * must run after InitArrays or Read_SVHTFACT to replace those marks with defaults. The writers
 * emit the column layouts that the matching readers parse.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    public class AtmosphericModule
    {
        /// <summary>
        /// Owning model; it supplies the grid, the layer count KBH, the series count NASER, the
        /// work path and the project title used by every method here.
        /// </summary>
        private Model m_model;
        /// <summary>
        /// Atmospheric data series; when it holds one entry, GetComponents uses it for every cell
        /// and AtmMap is not consulted.
        /// </summary>
        public List<AtmosphericDataSeries> ASER;
        /// <summary>
        /// Per-series cell weights, created by ReadFromFiles; GetComponents needs it whenever ASER
        /// holds more than one series.
        /// </summary>
        public EFDC_Weight AtmMap;

        //ATMOSPHERIC MODULE
        //Grided parameters
        public float[] PShade;

        //Type (0:none, 1:linear, 2:spatialXTemporal, 3:N/A, 4:Heat Flux)
        public int IEvap;

        /// <summary>
        /// Indexed as [layer][cell ID - 1]; SetTEMB builds KBH layers in GVC mode and two layers
        /// otherwise.
        /// </summary>
        public float[][] TBed; //soil temp. for each layer 
        /// <summary>
        /// Indexed by cell ID - 1, like each layer of TBed.
        /// </summary>
        public float[] TBedThk; //soil thickness
        public int IASWRAD;
        /// <summary>
        /// Default REVC value for cells still marked -999 when AssignArrays runs; it is also the
        /// fill value in UpdateCellIndices.
        /// </summary>
        public float REVC0;
        /// <summary>
        /// Default RCHC value, used the same way as REVC0.
        /// </summary>
        public float RCHC0;
        /// <summary>
        /// One entry per cell (LC); -999 marks a cell that AssignArrays will set to REVC0.
        /// </summary>
        public float[] REVC;
        public float[] RCHC;
        /// <summary>
        /// One entry per cell; unset cells take the model's WQKEB in AssignArrays and
        /// UpdateCellIndices.
        /// </summary>
        public float[] BACKE;


        public float SWRATNF;
        public float SWRATNS;
        public float FSWRATF;
        /// <summary>
        /// SetTEMB uses its absolute value as the bed thickness when atmospheric series exist, so
        /// the constructor's -1 yields a thickness of 1.
        /// </summary>
        public float TEMTHKO;
        /// <summary>
        /// Read_TEMB uses its absolute value as the starting bed temperature when NASER is above
        /// zero.
        /// </summary>
        public float TEMBO;
        public float HTBED1;
        public float HTBED2;
        
        public float[] MiscData = new float[13];

        public bool HeatFactors = false;
        
        public bool IsComputeSolRad = false;
        public bool IsUseShade = false;
        /// <summary>
        /// Set only from AtmMap.ReadFromFile, which ReadFromFiles calls only when NASER is above 1.
        /// </summary>
        public bool IsDataRead = false;

        /// <summary>
        /// Keyed by file name; Read_ShadeMap stores a file's leading header lines here so that
        /// Write_ShadeMap can write them back in the EEMS85 format.
        /// </summary>
        public Dictionary<string, string> header = new Dictionary<string, string>();

        /// <summary>
        /// Sets the scalar defaults and an empty series list; the per-cell arrays stay null until
        /// InitArrays, ResizeArray, SetTEMB or a reader allocates them.
        /// </summary>
        public AtmosphericModule(Model model)
        {
            REVC0 = 1.0f;
            RCHC0 = 1.0f;

            SWRATNF = 0.35f;
            SWRATNS = 23f;
            FSWRATF = 0.58f;
            TEMTHKO = -1.0f;
            m_model = model;
            ASER = new List<AtmosphericDataSeries>();
            InitializeHeaderArray();
        }

        /// <summary>
        /// Passes each per-cell array to the grid's UpdateCellArray with a fill value: 1.0 for
        /// shade and thickness, 0 for bed temperature, REVC0 and RCHC0 for their arrays, and WQKEB
        /// for BACKE. It then lets AtmMap update its own indices if AtmMap exists.
        /// </summary>
        public virtual void UpdateCellIndices()
        {
            m_model.Grid.UpdateCellArray(ref PShade, 1.0f);
            m_model.Grid.UpdateCellArray(ref TBedThk, 1.0f);
            // Every layer of TBed is resized, whether it has two layers or KBH layers.
            if (TBed != null)
                for (int i = 0; i < TBed.Length; i++)
                    m_model.Grid.UpdateCellArray(ref TBed[i], 0.0f);
            m_model.Grid.UpdateCellArray(ref REVC, REVC0);
            m_model.Grid.UpdateCellArray(ref RCHC, RCHC0);
            m_model.Grid.UpdateCellArray(ref BACKE, m_model.WQKEB);
            AtmMap?.UpdateCellIndices();
        }

        /// <summary>
        /// Clears the header dictionary back to a single separator key, discarding any header kept
        /// by Read_ShadeMap.
        /// </summary>
        public void InitializeHeaderArray()
        {
            header.Clear();
            header.Add(@"C-------------------------------------------------------------------------------EE", "");
        }

        /// <summary>
        /// Allocates REVC, RCHC and BACKE at LC entries and marks every entry -999, so AssignArrays
        /// can tell which cells a later read left unset.
        /// </summary>
        public void InitArrays()
        {
            REVC = new float[m_model.Grid.LC];
            RCHC = new float[m_model.Grid.LC];
            BACKE = new float[m_model.Grid.LC];

            for (var i = 0; i < m_model.Grid.LC; i++)
            {
                REVC[i] = -999f;
                RCHC[i] = -999f;
                BACKE[i] = -999f;
            }
        }

        /// <summary>
        /// The defaults come from m_model.AtmModule, so nothing changes while the model has no
        /// atmospheric module. Example: with REVC0 = 1.0, an entry still at -999 becomes 1.0, and
        /// an entry read as 0.8 stays 0.8. The exact float comparison works because -999f is stored
        /// exactly.
        /// </summary>
        public void AssignArrays()
        {
            if(m_model.AtmModule == null)
                return;

            var cell = m_model.AtmModule;
            for (int i = 0; i < m_model.Grid.LC; i++)
            {
                if (REVC[i] == -999f) REVC[i] = cell.REVC0;
                if (RCHC[i] == -999f) RCHC[i] = cell.RCHC0;
                if (BACKE[i] == -999f) BACKE[i] = m_model.WQKEB;
            }
        }
        /// <summary>
        /// Resizes PShade to LC and sets every entry back to 1.0, so any shade values read earlier
        /// are lost. Read_ShadeMap needs PShade sized this way before it writes into it.
        /// </summary>
        public void ResizeArray()
        {
            ArrayResize.Resize1D(ref PShade, m_model.Grid.LC);
            for (int i = 0; i < m_model.Grid.LC; i++)
            {
                PShade[i] = 1.0f;
            }
        }
        /// <summary>
        /// Get ATM time-series value for all grid cells
        /// </summary>
        /// <param name="parId">Parameter identifier</param>
        /// <param name="timeValue">time value in seconds</param>
        /// <returns>cell weighted array of time series values</returns>
        public float[] GetComponents(Parameters parId, double timeValue, int[] cellIdx = null)
        {
            // Returns null when there is no model or no series, so callers must handle a null
            // array.
            if (m_model == null || ASER.Count == 0)
                return null;

            // With cellIdx, the result holds one entry per listed cell in list order; without it,
            // one entry per grid cell.
            int cellCnt = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
            var vAry = new float[cellCnt];

            // A single series needs no weighting, so every output entry gets the same value.
            if (ASER.Count == 1)
            {
                var res = ASER[0].GetComponents(parId, timeValue);
                for (int n = 0; n < cellCnt; n++)
                    vAry[n] = res;

                return vAry;
            }

            // Running sum of weights per output cell, used to normalise the weighted sum below.
            var divAry = new float[cellCnt];
            Array.Clear(divAry, 0, cellCnt);

            for (int n = 0; n < ASER.Count; n++)
            {
                float val = ASER[n].GetComponents(parId, timeValue);

                // Series numbers passed to the map are 1-based. The weights array is indexed by
                // grid cell index, not by output position, hence the cellIndex lookup.
                float[] weights =  AtmMap.Weights(timeValue, n + 1);
                for (int c = 0; c < cellCnt; c++)
                {
                    int cellIndex = cellIdx == null ? c : cellIdx[c];

                    // Example: series values 10 and 20 with weights 0.25 and 0.75 at one cell give
                    // a sum of 17.5 and a weight total of 1.0.
                    vAry[c] += (val * weights[cellIndex]);
                    divAry[c] += weights[cellIndex];
                }
            }

            // Divides by the weight total, so the example gives 17.5; a cell whose weights sum to
            // zero gets NaN.
            for (int c = 0; c < cellCnt; c++)
                vAry[c] /= divAry[c];

            return vAry;
        }

        /// <summary>
        /// Reads the NASER series into ASER, then builds AtmMap over them. ASMAP.INP is read only
        /// when there is more than one series, and only that read sets IsDataRead. The map is
        /// always given AS_I.GIF from the same folder. ComputeMap runs only when ASMAP was read and
        /// the map's Version is 80. The return value is IsDataRead, so with one series it reports
        /// whatever IsDataRead already held.
        /// </summary>
        public bool ReadFromFiles(Model model, string strPath, IODiagnostic diag)
        {
            AtmosphericData.ReadFromFile(ref model, ASER, strPath, diag, model.NASER);

            if (ASER == null)
                return false;

            AtmMap = new EFDC_Weight(model.Grid, model.Timing, model.NASER, ASER);
            if (model.NASER > 1)
                IsDataRead = AtmMap.ReadFromFile(model, model.NASER, Path.Combine(strPath, "ASMAP.INP"), diag);

            AtmMap.ReadFromEFDC_EE(strPath, model, ASER,"AS_I.GIF");

            if (IsDataRead && AtmMap.Version == 80)
                AtmMap.ComputeMap(model, ASER);

            return IsDataRead;
        }

        /// <summary>
        /// Series are written only when WriteOption is 0, and ASMAP.INP only when a map exists and
        /// there is more than one series, mirroring ReadFromFiles.
        /// </summary>
        public void WriteToFiles(Model model, string strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (model.WriteOption == 0)
                AtmosphericData.WriteToFile(model, ASER, Path.Combine(strPath, Constants.AtmosphericFilename), diag,fileFormat);
            
            if (AtmMap != null && model.NASER > 1)
                AtmMap.WriteToFiles(model, ASER, 1, strPath, "ASMAP.INP", diag, fileFormat);
        }


        /// <summary>
        /// Rebuilds TBed and TBedThk, sized by the grid's cell count, with every cell at
        /// temperature vtbed. The thickness is |TEMTHKO| when series exist and 10 otherwise; for
        /// example, TEMTHKO = -1 gives 1.0.
        /// </summary>
        public void SetTEMB(float vtbed)
        {
            int k;
            float TEMB; //Typical Water Column Thickness
            if (m_model.NASER > 0 && ASER.Count > 0)
                TEMB = Math.Abs(TEMTHKO);
            else
                TEMB = 10;

            // In GVC mode all KBH layers start at vtbed; otherwise only layer 0 is set, and layer
            // 1 keeps its zero from allocation.
            if (m_model.IsEFDC_GVC)
            {
                TBed = new float[m_model.KBH][];
                for(var i = 0; i < m_model.KBH; i++)
                    TBed[i] = new float[m_model.Grid.Cells.Count];
                TBedThk = new float[m_model.Grid.Cells.Count];

                foreach (Cell c in m_model.Grid.Cells)
                {
                    for (k = 0; k < m_model.KBH; k++)
                    {
                        TBed[k][c.ID - 1] = vtbed;
                        TBedThk[c.ID - 1] = TEMB;
                    }
                }
            }
            else
            {
                TBed = new float[2][];
                for (var i = 0; i < 2; i++)
                    TBed[i] = new float[m_model.Grid.Cells.Count];
                TBedThk = new float[m_model.Grid.Cells.Count];
    
                foreach (Cell c in m_model.Grid.Cells)
                {
                    // Cell IDs are 1-based, so ID n is stored at index n - 1.
                    TBed[0][c.ID - 1] = vtbed;
                    TBedThk[c.ID - 1] = TEMB;
                }
            }
        }

        public void Read_TEMB(string fileName, IODiagnostic diag)
        {
            string[] values;
            string values0 = "";
            string s = "";
            int nCol;
            int colj, rowi;
            int rowchk = 0;
            Cell c = null;
            if (m_model == null) return;
            var fn = Path.GetFileName(fileName);

            // Starts from uniform defaults, so any cell the file does not list keeps this
            // temperature and thickness.
            if (m_model.NASER > 0) SetTEMB((float)Math.Abs(TEMBO));
            else SetTEMB((float)Math.Abs(m_model.TEMO));

            // With no file, the defaults above stay and ISBEDTEMI is set to 1.
            if (!File.Exists(fileName))
            {
                Console.WriteLine(@"Could not locate " + fn + @" file");
                m_model.ISBEDTEMI = 1;
                return;
            }

            try
            {
                using (var sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read,
                    FileShare.ReadWrite)))
                {
                    while (!sr.EndOfStream)
                    {
                        try
                        {
                            do
                            {
                                // Skips blank lines and lines starting with a comment character; s
                                // ends as the first data line, or as the last line if the stream
                                // ends first.
                                s = sr.ReadLine().Trim();
                            } while (!sr.EndOfStream && (String.IsNullOrEmpty(s) || Utilities.Comments.Contains(s[0])));

                            values = Regex.Split(s, @"\s+");
                            nCol = values.Length;
                            if (m_model.IsEFDC_GVC)
                            {
                                if (nCol > 0) rowchk = Utilities.ParseInt(values[0], rowchk, "");

                                for (var j = 0; j < m_model.Grid.LC; j++)
                                {
                                    nCol = InputUtilities.ReadDataLine(sr, out values, out values0);
                                    if (nCol > 0)
                                    {
                                        if (rowchk == 0)
                                        {
                                            // In the rowchk 0 branch, rows follow cell ID order.
                                            c = m_model.Grid.Cell(j + 1);
                                            if (c != null)
                                                for (var k = 0; k < m_model.KBH; k++)
                                                    TBed[k][c.ID - 1] = Utilities.ParseFlt(values[k], TBed[k][c.ID - 1], "");
                                        }else
                                        {
                                            c = m_model.Grid.Cell(Utilities.ParseInt(values[0], 0, ""), Utilities.ParseInt(values[1], 0, ""));
                                            if (c != null)
                                                for (var k = 0; k < m_model.KBH; k++)
                                                    TBed[k][c.ID - 1] = Utilities.ParseFlt(values[k + 2], TBed[k][c.ID - 1], "");
                                        }
                                    }
                                }
                                // Returns to the outer loop, which treats any remaining lines as
                                // another flag line followed by its rows.
                                continue;
                            }

                            // Two-layer layout: each row is I, J, the layer-0 temperature and an
                            // optional thickness. Rows with two or fewer columns and rows naming
                            // no grid cell are skipped.
                            while (true)
                            {
                                if (nCol > 2)
                                {
                                    colj = Utilities.ParseInt(values[0], 0, "");
                                    rowi = Utilities.ParseInt(values[1], 0, "");
                                    c = m_model.Grid.Cell(colj, rowi);

                                    if (c != null)
                                    {
                                        TBed[0][c.ID - 1] = Utilities.ParseFlt(values[2], TBed[0][c.ID - 1], "");
                                        if (nCol > 3) 
                                            TBedThk[c.ID - 1] = Utilities.ParseFlt(values[3], TBedThk[c.ID - 1], "");
                                    }
                                }
                                if (sr.EndOfStream)
                                    break;
                                nCol = InputUtilities.ReadDataLine(sr, out values, out values0);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure while parsing is reported, and the outer loop goes on with
                            // the lines that follow.
                            Console.WriteLine(@"Unable to parse " + fn + @", exception message: " + ex.Message);
                        }
                    }
                    sr.Close();
                }

            }
            catch (Exception ex)
            {
                // Failures opening or reading the file go to the shared file-error handler.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Writes only when the grid is ready, and only active cells, in the layout Read_TEMB
        /// expects for the current GVC mode.
        /// </summary>
        public void Write_TEMPBED(string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (!m_model.Grid.IsReady)
                return;
            try
            {
                using (var sw = new StreamWriter(fileName))
                {
                    if (m_model.IsEFDC_GVC)
                    {
                        // In the layered format, all KBH layers of a cell go on one row.
                        sw.WriteLine(@";;{0}{1}", @"--GRIDDEPTH ", EFDC_Data.Version);
                        sw.WriteLine(@";;" + m_model.ProjectTitle);
                        sw.WriteLine(@"C    IG   I   J    KBED1  KBED2 ...");
                        sw.WriteLine(@"C------------------------------------");
                        // The reader takes the first data line as its row check: not 0 means the
                        // rows below start with I and J.
                        sw.WriteLine("{0,5}", 1);
                        // Row i is cell ID i + 1, so TBed[k][i] is that cell's value for layer k.
                        for (var i = 0; i < m_model.Grid.LC; i++)
                        {
                            var cell = m_model.Grid.Cell(i + 1);
                            if (cell != null && cell.IsActive)
                            {
                                // Like the two-layer branch, no ID is written, only I and J.
                                sw.Write(@"{0,5}{1,5}", cell.Col, cell.Row);
                                for (var k = 0; k < m_model.KBH; k++)
                                    sw.Write(" {0,5}", TBed[k][i]);
                                sw.WriteLine();
                            }
                        }
                    }
                    else
                    {
                        // Header lines start with a comment character, so Read_TEMB skips them on
                        // read.
                        sw.WriteLine(@"C;{0,10}{1}", "--TEMPBED", EFDC_Data.Version);
                        sw.WriteLine(@"C;" + m_model.ProjectTitle);
                        sw.WriteLine(@"C;C    IG   I   J    TBED1   TBED2   TBEDTHK1");
                        sw.WriteLine(@"C;------------------------------------");

                        for (var i = 0; i < m_model.Grid.LC; i++)
                        {
                            var cell = m_model.Grid.Cell(i + 1);
                            // Each row holds I, J, the layer-0 temperature and the thickness,
                            // which Read_TEMB takes from its third and fourth columns. When TBed
                            // or TBedThk is null, 0 is written instead.
                            if (cell != null && cell.IsActive)
                                sw.WriteLine("{0,5}{1,5}{2,8:0.000}{3,8:0.000}", new object[]
                                {
                                    cell.Col, cell.Row,
                                    TBed != null ? TBed[0][i] : 0f,
                                    TBedThk != null ? TBedThk[i] : 0f
                                });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Reads rows of I, J and shade into PShade, which must already hold an entry for every
        /// listed cell. A missing file leaves PShade unchanged. The leading lines are kept as this
        /// file's header.
        /// </summary>
        public void Read_ShadeMap(string fileName, IODiagnostic diag)
        {
            string[] values;
            string s = "";
            int colj, rowi;
            float shad;
            Cell c;
            var header = new List<string>();

            if (m_model == null) return;
            // The name is used as given, as for SVHTFACT.
            var filename = Path.Combine(m_model.WorkPath, fileName);
            if (!File.Exists(filename))
                return;
            
            try
            {
                using (var sr = new StreamReader(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Leading lines are collected until the first data line; that data line is
                    // also added, and is removed again before the header is stored.
                    do
                    {
                        var item = sr.ReadLine();
                        s = item.Trim();
                        header.Add(item);
                    } while (!sr.EndOfStream && (String.IsNullOrEmpty(s) || Utilities.Comments.Contains(s[0])));

                    values = Regex.Split(s.Trim(), @"\s+");
                    while (true)
                    {
                        try
                        {
                            // Rows with fewer than three columns, or naming no grid cell, are
                            // skipped.
                            if (values.Length >= 3)
                            {
                                colj = Utilities.ParseInt(values[0], 0, "");
                                rowi = Utilities.ParseInt(values[1], 0, "");
                                // float.Parse throws on an unreadable value; the catch below
                                // reports it and moves on to the next line.
                                shad = float.Parse(values[2]);
                                c = m_model.Grid.Cell(colj, rowi);
                                if (c != null)
                                    PShade[c.ID - 1] = shad;
                            }

                            if (sr.EndOfStream)
                                break;
                            s = sr.ReadLine();
                            values = Regex.Split(s.Trim(), @"\s+");
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(@"Unable to parse " + fileName + ", exception message: " + ex.Message);
                            if (sr.EndOfStream)
                                break;
                            s = sr.ReadLine();
                            values = Regex.Split(s.Trim(), @"\s+");
                        }
                    } 
                    sr.Close();
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
            // Drops the first data line that the header loop collected, leaving only the lines
            // before it.
            header.RemoveAt(header.Count - 1);
            // Stored under the name as given, not the full path, which is the key Write_ShadeMap
            // looks up.
            this.header[fileName] = string.Join(Environment.NewLine, header.ToArray());
        }

        public void Read_SVHTFACT(string fileName, IODiagnostic diag)
        {
            string[] values;
            string s = "";
            int iByC, jByR;
            Cell c;
            var header = new List<string>();

            if (m_model == null) return;
            var filename = Path.Combine(m_model.WorkPath, fileName);
            if (!File.Exists(filename))
                return;

            // Fresh arrays are filled with -999, so cells missing from the file fall back in
            // AssignArrays.
            REVC = new float[m_model.Grid.LC];
            RCHC = new float[m_model.Grid.LC];
            BACKE = new float[m_model.Grid.LC];
            for (var i = 0; i < m_model.Grid.LC; i++)
                REVC[i] = RCHC[i] = BACKE[i] = -999f;
            try
            {
                using (var sr = new StreamReader(new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    do
                    {
                        var item = sr.ReadLine();
                        s = item.Trim();
                        header.Add(item);
                    } while (!sr.EndOfStream && (String.IsNullOrEmpty(s) || Utilities.Comments.Contains(s[0])));

                    values = Regex.Split(s.Trim(), @"\s+");
                    while (true)
                    {

                        try
                        {
                            // Only rows with exactly six columns are used; any other row is
                            // skipped without a message.
                            if (values.Length == 6)
                            {
                               Utilities.ParseInt(values[0], 0, "");
                               iByC = Utilities.ParseInt(values[1], 0, "");
                               jByR = Utilities.ParseInt(values[2], 0, "");
                               c = m_model.Grid.Cell(iByC, jByR);

                                if (c != null)
                                {
                                    // float.TryParse sets the entry to 0 when the text is not a
                                    // number, so a bad value becomes 0 rather than staying -999
                                    // for AssignArrays.
                                    float.TryParse(values[3], out this.REVC[c.ID - 1]);
                                    float.TryParse(values[4], out this.RCHC[c.ID - 1]);
                                    float.TryParse(values[5], out this.BACKE[c.ID - 1]);
                                }
                            }

                            if (sr.EndOfStream)
                                break;
                            s = sr.ReadLine();
                            values = Regex.Split(s.Trim(), @"\s+");
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(@"Unable to parse " + fileName + ", exception message: " + ex.Message);
                            if (sr.EndOfStream)
                                break;
                            s = sr.ReadLine();
                            values = Regex.Split(s.Trim(), @"\s+");
                        }
                    }
                    sr.Close();
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }


        /// <summary>
        /// Writes I, J and shade for each grid cell whose index fits in PShade. The EEMS85 format
        /// gets either the stored header or a generated one; other formats get a generated header
        /// with a different comment prefix.
        /// </summary>
        public void Write_ShadeMap(Model model, string destinationFolder, string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (!m_model.Grid.IsReady || PShade == null) return;


            var fn = Path.Combine(destinationFolder, fileName);

            try
            {
                using (var sw = new StreamWriter(fn))
                {
                    if (fileFormat == Constants.InputFormat.EEMS85)
                    {
                        // The stored header is used only when Read_ShadeMap kept one for this name.
                        if (header.ContainsKey(fileName) && header[fileName].Length > Constants.HeaderLengthCheck)
                            sw.WriteLine(header[fileName]); // Try write back the original header
                        else // If no header file was read
                        {
                            sw.WriteLine(@";;{0}-{1}", fileName.ToUpper(), EFDC_Data.Version);
                            sw.WriteLine(@";;" + m_model.ProjectTitle);
                            sw.WriteLine(@"C   I   J     PSHADE");
                            sw.WriteLine(@"C------------------------------------");
                        }

                        var cells = m_model.Grid.Cells;
                        foreach (var c in cells)
                        {
                            int icell = c.ID - 1;
                            // Cells beyond PShade's length are left out rather than read past the
                            // array.
                            if (icell < PShade.Length)
                                sw.WriteLine("{0,4}{1,4}{2,8}", c.Col, c.Row, PShade[icell]);
                        }
                        return;
                    }

                    // Header lines start with ';', so a reader skipping comment characters passes
                    // over them.
                    sw.WriteLine(@";{0,10}{1}", @"C-" + fileName.ToUpper(), EFDC_Data.Version);
                    sw.WriteLine(@";{0}", m_model.ProjectTitle);
                    sw.WriteLine(@";C   I   J     PSHADE");
                    sw.WriteLine(@";C------------------------------------");

                    var _cells = m_model.Grid.Cells;
                    foreach (var c in _cells)
                    {
                        int icell = c.ID - 1;
                        if (icell < PShade.Length)
                            sw.WriteLine("{0,4}{1,4}{2,8}", c.Col, c.Row, PShade[icell]);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Writes the arrays held by m_model.AtmModule and does nothing if any of them is null.
        /// </summary>
        public void Write_SVHTFACT(Model model, string destinationFolder, string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {            
            if (m_model.AtmModule.REVC == null || m_model.AtmModule.RCHC == null || m_model.AtmModule.BACKE == null) return;

            var fn = Path.Combine(destinationFolder, fileName);
            try
            {
                using (var sw = new StreamWriter(fn))
                {
                    sw.WriteLine(@"C;{0,10}{1}", "--SVHTFACT", EFDC_Data.Version);
                    sw.WriteLine(@"C;" + m_model.ProjectTitle);
                    sw.WriteLine(
                        @"C;C   ID   I   J        REVC        RCHC        BACKE        SWRADF        SWRADB        SWRADS");

                    var cells = m_model.Grid.Cells;
                    // Each row has six values (ID, I, J, REVC, RCHC, BACKE), the exact column
                    // count that Read_SVHTFACT accepts.
                    foreach (var c in cells)
                    {
                        int icell = c.ID - 1;
                        sw.WriteLine("{0,5}{1,5}{2,5}{3,12:0.000}{4,12:0.000}{5,12:0.000}",
                            new object[]
                            {
                                c.ID, c.Col, c.Row, m_model.AtmModule.REVC[icell], m_model.AtmModule.RCHC[icell],
                                m_model.AtmModule.BACKE[icell]
                            });
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

    }
}
