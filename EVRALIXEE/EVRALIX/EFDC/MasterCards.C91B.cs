/*
 * Builds the C91B card header text for a model as one string, written line by line through a
 * StringWriter using the shared separator line.
 */
using System.IO;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {
        public static string strSeparatorStars = "*** ==============================================================";
        public static string strAsterisksShort = "*************************************************************";
        
        public static void CardHeader_C91B(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter writer = new StringWriter();
            // When the model is EFDC_GVC, no lines are written, so the header comes back as an
            // empty string.
            if (!model.IsEFDC_GVC)
            {
                writer.WriteLine(strSeparatorStars);
                writer.WriteLine("***");
                writer.WriteLine("***");
                writer.WriteLine("***");
                writer.WriteLine("***");
                writer.WriteLine(strSeparatorStars);
                writer.WriteLine("***");
                writer.WriteLine("***");
                writer.WriteLine("***");
            }
            // The out parameter is assigned on both branches.
            header = writer.ToString();
        }
    }
}
