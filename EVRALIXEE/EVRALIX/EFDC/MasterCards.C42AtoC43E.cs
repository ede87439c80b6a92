/*
 * Builds the fixed comment-header text blocks that precede cards C42A, C43, C43A, C43B, C43C, C43D
 * and C43E in a model input file, with every line starting with "C". Each CardHeader method
 * creates its own StringWriter, writes strSeparatorBoxed first, then a fixed sequence of the
 * static strings declared beside it, and returns the text through the out parameter header. The
 * static strings are the only shared state. They are not readonly, so changing one alters every
 * later header that writes it, and a few are written by more than one method. Only CardHeader_C43
 * reads model (its IsEFDC_EVRALIX flag) and only CardHeader_C43A reads fileFormat, so the calls
 * need no particular order.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
	public partial class MasterCards
	{
		/// <summary>
		/// This is the first line of every header block built here. Because it is public and
		/// assignable, changing it changes the opening line of all of them.
		/// </summary>
		public static string strSeparatorBoxed = "C------------------------------------------------------------------------C";

		#region Card Header
		/// <summary>
		/// The C42A lines come out in the order CardHeader_C42A writes them, not in the order of
		/// their numeric suffixes, so moving a line means editing that method's sequence.
		/// </summary>
		static string strC42A1 = "C Active/Inactive Cell Control";
		static string strC42A2a = "C ";
		static string strC42A2 = "C This Input Card is Optional and Only needed when Using Flag # 10";
		static string strC42A3 = "C";
		static string strC42A4 = "C Active/Inactive Cell Control - If (IC.GT.0) cell is Active, If the cell is 0 it is Inactive                       ";
		static string strC42A5 = "C";
		static string strC42A6 = "C C42A  ICELL           IC         I5";
		static string strC42A7 = "C C42A                     (DUM(L),L=1,KC)                 (18A1,/(80I1))";
		static string strC42A8 = "C C42A                     IC = 0 INACTIVE CELL                       IN SUBROUTINE VVELC";
		static string strC42A9 = "C C42A                     IC = 1 ACTIVE CELL";
		static string strC42A10 = "C C42A                     IC = 2 STAGNANT CELL";
		static string strC42A11 = "C C42A                     IC = 3 ACTIVE INFLOW CELL";
		static string strC42A12 = "C C42A                     IC = 4 ACTIVE SIDE OPEN CELL";
		static string strC42A14 = "C";
		static string strC42A15 = "C";
		static string strC42A16 = "C";
		static string strC42A17 = "C";
		/// <summary>
		/// This is declared last and is also written last, after strC42A14 to strC42A17, so the
		/// C42A block ends with five bare "C" lines in a row.
		/// </summary>
		static string strC42A13 = "C";

		/// <summary>
		/// Neither model nor fileFormat is read, so the result is always the same 19 lines: the
		/// separator and the 18 strings below.
		/// </summary>
		public static void CardHeader_C42A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();
			sw.WriteLine(MasterCards.strSeparatorBoxed);
			sw.WriteLine(strC42A1);
			// strC42A2 is written before strC42A2a, so the "C " line with its trailing space comes
			// third, after the optional-card note.
			sw.WriteLine(strC42A2);
			sw.WriteLine(strC42A2a);
			sw.WriteLine(strC42A3);
			sw.WriteLine(strC42A4);
			sw.WriteLine(strC42A5);
			sw.WriteLine(strC42A6);
			sw.WriteLine(strC42A7);
			sw.WriteLine(strC42A8);
			sw.WriteLine(strC42A9);
			sw.WriteLine(strC42A10);
			sw.WriteLine(strC42A11);
			sw.WriteLine(strC42A12);
			sw.WriteLine(strC42A14);
			sw.WriteLine(strC42A15);
			sw.WriteLine(strC42A16);
			sw.WriteLine(strC42A17);
			sw.WriteLine(strC42A13);

			// StringWriter.WriteLine ends each line with the writer's NewLine, so the returned
			// text ends with a line break after its last line.
			header = sw.ToString();
		}


		/// <summary>
		/// CardHeader_C43 uses this row of asterisks as a divider. It is written seven times when
		/// IsEFDC_EVRALIX is true and eight times when it is false.
		/// </summary>
		static string strC43_03 = "C***********************************************************************************************";
		static string strC43_01 = "C Grid System";
		static string strC43_02 = "C DSIGMA - Delta sigma terrain following grid vertical layer multipliers, integers see C5 for IGRIDV option";
		static string strC43_04 = "C HOWEVER  IC.GT.0 INACTIVE LAYERS ARE NO LONGER ALLOWED UNLESS column all cells are inactive";
		static string strC43_03a = "C HOWEVER  IC.LE.1 INACTIVE NOT ALLOWED but columns are allowed to be entirely empty";
		static string strC43_05 = "C C43           ICELL          IC(L)    I5";
		static string strC43_06 = "C C43     (TMP(L),L=1,KC)              (18A1, /(80I1))";
		static string strC43_07 = "C C43             IGHOST = 0 NO ACTIVE CELLS AROUND THE GRID";
		static string strC43_08 = "C C43                    = 1 ACTIVE CELLS AROUND THE GRID (OPEN BOUNDARY)";
		static string strC43_09 = "C";

		/// <summary>
		/// Writes the C43 header block; the only thing that changes it is model.IsEFDC_EVRALIX,
		/// which adds or swaps single lines while fileFormat is ignored.
		/// </summary>
		public static void CardHeader_C43(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();
			sw.WriteLine(MasterCards.strSeparatorBoxed);
			sw.WriteLine(strC43_01);
			sw.WriteLine(strC43_02);
			sw.WriteLine(strC43_03);
			sw.WriteLine(strC43_03a);
			sw.WriteLine(strC43_04);
			sw.WriteLine(strC43_05);
			sw.WriteLine(strC43_06);
			sw.WriteLine(strC43_07);
			sw.WriteLine(strC43_08);
			// From here the rule, IC.LE.1 and IC.GT.0 lines from the top are repeated, so editing
			// strC43_03, strC43_03a or strC43_04 changes several places in the block.
			sw.WriteLine(strC43_03);
			sw.WriteLine(strC43_03a);
			sw.WriteLine(strC43_03);
			sw.WriteLine(strC43_04);
			// strC43_09 is a bare "C" line, so this step adds one blank comment line for the
			// IsEFDC_EVRALIX variant and nothing otherwise.
			if (model.IsEFDC_EVRALIX) sw.WriteLine(strC43_09);

			sw.WriteLine(strC43_03);
			sw.WriteLine(strC43_03a);
			sw.WriteLine(strC43_03);
			// The second column block repeats strC43_05 to strC43_07 but leaves out the IGHOST = 1
			// line unless the condition below adds it.
			sw.WriteLine(strC43_05);
			sw.WriteLine(strC43_06);
			sw.WriteLine(strC43_07);
			sw.WriteLine(strC43_03);
			// Only the IsEFDC_EVRALIX variant repeats the open boundary IGHOST = 1 line after the
			// second column list.
			if (model.IsEFDC_EVRALIX) sw.WriteLine(strC43_08);

			sw.WriteLine(strC43_03);
			// The final line differs by variant: the IC.LE.1 text for IsEFDC_EVRALIX, otherwise
			// one more rule line, so the other variant ends with two rule lines in a row.
			if (model.IsEFDC_EVRALIX)
				sw.WriteLine(strC43_03a);
			else
				sw.WriteLine(strC43_03);

			// Worked count: with IsEFDC_EVRALIX true the header has 25 lines (separator, 13, 1, 7,
			// 1, 1, 1). With it false it has 23, because the two optional lines drop out while the
			// final line is swapped rather than removed.
			header = sw.ToString();
		}
		#endregion

		#region C43A - EEMS10
		/// <summary>
		/// Only CardHeader_C43A_EEMS10Format writes these strings. They match their EEMS84
		/// counterparts line for line, so changing one set alone makes the two formats' headers
		/// differ.
		/// </summary>
		static string strC43A_10_01 = "C Vertical Water Quality Grid System";
		static string strC43A_10_02 = "C AGRIDW - Water Quality Cell Active Water Column Multiplier";
		static string strC43A_10_03 = "C WGRIDW - Water Quality Cell Width Reference: WGRIDW(I+L) = AGRIDW(I+L) * WGRIDW(I)";
		static string strC43A_10_04 = "C AGRIDWO - Water quality AGRIDW at end of current time step";
		static string strC43A_10_05 = "C AGRIDWD - Water quality AGRIDW at beginning of current time step";
		static string strC43A_10_06 = "C";
		static string strC43A_10_07 = "C (   I    I    L )";
		static string strC43A_10_08 = "C (   2,3,4,5,6    )";
		static string strC43A_10_09 = "C";
		static string strC43A_10_10 = "C*********************************************************************************";
		static string strC43A_10_11 = "C";
		#endregion

		#region C43A - EEMS84
		static string strC43A_84_01 = "C Vertical Water Quality Grid System";
		static string strC43A_84_02 = "C AGRIDW - Water Quality Cell Active Water Column Multiplier";
		static string strC43A_84_03_03 = "C WGRIDW - Water Quality Cell Width Reference: WGRIDW(I+L) = AGRIDW(I+L) * WGRIDW(I)";
		static string strC43A_84_04 = "C AGRIDWO - Water quality AGRIDW at end of current time step";
		static string strC43A_84_05 = "C AGRIDWD - Water quality AGRIDW at beginning of current time step";
		static string strC43A_84_06 = "C";

		static string strC43A_84_07_02 = "C (   I    I    L )";
		static string strC43A_84_08 = "C (   2,3,4,5,6    )";
		static string strC43A_84_09 = "C";

		/// <summary>
		/// These are the column labels and four sample rows. CardHeader_C43A_EEMS84Format writes
		/// all five. CardHeader_C43A_EEMS10Format borrows only strC43A_84_11_03 to strC43A_84_11_05
		/// and strC43A_84_12, so editing those four changes both formats.
		/// </summary>
		static string strC43A_84_11_01 = "C INDEX    I    J    K  AGRIDW  WGRIDW";
		static string strC43A_84_11_02 = "C        1,1,  1,1,     0.0      0.0";
		static string strC43A_84_11_03 = "C        1,1,  2,2,     0.0      0.0";
		static string strC43A_84_11_04 = "C        1,1,  3,3,     0.0      0.0";
		static string strC43A_84_11_05 = "C        1,1,  4,4,     0.0      0.0";
		static string strC43A_84_12 = "C";
		#endregion
		
		/// <summary>
		/// Only fileFormat EEMS85 selects the EEMS84 layout; EEMS10, the default, and any other
		/// value fall through to the EEMS10 layout. Both branches forward EEMS10, but neither
		/// builder reads fileFormat, so the forwarded value has no effect.
		/// </summary>
		public static void CardHeader_C43A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{ 
			if (fileFormat == Constants.InputFormat.EEMS85) CardHeader_C43A_EEMS84Format(model, out header, Constants.InputFormat.EEMS10);
			else CardHeader_C43A_EEMS10Format(model, out header, Constants.InputFormat.EEMS10);
		}

		/// <summary>
		/// Writes the separator, nine EEMS10 description lines, a rule and a bare "C", then three
		/// sample rows with no column-label line, and two more "C" lines: 17 lines in all.
		/// </summary>
		public static void CardHeader_C43A_EEMS10Format(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();
			sw.WriteLine(MasterCards.strSeparatorBoxed);

			sw.WriteLine(strC43A_10_01);
			sw.WriteLine(strC43A_10_02);
			sw.WriteLine(strC43A_10_03);
			sw.WriteLine(strC43A_10_04);
			sw.WriteLine(strC43A_10_05);
			sw.WriteLine(strC43A_10_06);

			sw.WriteLine(strC43A_10_07);
			sw.WriteLine(strC43A_10_08);
			sw.WriteLine(strC43A_10_09);

			sw.WriteLine(strC43A_10_10);
			sw.WriteLine(strC43A_10_11);

			// The rows come from the EEMS84 set and skip strC43A_84_11_01 and strC43A_84_11_02, so
			// this layout shows neither the column labels nor the first sample row.
			sw.WriteLine(strC43A_84_11_03);
			sw.WriteLine(strC43A_84_11_04);
			sw.WriteLine(strC43A_84_11_05);
			// strC43A_10_11 is written a second time here, so it both precedes and follows the
			// sample rows.
			sw.WriteLine(strC43A_10_11);
			sw.WriteLine(strC43A_84_12);

			header = sw.ToString();
		}

		/// <summary>
		/// Writes the separator, nine description lines, then the column labels and four sample
		/// rows closed by a bare "C": 16 lines, with no asterisk rule unlike the EEMS10 layout.
		/// </summary>
		public static void CardHeader_C43A_EEMS84Format(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();
			sw.WriteLine(MasterCards.strSeparatorBoxed);

			sw.WriteLine(strC43A_84_01);
			sw.WriteLine(strC43A_84_02);
			sw.WriteLine(strC43A_84_03_03);
			sw.WriteLine(strC43A_84_04);
			sw.WriteLine(strC43A_84_05);
			sw.WriteLine(strC43A_84_06);

			sw.WriteLine(strC43A_84_07_02);
			sw.WriteLine(strC43A_84_08);
			sw.WriteLine(strC43A_84_09);

			sw.WriteLine(strC43A_84_11_01);
			sw.WriteLine(strC43A_84_11_02);
			sw.WriteLine(strC43A_84_11_03);
			sw.WriteLine(strC43A_84_11_04);
			sw.WriteLine(strC43A_84_11_05);
			sw.WriteLine(strC43A_84_12);

			header = sw.ToString();
		}

		/// <summary>
		/// strC43B16 and strC43B18 hold identical text, so the C43B header shows the same sample
		/// row twice.
		/// </summary>
		static string strC43B01 = "C Optional Explicit Horizontal Spatial Grid Definition; DEFAULTS to Cartesian Grid if omitted.";
		static string strC43B02 = "C Horizontal Grid System";
		static string strC43B03 = "C XCORNER,YCORNER - Upper Left (X,Y) Corner Coordinates of the Grid";
		static string strC43B04 = "C ANGLE1 - Degrees rotation of Grid Y-Axis from Grid North. (Map rotations handled in CEE11 or C42)";
		static string strC43B05 = "C SOUTH - SOUTHERNMOST X AXIS BOUNDARY SPECIFICATION TO REDUCE COMPUTATION  (JQD 11/7/2001)";
		static string strC43B06 = "C WEST  - WESTERNMOST Y AXIS BOUNDARY SPECIFICATION TO REDUCE COMPUTATION";
		static string strC43B07 = "C NORTH - NORTHERNMOST X AXIS BOUNDARY SPECIFICATION TO REDUCE COMPUTATION";
		static string strC43B08 = "C EAST  - EASTERN MOST Y AXIS BOUNDARY SPECIFICATION TO REDUCE COMPUTATION";
		static string strC43B09 = "C Row 1 below contains Dummy Values used to retain previous values if otherwise unspecified.";
		static string strC43B10 = "C EFDC Cell by Cell.";
		static string strC43B11 = "C NODEC4=Input with 4 Decimal (-180.0 to 180.0), NODEC8 = Same with 8 Decimals.";
		static string strC43B12 = "C  NODEC8 option is used immediately after restart (Same Run)";
		static string strC43B13 = "C  to avoid distortion of the restart file stored node coordinates";
		static string strC43BXX = "C";
		static string strC43B14 = "C         (I     J   XCORNER  YCORNER   ANGLE1   SOUTH   WEST   NORTH   EAST)";
		static string strC43B15 = "C        NODEC4";
		static string strC43B16 = "C         0,  -999,       0.,     0.,      0.,       0,      0,      0,      0";

		static string strC43B18 = "C         0,  -999,       0.,     0.,      0.,       0,      0,      0,      0";

		static string strC43B20 = "C";
		
		/// <summary>
		/// CardHeader_C43C writes these C43C lines in declaration order. The last text line is the
		/// column-label row.
		/// </summary>
		static string strC43C01= "C Optional Surveyed Grid and Water Quality Cell Center Coordinates.";
		static string strC43C02= "C XSURVEY,YSURVEY - Surveyed coordinates of geometric cell centers";
		static string strC43C03= "C XWQ,YWQ - Surveyed coordinates of geometric water quality cell centers";
		static string strC43C04= "C MORPH pathway uses the hundreths after the decimal for flag when it is a time value less then 1 year";
		static string strC43C05= "C Morph path flags: add 0.01 elapsed time since last bed update for initial timestep entry conditions";
		static string strC43C06= "C Morph path flags: add 0.10 elapsed time since last bed update";
		static string strC43C07= "C Morph path flags: add 0.01 and 0.10 elapsed time since last bed update";
		static string strC43C08= "C Morph path flags: add 0.02 to flag calibration run 1";
		static string strC43C09= "C Morph path flags: add 0.03 to flag calibration run 2";
		static string strC43C10= "C MORPH can be switched on and off in the same run. ";
		static string strC43C11= "C             (    I    J     XSURVEY    YSURVEY    XWQ        YWQ  )";
		static string strC43C12= "C";

		/// <summary>
		/// model and fileFormat are unused, so the output is always the separator plus 19 fixed
		/// lines.
		/// </summary>
		public static void CardHeader_C43B(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();
			sw.WriteLine(MasterCards.strSeparatorBoxed);
			sw.WriteLine(strC43B01);
			sw.WriteLine(strC43B02);
			sw.WriteLine(strC43B03);
			sw.WriteLine(strC43B04);
			sw.WriteLine(strC43B05);
			sw.WriteLine(strC43B06);
			sw.WriteLine(strC43B07);
			sw.WriteLine(strC43B08);
			sw.WriteLine(strC43B09);
			sw.WriteLine(strC43B10);
			sw.WriteLine(strC43B11);
			sw.WriteLine(strC43B12);
			sw.WriteLine(strC43B13);
			sw.WriteLine(strC43BXX);
			sw.WriteLine(strC43B14);
			sw.WriteLine(strC43B15);
			sw.WriteLine(strC43B16);

			sw.WriteLine(strC43B18);

			sw.WriteLine(strC43B20);

			header = sw.ToString();
		}

		/// <summary>
		/// Both inputs are unused, so the output is always the separator plus 12 fixed lines, the
		/// last of them a bare "C".
		/// </summary>
		public static void CardHeader_C43C(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();
			sw.WriteLine(MasterCards.strSeparatorBoxed);

			sw.WriteLine(strC43C01);
			sw.WriteLine(strC43C02);
			sw.WriteLine(strC43C03);
			sw.WriteLine(strC43C04);
			sw.WriteLine(strC43C05);
			sw.WriteLine(strC43C06);
			sw.WriteLine(strC43C07);
			sw.WriteLine(strC43C08);
			sw.WriteLine(strC43C09);
			sw.WriteLine(strC43C10);
			sw.WriteLine(strC43C11);
			sw.WriteLine(strC43C12);

			header = sw.ToString();
		}

		/// <summary>
		/// All nineteen C43D strings are a bare "C", so the header is a separator followed by 19
		/// identical lines. Giving any field its own text changes only that one line.
		/// </summary>
		static string strC43D01 = "C";
		static string strC43D02 = "C";
		static string strC43D03 = "C";
		static string strC43D04 = "C";
		static string strC43D05 = "C";
		static string strC43D06 = "C";
		static string strC43D07 = "C";
		static string strC43D08 = "C";
		static string strC43D09 = "C";
		static string strC43D10 = "C";
		static string strC43D11 = "C";
		static string strC43D12 = "C";
		static string strC43D13 = "C";
		static string strC43D14 = "C";
		static string strC43D15 = "C";
		static string strC43D16 = "C";
		static string strC43D17 = "C";
		static string strC43D18 = "C";
		static string strC43D19 = "C";

		/// <summary>
		/// Writes the separator and then strC43D01 to strC43D19 in order, 20 lines, without reading
		/// model or fileFormat.
		/// </summary>
		public static void CardHeader_C43D(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();
			sw.WriteLine(MasterCards.strSeparatorBoxed);
			sw.WriteLine(strC43D01);
			sw.WriteLine(strC43D02);
			sw.WriteLine(strC43D03);
			sw.WriteLine(strC43D04);
			sw.WriteLine(strC43D05);
			sw.WriteLine(strC43D06);
			sw.WriteLine(strC43D07);
			sw.WriteLine(strC43D08);
			sw.WriteLine(strC43D09);
			sw.WriteLine(strC43D10);
			sw.WriteLine(strC43D11);
			sw.WriteLine(strC43D12);
			sw.WriteLine(strC43D13);
			sw.WriteLine(strC43D14);
			sw.WriteLine(strC43D15);
			sw.WriteLine(strC43D16);
			sw.WriteLine(strC43D17);
			sw.WriteLine(strC43D18);
			sw.WriteLine(strC43D19);

			header = sw.ToString();
		}

		/// <summary>
		/// The eleven C43E strings are all bare "C" lines, so the block carries no text beyond the
		/// separator.
		/// </summary>
		static string strC43E01 = "C";
		static string strC43E02 = "C";
		static string strC43E03 = "C";
		static string strC43E04 = "C";
		static string strC43E05 = "C";
		static string strC43E06 = "C";
		static string strC43E07 = "C";
		static string strC43E08 = "C";
		static string strC43E09 = "C";
		static string strC43E10 = "C";
		static string strC43E11 = "C";

		/// <summary>
		/// Follows the same pattern as CardHeader_C43D: the separator, then strC43E01 to strC43E11,
		/// 12 lines in all, with both inputs ignored.
		/// </summary>
		public static void CardHeader_C43E(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();
			sw.WriteLine(MasterCards.strSeparatorBoxed);
			sw.WriteLine(strC43E01);
			sw.WriteLine(strC43E02);
			sw.WriteLine(strC43E03);
			sw.WriteLine(strC43E04);
			sw.WriteLine(strC43E05);
			sw.WriteLine(strC43E06);
			sw.WriteLine(strC43E07);
			sw.WriteLine(strC43E08);
			sw.WriteLine(strC43E09);
			sw.WriteLine(strC43E10);
			sw.WriteLine(strC43E11);

			header = sw.ToString();
		}
	}
}
