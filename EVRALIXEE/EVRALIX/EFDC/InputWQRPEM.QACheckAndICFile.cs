/*
 * Checks, loads and writes the starting state of the RPEM part of the water-quality model, which
 * is kept as per-cell shoot, root, epiphyte and detritus arrays. QA_Check only prints console
 * warnings about the RPEM inputs. ReadFromICFile fills those arrays either from uniform values or
 * from one of two text layouts, and rebuilds the IRPEM cell list and nRPEMCells as it reads.
 * WriteToICFile writes the arrays back out in the layout that INITRPEM selects, and the CardHeader
 * methods return fixed comment text through out parameters. IRPEM holds zero-based cell IDs that
 * index the per-cell arrays; the uniform case and the writer turn each entry back into a cell with
 * Grid.Cell(entry + 1).
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
	public partial class InputWQRPEM : IDisposable
	{
		#region QA_Check

		/// <summary>
		/// Only prints warnings: it never throws, never stops the run and never changes the model.
		/// It returns at once when ISRPEM is below 1, so nothing is checked while RPEM is off.
		/// </summary>
		public static void QA_Check(Model model)
		{
			// sumTemp is reused for every fraction set. Each sum is taken in float and then
			// compared against the double bounds 0.9999 and 1.0001.
			float sumTemp = 0.0f;

			var WQM = model.WQModule;
			var rpem = WQM.RPEM;

			// Return if RPEM is not activated
			if (WQM.ISRPEM < 1) { return; }
			
			// Each of these checks compares a field whose name ends in 2 with the matching field
			// ending in 1. Only a strictly smaller "2" value prints the message; equal values
			// pass.
			if (rpem.TR2RPE < rpem.TR1RPE)
				System.Console.WriteLine("Check Model: Upper flag is turned on when lower feedback is in effect.");

			if (rpem.TP2RPE < rpem.TP1RPE)
				System.Console.WriteLine("Check Model: Upper flag is turned on when lower feedback is in effect.");

			if (rpem.TR2RPS < rpem.TR1RPS)
				System.Console.WriteLine("Check Model: Upper flag is turned on when lower feedback is in effect.");

			if (rpem.TR2RPR < rpem.TR1RPR)
				System.Console.WriteLine("Check Model: Upper flag is turned on when lower feedback is in effect.");

			if (rpem.TP2RPS < rpem.TP1RPS)
				System.Console.WriteLine("Check Model: Upper flag is turned on when lower flag is in effect.");

			// Carbon sets have three fractions. A set passes when its sum lies within 0.9999 to
			// 1.0001: for example 0.3 + 0.3 + 0.4 = 1.0 passes, while 0.3 + 0.3 + 0.3 = 0.9 prints
			// the warning.
			sumTemp = rpem.FCRrps + rpem.FCLrps + rpem.FCDrps;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPS fluxes of C do not sum to 1.0");

			sumTemp = rpem.FCRLrps + rpem.FCLLrps + rpem.FCDLrps;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPS fluxes of CL do not sum to 1.0");

			sumTemp = rpem.FCRrpr + rpem.FCLrpr + rpem.FCDrpr;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPR fluxes of C do not sum to 1.0");

			sumTemp = rpem.FCRLrpr + rpem.FCLLrpr + rpem.FCDLrpr;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPR fluxes of CL do not sum to 1.0");

			sumTemp = rpem.FCRrpe + rpem.FCLrpe + rpem.FCDrpe;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPE fluxes of C do not sum to 1.0");

			sumTemp = rpem.FCRLrpe + rpem.FCLLrpe + rpem.FCDLrpe;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPE fluxes of CL do not sum to 1.0");

			sumTemp = rpem.FCRLrpd + rpem.FCLLrpd + rpem.FCDLrpd;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPD fluxes of CL do not sum to 1.0");

			// From here the phosphorus and nitrogen sets each add a fourth fraction (the FPI and
			// FNI terms), checked against the same tolerance band.
			sumTemp = rpem.FPRrps + rpem.FPLrps + rpem.FPDrps + rpem.FPIrps;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPS fluxes of P do not sum to 1.0");

			sumTemp = rpem.FPRLrps + rpem.FPLLrps + rpem.FPDLrps + rpem.FPILrps;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPS fluxes of LP do not sum to 1.0");

			sumTemp = rpem.FPRrpr + rpem.FPLrpr + rpem.FPDrpr + rpem.FPIrpr;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPR fluxes of P do not sum to 1.0");

			sumTemp = rpem.FPRLrpr + rpem.FPLLrpr + rpem.FPDLrpr + rpem.FPILrpr;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPR fluxes of LP do not sum to 1.0");

			sumTemp = rpem.FPRLrpr + rpem.FPLLrpr + rpem.FPDLrpr + rpem.FPILrpr;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPR fluxes of C do not sum to 1.0");

			sumTemp = rpem.FPRrpe + rpem.FPLrpe + rpem.FPDrpe + rpem.FPIrpe;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPE fluxes of P do not sum to 1.0");

			sumTemp = rpem.FPRLrpe + rpem.FPLLrpe + rpem.FPDLrpe + rpem.FPILrpe;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPE fluxes of LC do not sum to 1.0");

			sumTemp = rpem.FPRLrpd + rpem.FPLLrpd + rpem.FPDLrpd + rpem.FPILrpd;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPD fluxes of LP do not sum to 1.0");

			sumTemp = rpem.FNRrps + rpem.FNLrps + rpem.FNDrps + rpem.FNIrps;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPS fluxes of N do not sum to 1.0");

			sumTemp = rpem.FNRLrps + rpem.FNLLrps + rpem.FNDLrps + rpem.FNILrps;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPS fluxes of LN do not sum to 1.0");

			sumTemp = rpem.FNRrpr + rpem.FNLrpr + rpem.FNDrpr + rpem.FNIrpr;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPR fluxes of N do not sum to 1.0");

			sumTemp = rpem.FNRLrpr + rpem.FNLLrpr + rpem.FNDLrpr + rpem.FNILrpr;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPR fluxes of LN do not sum to 1.0");

			sumTemp = rpem.FNRrpe + rpem.FNLrpe + rpem.FNDrpe + rpem.FNIrpe;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPE fluxes of N do not sum to 1.0");

			sumTemp = rpem.FNRLrpe + rpem.FNLLrpe + rpem.FNDLrpe + rpem.FNILrpe;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPE fluxes of LN do not sum to 1.0");

			sumTemp = rpem.FNRLrpd + rpem.FNLLrpd + rpem.FNDLrpd + rpem.FNILrpd;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPD fluxes of LN do not sum to 1.0");

			// The three FRPRRPG fractions form their own set and use the same 0.9999 to 1.0001
			// test.
			sumTemp = rpem.FRPRRPG1 + rpem.FRPRRPG2 + rpem.FRPRRPG3;
			if (sumTemp < 0.9999 || sumTemp > 1.0001)
				System.Console.WriteLine("Check Input:  RPS, RPE and RPD (Detritus) do not sum to 1.0");
		}
		#endregion

		/// <summary>
		/// ICOption 0 applies uniform values to the cells already listed in IRPEM, 1 reads rows
		/// that hold two cell indices, and 2 reads rows that hold one cell number. Any other value
		/// does nothing. For the file options, a missing file leaves the arrays and counts
		/// untouched. Read errors are caught and reported through CommonLib.ShowReadWriteFileError
		/// instead of being thrown.
		/// </summary>
		public static void ReadFromICFile(
			Model model, RPEMModule rpem,
			string strWorkPath, string fileName, int ICOption)
		{
			var WQM = model.WQModule;

			switch (ICOption)
			{
				#region ICOption = 0: uniform initial conditions

				case 0:

					// Walks the existing IRPEM list, so nRPEMCells and IRPEM must already be set,
					// and each entry plus one must resolve to a cell. Only cells no deeper than
					// HRPEMIC get the uniform RPSO, RPRO, RPEO and RPDO values. Deeper cells keep
					// their earlier values and stay in the list.
					for (int ip = 0; ip < rpem.nRPEMCells; ip++)
					{
						var cell = model.Grid.Cell(rpem.IRPEM[ip] + 1);
						if (cell.Depth <= rpem.HRPEMIC)
						{
							rpem.IRPEM[ip] = cell.ID - 1;
							rpem.RP_Shoot[cell.ID - 1] = rpem.RPSO;
							rpem.RP_Root[cell.ID - 1] = rpem.RPRO;
							rpem.RP_Epiphyte[cell.ID - 1] = rpem.RPEO;
							rpem.RP_Detritus[cell.ID - 1] = rpem.RPDO;
						}
					}

					break;
				#endregion

				#region ICOption = 1: EEMS card 2, 3-backup
				case 1:
					string filePath = Path.Combine(strWorkPath, fileName);

					// Tries the given name first, then two fixed fallback names in the same
					// folder. Only when all three are missing does it warn and return.
					if (!File.Exists(filePath))
					{
						filePath = Path.Combine(strWorkPath, "EEMS_WQ_Card_2_3.inp");

						if (!File.Exists(filePath))
						{
							filePath = Path.Combine(strWorkPath, "wqrpemic.inp");

							if (!File.Exists(filePath))
							{
								Console.WriteLine(
									"\nWarning: Cannot find the Using initial conditions from {0} file" +
									"\nGLM Server will use the Uniform Initial Conditions (INITRPEM = 0)!\n", fileName);
								return;
							}
						}
					}

					Console.WriteLine("\nUsing initial conditions from: " + fileName);

					string strTemp;
					
					try
					{
						using (var sr = new StreamReader(new FileStream(
							filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
						{
							// The count is cleared once the file is open, so the later comparison
							// measures the header value against the rows actually matched.
							rpem.nRPEMCells = 0;

							// Skips blank lines and lines whose first character is in
							// Utilities.Comments. It stops at the first other line, which is
							// treated as the count line rather than as a data row.
							do
							{
								strTemp = sr.ReadLine().Trim();
							} while (!sr.EndOfStream &&
								(string.IsNullOrEmpty(strTemp) || Utilities.Comments.Contains(strTemp[0])));

							int nRPEM = 0;

							// A count line with exactly one token is parsed into nRPEMCells. With
							// more tokens, the count stays 0 and the mismatch check below replaces
							// it with the number of rows read.
							var lineValues = Regex.Split(strTemp, "\\s+");

							if (lineValues != null && lineValues.Length == 1)
							{
								rpem.nRPEMCells = Utilities.ParseInt(
									lineValues[0], rpem.nRPEMCells);
							}

							// strTemp is not reassigned inside this loop, so the loop runs until
							// the end of the stream. Each row is read through
							// InputUtilities.ReadDataLine.
							while (!sr.EndOfStream && !string.IsNullOrWhiteSpace(strTemp))
							{
								// read each line of data
								InputUtilities.ReadDataLine(sr, out lineValues, out string unused);

								if (lineValues != null && lineValues.Length >= 1)
								{
									// Row layout is two cell indices, then shoot, root, epiphyte
									// and detritus. This matches what WriteToICFile writes for
									// INITRPEM 1 (Col then Row). Rows that resolve to no cell are
									// skipped and not counted.
									var cell = model.Grid.Cell(
										Utilities.ParseInt(lineValues[0], 0),
										Utilities.ParseInt(lineValues[1], 0));

									if (cell != null)
									{
										// nRPEM grows only for matched rows, so IRPEM is filled
										// densely from index 0. A file that lists the same cell
										// twice adds two IRPEM entries for it, and the later row's
										// values overwrite the earlier ones in the per-cell
										// arrays.
										rpem.IRPEM[nRPEM] = cell.ID - 1;
										rpem.RP_Shoot[cell.ID - 1] =
											Utilities.ParseFlt(lineValues[2],
												rpem.RP_Shoot[cell.ID - 1]);
										rpem.RP_Root[cell.ID - 1] =
											Utilities.ParseFlt(lineValues[3],
												rpem.RP_Root[cell.ID - 1]);
										rpem.RP_Epiphyte[cell.ID - 1] =
											Utilities.ParseFlt(lineValues[4],
												rpem.RP_Epiphyte[cell.ID - 1]);
										rpem.RP_Detritus[cell.ID - 1] =
											Utilities.ParseFlt(lineValues[5],
												rpem.RP_Detritus[cell.ID - 1]);
										nRPEM++;
									}
								}
							}

							// Make sure to match the RPEM parameters
							if (rpem.nRPEMCells != nRPEM)
							{
								// Example: a header of 10 with 8 matched rows prints a warning
								// that quotes 10 and 8, then sets nRPEMCells to 8. Later loops
								// over IRPEM therefore visit only the filled entries.
								System.Console.WriteLine(
									"Warning from GLM Server: EEMS icRPEM.  NRPEMCell changed to " +
									rpem.nRPEMCells + ".  NumCells read in =" + nRPEM + ".");
								rpem.nRPEMCells = nRPEM;
							}
						}
					}
					catch (Exception e)
					{
						CommonLib.ShowReadWriteFileError(fileName, e, true);
					}

					break;
				#endregion

				#region ICOption = 2: ICRPEM.inp, 1-based backup

				// Same three-step file lookup as option 1, with its own fallback names.
				case 2:
					string filePathHS = Path.Combine(strWorkPath, fileName);
					if (!File.Exists(filePathHS))
					{
						filePathHS = Path.Combine(strWorkPath, "ICVANP.inp");
						if (!File.Exists(filePathHS))
						{
							filePathHS = Path.Combine(strWorkPath, "ICRPEM.inp");
							if (!File.Exists(filePathHS))
							{
								Console.WriteLine(
									"\nWarning: Cannot find the Using initial conditions from {0} file" +
									"\nGLM Server will use the Uniform Initial Conditions (INITRPEM = 0)!\n", fileName);
								return;
							}
						}
					}

					Console.WriteLine("\nUsing initial conditions from: " + fileName);

					string strTemp2;

					try
					{
						using (var sr = new StreamReader(new FileStream(
							filePathHS, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
						{
							rpem.nRPEMCells = 0;

							do
							{
								strTemp2 = sr.ReadLine().Trim();
							} while (!sr.EndOfStream &&
								(string.IsNullOrEmpty(strTemp2) || Utilities.Comments.Contains(strTemp2[0])));

							int nRPEM = 0;

							var lineValues = Regex.Split(strTemp2, "\\s+");

							if (lineValues != null && lineValues.Length == 1)
							{
								Utilities.ParseFlt(lineValues[0], 0f);
							}

							// As in option 1, strTemp2 is not updated in the loop, so rows are
							// read until the end of the stream.
							while (!sr.EndOfStream && !string.IsNullOrWhiteSpace(strTemp2))
							{
								string unused;

								// read each line of data
								InputUtilities.ReadDataLine(sr, out lineValues, out unused);

								// make sure we have at least 5 values
								if (lineValues != null && lineValues.Length > 4)
								{
									// The first column is a cell number, and one is subtracted
									// before the lookup. The INITRPEM 2 branch of WriteToICFile
									// writes cell.ID + 1 in this column. Rows with fewer than five
									// tokens are skipped.
									var cell = model.Grid.Cell(Utilities.ParseInt(lineValues[0], 0) - 1);

									if (cell != null)
									{
										// Same dense fill and duplicate behaviour as option 1.
										// Here the four values sit in columns 1 to 4 because there
										// is only one index column.
										rpem.IRPEM[nRPEM] = cell.ID - 1;
										rpem.RP_Shoot[cell.ID - 1] = Utilities.ParseFlt(lineValues[1], 
											rpem.RP_Shoot[cell.ID - 1]);
										rpem.RP_Root[cell.ID - 1] = Utilities.ParseFlt(lineValues[2], 
											rpem.RP_Root[cell.ID - 1]);
										rpem.RP_Epiphyte[cell.ID - 1] = Utilities.ParseFlt(lineValues[3], 
											rpem.RP_Epiphyte[cell.ID - 1]);
										rpem.RP_Detritus[cell.ID - 1] = Utilities.ParseFlt(lineValues[4], 
											rpem.RP_Detritus[cell.ID - 1]);
										
										nRPEM++;
									}
								}
							}

							// Unlike option 1, the count is replaced by the number of matched rows
							// without comparing it to any header value or printing a warning.
							rpem.nRPEMCells = nRPEM;
						}
					}
					catch (Exception e)
					{
						CommonLib.ShowReadWriteFileError(fileName, e, true);
					}

					break;
				#endregion
			}
		}
		#region WriteToICFile

		/// <summary>
		/// The file name is lower-cased and combined with strPath. INITRPEM chooses the layout: 1
		/// writes the two-index layout that ReadFromICFile option 1 reads, 2 writes the cell-number
		/// layout that option 2 reads, and 0 writes nothing. Write errors are reported through
		/// CommonLib.ShowReadWriteFileError instead of being thrown.
		/// </summary>
		public static void WriteToICFile(Model model,
			string strPath, string fileName,
			Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			var rpem = model.WQModule.RPEM;
			int num = 0;
			try
			{
				using (var sw = new StreamWriter(Path.Combine(strPath, fileName.ToLower())))
				{
					if (rpem.INITRPEM == 0) return;

					if (rpem.INITRPEM == 1)
					{
						// The two formats differ only in their header comment lines, each starting
						// with C. The count line and the data rows below are the same for both.
						if (fileFormat == Constants.InputFormat.EEMS85)
						{
							sw.WriteLine("C   INPUT FILE GENERATED FOR " + model.ProjectTitle);

							sw.WriteLine("C      EEMS FOR RPEM");

							sw.WriteLine("C   SURFACE COVERAGE FRACTION");

							sw.WriteLine("C   INITIAL CONDITIONS FOR SAV STATE VARIABLES");

							sw.WriteLine("C     IL     JL   RPS   RPR   RPE  SRPI");

							sw.WriteLine("C     AW     AO    AW    AO    AW    AO");
						}
						else
						{
							sw.WriteLine("C   INPUT FILE {0}, CREATED BY {1} GLM SERVER",
								fileName, EFDC_Data.Version);

							sw.WriteLine("C   INPUT FILE GENERATED FOR {0}", model.ProjectTitle);

							sw.WriteLine("C      WATER QUALITY VARIABLES FOR RPEM");

							sw.WriteLine("C   SURFACE COVERAGE FRACTION");

							sw.WriteLine("C   INITIAL CONDITIONS FOR SAV STATE VARIABLES");

							sw.WriteLine("C     I     J     RP_Shoot   RP_Root   RP_Epiphyte    RP_Detritus");

							sw.WriteLine("C    mg/m2   mg/m2     gC/kgW      gC/kgW         g/m2         g/m2");
						}

						// Writes nRPEMCells, right-aligned in five characters. Rows below are
						// skipped when their cell is missing, so this count can exceed the number
						// of rows written. The reader then warns and keeps the smaller number.
						sw.WriteLine("{0,5}", rpem.nRPEMCells);

						num = 0;
						// Every array is indexed by the IRPEM entry itself, while the cell for Col
						// and Row is looked up with that entry plus one.
						for (int ip = 0; ip < rpem.nRPEMCells; ip++)
						{
							var cell = model.Grid.Cell(rpem.IRPEM[ip] + 1);
							if (cell != null)
							{
								// Fields are separated by a space, since E4 text such as
								// 1.2500E+001 (12.5) fills a field of 11 or 10 characters.
								sw.WriteLine("{0,5} {1,5} {2,11:E4} {3,10:E4} {4,11:E4} {5,13:E4}", 
										cell.Col, cell.Row, 
										rpem.RP_Shoot[rpem.IRPEM[ip]], 
										rpem.RP_Root[rpem.IRPEM[ip]],
										rpem.RP_Epiphyte[rpem.IRPEM[ip]],
										rpem.RP_Detritus[rpem.IRPEM[ip]]);
								num++;
							}
						}
					}
					else if (rpem.INITRPEM == 2)
					{
						// Layout 2 has no comment header. Its first line is TBEGIN, and each row
						// is the cell ID plus one followed by the four values in default number
						// format, padded to seven characters.
						sw.WriteLine(model.Timing.TBEGIN);

						for (int ip = 0; ip < rpem.nRPEMCells; ip++)
						{
							var cell = model.Grid.Cell(rpem.IRPEM[ip] + 1);
							if (cell != null)
							{
								sw.WriteLine("{0,7} {1,7} {2,7} {3,7} {4,7}",
										cell.ID + 1, 
										rpem.RP_Shoot[rpem.IRPEM[ip]], 
										rpem.RP_Root[rpem.IRPEM[ip]],
										rpem.RP_Epiphyte[rpem.IRPEM[ip]],
										rpem.RP_Detritus[rpem.IRPEM[ip]]);
								num++;
							}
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

		#region CardHeader_Z

		/// <summary>
		/// Builds a fixed banner: tab-indented block lines, then the model's ProjVersion and
		/// RunTitle, then a blank line. The text is returned through header rather than written to
		/// a file.
		/// </summary>
		public static void CardHeader_C0(Model model, out string header, 
			Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			var sb = new StringBuilder();

			sb.Append(
				"" + Environment.NewLine +
				Constants.TAB + "TTTTTTTTTTTTT   TTTTTTTTTTTT   TTTTTTTTTTTTT    TTTTTTTTTTTTTTTTTT" + Environment.NewLine +
				Constants.TAB + "TTTT..........   TT....TTTT   .............TT   .........TTTT......" + Environment.NewLine +
				Constants.TAB + "TTTT            TTTTTTTTT                  TTT   TTTT     TTTT      " + Environment.NewLine +
				Constants.TAB + "TTTTTTTT       TTTT                       TTTT   TTTT     TTTT      " + Environment.NewLine +
				Constants.TAB + "TTTT          TTTT    TTTTT             TTTTT   TTTT     TTTT      " + Environment.NewLine +
				Constants.TAB + "TTTT           TTTT     TTTTT           TTTT    TTTT     TTTT      " + Environment.NewLine +
				Constants.TAB + "TTTTTTTTTTTTT   TTTTTTTTTTTTTTTTTTTTTTTTTTTTTTT ...........TTTTTTTTTT" + Environment.NewLine +
				Constants.TAB + "...............    .............   ...............    ......................" + Environment.NewLine +
				Constants.TAB + "Version = " + model.ProjVersion + Environment.NewLine +
				Constants.TAB + "Project Title: " + model.RunTitle + Environment.NewLine + Environment.NewLine);

			header = sb.ToString();
		}

		/// <summary>
		/// Returns fixed descriptive text with no model values. Every line starts with "C " and
		/// ends with Environment.NewLine. The text is grouped into sections separated by lines of
		/// asterisks.
		/// </summary>
		public static void CardHeader_C1(Model model, out string header,
			Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			var sb = new StringBuilder();

			sb.Append("C ********************************************************" + Environment.NewLine);
			sb.Append("C Input Parameter File Generated Created by GLM Server" + Environment.NewLine);
			sb.Append("C Universal title Card needed" + Environment.NewLine);
			sb.Append("C ********************************************************" + Environment.NewLine);

			sb.Append("C ********************************************************" + Environment.NewLine);
			sb.Append("C Nutrient Processes" + Environment.NewLine);
			sb.Append("C ********************************************************" + Environment.NewLine);
			sb.Append("C NIT - Store of simulated nitrogen and ammonia sediment" + Environment.NewLine);
			sb.Append("C TDS - Salinity" + Environment.NewLine);
			sb.Append("C RPSC - Stoichiometric Factor Carbon to Oxygen Respiration" + Environment.NewLine);
			sb.Append("C RPDOMF - " + Environment.NewLine);
			sb.Append("C Rnri - " + Environment.NewLine);
			sb.Append("C RNh - " + Environment.NewLine);
			sb.Append("C SEDnr - " + Environment.NewLine);
			sb.Append("C Distributed - " + Environment.NewLine);
			sb.Append("C ********************************************************" + Environment.NewLine);

			sb.Append("C ********************************************************" + Environment.NewLine);
			sb.Append("C Subgrid Inputs C1" + Environment.NewLine);
			sb.Append("C C1 Line Inputs: ISTRPEM1, ISTRPEM2, ISTRPEM3, ISTRPEM4, ISR2RPE, ISRPEM7, ISTSOCR" + Environment.NewLine);
			sb.Append("C ISRPEM1 - 0: No RPEM Model" + Environment.NewLine);
			sb.Append("C ISRPEM2 - 0: No user defined hydrodynamic links" + Environment.NewLine);
			sb.Append("C ISRPEM3 - 0: No} user defined constituent transport links" + Environment.NewLine);
			sb.Append("C ISRPEM4 - 0: Use lower values from RPEM calculations" + Environment.NewLine);
			sb.Append("C ISR2RPE - 0: Do not use secondary effect of SRPDOM2 or SRPPOM2" + Environment.NewLine);
			sb.Append("C ISTRPEM7 - 0: Do not include RPEM Source and Sink in Output" + Environment.NewLine);
			sb.Append("C ISTSOCA - 0: SRPDOM2" + Environment.NewLine);
			sb.Append("C ********************************************************" + Environment.NewLine);

			sb.Append("C ********************************************************" + Environment.NewLine);
			sb.Append("C Subgrid Inputs C2" + Environment.NewLine);
			sb.Append("C TRPEM1, TRPEM2, TRPEM3" + Environment.NewLine);
			sb.Append("C RPEM1 - Time for Decay of SOD-Based Source Term (days)" + Environment.NewLine);
			sb.Append("C RPEM2 - Time for Decay of Total Source Term (days)" + Environment.NewLine);
			sb.Append("C RPEM3 - Time for Decay of Trace Modeling Variables Source Term (days)" + Environment.NewLine);
			sb.Append("C ********************************************************" + Environment.NewLine);

			sb.Append("C ********************************************************" + Environment.NewLine);
			sb.Append("C Subgrid Inputs C3" + Environment.NewLine);
			sb.Append("C LSRPEMW" + Environment.NewLine);
			sb.Append("C LSRPEMW - Wind stress factor (dimensionless) for RPEM. Source sink term sensitivity when wind shear stress >= 0.011 N/m2)" + Environment.NewLine);
			sb.Append("C ********************************************************" + Environment.NewLine);

			sb.Append("C ********************************************************" + Environment.NewLine);
			sb.Append("C Subgrid Inputs C4" + Environment.NewLine);
			sb.Append("C LSRPEMX" + Environment.NewLine);
			sb.Append("C LSRPEMX - Relative canopy height of RPEM [0 <= Canopy <= 1] (dimensionless)" + Environment.NewLine);
			sb.Append("C ********************************************************" + Environment.NewLine);

			sb.Append("C ********************************************************" + Environment.NewLine);
			sb.Append("C Subgrid Inputs C5" + Environment.NewLine);
			sb.Append("C ATRPEM" + Environment.NewLine);
			sb.Append("C ATRPEM - Downward Flux to the Sediments of Nutrient-Organic Matter due to RPEM defined as settling/depth of cell" + Environment.NewLine);
			sb.Append("C ********************************************************" + Environment.NewLine);

			sb.Append("C ********************************************************" + Environment.NewLine);
			sb.Append("C Subgrid Inputs C6" + Environment.NewLine);
			sb.Append("C RPEMO2A, RPEMO2B" + Environment.NewLine);
			sb.Append("C System Chemical Oxygen Demand (COD] due to RPEM defined in units (mgO2/l)" + Environment.NewLine);
			sb.Append("C ********************************************************" + Environment.NewLine);

			sb.Append("C ********************************************************" + Environment.NewLine);
			// The source-distribution section names the same carbon fraction sets that QA_Check
			// requires to sum to 1.
			sb.Append("C Source Distribution" + Environment.NewLine);
			sb.Append("C FCRrps, FCLrps, FCDrps" + Environment.NewLine);
			sb.Append("C FCRrps - Living Organic - Carbon; Living Epiphyte-RPE)" + Environment.NewLine);
			sb.Append("C FCLrps - Living Organic - Carbon; Living Seagrass-RPS)" + Environment.NewLine);
			sb.Append("C FCDrps - Living Organic - Carbon; Dead Seagrass-RPSD)" + Environment.NewLine);
			sb.Append("C" + Environment.NewLine);
			sb.Append("C FCRLrpr, FCLLrpr, FCDLrpr" + Environment.NewLine);
			sb.Append("C FCRLrpr - Refractory Organic Carbon; Physical/Thermal" + Environment.NewLine);
			sb.Append("C FCLLrpr - Refractory Organic Carbon; Physical/Thermal" + Environment.NewLine);
			sb.Append("C FCDLrpr - Refractory Organic Carbon; Physical/Thermal" + Environment.NewLine);
			sb.Append("C" + Environment.NewLine);
			sb.Append("C FCRrpr, FCLrpr, FCDrpr" + Environment.NewLine);
			sb.Append("C FCRrpr - Refractory Organic Carbon; Physical/Thermal" + Environment.NewLine);
			sb.Append("C FCLrpr - Refractory Organic Carbon; Physical/Thermal" + Environment.NewLine);
			sb.Append("C FCDrpr - Refractory Organic Carbon; Physical/Thermal" + Environment.NewLine);
			sb.Append("C" + Environment.NewLine);
			sb.Append("C FN1, FN2, FN3, FN4, FN5" + Environment.NewLine);
			sb.Append("C FCRrpe - Labile Organic Carbon; Physical/Thermal" + Environment.NewLine);
			sb.Append("C FCLrpe - Labile Organic Carbon; Physical/Thermal" + Environment.NewLine);
			sb.Append("C FCDrpe - Labile Organic Carbon; Physical/Thermal" + Environment.NewLine);
			sb.Append("C" + Environment.NewLine);
			sb.Append("C FCRLrpe, FCLLrpe, FCDLrpe" + Environment.NewLine);
			sb.Append("C FCRLrpre - Labile Organic Carbon; Physical/Thermal" + Environment.NewLine);
			sb.Append("C FCLLrpe - Labile Organic Carbon; Physical/Thermal" + Environment.NewLine);
			sb.Append("C FCDLrpe - Labile Organic Carbon; Physical/Thermal" + Environment.NewLine);
			sb.Append("C" + Environment.NewLine);
			sb.Append("C FCRLrpd, FCLLrpd, FCDLrpd" + Environment.NewLine);
			sb.Append("C FCRLrpd - Labile Organic Carbon; Decay" + Environment.NewLine);
			sb.Append("C FCLLrpd - Labile Organic Carbon; Decay" + Environment.NewLine);
			sb.Append("C FCDLrpd - Labile Organic Carbon; Decay" + Environment.NewLine);
			sb.Append("C ********************************************************" + Environment.NewLine);

			header = sb.ToString();
		}
		#endregion
	}
}
