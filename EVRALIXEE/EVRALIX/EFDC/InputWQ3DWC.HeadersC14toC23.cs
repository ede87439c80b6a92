/*
 * Builds the fixed header text blocks for input cards C14 through C23, one static method per card.
 * Each method creates its own StringWriter, writes the CardSeparator line, then writes that card's
 * header lines in a fixed order, and returns the text through the out parameter header. The
 * methods share no state apart from reading CardSeparator, so they can be called in any order and
 * any number of times. Every call returns a newly built string, and for the same separator that
 * string is the same each time.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;


namespace EVRALIX.EFDC
{
    public partial class InputWQ3DWC : IDisposable
    {

        /// <summary>
        /// Produces the C14 block: the separator plus 15 header lines, 16 lines in all. WriteLine
        /// appends Environment.NewLine after each line, so the string ends with a line break. On
        /// Windows, where that break is two characters, the length is the separator length plus the
        /// 15 text lengths plus 32.
        /// </summary>
        public static void CardHeader_C14(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // A fresh writer per call keeps each call's text separate; lines build up in the order
            // they are written.
            StringWriter headerText = new StringWriter();
            // The separator is written before any header line, so each card's block begins on its
            // own delimiter line.
            headerText.WriteLine(CardSeparator);
            headerText.WriteLine("C14 header text 1");
            headerText.WriteLine("C14 header text 2");
            headerText.WriteLine("C14 header text 3");
            headerText.WriteLine("C14 header text 4");
            headerText.WriteLine("C14 header text 5");
            headerText.WriteLine("C14 header text 6");
            headerText.WriteLine("C14 header text 7");
            headerText.WriteLine("C14 header text 8");
            headerText.WriteLine("C14 header text 9");
            headerText.WriteLine("C14 header text 10");
            headerText.WriteLine("C14 header text 11");
            headerText.WriteLine("C14 header text 12");
            headerText.WriteLine("C14 header text 13");
            headerText.WriteLine("C14 header text 14");
            headerText.WriteLine("C14 header text 15");
            // ToString returns everything written so far. C# requires the out parameter to be
            // assigned before a normal return, so this assignment must stay the last step of the
            // method.
            header = headerText.ToString();
        }

        /// <summary>
        /// Produces the C15 block: the separator plus 11 header lines, 12 lines in all, each ended
        /// by a line break.
        /// </summary>
        public static void CardHeader_C15(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter headerText = new StringWriter();
            // The separator is written first, as in every card method here, so blocks stay
            // separated when several are joined.
            headerText.WriteLine(CardSeparator);
            headerText.WriteLine("C15 header text 1");
            headerText.WriteLine("C15 header text 2");
            headerText.WriteLine("C15 header text 3");
            headerText.WriteLine("C15 header text 4");
            headerText.WriteLine("C15 header text 5");
            headerText.WriteLine("C15 header text 6");
            headerText.WriteLine("C15 header text 7");
            headerText.WriteLine("C15 header text 8");
            headerText.WriteLine("C15 header text 9");
            headerText.WriteLine("C15 header text 10");
            headerText.WriteLine("C15 header text 11");
            // This assignment is the only point where the text leaves the method, through the out
            // parameter.
            header = headerText.ToString();
        }

        /// <summary>
        /// Produces the C16 block: the separator plus 10 header lines, 11 lines in all.
        /// </summary>
        public static void CardHeader_C16(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter headerText = new StringWriter();
            // The separator must come before the header lines; moving it would break the order the
            // other card methods keep.
            headerText.WriteLine(CardSeparator);
            headerText.WriteLine("C16 header text 1");
            headerText.WriteLine("C16 header text 2");
            headerText.WriteLine("C16 header text 3");
            headerText.WriteLine("C16 header text 4");
            headerText.WriteLine("C16 header text 5");
            headerText.WriteLine("C16 header text 6");
            headerText.WriteLine("C16 header text 7");
            headerText.WriteLine("C16 header text 8");
            headerText.WriteLine("C16 header text 9");
            headerText.WriteLine("C16 header text 10");
            // The returned text ends with the line break after the tenth header line, so the next
            // text written after it starts on a new line.
            header = headerText.ToString();
        }

        /// <summary>
        /// Produces the C17 block: the separator plus 10 header lines, 11 lines in all, the same
        /// count as C16.
        /// </summary>
        public static void CardHeader_C17(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter headerText = new StringWriter();
            headerText.WriteLine(CardSeparator);
            headerText.WriteLine("C17 header text 1");
            headerText.WriteLine("C17 header text 2");
            headerText.WriteLine("C17 header text 3");
            headerText.WriteLine("C17 header text 4");
            headerText.WriteLine("C17 header text 5");
            headerText.WriteLine("C17 header text 6");
            headerText.WriteLine("C17 header text 7");
            headerText.WriteLine("C17 header text 8");
            headerText.WriteLine("C17 header text 9");
            headerText.WriteLine("C17 header text 10");
            // The out assignment reads the writer only after the last line is written, so the
            // string holds the full block.
            header = headerText.ToString();
        }

        /// <summary>
        /// Produces the C18 block, the longest in this group: the separator plus 20 header lines,
        /// 21 lines in all.
        /// </summary>
        public static void CardHeader_C18(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter headerText = new StringWriter();
            // The separator opens the block here as well.
            headerText.WriteLine(CardSeparator);
            headerText.WriteLine("C18 header text 1");
            headerText.WriteLine("C18 header text 2");
            headerText.WriteLine("C18 header text 3");
            headerText.WriteLine("C18 header text 4");
            headerText.WriteLine("C18 header text 5");
            headerText.WriteLine("C18 header text 6");
            headerText.WriteLine("C18 header text 7");
            headerText.WriteLine("C18 header text 8");
            headerText.WriteLine("C18 header text 9");
            headerText.WriteLine("C18 header text 10");
            headerText.WriteLine("C18 header text 11");
            headerText.WriteLine("C18 header text 12");
            headerText.WriteLine("C18 header text 13");
            headerText.WriteLine("C18 header text 14");
            headerText.WriteLine("C18 header text 15");
            headerText.WriteLine("C18 header text 16");
            headerText.WriteLine("C18 header text 17");
            headerText.WriteLine("C18 header text 18");
            headerText.WriteLine("C18 header text 19");
            headerText.WriteLine("C18 header text 20");
            // All 21 lines are in the string at this point; the order of the WriteLine calls above
            // is the order they appear in.
            header = headerText.ToString();
        }

        /// <summary>
        /// Produces the C19 block: the separator plus 15 header lines, 16 lines in all, the same
        /// count as C14.
        /// </summary>
        public static void CardHeader_C19(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter headerText = new StringWriter();
            headerText.WriteLine(CardSeparator);
            headerText.WriteLine("C19 header text 1");
            headerText.WriteLine("C19 header text 2");
            headerText.WriteLine("C19 header text 3");
            headerText.WriteLine("C19 header text 4");
            headerText.WriteLine("C19 header text 5");
            headerText.WriteLine("C19 header text 6");
            headerText.WriteLine("C19 header text 7");
            headerText.WriteLine("C19 header text 8");
            headerText.WriteLine("C19 header text 9");
            headerText.WriteLine("C19 header text 10");
            headerText.WriteLine("C19 header text 11");
            headerText.WriteLine("C19 header text 12");
            headerText.WriteLine("C19 header text 13");
            headerText.WriteLine("C19 header text 14");
            headerText.WriteLine("C19 header text 15");
            // The returned string ends with a line break, like every block in this group.
            header = headerText.ToString();
        }

        /// <summary>
        /// Produces the C20 block: the separator plus 17 header lines, 18 lines in all.
        /// </summary>
        public static void CardHeader_C20(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter headerText = new StringWriter();
            // The separator is the first line of the block.
            headerText.WriteLine(CardSeparator);
            headerText.WriteLine("C20 header text 1");
            headerText.WriteLine("C20 header text 2");
            headerText.WriteLine("C20 header text 3");
            headerText.WriteLine("C20 header text 4");
            headerText.WriteLine("C20 header text 5");
            headerText.WriteLine("C20 header text 6");
            headerText.WriteLine("C20 header text 7");
            headerText.WriteLine("C20 header text 8");
            headerText.WriteLine("C20 header text 9");
            headerText.WriteLine("C20 header text 10");
            headerText.WriteLine("C20 header text 11");
            headerText.WriteLine("C20 header text 12");
            headerText.WriteLine("C20 header text 13");
            headerText.WriteLine("C20 header text 14");
            headerText.WriteLine("C20 header text 15");
            headerText.WriteLine("C20 header text 16");
            headerText.WriteLine("C20 header text 17");
            // Writing the 17 lines and then calling ToString gives the whole block as one string
            // with embedded line breaks.
            header = headerText.ToString();
        }

        /// <summary>
        /// Produces the C21 block: the separator plus 12 header lines, 13 lines in all.
        /// </summary>
        public static void CardHeader_C21(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter headerText = new StringWriter();
            headerText.WriteLine(CardSeparator);
            headerText.WriteLine("C21 header text 1");
            headerText.WriteLine("C21 header text 2");
            headerText.WriteLine("C21 header text 3");
            headerText.WriteLine("C21 header text 4");
            headerText.WriteLine("C21 header text 5");
            headerText.WriteLine("C21 header text 6");
            headerText.WriteLine("C21 header text 7");
            headerText.WriteLine("C21 header text 8");
            headerText.WriteLine("C21 header text 9");
            headerText.WriteLine("C21 header text 10");
            headerText.WriteLine("C21 header text 11");
            headerText.WriteLine("C21 header text 12");
            // The block ends after the twelfth header line and its line break.
            header = headerText.ToString();
        }

        /// <summary>
        /// Produces the C22 block: the separator plus 15 header lines, 16 lines in all.
        /// </summary>
        public static void CardHeader_C22(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter headerText = new StringWriter();
            headerText.WriteLine(CardSeparator);
            headerText.WriteLine("C22 header text 1");
            headerText.WriteLine("C22 header text 2");
            headerText.WriteLine("C22 header text 3");
            headerText.WriteLine("C22 header text 4");
            headerText.WriteLine("C22 header text 5");
            headerText.WriteLine("C22 header text 6");
            headerText.WriteLine("C22 header text 7");
            headerText.WriteLine("C22 header text 8");
            headerText.WriteLine("C22 header text 9");
            headerText.WriteLine("C22 header text 10");
            headerText.WriteLine("C22 header text 11");
            headerText.WriteLine("C22 header text 12");
            headerText.WriteLine("C22 header text 13");
            headerText.WriteLine("C22 header text 14");
            headerText.WriteLine("C22 header text 15");
            // Adding a line to this card means adding a WriteLine before this assignment; anything
            // written after it would not be in the returned string.
            header = headerText.ToString();
        }

        /// <summary>
        /// Produces the C23 block, the last card in this group: the separator plus 11 header lines,
        /// 12 lines in all, the same count as C15.
        /// </summary>
        public static void CardHeader_C23(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter headerText = new StringWriter();
            // The separator comes first here, as in the other nine methods.
            headerText.WriteLine(CardSeparator);
            headerText.WriteLine("C23 header text 1");
            headerText.WriteLine("C23 header text 2");
            headerText.WriteLine("C23 header text 3");
            headerText.WriteLine("C23 header text 4");
            headerText.WriteLine("C23 header text 5");
            headerText.WriteLine("C23 header text 6");
            headerText.WriteLine("C23 header text 7");
            headerText.WriteLine("C23 header text 8");
            headerText.WriteLine("C23 header text 9");
            headerText.WriteLine("C23 header text 10");
            headerText.WriteLine("C23 header text 11");
            // The writer's full contents become the out value; the method returns nothing else.
            header = headerText.ToString();
        }

    }
}
