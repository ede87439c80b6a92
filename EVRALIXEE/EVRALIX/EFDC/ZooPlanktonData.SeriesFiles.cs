/*
 * Reads and writes zooplankton boundary-condition time series files named zoosrBC<n>.inp, one file
 * per zooplankton group, all sharing a single list of water-quality series. When reading,
 * ReadFromFile walks the groups, and ReadFromZooSRFile keeps the comment header text and parses
 * each series header. ReadOneClass then fills that series' rows into a class slot worked out from
 * the group number and the algae count. Series are created until the list holds as many as CWQSR
 * has entries; after that, existing series are refilled by position, so later group files add a
 * class slot to series the earlier files created. WriteToFile reverses this, writing one file per
 * class from the slot index1 + (classCount − class count). The static EFDC_Data.m_filename is set
 * before each file and is used in the read error report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
namespace EVRALIX.EFDC
{
    /// <summary>
    /// Every member shown is static and works only on the model, reader, writer or list passed in.
    /// </summary>
    public class ZooPlanktonData : BCSeriesData
    {
        /// <summary>
        /// To read file header for the new EEMS 10.2 format
        /// </summary>
        public static void ReadSeriesHeader(System.IO.StreamReader fi, string strData, TransportDataSeries series, int clsid)
        {
            string[] strParts;
            string strComment = "";
            // Splits the header line into fields plus any trailing comment text; nCount is the
            // field count checked below.
            int nCount = InputUtilities.ParseDataLine(strData, out strParts, out strComment, true);            
            // The whole test reduces to a non-empty check, so a whitespace-only comment still
            // replaces the series name.
            if(!(String.IsNullOrWhiteSpace(strComment) && String.IsNullOrEmpty(strComment)))
            { 
             series.Name = strComment;

            }
            if (nCount > 5)
            {
                // Type, RowCnt, TimeScale, TimeOffset, ValueScale, ValueOffset
                series.InType = Utilities.ParseInt(strParts[0], series.InType);
                // Any positive type turns on weighting, which makes the next file line a row of
                // per-column weights.
                series.IsWeighting = series.InType > 0;
                // Each parse gets the current property value as its fallback argument.
                series.RowCnt = Utilities.ParseInt(strParts[1], series.RowCnt);
                series.TimeScale = Utilities.ParseDbl(strParts[2], series.TimeScale);
                series.TimeOffset = Utilities.ParseDbl(strParts[3], series.TimeOffset);
                series.ValueScale = Utilities.ParseFlt(strParts[4], series.ValueScale);
                series.ValueOffset = Utilities.ParseFlt(strParts[5], series.ValueOffset);
            }
            else
            {
                // Headers with fewer than six fields leave all six properties as they were.
                Console.WriteLine(DSIC.Resources.Messages.IgnoreTheLine, strData);
            }
            if (series.IsWeighting)
            {
               // This extra line is consumed only for weighted series, so the row reader must not
               // see it.
               InputUtilities.ReadDataLine(fi, out strParts, out strComment);
                if (strParts.Length >= series.ColCnt)
                {
                    for (int ci = 0; ci < series.ColCnt; ci++)
                        series.Weights[ci] = Utilities.ParseDbl(strParts[ci], series.Weights[ci]);
                }
                else
                {
                    // A short weights line makes every column weight 1, so each column later gets
                    // the single value unchanged.
                    Console.WriteLine(DSIC.Resources.Messages.TheNumberOfDataColumnsIs, series.Name);
                    for (int ci = 0; ci < series.ColCnt; ci++)
                        series.Weights[ci] = 1;

                }
            }
        }        
    
        
        /// <summary>
        /// Files are read only when source_load_option is 2, but NCSER[8] is set to data.Count in
        /// every case.
        /// </summary>
        public static void ReadFromFile(
          Model model, List<WaterQualityDataSeries> data, DataSeriesType type, int layerCount,
          int classCount, string workPath, IODiagnostic diag)
        {
            ZooplanktonModule zooplanktonModule = model.ZoopModule;
            if (zooplanktonModule.source_load_option == 2)
            {
                
                for (int index1 = 0; index1 < zooplanktonModule.NZOOP; ++index1)
                {

                    // File numbers are one-based: group index 0 reads zoosrBC1.inp.
                    EFDC_Data.m_filename = string.Format("zoosrBC{0}.inp", index1 + 1);

                    // Every group's file goes into the same data list, so the order of this loop
                    // decides which file creates the series.
                    ZooPlanktonData.ReadFromZooSRFile(model, data, type, layerCount, classCount, workPath, diag, EFDC_Data.m_filename);
                }
                
            }
            model.NCSER[8] = data.Count;
        }
        public static void ReadFromZooSRFile (
          Model model, List<WaterQualityDataSeries> data, DataSeriesType type, int layerCount,
          int classCount, string strWorkPath, IODiagnostic diag, string filename)
        {

            List<string> list1 = new List<string>();
            // The group number is the first run of digits in the file name, so "zoosrBC3.inp"
            // gives 3; 0 is passed as the fallback.
            int Selected_ZooplanktonGroup = Utilities.ParseInt(System.Text.RegularExpressions.Regex.Match(filename, "(\\d+)").Value.ToString(), 0);
            // With NALGAE = 3 and group 2, the class slot passed below is 2 + 22 − 1 = 23.
            int nexceprtion1 = 19 + model.NALGAE;

            string filePath = Path.Combine(strWorkPath, filename);
            if (System.IO.File.Exists(filePath))
            {
                string str1 = "";
                string[] Prev_Format = null;

                Console.WriteLine("Reading..." + filename);

                int data_count = 0;
                int counter = 0;

                try
                {
                    // FileShare.ReadWrite lets the file open even while another process holds it
                    // open for writing.
                    using (StreamReader fi = new StreamReader(new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)))
                    { 
                        // Collects blank and comment lines into list1 and stops on the first other
                        // line, which becomes the first series header in str1.
                        do
                        {
                            str1 = fi.ReadLine().Trim();
                            list1.Add(str1);
                            if (str1.ToUpper().StartsWith("FORMAT"))
                            {
                                // Drops the first eight characters of the FORMAT line and keeps
                                // the remaining whitespace-separated tokens as column formats.
                                Prev_Format = System.Text.RegularExpressions.Regex.Split(str1.Substring(8).Trim(), "\\s+");
                            }
                        }
                        while (!fi.EndOfStream && (string.IsNullOrEmpty(str1) || Utilities.Comments.Contains(str1[0])));
                        // counter restarts at 0 for each file, so series are matched by position
                        // within the file.
                        counter = data_count;
                        // A blank line or the end of the stream ends the series list.
                        while (!fi.EndOfStream && !string.IsNullOrWhiteSpace(str1)) 
                        { 
                            // A new series is created and numbered counter + 1 only while the list
                            // is shorter than CWQSR.
                            if (data.Count < model.WQModule.CWQSR.Count)
                            {
                                WaterQualityDataSeries zooPlanktonData = new WaterQualityDataSeries(layerCount, classCount, counter + 1, model.WQModule.IWQPSL);
                                EFDC_Data.SetFormats(zooPlanktonData, Prev_Format);
                                ReadSeriesHeader(fi, str1, zooPlanktonData, true);
                                ReadOneClass(model, fi, zooPlanktonData, Selected_ZooplanktonGroup + nexceprtion1 - 1);
                                data.Add(zooPlanktonData);
                            }
                            else
                            {
                                // Otherwise the series already at this position is reused, and its
                                // header is reparsed; the flag passed is true only when its name
                                // is still empty.
                                WaterQualityDataSeries waterQualityDataSeries = data[counter];
                                WaterQualityDataSeries data3 = data[counter];
                                ReadSeriesHeader(fi, str1, waterQualityDataSeries, string.IsNullOrEmpty(data3.Name));
                                if (data[counter] != null)
                                {
                                    // data 3 is the pointer to a waterqualitydataseries with a given list index
                                    
                                    ReadOneClass(model, fi, data[counter], Selected_ZooplanktonGroup + nexceprtion1 - 1);
                                }


                            }
                                // The line after a series' rows is taken as the next header; it is
                                // not trimmed, so a whitespace-only line still ends the loop.
                                str1 = fi.ReadLine();
                                counter += 1;
                        }
                        // Removes the first data line that the header loop added, so only the
                        // leading comment and format lines are kept.
                        list1.RemoveAt(list1.Count - 1);
                    } 
                    //updates project info file to write back the header of the inp output file
                }
                catch (Exception ex)
                {
                    CommonLib.ShowReadWriteFileError(EFDC_Data.m_filename, ex, true);
                }
                // The header text is stored only when the key already exists; this runs after the
                // catch, so a partial list is stored even if reading failed.
                if (model.WQModule.header.ContainsKey(filename))
                    model.WQModule.header[filename] = string.Join(Environment.NewLine, list1.ToArray());

              
            }
            else
            {
                Console.WriteLine(DSIC.Resources.Messages.FileDoesNotExist, System.IO.Path.GetFileName(filename));
                return;
            }            
        }
        
        /// <summary>
        /// Reads exactly RowCnt lines and writes one time and ColCnt values per row into the clsId
        /// slot of series.Values.
        /// </summary>
        public static void ReadOneClass (Model model, StreamReader fi, WaterQualityDataSeries series, int clsId)
        {
            string strData = "";
            string[] strParts;
            float weight = 0.0f;
            for (int index = 0; index < series.RowCnt; ++index)
            {
                // At end of stream ReadLine gives null; that row is skipped, but the loop still
                // counts it.
                strData = fi.ReadLine();
                if(strData != null)
                {

                strParts = System.Text.RegularExpressions.Regex.Split(strData.Trim(), "\\s+");
                    if (series.IsWeighting)
                {
                    // Weighted rows need only a time and one value; rows with fewer fields leave
                    // that row untouched.
                    if (strParts.Length > 1)
                    {
                        series.Times[index] = Utilities.ParseDbl(strParts[0], series.Times[index]);
                        // weight carries over between rows and is the fallback for this parse.
                        weight = Utilities.ParseFlt(strParts[1], weight);
                        for (int index2 = 0; index2 < series.ColCnt; ++index2)
                            series.Values[clsId, index, index2] = (float)(series.Weights[index2] * (double)weight);
                    }
                }
                else if (strParts.Length > series.ColCnt)
                {
                    series.Times[index] = Utilities.ParseDbl(strParts[0], series.Times[index]);
                    for (int index2 = 0; index2 < series.ColCnt; ++index2)
                        series.Values[clsId, index, index2] = Utilities.ParseFlt(strParts[index2 + 1], series.Values[clsId, index, index2]);
                }
                
}
            }
        }
        public static void WriteZOOSRFileHeader(
        Model m_model, StreamWriter fo, string fileName, Constants.InputFormat fileFormat = EFDC.Constants.InputFormat.EEMS10)
        {
            // The group number is read from the digits after "BC", so "zoosrBC1.inp" gives
            // 1 and selects the first zooplankton class.
            string[] allData = fileName.Split(new string[] { "BC" }, StringSplitOptions.None);
            int id = Utilities.ParseInt(Regex.Match(allData[1], "^\\d+").Value, 0);
            // Slot id − 1 is used because the digits in the name are one-based.
            string zooName = m_model.ZoopModule.Classes[id - 1].Name;
            // Each header line starts with "%"; the first line gives the upper-cased file name,
            // the class name and the version.
            fo.WriteLine("%{0},  ZOOSR: {1},  EEMS Version {2}", fileName.ToUpper(), zooName, EFDC_Data.Version);
            fo.WriteLine("%" + m_model.ProjectTitle);
            fo.WriteLine("%");
            fo.WriteLine("%  NCSERZ(I): Number of cells in XI, to specify time series data for constituent I.");
            fo.WriteLine("%");
            fo.WriteLine("%  JSPH:      Conversion option for time series data to Julian days.");
            fo.WriteLine("%");
            fo.WriteLine("%  TSCALE:    The factor to convert the simulation-relative time to Julian date value.");
            fo.WriteLine("%");
            fo.WriteLine("%  TSADD:     The additive constant is added to the dimensionless time value after it has been scaled by TSCALE.");
            fo.WriteLine("%");
            fo.WriteLine("%  SCALE:     Scales water column time-series variable values.  VALUESZ(N) = VALUESZ(N) x SCALE");
            fo.WriteLine("%");
            fo.WriteLine("%  CB:        The additive offset is additive constant is added to a time-series variable AFTER it has been scaled by SCALE.");
            fo.WriteLine("%");
        }

        /// <summary>
        /// Writes a fixed header; fileName and fileFormat do not change the output.
        /// </summary>
        public static void WriteZOOPPSLFileHeader(
            Model model, 
            StreamWriter fo, 
            string fileName, 
            Constants.InputFormat fileFormat = EFDC.Constants.InputFormat.EEMS10)
        {
            fo.WriteLine("%{0},  EEMS Version {1}", "ZOOPPSL", EFDC_Data.Version);
            fo.WriteLine("%" + model.ProjectTitle);
            fo.WriteLine("%");
            fo.WriteLine("%  The following is an EEMS/EFDC input file that specifies time serie data for Zooplankton.");
            fo.WriteLine("%  NCSERZ(I): Number of time-varying functions, y, where y = f(t). The time-varying functions must have the");
            fo.WriteLine("%  JSPH:      Conversion option for time series data to Julian days.");
            fo.WriteLine("%  TSCALE:    The factor to convert the simulation-relative time to Julian date value.");
            fo.WriteLine("%  TSADD:     The additive constant is added to the dimensionless time value after it has been scaled by TSCALE.");
            fo.WriteLine("%  SCALE:     Scales water column time-series variable values.  VALUESZ(N) = VALUESZ(N) x SCALE");
            fo.WriteLine("%  CB:        The additive offset is additive constant is added to a time-series variable AFTER it has been scaled by SCALE.");
            fo.WriteLine("%");
        }
        public static void WriteToFile(
          Model model, List<WaterQualityDataSeries> data, DataSeriesType type, int layerCount,
          int classCount, string strFolder, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            // With an empty list no file is created at all.
            if (data.Count == 0)
                return;
            // Times get a width of 10 with the format from Settings, unless a series supplies its
            // own format.
            string timeFormat = "{0,10:" + Settings.TimeFormat + "}";
            // Zooplankton classes take the last slots of classCount: with 25 classes and 3
            // zooplankton, num is 22, so class 1 writes slot 22.
            int num = classCount - model.ZoopModule.Classes.Count;
            int index1 = 0;


            for (index1 = 0; index1 < model.ZoopModule.Classes.Count; ++index1)
            {
                
                EFDC_Data.m_filename = string.Format("zoosrBC{0}.inp", index1 + 1);
                string filePath = System.IO.Path.Combine(strFolder, EFDC_Data.m_filename);
                try
                {
                    // The file name is lower-cased before opening, so the written name may differ
                    // in case from the one the reader looks for.
                    StreamWriter fo = new StreamWriter(Path.Combine(strFolder, EFDC_Data.m_filename.ToLower()));
                    try
                    {
                        WriteZOOSRFileHeader(model, fo, EFDC_Data.m_filename, format);
                        // Column formats for every file come from the first series only.
                        EFDC_Data.WriteSeriesFormats(fo, data[0]);
                        // Walks CWQSR positions; positions past the end of data, null series and
                        // series named "" are skipped.
                        for (int zr = 0; zr < model.WQModule.CWQSR.Count; ++zr) 
                        {
                            WaterQualityDataSeries dataSeries = zr < data.Count ? data[zr] : null;
                            int index4;
                            if (dataSeries != null && !(dataSeries.Name == "")) 
                            {
                                // Called with this file's class slot before the series header is
                                // written.
                                dataSeries.CheckWeighting(false, index1 + num, 0.0001);
                                EFDC_Data.WriteSeriesHeader(fo, dataSeries);
                                for (index4 = 0; index4 < dataSeries.RowCnt; ++index4) 
                                {
                                    if (!string.IsNullOrEmpty(dataSeries.TimeFormat))
                                        timeFormat = "{0," + (object)dataSeries.TimeFormat + "}";
                                    fo.Write(timeFormat, dataSeries.Times[index4]);
                                    if (dataSeries.IsWeighting) 
                                    {
                                        double num1 = 0.0;
                                        double num2 = 0.0;
                                        double z = 0.0;
                                        int index3 = 0;
                                        for (; index3 < dataSeries.ColCnt; ++index3) 
                                        {
                                            // Columns whose weight is at most 1E-09 in magnitude
                                            // are left out of the average.
                                            if (Math.Abs(dataSeries.Weights[index3]) > 1E-09) 
                                            {
                                                num1 += dataSeries.Values[index1 + num, index4, index3] / dataSeries.Weights[index3];
                                                num2 += dataSeries.Weights[index3];
                                                ++z;
                                            }
                                        }
                                        // Writes the mean of value ÷ weight across the columns
                                        // that count: values 2 and 6 with weights 0.5 and 1.5 give
                                        // 4 and 4, so 4 is written, the value that was read.
                                        fo.Write(" {0," + dataSeries.Formats[0] + "}", num1 / z);
                                    }
                                    else
                                    {
                                        int index3 = 0;
                                        for (; index3 < dataSeries.ColCnt; ++index3)
                                            fo.Write(" {0," + dataSeries.Formats[index3] + "}", dataSeries.Values[index1 + num, index4, index3]);
                                    }
                                    fo.WriteLine();
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Disposing the writer here flushes and closes the file even when writing
                        // throws, before the catch reports the error.
                        if (fo != null)
                            ((IDisposable)fo).Dispose();
                    }
                }
                catch (Exception ex)
                {
                    CommonLib.ShowReadWriteFileError(filePath, ex, true);
                }
            }
        }
    }
}
