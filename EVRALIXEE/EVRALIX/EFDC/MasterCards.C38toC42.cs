/*
 * Builds the fixed text blocks that head cards C38 to C42 of a generated input file. Each
 * CardHeader method fills a StringWriter with the shared strSeparator line and then a fixed run of
 * "C.." label lines and "C!" filler lines, and returns the text through the out parameter header.
 * C42 is the only method whose output depends on model: its line count changes with IsEFDC_GVC
 * and, outside that mode, with the sediment class picked by NSXD. The methods keep no state of
 * their own, so callers may invoke them in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ToolTip;
using DataTable = System.Data.DataTable;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {
        /// <summary>
        /// 报告文件头信息
        /// </summary>
        public static void CardHeader_C38(Model model, out String header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // The separator is written first so that each card block starts on its own delimiting
            // line. Every write uses WriteLine, so the returned text always ends with a newline.
            StringWriter writer = new StringWriter();
            writer.WriteLine(strSeparator);

            // Labels C38 to C44 name the file categories in turn. Each "C!" line that follows a
            // label is the descriptive text for that label.
            writer.WriteLine(("C38  : EEMS generated input file; the following file was used in EEMS."));
            writer.WriteLine(@"C!   : user input file");
            writer.WriteLine(("C39  : Project file."));
            writer.WriteLine(@"C!   : model wrapped files and paths");
            writer.WriteLine(("C40  : EFDC files (C1 to end of file)."));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C41  : List of other files used or generated."));
            writer.WriteLine(("C!   : model output files"));
            writer.WriteLine(("C42  : List of batch files produced or used."));
            writer.WriteLine(("C!   : this file"));
            writer.WriteLine(("C!   : export inp3d format file"));
            writer.WriteLine(("C43  : List of output files."));
            writer.WriteLine(("C44  : List of execution command."));
            writer.WriteLine(("C!   :"));
            // Only the "date & time:" label is written. No timestamp follows it, so the block is
            // identical on every call.
            writer.WriteLine(("C!   : date & time:"));

            // StringWriter ends each line with Environment.NewLine, so the line endings in header
            // follow the platform, such as CRLF on Windows.
            header = writer.ToString();
        }

       
        /// <summary>
        /// 基础卡片库
        /// Master Card Library
        /// </summary>
        /// <param name="model"></param>
        /// <param name="header"></param>
        /// <param name="fileFormat"></param>
        public static void CardHeader_C39(Model model, out String header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {

            StringWriter writer = new StringWriter();
            writer.WriteLine(strSeparator);

            // Each header repeats the same C38 to C42 label skeleton and fills in only its own
            // card, here C39 with "Master Card Library". The other labels stay empty.
            writer.WriteLine(("C38  :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C39  : Master Card Library"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C40  :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C41  :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C42  :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("!   :"));
            // "Constants.MSOHeader" is part of the string literal and is emitted as those exact
            // characters. The constant's value is not substituted.
            writer.WriteLine(("!   : Constants.MSOHeader"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            header = writer.ToString();
        }

        /// <summary>
        /// C40
        /// </summary>
        /// <param name="model"></param>
        /// <param name="header"></param>
        /// <param name="fileFormat"></param>
        public static void CardHeader_C40(Model model, out String header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {

            StringWriter writer = new StringWriter();
            writer.WriteLine(strSeparator);

            writer.WriteLine(("C38  :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C39  :"));
            writer.WriteLine(("C!   :"));
            // This block has the same layout as C39, with "Global Headings" placed on the C40
            // label instead.
            writer.WriteLine(("C40  : Global Headings"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C41  :"));
            // Two dashed "C!" rule lines enclose the pair of lines that begin with "!" instead of
            // "C!".
            writer.WriteLine(("C!   :----------------------------------------------------------------"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("!   :"));
            writer.WriteLine(("!   : Constants.MSOHeader"));
            writer.WriteLine(("C!   :----------------------------------------------------------------"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            header = writer.ToString();
        }
        /// <summary>
        /// C41
        /// </summary>
        /// <param name="model"></param>
        /// <param name="header"></param>
        /// <param name="fileFormat"></param>
        public static void CardHeader_C41(Model model, out String header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter writer = new StringWriter();
            writer.WriteLine(strSeparator);

            writer.WriteLine(("C38  :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C39  :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C40  :"));
            writer.WriteLine(("C!   :"));
            // The skeleton stops at C41 here, and no C42 label is written.
            writer.WriteLine(("C41  : Hydrodynamics Control"));

            // As in the other headers, "Constants.MSHHeader" is literal text, not a constant's
            // value.
            writer.WriteLine(("C!   : Constants.MSHHeader"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));

            header = writer.ToString();
        }
        /// <summary>
        /// C42
        /// </summary>
        /// <param name="model"></param>
        /// <param name="header"></param>
        /// <param name="fileFormat"></param>
        public static void CardHeader_C42(Model model, out String header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // The flag becomes true only on the non-GVC path, and only when the sediment class
            // chosen by NSXD has a nonzero ISNDEQ. It controls how many lines the middle section
            // writes.
            bool sediment_erodeable_layer = false;

            StringWriter writer = new StringWriter();
            writer.WriteLine(strSeparator);

            // Unlike the other headers, this block skips the C38 to C41 labels and starts straight
            // at C42.
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C42  : Constituent Control"));
            writer.WriteLine(("C!   :"));
            // The GVC path writes one line here and the other path writes two, so the two variants
            // already differ by one line at this point.
            if (model.IsEFDC_GVC)
            {
                writer.WriteLine(("C!   :"));
            }
            else
            {
                writer.WriteLine(("C!   :"));
                writer.WriteLine(("C!   :"));
            }
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));

            // The GVC path writes nine lines here. The non-GVC path writes four lines, or nine
            // when the erodible-layer flag is set.
            if (model.IsEFDC_GVC)
            {
                writer.WriteLine(("C!   :"));
                writer.WriteLine(("C!   :"));
                writer.WriteLine(("C!   :"));
                writer.WriteLine(("C!   :"));
                writer.WriteLine(("C!   :"));
                writer.WriteLine(("C!   :"));
                writer.WriteLine(("C!   :"));
                writer.WriteLine(("C!   :"));
                writer.WriteLine(("C!   :"));
            }
            else
            {
                // NSXD is used as a 1-based index into Classes. For example, NSXD = 3 with three
                // classes reads Classes[2]. NSXD = 0 or NSXD = 4 fails the range check and skips
                // the lookup, which leaves the flag false and gives the four-line branch.
                if (model.NSXD > 0 && model.NSXD - 1 < model.SedimentModule.Classes.Count)
                {
                    if (model.SedimentModule.Classes[model.NSXD - 1].ISNDEQ != 0)
                    {
                        sediment_erodeable_layer = true;
                    }
                }
                if (!sediment_erodeable_layer)
                {
                    writer.WriteLine(("C!   :"));
                    writer.WriteLine(("C!   :"));
                    writer.WriteLine(("C!   :"));
                    writer.WriteLine(("C!   :"));
                }
                else
                {
                    writer.WriteLine(("C!   :"));
                    writer.WriteLine(("C!   :"));
                    writer.WriteLine(("C!   :"));
                    writer.WriteLine(("C!   :"));
                    writer.WriteLine(("C!   :"));
                    writer.WriteLine(("C!   :"));
                    writer.WriteLine(("C!   :"));
                    writer.WriteLine(("C!   :"));
                    writer.WriteLine(("C!   :"));
                }
            }
            // These sixteen trailing lines are written on every path.
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));
            writer.WriteLine(("C!   :"));

            // Counting the separator, the totals are 1+3+1+14+9+16 = 44 lines for GVC,
            // 1+3+2+14+4+16 = 40 lines for non-GVC without the erodible layer, and 1+3+2+14+9+16 =
            // 45 lines for non-GVC with it.
            header = writer.ToString();
        }
    }
}
