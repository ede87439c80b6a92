/*
 * Builds the fixed text block that precedes card C69 and returns it through an out string. The
 * block is a separator followed by literal label rows and sample value rows. model.IsEFDC_GVC
 * picks one of two layouts, and nothing else in the model or format changes the text.
 */
using System.IO;

namespace EVRALIX.EFDC
{
	public partial class MasterCards
	{

		public static void CardHeader_C69(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringWriter sw = new StringWriter();

			// The GVC layout spreads the C69 fields over several labelled rows and ends on the
			// DXMIN label row, with no value row after it.
			if (model.IsEFDC_GVC)
			{
				sw.WriteLine(strSeparator);
				sw.WriteLine("C  *                               Curvilinear-Orthogonal Grid (IGRIDH=2)");
				sw.WriteLine("C69 CURNUM CURSTOP NZOOMC NZOOMCW                                             RKC");
				sw.WriteLine("C69    +65.0     +0.9       0       0                                      1.0");
				sw.WriteLine("C      XWORLD    YWORLD    ANGLEREF   SCALE1   RATIO1   SCALE2     RATIO2");
				sw.WriteLine("C69 +2230970.00 +245500.00   +225.00    +1.000   +1.000   +1.000    +1.000");
				sw.WriteLine("C   XLZIP     YLZIP      LZSPHERE");
				sw.WriteLine("C69 +2237450.0  +248700.0   +13839.0");
				sw.WriteLine("C   CURVEXP    SELECTC    CDIVBUMP   CURTOPO");
				sw.WriteLine("C69 +0.000000  +00         +0.0000    +0.000");
				sw.WriteLine("C   DXMIN    DYMIN     DXRATIO    DYRATIO");
			}
			else
			{
				sw.WriteLine(strSeparator);
				sw.WriteLine("C69 CURNUM CURSTOP NZOOMC NZOOMCW CURVEXP    SELECTC    CDIVBUMP CURTOPO        RKC");
				sw.WriteLine("C69                                           +00                      +0.000    1.0");
				sw.WriteLine("C      XWORLD    YWORLD    ANGLEREF   SCALE1   RATIO1   SCALE2     RATIO2");
			}

			header = sw.ToString();
		}
	}
}
