/*
 * Builds the fixed text block for card C70 and returns it through an out string. It takes no
 * branch, so every model gets the same separator, note rows and sample values.
 */
using System.IO;

namespace EVRALIX.EFDC
{
	public partial class MasterCards
	{
		public static void CardHeader_C70(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();

			sw.WriteLine(strSeparator);
			sw.WriteLine("C  *                  Card is not read for cylindrical coordinates (ICYLINDRICAL<>0)");
			sw.WriteLine("C  *                               Curvilinear-Orthogonal Grid (IGRIDH=2)");
			sw.WriteLine("C70   CRHOM   CRHOX    CTHEM   CTHEX    KCYC");
			sw.WriteLine("C70 +0.000000 +0.000000 +1440.00 +1500.00 00");
			// A second C70 label and value pair follows the first and adds POLNORTH and the
			// VMASSPOL and FARCTR columns, so the block carries two C70 layouts in a row.
			sw.WriteLine("C70 CRHOM   CRHOX    CTHEM   CTHEX    POLNORTH KCYC        VMASSPOLX VMASSPOLY FARCTR");
			sw.WriteLine("C70 +0.000000  +0.000000  +0.000    +0.000   70.0 0         +1.0000   +1.0000   1.0000");
			sw.WriteLine("C   RODID - Radii of the inner cylinder (INNERID),         Major(OUTERAD) and Minor(OUTERID)         axes (degrees)");
			sw.WriteLine("C70   +179.950  +180.050 +039.950  +40.050");
			sw.WriteLine("C   THEETA  FACTP  CTRLAT  CTRLON  THEDAT  THEORIENT  FACTPLAT  CICYSCREEN  CYCRAD  CYCSTR  CYCBTH  CYCHFAC");
			sw.WriteLine("C70 +0.000 +1.0000 +50.000 +40.000 +0.0000 +0.00      +1.0000    +00         +0.0000  +0.000  +0.0000  +0.0000");

			header = sw.ToString();
		}
	}
}
