/*
 * Reads and writes the wind time-series input file as a list of WindDataSeries, and builds the
 * fixed comment header placed at the top of that file. ReadFromFile skips the comment header and
 * keeps its lines in the shared static header list. Along the way it picks up the wind height, the
 * ice start and end times and the MAPPINGS column formats. It then parses one series header line
 * per series and hands the stream to each series to read its rows. Direction-style data is
 * converted to speed and direction before it is stored. WriteToFile writes FileHeader's text, then
 * the column formats taken from the first series, then lets each series write itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
  /// <summary>
  /// Static helpers only. The one piece of state is the header list, which is shared by every read.
  /// </summary>
  public class WindData : EFDC_Data
  {
    /// <summary>The message of a missing wind series file, and the name its write errors report.</summary>
    const string resReadFileError = "Wind series file not found ({0})", resDataToFileError = Constants.FILE_WIND;

    /// <summary>
    /// Holds the raw, trimmed header lines from the most recent ReadFromFile call. It is cleared at
    /// the start of each read, so a second read replaces the lines from the first.
    /// </summary>
    static public List<string> header = new List<string>();

    /// <summary>
    /// Returns the comment template for the chosen format, with GVC and non-GVC variants of some
    /// lines. The EEMS85 text ends without a newline, and WriteToFile trims the trailing line break
    /// in either case.
    /// </summary>
    public static string FileHeader(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      using var sb = new StringWriter();

      if (fileFormat == Constants.InputFormat.EEMS85)
      {
        sb.WriteLine("Project:     ");
        sb.WriteLine("");
        sb.WriteLine("|-----------------------CELL-CENTER-POINT-LOCATION--------------------|       EEMS 8.5 Wind File        |");
        sb.WriteLine("     I     J       X       Y     NACELLC   LATITUDE    LONGITUDE  BOXLEVEL           Comments    ");
        sb.WriteLine("---------------------------------------------------------------------------------------------------|");
        sb.WriteLine("   122     7  1475.   1396.       NCCE.     42.1541     -95.3254        10.      Another station....");
        sb.WriteLine("---------------WS          Wind       Vel.   WINDST     WSCALE   WINDCT     Dir--------------------|");
        sb.WriteLine("-----------Units        Variable     Units               factor              ftn");
        sb.WriteLine("---------------------TimeScale    TimeOffset RecordCnt    NMax--------------------------------------");
        sb.WriteLine("---------------------EtSx_hr          Rad       WSTICE   WSTICE------------------------------|");
        if (model.IsEFDC_GVC)
        {
          sb.WriteLine("");
        }
        else
        {
          sb.WriteLine("------ Date/Time   WNAS2M   CDWRM (-1=m/s,1=hPa)   Kts_h      tWindStart  tWindEnd------------------------");
        }
        sb.WriteLine("");
        sb.WriteLine("");
        sb.WriteLine("");
        sb.WriteLine("------ fmt refYear    dfConvAir   dfConvRad   WindIce             none          ------------------|");
        if (model.IsEFDC_GVC)
        {
          sb.WriteLine("    24    12  1332.   1367.       NCCE.        29.5       -89.5       0.0      This station is....");
        }
        else
        {
          sb.WriteLine("   122   153  1475.   1536.       NCCE.     42.4001     -96.1618        10.      This station is....");
        }
        sb.Write("8760 3600.0000 0.00000   1  2.99990   0.92420  7.000  0.000 12.400  8.000    0    0 1999 none none     0 none   0   none   0 none  0.000  0.000  0.000  0 none");
      }
      else
      {
        // The argument is a string, so the N0 specifier has no effect and only the left alignment
        // to width 8 applies.
        sb.WriteLine("{0,-8:N0}     {1}", "92127946", Version);
        sb.WriteLine("Project:     " + model.ProjectTitle);
        sb.WriteLine("---------------------------------------------------------------------------------------------------|");
        sb.WriteLine("|-----------------------CELL-CENTER-POINT-LOCATION--------------------|-DEPTH-|");
        sb.WriteLine("     I     J       X       Y     NACELLC   LATITUDE    LONGITUDE  BOXLEVEL           Comments    ");
        sb.WriteLine("   122     8   14.75   158.1     0       12.5     97.5          0");
        sb.WriteLine("   122     7   14.75   159.1      2       12.7   -132.5          0");
        sb.WriteLine("---------------WS          Wind       Vel.   WINDST     WSCALE   WINDCT     Dir--------------------|");
        sb.WriteLine("-----------Units        Variable     Units               factor              ftn");
        sb.WriteLine("---------------------TimeScale    TimeOffset RecordCnt    NMax--------------------------------------");
        sb.WriteLine("---------------------EtSx_hr          Rad       WSTICE   WSTICE------------------------------|");
        if (model.IsEFDC_GVC)
        {
          sb.WriteLine("---------------------------------------------------------------------------------------------------|");
        }
        else
        {
          sb.WriteLine("------ Date/Time   WNAS2M   CDWRM (-1=m/s,1=hPa)   Kts_h      tWindStart  tWindEnd------------------------");
        }
        sb.WriteLine("---------------------------------------------------------------------------------------------------|");
        sb.WriteLine("---------------------------------------------------------------------------------------------------|");
        sb.WriteLine("---------CORRESP_LAKE_POINT_WL_SETUP_TO_LOCAL_CELL_ID-----------------------  CNHSTANW-|");
        if (model.IsEFDC_GVC)
        {
          sb.WriteLine("------ fmt refYear WSER jm km             Wind_Height            ------------------|");
        }
        else
        {
          sb.WriteLine("------ fmt refYear dfConvAir   dfConvRad   WindIce             none          ------------------|");
        }

        // The sample series line shows the first series' ISWDINT value, 2 or 1. If the list is
        // null or empty, the 1 variant is written.
        if (model.WindModule.WSER != null && model.WindModule.WSER.Count > 0 && model.WindModule.WSER[0].ISWDINT == 2) 
          sb.WriteLine("Jan 01 00:00 NAME_01  1.0   1.0   2   0.9979  0.9242   7.0   0.0  12.4   8.0    0    0 1999 2  0.0  10.0");
        else
          sb.WriteLine("Jan 01 00:00 NAME_01  1.0   1.0   1   0.9979  0.9242   7.0   0.0  12.4   8.0    0    0 1999 0  0.0  10.0");
        sb.WriteLine("---------------------------------------------------------------------------------------------------|");
      }

      return sb.ToString();
    }

    /// <summary>
    /// Read wind from file
    /// </summary>
    /// <param name="data"></param>
    /// <param name="filePath"></param>
    /// <param name="diag"></param>
    static public void ReadFromFile(Model model, List<WindDataSeries> data, string filePath, IODiagnostic diag)
    {
      filePath = CheckFilePath(filePath, Constants.WindConstant); // the file the writer writes (WSER.INP)
      if (!File.Exists(filePath))
      {
        Console.WriteLine(resReadFileError, "92127946");
        return;
      }
      // The header defaults are a wind height of 10 and ice times of 0. Any header keyword
      // overrides them, and every series read afterwards receives the same values.
      int idx = 0;
      int iSeries;
      double windHeight = 10;
      double iceStart = 0;
      double iceEnd = 0;

      string[] tokens;
      string[] groups = null;
      string comment;
      string s = "";

      try
      {
        using StreamReader sr = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
        idx += 1;
        header.Clear();

        // Header scan: it adds every line to header and skips lines that are empty or start with a
        // comment character. It stops at the first other line, which is left in s as the first
        // series header line, or it stops at end of file.
        while (true)
        {
          string temp = sr.ReadLine().Trim();
          header.Add(temp);
          s = temp.ToUpper();

          // The wind height is taken from the text after the first "T" in the uppercased line, so that
          // keyword line must have no "T" before the number other than the one ending the keyword.
          // The ice values are taken from the text after their keywords.
          if (s.Contains("WIND_HEIGHT")) windHeight = Utilities.ParseDbl(s.Substring(s.IndexOf("T") + 1), windHeight);
          if (s.Contains("ICE_START")) iceStart = Utilities.ParseDbl(s.Substring(s.IndexOf("ICE_START") + "ICE_START".Length), iceStart);
          if (s.Contains("ICE_END")) iceEnd = Utilities.ParseDbl(s.Substring(s.IndexOf("ICE_END") + "ICE_END".Length), iceEnd);
          // s is already uppercase, so this is a case-insensitive match. Substring(8) drops the
          // 8-character keyword. Splitting on a single space turns runs of spaces into empty
          // entries in groups.
          if (s.ToUpper().StartsWith("MAPPINGS"))
          {
            groups = System.Text.RegularExpressions.Regex.Split(s.Substring(8).Trim(), " ");
          }
          // Restores the original case so that later parsing and the series name see the text as
          // written.
          s = temp;

          if (sr.EndOfStream)  break;
          if(!string.IsNullOrEmpty(s))
            if (!Utilities.Comments.Contains(s[0])) break;

        }
        iSeries = 0;

        data.Clear();
        // Each pass handles one series header line and then that series' rows. The loop ends at
        // end of file or at the first blank line after a series.
        while (!sr.EndOfStream && !string.IsNullOrWhiteSpace(s))
        {
          WindDataSeries series = new WindDataSeries(iSeries++);
          SetFormats(series, groups);
          series.WIND_HEIGHT = windHeight;
          series.ICE_START = iceStart;
          series.ICE_END = iceEnd;
          // MiscData[0] keeps a float copy of the wind height, updated wherever the height is.
          series.MiscData[0] = (float)windHeight;

          int items = InputUtilities.ParseDataLine(s, out tokens, out comment);
          
          // Any non-empty trailing comment on the series header line becomes the series name.
          if (!string.IsNullOrWhiteSpace(comment) || !string.IsNullOrEmpty(comment))
            series.Name = comment;

          // A header height of -1 on a non-GVC model means each series supplies its own height in
          // the sixth token. An unparsable token keeps the current value there, whereas the other
          // branch uses TryParse and stores 0.
          if (series.WIND_HEIGHT == -1 && !model.IsEFDC_GVC)
          {
            if (items > 4)
            {
              series.RowCnt = Utilities.ParseInt(tokens[0], series.RowCnt);
              series.TimeScale = Utilities.ParseDbl(tokens[1], series.TimeScale);
              series.TimeOffset = Utilities.ParseDbl(tokens[2], series.TimeOffset);
              series.WINDSCT = Utilities.ParseDbl(tokens[3], series.WINDSCT);
              // TryParse yields 0 on failure, so an unreadable fifth token gives ISWDINT 0.
              double.TryParse(tokens[4], out var dbl);
              series.ISWDINT = (int)dbl;
              if (items > 5)
                series.MiscData[0] = Utilities.ParseFlt(tokens[5], series.MiscData[0]);

              if (items > 5)
                series.WIND_HEIGHT = Utilities.ParseDbl(tokens[5], series.WIND_HEIGHT);
            }
          }
          else
          {
            if (items > 4)
            {
              series.RowCnt = Utilities.ParseInt(tokens[0], series.RowCnt);
              series.TimeScale = Utilities.ParseDbl(tokens[1], series.TimeScale);
              series.TimeOffset = Utilities.ParseDbl(tokens[2], series.TimeOffset);
              series.WINDSCT = Utilities.ParseDbl(tokens[3], series.WINDSCT);

              double.TryParse(tokens[4], out var dbl);
              series.ISWDINT = (int)dbl;

              if (items > 5)
              {
                double.TryParse(tokens[5], out dbl);
                series.WIND_HEIGHT = dbl; 

                series.MiscData[0] = (float)dbl; 
              }
            }
          }

          // A series with no rows is not added, but iSeries has already advanced. Later series
          // keep their position-based index, so a gap appears.
          if (series.RowCnt > 0)
          {

            // The series reads exactly its own rows from the shared reader, which leaves the
            // stream positioned at the next series header line.
            series.ReadFromFile(sr);
            
            // ISWDINT 1 reverses column 1 by 180 degrees and wraps negative results. For example,
            // 90 becomes -90 and then 270, while 270 becomes 90.
            if(series.ISWDINT == 1)
            {
              for (int i = 0; i < series.RowCnt; i++)
              {
                series.Values[i, 1] = series.Values[i, 1] - 180f;
                if (series.Values[i, 1] < 0) series.Values[i, 1] += 360;
              }
            }
            else if(series.ISWDINT == 2)
            {
              // ISWDINT 2 treats columns 0 and 1 as x and y components. Speed is their magnitude,
              // and the direction is measured clockwise from the y axis. For example, x=3 and y=4
              // give speed 5, and since atan2 is 53.13 degrees, the direction is 36.87. The pair
              // x=0, y=5 gives direction 0.
              for (int i = 0; i < series.RowCnt; i++)
              {
                double mag = Math.Sqrt(series.Values[i, 0] * series.Values[i, 0] + series.Values[i, 1] * series.Values[i, 1]);
                double dir = Math.Atan2(series.Values[i, 1], series.Values[i, 0]);
                dir = 90 - dir * 180 / Math.PI;

                if (dir < 0) dir += 360;
                series.Values[i, 0] = (float)mag;
                series.Values[i, 1] = (float)dir;
              }
            }
            // After conversion, every stored series holds speed and direction, so the flag is
            // reset and writers see plain values.
            series.ISWDINT = 0; // everything is in velocity

            data.Add(series);
          }

          // Reads the next series header line. A blank line here ends the loop.
          s = sr.ReadLine();
        }

      }
      catch (Exception e)
              {
                // Read failures are reported under the wind file name. Series added before the
                // failure stay in data.
                CommonLib.ShowReadWriteFileError(resDataToFileError, e);
              }
      // The last collected line is the one that ended the header scan, normally the first series
      // line, so only the comment lines remain in header.
      if (header.Count > 0)
        header.RemoveAt(header.Count - 1);
}

    /// <summary>
    /// Write WindData to file
    /// </summary>
    /// <param name="data"></param>
    /// <param name="filePath"></param>
    /// <param name="diag"></param>
    public static void WriteToFile(Model model, List<WindDataSeries> data, string filePath, IODiagnostic diag, Constants.InputFormat format =  Constants.InputFormat.EEMS10)
    {
      // An empty list writes nothing at all, not even the header, and any existing file is left
      // untouched.
      if (data.Count == 0) return;
      filePath = CheckFilePath(filePath, "write");

      try
      {
        using StreamWriter sw = new StreamWriter(filePath /* not lower-cased: on Linux names differ by case */);
        // Trailing line breaks are trimmed so that WriteLine ends the header with exactly one
        // newline, whichever format was built.
        string s = Utilities.TrimCRLF(FileHeader(model, format));
        sw.WriteLine(s);
        // Format lines come from the first series only. EEMS85 output has none.
        if(format != Constants.InputFormat.EEMS85)
          EFDC_Data.WriteSeriesFormats(sw, data[0]);
        foreach (var item in data)
        {
          // Each series is given the model's GVC flag before writing, so its own writer picks the
          // matching line layout.
          item.IsEFDC_GVC = model.IsEFDC_GVC;
          item.WriteToFile(sw);
        }
      }
      catch (Exception e)
      {
        // Write errors are reported with the resolved path, and part of the file may already have
        // been written.
        CommonLib.ShowReadWriteFileError(filePath, e);
      }
    }
  }
}
