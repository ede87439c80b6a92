/*
 * Builds the fixed text header blocks for cards C8 through C17, one static method per card. Each
 * method writes InputWQ3DSD.CardSeparator into a fresh StringWriter, then a fixed run of lines
 * fetched one at a time through HeaderLine, and returns the collected text through its out
 * parameter. HeaderLine is the only place an integer key becomes text, and it passes the key to
 * HiddenStrings.EFDCStrings.Get. Every key is a constant expression the compiler folds into a
 * single int. The methods share no state, so they can be called in any order and each call returns
 * a new string.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace EVRALIX.EFDC
{
    public partial class InputWQ3DSD : IDisposable
    {
        /// <summary>
        /// Passes the key unchanged to HiddenStrings.EFDCStrings.Get and returns its result as is,
        /// so a key unknown there behaves however that lookup behaves.
        /// </summary>
        private static string HeaderLine(int key)
        {
            return HiddenStrings.EFDCStrings.Get(key);
        }

        /// <summary>
        /// Header for card C8 is the separator followed by fifteen looked-up lines, in this fixed
        /// order. WriteLine ends every line with the writer's newline, so the returned text always
        /// ends with a line break.
        /// </summary>
        public static void CardHeader_C8(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // A new writer on each call keeps the card methods independent of each other, and
            // nothing is cached between calls.
            var sw = new StringWriter();

            // The separator is always the first line of the block, ahead of all looked-up lines.
            sw.WriteLine(InputWQ3DSD.CardSeparator);
            // XOR is left-associative, so a ^ b ^ c is evaluated as (a ^ b) ^ c and the lookup
            // receives one fixed int.
            sw.WriteLine(HeaderLine(1947294410 ^ -1481966143 ^ -742893539));
            // unchecked lets a constant sum wrap instead of failing to compile if it leaves the
            // int range; this sum stays in range.
            sw.WriteLine(HeaderLine(unchecked(1189073019 + 299803130) ^ 1488530189));
            sw.WriteLine(HeaderLine(-57865215 ^ -58042881));
            sw.WriteLine(HeaderLine(841039941 ^ 841358017));
            sw.WriteLine(HeaderLine(~-2130192606 ^ 2130670551));
            sw.WriteLine(HeaderLine(unchecked(-495487485 - 1565321629) ^ -2060593396));
            // These two negatives add to less than int.MinValue, so unchecked makes the sum wrap
            // by adding 2^32 before the XOR, instead of a compile-time overflow error.
            sw.WriteLine(HeaderLine(unchecked(-1330938153 + -1782524272) ^ 1181421213));
            sw.WriteLine(HeaderLine(91990982 ^ 92075852));
            // Shift binds tighter than XOR, so the right shift runs first. On a negative int, >>
            // is arithmetic and keeps the sign bit.
            sw.WriteLine(HeaderLine(-78597962 >> 4 ^ -5089775));
            sw.WriteLine(HeaderLine(87534535 ^ 87094973));
            sw.WriteLine(HeaderLine(-1810818877 ^ -1810479413));
            sw.WriteLine(HeaderLine(unchecked(-1503228310 - 337923221) ^ -1840963773));
            sw.WriteLine(HeaderLine(-1717593296 ^ 1486974028 ^ -1053185434));
            // A left shift drops any bits pushed past bit 31. Shifts never raise an overflow
            // error, so no unchecked is needed even when the sign flips.
            sw.WriteLine(HeaderLine(-942801692 << 5 ^ -104884550));
            sw.WriteLine(HeaderLine(-1372840115 << 1 ^ 1549754814));

            // The complete block, separator included, becomes the out value.
            header = sw.ToString();
        }

        /// <summary>
        /// Card C9 follows the same pattern as C8, with fourteen lines after the separator.
        /// </summary>
        public static void CardHeader_C9(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            sw.WriteLine(InputWQ3DSD.CardSeparator);
            sw.WriteLine(HeaderLine(1095179205 >> 2 ^ 274110737));
            sw.WriteLine(HeaderLine(1984545335 << 4 ^ 1687896938));
            // ~x is the bitwise complement, equal to -x - 1, and it is applied before the XOR.
            sw.WriteLine(HeaderLine(~204069436 ^ -204088605));
            sw.WriteLine(HeaderLine(-1308978409 ^ -1308757103));
            sw.WriteLine(HeaderLine(587445569 ^ -1964034138 ^ -1444158467));
            sw.WriteLine(HeaderLine(unchecked(-1023815412 + -50340260) ^ -1073819962));
            sw.WriteLine(HeaderLine(unchecked(679318654 + -360028858) ^ 318806918));
            sw.WriteLine(HeaderLine(1424425023 ^ 1423991529));
            sw.WriteLine(HeaderLine(-999926740 ^ -1000261818));
            sw.WriteLine(HeaderLine(1688014803 ^ 1969550528 ^ 301897965));
            sw.WriteLine(HeaderLine(-1077998522 ^ -1078433580));
            sw.WriteLine(HeaderLine(unchecked(-814769718 + 260628345) ^ -553706395));
            sw.WriteLine(HeaderLine(-124136686 ^ -124135128));
            // unchecked(-(n)) only flips the sign here, because negating this positive literal
            // stays inside the int range.
            sw.WriteLine(HeaderLine(unchecked(-(450626056)) ^ -450586558));

            header = sw.ToString();
        }

        /// <summary>
        /// Card C10 has the separator and then twelve looked-up lines.
        /// </summary>
        public static void CardHeader_C10(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            sw.WriteLine(InputWQ3DSD.CardSeparator);
            sw.WriteLine(HeaderLine(1189325770 ^ 1189322646));
            sw.WriteLine(HeaderLine(-973872551 >> 3 ^ -122086851));
            // Subtracting a negative constant adds it. This sum passes int.MaxValue, so unchecked
            // wraps it to a negative int before the XOR.
            sw.WriteLine(HeaderLine(unchecked(488909907 - -2145286189) ^ -1660566654));
            sw.WriteLine(HeaderLine(~129881141 ^ -129676220));
            sw.WriteLine(HeaderLine(-1810818877 ^ -1810468647));
            sw.WriteLine(HeaderLine(-628761013 ^ -628967699));
            sw.WriteLine(HeaderLine(1947294410 ^ -1481966143 ^ -742601159));
            sw.WriteLine(HeaderLine(-1514479675 << 3 ^ 768710550));
            sw.WriteLine(HeaderLine(unchecked(-(-259312068)) ^ 259236750));
            sw.WriteLine(HeaderLine(1162144935 ^ 1162053233));
            sw.WriteLine(HeaderLine(~129881141 ^ -129883664));
            sw.WriteLine(HeaderLine(~1867380183 ^ -1867161270));

            header = sw.ToString();
        }

        /// <summary>
        /// Card C11 has the separator and then fourteen looked-up lines.
        /// </summary>
        public static void CardHeader_C11(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            sw.WriteLine(InputWQ3DSD.CardSeparator);
            sw.WriteLine(HeaderLine(-710900204 ^ -710415862));
            sw.WriteLine(HeaderLine(946153512 << 5 ^ 211970392));
            sw.WriteLine(HeaderLine(~1418312919 ^ -1418299570));
            sw.WriteLine(HeaderLine(-2130204973 ^ -2130654715));
            sw.WriteLine(HeaderLine(527848753 ^ 527513615));
            sw.WriteLine(HeaderLine(-681744763 ^ -681964765));
            sw.WriteLine(HeaderLine(1381170779 ^ 1381339255));
            sw.WriteLine(HeaderLine(1384072543 ^ 1383607277));
            sw.WriteLine(HeaderLine(unchecked(-1503228310 - 337923221) ^ -1840959757));
            sw.WriteLine(HeaderLine(~129881141 ^ -129678212));
            sw.WriteLine(HeaderLine(unchecked(-(36108237)) ^ -35751809));
            sw.WriteLine(HeaderLine(1247486763 ^ 1247564785));
            // The same base sum is reused in several cards. Only the second XOR operand changes,
            // and XOR with one base and different operands always gives different keys.
            sw.WriteLine(HeaderLine(unchecked(313918051 + 1404598871) ^ 1718515328));
            sw.WriteLine(HeaderLine(-999926740 ^ -1000266378));

            header = sw.ToString();
        }

        /// <summary>
        /// Card C12 has the separator and then nine looked-up lines, the fewest in this set along
        /// with C15.
        /// </summary>
        public static void CardHeader_C12(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            sw.WriteLine(InputWQ3DSD.CardSeparator);
            sw.WriteLine(HeaderLine(unchecked(313918051 + 1404598871) ^ 1718503474));
            sw.WriteLine(HeaderLine(-753834057 ^ 2076477289 ^ -1462594856));
            sw.WriteLine(HeaderLine(-1607504012 >> 4 ^ -100301713));
            sw.WriteLine(HeaderLine(1543412711 ^ 1543104771));
            sw.WriteLine(HeaderLine(-656249745 ^ -656072929));
            sw.WriteLine(HeaderLine(unchecked(-(-1142169957)) ^ 1142117071));
            sw.WriteLine(HeaderLine(91990982 ^ 92069876));
            // Right-shifting this positive constant by five drops its low five bits, the same as
            // integer division by 32.
            sw.WriteLine(HeaderLine(785308945 >> 5 ^ 24542418));
            sw.WriteLine(HeaderLine(140242155 ^ 140286101));

            header = sw.ToString();
        }

        /// <summary>
        /// Card C13 has the separator and then sixteen looked-up lines.
        /// </summary>
        public static void CardHeader_C13(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            sw.WriteLine(InputWQ3DSD.CardSeparator);
            sw.WriteLine(HeaderLine(unchecked(313918051 + 1404598871) ^ 1718159480));
            sw.WriteLine(HeaderLine(-541746003 ^ -541923247));
            sw.WriteLine(HeaderLine(1260025738 ^ 1260012308));
            sw.WriteLine(HeaderLine(968233399 ^ 967926989));
            sw.WriteLine(HeaderLine(unchecked(313918051 + 1404598871) ^ 1718160052));
            sw.WriteLine(HeaderLine(-1866506439 ^ -1866978955));
            sw.WriteLine(HeaderLine(-1657897911 ^ -1658254679));
            sw.WriteLine(HeaderLine(1189325770 ^ 1189403860));
            sw.WriteLine(HeaderLine(87534535 ^ 87088225));
            sw.WriteLine(HeaderLine(-289089772 ^ -289165484));
            sw.WriteLine(HeaderLine(unchecked(-1503228310 - 337923221) ^ -1840957153));
            sw.WriteLine(HeaderLine(-564937786 ^ -564870484));
            sw.WriteLine(HeaderLine(-649676458 >> 6 ^ -10329317));
            // This difference stays inside the int range, so here unchecked has no effect on the
            // value.
            sw.WriteLine(HeaderLine(unchecked(1024178455 - 1987982814) ^ -963970809));
            sw.WriteLine(HeaderLine(unchecked(-814769718 + 260628345) ^ -554142855));
            sw.WriteLine(HeaderLine(-973872551 >> 3 ^ -122091785));

            header = sw.ToString();
        }

        /// <summary>
        /// Card C14 has the separator and then seventeen looked-up lines, the most in this set
        /// along with C16.
        /// </summary>
        public static void CardHeader_C14(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            sw.WriteLine(InputWQ3DSD.CardSeparator);
            // Subtracting these two constants goes below int.MinValue, so the result wraps before
            // the XOR.
            sw.WriteLine(HeaderLine(unchecked(-2029942482 - 2071907510) ^ 193316626));
            sw.WriteLine(HeaderLine(87534535 ^ 87085155));
            sw.WriteLine(HeaderLine(1543412711 ^ 1543417679));
            sw.WriteLine(HeaderLine(-1607504012 >> 4 ^ -100300077));
            sw.WriteLine(HeaderLine(1496166135 ^ 1495978601));
            sw.WriteLine(HeaderLine(~1418312919 ^ -1418641872));
            sw.WriteLine(HeaderLine(unchecked(-1330938153 + -1782524272) ^ 1181427963));
            sw.WriteLine(HeaderLine(128374093 ^ 128034977));
            sw.WriteLine(HeaderLine(unchecked(-(1700524139)) ^ -1700564471));
            sw.WriteLine(HeaderLine(785308945 >> 5 ^ 24184988));
            // A negative value shifted left by four loses its top four bits, and the sign of the
            // result comes from the new bit 31.
            sw.WriteLine(HeaderLine(-979539361 << 4 ^ 1506925288));
            sw.WriteLine(HeaderLine(1926056488 ^ 1925854612));
            sw.WriteLine(HeaderLine(-1904949066 ^ 1251708884 ^ -991377664));
            sw.WriteLine(HeaderLine(527848753 ^ 527554013));
            sw.WriteLine(HeaderLine(unchecked(-(1700524139)) ^ -1700557075));
            sw.WriteLine(HeaderLine(368546410 >> 2 ^ 92139168));
            sw.WriteLine(HeaderLine(-1888641184 >> 4 ^ -118401002));

            header = sw.ToString();
        }

        /// <summary>
        /// Card C15 has the separator and then nine looked-up lines.
        /// </summary>
        public static void CardHeader_C15(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            sw.WriteLine(InputWQ3DSD.CardSeparator);
            // Negating a negative literal gives its positive value, which fits in int, before the
            // XOR.
            sw.WriteLine(HeaderLine(unchecked(-(-1128854551)) ^ 1128841409));
            sw.WriteLine(HeaderLine(368546410 >> 2 ^ 91907604));
            sw.WriteLine(HeaderLine(-973872551 >> 3 ^ -122028201));
            sw.WriteLine(HeaderLine(1189325770 ^ 1189357728));
            sw.WriteLine(HeaderLine(1543412711 ^ 1543051295));
            sw.WriteLine(HeaderLine(2001387665 ^ 2001552577));
            sw.WriteLine(HeaderLine(1258307930 ^ 1258800516));
            sw.WriteLine(HeaderLine(-57865215 ^ -57866693));
            sw.WriteLine(HeaderLine(unchecked(1262018005 - 1646246638) ^ -383866933));

            header = sw.ToString();
        }

        /// <summary>
        /// Card C16 has the separator and then seventeen looked-up lines.
        /// </summary>
        public static void CardHeader_C16(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            sw.WriteLine(InputWQ3DSD.CardSeparator);
            sw.WriteLine(HeaderLine(1947294410 ^ -1481966143 ^ -742645127));
            sw.WriteLine(HeaderLine(-212853004 ^ -212362408));
            sw.WriteLine(HeaderLine(~-2130192606 ^ 2130189373));
            sw.WriteLine(HeaderLine(~-1144502855 ^ 1144011862));
            sw.WriteLine(HeaderLine(-324982385 ^ -324620501));
            sw.WriteLine(HeaderLine(-1662198512 ^ -1662297578));
            sw.WriteLine(HeaderLine(unchecked(-(-259312068)) ^ 259214920));
            // Three XOR operands are combined left to right before the lookup.
            sw.WriteLine(HeaderLine(2131573345 ^ -1795189775 ^ -336256588));
            sw.WriteLine(HeaderLine(-710900204 ^ -710472030));
            sw.WriteLine(HeaderLine(unchecked(679318654 + -360028858) ^ 318795906));
            sw.WriteLine(HeaderLine(-324982385 ^ -324624347));
            sw.WriteLine(HeaderLine(unchecked(488909907 - -2145286189) ^ -1660604738));
            sw.WriteLine(HeaderLine(unchecked(-(208256076)) ^ -208549570));
            sw.WriteLine(HeaderLine(-1888641184 >> 4 ^ -118402350));
            sw.WriteLine(HeaderLine(unchecked(-(142190750)) ^ -142484272));
            sw.WriteLine(HeaderLine(-1888641184 >> 4 ^ -118041652));
            sw.WriteLine(HeaderLine(1189325770 ^ 1189357534));

            header = sw.ToString();
        }

        /// <summary>
        /// Card C17 has the separator and then fifteen looked-up lines. It builds and returns its
        /// block exactly as the other cards do.
        /// </summary>
        public static void CardHeader_C17(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            sw.WriteLine(InputWQ3DSD.CardSeparator);
            sw.WriteLine(HeaderLine(-1904949066 ^ 1251708884 ^ -991376422));
            sw.WriteLine(HeaderLine(1926056488 ^ 1925891802));
            sw.WriteLine(HeaderLine(-1372840115 << 1 ^ 1549273712));
            sw.WriteLine(HeaderLine(1984545335 << 4 ^ 1687924290));
            sw.WriteLine(HeaderLine(435681046 ^ 435190432));
            sw.WriteLine(HeaderLine(-1043233429 ^ -1042937007));
            sw.WriteLine(HeaderLine(unchecked(-(36108237)) ^ -35748211));
            sw.WriteLine(HeaderLine(-1662198512 ^ -1662299562));
            // This shares its shifted base with the first lines of this card and of C8. The
            // different second operand gives it a separate key.
            sw.WriteLine(HeaderLine(-1372840115 << 1 ^ 1549775188));
            sw.WriteLine(HeaderLine(unchecked(313918051 + 1404598871) ^ 1718217964));
            sw.WriteLine(HeaderLine(unchecked(-(1700524139)) ^ -1700552893));
            sw.WriteLine(HeaderLine(-1888641184 >> 4 ^ -118404960));
            sw.WriteLine(HeaderLine(unchecked(1189073019 + 299803130) ^ 1488877647));
            sw.WriteLine(HeaderLine(1396931732 ^ 1397026860));
            sw.WriteLine(HeaderLine(-649676458 >> 6 ^ -10319053));

            // As in each card method, the separator plus the looked-up lines become the out value.
            header = sw.ToString();
        }
    }
}
