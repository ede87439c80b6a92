/*
 * Builds the fixed text blocks written ahead of cards C71 through C73 and their C71A, C71B, C174
 * and C175 sub-rows, and returns each one through an out string. Every method opens a new
 * StringWriter, writes strSeparator first, then writes literal label rows and sample value rows,
 * and hands back the whole buffer with ToString, so each result ends with a line break. Where a
 * method branches on model.IsEFDC_GVC, the GVC layout splits wide records over several shorter
 * rows, while the other layout packs them onto single wide rows. The methods share no state and
 * can be called in any order.
 */
using System.IO;

namespace EVRALIX.EFDC
{
	public partial class MasterCards
	{
		/// <summary>
		/// Writes the fullest block of the group, running from C71A through C175; CardHeader_C73
		/// repeats most of the same rows.
		/// </summary>
		public static void CardHeader_C71(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();

			sw.WriteLine(strSeparator);

			// In the GVC layout C71B spans three value rows: XORIG to NSCSTAG sit on a row of
			// their own, and RSPEXP is placed after an OTHER STUFF marker.
			if (model.IsEFDC_GVC)
			{
				sw.WriteLine("C71A   THETA    CDLATM   CDLONM   CCLATM   CCLONM   XCRS   YCRS");
				sw.WriteLine("C71A  +0.000   +50.000  +40.000  +50.000  +40.000  +0.00  +0.00");
				sw.WriteLine("C71B  IGRIDV  NXLIN   NYLIN   NYCL    NXCL    NPCY    NYSKEL  NCPNXL     NCSKELC");
				// The NCPNXL value is written as the literal token 100C, the same in every block
				// that carries it.
				sw.WriteLine("C71B  0       52      56      56      52      04      30      100C       0");
				sw.WriteLine("C   XORIG    YORIG     CORLAT   THETAU    NSCSKEL   NSCSTAG");
				sw.WriteLine("C71B +779151.00 +477900.00 +52.5000 +0.0000   00        00");
				sw.WriteLine("C71B RSIEXP  POLAXIS  ITPROP  ZPSKEL      AYSKEL OTHER STUFF");
				sw.WriteLine("C71B +5.000  +09.0     +27.0  -82.179615  +570000.0000            RSPEXP  +6.0");
				sw.WriteLine("C174   XL        ANG1      YL        ANG2      NYLAYR");
				sw.WriteLine("C174 +3700.00   +0.0000   +4234.00  +0.0000   07");
				sw.WriteLine("C174   DYU       AYU       DYL       AYL       NYCBAR");
				sw.WriteLine("C174 +196.51020 +8.0800   +275.0000 +9.8600   14");
				// The GVC header ends with this C175 pair.
				sw.WriteLine("C175   XL        ANG1      YL        ANG2      NXLAYR");
				sw.WriteLine("C175 +1558.00   +0.0000   +654.00   +0.0000   28");
			}
			else
			{
				sw.WriteLine("C71A  THETA    CDLATM   CDLONM   CCLATM   CCLONM   XCRS   YCRS");
				sw.WriteLine("C71A  +0.000   +50.000  +40.000  +50.000  +40.000  +0.00  +0.00");
				// Here every C71B field sits on one label row and one value row, so adding or
				// moving a field means editing both strings together.
				sw.WriteLine("C71B IGRIDV  NXLIN   NYLIN   NYCL     NXCL     NPCY   NYSKEL  NCPNXL  NCSKELC     XORIG     YORIG    CORLAT  THETAU   RSIEXP  POLAXIS  RSPEXP     ITPROP     NSCSKEL   NSCSTAG    ZPSKEL      AYSKEL");
				sw.WriteLine("C71B 0       52      56      56       52       04      30      100C    0           779151.00 477900.00 +52.5000 +0.0000  +5.000  +09.0    +06.00     27         00        00         -82.179615  +570000.0000");
				sw.WriteLine("C174   XL        ANG1      YL        ANG2      NYLAYR");
				sw.WriteLine("C174 +3700.00   +0.0000   +4234.00  +0.0000   07");
				// This layout adds a DLM column to C174 and a DLN column to C175, and unlike the
				// GVC branch it also writes the C175 DX value row.
				sw.WriteLine("C174   DY        AY        DYO       AYO       DLM       NYCBAR");
				// In this branch the C175 label and value pair is written here, ahead of the DX
				// rows.
				sw.WriteLine("C174 +196.51020 +8.0800   +275.0000 +9.8600   49.0000   14");
				sw.WriteLine("C175   XL        ANG1      YL        ANG2      NXLAYR");
				sw.WriteLine("C175 +1558.00   +0.0000   +654.00   +0.0000   28");
				sw.WriteLine("C175   DX        AX        DXO       AXO       DLN       NXCBAR");
				sw.WriteLine("C175 +69.7930   +7.1600   +51.9000  -1.0000   38.0000   22");
			}

			header = sw.ToString();
		}

