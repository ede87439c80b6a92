/*
 * Reads and writes the water surface elevation boundary input file as a list of WSELDataSeries.
 * ReadFromFile collects the leading comment block into the shared static header list and picks up
 * any $FORMAT column formats. It then repeatedly parses a series header line with
 * ReadSeriesHeader, applies the formats, and lets each series read its own rows from the same open
 * reader. WriteToFile goes the other way: FileHeader picks a header by format and model type, a
 * formats section comes from the first series, and then each series writes itself. Because header
 * is static, every read replaces what an earlier read left there.
 */
namespace EVRALIX.EFDC
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;

	/// <summary>
	/// Class to support WSELData.inp .
	/// </summary>
	public class WSELData : EFDC_Data
	{
		/// <summary>
		/// Header lines read from the file.
		/// </summary>
		public static List<string> header = new List<string>();

		/// <summary>
		/// File header to be used when writing file.
		/// </summary>
		/// <param name="model">Target model.</param> 
		/// <param name="fileFormat">File format to be used when writing.</param> 
		/// <value>string.</value>
		/// <returns>File Header.</returns>
		public static string FileHeader(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			using (StringWriter sw = new StringWriter())
			{
				// There are three layouts: EEMS85, a GVC variant and the general one. Within
				// EEMS85 the GVC flag also switches the sample boundary line and adds a fourth
				// sample row.
				if (fileFormat == Constants.InputFormat.EEMS85)
				{
					sw.WriteLine("$EEMSDAT TS");
					sw.WriteLine("$NOTE North American Vertical Datum of 1988 (NAVD88) Units: Ft, datum is above MSL");
					sw.WriteLine("CELL-WITHDRAWL-LOCS CELLI-5,CELLJ-10");
					sw.WriteLine("INTSER  INTP TIMSCALE TIMOFF  VSCALE VOFF INFO ");
					sw.WriteLine("1  1  0  0 10.0 0.0 1.0 BOUNDARY"); //inType,RowCnt,TimeScale,TimeOffset,ValueScale,ValueOffset,ValueMult

					if (!model.IsEFDC_GVC)
					{
						sw.WriteLine("1     1     0.0     0     0.0    0.0     exampleBND");
					}
					else
					{
						sw.WriteLine("0     2     0.0     0     1.0    0.0     any name you want");
					}

					sw.WriteLine("0        0.0    -99.0   -99.0");
					sw.WriteLine("1        1.0    -99.0   -99.0");
					sw.WriteLine("1        2.0    -99.0   -99.0");
					if (model.IsEFDC_GVC)
					{
						sw.WriteLine("1        3.0    -99.0   -99.0");
					}
				}
				else if (model.IsEFDC_GVC)
				{
					// This string has no {n} placeholders, so WriteLine treats it as a composite
					// format with nothing to substitute and writes the C-style text as is; the
					// file name and Version arguments are not emitted.
					sw.WriteLine("$EEMSDAT TS %i2;v%1.2f", "WSELData.inp", Version);
					sw.WriteLine("$Model " + model.ProjectTitle);
					sw.WriteLine("$NOTE Ft North America Vertical Datum 88, MSL");
					sw.WriteLine("$INTSER: Interpolation flag between time series values: 0-Step function ,1-Linear");
					sw.WriteLine("$INTP: Interpolation flag within a time series value: 0-Step function ,1-Linear");
					sw.WriteLine("$TIMSCALE: Use 3600 if input data are hours after origin and TunitD is seconds ");
					sw.WriteLine("$VSCALE: USE 1.0 if your data are in the same units EFDC uses");
					sw.WriteLine("$INTSER INTP TIMSCALE TIMOFF  VSCALE VOFF MISC");
					sw.WriteLine("$  --- For 1st line: FORMAT( 2I2, 4F10.0 )  ");
					sw.WriteLine("1  1  0  0 40.0 0.0 -99.0 ");
					sw.WriteLine("$ Next Lines - Time Series  -99 = blank");
				}
				else
				{
					sw.WriteLine("$EEMSDAT TS %i2;v%1.2f", "WSELData.inp", Version);
					sw.WriteLine("$Model " + model.ProjectTitle);
					sw.WriteLine("$NOTE Ft North America Vertical Datum 88, MSL");
					sw.WriteLine("$INTSER  : Interpolation flag between time series values: 0-Step function ,1-Linear");
					sw.WriteLine("$INTP    : Interpolation flag within a time series value: 0-Step function ,1-Linear");
					sw.WriteLine("$RTYPE   : Required ,FIX, Fixed location, User=User defined dimension (ie for SaveData.inp)");
					sw.WriteLine("$TIMSCALE: Use 3600 if input data are hours after origin and TunitD is seconds  ");
					sw.WriteLine("$VSCALE  : Use 1.0 if your data are in the same units EFDC uses");
					sw.WriteLine("$DATEFMT: MM/DD/YYYY");
					sw.WriteLine("$MISC: For future use (-99 is used for blank)");
					sw.WriteLine("$ Column 8 (Misc) is written for ALL files (for future use)");
					sw.WriteLine("$EFDC Col 8 = Phase For INPUT TYPE=21  - Option is not curretly available");
					sw.WriteLine("$Series name, 1st line, max 1024 length");
					sw.WriteLine("$  --- Input format specification For 1st line, read 4(i5,2f10.1,f10.4,f10.2,f10.5,i5,5a10 (Do not create or edit the follow formats) ");
					sw.WriteLine("$RTYPE    RowCnt  TimeScale    TimeOffset    VScale      VOff  MISC INTPSER Col1Format  Col2Format  Col3Format   Col4Format   Col5Format    Series Name (ex WSELx-y.dat) ");
					sw.WriteLine("$Key: x-Sequence#,y=Segment#=Water Body#, Must resolve in the WB-File");
					sw.WriteLine("$Next lines - time-series OR for RTYPE=21 (Harmonics Series (Sea Surface Height z0 Amplitude,InfExpon>0,TmiHar,Phase, Sea Surface Height z0 Amplitude,InfExpon>0,TmiHar,Phase,ETC)");
				}

				return sw.ToString();
			}
		}

		/// <summary>
		/// Read the header info of WSELDataSeries
		/// </summary>
		/// <param name="fi">StreamReader to read from.</param> 
		/// <param name="strData">Header Data.</param> 
		/// <param name="series">The WSELDataSeries .</param>
		public static void ReadSeriesHeader(StreamReader fi, string strData, WSELDataSeries series)
		{
			string[] values;
			string comment;
			// ParseDataLine returns how many values it found and splits off the trailing text as
			// the comment. The count chooses the header layout below.
			int vcnt = InputUtilities.ParseDataLine(strData, out values, out comment, true);

			// The combined test passes whenever the comment is non-empty, including
			// whitespace-only text, and then the comment becomes the series name.
			if (!string.IsNullOrWhiteSpace(comment) || !string.IsNullOrEmpty(comment))
			{
				series.Name = comment;
			}
			// Six or more values means the full layout with InType first; e.g. "1 4 3600 0 1 0 0.5
			// 1" sets InType 1, RowCnt 4, TimeScale 3600, ValueScale 1, MiscData[0] 0.5 and
			// INTPSER 1.
			if (vcnt > 5)
			{
				series.IsWeighting = false;
				series.InType = Utilities.ParseInt(values[0], series.InType, string.Empty);
				series.RowCnt = Utilities.ParseInt(values[1], series.RowCnt, string.Empty);
				series.TimeScale = Utilities.ParseDbl(values[2], series.TimeScale, string.Empty);
				series.TimeOffset = Utilities.ParseDbl(values[3], series.TimeOffset, string.Empty);
				series.ValueScale = Utilities.ParseFlt(values[4], series.ValueScale, string.Empty);
				series.ValueOffset = Utilities.ParseFlt(values[5], series.ValueOffset, string.Empty);

				if (vcnt > 6)
				{
					// TryParse stores 0 when the text is not a number, so an unparsable seventh or
					// eighth token sets MiscData[0] or INTPSER to 0.
					float.TryParse(values[6], out series.MiscData[0]);
					if (vcnt > 7)
					{
						int.TryParse(values[7], out series.INTPSER);
					}
				}

				// InType 1 means a second line follows at once. Its first three values replace
				// ValueScale and ValueOffset and fill MiscData[1], and the series then carries two
				// columns, WSEL and WEIGHT.
				if (series.InType == 1)
				{
					strData = fi.ReadLine();
					InputUtilities.ParseDataLine(strData, out values, out comment, true);

					series.ValueScale = Utilities.ParseFlt(values[0], series.ValueScale, string.Empty);
					series.ValueOffset = Utilities.ParseFlt(values[1], series.ValueOffset, string.Empty);
					float.TryParse(values[2], out series.MiscData[1]);

					series.ColCnt = 2;
					series.Columns[0] = "WSEL";
					series.Columns[1] = "WEIGHT";
				}

				// Only 0 or 1 is kept; e.g. INTPSER 2 or -1 becomes 0.
				if (series.INTPSER < 0 || series.INTPSER > 1)
				{
					series.INTPSER = 0;
				}
			}
			else if (vcnt == 5)
			{
				series.RowCnt = Utilities.ParseInt(values[0], series.RowCnt, string.Empty);
				series.TimeScale = Utilities.ParseDbl(values[1], series.TimeScale, string.Empty);
				series.TimeOffset = Utilities.ParseDbl(values[2], series.TimeOffset, string.Empty);
				series.ValueScale = Utilities.ParseFlt(values[3], series.ValueScale, string.Empty);
				series.ValueOffset = Utilities.ParseFlt(values[4], series.ValueOffset, string.Empty);
			}
			else
			{
				// Any other count only prints a message; the series keeps its constructor values,
				// and the caller still decides by its RowCnt.
				Console.WriteLine(EFDC_Data.MessageHeader + "Invalid wsel data header {0}", strData);
			}
		}

		/// <summary>
		/// Reads the WSELData file.
		/// </summary>
		/// <param name="Data">List of WSELDataSeries to read into.</param>
		/// <param name="LayerCount">Layer Count.</param>
		/// <param name="filePath">File to read from.</param>
		/// <param name="diag">IO diagnostic.</param>
		/// ///<param name="nser">The number of serieses to read, default is size of list.</param>
		public static void ReadFromFile(List<WSELDataSeries> Data, int LayerCount, string filePath, IODiagnostic diag, int nser = -1)
		{
			// CheckFilePath resolves the path for this file name before existence is tested;
			// m_filename is set for the error message in the catch below.
			filePath = CheckFilePath(filePath, "WSELData.inp", null);
			m_filename = "WSELData.inp";

			// A missing file returns before Data.Clear, so the caller's list is left as it was.
			if (!File.Exists(filePath))
			{
				Console.WriteLine(EFDC_Data.MessageHeader + "{0} not found", "WSELData.inp");
				return;
			}

			string strData = "";
			string[] formats = null;
			int i = 0;

			try
			{
				using (StreamReader fi = new StreamReader(File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				{
					++i;
					header.Clear();

					while (!fi.EndOfStream)
					{
						string line = fi.ReadLine();
						strData = line.Trim();

						header.Add(line);

						// Substring(8) skips the seven characters of "$FORMAT" plus one separator,
						// and the rest splits on whitespace into format tokens.
						if (strData.ToUpper().StartsWith("$FORMAT"))
						{
							formats = System.Text.RegularExpressions.Regex.Split(strData.Substring(8).Trim(), "\\s+");
						}

						// The scan stops at the first line that is neither blank nor begins with a
						// comment character. That line stays in strData as the first series header
						// and has already been added to header.
						if (!(string.IsNullOrEmpty(strData) || Utilities.Comments.Contains(strData[0])))
						{
							break;
						}
					}

					int RowCount = 0;
					Data.Clear();
					// An nser of -1 reads every series, and a positive nser stops once that many
					// are stored; e.g. nser 2 stops after the second kept series, while 0 or
					// another negative reads none. The loop also ends at end of stream or at a
					// blank line after a series.
					while (!fi.EndOfStream && !string.IsNullOrWhiteSpace(strData) && (nser == -1 || (nser > 0 && Data.Count < nser)))
					{
						// The index passed to the constructor counts every header read, including
						// series that are later dropped.
						var item = new WSELDataSeries(RowCount++);
						ReadSeriesHeader(fi, strData, item);

						SetFormats(item, formats);

						// A series whose RowCnt is 0 or less is not stored and none of its rows
						// are consumed, so the next line read is taken as the following series
						// header.
						if (item.RowCnt > 0)
						{
							item.ReadFromFile(fi);
							Data.Add(item);
						}

						// After a series, the next line is treated as the next series header.
						strData = fi.ReadLine();
					}
				}
			}
			catch (Exception)
			{
				// Any exception ends the read with a message, and series already added stay in
				// Data.
				Console.WriteLine(EFDC_Data.MessageHeader + "Error reading {0} at line {1}", m_filename, i);
			}

			//remove the first data line from the header
			if (header.Count > 0)
			{
				// If no data line was found, this removes the last comment line instead.
				header.RemoveAt(header.Count - 1);
			}
		}

		/// <summary>
		/// Write out a collection of WSELDataSeries.
		/// </summary>
		/// <param name="model">Target model.</param>
		/// <param name="data">List of WSELDataSeries object to write to file.</param>
		/// <param name="filePath">File path to write to.</param>
		/// <param name="diag">IO diagnostic.</param>
		public static void WriteToFile(Model model, List<WSELDataSeries> data, string filePath, IODiagnostic diag, Constants.InputFormat format = Constants.InputFormat.EEMS10)
		{
			// don't create any files without data
			if (data.Count == 0)
			{
				return;
			}

			filePath = CheckFilePath(filePath, "WSELData.inp", null);

			try
			{
				// The file is created under the name the reader opens (on Linux names differ by case).
				using (StreamWriter writer = new StreamWriter(Path.Combine(Path.GetDirectoryName(filePath), "WSELData.inp")))
				{
					string info = Utilities.TrimCRLF(WSELData.FileHeader(model, format));
					writer.WriteLine(info);
					// Only non-EEMS85 output gets a formats section, taken from data[0] alone;
					// data[0] exists because an empty list returned above.
					if (format != Constants.InputFormat.EEMS85)
					{
						WriteSeriesFormats(writer, data[0]);
					}
					
					// Series are written in list order, each through its own WriteToFile on the
					// shared writer.
					foreach (WSELDataSeries item in data)
					{
						// Write to the text file
						item.WriteToFile(writer);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors while creating or writing the file are passed to ShowReadWriteFileError
				// with the resolved path rather than thrown.
				CommonLib.ShowReadWriteFileError(filePath, ex, true);
			}
		}
	}
}
