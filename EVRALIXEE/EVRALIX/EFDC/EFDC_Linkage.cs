using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Class for holding linkage information between EFDC and other external models.
    /// </summary>
    public class EFDC_Linkage
    {
        /// <summary>The linkage (SHOW) file and the subset time file the model reads and writes.</summary>
        public string FileName = Constants.FILE_LID, SubsetFile = Constants.FILE_SAV_2;

        #region fields  
        /// <summary>
        /// Reference back to the model
        /// </summary>
        protected Model m_model = null;

        /// <summary>
        /// Open file for DHM-EFDC snapshot output.
        /// </summary>
        public int ISPPH = 1;

        /// <summary>
        /// Number of control points for interpolation
        /// </summary>
        public int ISBEXP = 0;

        /// <summary>
        /// Number of variables to output per data point (default=24)
        /// </summary>
        public int NPPPH = 24;

        public int ISRPPH = 0;

        /// <summary>
        /// Export format (1=CE-QUAL-ICM,0=LSPC)
        /// </summary>
        public int IPPHXY = 3;

        /// <summary>
        /// Defines the tide source in the EFDC+ open boundary cells (1=TIDE.OUT,2=TIDELIST.WET)
        /// </summary>
        public int ISTMSR = 0;

        /// <summary>
        /// Time for tidal constituents
        /// </summary>
        public int MLTMSR = 0;

        /// <summary>
        /// Reference base number for synching EFDC+ tidal frequency with Tide.out components specified with ISTMSR=1.
        /// </summary>
        public int NBTMSR = 0;

        /// <summary>
        /// Number of astronomic tides per day: -1. (dtdyn=Tday/NSTMSR) (default=12.0)
        /// </summary>
        public float NSTMSR = 12f;

        /// <summary>
        /// Number of wetting drying time step increments. (default=1)
        /// </summary>
        public int NWTMSR = 1;

        /// <summary>
        /// Total number of time series output for EFDC+ (should not be confused with File4Header.NTSS)
        /// </summary>
        public int NTSSTSP = 0;

        /// <summary>
        /// Start time for all time series (Julian day units, since real elapsed time does not consider retro-run stuff)
        /// </summary>
        public double TCTMSR = 86400.0;

        /// <summary>
        /// Current user time step option (0-No time-series = Dissabled, 1=Enabled)
        /// </summary>
        public int ITSSS = 0;

        /// <summary>
        /// Time-series station number x for other output station options (Default=1,2...,MTSSTSP)
        /// </summary>
        public int[] MTSSTSP;

        public int ISSS = 0;

        public int MTSSS = 0;

        /// <summary>
        /// Time-segment start times for time series of waterquality, hydrodynamics, etcs (IUE 1)
        /// </summary>
        public double[][] TSSTRT;

        /// <summary>
        /// Time series end times for in-situ and satellite linkage (IUE 2)
        /// </summary>
        public double[][] TSSTOP;

        /// <summary>
        /// Comment lines before data lines
        /// </summary>
        public string[][] COMMENT;

        /// <summary>
        /// full grid I-Coordinate for h20, sal, temp output
        /// </summary>
        public int[] ILTS;

        public int[] JLTS;

        /// <summary>
        /// Time-segment counter for time series of waterquality, hydrodynamics
        /// </summary>
        public int[] NTSSSS;

        /// <summary>
        /// Link to waterquality WET cells. Using MTSP[nwd]=k,j,ij (I=MTSP[nwd]/JCDm.JC+1,J=MTSP[nwd]-(I-1)*JCDm.JC)
        /// </summary>
        public int[] MTSP;

        /// <summary>
        /// Link to cohesive bed mass transport cells,Using MTSC[nwd]=k,j,ij (I=MTSP[nwd]/JCDm.JC+1,J=MTSP[nwd]-(I-1)*JCDm.JC)
        /// </summary>
        public int[] MTSC;

        /// <summary>
        /// Link to cohesive bed concentrations cells,Using MTSA[nwd]=k,j,ij (I=MTSP[nwd]/JCDm.JC+1,J=MTSP[nwd]-(I-1)*JCDm.JC)
        /// </summary>
        public int[] MTSA;

        /// <summary>
        /// Link to waterquality p-mer velocity cells. use MTSUE[nwd]=L
        /// </summary>
        public int[] MTSUE;

        /// <summary>
        /// Link to waterquality p-mer source/sink cells for shipping and barge channel dredging (addition or removal of E.
        /// </summary>
        public int[] MTSUT;

        /// <summary>
        /// Link to hydrodynamics p-mer velocity cells. use MTSU[nwd]=L
        /// </summary>
        public int[] MTSU;

        /// <summary>
        /// Link to waterquality q-mer velocity cells. use MTSQE[nwd]=L
        /// </summary>
        public int[] MTSQE;

        /// <summary>
        /// Link hydrodynamics q-mer velocity cells. use MTSQ[nwd]=L
        /// </summary>
        public int[] MTSQ;

        /// <summary>
        /// Name of linkage variables
        /// </summary>
        public string[] CLTS;

        /// <summary>
        /// Alternate linkage time step for high-frequency linkage. (Maintains standard linkage timing needed for 
        /// </summary>
        public int HFREOUT = 0;

        /// <summary>
        /// Temporary hardcoded value of the replacement value to EFDCDotNet.model.Timing.BIN
        /// </summary>
        public float Linkage_Minutes = 60f;
        #endregion
        /// <summary>
        /// The time (julian) of the first upH2O output
        /// </summary>
        public double LinkFirst;

        /// <summary>
        /// The time (julian) of the last upH2O output
        /// </summary>
        public double LinkLast;

        /// <summary>
        /// Indication of whether linkage should use snap shot data for WC and TAU instead of actual values.
        /// </summary>
        public bool UseSnapShots = false;

        /// <summary>
        /// Total number of snapshots
        /// </summary>
        public int nSnapshots = 0;

        /// <summary>
        /// List of snapshots initiated where WC/TAU shoud be taken instead of actual model results
        /// </summary>
        public List<Snapshot> Snapshots = new List<Snapshot>();

        /// <summary>
        /// Runtime option used to set the total number of subsets = NTSS
        /// </summary>
        public int nSubsets = 0;

        /// <summary>
        /// Collection of subsets output from EFDC
        /// </summary>
        public List<Subset> Subsets = new List<Subset>();

        /// <summary>
        /// List of header key:value for subset data
        /// </summary>        
        public Dictionary<string, string> header = new Dictionary<string, string>();
        #region methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Reference back to the model</param>
        public EFDC_Linkage(Model model)
        {
            // The header dictionary is created before any read, so ReadSHOW can always find the
            // Comments key.
            m_model = model;
            InitializeHeaderArray();
        }

        /// <summary>
        /// Set InitializeHeaderArray elements to empty strings
        /// </summary>
        public void InitializeHeaderArray()
        {
            header.Clear();
            header.Add("Comments", "");
        }

        /// <summary>
        /// Returns the largest number of output intervals over all subsets
        /// </summary>
        /// <returns></returns>
        public int TimeLen()
        {
            int ns = 0;
            for (int n = 0; n < m_model.Linkage.Subsets.Count; n++)
            {
                // A subset's number of output steps is Duration in hours times steps per hour. For
                // example, Duration 24 and Interval 15 gives 24*(60/15)=96. An Interval of 0 or
                // below would divide by zero, so such subsets are skipped.
                if (m_model.Linkage.Subsets[n].Interval > 0 && (m_model.Linkage.Subsets[n].Duration * (60f / m_model.Linkage.Subsets[n].Interval)) > ns)
                    ns = (int)(m_model.Linkage.Subsets[n].Duration * (60f / m_model.Linkage.Subsets[n].Interval));
            }
            return ns;
        }

        /// <summary>
        /// Reads the contents of snapshot.efdc, initiates additionas to Snapshots List
        /// </summary>
        /// <param name="fileName"></param>
        public void ReadSnapshot(string fileName, IODiagnostic diag)
        {
            if (!File.Exists(fileName))
            {
                Console.WriteLine("NOTICE: " + fileName + " not found");
                return;
            }

            try
            {
                string line;
                string[] Prms;
                int np;

                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    #region Header Logic
                    // Skips blank and comment lines to reach the count line. If the file ends
                    // first, the last line read is used as the count line anyway. ReadLine returns
                    // null on an empty file, so Trim throws and the outer catch reports the file.
                    do
                    {
                        line = sr.ReadLine().Trim();
                    } while (!sr.EndOfStream && (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));


                    Prms = Regex.Split(line, Utilities.DelimiterPattern);
                    np = Prms.Length;
                    nSnapshots = Utilities.ParseInt(Prms[0], 0);
                    // Once the count line is read, each pass of this loop reads nSnapshots lines.
                    // Line is not advanced between passes, so any text left after those lines
                    // causes another read of the same count.
                    while (!sr.EndOfStream)
                    {
                        try
                        {
                            Prms = Regex.Split(line, Utilities.DelimiterPattern);
                            np = Prms.Length;
                            if (nSnapshots >= 1 && np >= 1)
                            {
                                Snapshot s;
                                for (int n = 0; n < nSnapshots; n++)
                                {
                                    s = new Snapshot();
                                    // Read in the next line
                                    do
                                    {
                                        line = sr.ReadLine().Trim();
                                    } while (!sr.EndOfStream && (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));
                                    Prms = Regex.Split(line, Utilities.DelimiterPattern);
                                    np = Prms.Length;
                                    // Lines with fewer than three values are skipped without
                                    // adding a snapshot. nSnapshots is then reset from the list,
                                    // so the count reflects only what was parsed.
                                    if (np > 2)
                                    {
                                        s.Julian = Utilities.ParseDbl(Prms[0], s.Julian);
                                        s.Duration = Utilities.ParseFlt(Prms[1], s.Duration);
                                        s.Interval = Utilities.ParseFlt(Prms[2], s.Interval);
                                        // Julian is a day offset from the model's base date. For
                                        // example, 1.5 gives the base date plus 36 hours.
                                        s.Time = m_model.Timing.DateBase.AddDays(s.Julian);
                                        Snapshots.Add(s);
                                    }
                                }
                            }
                            else
                            {
                                line = sr.ReadLine().Trim();
                                nSnapshots = Utilities.ParseInt(Regex.Split(line, Utilities.DelimiterPattern)[0], 0);
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(" EFDC_Linkage:ReadSnapshot()-> Error parsing (" + fileName + ")= " + ex.Message);
                        }
                    }
                    // Snapshots is never cleared here, so reading twice appends to what was loaded
                    // before.
                    nSnapshots = Snapshots.Count;
                    #endregion
                }

            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }

        }

        /// <summary>
        /// Writes the current Snapshots List to snapshot.efdc
        /// </summary>
        public void WriteSnapshot(string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            //hack for verifying that the date consistency requirement satisfied
            for (int i = 1; i < nSnapshots; i++)
            {
                if (Snapshots[i].Julian < Snapshots[i - 1].Julian)
                {
                    MessageBox.Show("Poorly-ordered dates");
                    return;
                }
            }

            try
            {
                
                // Created under the name the reader opens (lower-cased, it was another file on Linux).
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    if (fileFormat == Constants.InputFormat.EEMS85)
                    {
                        sw.WriteLine("Project: " + m_model.ProjectTitle);
                        sw.WriteLine("tser PREPROCESSOR");
                        sw.WriteLine("TIME IN Julian");
                        sw.WriteLine("JULIAN  DURATION  INTERVAL");
                    }
                    else
                    {
                        sw.WriteLine("C Program ({0}.c) to make EFDC snapshot.inp EFDCDotNet -- {1}", "snapshot", EFDC_Data.Version);
                        sw.WriteLine("C Project: " + m_model.ProjectTitle);
                        sw.WriteLine("C  86 -- Instructions Modified (EFDC+)");
                        sw.WriteLine("C922 --Most Recent Changes");
                        sw.WriteLine("C923 TIME IN Julian");
                        sw.WriteLine("C TIME HAS THE SAME BASE AS EFDC");
                    }
                    // The count written is the real list length, which keeps the file consistent
                    // with the rows that follow.
                    sw.WriteLine("{0,-10}", Snapshots.Count);
                   
                    foreach (Snapshot S in Snapshots)
                    {
                        sw.WriteLine("{0,10} {1,10} {2,12}", S.Julian, S.Duration, S.Interval);
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
            }
        }

        /// <summary>
        /// Parses the information from the *.show file into the show file's values on Model
        /// </summary>
        /// <param name="fileName"></param>
        public void ReadSHOW(string fileName, IODiagnostic diag)
        {

            #region DefaultRunTime Parameters
            // Defaults are set before checking the file, so a missing show file still leaves the
            // model with these values. ICShow and JCShow get no default here.
            m_model.NSTYPE = 3;
            //REF bottom_type:
            //Bottom cell value in DHM-EFDC visible output, defaults=3:
            //1=Top layer, 2=Bottom layer, 3=bottom active layer, 4=surface layer
            m_model.NSHOWR = 1000;
            //Output update frequency, defaults=1000
            m_model.ISHPRT = 50;
            //Water quality output flag: 0=Cell info, 1=WQ Parameter State-Vector, 2=MD table, 3=Tidal Harmonics,4=Wind 899 Rose.
            m_model.ZSSMIN = -500;
            //Minimum y-axis value (note: axis will adjust to increments of 50, defaults=-500
            m_model.ZSSMAX = 1000;
            //Maximum y-axis value, defaults=1000
            m_model.SSALMAX = 1000;
            //Salinity Maximum y-axis value.
            #endregion

            if (!File.Exists(fileName))
            {
                Console.WriteLine("NOTICE: " + Path.GetFileName(fileName) + " not found");
                return;
            }

            string line;
            string[] Prms;
            int np, nl = 0;

            List<string> lines = new List<string>();

            try
            {
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // The comment header is reset before reading, so a failed read leaves it empty
                    // rather than holding text from an earlier file.
                    header["Comments"] = string.Empty;
                    while (!sr.EndOfStream)
                    {
                        string _line = sr.ReadLine();
                        line = _line.Trim();
                        lines.Add(_line);
                        // A blank or comment line is only skipped when more lines follow, so a
                        // blank or comment last line still reaches the parser. A blank line splits
                        // into one empty value and costs a setting slot.
                        if (!sr.EndOfStream && (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])))
                            continue;
                        try
                        {
                            Prms = Regex.Split(line.Trim(), Utilities.DelimiterPattern);
                            np = Prms.Length;
                            if (np == 0)
                                continue;
                            // nl counts values across all data lines, not lines, so the eight
                            // settings may be split over any number of lines in any grouping.
                            // Values past the eighth are ignored by the switch.
                            for (int n = 0; n < np; nl++, n++)
                            {
                                switch (nl)
                                {
                                    case 0:
                                        // Each TryParse writes 0 into the model field when the
                                        // text is not a number, so a bad value replaces the
                                        // default set above rather than keeping it.
                                        int.TryParse(Prms[n], out m_model.NSTYPE);
                                        break;
                                    case 1:
                                        long.TryParse(Prms[n], out m_model.NSHOWR);
                                        break;
                                    case 2:
                                        int.TryParse(Prms[n], out m_model.ICShow);
                                        break;
                                    case 3:
                                        int.TryParse(Prms[n], out m_model.JCShow);
                                        break;
                                    case 4:
                                        long.TryParse(Prms[n], out m_model.ISHPRT);
                                        break;
                                    case 5:
                                        float.TryParse(Prms[n], out m_model.ZSSMIN);
                                        break;
                                    case 6:
                                        float.TryParse(Prms[n], out m_model.ZSSMAX);
                                        break;
                                    case 7:
                                        float.TryParse(Prms[n], out m_model.SSALMAX);
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(" EFDC_Linkage:ReadSHOW()-> Error parsing (" + Path.GetFileName(fileName) + ")= " + ex.Message);
                        }
                    }
                }

                // The last two raw lines are dropped from the kept text: these are taken to be the
                // two data lines, so what remains is the comment block. A file of fewer than two
                // lines makes RemoveAt throw, and the catch below reports it as a read error.
                lines.RemoveAt(lines.Count - 1);
                lines.RemoveAt(lines.Count - 1);
                if (header.ContainsKey("Comments"))
                    header["Comments"] = string.Join(Environment.NewLine, lines.ToArray());

            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Writes the values from the Model's *.show settings to file
        /// </summary>
        /// <param name="fileName"></param>
        public void WriteShow(string destinationFolder, string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Both the show-cell check and the deepest-cell fallback need the grid, so nothing is
            // written until it is ready.
            if (!m_model.Grid.IsReady)
                return;

            string filePath = Path.Combine(destinationFolder, fileName);
            try
            {
                using (StreamWriter sw = new StreamWriter(filePath, false))
                {
                    sw.WriteLine("C #3  " + EFDC_Data.Version.ToString());
                    sw.WriteLine("C Project: " + m_model.ProjectTitle);
                    sw.WriteLine("C 1801");
                    sw.WriteLine("C Bottom cell value in DHM-EFDC visible output, defaults=3:");
                    sw.WriteLine("C 1=Top layer, 2=Bottom layer, 3=bottom active layer, 4=surface layer");
                    sw.WriteLine("C 1801 New Feature: t-series and profiles use same format as upH2O_v3");
                    bool validShowCell = false;
                    // The show cell must be inside the 1-based grid range and active before it is
                    // used.
                    if (m_model.ICShow >= 1 && m_model.ICShow <= m_model.Grid.IC)
                    {
                        if (m_model.JCShow >= 1 && m_model.JCShow <= m_model.Grid.JC)
                        {
                            Cell gridCell = m_model.Grid.Cell(m_model.ICShow, m_model.JCShow);
                            if (gridCell != null && gridCell.IsActive)
                            {
                                validShowCell = true;
                            }
                        }
                    }
                    if (!validShowCell)
                    {
                        Console.WriteLine("NOTICE: show cell is not active, using the deepest cell");
                        // The fallback picks the first cell with the greatest Depth. If no cell
                        // has Depth above 0, ICShow and JCShow keep their invalid values.
                        float checkTimeSerisCell = 0;
                        foreach (Cell cell in m_model.Grid.Cells)
                        {
                            if (cell.Depth > checkTimeSerisCell)
                            {
                                checkTimeSerisCell = cell.Depth;
                                m_model.ICShow = cell.Col;
                                m_model.JCShow = cell.Row;
                            }
                        }
                    }
                    // ISHPRT is kept at 1 or more, and NSHOWR is always written as 20 times it.
                    // Any NSHOWR read from file is replaced, so ISHPRT 50 gives NSHOWR 1000.
                    if (m_model.ISHPRT < 1) m_model.ISHPRT = 1;
                    m_model.NSHOWR = m_model.ISHPRT * 20;
                    sw.WriteLine("{0} {1} {2} {3} {4}", m_model.NSTYPE,
                        m_model.NSHOWR, m_model.ICShow, m_model.JCShow,
                        m_model.ISHPRT);
                    sw.WriteLine("{0}  {1}  {2}", m_model.ZSSMIN, m_model.ZSSMAX, m_model.SSALMAX);
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
            }
        }

        /// <summary>
        /// Imports the *.efdc input file that contains the information on the station locations and parameters for time series 
        /// linkage between EFDC and HSPF or WASP
        /// </summary>
        /// <param name="fileName">File location to import from</param>
        public void ReadSubset(string fileName, IODiagnostic diag)
        {
            string line;
            string[] Prms;
            string Comment = "";
            int np;
            int ns = 0;


            if (!File.Exists(fileName))
            {
                Console.WriteLine("NOTICE: " + fileName + " not found");
                return;
            }
            try
            {
                using (StreamReader sr = new StreamReader(fileName))
                {
                    #region Header Logic
                    do
                    {
                        line = sr.ReadLine().Trim();
                    } while (!sr.EndOfStream && (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));


                    Prms = Regex.Split(line, Utilities.DelimiterPattern);
                    np = Prms.Length;
                    int nss = 0;
                    while (!sr.EndOfStream)
                    {
                        try
                        {
                            if (np >= 1)
                            {
                                // The subset count comes from the first value of the current data
                                // line. Subsets are appended to the model's linkage list, so
                                // existing subsets are kept.
                                nSubsets = Utilities.ParseInt(Prms[0], nSubsets);

                                for (int nTS = 0; nTS < nSubsets; nTS++)
                                {
                                    do
                                    {
                                        line = sr.ReadLine().Trim();
                                    } while (!sr.EndOfStream && (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));
                                    Prms = Regex.Split(line, Utilities.DelimiterPattern);
                                    np = Prms.Length;
                                    Subset subset = new Subset();
                                    // Lines with fewer than six values add no subset, but the
                                    // station lines below still index Subsets[nTS]. That can point
                                    // to another subset or throw, and the catch only logs the
                                    // exception.
                                    if (np > 5)
                                    {
                                        // ns selects how each station is given: 1 means I/J grid
                                        // indices converted to cell centres, and any other value
                                        // means X/Y coordinates taken as they stand. Both ns and
                                        // nss keep the previous subset's values when this line
                                        // fails to parse.
                                        ns = Utilities.ParseInt(Prms[1], ns);
                                        subset.Julian = Utilities.ParseDbl(Prms[2], subset.Julian);
                                        subset.Duration = Utilities.ParseFlt(Prms[3], subset.Duration);
                                        subset.Interval = Utilities.ParseFlt(Prms[4], subset.Interval);
                                        nss = Utilities.ParseInt(Prms[5], nss);
                                        subset.Time = m_model.Timing.DateBase.AddDays(subset.Julian);
                                        m_model.Linkage.Subsets.Add(subset);
                                    }

                                    Location Loc = new Location();
                                    for (int nt = 0; nt < nss; nt++)
                                    {
                                        // Read in the next line
                                        do
                                        {
                                            line = sr.ReadLine().Trim();
                                        } while (!sr.EndOfStream && (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));

                                        np = InputUtilities.ParseDataLine(line, out Prms, out Comment, true);
                                        // For I/J input, stations whose indices do not match a
                                        // grid cell are dropped, so a subset can end up with fewer
                                        // locations than nss.
                                        if (ns == 1)
                                        {
                                            if (np > 1)
                                            {
                                                // X Y
                                                Cell cell = m_model.Grid.Cell(Utilities.ParseInt(Prms[0], 0), Utilities.ParseInt(Prms[1], 0));
                                                if (cell != null)
                                                {
                                                    Loc = new Location();
                                                    Loc.I = Utilities.ParseInt(Prms[0], 0);
                                                    Loc.J = Utilities.ParseInt(Prms[1], 0);
                                                    Loc.X = cell.Xc;
                                                    Loc.Y = cell.Yc;
                                                    Loc.Name = Comment;
                                                    m_model.Linkage.Subsets[nTS].Locations.Add(Loc);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (np > 1)
                                            {
                                                // X Y
                                                Loc = new Location();
                                                Loc.X = Utilities.ParseDbl(Prms[0], 0);
                                                Loc.Y = Utilities.ParseDbl(Prms[1], 0);
                                                Loc.Name = Comment;
                                                m_model.Linkage.Subsets[nTS].Locations.Add(Loc);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(" EFDC_linkage:ReadSubset()-> Error parsing (" + fileName + ")= " + ex.Message);
                        }
                        // Assign the next line
                        np = InputUtilities.ReadDataLine(sr, out Prms, out Comment);
                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Writes the current *.efdc time-series linkage information to file.
        /// </summary>
        /// <param name="filePath">Output file name to write</param>
        public void WriteSubset(string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (!m_model.Grid.IsReady)
                return;

            try
            {
                // Nothing is written until the grid is ready. Created under the name the reader opens (lower-cased, it was another file on Linux).
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    if (fileFormat == Constants.InputFormat.EEMS85)
                    {
                        sw.WriteLine("tslink PREPROCESSOR");
                        sw.WriteLine("TIME IN Julian");
                        sw.WriteLine("C1363 NOT USED # of time steps spent collecting data (model timestep), sum must == DAYTIMEZ/DTEM");
                        sw.WriteLine("C");
                        sw.WriteLine("C 2071 True sum of subset locations NCDPLOC");
                        sw.WriteLine("C");
                        sw.WriteLine("C 2073 Segments=async=0");
                        sw.WriteLine("C");
                        sw.WriteLine("C 1619 WARNING THERE ARE NO WASP PREFERENTIAL TRANSPORT LINKS");
                        sw.WriteLine("C 1364 These are the same values for the NCCLOC, NCCLSTP(1), NCTLOC, NCDPLOC for subsets #1.");
                        sw.WriteLine("C");
                        sw.WriteLine("C 1364   (None else used by EFDC except echoing values to file out4.out");
                        sw.WriteLine("C");
                        sw.WriteLine("C 1365 continuing of old technique new data gives tmpval too.");
                        sw.WriteLine("C");
                        sw.WriteLine("C 1623 time step DTEM() and the Gantt chart timeline (case BINESTW)");
                        sw.WriteLine("C");
                        sw.WriteLine("C(JSERO(ns),ISECZ(ns), TSS(nt,ns+4)TSS(nt,ns+5), NTSSSS(ns),IL,JL,  I,J,Xc,Yc, I,J,Xc,Yc, I,J s_locs-index) +sp-stuff");
                        sw.WriteLine("C");
                        sw.WriteLine("C 1635 new Subset= #  Julian=  Duration(DAYS)=  Interval(minutes)=  locs=");
                        sw.WriteLine("C 1362 Number of Time Series Subsets : NTSS");
                    }
                    else
                    {
                        sw.WriteLine("C Program ({0}.c) to make EFDC subset.inp EFDCDotNet--{1}", "subset", EFDC_Data.Version);
                        sw.WriteLine("C Project: " + m_model.ProjectTitle);
                        sw.WriteLine("C ----------");
                        sw.WriteLine("C 1599 ASSIGNS NCWASP AND NTSTXP FOR eems14:subr appropriate time/distance dependent");
                        sw.WriteLine("C 1599   stations: Ifile6=(snapshot)Ifile7=Not_assigned");
                        sw.WriteLine("C ----------");
                        sw.WriteLine("C 1598a SLOT TEST II INFORMATION");
                        sw.WriteLine("C");
                        sw.WriteLine("C 1598bb output link velocity to outreg5.joe, check pmt terms in tmpval output");
                        sw.WriteLine("C");
                        sw.WriteLine("C 1598g CALLING SUBTSXSZ - to write out visible TSXSZ graphic format");
                        sw.WriteLine("C 1364 These are the same values for the NCCLOC, NCCLSTP(1), NCTLOC, NCDPLOC for subsets #1.");
                        sw.WriteLine("C");
                        sw.WriteLine("C 1364   (None else used by EFDC except echoing values to file out4.out");
                        sw.WriteLine("C");
                        sw.WriteLine("C 1365 continuing of old technique new data gives tmpval too.");
                        sw.WriteLine("C");
                        sw.WriteLine("C 1623 time step DTEM() and the Gantt chart timeline (case BINESTW)");
                        sw.WriteLine("C");
                        sw.WriteLine("C(JSERO(ns),ISECZ(ns), TSS(nt,ns+4)TSS(nt,ns+5), NTSSSS(ns),IL,JL,  I,J,Xc,Yc, I,J,Xc,Yc, I,J s_locs-index) +sp-stuff");
                        sw.WriteLine("C");
                        sw.WriteLine("C 1597 P-H-Y-D-R-O-D-Y-N-A-M-I-C---C-H-E-C-K---T-E-S-T- Z-Pressure- TEST");
                        sw.WriteLine("C 1362 Number of Time Series Subsets : NTSS");
                    }
                    
                    // The count is taken from the list, and the subset number written per block is
                    // 1-based, counting up from 1.
                    sw.WriteLine("{0,-10:d}                    \"Number of Time Series Subsets : NTSS\"", m_model.Linkage.Subsets.Count);

                    int nTS = 0;

                    foreach (Subset TS in m_model.Linkage.Subsets)
                    {
                        nTS++;
                        sw.WriteLine("C---S---u---b---s---e---t----S---e---c---t---i---o---n---C");
                        // The second column is written as 0, so on read-back ns is never 1 and
                        // every station is taken as X/Y coordinates. This is why only X and Y are
                        // written below.
                        sw.WriteLine("{0,-10} {1,-10}    {2,11}   {3,12}  {4,17}  {5,15}", nTS, 0, TS.Julian, TS.Duration, TS.Interval, TS.Locations.Count);
                        if (fileFormat == Constants.InputFormat.EEMS85)
                        {
                            sw.WriteLine("INDEX    \"RI          RJ             X              Y         CUMDIST    I    J    L    K    NODE     FETCH CLASS  PARTICLE NAME\"");
                            sw.WriteLine("C");
                        }
                        else
                        {
                            sw.WriteLine("C Write 4åŸ since used to read back and thus style within boundaries is enforced.");
                            sw.WriteLine("C =================================================================================================================================");
                        }
                        
                        // Write all the time series XY stations
                        foreach (Location Loc in TS.Locations)
                        {
                            // Show X/Y location
                            sw.Write(" {0,15:0.000} {1,15:0.000} ", Loc.X, Loc.Y);
                           

                            // Show the Station ID
                            sw.WriteLine(" {0,-45}", Loc.Name);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, true);
            }
        }
        #endregion
    }
}