		/// <summary>
		/// Writes the C60 to C62 rows under the C71A grid note; both layouts carry the same fields
		/// but place them differently.
		/// </summary>
		public static void CardHeader_C71A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();

			sw.WriteLine(strSeparator);
			sw.WriteLine("C  *                               Curvilinear-Orthogonal Grid (IGRIDH=2)");
			sw.WriteLine("C  *                                      Uniform Grid (IGRIDV=0)");

			if (model.IsEFDC_GVC)
			{
				// GVC puts UHSLC and RADC at the end of C60 and moves SITE through RPLIM to a
				// separate row, leaving C62 with only XSITE and YSITE.
				sw.WriteLine("C60  SPLC   SPSC   SPLAT   SPLON   SLICEC  SLATC   SLONC   THEC   UHSLC    RADC");
				sw.WriteLine("C60  +0.00  +0.00  +0.00   +0.00   +0.00   +0.000  +0.000  +0.00  +0.0000  +0.0000");
				sw.WriteLine("C61  CPSC   CPLC   CPSCA   CPLCA  SPCON   SCSW    SCONW");
				sw.WriteLine("C61  +0.00  +0.00  +0.00   +0.00  +0.000  +0.000  +0.000");
				sw.WriteLine("C   SITE     ANGLE    CSITE      RPSITE    RPLIM");
				sw.WriteLine("C61 +0.00000 -0.00000 +0.00000   +0.00000  +0.00000");
				sw.WriteLine("C62  XSITE   YSITE");
				sw.WriteLine("C62  +0.0E0  +0.0E00");
			}
			else
			{
				// Here UHSLC and RADC follow XSITE and YSITE on C62, and SITE through RPLIM extend
				// the C61 row.
				sw.WriteLine("C60  SPLC   SPSC   SPLAT   SPLON   SLICEC  SLATC   SLONC   THEC");
				sw.WriteLine("C60  +0.00  +0.00  +0.00   +0.00   +0.00   +0.000  +0.000  +0.00");
				sw.WriteLine("C61  CPSC   CPLC   CPSCA   CPLCA  SPCON   SCSW    SCONW  SITE    ANGLE    CSITE      RPSITE    RPLIM");
				sw.WriteLine("C61  +0.00  +0.00  +0.00   +0.00  +0.000  +0.000  +0.000  +0.00000 -0.00000  +0.00000   +0.00000  +0.00000");
				sw.WriteLine("C62  XSITE   YSITE  UHSLC     RADC");
				sw.WriteLine("C62  +0.0E0  +0.0E00 +0.000000 +0.000000");
			}

			header = sw.ToString();
		}

		/// <summary>
		/// Takes no branch: every model gets the same C71A and C71B rows, and the block ends on the
		/// XORIG label row without a value row.
		/// </summary>
		public static void CardHeader_C71B(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();

			sw.WriteLine(strSeparator);
			sw.WriteLine("C  *                               Curvilinear-Orthogonal Grid (IGRIDH=2)");
			sw.WriteLine("C71A   THETA    CDLATM   CDLONM   CCLATM   CCLONM   XCRS   YCRS");
			sw.WriteLine("C71A   +0.000   +50.000  +40.000  +50.000  +40.000  +0.0    +0.0");
			sw.WriteLine("C71B  IGRIDV  NXLIN   NYLIN   NYCL    NXCL    NPCY    NYSKEL  NCPNXL     NCSKELC");
			sw.WriteLine("C71B   0       52      56      56      52      04      30      100C       0");
			sw.WriteLine("C   XORIG    YORIG     CORLAT   THETAU    NSCSKEL   NSCSTAG");

			header = sw.ToString();
		}

		/// <summary>
		/// Writes the C71B skeleton row with XCTRSK and YCTRSK, followed by the C174 and C175
		/// pairs.
		/// </summary>
		public static void CardHeader_C72(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();

			if (model.IsEFDC_GVC)
			{
				sw.WriteLine(strSeparator);
				// In the GVC layout this C71B row also carries RSPEXP after an OTHER STUFF marker,
				// which the other layout leaves out.
				sw.WriteLine("C71B  XCTRSK   YCTRSK    ITPROP  ZPSKEL      AYSKEL  OTHER STUFF");
				sw.WriteLine("C71B  +140000.00 +466145.480 +27.0  -82.179615  +570000.0000          RSPEXP  +6.0");
				sw.WriteLine("C174   XL        ANG1      YL        ANG2      NYLAYR");
				sw.WriteLine("C174  +3700.00   +0.0000   +4234.00  +0.0000   07");
				sw.WriteLine("C174   DYU       AYU       DYL       AYL       NYCBAR");
				sw.WriteLine("C174  +196.51020 +8.0800   +275.0000 +9.8600   14");
				sw.WriteLine("C175   XL        ANG1      YL        ANG2      NXLAYR");
				sw.WriteLine("C175  +1558.00   +0.0000   +654.00   +0.0000   28");
				// The GVC DX value row has five values for the five labelled columns and no DLN.
				sw.WriteLine("C175   DXU       AXU       DXL       AXL       NXCBAR");
				sw.WriteLine("C175  +69.7930   +7.1600   +51.9000  -1.0000   22");
			}
			else
			{
				sw.WriteLine(strSeparator);
				sw.WriteLine("C71B  XCTRSK   YCTRSK    ITPROP  ZPSKEL      AYSKEL");
				sw.WriteLine("C71B  +140000.00 +466145.480 +27.0  -82.179615  +570000.0000");
				sw.WriteLine("C174   XL        ANG1      YL        ANG2      NYLAYR");
				sw.WriteLine("C174  +3700.00   +0.0000   +4234.00  +0.0000   07");
				sw.WriteLine("C174   DY        AY        DYO       AYO       DLM       NYCBAR");
				sw.WriteLine("C174  +196.51020 +8.0800   +275.0000 +9.8600   49.0000   14");
				sw.WriteLine("C175   XL        ANG1      YL        ANG2      NXLAYR");
				sw.WriteLine("C175  +1558.00   +0.0000   +654.00   +0.0000   28");
				// The non-GVC block stops at the C175 DX label row; no value row follows it.
				sw.WriteLine("C175   DX        AX        DXO       AXO       DLN       NXCBAR");
			}

			header = sw.ToString();
		}

