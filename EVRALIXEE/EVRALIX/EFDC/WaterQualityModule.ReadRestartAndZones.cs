/*
 * Loads water-quality starting values, per-cell zone numbers and per-zone kinetic rates from files
 * in a work directory into this module's arrays. Read_WQ_Restart picks a source by IWQICI: a
 * column-format initial-condition file read by Read_WQ_ICI into IC, or the first restart file
 * found in a fallback chain, handed to Read_WQWCRST. Read_WQ_WCZones fills WQZone by cell and
 * layer. Read_WQ_ICIs and Read_wq_kin_zn write per-zone rates, looping over NWQZ zones. Both write
 * KineticZones[7, i], so whichever of them runs later sets those values.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Newtonsoft.Json.Linq;

namespace EVRALIX.EFDC
{
    #region WaterQualityClass
    public partial class WaterQualityModule : WCTransportModule<WaterQualityClass>
    {
        /// <summary>
        /// Looks for restart files in this order: SWWQCs2, SWWQCs3, SWQCRST1, SWQCRST. The first
        /// one that exists is read; if none exists, IWQICI is set to 0 and nothing is read.
        /// </summary>
        public void Read_WQ_Restart(string strWorkPath, IODiagnostic diag)
        {
            // An empty path returns at once and leaves IWQICI unchanged.
            if (String.IsNullOrEmpty(strWorkPath)) { return; }

            String fName;
            // Only the value 1 selects the column reader; any other value goes to the restart-file
            // chain.
            if (IWQICI == 1)
            {
                fName = Utilities.SWWQCri;
                Read_WQ_ICI(strWorkPath, fName, IC);
                return;
            }
            else
            {
                fName = Utilities.SWWQCs2;
                String fPath = System.IO.Path.Combine(strWorkPath, fName);
                if (!File.Exists(fPath))
                {
                    fName = Utilities.SWWQCs3;
                    fPath = System.IO.Path.Combine(strWorkPath, fName);
                }
                // This check is false as soon as either of the first two candidates exists, so the
                // last two names are tried only after both are missing.
                if (!File.Exists(fPath))
                {
                    fName = Utilities.SWQCRST1;
                    fPath = System.IO.Path.Combine(strWorkPath, fName);
                    if (!File.Exists(fPath))
                    {
                        fName = Utilities.SWQCRST;
                        fPath = System.IO.Path.Combine(strWorkPath, fName);
                    }
                    if (!File.Exists(fPath))
                    {
                        // The message depends on diag.CheckFileExist, but IWQICI is cleared to 0
                        // in either case.
                        if (diag.CheckFileExist) { Console.WriteLine(Constants.ErrorPrefix + Path.GetFileName(fPath) + " Does Not Exist"); }
                        IWQICI = 0;
                        return;
                    }
                }
                // fName holds the name of the first candidate that exists. Only the name is
                // passed; the directory goes as strWorkPath.
                Read_WQWCRST(strWorkPath, fName, IC);
            }
        }

        /// <summary>
        /// If fName is missing, the file named by WQC51[1] is used instead. If that is missing too,
        /// the FileStream constructor throws, and the outer catch reports the error through
        /// ShowReadWriteFileError.
        /// </summary>
        public void Read_WQ_ICI(string strWorkPath, string fName, float[][][] WQIC)
        {
            String fPath = Path.Combine(strWorkPath, fName);
            try
            {
                if (!File.Exists(fPath))
                {
                    fPath = System.IO.Path.Combine(strWorkPath, WQC51[1]);
                }

                // Open the text file using a stream reader.
                using (StreamReader sr = new StreamReader(new FileStream(fPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    try
                    {
                        if (!File.Exists(fPath)) { Console.WriteLine(Constants.ErrorPrefix + System.IO.Path.GetFileName(fPath) + " Does Not Exist"); IWQICI = 0; return; }

                        Console.WriteLine(Constants.StatusPrefix + " Reading " + fName);
                        String Line = "";
                        // Skips blank lines and comment lines, leaving the first data line in
                        // Line. On an empty file ReadLine returns null and Trim throws, and the
                        // inner catch reports the error.
                        do { Line = sr.ReadLine().Trim(); }
                        while (!sr.EndOfStream && (String.IsNullOrEmpty(Line) || Utilities.Comments.Contains(Line[0])));

                        int num = 0;
                        // While FirstPass is false, the first loop pass parses the line already
                        // held from the skip loop instead of reading a new one.
                        Boolean FirstPass = false;
                        // qActiveTemp is true only when the project year is 1998 or earlier and
                        // the grid matches one of three exact Area and LC pairs. When it is true,
                        // delta is 1 and every value column moves right by one.
                        Boolean qActiveTemp = (m_model.ProjVersion.Year <= 1998) && (m_model.Grid.Area == 7084545.5 && m_model.Grid.LC == 7363);
                        if (!qActiveTemp) { qActiveTemp = (m_model.ProjVersion.Year <= 1998) && (m_model.Grid.Area == 2806912.0 && m_model.Grid.LC == 13213); }
                        if (!qActiveTemp) { qActiveTemp = (m_model.ProjVersion.Year <= 1998) && (m_model.Grid.Area == 9944992 && m_model.Grid.LC == 17960); }
                        int delta = (qActiveTemp ? 1 : 0);
                        while (!sr.EndOfStream)
                        {
                            if (FirstPass) { Line = sr.ReadLine(); }
                            // Each row holds two cell indices, then the values. With delta 0,
                            // variable nv comes from items[nv + 2]; with delta 1 it comes from
                            // items[nv + 3], so items[2] is skipped.
                            string[] items = Regex.Split(Line.Trim(), Utilities.FORMAT);
                            FirstPass = true;
                            // A row with nine or fewer tokens, or one that names no grid cell, is
                            // skipped and not counted in num.
                            if (items.Length <= 9) { continue; }
                            Cell cell = m_model.Grid.Cell(Utilities.ParseInt(items[0]), Utilities.ParseInt(items[1]));
                            if (cell == null) { continue; }

                            int n = cell.ID - 1;
                            for (int nv = 0; nv < NWQV; nv++)
                            {
                                // When a row is too short for variable nv, that variable keeps its
                                // earlier value in WQIC for this cell.
                                if (nv + 2 + delta >= items.Length) { continue; }

                                float _DATTEMP = Utilities.ParseFlt(items[nv + 2 + delta]);
                                // The same value is copied into every k from cell.KL - 1 up to
                                // Grid.KC - 1; lower k indices stay as they were.
                                for (int k = cell.KL - 1; k < m_model.Grid.KC; k++) { WQIC[nv][n][k] = _DATTEMP; }
                            }
                            num++;
                        }
                        // A count mismatch only shows a message box; the values already stored
                        // stay in WQIC.
                        if (num != m_model.Grid.LC) { System.Windows.Forms.MessageBox.Show(Constants.ErrorPrefix + " Grid and Water Column are different sizes."); }
                    }
                    catch (Exception ex) { Console.WriteLine(Constants.ErrorPrefix + " Error in Input File: " + ex.Message); }
                }
            }
            catch (Exception ex) { CommonLib.ShowReadWriteFileError(fPath, ex, true); }
        }

        /// <summary>
        /// Reads one row per zone, matched by row position; items[0] is not used. Columns 1 to 4
        /// give max growth for TFG, BGA, CYC and CGR in that order, columns 5 to 8 give metabolism,
        /// and columns 9 to 12 give predation. An optional column 13 goes to KineticZones[7, i].
        /// </summary>
        void Read_WQ_ICIs(WaterQualityModule wqModule, string strpath, PhytoplanktonModule phytoModule)
        {
            String fPath = Path.Combine(strpath, Utilities.SWQAGR1);
            // If SWQAGR1 is missing, the file named by WQC51[2] is used; a failed open is caught
            // by the outer catch.
            if (!File.Exists(fPath)) { fPath = System.IO.Path.Combine(strpath, wqModule.WQC51[2]); }

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    try
                    {
                        if (!File.Exists(fPath))
                        {
                            Console.WriteLine(Constants.ErrorPrefix + System.IO.Path.GetFileName(fPath) + " Does Not Exist");
                            IWQAGR = 0;
                            return;
                        }

                        Console.WriteLine(Constants.StatusPrefix + " Reading WCurve.ICI");
                        String Line = "";
                        // With fewer than four phytoplankton classes the method returns before
                        // reading. This return, like the one above, leaves the method before
                        // IWQZONES is set.
                        if (phytoModule.Classes.Count < 4) { return; }

                        do { Line = sr.ReadLine().Trim(); }
                        while (!sr.EndOfStream && (String.IsNullOrEmpty(Line) || Utilities.Comments.Contains(Line[0])));

                        for (int i = 0; i < NWQZ; i++)
                        {
                            // Reading stops at end of file; zones without a row keep their earlier
                            // rates.
                            if (i > 0 && sr.EndOfStream) { break; }
                            if (i > 0) { Line = sr.ReadLine(); }
                            string[] items = Regex.Split(Line.Trim(), Utilities.FORMAT);
                            // A row with fewer than 13 tokens still uses up its zone index i, so
                            // the next row goes to zone i + 1.
                            if (items.Length >= 13)
                            {
                                foreach (PhytoplanktonClass alg in phytoModule.Classes)
                                {
                                    // Classes are matched by exact Name; a class with any other
                                    // name gets no values.
                                    if (alg.Name == "AlgaeTFG")
                                    {
                                        // When float.TryParse fails, it writes 0 to its out
                                        // argument, so a value that does not parse sets that
                                        // zone's rate to 0.
                                        float.TryParse(items[1], out alg.max_growth_zone[i]);
                                        float.TryParse(items[5], out alg.max_metabolism_zone[i]);
                                        float.TryParse(items[9], out alg.max_predation_zone[i]);
                                    }
                                    else if (alg.Name == "AlgaeBGA")
                                    {
                                        float.TryParse(items[2], out alg.max_growth_zone[i]);
                                        float.TryParse(items[6], out alg.max_metabolism_zone[i]);
                                        float.TryParse(items[10], out alg.max_predation_zone[i]);
                                    }
                                    else if (alg.Name == "AlgaeCYC")
                                    {
                                        float.TryParse(items[3], out alg.max_growth_zone[i]);
                                        float.TryParse(items[7], out alg.max_metabolism_zone[i]);
                                        float.TryParse(items[11], out alg.max_predation_zone[i]);
                                    }
                                    else if (alg.Name == "AlgaeCGR")
                                    {
                                        float.TryParse(items[4], out alg.max_growth_zone[i]);
                                        float.TryParse(items[8], out alg.max_metabolism_zone[i]);
                                        float.TryParse(items[12], out alg.max_predation_zone[i]);
                                    }
                                }
                                if (items.Length > 13) { float.TryParse(items[13], out KineticZones[7, i]); }
                            }
                        }
                    }
                    catch (Exception ex) { Console.WriteLine(Constants.ErrorPrefix + " Error in Input File: " + ex.Message); }
                    // IWQZONES is set after the inner catch, so it becomes 1 even when parsing
                    // failed partway.
                    IWQZONES = 1;
                }
            }
            catch (Exception ex) { CommonLib.ShowReadWriteFileError(fPath, ex, true); }
        }

        /// <summary>
        /// If the file is missing, NWQZ is set to 1 and WQZone is left as it was. Otherwise up to
        /// cell count × KC rows are read, each giving L, N, K and a zone number.
        /// </summary>
        public void Read_WQ_WCZones(string strPath)
        {
            String fPath = Path.Combine(strPath, Utilities.SWQZER);
            if (!File.Exists(fPath))
            {
                Console.WriteLine(Constants.ErrorPrefix + System.IO.Path.GetFileName(fPath) + " Does Not Exist");
                NWQZ = 1;
                return;
            }

            // Example: 100 cells with KC 3 gives a limit of 300 rows; any rows after that are
            // ignored.
            Int64 NWQWC = m_model.Grid.Cells.Count * m_model.Grid.KC, cnt;
            Int64 K;
            int L, N;
            int zns;
            Int64 NCNT = 0;
            int LPTS = 0;

            String Line = "";
            Console.WriteLine(Constants.StatusPrefix + " Reading WQ.ZER");
            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    try
                    {
                        do{ Line = sr.ReadLine().Trim(); }
                        while (!sr.EndOfStream && (String.IsNullOrEmpty(Line) || Utilities.Comments.Contains(Line[0])));

                        for (cnt = 0; cnt < NWQWC; cnt++)
                        {
                            // Reading stops at end of file, and the count check below then reports
                            // a shortfall.
                            if (cnt > 0 && sr.EndOfStream) { break; }
                            if (cnt > 0) { Line = sr.ReadLine(); }

                            string[] items = Regex.Split(Line.Trim(), Utilities.FORMAT);
                            if (items.Length >= 4)
                            {
                                L = Utilities.ParseInt(items[0]);
                                N = Utilities.ParseInt(items[1]);
                                K = Utilities.ParseInt(items[2]);
                                zns = Utilities.ParseInt(items[3]);
                                Cell cell = m_model.Grid.Cell(L, N);
                                if (cell != null)
                                {
                                    // K is 1-based and must lie in 1..KC. For example, cell ID 5
                                    // with K 2 stores the zone in WQZone[4][1]. Rows with K out of
                                    // range, or with an unknown cell, are not counted in NCNT.
                                    if (K > 0 && K <= m_model.Grid.KC)
                                    {
                                        NCNT++;
                                        LPTS = cell.ID;
                                        WQZone[LPTS - 1][K - 1] = zns;
                                    }
                                }
                            }
                        }
                        // A wrong count only prints a message; the zones already stored are kept.
                        if (NCNT != NWQWC) { Console.WriteLine("Error in " + fPath + " Does not have correct number of data points"); }
                    }
                    catch (Exception ex) { Console.WriteLine(Constants.ErrorPrefix + " Error in Input File: " + ex.Message); }
                }
            }
            catch (Exception ex) { CommonLib.ShowReadWriteFileError(fPath, ex, true); }
        }

        /// <summary>
        /// Reads a JSON object into KineticZones rows: Algae fills rows 0 to 3, TSED row 4, Zoop
        /// rows 5 and 6, O2Atm row 7, and DOM rows 8 to 10. The loop bound is model.WQModule.NWQZ,
        /// while the values go into this instance's KineticZones.
        /// </summary>
        public void Read_wq_kin_zn(Model model, string fileName, IODiagnostic diag)
        {
            // A missing file returns before IsWQ102 is changed.
            if (!File.Exists(fileName)) { return; }

            WaterQualityModule wqModule = model.WQModule;

            // IsWQ102 is cleared before parsing, so it stays false even if parsing fails.
            wqModule.IsWQ102 = false;

            string jsonStr = File.ReadAllText(fileName);
            try
            {
                JObject obj = JObject.Parse(jsonStr);

                JArray items = null;
                JObject alggradeTemp = null;
                // Algae, Zoop and DOM are optional sections. TSED and O2Atm are read without a key
                // check, so if either is missing, the null token throws; the catch reports it, and
                // rows already filled keep their new values.
                if (obj.ContainsKey("Algae"))
                {
                    alggradeTemp = JObject.Parse(obj["Algae"].ToString());
                    items = JArray.Parse(alggradeTemp["Temp_Phy_Rates"].ToString());
                    for (int i = 0; i < wqModule.NWQZ; i++)
                    {
                        // An empty array leaves every zone in the row unchanged. A non-empty array
                        // shorter than NWQZ throws on the first missing index, which stops all
                        // later rows.
                        if (items.Count > 0) { KineticZones[0, i] = Utilities.ParseFlt(items[i].ToString(), KineticZones[0, i]); }
                    }
                    items = JArray.Parse(alggradeTemp["Solar_Rad_Phy_Rates"].ToString());
                    for (int i = 0; i < wqModule.NWQZ; i++)
                    {
                        if (items.Count > 0) { KineticZones[1, i] = Utilities.ParseFlt(items[i].ToString(), KineticZones[1, i]); }
                    }
                    items = JArray.Parse(alggradeTemp["NO3_Half_Sat_Phy"].ToString());
                    for (int i = 0; i < wqModule.NWQZ; i++)
                    {
                        if (items.Count > 0) { KineticZones[2, i] = Utilities.ParseFlt(items[i].ToString(), KineticZones[2, i]); }
                    }
                    items = JArray.Parse(alggradeTemp["PO4_Half_Sat_Phy"].ToString());
                    for (int i = 0; i < wqModule.NWQZ; i++)
                    {
                        if (items.Count > 0) { KineticZones[3, i] = Utilities.ParseFlt(items[i].ToString(), KineticZones[3, i]); }
                    }
                }

                items = JArray.Parse(obj["TSED"].ToString());
                for (int i = 0; i < wqModule.NWQZ; i++)
                {
                    if (items.Count > 0) { KineticZones[4, i] = Utilities.ParseFlt(items[i].ToString(), KineticZones[4, i]); }
                }

                if (obj.ContainsKey("Zoop"))
                {
                    alggradeTemp = JObject.Parse(obj["Zoop"].ToString());
                    items = JArray.Parse(alggradeTemp["Temp_Zoop_Rates"].ToString());
                    for (int i = 0; i < wqModule.NWQZ; i++)
                    {
                        if (items.Count > 0) { KineticZones[5, i] = Utilities.ParseFlt(items[i].ToString(), KineticZones[5, i]); }
                    }
                    items = JArray.Parse(alggradeTemp["Phy_Half_Sat_Const"].ToString());
                    for (int i = 0; i < wqModule.NWQZ; i++)
                    {
                        if (items.Count > 0) { KineticZones[6, i] = Utilities.ParseFlt(items[i].ToString(), KineticZones[6, i]); }
                    }
                }

                items = JArray.Parse(obj["O2Atm"].ToString());
                for (int i = 0; i < wqModule.NWQZ; i++)
                {
                    if (items.Count > 0) { KineticZones[7, i] = Utilities.ParseFlt(items[i].ToString(), KineticZones[7, i]); }
                }

                if (obj.ContainsKey("DOM"))
                {
                    alggradeTemp = JObject.Parse(obj["DOM"].ToString());
                    items = JArray.Parse(alggradeTemp["Hydrolysis_DOC_to_POC"].ToString());
                    for (int i = 0; i < wqModule.NWQZ; i++)
                    {
                        if (items.Count > 0) { KineticZones[8, i] = Utilities.ParseFlt(items[i].ToString(), KineticZones[8, i]); }
                    }
                    items = JArray.Parse(alggradeTemp["DOC_Decay_Rate_Slow"].ToString());
                    for (int i = 0; i < wqModule.NWQZ; i++)
                    {
                        if (items.Count > 0) { KineticZones[9, i] = Utilities.ParseFlt(items[i].ToString(), KineticZones[9, i]); }
                    }
                    items = JArray.Parse(alggradeTemp["DOC_Resp_Rate_S"].ToString());
                    for (int i = 0; i < wqModule.NWQZ; i++)
                    {
                        if (items.Count > 0) { KineticZones[10, i] = Utilities.ParseFlt(items[i].ToString(), KineticZones[10, i]); }
                    }
                }
            }
            catch (Exception ex) { CommonLib.ShowReadWriteFileError(fileName, ex, true); }
        }
    }
    #endregion
}
