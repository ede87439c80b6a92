/*
 * Builds the fixed text header blocks for input cards C27 through C32 and hands each one back
 * through an out string. Each method writes strSeparator, then a card-specific run of Constants
 * lines into a fresh StringWriter. It then picks a short tail when the format is EEMS85 and a
 * longer tail for any other format. C30 and C31 end with one more line produced from the model by
 * TransportHeader or SedimentHeader. C32 only chooses between two format-specific builders, and
 * the EEMS10 builder also branches on model.IsEFDC_GVC.
 */
using System.IO;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {

        /// <summary>
        /// Only an exact EEMS85 value takes the short tail; the default EEMS10 and any other
        /// InputFormat value get the longer tail.
        /// </summary>
        public static void CardHeader_C27(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // StringWriter.WriteLine appends Environment.NewLine after each constant, so the
            // returned header ends with a newline after its last line.
            StringWriter sw = new StringWriter();
            
            sw.WriteLine(strSeparator);
            sw.WriteLine(Constants.M1);
            sw.WriteLine(Constants.MB);
            sw.WriteLine(Constants.M34);
            sw.WriteLine(Constants.M28);
            sw.WriteLine(Constants.M18);
            sw.WriteLine(Constants.M13);
            sw.WriteLine(Constants.M19);
            sw.WriteLine(Constants.M20);
            sw.WriteLine(Constants.M16);
            sw.WriteLine(Constants.M21);
            sw.WriteLine(Constants.M23);
            sw.WriteLine(Constants.M622);
            sw.WriteLine(Constants.M22);
            sw.WriteLine(Constants.M24);
            sw.WriteLine(Constants.M25);
            sw.WriteLine(Constants.M26);
            // EEMS85 writes MB then M52. Other formats write M39, MB and M40_Outputs, so the
            // EEMS85 header is one line shorter.
            if (fileFormat == Constants.InputFormat.EEMS85)
            {
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.M52);
            }
            else
            {
                sw.WriteLine(Constants.M39);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.M40_Outputs);
            }

            // The out parameter is assigned only here, after every line has been written, so
            // callers always receive the complete block.
            header = sw.ToString();
        }

        /// <summary>
        /// Writes the C28 header: separator, M1, MB, then a C28-specific run from M3 to M15 before
        /// the format-dependent tail.
        /// </summary>
        public static void CardHeader_C28(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine(Constants.M1);
            sw.WriteLine(Constants.MB);
            sw.WriteLine(Constants.M3);
            sw.WriteLine(Constants.M4);
            sw.WriteLine(Constants.M58);
            sw.WriteLine(Constants.M5);
            sw.WriteLine(Constants.M6);
            sw.WriteLine(Constants.M7);
            sw.WriteLine(Constants.M8);
            sw.WriteLine(Constants.M9);
            sw.WriteLine(Constants.M10);
            sw.WriteLine(Constants.M11);
            sw.WriteLine(Constants.M12);
            sw.WriteLine(Constants.M57);
            sw.WriteLine(Constants.M13);
            sw.WriteLine(Constants.M14);
            sw.WriteLine(Constants.MWC);
            sw.WriteLine(Constants.M15);
            // Same tail rule as C27: EEMS85 gives MB and M52, and any other format gives M16, MB
            // and M40_Outputs.
            if (fileFormat == Constants.InputFormat.EEMS85)
            {
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.M52);
            }
            else
            {
                sw.WriteLine(Constants.M16);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.M40_Outputs);
            }

            header = sw.ToString();
        }

        /// <summary>
        /// Opens with M41 where C27 and C28 open with M1, then follows the same two-way tail
        /// pattern.
        /// </summary>
        public static void CardHeader_C29(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine(Constants.M41);
            sw.WriteLine(Constants.MB);
            sw.WriteLine(Constants.M34);
            sw.WriteLine(Constants.M11);
            sw.WriteLine(Constants.M12);
            sw.WriteLine(Constants.M42);
            sw.WriteLine(Constants.M43);
            sw.WriteLine(Constants.M38);
            sw.WriteLine(Constants.M44);
            sw.WriteLine(Constants.M45);
            sw.WriteLine(Constants.M46);
            sw.WriteLine(Constants.M47);
            sw.WriteLine(Constants.M48);
            sw.WriteLine(Constants.M49);
            if (fileFormat == Constants.InputFormat.EEMS85)
            {
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.M52);
            }
            else
            {
                // The non-EEMS85 tail ends with M54, not the M40_Outputs used by C27 and C28.
                sw.WriteLine(Constants.M52_36Temp);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.M54);
            }

            header = sw.ToString();
        }

        /// <summary>
        /// Writes the C30 header. Its last line comes from TransportHeader rather than from a
        /// constant.
        /// </summary>
        public static void CardHeader_C30(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine(Constants.M1);
            sw.WriteLine(Constants.MB);
            sw.WriteLine(Constants.MC);
            sw.WriteLine(Constants.M55);
            sw.WriteLine(Constants.M57);
            sw.WriteLine(Constants.M34);
            sw.WriteLine(Constants.MWC);
            sw.WriteLine(Constants.M54);

            sw.WriteLine(Constants.M14);

            // M59 is only an insertion here: MB follows for every format, unlike C27–C29 where MB
            // sits inside each branch.
            if (fileFormat != Constants.InputFormat.EEMS85)
            {
                sw.WriteLine(Constants.M59);
            }

            sw.WriteLine(Constants.MB);

            // The text TransportHeader builds from the model, M56 and the format is written with
            // WriteLine. If that text already ends in a newline, an empty line follows it in the
            // header.
            sw.WriteLine(TransportHeader(model, Constants.M56, fileFormat));
            header = sw.ToString();
        }

        /// <summary>
        /// Writes the C31 header with the same structure as C30, but its last line comes from
        /// SedimentHeader.
        /// </summary>
        public static void CardHeader_C31(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine(Constants.M1);
            sw.WriteLine(Constants.MB);
            sw.WriteLine(Constants.M2);
            sw.WriteLine(Constants.M3);
            sw.WriteLine(Constants.M12);
            sw.WriteLine(Constants.M15_C29);
            sw.WriteLine(Constants.M11);
            sw.WriteLine(Constants.M61_SED);
            sw.WriteLine(Constants.M56);

            sw.WriteLine(Constants.M54);

            // For EEMS85 the M59 line is dropped, and MB comes straight after M54.
            if (fileFormat != Constants.InputFormat.EEMS85)
            {
                sw.WriteLine(Constants.M59);
            }
            sw.WriteLine(Constants.MB);
            // SedimentHeader receives M15_SHOW as its label, where C30 passes M56 to
            // TransportHeader.
            sw.WriteLine(SedimentHeader(model, Constants.M15_SHOW, fileFormat));
            header = sw.ToString();
        }

        /// <summary>
        /// Routes by format: EEMS85 goes to CardHeader_C32_EEMS84Format, and every other value goes
        /// to CardHeader_C32_EEMS10Format. Either builder fills header before this method returns.
        /// </summary>
        public static void CardHeader_C32(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (fileFormat == Constants.InputFormat.EEMS85)
                CardHeader_C32_EEMS84Format(model, out header, Constants.InputFormat.EEMS10);
            else
                CardHeader_C32_EEMS10Format(model, out header, Constants.InputFormat.EEMS10);
        }

        /// <summary>
        /// Builds the C32 header in four stretches: 13 lines common to all models, 8 lines only for
        /// non-GVC models, 6 more common lines, then a GVC or non-GVC tail. A GVC model therefore
        /// yields 13+6+15 = 34 lines and a non-GVC model 13+8+6+20 = 47.
        /// </summary>
        public static void CardHeader_C32_EEMS10Format(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine(Constants.M62);
            sw.WriteLine(Constants.MB);
            sw.WriteLine(Constants.M63);
            sw.WriteLine(Constants.M64);
            sw.WriteLine(Constants.M65_Outputs);
            sw.WriteLine(Constants.M66);
            sw.WriteLine(Constants.M67);
            sw.WriteLine(Constants.M30);
            sw.WriteLine(Constants.M31);
            sw.WriteLine(Constants.M32);
            sw.WriteLine(Constants.M54);
            sw.WriteLine(Constants.M55);

            // These eight lines, M68_WQV through M56, are inserted between M55 and MH only when
            // IsEFDC_GVC is false.
            if (!model.IsEFDC_GVC)
            {
                sw.WriteLine(Constants.M68_WQV);
                sw.WriteLine(Constants.M69_WQV);
                sw.WriteLine(Constants.M14_C30);
                sw.WriteLine(Constants.M12);
                sw.WriteLine(Constants.M520_36);
                sw.WriteLine(Constants.M65_Outputs);
                sw.WriteLine(Constants.M43_36);
                sw.WriteLine(Constants.M56);
            }
            // MH through M57 are written for both kinds of model.
            sw.WriteLine(Constants.MH);
            sw.WriteLine(Constants.M36_WQV);
            sw.WriteLine(Constants.M15);
            sw.WriteLine(Constants.M16);
            sw.WriteLine(Constants.M53_36);
            sw.WriteLine(Constants.M57);
            // The GVC tail has 15 lines: M47_Outputs, then M516_GVC and the M517–M519 group,
            // spaced by runs of MB, and it closes with M17.
            if (model.IsEFDC_GVC)
            {
                sw.WriteLine(Constants.M47_Outputs);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.M516_GVC);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.M517_GVC);
                sw.WriteLine(Constants.M518_GVC);
                sw.WriteLine(Constants.M519_GVC);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.M17);
            }
            else
            {
                // The non-GVC tail has 20 lines and repeats several constants from earlier in the
                // block, such as M74 twice, M65_Outputs, M56 and M62. The order matters because
                // each WriteLine adds exactly one line in sequence.
                sw.WriteLine(Constants.M515_36);
                sw.WriteLine(Constants.M518_GVC);
                sw.WriteLine(Constants.M43_36);
                sw.WriteLine(Constants.M14_C30);
                sw.WriteLine(Constants.M18);
                sw.WriteLine(Constants.M68_WQV);
                sw.WriteLine(Constants.M17);
                sw.WriteLine(Constants.M74);
                sw.WriteLine(Constants.M69_WQV);
                sw.WriteLine(Constants.M21);
                sw.WriteLine(Constants.M56);
                sw.WriteLine(Constants.M52_36);
                sw.WriteLine(Constants.M74);
                sw.WriteLine(Constants.M519_GVC);
                sw.WriteLine(Constants.M65_Outputs);
                sw.WriteLine(Constants.M38);
                sw.WriteLine(Constants.M10);
                sw.WriteLine(Constants.M16);
                sw.WriteLine(Constants.MB);
                sw.WriteLine(Constants.M62);
            }

            // Returns the whole block for whichever model branch ran.
            header = sw.ToString();
        }
    }
}