		/// <summary>
		/// Repeats most of the CardHeader_C71 rows, with slightly different spacing and number
		/// formats.
		/// </summary>
		public static void CardHeader_C73(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();

			if (model.IsEFDC_GVC)
			{
				sw.WriteLine(strSeparator);
				sw.WriteLine("C71A   THETA    CDLATM   CDLONM   CCLATM   CCLONM   XCRS   YCRS");
				sw.WriteLine("C71A  +0.000   +50.000  +40.000  +50.000  +40.000  +0.0    +0.0");
				sw.WriteLine("C71B  IGRIDV  NXLIN   NYLIN   NYCL    NXCL    NPCY    NYSKEL  NCPNXL     NCSKELC");
				sw.WriteLine("C71B   0       52      56      56      52      04      30      100C       0");
				sw.WriteLine("C     XORIG     YORIG    CORLAT   THETAU    NSCSKEL   NSCSTAG");
				sw.WriteLine("C71B  +779151.00 +477900.00 +52.5000 +0.0000   00        00");
				sw.WriteLine("C71B  RSIEXP  POLAXIS  ITPROP  ZPSKEL      AYSKEL      OTHER STUFF");
				sw.WriteLine("C71B  +5.000  +09.0     +27.0  -82.179615  +570000.0000  RSPEXP  +6.0");
				sw.WriteLine("C174   XL        ANG1      YL        ANG2      NYLAYR");
				sw.WriteLine("C174  +3700.00   +0.0000   +4234.00  +0.0000   07");
				sw.WriteLine("C174   DYU       AYU       DYL       AYL       NYCBAR");
				sw.WriteLine("C174  +196.51020 +8.0800   +275.0000 +9.8600   14");
				// The GVC block ends on the C175 label row with no value row, one row shorter than
				// the matching branch of CardHeader_C71.
				sw.WriteLine("C175   XL        ANG1      YL        ANG2      NXLAYR");
			}
			else
			{
				sw.WriteLine(strSeparator);
				sw.WriteLine("C71A  THETA    CDLATM   CDLONM   CCLATM   CCLONM   XCRS   YCRS");
				sw.WriteLine("C71A  +0.000   +50.000  +40.000  +50.000  +40.000  +0.0    +0.0");
				sw.WriteLine("C71B  IGRIDV  NXLIN   NYLIN   NYCL     NXCL     NPCY   NYSKEL  NCPNXL  NCSKELC     XORIG     YORIG    CORLAT  THETAU   RSIEXP  POLAXIS  RSPEXP     ITPROP     NSCSKEL   NSCSTAG    ZPSKEL      AYSKEL");
				sw.WriteLine("C71B  0       52      56      56       52       04      30      100C    0           779151.00 477900.00 +52.5000 +0.0000  +5.000  +09.0    +06.00     27         00        00         -82.179615  +570000.0000");
				sw.WriteLine("C174   XL        ANG1      YL        ANG2      NYLAYR");
				sw.WriteLine("C174  +3700.00   +0.0000   +4234.00  +0.0000   07");
				sw.WriteLine("C174   DY        AY        DYO       AYO       DLM       NYCBAR");
				sw.WriteLine("C174  +196.51020 +8.0800   +275.0000 +9.8600   49.0000   14");
				sw.WriteLine("C175   XL        ANG1      YL        ANG2      NXLAYR");
				sw.WriteLine("C175  +1558.00   +0.0000   +654.00   +0.0000   28");
				sw.WriteLine("C175   DX        AX        DXO       AXO       DLN       NXCBAR");
				// Within this method, only the non-GVC branch ends with a complete C175 DX value
				// row.
				sw.WriteLine("C175  +69.7930   +7.1600   +51.9000  -1.0000   38.0000   22");
			}
			header = sw.ToString();
		}
	}
}
