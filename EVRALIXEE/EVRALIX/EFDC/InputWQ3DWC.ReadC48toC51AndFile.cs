/*
 * Reads a water quality input file card by card into the model's water quality and phytoplankton
 * modules. ReadFromFile scans each line for a card marker and hands the open reader to the
 * matching ReadCard method, which consumes that card's data lines. Scanning then resumes from
 * wherever the handler stopped. Each handler counts its own errors, logs them through
 * InputMaster.AddToErrorLog and checks the card in only when none occurred. ReadFromFile removes
 * every card it dispatches from a list of expected cards and reports what is left. The
 * phytoplankton module is held in a local and written back to the model only after the whole file
 * is read.
 */
using System;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
	public partial class InputWQ3DWC: IDisposable
    {
		#region Methods
		/// <summary>
		/// Reads the point source card: a header line giving the number of sources to read and
		/// NPSTMSR, then three data lines per source. When the header has two or more fields,
		/// psCells is replaced with a new list. NWQPS is reset to the list's count at the end in
		/// every case, so the NWQPS value present before the call only caps how many sources are
		/// read.
		/// </summary>
		public static void ReadCard_C48 (ref WaterQualityModule wqModel, StreamReader fi, string cardNo, IODiagnostic diag)
		{
			int j;
			int n = 0;
			string[] strArray;
			string s;
			string inLn = "";

			// Skips lines starting with C, O, m, y, c or %; if the stream ends first, the last
			// line read is parsed as it is.
			do
			{
				inLn = fi.ReadLine();
			}
			while (((!fi.EndOfStream) && ((inLn.StartsWith("C")) || (inLn.StartsWith("O")) || (inLn.StartsWith("m")) || (inLn.StartsWith("y")) || (inLn.StartsWith("c")) || (inLn.StartsWith("%")))));

			int inpVar = InputUtilities.ParseDataLine(inLn, out strArray, out s, true);
			// With fewer than two fields, error code 1 is logged and the existing psCells list is
			// left in place; NWQPS is still reset from it below.
			if (inpVar >= 2)
			{
				try
				{
					if (strArray != null)
					{
						// Uses 0 as the fallback passed to ParseInt; an i1 of 0 skips the source
						// loop and leaves psCells empty.
						int i1 = Utilities.ParseInt(strArray[0], 0);
						wqModel.NPSTMSR = Utilities.ParseInt(strArray[1], wqModel.NPSTMSR);
						wqModel.psCells = new System.Collections.Generic.List<WQ_PointSource>();

						// Skips comment lines between the header and the first source, using the
						// same prefixes as above.
						do
						{
							inLn = fi.ReadLine();
						}
						while (((!fi.EndOfStream) && ((inLn.StartsWith("C")) || (inLn.StartsWith("O")) || (inLn.StartsWith("m")) || (inLn.StartsWith("y")) || (inLn.StartsWith("c")) || (inLn.StartsWith("%")))));

						// This line is the first source's first line, which is why the loop reads
						// no new line on its first pass.
						inpVar = InputUtilities.ParseDataLine(inLn, out strArray, out s, true); //step through '#		I  J   K   N         QSBL'
						bool firstPass = true;

						// i advances only on a first line with 11 or more fields, so a short first
						// line costs a pass of three lines without counting as a source. Example:
						// NWQPS 5 and i1 3 stop after three counted sources; NWQPS 2 and i1 3 stop
						// after two.
						for (int i = 0; ((i < wqModel.NWQPS) && (i < i1)); )
						{
							var ps = new WQ_PointSource();
							// A fresh XPSL for each source; entries that no line fills keep
							// whatever Resize1D put there.
							ArrayResize.Resize1D(ref ps.XPSL, wqModel.NWQV + 2);
							if (!firstPass)
							{
								inpVar = InputUtilities.ReadDataLine(fi, out strArray, out s); //step through '#		I  J   K   N         QSBL'
							}
							firstPass = false;
							// Fields 0 to 3 give I, J, K and N, field 4 gives XPSQ (copied to
							// QConst), and fields 5 to 10 fill XPSL 0 to 5.
							if (inpVar >= 11)
							{
								i++;
								ps.I = Utilities.ParseInt(strArray[0], ps.I);
								ps.J = Utilities.ParseInt(strArray[1], ps.J);
								ps.K = Utilities.ParseInt(strArray[2], ps.K);
								ps.N = Utilities.ParseInt(strArray[3], ps.N);
								ps.XPSQ = Utilities.ParseFlt(strArray[4], ps.XPSQ);
								ps.QConst = ps.XPSQ;

								//this is for XPS values on the LCG line
								for (j = 0; j < 6; j++)
								{
									ps.XPSL[j] = Utilities.ParseFlt(strArray[5 + j], ps.XPSL[j]);
								}
							}
							// The second line fills XPSL 6..12 only when it has 7 or more fields.
							// With fewer, those entries keep their values.
							inpVar = InputUtilities.ReadDataLine(fi, out strArray, out s); //read next line
							if (inpVar >= 7)
							{
								for (j = 0; j < 7; j++)
								{
									ps.XPSL[j + 6] = Utilities.ParseFlt(strArray[j], ps.XPSL[j + 6]);
								}
							}

							// The third line fills XPSL 13 to 20, so the three lines together
							// write entries 0 through 20.
							inpVar = InputUtilities.ReadDataLine(fi, out strArray, out s); //read next line
							if (inpVar >= 8)
							{
								for (j = 0; j < 8; j++)
								{
									ps.XPSL[j + 13] = Utilities.ParseFlt(strArray[j], ps.XPSL[j + 13]);
								}
							}
							// Name is the s output of the third line's parse, not the first.
							ps.Name = s;
							// Adds the source only when this pass advanced i. After the first
							// counted source, i is 1 and the count is 0, so the source is added. A
							// pass with a short first line leaves i equal to the count and adds
							// nothing, though its XPSL reads were still done.
							if (wqModel.psCells.Count < i)
							{
								wqModel.psCells.Add(ps);
							}
						}
					}
				}
				catch
				{
					// Any exception, such as a missing field or an index past the end of XPSL, is
					// logged as code 2 and ends the loop; sources already added stay in psCells.
					n += 1;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}
			else
			{
				n += 1;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}
			if (n == 0)
			{
				InputMaster.AddToCheckin(cardNo);
			}

			// Because the loop is capped by NWQPS, a later read of this card can take no more
			// sources than were read here.
			wqModel.NWQPS = wqModel.psCells.Count;
		}//'ReadCard_C48

		/// <summary>
		/// Reads three lines into XDSQ and XDSL. The first needs 7 fields (XDSQ, then XDSL 0 to 5),
		/// the second 7 (XDSL 6 to 12) and the third 8 (XDSL 13 to 20). Each line is checked and
		/// logged on its own, so a bad line does not stop the later ones from being read, but any
		/// error keeps the card from being checked in.
		/// </summary>
		public static void ReadCard_C49(ref WaterQualityModule wqModel, StreamReader fi, string cardNo, IODiagnostic diag)
		{
			string[] strArray;
			string s = "";
			int j;
			int n = 0;
			string inLn = "";

			do
			{
				inLn = fi.ReadLine();
			}
			while (((!fi.EndOfStream) && ((inLn.StartsWith("C")) || (inLn.StartsWith("O")) || (inLn.StartsWith("m")) || (inLn.StartsWith("y")) || (inLn.StartsWith("c")) || (inLn.StartsWith("%")))));

			int i1 = InputUtilities.ParseDataLine(inLn, out strArray, out s, true);
			if (i1 >= 7)
			{
				try
				{
					wqModel.XDSQ = Utilities.ParseFlt(strArray[0], wqModel.XDSQ);
					for (j = 0; j < 6; j++)
					{//this is for XPS values on the LCG line
						wqModel.XDSL[j] = Utilities.ParseFlt(strArray[j + 1], wqModel.XDSL[j]);
					}
				}
				catch
				{
					n += 1;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}
			else
			{
				n += 1;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}
			// The second and third lines go through ReadDataLine rather than through the skip loop
			// above.
			i1 = InputUtilities.ReadDataLine(fi, out strArray, out s);//read next line
			if (i1 >= 7)
			{
				try
				{
					// j runs from 0 to 6 inclusive, which is seven values, matching the
					// seven-field check.
					for (j = 0; j <= 6; j++)
					{//this is for XPS values on the LBR line
						wqModel.XDSL[j + 6] = Utilities.ParseFlt(strArray[j], wqModel.XDSL[j + 6]);
					}
				}
				catch
				{
					n += 1;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}
			else
			{
				n += 1;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}
			i1 = InputUtilities.ReadDataLine(fi, out strArray, out s);//read next line
			if (i1 >= 8)
			{
				try
				{
					for (j = 0; j < 8; j++)
					{//this is for XPS values on the Rconstant line
						wqModel.XDSL[j + 13] = Utilities.ParseFlt(strArray[j], wqModel.XDSL[j + 13]);
					}
				}
				catch
				{
					n += 1;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}
			else
			{
				n += 1;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}
			if (n == 0)
			{
				InputMaster.AddToCheckin(cardNo);
			}
		}//'ReadCard_C49

		/// <summary>
		/// Same three-line layout as C49 but without a leading scalar: the first line needs only 6
		/// fields for WQATM 0 to 5, then 7 fields for WQATM 6 to 12 and 8 for WQATM 13 to 20.
		/// </summary>
		public static void ReadCard_C50(ref WaterQualityModule wqModel, StreamReader fi, string cardNo, IODiagnostic diag)
		{
			string[] strArray;
			string s = "";
			int j;
			int n = 0;
			string inLn = "";

			do
			{
				inLn = fi.ReadLine();
			}
			while (((!fi.EndOfStream) && ((inLn.StartsWith("C")) || (inLn.StartsWith("O")) || (inLn.StartsWith("m")) || (inLn.StartsWith("y")) || (inLn.StartsWith("c")) || (inLn.StartsWith("%")))));

			int i1 = InputUtilities.ParseDataLine(inLn, out strArray, out s, true);
			if (i1 >= 6)
			{
				try
				{
					for (j = 0; j < 6; j++)
					{//this is for XPS values on the LCG line
						wqModel.WQATM[j] = Utilities.ParseFlt(strArray[j], wqModel.WQATM[j]);
					}
				}
				catch
				{
					n += 1;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}
			else
			{
				n += 1;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}
			i1 = InputUtilities.ReadDataLine(fi, out strArray, out s);//read next line
			if (i1 >= 7)
			{
				try
				{//this is for XPS values on the LBR line
					for (j = 0; j < 7; j++)
					{
						wqModel.WQATM[j + 6] = Utilities.ParseFlt(strArray[j], wqModel.WQATM[j + 6]);
					}
				}
				catch
				{
					n += 1;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}
			else
			{
				n += 1;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}
			i1 = InputUtilities.ReadDataLine(fi, out strArray, out s);//read next line
			if (i1 >= 8)
			{
				try
				{
					for (j = 0; j < 8; j++)
					{//this is for XPS values on the Rconstant line
						wqModel.WQATM[j + 13] = Utilities.ParseFlt(strArray[j], wqModel.WQATM[j + 13]);
					}
				}
				catch
				{
					n += 1;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}
			else
			{
				n += 1;
				InputMaster.AddToErrorLog(cardNo, 1, 1, diag);
			}
			if (n == 0)
			{
				InputMaster.AddToCheckin(cardNo);
			}
		}//'ReadCard_C50

		/// <summary>
		/// Reads nine lines of the form name = value into WQC51[0] through WQC51[8], keeping the
		/// trimmed text after the first '='. Only the first line gets the comment skip; the other
		/// eight are taken raw from the reader.
		/// </summary>
		public static void ReadCard_C51(ref WaterQualityModule wqModel, StreamReader fi, string cardNo, IODiagnostic diag)
		{
			int n = 0;
			string[] strArray;
			string s = "";
			string inLn = "";

			do
			{
				inLn = fi.ReadLine();
			}
			while (((!fi.EndOfStream) && ((inLn.StartsWith("C")) || (inLn.StartsWith("O")) || (inLn.StartsWith("m")) || (inLn.StartsWith("y")) || (inLn.StartsWith("c")) || (inLn.StartsWith("%")))));

			try
			{
				// With no '=' the array has one element and strArray[1] throws, which is logged as
				// code 2. With several, only the text between the first and second '=' is kept;
				// for "a=b=c" that is "b".
				strArray = inLn.Split('=');
				wqModel.WQC51[0] = strArray[1].Trim();
			}
			catch
			{
				n += 1;
				InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
			}

			for (int i1 = 1; i1 < 9; i1++)
			{
				try
				{
					// At end of stream ReadLine returns null and the call throws, so each missing
					// line is logged separately and the loop still runs all eight times.
					strArray = fi.ReadLine().Split('=');
					wqModel.WQC51[i1] = strArray[1].Trim();
				}
				catch
				{
					n += 1;
					InputMaster.AddToErrorLog(cardNo, 1, 2, diag);
				}
			}
			if (n == 0)
			{
				InputMaster.AddToCheckin(cardNo);
			}
		}//'ReadCard_C51
		#endregion

		#region Read From File
		/// <summary>
		/// Loads the file at workPath/fileName into model.WQModule and model.PhytoModule,
		/// forwarding ParamsOnly only to C32, C35, C38 and C41. A missing file returns with nothing
		/// changed except diag.WorkingFile. Handler exceptions are not caught here: the finally
		/// closes the reader and the exception propagates, which skips the missing-card report and
		/// the PhytoModule write-back.
		/// </summary>
		public static void ReadFromFile(Model model, string workPath, string fileName, IODiagnostic diag, bool ParamsOnly = false)
		{

			WaterQualityModule wqModel = model.WQModule;
			PhytoplanktonModule phytoModel = model.PhytoModule;
			if (diag != null)
			{
				// WorkingFile gets this fixed name whatever fileName is.
				diag.WorkingFile = "WQ3d.inp";
			}
			string pf = Path.Combine(workPath, fileName);
			if (!File.Exists(pf))
			{
				if (diag != null && diag.CheckFileExist)
				{
					Console.WriteLine("Input file was not identified in Runmaster file (using {0}.)", fileName);
				}
				return;
			}

			// Set as soon as the file exists, before any card is read.
			wqModel.IsWQ102 = true;
			Console.WriteLine("Reading: " + fileName);
			var cardList = WaterQualityCards();
			string cardNo;
			string inLn = "";
			var fi = new System.IO.StreamReader(pf);
			try
			{

			// Each pass reads one line; handlers advance fi themselves, so scanning resumes after
			// the last line a handler consumed.
			while (!fi.EndOfStream)
			{
				// Trimmed, upper-cased copy used only to find the marker, so " *c48 point" becomes
				// "C48 POINT"; handlers read their own lines raw from fi.
				inLn = fi.ReadLine().Trim().ToUpper();
				if (inLn.StartsWith("*"))
				{
					inLn = inLn.Substring(1);
				}

				// The first match of A or C, an optional hyphen, digits and an optional word-ending
				// A is taken as the card number. The markers tested below must be spelled in the
				// form this pattern yields.
				var d1 = System.Text.RegularExpressions.Regex.Match(inLn, @"[AC]-?\d+(A\b)?");
				// The match can sit anywhere in the line. "C02AB" yields "C02" because the A is
				// not followed by a word boundary. A line with no match gives an empty cardNo,
				// which equals no branch, so the line is skipped.
				cardNo = d1.Success ? d1.Value.Trim() : string.Empty;

				if (cardNo == "C01")
				{
					// Skips two lines after the marker and stores the next three, untrimmed, as
					// Title.
					fi.ReadLine();
					fi.ReadLine();
					for (int i = 0; i < 3; i++)
					{
						wqModel.Title[i] = fi.ReadLine();
					}
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C02")
				{
					ReadCard_C02(ref model, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C02A")
				{
					ReadCard_C02A(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C03")
				{
					ReadCard_C03(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C04")
				{
					ReadCard_C04(ref wqModel, fi, cardNo, diag);
					// Replaces the local phytoplankton module. C45 and C46 work on this local, so
					// a C45 or C46 that appears before C04 fills a module that is then replaced
					// here.
					phytoModel = new PhytoplanktonModule(model);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C05")
				{
					ReadCard_C05(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C06")
				{
					ReadCard_C06(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C07")
				{
					ReadCard_C07(model, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C08")
				{
					ReadCard_C08(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C09")
				{
					ReadCard_C09(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C10")
				{
					ReadCard_C10(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C11")
				{
					ReadCard_C11(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C12")
				{
					ReadCard_C12(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C13")
				{
					ReadCard_C13(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C14")
				{
					ReadCard_C14(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C15")
				{
					ReadCard_C15(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C16")
				{
					ReadCard_C16(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C17")
				{
					ReadCard_C17(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C18")
				{
					ReadCard_C18(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C19")
				{
					ReadCard_C19(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C20")
				{
					ReadCard_C20(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C21")
				{
					ReadCard_C21(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C22")
				{
					ReadCard_C22(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C23")
				{
					ReadCard_C23(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C24")
				{
					ReadCard_C24(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C25")
				{
					ReadCard_C25(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C26")
				{
					ReadCard_C26(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C27")
				{
					ReadCard_C27(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C28")
				{
					ReadCard_C28(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C29")
				{
					ReadCard_C29(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C30")
				{
					ReadCard_C30(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C31")
				{
					ReadCard_C31(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C32")
				{
					ReadCard_C32(ref wqModel, fi, cardNo, diag, ParamsOnly);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C33")
				{
					ReadCard_C33(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C34")
				{
					ReadCard_C34(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C35")
				{
					ReadCard_C35(ref wqModel, fi, cardNo, diag, ParamsOnly);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C36")
				{
					ReadCard_C36(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C37")
				{
					ReadCard_C37(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C38")
				{
					ReadCard_C38(ref wqModel, fi, cardNo, diag, ParamsOnly);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C39")
				{
					ReadCard_C39(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C40")
				{
					ReadCard_C40(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C41")
				{
					ReadCard_C41(ref wqModel, fi, cardNo, diag, ParamsOnly);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C42")
				{
					ReadCard_C42(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C43")
				{
					ReadCard_C43(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);

					// Unless IWQPSL is 2, when NWQOBS, NWQOBW, NWQOBE and NWQOBN sum to less than
					// 1, the first NWQV entries of NWQCSR are set to 0, stopping early if the
					// array is shorter.
					switch (model.WQModule.IWQPSL)
					{
						case 2:
							{
								break;
							}
						default:
							{
								if ((new[] { model.WQModule.NWQOBS, model.WQModule.NWQOBW, model.WQModule.NWQOBE, model.WQModule.NWQOBN }.Sum() < 1) && (model.WQModule.IWQPSL != 2))
								{
									for (int i = 0; ((i < model.WQModule.NWQV) && (i < model.WQModule.NWQCSR.Length)); i++)
									{
										model.WQModule.NWQCSR[i] = 0;
									}
								}
								break;
							}
					}
				}
				else if (cardNo == "C44")
				{
					ReadCard_C44(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C45")
				{
					// C45 and C46 get the local phytoModel by ref, so any module they assign is
					// what gets written back at the end.
					ReadCard_C45(ref wqModel, ref phytoModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C46")
				{
					ReadCard_C46(ref wqModel, ref phytoModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C47")
				{
					ReadCard_C47(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C48")
				{
					ReadCard_C48(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C49")
				{
					ReadCard_C49(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C50")
				{
					ReadCard_C50(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
				else if (cardNo == "C51")
				{
					ReadCard_C51(ref wqModel, fi, cardNo, diag);
					InputCard.RemoveCard(cardList, cardNo);
				}
			}
			}
			finally
			{
				// Closes the reader whether the loop ends normally or a handler throws.
				fi.Close();
			}

			// Lists expected cards that were never dispatched; dispatching a card removes it even
			// if its handler logged errors.
			if (cardList.Count > 0)
			{
				Console.WriteLine("The following cards are missing from the input: " + InputCard.ListCards(cardList) + ". Please review.");
			}
			// Writes back the local module. If no C04 was read and C45 and C46 assigned nothing,
			// this is the same module taken from the model at the start.
			model.PhytoModule = phytoModel;
		}
		#endregion
	}
}
