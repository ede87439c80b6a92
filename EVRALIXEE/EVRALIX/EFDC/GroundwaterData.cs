using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;


using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EFDC
{
    #region Data Properties from QWGViewer

    /// <summary>
    /// Class to store and hold Groundwater data
    /// </summary>
    public class GroundwaterData : EFDC_Data
    {
        /// <summary>
        /// This is shared static state: every read clears it and refills it, and FileHeader reads
        /// it back for EEMS85 output.
        /// </summary>
        public static List<string> header = new List<string>();

        public static void GetFileName()
        {
            m_filename = FileNames.GroundwaterFileName;
        }

        /// <summary>
        /// A file header for output files that is copied from EFDC source code
        /// </summary>
        public static string FileHeader(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            using (var header = new StringWriter())
            {
                if (fileFormat == Constants.InputFormat.EEMS85)
                {
                    // A header read from the file is written back unchanged only for EEMS85, and
                    // only when its first line is longer than HeaderLengthCheck; otherwise a
                    // standard header is generated.
                    if (GroundwaterData.header.Count > 0 && GroundwaterData.header[0].Length > HeaderLengthCheck)
                    {
                        return CommonLib.printOriginalHeader(GroundwaterData.header);
                    }

                    if (model.IsEFDC_GVC)
                    {
                        header.WriteLine("C                       EFDC DATA FILE May 2024");
                        header.WriteLine("C	  Description of Transport Forcing File for Model Version EFDC+ - GVC.2024.07 as Input Format EEMS85");
                        header.WriteLine("C");
                        header.WriteLine("C  >>> Any line beginning with the letter C in the first column is a comment line.");
                        header.WriteLine("C  >>> Any line with ! as the first non-blank character is a comment line.");
                        header.WriteLine("C  >>> Any text after ! is a comment.");
                        header.WriteLine("C  >>> Within each file, the order of the inputs must not be changed.");
                        header.WriteLine("C  >>> Although each line is shown with 80 characters or less, there is no such 80-character line length");
                        header.WriteLine("C	      limit on the actual input files.  In fact, some items may require much longer input lines");
                        header.WriteLine("C");
                    }
                    else
                    {
                        header.WriteLine("C                       EFDC DATA FILE May 2024");
                        header.WriteLine("C	  Description of Transport Forcing File for Model Version EEMS v 3.0 as Input Format EEMS85");
                        header.WriteLine("C");
                        header.WriteLine("C  >>> Any line beginning with the letter C in the first column is a comment line.");
                        header.WriteLine("C  >>> Any line with ! as the first non-blank character is a comment line.");
                        header.WriteLine("C  >>> Any text after ! is a comment.");
                        header.WriteLine("C  >>> Within each file, the order of the inputs must not be changed.");
                        header.WriteLine("C  >>> Although each line is shown with 80 characters or less, there is no such 80-character line length");
                        header.WriteLine("C	      limit on the actual input files.  In fact, some items may require much longer input lines");
                        header.WriteLine("C");
                    }
                }
                else
                {
                    header.WriteLine("C                       EFDC INPUT DATA SETS VERSION 2007-01");
                    header.WriteLine("C	  Description of Transport Forcing File for Model Version EEMS v 1.0 as Input Format EEMS10");
                    header.WriteLine("C");
                    header.WriteLine("C  >>> Any line beginning with the letter C in the first column is a comment line.");
                    header.WriteLine("C  >>> Any line with ! as the first non-blank character is a comment line.");
                    header.WriteLine("C  >>> Any text after ! is a comment.");
                    header.WriteLine("C  >>> Within each file, the order of the inputs must not be changed.");
                    header.WriteLine("C  >>> Although each line is shown with 80 characters or less, there is no such 80-character line length");
                    header.WriteLine("C	      limit on the actual input files.  In fact, some items may require much longer input lines");
                    header.WriteLine("C  >>> Comments will be stripped from the input files by Fortran subroutine READ2");
                    header.WriteLine("C");
                }

                // return the file header
                return header.ToString();
            }
        }

        /// <summary>
        /// Read file and store data
        /// </summary>
        public static void ReadFromFile(Model model, List<GroundwaterDataSeries> Data, int LayerCount, 
            string filePath, IODiagnostic diag)
        {
            GetFileName();

            // The resolved path is used only for the existence check and for opening the file;
            // errors are reported by m_filename.
            filePath = CheckFilePath(filePath, m_filename);

            // A missing file returns without clearing Data or the header, so values from an
            // earlier read stay in place.
            if (!File.Exists(filePath))
                return;

            int ln = 0;
            string line = "";
            string[] formats = null;

            try
            {
                using (StreamReader stream = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Count the file row
                    ln++;

                    header.Clear();

                    // read header until start of data column
                    do
                    {
                        string rawLine = stream.ReadLine();

                        // ReadLine returns null at end of stream, so a file with no lines at all
                        // throws here and is reported through the catch rather than read as empty.
                        line = rawLine.Trim();
                        header.Add(rawLine);

                        //check for date formats of interact and intern line.
                        //  S0F IPRT 5 4048 0 8 10 5
                        if (line.ToUpper().StartsWith("S1F"))
                        {
                            // Substring(8) skips the fixed-width "S1F" tag and the text after it,
                            // so everything that follows is taken as the date-format tokens; a
                            // line shorter than 8 characters throws here and the read stops in the
                            // catch below.
                            string[] dateFormatLine = Regex.Split(line.Substring(8).Trim(), @"\s+");

                            formats = dateFormatLine;
                        }

                    } while (!stream.EndOfStream && (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));

                    // Count the series matrix
                    int ns = 0;

                    // clear the time series array
                    Data.Clear();

                    // get next non-frist line
                    line = stream.ReadLine();

                    // step through each series data matrix
                    while ((!stream.EndOfStream) && (!string.IsNullOrWhiteSpace(line)))
                    {
                        // create new series matrix;
                        GroundwaterDataSeries qwgDts = new GroundwaterDataSeries(model, LayerCount, ns++);

                        // Every series gets the same format tokens from the S1F line; when the
                        // file has no such line, formats stays null.
                        SetFormats(qwgDts, formats);

                        // read series header containing row and column counts
                        qwgDts.ReadSeriesHeader(stream, line);

                        // only read data if time series data is provided
                        if (qwgDts.RowCnt > 0)
                        {
                            // read the entire time matrix for current selected time series
                            qwgDts.ReadFromFile(stream);

                            // Add the series to the array
                            Data.Add(qwgDts);
                        }

                        line = stream.ReadLine();
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(m_filename, e);
            }

            // The header loop always stores the first data line it stops on; dropping the last
            // entry leaves only comment and blank lines. On an empty header this is skipped.
            if (header.Count > 0)
                header.RemoveAt(header.Count - 1);
        }

        /// <summary>
        /// Read file and store data
        /// </summary>
        public static void ReadFromFilebk(Model model, List<GroundwaterDataSeries> Data, int LayerCount, 
            string filePath, IODiagnostic diag)
        {
            GetFileName();

            filePath = CheckFilePath(filePath, m_filename);

            if (!File.Exists(filePath))
                return;

            string line = "";

            using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (BufferedStream bs = new BufferedStream(fs))
                {
                    try
                    {
                        using (StreamReader stream = new StreamReader(bs))
                        {
                            header.Clear();

                            // read header until start of data column
                            do
                            {
                                string rawLine = stream.ReadLine();

                                line = rawLine.Trim();
                                header.Add(rawLine);
                            } while (!stream.EndOfStream && (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));

                            // Count the series matrix
                            int ns = 0;

                            // clear the time series array
                            Data.Clear();

                            // get next non-frist line
                            line = stream.ReadLine();

                            // step through each series data matrix
                            while ((!stream.EndOfStream) && (!string.IsNullOrWhiteSpace(line)))
                            {
                                // create new series matrix;
                                GroundwaterDataSeries qwgDts = new GroundwaterDataSeries(model, LayerCount, ns++);

                                // read series header containing row and column counts
                                qwgDts.ReadSeriesHeader(stream, line);

                                // only read data if time series data is provided
                                if (qwgDts.RowCnt > 0)
                                {
                                    // read the entire time matrix for current selected time series
                                    qwgDts.ReadFromFile(stream);

                                    // Add the series to the array
                                    Data.Add(qwgDts);
                                }

                                line = stream.ReadLine();
                            }

                            // close stream
                            stream.Close();

                            // remove last carriage return in header string
                            header.RemoveAt(header.Count - 1);
                        }
                        return;
                    }
                    catch (Exception e)
                    {
                        CommonLib.ShowReadWriteFileError(m_filename, e);
                        return;
                    }
                }
            }
        }


        /// <summary>
        /// Write results to File
        /// </summary>
        public static void WriteToFile(Model model, List<GroundwaterDataSeries> data, string filePath, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            // exit if empty
            if (data == null || data.Count == 0)
                return;

            GetFileName();

            filePath = CheckFilePath(filePath, m_filename);

            try
            {
                // Created under the name the reader opens (lower-cased, it was another file on Linux).
                using (StreamWriter stream = new StreamWriter(filePath))
                {
                    // file header
                    string header = Utilities.TrimCRLF(FileHeader(model, format));
                    stream.WriteLine(header);

                    // EEMS85 output omits the series format block; other formats take it from the
                    // first series only, so every series is written with that format.
                    if (format != Constants.InputFormat.EEMS85)
                        WriteSeriesFormats(stream, data[0]);

                    // write the total number of values
                    stream.WriteLine("C No. of Underlying Confining Bed Seepage Time Series");
                    // The series count line has to come before the series blocks, because the
                    // reader expects the series to follow it in order.
                    stream.WriteLine(data.Count);

                    foreach (GroundwaterDataSeries group in data)
                    {
                        group.WriteToFile(stream);
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(filePath, e);
            }
        }
    }
    #endregion

#region Transport Data Properties
    /// <summary>
    /// Class to store and hold Transport parameter data
    /// </summary>
    public class TransportData : EFDC_Data
    {
        /// <summary>
        /// Holds the raw header text for each transport file, keyed by file name; it is reset to
        /// empty before each read.
        /// </summary>
        public static Dictionary<string, string> header = new Dictionary<string, string>();

        public static void InitializeHeaderArray()
        {
            header.Clear();
            // Dictionary.Add throws if two file-name constants are equal, so the three names must
            // differ.
            header.Add(FileNames.SalinityFileName, "");
            header.Add(FileNames.TempFileName, "");
            header.Add(FileNames.DyeFileName, "");
        }

        public static void GetFileName(DataSeriesType type)
        {
            // Types other than the three listed leave m_filename as it was set by the previous
            // call.
            switch (type)
            {
                case DataSeriesType.Salinity:
                    m_filename = FileNames.SalinityFileName;
                    break;

                case DataSeriesType.Temp:
                    m_filename = FileNames.TempFileName;
                    break;

                case DataSeriesType.Dye:
                    m_filename = FileNames.DyeFileName;
                    break;
            };
        }

        /// <summary>
        ///  Transport file header in EE
        /// </summary>
        public static string FileHeader(Model model, List<TransportDataSeries> data, DataSeriesType type, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            GetFileName(type);

            // text output buffer
            using (var header = new StringWriter())
            {
                // write main header
                header.WriteLine(EFDC_Data.FileHeader(model, fileFormat));

                // write column header
                if (data != null && data.Count > 0)
                    header.Write(data[0].ColumnHeaders(model));

                // return the file header
                return header.ToString();
            }
        }

        /// <summary>
        /// Read file and store data
        /// </summary>
        public static void ReadFromFile(List<TransportDataSeries> data, DataSeriesType type, int LayerCount, string filePath, 
            IODiagnostic diag, int nser = -1)
        {
            GetFileName(type);

            filePath = CheckFilePath(filePath, m_filename);

            // A missing file returns without clearing data or the stored header, so values from an
            // earlier read stay in place.
            if (!File.Exists(filePath))
                return;

            List<string> header = new List<string>();

            // The entry is cleared before reading so that a failed read does not leave an old
            // header behind. The indexer also adds a key that is missing.
            TransportData.header[m_filename] = "";

            if (diag != null)
                diag.Text = "Reading: " + m_filename;

            int ln = 0;
            string line = "";
            string[] formats = null;

            try
            {
                using (StreamReader stream = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Count the file row
                    ln++;

                    // read header until start of data column
                    do
                    {
                        string rawLine = stream.ReadLine();

                        line = rawLine.Trim();
                        header.Add(rawLine);

                        //check for date formats of interact and intern line.
                        //  S0F IPRT 5 4048 0 8 10 5
                        if (line.ToUpper().StartsWith("S1F"))
                        {
                            // Substring(8) skips the fixed-width "S1F" tag and the text after it,
                            // so the rest is split on whitespace into format tokens; a line
                            // shorter than 8 characters throws and the catch ends the read.
                            string[] dateFormatLine = Regex.Split(line.Substring(8).Trim(), @"\s+");

                            formats = dateFormatLine;
                        }

                    } while (!stream.EndOfStream && (string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])));

                    // Count the series matrix
                    int ns = 0;

                    // clear the time series array
                    data.Clear();

                    // step through each series data matrix
                    while ((!stream.EndOfStream) && 
                        (!string.IsNullOrWhiteSpace(line)) && 
                        ((nser == -1) || (nser > 0 && data.Count < nser)))
                    {
                        // create new series matrix;
                        TransportDataSeries tranDts = new TransportDataSeries(type, LayerCount, ns++);

                        // Every series gets the same format tokens from the S1F line; when the
                        // file has no such line, formats stays null.
                        SetFormats(tranDts, formats);

                        // read series header containing row and column counts
                        EFDC_Data.ReadSeriesHeader(stream, line, tranDts);

                        // only read data if time series data is provided
                        if (tranDts.RowCnt > 0)
                        {
                            // read the entire time matrix for current selected time series
                            tranDts.ReadFromFile(stream);
                            
                            // Add the series to the array
                            data.Add(tranDts);
                        }

                        line = stream.ReadLine();
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(m_filename, e);
            }

            // remove last carriage return in header string
            if (header.Count > 0)
                header.RemoveAt(header.Count - 1);

            TransportData.header[m_filename] = string.Join(Environment.NewLine, header.ToArray());
        }


        /// <summary>
        /// Write results to File
        /// </summary>
        public static void WriteToFile(Model model, List<TransportDataSeries> data, DataSeriesType type, string filePath, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            // exit if empty
            if (data == null || data.Count == 0)
                return;

            // File Name
            GetFileName(type);

            filePath = CheckFilePath(filePath, m_filename);

            try
            {
                // Created under the name the reader opens (lower-cased, it was another file on Linux).
                using (StreamWriter stream = new StreamWriter(filePath))
                {
                    stream.WriteLine(FileHeader(model, data, type, format));

                    // EEMS85 output omits the series format block; other formats take it from the
                    // first series only, so every series is written with that format.
                    if (format != Constants.InputFormat.EEMS85)
                        WriteSeriesFormats(stream, data[0]);

                    foreach (TransportDataSeries group in data)
                    {
                        group.WriteToFile(stream);
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(filePath, e);
            }
        }
    }

    #endregion
}
