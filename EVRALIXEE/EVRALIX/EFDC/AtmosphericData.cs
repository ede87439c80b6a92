/*
 * Reads and writes the atmospheric time-series input file. BuildHeader produces fixed header text
 * chosen by input format and by the model's IsEFDC_GVC flag, and WriteToFile writes that text,
 * then the formats of the first series, then each series' own block. ReadFromFile scans the header
 * lines into the shared static header list and picks up a version number, latitude, longitude,
 * shade flag and label formats from them. It then loops over series header lines, building one
 * AtmosphericDataSeries per block and setting fields of the model's atmospheric, wind and
 * bed-temperature settings along the way.
 */
namespace EVRALIX.EFDC
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using System.Text.RegularExpressions;

  public class AtmosphericData : EFDC_Data
  {
    // Static Fields
    public static List<String> header = new List<String>();

    /// <summary>
    /// Builds the whole header as one string. Besides the fixed sample values, only three inputs
    /// reach the text: the format, the IsEFDC_GVC flag, and in the non-EEMS85 branch the project
    /// title, EFDC_Data.Version and the executing assembly's version.
    /// </summary>
    public static string BuildHeader(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      using (StringWriter sw = new StringWriter())
      {
        if (fileFormat == Constants.InputFormat.EEMS85)
        {
          sw.WriteLine("[- Start EE Model Header -]");
          sw.WriteLine(@"Atmospheric Forcing Data Input Processor EASC");
          sw.WriteLine(@" 'EASC'                             (PROGNAM)");
          sw.WriteLine(@"Environmental-Fluid Dynamics Code (EFDC)");
          sw.WriteLine(@" '38.80  -95.60                   (AIN, AIN, WRHGT, RIN, EIN, QSWIN)'");
          sw.WriteLine(@" '1                               (CLDCVY)'");
          sw.WriteLine(@" '4.50191  -69.5103  1.00E+01     (RAINLAT,RAINLON,RAINZO)'");
          sw.WriteLine(@" '20040811.                       (RAINUTM0)'");
          sw.WriteLine(@" '20040817.                       (RAINUTMTM)'");
          sw.WriteLine(@" '1.00E+01  3.00E+01  2.93E+01    (TATMMIN,TATMMAX,TATMAMP)'");
          sw.WriteLine(@" '-0.28  0.32  4.50191            (CTATMPHS,ATMPPD,ATMPLAT)'");
          sw.WriteLine(@" '3                               (TATMDAT)'");
          sw.WriteLine(@" '1.00E+01  1.00E+01  1.00E+01    (TATMDATA)'");
          sw.WriteLine(@" '-6.00E+00  6.00E+00  2.93E+01   (TATMDATA)'");
          sw.WriteLine(@" '-6.00E+00  2.00E+01             (TATMDATA)'");
          sw.WriteLine(@"'1013.  1013.  10128.            (PATMDATA)'");
          sw.WriteLine(@" '4                               (WINDDAT)'");
          sw.WriteLine(@" '2.00  6.00  3.93E+00           (WINDDATA)'");
          sw.WriteLine(@" '6.00  7.00  1.35E+01           (WINDDATA)'");
          sw.WriteLine(@" '6.00  9.00  2.80E+01           (WINDDATA)'");
          sw.WriteLine(@" '2.00  9.00  2.00E+01           (WINDDATA)'");
          sw.WriteLine(@" '3                               (RHUMDAT)'");
          sw.WriteLine(@" '0.134  0.205  0.185            (RHUMDATA)'");
          sw.WriteLine(@" '0.144  0.214  0.290            (RHUMDATA)'");
          sw.WriteLine(@" '0.179  0.204  0.301            (RHUMDATA)'");
          sw.WriteLine(@" '3                               (CLDDAT)'");
          sw.WriteLine(@" '0.08  0.50  0.30               (CLDDATA)'");
          sw.WriteLine(@" '0.39  0.10  0.80               (CLDDATA)'");
          sw.WriteLine(@" '0.80  0.90  0.80               (CLDDATA)'");
          sw.WriteLine(@" '-0.031  0.00  0.00756  1.20E+00(CTHIN,C10XIN,CFLUXIN,CFTAIRC)'");
          // In the EEMS85 branch, a GVC model gets five single-value lines; any other model gets
          // coefficient pairs, a LEAPYR line and three meteorological file-name lines.
          if (model.IsEFDC_GVC)
          {
            sw.WriteLine(@" '0.50                            (SCVR)'");
            sw.WriteLine(@" '16.1                            (TDSLOC)'");
            sw.WriteLine(@" '4.24703                         (ABL)'");
            sw.WriteLine(@" '0.162319                        (BBL)'");
            sw.WriteLine(@" '1.01278                         (CNL)'");
          }
          else
          {
            sw.WriteLine(@" '1.079035E-01  4.333331E-02      (CTHIN,C10XIN)'");
            sw.WriteLine(@" '5.105360E-03  1.019231E+00      (CFLUXIN,CFTAIRC)'");
            sw.WriteLine(@" ' 2                              (LEAPYR)'");
            sw.WriteLine(@" 'SLR_tcon-UF-FL_wind_culvert_CAx_meteod.inp       (MF1)'");
            sw.WriteLine(@" 'SLR_tcon-UF-FL_wind_culvert_CAx_meteow.inp       (MF2)'");
            sw.WriteLine(@" 'SLR_tcon-UF-FL_wind_culvert_CAx_meteo.inp        (MF3)'");
          }

          sw.WriteLine("[- End EE Model Header -]");
        }
        else
        {
        // ReadFromFile upper-cases header lines and looks for "EFDC VERSION", so this line is how
        // a written file carries its version back in. The first word after "Version" becomes the
        // parsed number.
        sw.WriteLine("[- Start EFDC Header -]            {0} {1}", "EFDC Version", EFDC_Data.Version);
        // The project title is appended directly after the marker, with no separator.
        sw.WriteLine(@"[- Start EE Model Header -]" + model.ProjectTitle);
        sw.WriteLine(@"'5  1  0  0    (WSPD, KEMIN, ISWET, ICCSR)'");
        sw.WriteLine(@"'0  2  0  0           (ISKY_WRITE_BC, KEMIN, ISKY, EMIN)'");
        sw.WriteLine(@"'0.105000             (CLDFATOR)'");
        sw.WriteLine(@"'0.500000             (REVC0)'");
        sw.WriteLine(@"'0.000000             (RCHC0)'");
        sw.WriteLine(@"'0  0.790000      0.5  (ISWRAD, SWRATNF, SWRATNS, FSWRATF, TEMTHKO, TEMBO,(HTBED1),(HTBED2))'");
        sw.WriteLine(@"'1.000000  1.800000  (TSVALMN, TSVALMX)'");
        sw.WriteLine(@"'0  3  1  0       (MFMWT_DAT, IRLMWT, MFMWT, IEPSI-IAVGE)'");
        sw.WriteLine(@"'1     0.010000      (IDNOTSTRatio, TVPMIN)'");
        sw.WriteLine(@"'1.25  0.000000  0.000000   (SEDPARAM)'");
        sw.WriteLine(@"'0.002000  0.010000  (D50/SDEV_)'");
        sw.WriteLine(@"'0.030000  0.000200  (Z0/Z0D_)'");
        sw.WriteLine(@"'0.82  0.701  0.92  0.742  4  5  (MUEAA, PHIAA, MUEDD, PHIDD, LTRVAA, JTRVDD)'");
        sw.WriteLine(@"'0  0  0       (IWAVCOMP, IWAVFET, ISICEM)'");
        sw.WriteLine(@"'0.020000  0.5  0.01000 (OMEGS, XKW, RIFV)'");
        sw.WriteLine(@"'        1.519e-6    0.517e-6    0.72000    0.5e-10 (SI2S0D, S02S0D, QNIDDQBD, QNIIQB)'");
        sw.WriteLine(@"'        4.300000   -8.08000'");
        if (model.IsEFDC_GVC)
        {
          sw.WriteLine($@"[- Start EFD90 GVC Header]    EFDC_Explorer {System.Reflection.Assembly.GetExecutingAssembly().GetName().Version}");
          sw.WriteLine(@"'2     2     2     0     SCLF'  //??");
          sw.WriteLine(@"'0     2     2     (ISKY_WRITE_BC,KEMIN,ISKY)'//??");
          sw.WriteLine(@"'0.500                    (CLDFATOR)'//??");
        }
        else
        {
          sw.WriteLine($@"[- Start EFD90 Header]    EFDC_Explorer {System.Reflection.Assembly.GetExecutingAssembly().GetName().Version}");
          sw.WriteLine(@"'4    0    0     (ISKY_WRITE_BC,KEMIN,ISKY)'//??");
          sw.WriteLine(@"'0.105             (CLDFATOR)'//??");
          sw.WriteLine(@"'0.50000000        (REVC0)'  //??");
          sw.WriteLine(@"'0.00000000       (RCHC0)'  //??");
          sw.WriteLine(@"'0     0.790000               (ISWRAD, SWRATNF)'//??");
          sw.WriteLine(@"'0.500    0.500    0.500    0.000    0.050  (TEMTHKO,TEMBO,HTBED1,HTBED2)'//??");
        }
        sw.WriteLine(@"[- Start EE Model Header -]");
        }

        // Return value
        return sw.ToString();
      }
    }

    /// <summary>
    /// Passes BuildHeader's text through a second StringWriter, so the result is the same string
    /// BuildHeader returns.
    /// </summary>
    public static string FileHeader(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      using (StringWriter sw = new StringWriter())
      {
        sw.Write(BuildHeader(model, fileFormat));
        return sw.ToString();
      }
    }

    /// <summary>
    /// Fills Data with the series found in the file; nser of -1 reads every series, a positive nser
    /// caps the count, and 0 or any other negative value reads none. A missing file only prints a
    /// message and returns before Data is cleared, so the caller's list is left as it was.
    /// </summary>
    public static void ReadFromFile(ref Model model, List<AtmosphericDataSeries> Data, string filePath, IODiagnostic diag, int nser = -1)
    {
      // Stays 0 when no version text is found; the code later tests for the exact values 7300 and
      // 7301 and for 7301 or higher.
      float EFDCVersion = 0;
      filePath = EFDC_Data.CheckFilePath(filePath, Constants.AtmosphericFilename); // the file the writer writes (ASER.INP)
      if (!File.Exists(filePath))
      {
        Console.WriteLine("File not found: {0}", filePath);
        return;
      }
      int lineNum = 0;
      int idx = 0;
      double lat = 0, lon = 0;
      string[] lineData;
      string lbl = "";
      string line = "";
      bool dropLast = false;
      float[] MiscData = null;
      string[] formats = null;
      AtmosphericModule am = model.AtmModule;
      // Keeps the module's MiscData array as it was before reading, so later blocks can put this
      // array back on the module.
      MiscData = am.MiscData;
      Data.Clear();
      try
      {
        using (StreamReader sr = new StreamReader(new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
          lineNum++;
          header.Clear();
          // Read the header
          do
          {
            // The do-while reads at least one line. It keeps going while lines are empty, start
            // with a comment character, or start with "<BEGIN>", so it stops on the first other
            // line or at the end of the stream. All tests below run on the upper-cased copy.
            line = sr.ReadLine();
            header.Add(line);
            line = line.ToUpper();
            #region Check EFDC Version
            if (line.ToUpper().Contains("EFDC VERSION"))
            {
              idx = line.IndexOf("VERSION");
              if (idx > 0)
              {
                // Versions are held as thousandths, so "7.3" is stored as 7300. The number is the
                // first word after the label.
                EFDCVersion = Utilities.ParseFlt(line.Substring(idx + "VERSION".Length).Trim().Split(' ')[0], EFDCVersion) * 1000;
              }
            }
            else if (line.Contains("'0.5000'"))
            {
              // Second way of finding the version: everything after the first character of the
              // '0.5000' token is passed to ParseFlt, and the current version is the fallback
              // argument.
              idx = line.IndexOf("'0.5000'");
              if (idx > 0)
              {
                EFDCVersion = Utilities.ParseFlt(line.Substring(idx + 1).Trim().ToString(), EFDCVersion) * 1000;
              }
            }
            #endregion
            #region Read Lat or Lon
            // Example: "'38.8, -95.6 (LAT / LON)'" has its label replaced, is split on spaces,
            // commas and quotes, and yields 38.8 as the latitude; -95.6 is not used for longitude
            // here.
            if (line.Contains("(LAT / LON)"))
            {
              // The latitude is the first number on the line; a line without one keeps it.
              double v = Regex.Split(line.Replace("(LAT / LON)", " "), "[\\s,']+").Select(t => Utilities.ParseDbl(t, double.NaN)).Where(d => !double.IsNaN(d)).DefaultIfEmpty(double.NaN).First();
              if (!double.IsNaN(v)) { lat = v; model.Latitude = lat; }
            }
            if (line.Contains("'SCLF'"))
            {
              // The parsed text starts just after the opening quote of 'SCLF'. Model.Longitude is
              // assigned even when parsing falls back to the previous value.
              lon = Utilities.ParseDbl(line.Substring(line.IndexOf("'SCLF'") + 1), lon);
              model.Longitude = lon;
            }
            #endregion
            #region Read Shade
            if (line.Contains("'ISKY,"))
            {
              // The flag only ever becomes true here; a file without an "'ISKY," line leaves
              // whatever value the module already had.
              model.AtmModule.IsUseShade = line.Contains("'ISKY,");
            }
            #endregion
            if (line.Contains("(TEMTHKO,TEMBO,HTBED1,HTBED2)"))
            {
              // The version is only updated when this line holds both labels and the second one is
              // not at position 0.
              idx = line.IndexOf("(ISWRAD, SWRATNF, SWRATNS, FSWRATF,");
              if (idx > 0)
              {
                EFDCVersion = Utilities.ParseFlt(line.Substring(idx + 1).Trim().ToString(), EFDCVersion) * 1000;
              }
            }
            if (line.StartsWith("'$LABEL"))
            {
              // Substring(8) skips the seven characters of "'$LABEL" plus one separator. The
              // tokens are upper-case because line was upper-cased, and they are applied to every
              // series through SetFormats.
              formats = Regex.Split(line.Substring(8).Trim(), "\\s+"); // Read Formats
            }
          }
          while (!sr.EndOfStream && ((string.IsNullOrEmpty(line)) || (Utilities.Comments.Contains(line[0])) || (line.StartsWith("<BEGIN>"))));
          // True when the loop stopped on a real data line. If the stream ended while still inside
          // comment lines, the last stored line is a genuine header line and is kept.
          dropLast = !string.IsNullOrEmpty(line) && !Utilities.Comments.Contains(line[0]) && !line.StartsWith("<BEGIN>");
          // Files at version 7300 for non-GVC models carry one extra settings line. Its longitude
          // and latitude go only into the local values later copied into each series, not into the
          // model. The four lines after it are read and discarded, and line ends up holding the
          // last of them, which the series loop then parses as its first series header.
          if (EFDCVersion == 7300 && !model.IsEFDC_GVC)
          {
            line = sr.ReadLine();
            lineData = System.Text.RegularExpressions.Regex.Split(line.Trim(), "[, ]+");
            if (lineData.Length > 7)
            {
              lon = Utilities.ParseDbl(lineData[0], lon);
              lat = Utilities.ParseDbl(lineData[1], lat);
              line = lineData[2].ToUpper();
              // Solar computation and shade are only switched on by these keywords; other words
              // leave the existing settings unchanged.
              if (line == "AOM" || line == "ASC" || line == "CLOUDINESS" || line == "MWT") { am.IsComputeSolRad = true; }
              line = lineData[3].ToUpper();
              if (line == "ISHDLD" || line == "ISHDAM" || line == "YES" || line == "TRUE")
              {
                am.IsUseShade = true;
              }
              am.IEvap = Utilities.ParseInt(lineData[4], am.IEvap); //line 5
            }
            for (idx = 0; idx < 4; idx++)  //lines 6,7,8,9
            {
              if (!sr.EndOfStream)
              {
                line = sr.ReadLine();
                lineData = System.Text.RegularExpressions.Regex.Split(line.Trim(), "[, ]+");
              }
            }
          }
          // Overwrites header entries 29 to 35 with fixed default text. Only the in-memory list
          // changes; the file is not touched.
          if (!model.IsEFDC_GVC && header.Count >= 36)
          {
            header[29] = "'Defaults'";
            header[30] = "(PATMN,PATMX,PATMP)  (not needed for open water)";
            header[31] = "1      '   CSAA'    CDAA";
            header[32] = "5      '   PHIA'    LagsA";
            header[33] = "1      '   MUEA'    JTrnsA";
            header[34] = "2      '   CNETA'   LTrnsA";
            header[35] = "0      0.92    (IsolAtrnsF,mueEAF)";
          }

          // Counts every series object created, including one that ends the loop with a zero row
          // count, so seriesIdx is 1 while the first block is processed.
          int seriesIdx = 0;
          // Reading stops at end of stream, at a blank series header line, or once Data holds nser
          // series.
          while ((!sr.EndOfStream) && (!string.IsNullOrWhiteSpace(line)) && ((nser == -1) || (nser > 0 && Data.Count < nser)))
          {
            AtmosphericDataSeries ads = new AtmosphericDataSeries(seriesIdx++);
            EFDC_Data.SetFormats(ads, formats);
            ads.Latitude = lat;
            ads.Longitude = lon;
            ads.IEvap = model.AtmModule.IEvap;
            int quantity = InputUtilities.ParseDataLine(line, out lineData, out lbl, true);
            if (!string.IsNullOrWhiteSpace(lbl) || !string.IsNullOrEmpty(lbl))
            {
              ads.Name = lbl.Trim();
            }
            // Fields 0 to 7 are the row count, time scale, time offset, IRELH, and the rain,
            // evaporation, solar and cloud conversion factors. With fewer than eight fields, the
            // series keeps the values it was constructed with.
            if (quantity > 7)
            {
              // A count that does not parse leaves rc at 0, which ends the loop at the RowCnt
              // check below.
              int.TryParse(lineData[0], out int rc);
              ads.RowCnt = rc;
              ads.TimeScale = Utilities.ParseDbl(lineData[1], ads.TimeScale);
              ads.TimeOffset = Utilities.ParseDbl(lineData[2], ads.TimeOffset);
              // A failed parse gives 0, so IRELH becomes 0; a value such as "1.0" becomes 1.
              double.TryParse(lineData[3], out double doubVal);
              if (ads.IRELH != (int)doubVal)
              {
                ads.IRELH = (int)doubVal;
              }
              if (EFDCVersion == 7301)
              {
                // Only an integer text is copied into MiscData[0] for version 7301; "1.0" would be
                // skipped.
                if (int.TryParse(lineData[3], out int intVal))
                {
                  am.MiscData[0] = intVal;
                }
              }
              ads.RAINCVT = Utilities.ParseDbl(lineData[4], ads.RAINCVT);
              ads.EVAPCVT = Utilities.ParseDbl(lineData[5], ads.EVAPCVT);
              ads.SOLRCVT = Utilities.ParseDbl(lineData[6], ads.SOLRCVT);
              ads.CLDCVT = Utilities.ParseDbl(lineData[7], ads.CLDCVT);
            }
            // The series with a zero count is not added, and no further blocks are read.
            if (ads.RowCnt == 0)
            {
              break;
            }
            // Example: evaporation factor 1 on the first series while IEvap is -1 sets IEvap to 1
            // and keeps the factor. When IEvap is already set, any positive factor is replaced by
            // 1/86400.
            if (ads.EVAPCVT > 0)
            {
              if (am.IEvap == -1)
              {
                am.IEvap = 1;
              }
              else
              {
                ads.EVAPCVT = 1.0 / 86400.0;
              }
            }
            // When no series has a positive evaporation factor, IEvap defaults to 2, so after the
            // first series it is never -1.
            if (am.IEvap == -1)
            {
              am.IEvap = 2;
            }

            // Version 7301 and newer (non-GVC) files have no parameter line per series. For other
            // files, a parameter line follows every series header when no version was found, and
            // otherwise only the first one.
            if (EFDCVersion >= 7301 && !model.IsEFDC_GVC)
            {
              if (MiscData != null)
              {
                am.MiscData = MiscData;
              }
            }
            else if (EFDCVersion == 0 || seriesIdx == 1)
            {

              // A parameter line needs at least ten fields; a shorter line is still consumed but
              // ignored. The ten values are stored in the named module fields and mirrored into
              // MiscData[0] to [9].
              if (InputUtilities.ReadDataLine(sr, out lineData, out lbl) > 9)
              {
                int val = 0;
                if (int.TryParse(lineData[0], out val))
                {
                  am.IASWRAD = val;
                }
                am.REVC0 = Utilities.ParseFlt(lineData[1], am.REVC0);
                am.RCHC0 = Utilities.ParseFlt(lineData[2], am.RCHC0);
                am.SWRATNF = Utilities.ParseFlt(lineData[3], am.SWRATNF);
                am.SWRATNS = Utilities.ParseFlt(lineData[4], am.SWRATNS);
                am.FSWRATF = Utilities.ParseFlt(lineData[5], am.FSWRATF);
                am.TEMTHKO = Utilities.ParseFlt(lineData[6], am.TEMTHKO);
                am.TEMBO = Utilities.ParseFlt(lineData[7], am.TEMBO);
                am.HTBED1 = Utilities.ParseFlt(lineData[8], am.HTBED1);
                am.HTBED2 = Utilities.ParseFlt(lineData[9], am.HTBED2);
                #region MiscData values
                if (int.TryParse(lineData[0], out val))
                {
                  am.MiscData[0] = val;
                }
                am.MiscData[1] = Utilities.ParseFlt(lineData[1], am.MiscData[1]);
                am.MiscData[2] = Utilities.ParseFlt(lineData[2], am.MiscData[2]);
                am.MiscData[3] = Utilities.ParseFlt(lineData[3], am.MiscData[3]);
                am.MiscData[4] = Utilities.ParseFlt(lineData[4], am.MiscData[4]);
                am.MiscData[5] = Utilities.ParseFlt(lineData[5], am.MiscData[5]);
                am.MiscData[6] = Utilities.ParseFlt(lineData[6], am.MiscData[6]);
                am.MiscData[7] = Utilities.ParseFlt(lineData[7], am.MiscData[7]);
                am.MiscData[8] = Utilities.ParseFlt(lineData[8], am.MiscData[8]);
                am.MiscData[9] = Utilities.ParseFlt(lineData[9], am.MiscData[9]);
                #endregion
                // The sign of TEMTHKO selects ISBEDTEMI. For example, -0.5 is stored as 0.5 with
                // ISBEDTEMI 0, while MiscData[6], copied above, keeps -0.5.
                if (am.TEMTHKO < 0)
                {
                  am.TEMTHKO = Math.Abs(am.TEMTHKO);
                  model.ISBEDTEMI = 0;
                }
                else
                {
                  model.ISBEDTEMI = 1;
                }
                if (model.ISTOPT[2] == 1)
                {
                  // Only HTBED2 is rescaled; MiscData[9] keeps the value as read.
                  am.HTBED2 = am.HTBED2 / 2.393e-07f;
                }
                else if (model.ISTOPT[2] == 4)
                {
                  // This option also writes MiscData[11] and [12], so the array must hold at least
                  // 13 entries. Values below 0.01 are replaced by defaults before WQKEB is set.
                  am.MiscData[11] = am.SWRATNF;
                  am.MiscData[12] = am.SWRATNS;
                  if (am.MiscData[11] < 0.01) { am.MiscData[11] = 0.45f; }
                  if (am.MiscData[12] < 0.01) { am.MiscData[12] = 0.052f; } //Default value is 0.052000
                  model.WQKEB = am.MiscData[11]; // .450000, Extinction Coefficient for Non-Visible Solar Flux
                }
              }
            }
            // Zero, negative or near-zero conversion factors fall back to 1/86400, about 1.157e-5.
            if (ads.RAINCVT < 1e-09) { ads.RAINCVT = 1.0 / 86400.0; }
            if (ads.EVAPCVT < 1e-09) { ads.EVAPCVT = 1.0 / 86400.0; }
            if (ads.RowCnt > 0)
            {
              // The series reads its own rows from the same reader, so the next line read
              // afterwards is the next series header. A negative row count passes the zero check
              // but skips this block, so that series is dropped while the loop continues.
              ads.ReadFromFile(sr);
              Data.Add(ads);
            }
            line = "";
            // At end of stream line stays empty, which ends the loop.
            if (!sr.EndOfStream) { line = sr.ReadLine(); }
          }
        }
      }
      catch (Exception ex)
      {
        // Series read before the failure stay in Data, and the steps after the catch still run.
        CommonLib.ShowReadWriteFileError(EFDC_Data.m_filename, ex);
      }
      if (am.IEvap < 3)
      {
        // Any IEvap below 3, including -1 when no series was read, resets these wind function
        // coefficients to fixed values; 3 or more leaves them unchanged.
        model.WindModule.WindFunc[0] = 6.9006;
        model.WindModule.WindFunc[1] = 0.0000;
        model.WindModule.WindFunc[2] = 0.34503;
      }
      // The header loop also stores the line that ended it, which is really the first series line.
      // Dropping the last entry, when it is not a header line, keeps only true header lines in the list.
      if (dropLast) { header.RemoveAt(header.Count - 1); }

    }

    /// <summary>
    /// An empty series list returns before the path is resolved, so no file is created.
    /// </summary>
    public static void WriteToFile(Model model, List<AtmosphericDataSeries> series, string filePath, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10)
    {
      if (series.Count == 0) { return; }
      filePath = EFDC_Data.CheckFilePath(filePath, "inp");
      try
      {
        // Any existing file is overwritten.
        using (StreamWriter sw = new StreamWriter(filePath /* not lower-cased: on Linux names differ by case */, false))
        {
          // The header text goes through TrimCRLF before being written. The formats line is
          // omitted for EEMS85 and otherwise comes from the first series only.
          string hdr = Utilities.TrimCRLF(FileHeader(model, format));
          sw.WriteLine(hdr);
          if (format != Constants.InputFormat.EEMS85) { EFDC_Data.WriteSeriesFormats(sw, series[0]); }
          foreach (AtmosphericDataSeries ads in series)
          {
            // Each series writes its own header line and rows in list order.
            ads.WriteToFile(sw, model);
          }
        }
      }
      catch (Exception ex)
      {
        // On failure, any text already written stays in the file, and the error is reported with
        // the resolved path.
        CommonLib.ShowReadWriteFileError(filePath, ex);
      }
    }

  }
}
