/*
 * Reads and writes two text input files, each made of a block of header lines followed by repeated
 * data series: hydraulic control series (ControlDataSeries) and hydraulic structure lookup tables
 * (LookupTableDataSeries). Each reader keeps every header line in its class's static header list,
 * along with the last *FORMAT line it sees. It then loops, parsing a series header line, letting
 * the series object read its own rows from the same reader, and reading the next line. Each writer
 * emits a header, then for non-EEMS85 formats the format line taken from the first series, then
 * every series in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace EVRALIX.EFDC
{
    public class HydraulicControlData : EFDC_Data
    {
        /// <summary>
        /// Shared static state, filled by ReadFromFile and read back by FileHeader, so an EEMS85
        /// read followed by a write can reproduce the captured header; every caller of this class
        /// shares the one list.
        /// </summary>
        public static List<string> header = new List<string>();

        public static string FileHeader(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            string strOut;

            using (StringWriter strw = new StringWriter())
            {
                if (fileFormat == Constants.InputFormat.EEMS85)
                {
                    // The captured header is reused only when at least one line was read and its
                    // first line is longer than HeaderLengthCheck; otherwise the built-in EEMS85
                    // text below is written instead.
                    if (header.Count > 0 && header[0].Length > HeaderLengthCheck)
                    {
                        strw.Write(CommonLib.printOriginalHeader(header));
                    }
                    else
                    {
                        // ColumnHeader ends with a line break, so it is trimmed to keep the final
                        // WriteLine from adding a blank line.
                        string strColumn = Utilities.TrimCRLF(ColumnHeader());
                        strw.WriteLine(" ***********WASP5 HCD FILE, ALL VERSIONS **************" + DateTime.Now.ToShortDateString());
                        strw.WriteLine(" ********EFDC HYDRAULIC CONTROL DATA SHEET 5 INPUT FILE (LINK)");
                        strw.WriteLine(" *********CHANGE LOG (FOR REFERENCE ONLY, NO LONGER USED)");
                        strw.WriteLine(" ***   NOV/25/94     Initial writing by Tim Wool EPA RED (TTI)");
                        strw.WriteLine(" ********************************************************************************************");
                        strw.WriteLine(" **  Collects & transfers hyd control data to tributary, discharge & diversion arrays");
                        strw.WriteLine(" ********************************************************************************************");
                        strw.WriteLine(" *ILTYP   IUTYP   KSBRKA KSBRKD  KFTTL  TOPEL  WIDTH     CD    PIPE    PART    MULT    BDH");
                        strw.WriteLine(" *NQCTLQ  NQCTLX  NQCTLT NWEIRS  NGTSOP  NCTLTS  NASER  MACHECK ICP4T  DSNU   INITVF ");
                        strw.WriteLine(" *[QCTLQ] [QCTLX] [QCTLT] [QCTLN] [QCTLM] ");
                        strw.WriteLine(" *ITPOWT  ITPUWV  ICSPUTIC NCPUA   NTPOPUV NCPUBM  ICLPUV  KSPZQ2  ISDVFC NTMSDVF");
                        strw.WriteLine(" *ICLPV");
                        strw.WriteLine(" *");
                        strw.WriteLine(" *REGULAR/SMARTWEIR Params");
                        strw.WriteLine(" *TSODSS  TIMELS S1  S2  S3  S4  S5  QCTLMX QCTLMN  BCHE_CTL");
                        strw.WriteLine(strColumn);
                    }

                }
                else
                {
                    string strColumn = Utilities.TrimCRLF(ColumnHeader());
                    // The non-EEMS85 header is a fixed set of comment lines carrying the version
                    // and project title, followed by the column labels.
                    strw.WriteLine(UserIO.COMMENT1, Header.VERSION_SYMBOL, EFDC_Data.Version);
                    strw.WriteLine(UserIO.COMMENT1, Header.PROJECT_SYMBOL, model.ProjectTitle);
                    strw.WriteLine(UserIO.COMMENT1);
                    strw.WriteLine(UserIO.COMMENT1, Header.COLUMN_SYMBOL);
                    strw.WriteLine(UserIO.COMMENT1, Header.FORMAT_SYMBOL);
                    strw.WriteLine(UserIO.COMMENT1, Header.RGLR_SWR_COLUMN_SYMBOL);
                    strw.WriteLine(UserIO.COMMENT1, Header.GRID_COLUMN_SYMBOL);
                    strw.WriteLine(UserIO.COMMENT1, Header.JSON_SYMBOL);
                    strw.WriteLine(strColumn);
                }
                strOut = strw.ToString();
            }
            return strOut;
        }

        public static string ColumnHeader()
        {
            using (StringWriter strw = new StringWriter())
            {
                // A single line of column labels, shared by both header branches of FileHeader.
                strw.WriteLine("  I    IU     KA     KD      IS      TWID varSBC      SHAPE   FPIPE  PLFA0   PW      BDH1     H2          H3          H4        HALGT     KC     KE    KF    CLOS       QCTLDT   QFCTD1    QCTLD3     ICNFED    ICNFPD    ICLFEE    ICNFEV  BETAV      BTAV     ADCYV    HDIH0V     HDIH2V    BDH1     FWSAV    FBRV     TTGSDV");
                return strw.ToString();
            }
        }

        /// <summary>
        /// nser of -1 reads every series and a positive nser stops once Data holds that many; zero
        /// or any other negative value reads no series, since the loop condition is false from the
        /// start.
        /// </summary>
        public static void ReadFromFile(Model model, List<ControlDataSeries> Data, string filePath, IODiagnostic diag, int nser = -1)
        {
            filePath = CheckFilePath(filePath, Constants.MASK_INPUT_QCTL_OPT);

            // When the file is absent the method returns early, and both Data and header keep
            // whatever they held before.
            if (!File.Exists(filePath))
            {
                Console.WriteLine("Missing {0} cannot read", Path.GetFileName(m_filename));
                return;
            }

            int i = 0, j;

            string[] parts;
            string[] formats = null;

            string name;


            string strData = "";
            try
            {
                using (StreamReader fi = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    ++i; // 0 = first line of file
                    header.Clear();
                    // Reads at least one line and stores every line in header, including the first
                    // one that is non-empty and does not start with a comment character; that line
                    // stays in strData as the first series header, and it is the reason the last
                    // header entry is dropped after reading.
                    do
                    {
                        strData = fi.ReadLine();
                        header.Add(strData); //capture header

                        // strData is not trimmed here, so a *FORMAT line with leading spaces is
                        // not recognised; if several such lines appear, the last one wins.
                        if (strData.ToUpper().StartsWith("*FORMAT"))
                        {
                            // Substring(8) skips the seven characters of "*FORMAT" plus the one
                            // after it, e.g. "*FORMAT: F10.3,I5" yields "F10.3" and "I5".
                            formats = Regex.Split(strData.Substring(8).Trim(), @",");
                        }

                    } while (!fi.EndOfStream && (string.IsNullOrEmpty(strData) || Utilities.Comments.Contains(strData[0])));

                    int id = 0;
                    Data.Clear();
                    ControlDataSeries series;
                    // The loop stops at end of stream, at a blank line, or once the nser limit is
                    // reached.
                    while (!fi.EndOfStream && !string.IsNullOrWhiteSpace(strData) && (nser == -1 || (nser > 0 && Data.Count < nser)))
                    {
                        // Ids are handed out before a series is known to be kept, so if the second
                        // series has no rows, Data ends up holding ids 0 and 2.
                        series = new ControlDataSeries(id++);
                        // Set Formats
                        SetFormats(series, formats);

                        int nRet = InputUtilities.ParseDataLine(strData, out parts, out name, true);

                        // Taken together, the two tests accept any non-empty name, whitespace-only
                        // names included.
                        if (!string.IsNullOrWhiteSpace(name) || !string.IsNullOrEmpty(name))
                            series.Name = name;

                        // Read Values
                        if (nRet > 9)
                        {
                            // Needs at least ten fields: input type, row count, time scale, time
                            // offset, then six values stored in MiscData from parts[4] to
                            // parts[9].
                            series.InType = Utilities.ParseInt(parts[0], series.InType);
                            series.RowCnt = Utilities.ParseInt(parts[1], series.RowCnt);

                            series.TimeScale = Utilities.ParseDbl(parts[2], series.TimeScale);
                            series.TimeOffset = Utilities.ParseDbl(parts[3], series.TimeOffset);

                            // MiscData is sized to exactly six entries before it is filled.
                            ArrayResize.Resize1D(ref series.MiscData, 6);

                            for (j = 0; j < 6; ++j)
                                series.MiscData[j] = Utilities.ParseFlt(parts[4 + j], series.MiscData[j]);
                        }

                        // Series whose row count is not positive are dropped, which includes lines
                        // with ten or fewer fields, where RowCnt keeps its constructed value; the
                        // next line read is then treated as the next series header.
                        if (series.RowCnt > 0)
                        {
                            // The series consumes its own rows from the shared reader, leaving the
                            // stream positioned so that the following ReadLine returns the next
                            // series header.
                            series.ReadFromFile(fi);
                            Data.Add(series);
                        }

                        strData = fi.ReadLine();
                    }
                }
            }
            catch (Exception e)
            {
                // Any parse or I/O failure ends the read with the series added so far left in
                // Data.
                CommonLib.ShowReadWriteFileError(m_filename, e, true);
            }

            //  need to remove header record because last table is read
            //  by special routine, not routine handling other records
            //  The last record is the read / write shape data record
            if (header.Count > 0)
                header.RemoveAt(header.Count - 1);

        }

        /// <summary>
        /// An empty list returns before the file is opened, so an existing file is left untouched.
        /// </summary>
        public static void WriteToFile(Model model, List<ControlDataSeries> data, string filePath, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            if (data.Count == 0) return;

            filePath = CheckFilePath(filePath, Constants.MASK_INPUT_QCTL_OPT);

            try
            {
                // The StreamWriter replaces any existing file content.
                using (StreamWriter fo = new StreamWriter(filePath /* not lower-cased: on Linux names differ by case */))
                {
                    string strH = Utilities.TrimCRLF(FileHeader(model, format));
                    fo.WriteLine(strH);
                    if (format != Constants.InputFormat.EEMS85)
                    {
                        // The format line is taken from the first series only, so every series is
                        // written under data[0]'s formats.
                        WriteSeriesFormats(fo, data[0]);
                    }

                    //Time step
                    foreach (var dat in data)
                        dat.WriteToFile(fo);
                }
            }
            catch (Exception e)
            {
                // A failure partway through can leave a partly written file behind.
                CommonLib.ShowReadWriteFileError(filePath, e, true);

                return;
            }
        }

    }


    /// <summary>
    /// Реализация hydraulic structures
    /// </summary>
    public class HydraulicStructureData : EFDC_Data
    {
        /// <summary>
        /// Holds the lines captured by the most recent ReadFromFile of this class.
        /// </summary>
        public static List<string> header = new List<string>();

        /// <summary>
        /// Unlike the control file, the EEMS85 branch always writes fixed text and never reuses the
        /// captured header list.
        /// </summary>
        public static string FileHeader(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            using (StringWriter strw = new StringWriter())
            {
                if (fileFormat == Constants.InputFormat.EEMS85)
                {
                    strw.WriteLine(" Hydraulic Structure File (.HYDSTRUCT.INP) (rev 8.4.08.14)           date: " + DateTime.Now.ToShortDateString());
                    strw.WriteLine(" EFDC HYDARULIC STRUCTURE INPUT DATA    (LINK)");
                    strw.WriteLine(" ****DATE    CODE    COMMENT");
                    strw.WriteLine(" *");
                    strw.WriteLine(" *  12/07/06   RSC   INITIAL CODING");
                    strw.WriteLine(" *  08/14/08   STig  Added branching structure options, ");
                    strw.WriteLine(" *                   static gate control, new sort function");
                    strw.WriteLine(" *                   and improved control table inputs ");
                    strw.Write(" *  07/14/10   BB    ADDED READ CAPABILITIES WITH BARLAG METHOD");
                }
                else
                {
                    strw.WriteLine(UserIO.COMMENT1, Header.VERSION_SYMBOL, EFDC_Data.Version);
                    strw.WriteLine(UserIO.COMMENT1, Header.PROJECT_SYMBOL, model.ProjectTitle);
                    strw.WriteLine(UserIO.COMMENT1, Header.SERIES_SYMBOL);
                    strw.WriteLine(UserIO.COMMENT1, Header.COLUMN_SYMBOL);
                    strw.WriteLine(UserIO.COMMENT1, Header.FORMAT_SYMBOL);
                    strw.WriteLine(UserIO.COMMENT1, Header.UNIT_SYMBOL);
                    strw.WriteLine(UserIO.COMMENT1, Header.JSON_SYMBOL);
                    // The header ends with the separator line, trimmed so that the caller's
                    // WriteLine adds the only line break.
                    strw.Write(Utilities.TrimCRLF(UserIO.SEPARATOR));
                }
                return strw.ToString();
            }
        }

        /// <summary>
        /// The reader argument is not used here; idx is the 1-based series count from the caller
        /// and is used only to build a default name such as "LTS Series 3".
        /// </summary>
        public static void ReadSeriesHeader(StreamReader fi, string strData, LookupTableDataSeries series, int idx)
        {
            string[] cParts;
            string name;

            int nret = InputUtilities.ParseDataLine(strData, out cParts, out name, true);

            series.Name = !string.IsNullOrEmpty(name) ? name : string.Format("LTS Series {0}", idx);

            // At least nine fields are required; with fewer, only the name is set and RowCnt keeps
            // its constructed value.
            if (nret > 8)
            {
                // int.TryParse sets the target to 0 when a field does not parse, whereas the
                // ParseDbl calls are given the current value.
                int.TryParse(cParts[0], out series.InType);
                int.TryParse(cParts[1], out series.MQCTL);

                // The third through sixth fields are parsed twice, once into the HCTL values and
                // again into TimeOffset, TimeScale, ValueOffset and ValueScale, so both sets hold
                // the same four numbers.
                series.HCTLUA = Utilities.ParseDbl(cParts[2], series.HCTLUA);
                series.HCTLUM = Utilities.ParseDbl(cParts[3], series.HCTLUM);
                series.HCTLDA = Utilities.ParseDbl(cParts[4], series.HCTLDA);
                series.HCTLDM = Utilities.ParseDbl(cParts[5], series.HCTLDM);
                series.RMULADJ = Utilities.ParseDbl(cParts[6], series.RMULADJ);
                series.ADDADJ = Utilities.ParseDbl(cParts[7], series.ADDADJ);
                series.AQCTL = Utilities.ParseDbl(cParts[8], series.AQCTL);

                //for compatibility with Qctl Series
                series.TimeOffset = Utilities.ParseDbl(cParts[2], series.TimeOffset);
                series.TimeScale = Utilities.ParseDbl(cParts[3], series.TimeScale);
                series.ValueOffset = Utilities.ParseFlt(cParts[4], series.ValueOffset);
                series.ValueScale = Utilities.ParseFlt(cParts[5], series.ValueScale);

                // The table's row count comes from MQCTL, so rows are read only when that value is
                // positive.
                series.RowCnt = series.MQCTL;
            }
            else
            {
                Console.WriteLine("Missing values for series {0}", strData);
            }
        }

        /// <summary>
        /// lyrCnt is passed to every series constructor; a missing file returns silently, leaving
        /// data and header unchanged.
        /// </summary>
        public static void ReadFromFile(Model model, List<LookupTableDataSeries> data, int lyrCnt, string filePath, IODiagnostic diag, int nser = -1)
        {
            filePath = CheckFilePath(filePath, Constants.MASK_INPUT_HSTRUCT_OPT);

            if (!File.Exists(filePath))
                return;

            int i = 0;
            string strData = "";
            string[] formats = null;


            try
            {
                using (StreamReader fi = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    ++i; // 0 = first line of file

                    header.Clear();
                    do
                    {
                        string strTmp = fi.ReadLine();
                        // Matching uses the trimmed line, but header keeps the untrimmed text so
                        // that the original spacing is preserved.
                        strData = strTmp.Trim();
                        header.Add(strTmp);

                        if (strData.ToUpper().StartsWith("*FORMAT"))
                        {
                            formats = Regex.Split(strData.Substring(8).Trim(), @",");
                        }
                    } while (!fi.EndOfStream && (string.IsNullOrEmpty(strData) || Utilities.Comments.Contains(strData[0])));

                    int j = 0, k = 0;
                    data.Clear();
                    LookupTableDataSeries series;
                    // Unlike the control reader, every parsed series is added, including those
                    // with no rows.
                    while (!fi.EndOfStream && !string.IsNullOrWhiteSpace(strData) && (nser == -1 || (nser > 0 && data.Count < nser)))
                    {
                        // k is the 1-based series count used for default names and NQCTLT, while j
                        // supplies 0-based ids.
                        k++;
                        series = new LookupTableDataSeries(lyrCnt, j++);
                        // Set Formats
                        SetFormats(series, formats);
                        ReadSeriesHeader(fi, strData, series, k);
                        // Read Values
                        if (series.RowCnt > 0)
                        {
                            // The series reads its table rows from the shared reader and is given
                            // the model as well.
                            series.ReadFromFile(model, fi);
                        }
                        data.Add(series);

                        strData = fi.ReadLine();
                    }

                    // NQCTLT is set to the number of series read; header always holds at least one
                    // line at this point, since the do-loop ran, so dropping its last entry cannot
                    // underflow.
                    model.NQCTLT = k;  //set here so models run... this gets overwritten elsewhere
                    //  need to remove header record because last table is read
                    //  by special routine, not routine handling other records.
                    //  The last record contains the column headers for data.
                    header.RemoveAt(header.Count - 1);

                }
            }
            catch (Exception e)
            {
                // On failure, the series already added stay in data, and NQCTLT and the header
                // trim may not have run.
                CommonLib.ShowReadWriteFileError(m_filename, e, true);
            }
        }

        /// <summary>
        /// Follows the same order as the control writer, but each series write is also given the
        /// model.
        /// </summary>
        public static void WriteToFile(Model model, List<LookupTableDataSeries> data, string filePath, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            if (data.Count == 0)
            {
                return;
            }

            filePath = CheckFilePath(filePath, Constants.MASK_INPUT_HSTRUCT_OPT);

            try
            {
                using (StreamWriter fo = new StreamWriter(filePath /* not lower-cased: on Linux names differ by case */))
                {
                    string strH = Utilities.TrimCRLF(FileHeader(model, format));
                    fo.WriteLine(strH);

                    if (format != Constants.InputFormat.EEMS85)
                    {
                        WriteSeriesFormats(fo, data[0]);
                    }

                    //Time step
                    foreach (var dat in data)
                    {
                        dat.WriteToFile(fo, model);
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(filePath, e, false);

                return;
            }
        }

    }
}
