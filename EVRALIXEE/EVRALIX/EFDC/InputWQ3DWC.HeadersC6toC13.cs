/*
 * Builds the header text for cards C6 through C13 of the InputWQ3DWC input, with one static method
 * per card. Each method opens an in-memory StringWriter and writes the shared CardSeparator line
 * first. It then writes a fixed sequence of lines, each fetched from StringTable.Decoder.Get by an
 * integer key, and hands the accumulated text back through the out parameter header. Only C8, C9
 * and C10 change their output according to the model: C8 tests model.WQModule.NWQV, while C9 and
 * C10 test model.IsEFDC_GVC. The methods keep no fields of their own, so each call builds a new
 * string from scratch.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;

namespace EVRALIX.EFDC
{
	public partial class InputWQ3DWC : IDisposable
	{
		/// <summary>
		/// Produces the C6 header as the separator plus seventeen table lines written in a fixed
		/// order with no branches, eighteen lines in all.
		/// </summary>
		public static void CardHeader_C6(global::EVRALIX.EFDC.Model model, out string header, global::EVRALIX.EFDC.Constants.InputFormat fileFormat = global::EVRALIX.EFDC.Constants.InputFormat.EEMS10)
		{
			// StringWriter's WriteLine appends the writer's newline (Environment.NewLine by
			// default) after every entry, so the finished header ends with a line break rather
			// than running into whatever is written after it.
			StringWriter stringWriter = new StringWriter();
			// Every card method writes this separator before anything else, so all eight headers
			// open with the same delimiter line.
			stringWriter.WriteLine(global::EVRALIX.EFDC.InputWQ3DWC.CardSeparator);
			// Each key is a constant int expression that the language evaluates at compile time,
			// so the table is looked up with a fixed number and the order of these calls is the
			// order of the lines in the output.
			stringWriter.WriteLine(StringTable.Decoder.Get(140242155 ^ 139989993));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1904949066 ^ 1251708884 ^ -991473548));
			stringWriter.WriteLine(StringTable.Decoder.Get(91990982 ^ 91470974));
			stringWriter.WriteLine(StringTable.Decoder.Get(-564937786 ^ -564419700));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1592106431 ^ -1592624483));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1445686252 ^ -1445163666));
			stringWriter.WriteLine(StringTable.Decoder.Get(435681046 ^ 436203236));
			stringWriter.WriteLine(StringTable.Decoder.Get(~129881141 ^ -129355430));
			stringWriter.WriteLine(StringTable.Decoder.Get(-965466887 >> 5 ^ -29640129));
			stringWriter.WriteLine(StringTable.Decoder.Get(1335921129 << 6 ^ -399875588));
			stringWriter.WriteLine(StringTable.Decoder.Get(367687729 - -402334483 ^ 770539612));
			stringWriter.WriteLine(StringTable.Decoder.Get(844220550 ^ 844747970));
			stringWriter.WriteLine(StringTable.Decoder.Get(902842452 ^ 903369548));
			stringWriter.WriteLine(StringTable.Decoder.Get(926649025 + -1612466031 ^ -686334050));
			stringWriter.WriteLine(StringTable.Decoder.Get(-(-798384509) ^ 798915173));
			stringWriter.WriteLine(StringTable.Decoder.Get(~1867380183 ^ -1867382766));
			stringWriter.WriteLine(StringTable.Decoder.Get(-996008377 ^ -995491061));
			// Assigning the out parameter once at the end satisfies C#'s rule that an out argument
			// is set on every return path; in this method that is the only path.
			header = stringWriter.ToString();
		}

		/// <summary>
		/// Produces the C7 header as the separator plus twenty-seven table lines in a fixed order,
		/// with no conditions.
		/// </summary>
		public static void CardHeader_C7(global::EVRALIX.EFDC.Model model, out string header, global::EVRALIX.EFDC.Constants.InputFormat fileFormat = global::EVRALIX.EFDC.Constants.InputFormat.EEMS10)
		{
			StringWriter stringWriter = new StringWriter();
			stringWriter.WriteLine(global::EVRALIX.EFDC.InputWQ3DWC.CardSeparator);
			stringWriter.WriteLine(StringTable.Decoder.Get(-111779355 ^ -111248333));
			stringWriter.WriteLine(StringTable.Decoder.Get(128374093 ^ 128895829));
			// A left shift in an int constant drops the bits pushed past bit 31 without any
			// overflow error, so the key is the low 32 bits of the shifted value XORed with the
			// second operand.
			stringWriter.WriteLine(StringTable.Decoder.Get(946153512 << 5 ^ 212671364));
			stringWriter.WriteLine(StringTable.Decoder.Get(~-2130192606 ^ 2129671729));
			stringWriter.WriteLine(StringTable.Decoder.Get(1004306901 + -166119206 ^ 837965135));
			stringWriter.WriteLine(StringTable.Decoder.Get(778933192 ^ 778724242));
			stringWriter.WriteLine(StringTable.Decoder.Get(995032106 ^ 994643174));
			stringWriter.WriteLine(StringTable.Decoder.Get(1493908599 ^ 392485439 ^ 1315444580));
			stringWriter.WriteLine(StringTable.Decoder.Get(-(-798384509) ^ 798068947));
			stringWriter.WriteLine(StringTable.Decoder.Get(-(621508173) ^ -621577317));
			stringWriter.WriteLine(StringTable.Decoder.Get(1451493529 ^ 1451489801));
			stringWriter.WriteLine(StringTable.Decoder.Get(-(36108237) ^ -36628639));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1308978409 ^ -1308794803));
			stringWriter.WriteLine(StringTable.Decoder.Get(2130271355 ^ 2130620341));
			stringWriter.WriteLine(StringTable.Decoder.Get(91990982 ^ 92037110));
			stringWriter.WriteLine(StringTable.Decoder.Get(841039941 ^ 841397307));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1750658569 ^ 627969585 ^ -1295062262));
			stringWriter.WriteLine(StringTable.Decoder.Get(1947294410 ^ -1481966143 ^ -742632901));
			stringWriter.WriteLine(StringTable.Decoder.Get(-564937786 ^ -564900268));
			stringWriter.WriteLine(StringTable.Decoder.Get(-996008377 ^ -995759189));
			// The sum 669550058 + 2125352678 = 2794902736 exceeds Int32.MaxValue, and a constant
			// expression that overflows is a compile error unless it is marked unchecked; here it
			// wraps to 2794902736 − 4294967296 = −1500064560 before the XOR.
			stringWriter.WriteLine(StringTable.Decoder.Get(unchecked(669550058 - -2125352678) ^ -1500437782));
			stringWriter.WriteLine(StringTable.Decoder.Get(~129881141 ^ -129639098));
			stringWriter.WriteLine(StringTable.Decoder.Get(-(621508173) ^ -620980611));
			stringWriter.WriteLine(StringTable.Decoder.Get(703875731 ^ 703873193));
			stringWriter.WriteLine(StringTable.Decoder.Get(2130271355 ^ 2129755229));
			stringWriter.WriteLine(StringTable.Decoder.Get(902842452 ^ 903374902));
			stringWriter.WriteLine(StringTable.Decoder.Get(-628761013 ^ -628228425));
			// The result holds twenty-eight lines, each followed by a newline.
			header = stringWriter.ToString();
		}

		/// <summary>
		/// Produces the C8 header as the separator, fourteen fixed lines, and then exactly one
		/// closing line chosen by the number of water-quality variables on the model.
		/// </summary>
		public static void CardHeader_C8(global::EVRALIX.EFDC.Model model, out string header, global::EVRALIX.EFDC.Constants.InputFormat fileFormat = global::EVRALIX.EFDC.Constants.InputFormat.EEMS10)
		{
			StringWriter stringWriter = new StringWriter();
			stringWriter.WriteLine(global::EVRALIX.EFDC.InputWQ3DWC.CardSeparator);
			stringWriter.WriteLine(StringTable.Decoder.Get(587445569 ^ -1964034138 ^ -1444633719));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1308978409 ^ -1309494593));
			stringWriter.WriteLine(StringTable.Decoder.Get(-(208256076) ^ -208254578));
			stringWriter.WriteLine(StringTable.Decoder.Get(1543412711 ^ 1542896125));
			stringWriter.WriteLine(StringTable.Decoder.Get(-(208256076) ^ -207724244));
			stringWriter.WriteLine(StringTable.Decoder.Get(~1867380183 ^ -1866847938));
			stringWriter.WriteLine(StringTable.Decoder.Get(844220550 ^ 844753688));
			stringWriter.WriteLine(StringTable.Decoder.Get(679318654 + -360028858 ^ 319806930));
			stringWriter.WriteLine(StringTable.Decoder.Get(1189325770 ^ 1189842770));
			stringWriter.WriteLine(StringTable.Decoder.Get(1191104363 ^ 1190586993));
			// Right-shifting a negative int is an arithmetic shift in C#, so the sign bit is
			// copied in and the shifted value stays negative before the XOR.
			stringWriter.WriteLine(StringTable.Decoder.Get(-78597962 >> 4 ^ -4378963));
			stringWriter.WriteLine(StringTable.Decoder.Get(~-1144502855 ^ 1145019492));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1565907339 ^ -1566441239));
			stringWriter.WriteLine(StringTable.Decoder.Get(1004576597 ^ 1004574063));
			// The threshold is inclusive: NWQV = 21 or more selects the first closing line, while
			// NWQV = 20 or less selects the alternative. Because both branches write one line, the
			// header is sixteen lines for any NWQV value.
			bool flag = model.WQModule.NWQV >= 21;
			bool flag2 = flag;
			if (flag2)
			{
				stringWriter.WriteLine(StringTable.Decoder.Get(1095179205 >> 2 ^ 274325961));
			}
			else
			{
				// This line is written in place of the other one, never together with it.
				stringWriter.WriteLine(StringTable.Decoder.Get(-1514479675 << 3 ^ 769578518));
			}
			header = stringWriter.ToString();
		}

		/// <summary>
		/// Produces the C9 header as the separator and seven shared lines, followed by one of two
		/// blocks of different length chosen by model.IsEFDC_GVC.
		/// </summary>
		public static void CardHeader_C9(global::EVRALIX.EFDC.Model model, out string header, global::EVRALIX.EFDC.Constants.InputFormat fileFormat = global::EVRALIX.EFDC.Constants.InputFormat.EEMS10)
		{
			StringWriter stringWriter = new StringWriter();
			stringWriter.WriteLine(global::EVRALIX.EFDC.InputWQ3DWC.CardSeparator);
			stringWriter.WriteLine(StringTable.Decoder.Get(~1867380183 ^ -1866849600));
			stringWriter.WriteLine(StringTable.Decoder.Get(-465711655 ^ -466230121));
			stringWriter.WriteLine(StringTable.Decoder.Get(-965466887 >> 5 ^ -29652799));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1979914693 ^ -1980445511));
			stringWriter.WriteLine(StringTable.Decoder.Get(844220550 ^ 844751766));
			stringWriter.WriteLine(StringTable.Decoder.Get(-57865215 ^ -58382439));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1265281856 << 4 ^ 1230856194));
			// The two blocks differ in size. With IsEFDC_GVC true the header is 1 + 7 + 10 = 18
			// lines; with it false the header is 1 + 7 + 13 = 21 lines. Anything reading the
			// result should not assume a fixed line count for C9.
			bool isEFDC_GVC = model.IsEFDC_GVC;
			bool flag = isEFDC_GVC;
			if (flag)
			{
				// This is the GVC block of ten lines, written in this order.
				stringWriter.WriteLine(StringTable.Decoder.Get(~204069436 ^ -203552443));
				stringWriter.WriteLine(StringTable.Decoder.Get(~204069436 ^ -203552545));
				stringWriter.WriteLine(StringTable.Decoder.Get(-212853004 ^ -212323514));
				stringWriter.WriteLine(StringTable.Decoder.Get(-276598196 >> 3 ^ -34062321));
				stringWriter.WriteLine(StringTable.Decoder.Get(unchecked(1846382877 - -1512613015) ^ -935453854));
				stringWriter.WriteLine(StringTable.Decoder.Get(116573156 ^ 117107874));
				stringWriter.WriteLine(StringTable.Decoder.Get(-495487485 - 1565321629 ^ -2061327408));
				stringWriter.WriteLine(StringTable.Decoder.Get(87534535 ^ 88054755));
				stringWriter.WriteLine(StringTable.Decoder.Get(1493908599 ^ 392485439 ^ 1315957874));
				stringWriter.WriteLine(StringTable.Decoder.Get(-402020454 ^ -402548972));
			}
			else
			{
				// This is the non-GVC block of thirteen lines, which replaces the GVC block
				// entirely rather than adding to it.
				stringWriter.WriteLine(StringTable.Decoder.Get(785308945 >> 5 ^ 25053136));
				stringWriter.WriteLine(StringTable.Decoder.Get(1004306901 + -166119206 ^ 838699887));
				stringWriter.WriteLine(StringTable.Decoder.Get(-1445686252 ^ -1445157278));
				stringWriter.WriteLine(StringTable.Decoder.Get(1812863419 ^ 802984910 ^ 1138403059));
				stringWriter.WriteLine(StringTable.Decoder.Get(1493908599 ^ 392485439 ^ 1315425108));
				stringWriter.WriteLine(StringTable.Decoder.Get(587445569 ^ -1964034138 ^ -1444630699));
				stringWriter.WriteLine(StringTable.Decoder.Get(429474004 ^ 428961426));
				stringWriter.WriteLine(StringTable.Decoder.Get(-1866506439 ^ -1867025937));
				stringWriter.WriteLine(StringTable.Decoder.Get(703875731 ^ 704406997));
				stringWriter.WriteLine(StringTable.Decoder.Get(~-2130192606 ^ 2129659755));
				stringWriter.WriteLine(StringTable.Decoder.Get(-1657897911 ^ -1658434451));
				stringWriter.WriteLine(StringTable.Decoder.Get(-1445686252 ^ -1445683666));
				stringWriter.WriteLine(StringTable.Decoder.Get(-564937786 ^ -564426550));
			}
			header = stringWriter.ToString();
		}

		/// <summary>
		/// Produces the C10 header as the separator, eight shared lines, one GVC-dependent line,
		/// four more shared lines, and a second GVC-dependent line.
		/// </summary>
		public static void CardHeader_C10(global::EVRALIX.EFDC.Model model, out string header, global::EVRALIX.EFDC.Constants.InputFormat fileFormat = global::EVRALIX.EFDC.Constants.InputFormat.EEMS10)
		{
			StringWriter stringWriter = new StringWriter();
			stringWriter.WriteLine(global::EVRALIX.EFDC.InputWQ3DWC.CardSeparator);
			stringWriter.WriteLine(StringTable.Decoder.Get(-753834057 ^ 2076477289 ^ -1461857480));
			stringWriter.WriteLine(StringTable.Decoder.Get(368546410 >> 2 ^ 91607254));
			stringWriter.WriteLine(StringTable.Decoder.Get(-495487485 - 1565321629 ^ -2061322062));
			stringWriter.WriteLine(StringTable.Decoder.Get(1984545335 << 4 ^ 1687426618));
			stringWriter.WriteLine(StringTable.Decoder.Get(-(1700524139) ^ -1699988941));
			stringWriter.WriteLine(StringTable.Decoder.Get(-78597962 >> 4 ^ -4375261));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1657897911 ^ -1658434833));
			stringWriter.WriteLine(StringTable.Decoder.Get(-541746003 ^ -541217911));
			// The first of two checks of model.IsEFDC_GVC. Each check swaps a single line, so the
			// header is 1 + 8 + 1 + 4 + 1 = 15 lines whichever way the flag falls.
			bool isEFDC_GVC = model.IsEFDC_GVC;
			if (isEFDC_GVC)
			{
				stringWriter.WriteLine(StringTable.Decoder.Get(unchecked(1525325642 - -914271059) ^ -1855881779));
			}
			else
			{
				stringWriter.WriteLine(StringTable.Decoder.Get(-402020454 ^ -402550730));
			}
			// These four lines are shared by both variants and sit between the two swapped lines,
			// so the order of the writes fixes where each variant's text appears.
			stringWriter.WriteLine(StringTable.Decoder.Get(-(-1951455934) ^ 1951982256));
			stringWriter.WriteLine(StringTable.Decoder.Get(1095179205 >> 2 ^ 274333283));
			stringWriter.WriteLine(StringTable.Decoder.Get(841039941 ^ 841578847));
			stringWriter.WriteLine(StringTable.Decoder.Get(1688014803 ^ 1969550528 ^ 301592873));
			// The property is read again here instead of reusing the earlier local. Both reads
			// select the same side only if IsEFDC_GVC returns the same value each time it is read.
			bool isEFDC_GVC2 = model.IsEFDC_GVC;
			bool flag = isEFDC_GVC2;
			if (flag)
			{
				stringWriter.WriteLine(StringTable.Decoder.Get(-996008377 ^ -995481603));
			}
			else
			{
				stringWriter.WriteLine(StringTable.Decoder.Get(~-1144502855 ^ 1145012248));
			}
			// The same writer collects the output of both conditional sections, so the two chosen
			// lines keep their positions relative to the shared lines.
			header = stringWriter.ToString();
		}

		/// <summary>
		/// Produces the C11 header as the separator plus thirteen table lines in a fixed order,
		/// with no conditions, fourteen lines in all.
		/// </summary>
		public static void CardHeader_C11(global::EVRALIX.EFDC.Model model, out string header, global::EVRALIX.EFDC.Constants.InputFormat fileFormat = global::EVRALIX.EFDC.Constants.InputFormat.EEMS10)
		{
			StringWriter stringWriter = new StringWriter();
			stringWriter.WriteLine(global::EVRALIX.EFDC.InputWQ3DWC.CardSeparator);
			// The lines come out exactly in the order of these calls. Reordering the calls
			// reorders the header, because nothing sorts or indexes them afterwards.
			stringWriter.WriteLine(StringTable.Decoder.Get(-1904949066 ^ 1251708884 ^ -991462294));
			stringWriter.WriteLine(StringTable.Decoder.Get(1543412711 ^ 1542889609));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1735819957 ^ -1736358217));
			stringWriter.WriteLine(StringTable.Decoder.Get(91990982 ^ 91461452));
			stringWriter.WriteLine(StringTable.Decoder.Get(926649025 + -1612466031 ^ -686326198));
			stringWriter.WriteLine(StringTable.Decoder.Get(1162144935 ^ 1162662145));
			stringWriter.WriteLine(StringTable.Decoder.Get(1095179205 >> 2 ^ 274331843));
			stringWriter.WriteLine(StringTable.Decoder.Get(527848753 ^ 528378767));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1750658569 ^ 627969585 ^ -1295966080));
			stringWriter.WriteLine(StringTable.Decoder.Get(1947294410 ^ -1481966143 ^ -743204667));
			stringWriter.WriteLine(StringTable.Decoder.Get(-748495839 ^ -747987851));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1662198512 ^ -1662200022));
			stringWriter.WriteLine(StringTable.Decoder.Get(-(-259312068) ^ 259819806));
			// The returned text is a new string; later writes to this local writer would not alter
			// it, and none occur.
			header = stringWriter.ToString();
		}

		/// <summary>
		/// Produces the C12 header as the separator plus thirteen table lines in a fixed order,
		/// with no conditions, fourteen lines in all.
		/// </summary>
		public static void CardHeader_C12(global::EVRALIX.EFDC.Model model, out string header, global::EVRALIX.EFDC.Constants.InputFormat fileFormat = global::EVRALIX.EFDC.Constants.InputFormat.EEMS10)
		{
			StringWriter stringWriter = new StringWriter();
			stringWriter.WriteLine(global::EVRALIX.EFDC.InputWQ3DWC.CardSeparator);
			stringWriter.WriteLine(StringTable.Decoder.Get(-753834057 ^ 2076477289 ^ -1461870246));
			stringWriter.WriteLine(StringTable.Decoder.Get(-495487485 - 1565321629 ^ -2061316724));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1445686252 ^ -1445144938));
			stringWriter.WriteLine(StringTable.Decoder.Get(2131573345 ^ -1795189775 ^ -335877494));
			// The shift is applied before the XOR because in C# shift operators bind more tightly
			// than ^.
			stringWriter.WriteLine(StringTable.Decoder.Get(-979539361 << 4 ^ 1507780162));
			stringWriter.WriteLine(StringTable.Decoder.Get(-289089772 ^ -288582818));
			stringWriter.WriteLine(StringTable.Decoder.Get(unchecked(-1330938153 + -1782524272) ^ 1180963207));
			stringWriter.WriteLine(StringTable.Decoder.Get(-276598196 >> 3 ^ -34067649));
			stringWriter.WriteLine(StringTable.Decoder.Get(968233399 ^ 968775615));
			stringWriter.WriteLine(StringTable.Decoder.Get(-(1700524139) ^ -1699985137));
			stringWriter.WriteLine(StringTable.Decoder.Get(1543412711 ^ 1542905055));
			stringWriter.WriteLine(StringTable.Decoder.Get(~-2130192606 ^ 2130191079));
			stringWriter.WriteLine(StringTable.Decoder.Get(-710900204 ^ -710360638));
			// The header is handed back through the out parameter, like the other card methods,
			// rather than returned as a value.
			header = stringWriter.ToString();
		}

		/// <summary>
		/// Produces the C13 header as the separator plus eleven table lines with no conditions,
		/// twelve lines in all, making it the shortest fixed header in the group.
		/// </summary>
		public static void CardHeader_C13(global::EVRALIX.EFDC.Model model, out string header, global::EVRALIX.EFDC.Constants.InputFormat fileFormat = global::EVRALIX.EFDC.Constants.InputFormat.EEMS10)
		{
			StringWriter stringWriter = new StringWriter();
			stringWriter.WriteLine(global::EVRALIX.EFDC.InputWQ3DWC.CardSeparator);
			// The sequence follows the same pattern as the other cards: the separator first, then
			// the table lines, with no model-dependent lines for this card.
			stringWriter.WriteLine(StringTable.Decoder.Get(-1043233429 ^ -1042690581));
			stringWriter.WriteLine(StringTable.Decoder.Get(902842452 ^ 903348402));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1717593296 ^ 1486974028 ^ -1053377016));
			stringWriter.WriteLine(StringTable.Decoder.Get(-731545453 ^ -731002223));
			stringWriter.WriteLine(StringTable.Decoder.Get(1812863419 ^ 802984910 ^ 1138409723));
			stringWriter.WriteLine(StringTable.Decoder.Get(-979539361 << 4 ^ 1507782374));
			stringWriter.WriteLine(StringTable.Decoder.Get(-710900204 ^ -710357624));
			stringWriter.WriteLine(StringTable.Decoder.Get(-1308978409 ^ -1309483211));
			stringWriter.WriteLine(StringTable.Decoder.Get(128374093 ^ 128883179));
			// Negating a negative constant gives a positive operand, so -(-798384509) is 798384509
			// before the XOR is applied.
			stringWriter.WriteLine(StringTable.Decoder.Get(-(-798384509) ^ 798387015));
			stringWriter.WriteLine(StringTable.Decoder.Get(429474004 ^ 428936690));
			// As with every card here, the text ends with a newline after its last line.
			header = stringWriter.ToString();
		}
	}
}
