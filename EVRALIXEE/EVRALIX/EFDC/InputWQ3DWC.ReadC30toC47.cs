using EVRALIX.EFDC;
using System;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
	/// <summary>
	/// WATER QUALITY 3D - WATER COLUMN INPUT INFORMATION  
	/// </summary>
	public partial class InputWQ3DWC : IDisposable
	{
        public static void ReadCard_C30(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
		{
			int error = 0;
			string[] fields;
			string comment;
			string line = "";
			do
			{
				line = fi.ReadLine();
			} while (!fi.EndOfStream && (line.StartsWith("c") || line.StartsWith("S") || line.StartsWith("D") || line.StartsWith("I") || line.StartsWith("C") || line.StartsWith("N") || line.Trim() == ""));

			// The line must hold at least one switch per constituent. Extra fields are ignored.
			if (InputUtilities.ParseDataLine(line, out fields, out comment) >= wq.NWQV)
			{
				for (int i = 0; i < wq.NWQV; i++)
				{
					try
					{
						wq.NWQCSR[i] = Utilities.ParseInt(fields[i], wq.NWQCSR[i]);
					}
					catch
					{
						error++;
						InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
					}
				}
			}
			else
			{
				error++;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}

			if (error == 0)
			{
				InputMaster.AddToCheckin(cardNo);
			}
		}
        public static void ReadCard_C31(ref WaterQualityModule wq, StreamReader fi, string cardNo, IODiagnostic diag)
		{
			int error = 0;
			string[] fields;
			string comment;
			string line = "";
			do
			{
				line = fi.ReadLine();
			} while (!fi.EndOfStream && (line.StartsWith("c") || line.StartsWith("S") || line.StartsWith("D") || line.StartsWith("I") || line.StartsWith("C") || line.StartsWith("N")));

			// The four counts are read in the order south, west, east, north.
			if (InputUtilities.ParseDataLine(line, out fields, out comment) >= 4)
			{
				try
				{
					wq.NWQOBS = Utilities.ParseInt(fields[0], wq.NWQOBS);
					wq.NWQOBW = Utilities.ParseInt(fields[1], wq.NWQOBW);
					wq.NWQOBE = Utilities.ParseInt(fields[2], wq.NWQOBE);
					wq.NWQOBN = Utilities.ParseInt(fields[3], wq.NWQOBN);
				}
				catch
				{
					error++;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}
			else
			{
				error++;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}

			if (error == 0)
			{
				InputMaster.AddToCheckin(cardNo);
			}
		}

        public static void ReadOpenBoundary(ref WaterQualityModule wq, StreamReader fi, string cardNo, int Length, BoundaryType type, IODiagnostic diag)
		{
			string[] fields;
			string comment;
			string line = "";
			int error = 0;
			int ncount;
			int s = 0;

			do
			{
				line = fi.ReadLine();
			} while (!fi.EndOfStream && (!line.StartsWith("C3") && (line.StartsWith("c") || line.StartsWith("S") || line.StartsWith("D") || line.StartsWith("I") || line.StartsWith("C") || line.StartsWith("N"))));

            ncount = InputUtilities.ParseDataLine(line, out fields, out comment);
			if (fields == null) return;
			for (int j = 0; j < Length; j++)
			{
				// The field count checked here is taken from each data line as it is parsed.
				if (ncount >= wq.NWQV + 2)
				{
					s++;
					WQ_Boundary wC47 = new WQ_Boundary();
					wC47.Type = type;
					wC47.IWQCB = Utilities.ParseInt(fields[0], wC47.IWQCB);
					wC47.JWQCB = Utilities.ParseInt(fields[1], wC47.JWQCB);
					// One extra slot past NWQV is allocated. Only the first NWQV entries are
					// filled here.
					wC47.IWQOB = new int[wq.NWQV + 1];
					for (int i = 0; i < wq.NWQV; i++)
					{
						wC47.IWQOB[i] = Utilities.ParseInt(fields[2 + i], wC47.IWQOB[i]);
					}
					wq.bcCells.Add(wC47);
				}
				else
				{
					error++;
					InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
				}

				// The card goes on the check-in list once per good row, so a side with three cells
				// gets three entries.
				if (error == 0)
				{
					InputMaster.AddToCheckin(cardNo);
				}

				line = fi.ReadLine();
				ncount = InputUtilities.ParseDataLine(line, out fields, out comment);

				// A null field array from a later line ends the side early. Cells not yet read are
				// not added and no error is logged.
				if (fields == null) break;
			}
		}

		public static void ReadConstantBoundary(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, int index, BoundaryType type, IODiagnostic diag)
		{
			string[] fields;
			string comment;
			string line = "";
			string st = "";
			int error = 0;

			int m, n;

            bool flag = true;

			int count = type == BoundaryType.South ? wq.NWQOBS : type == BoundaryType.West ? wq.NWQOBW : type == BoundaryType.East ? wq.NWQOBE : wq.NWQOBN;
			if (count > 0)
			{
				do
				{
					line = inputFile.ReadLine();
				} while (!inputFile.EndOfStream && !line.StartsWith("C35") &&
				(line.StartsWith("S") || line.StartsWith("c") || line.StartsWith("T") || line.StartsWith("V") || line.StartsWith("N")));

				InputUtilities.ParseDataLine(line, out fields, out comment);
				if (fields == null) return;

				if (fields != null)
				{
					while (flag)
					{
						m = Utilities.ParseInt(fields[0].ToString(), 0);
						n = Utilities.ParseInt(fields[1].ToString(), 0);
						bool matched = false;
						foreach (WQ_Boundary wC47 in wq.bcCells)
						{
							if (wC47.Type == type)
							{
								// Every boundary cell of the requested side is resized before the
								// I,J match, so cells that match no input line still get a two-row
								// array sized NWQV + 1.
								ArrayResize.Resize2D(ref wC47.WQOBC, 2, wq.NWQV + 1);

								if ((wC47.IWQCB == m & wC47.JWQCB == n))
								{
									matched = true;
									for (int i = 0; i < fields.Length - 2; i++)
									{
										// Row index 0 holds the bottom-layer values and row 1 the
										// surface-layer values, because the paired cards pass
										// index 0 and 1 for the same side.
										wC47.WQOBC[index][i] = Utilities.ParseFlt(fields[2 + i], wC47.WQOBC[index][i]);
									}

									line = inputFile.ReadLine();
									// This line is split on runs of three spaces and lands at
									// offset 6, so it is assumed to hold the concentrations that
									// follow the first line's values.
									fields = System.Text.RegularExpressions.Regex.Split(line.Trim(), "   ");

									for (int i = 0; i < fields.Length; i++)
									{
										wC47.WQOBC[index][i + 6] = Utilities.ParseFlt(fields[i], wC47.WQOBC[index][i + 6]);
									}

									line = inputFile.ReadLine();
									// This line is split on runs of two spaces instead of three
									// and lands at offset 12, so the split widths follow the card
									// layout line by line.
									fields = System.Text.RegularExpressions.Regex.Split(line.Trim(), "  ");

									for (int i = 0; i < fields.Length; i++)
									{
										wC47.WQOBC[index][i + 12] = Utilities.ParseFlt(fields[i], wC47.WQOBC[index][i + 12]);
									}
									// Only the first cell whose I,J matches takes the values; any
									// later duplicate keeps whatever it had.
									break;
								}
							}
						}
						if (!matched)
						{
							inputFile.ReadLine();
							inputFile.ReadLine();
						}
						line = inputFile.ReadLine();
						// The loop stops when a line starts with a comment character, is blank, or
						// is missing at end of file.
						if (string.IsNullOrWhiteSpace(line))
						{
							break;
						}
						fields = System.Text.RegularExpressions.Regex.Split(line.Trim(), "   ");
						if (Utilities.Comments.Contains(line[0]))
						{
							flag = false;
						}
					}
				}
				else
				{
					error++;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}

			if (error == 0)
			{
				InputMaster.AddToCheckin(cardNo);
			}
		}

        public static void ReadCard_C32(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag, bool ParamsOnly = false)
		{
			Model model = wq.Model;
			if (ParamsOnly)
			{
				wq.NWQOBS = wq.Model.NCBS;
			}
			else if (model.WQModule.NWQOBS != model.NCBS)
			{
				Console.WriteLine("读入与输出中设置的南边界数量不一致，以输出为准");
				Console.WriteLine("水质模型输出C31<NWQOBN> != NCBN...setting NWQOBS = NCBS.");
				wq.NWQOBS = wq.Model.NCBS;
			}
			ReadOpenBoundary(ref wq, inputFile, cardNo, wq.NWQOBS, BoundaryType.South, diag);
		}

        public static void ReadCard_C33(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag)
		{
			ReadConstantBoundary(ref wq, inputFile, cardNo, 0, BoundaryType.South, diag);
		}

        public static void ReadCard_C34(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag)
		{
			ReadConstantBoundary(ref wq, inputFile, cardNo, 1, BoundaryType.South, diag);
		}

        public static void ReadCard_C35(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag, bool ParamsOnly = false)
		{
			Model model = wq.Model;
			if (ParamsOnly)
			{
				wq.NWQOBW = wq.Model.NCBW;
			}
			else if (model.WQModule.NWQOBW != model.NCBW)
			{
				Console.WriteLine("读入与输出中设置的西边界数量不一致，以输出为准");
				Console.WriteLine("水质模型输出C31<NWQOBN> != NCBN...setting NWQOBS = NCBS.");
				wq.NWQOBW = wq.Model.NCBW;
			}
			ReadOpenBoundary(ref wq, inputFile, cardNo, wq.NWQOBW, BoundaryType.West, diag);
		}

        public static void ReadCard_C36(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag)
		{
			ReadConstantBoundary(ref wq, inputFile, cardNo, 0, BoundaryType.West, diag);
		}

        public static void ReadCard_C37(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag)
		{
			ReadConstantBoundary(ref wq, inputFile, cardNo, 1, BoundaryType.West, diag);
		}

        public static void ReadCard_C38(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag, bool ParamsOnly = false)
		{
			Model model = wq.Model;
			if (ParamsOnly)
			{
				wq.NWQOBE = wq.Model.NCBE;
			}
			else if (model.WQModule.NWQOBE != model.NCBE)
			{
				Console.WriteLine("读入与输出中设置的东边界数量不一致，以输出为准");
				Console.WriteLine("水质模型输出C31<NWQOBN> != NCBN...setting NWQOBS = NCBS.");
				wq.NWQOBE = wq.Model.NCBE;
			}
			ReadOpenBoundary(ref wq, inputFile, cardNo, wq.NWQOBE, BoundaryType.East, diag);
		}

        public static void ReadCard_C39(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag)
		{
			ReadConstantBoundary(ref wq, inputFile, cardNo, 0, BoundaryType.East, diag);
		}

        public static void ReadCard_C40(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag)
		{
			ReadConstantBoundary(ref wq, inputFile, cardNo, 1, BoundaryType.East, diag);
		}

        public static void ReadCard_C41(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag, bool ParamsOnly = false)
		{
			Model model = wq.Model;
			if (ParamsOnly)
			{
				wq.NWQOBN = wq.Model.NCBN;
			}
			else if (model.WQModule.NWQOBN != model.NCBN)
			{
				Console.WriteLine("读入与输出中设置的北边界数量不一致，以输出为准");
				Console.WriteLine("水质模型输出C31<NWQOBN> != NCBN...setting NWQOBS = NCBS.");
				wq.NWQOBN = wq.Model.NCBN;
			}
			ReadOpenBoundary(ref wq, inputFile, cardNo, wq.NWQOBN, BoundaryType.North, diag);
		}

        public static void ReadCard_C42(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag)
		{
			ReadConstantBoundary(ref wq, inputFile, cardNo, 0, BoundaryType.North, diag);
		}

        public static void ReadCard_C43(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag)
		{
			ReadConstantBoundary(ref wq, inputFile, cardNo, 1, BoundaryType.North, diag);
		}

        public static void ReadCard_C44(ref WaterQualityModule wq, StreamReader inputFile, string cardNo, IODiagnostic diag)
		{
			string[] fields;
			string comment;
			string line = "";
			int error = 0;
			int i;

			// WQV gets two slots past NWQV. The third line writes indices 13 to 22, so NWQV is
			// expected to be at least 21.
			wq.WQV = new float[wq.NWQV + 2];

			do
			{
				line = inputFile.ReadLine();
			} while (!inputFile.EndOfStream && (line.StartsWith("c") || line.StartsWith("S") || line.StartsWith("D") || line.StartsWith("I") || line.StartsWith("C") || line.StartsWith("N")));

			if (InputUtilities.ParseDataLine(line, out fields, out comment) >= 6)
			{
				for (i = 0; i < 6; i++)
				{
					try
					{
						wq.WQV[i] = Utilities.ParseFlt(fields[i], wq.WQV[i]);
						wq.Classes[i].IC = wq.WQV[i];
					}
					catch
					{
						error++;
						InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
					}
				}
			}
			else
			{
				error++;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}

			if (InputUtilities.ReadDataLine(inputFile, out fields, out comment) >= 7)
			{
				for (i = 0; i < 7; i++)
				{
					try
					{
						wq.WQV[6 + i] = Utilities.ParseFlt(fields[i], wq.WQV[6 + i]);
						wq.Classes[6 + i].IC = wq.WQV[6 + i];
					}
					catch
					{
						error++;
						InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
					}
				}
			}
			else
			{
				error++;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}

			if (InputUtilities.ReadDataLine(inputFile, out fields, out comment) >= 10)
			{
				for (i = 0; i < 10; i++)
				{
					try
					{
						wq.WQV[13 + i] = Utilities.ParseFlt(fields[i], wq.WQV[13 + i]);
						if (i == 9)
						{
							// The tenth value of the third line is stored in WQV[22] and is also
							// kept as Bmin.
							wq.Bmin = Utilities.ParseFlt(fields[i], wq.Bmin);
						}
						// For indices 13 to 22, classes are set only where both NWQV and the class
						// list reach that far. The first 13 classes are indexed with no such
						// check.
						if ((13 + i) < wq.NWQV && (13 + i) < wq.Classes.Count)
						{
							wq.Classes[13 + i].IC = wq.WQV[13 + i];
						}
						
					}
					catch
					{
						error++;
						InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
					}
				}
			}
			else
			{
				error++;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}
			if (error == 0)
			{
				InputMaster.AddToCheckin(cardNo);
			}
		}

        public static void ReadCard_C45(ref WaterQualityModule wq, ref PhytoplanktonModule phyto, StreamReader inputFile, string cardNo, IODiagnostic diag)
		{
			int error = 0;
			string[] fields;
			string comment;
			string line = "";
			do
			{
				line = inputFile.ReadLine();
			} while (!inputFile.EndOfStream && (line.StartsWith("c") || line.StartsWith("S") || line.StartsWith("D") || line.StartsWith("I") || line.StartsWith("C") || line.StartsWith("N")));
			int ncount = InputUtilities.ParseDataLine(line, out fields, out comment);
			if (ncount >= 13)
			{
				try
				{
					wq.PMc = Utilities.ParseFlt(fields[0], wq.PMc);
					wq.PMd = Utilities.ParseFlt(fields[1], wq.PMd);
					wq.PMg = Utilities.ParseFlt(fields[2], wq.PMg);
					wq.PMm = Utilities.ParseFlt(fields[3], wq.PMm);
					wq.BMRc = Utilities.ParseFlt(fields[4], wq.BMRc);
					wq.BMRd = Utilities.ParseFlt(fields[5], wq.BMRd);
					wq.BMRg = Utilities.ParseFlt(fields[6], wq.BMRg);
					wq.BMRm = Utilities.ParseFlt(fields[7], wq.BMRm);
					wq.PRRc = Utilities.ParseFlt(fields[8], wq.PRRc);
					wq.PRRd = Utilities.ParseFlt(fields[9], wq.PRRd);
					wq.PRRg = Utilities.ParseFlt(fields[10], wq.PRRg);
					wq.PRRm = Utilities.ParseFlt(fields[11], wq.PRRm);
					wq.Keb = Utilities.ParseFlt(fields[12], wq.Keb);
					// The one optional value in field 13 is copied into every kinetic zone. When
					// it is missing, the zones keep their values.
					for (int i = 0; i < wq.NWQZ; i++)
					{
						if (ncount > 13)
						{
							float.TryParse(fields[13], out wq.KineticZones[7,i]);
						}
					}
				}
				catch
				{
					error++;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}
			else
			{
				error++;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}

			if (error == 0)
			{
				InputMaster.AddToCheckin(cardNo);
			}
		}

        public static void ReadCard_C46(ref WaterQualityModule wq, ref PhytoplanktonModule phyto, StreamReader inputFile, string cardNo, IODiagnostic diag)
		{
			int error = 0;
			string[] fields;
			string comment;
			string line = "";
			do
			{
				line = inputFile.ReadLine();
			} while (!inputFile.EndOfStream && (line.StartsWith("c") || line.StartsWith("S") || line.StartsWith("D") || line.StartsWith("I") || line.StartsWith("C") || line.StartsWith("N")));

			// At least eight fields are needed, and the test is strictly greater than 7.
			if (InputUtilities.ParseDataLine(line, out fields, out comment) > 7)
			{
				try
				{
					// TryParse writes zero into the target when parsing fails, so bad fields reset
					// these rates rather than keeping the old value.
					float.TryParse(fields[0], out wq.WSc);
					float.TryParse(fields[1], out wq.WSd);
					float.TryParse(fields[2], out wq.WSg);
					float.TryParse(fields[3], out wq.WSrp);
					float.TryParse(fields[4], out wq.WSlp);
					float.TryParse(fields[5], out wq.WSs);
					float.TryParse(fields[6], out wq.WSm);
					float.TryParse(fields[7], out wq.ReaAdj);

					for (int i = 0; i < 3; i++)
					{
						// The first three settling rates also go to the first three phytoplankton
						// classes, with zero used when a field does not parse.
						phyto.Classes[i].settling_velocity = Utilities.ParseFlt(fields[i], 0.0f);
					}

					wq.KineticZones[8, 0] = Utilities.ParseFlt(fields[3], wq.KineticZones[8, 0]);
					wq.KineticZones[9, 0] = Utilities.ParseFlt(fields[4], wq.KineticZones[9, 0]);
					wq.KineticZones[10, 0] = Utilities.ParseFlt(fields[5], wq.KineticZones[10, 0]);
					wq.KineticZones[3, 0] = Utilities.ParseFlt(fields[7], wq.KineticZones[3, 0]);
					phyto.Classes[3].settling_velocity = Utilities.ParseFlt(fields[6], phyto.Classes[3].settling_velocity);
				}
				catch
				{
					error++;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}
			else
			{
				error++;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}

			if (error == 0)
			{
				InputMaster.AddToCheckin(cardNo);
			}
		}

        public static void ReadCard_C47(ref WaterQualityModule wq, StreamReader fi1, string cardNo, IODiagnostic diag)
		{
			int error = 0;
			string[] fields;
			string comment;
			string line = "";
			do
			{
				line = fi1.ReadLine();
			} while (!fi1.EndOfStream && (line.StartsWith("c") || line.StartsWith("S") || line.StartsWith("D") || line.StartsWith("I") || line.StartsWith("C") || line.StartsWith("N")));
			int ncount = InputUtilities.ParseDataLine(line, out fields, out comment);
			if (ncount >= 6)
			{
				try
				{
					SedimentDiagenesisModule SD = wq.SD;
					wq.FPO4 = Utilities.ParseFlt(fields[0], wq.FPO4);
					wq.FNH4 = Utilities.ParseFlt(fields[1], wq.FNH4);
					wq.FNO3 = Utilities.ParseFlt(fields[2], wq.FNO3);
					wq.FSAD = Utilities.ParseFlt(fields[3], wq.FSAD);
					wq.FCOD = Utilities.ParseFlt(fields[4], wq.FCOD);
					wq.SOD = Utilities.ParseFlt(fields[5], wq.SOD);

					if (ncount > 6)
					{
						wq.STEMFAC = Utilities.ParseFlt(fields[6], wq.STEMFAC);
					}
					for (int i = 0; i < 6; i++)
					{
						SD.WQC47[i, 0, 0] = Utilities.ParseFlt(fields[i], SD.WQC47[i, 0, 0]);
					}
					if (ncount > 6)
					{
						SD.WQC47[6, 0, 0] = Utilities.ParseFlt(fields[6], SD.WQC47[6, 0, 0]);
					}

					if (wq.NSMZ > 0)
					{
						// With sediment zones present, a temperature factor outside 1 to 2 is
						// replaced by 1.065. For example, 0.9 becomes 1.065.
						if (SD.WQC47[6, 0, 0] < 1f || SD.WQC47[6, 0, 0] > 2f)
						{
							SD.WQC47[6, 0, 0] = 1.065f;
						}
					}
					// When IWQBEN is 1, the factor is forced to 1.0 after the range check,
					// whatever value was read.
					if ((wq.IWQBEN == 1))
					{
						SD.WQC47[6, 0, 0] = 1.0f;
					}

				}
				catch
				{
					error++;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}
			else
			{
				error++;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}

			if (error == 0)
			{
				InputMaster.AddToCheckin(cardNo);
			}
		}
	}
}
