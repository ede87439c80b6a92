/*
 * Produces the fixed comment-header text that comes before cards C74 through C80 of an input file.
 * Each method fills a StringWriter with a separator line, then a fixed run of lines looked up in
 * StringTable.Default by integer key, and returns the whole text through its out parameter. Cards
 * C74 to C79 choose between two line sets using model.IsEFDC_GVC, while C80 writes a single set
 * and never reads the model. The methods are static, keep nothing between calls and do not call
 * one another, so any one of them can be used on its own.
 */
using System.IO;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {

        /// <summary>
        /// Builds the header text for the C74 card.
        /// </summary>
        public static void CardHeader_C74(Model model, out string header, Constants.InputFormat fileFormat =
            Constants.InputFormat.EEMS10)
        {
            // The writer collects every line in memory. Nothing is written to a file here, and the
            // text leaves the method only through header at the end.
            var sw = new StringWriter();

            // The flag picks one of two fixed line sets. Both branches write the separator plus
            // thirteen table lines, so the header has fourteen lines either way, though their text
            // differs.
            if (model.IsEFDC_GVC)
            {
                sw.WriteLine(strSeparator);
                // Each key is a constant expression that reduces to a single int. That int is all
                // StringTable.Default.Get receives, so any other expression with the same value
                // gives the same line. The unchecked wrapper lets a negation or sum that passes
                // the int limits wrap around instead of being rejected as a constant overflow.
                sw.WriteLine(StringTable.Default.Get(unchecked(-(-802676743)) ^ 802467787));
                sw.WriteLine(StringTable.Default.Get(unchecked(-1343176046 - -232924495) ^ -1110250079));
                sw.WriteLine(StringTable.Default.Get(~-1814783058 ^ 1814574191));
                sw.WriteLine(StringTable.Default.Get(1162144935 ^ 1162329207));
                sw.WriteLine(StringTable.Default.Get(-402020454 ^ -401934688));
                sw.WriteLine(StringTable.Default.Get(unchecked(313918051 + 1404598871) ^ 1718430986));
                sw.WriteLine(StringTable.Default.Get(-1979914693 ^ -1979730917));
                sw.WriteLine(StringTable.Default.Get(unchecked(-(-1951455934)) ^ 1951631396));
                // With only XOR in the expression, operand order and grouping do not matter: a ^ b
                // ^ c gives the same key whichever pair is combined first.
                sw.WriteLine(StringTable.Default.Get(-1717593296 ^ 1486974028 ^ -1052924812));
                sw.WriteLine(StringTable.Default.Get(~1424388848 ^ -1424311041));
                // Shift binds tighter than XOR in C#, so the shift is applied first and its result
                // is then XORed. Parenthesising the XOR instead would produce a different key and
                // a different line.
                sw.WriteLine(StringTable.Default.Get(1095179205 >> 2 ^ 273847663));
                sw.WriteLine(StringTable.Default.Get(-1717593296 ^ 1486974028 ^ -1052836548));
                sw.WriteLine(StringTable.Default.Get(-1043233429 ^ -1043148455));
            }
            else
            {
                sw.WriteLine(strSeparator);
                sw.WriteLine(StringTable.Default.Get(279283912 ^ 279370820));
                sw.WriteLine(StringTable.Default.Get(-1735819957 ^ -1735821557));
                // On a negative int, >> is an arithmetic shift that copies the sign bit into the
                // vacated high bits, so the shifted value stays negative before the XOR.
                sw.WriteLine(StringTable.Default.Get(-1888641184 >> 4 ^ -118125220));
                sw.WriteLine(StringTable.Default.Get(-1592106431 ^ -1592104959));
                sw.WriteLine(StringTable.Default.Get(-402020454 ^ -401935550));
                sw.WriteLine(StringTable.Default.Get(1812863419 ^ 802984910 ^ 1137827699));
                sw.WriteLine(StringTable.Default.Get(-649676458 >> 6 ^ -10153819));
                sw.WriteLine(StringTable.Default.Get(-111779355 ^ -111856431));
                sw.WriteLine(StringTable.Default.Get(unchecked(-(-802676743)) ^ 802469221));
                // This line and the next use the same key, so the same table text is written twice
                // in a row in this branch.
                sw.WriteLine(StringTable.Default.Get(722003583 ^ 722005055));
                sw.WriteLine(StringTable.Default.Get(722003583 ^ 722005055));
                sw.WriteLine(StringTable.Default.Get(-1904949066 ^ 1251708884 ^ -990950110));
                sw.WriteLine(StringTable.Default.Get(-942801692 << 5 ^ -105068366));
            }

            // WriteLine ends every line with Environment.NewLine, so the returned text ends with a
            // line break, and anything appended after it starts on a fresh line.
            header = sw.ToString();
        }

        /// <summary>
        /// Builds the header text for the C75 card.
        /// </summary>
        public static void CardHeader_C75(Model model, out string header, Constants.InputFormat fileFormat =
            Constants.InputFormat.EEMS10)
        {
            // The shape is the same as C74 with a shorter body: the separator plus seven table
            // lines in either branch, eight lines in all.
            var sw = new StringWriter();

            if (model.IsEFDC_GVC)
            {
                sw.WriteLine(strSeparator);
                sw.WriteLine(StringTable.Default.Get(778933192 ^ 779011672));
                sw.WriteLine(StringTable.Default.Get(-1565907339 ^ -1565905867));
                sw.WriteLine(StringTable.Default.Get(-753834057 ^ 2076477289 ^ -1462323502));
                sw.WriteLine(StringTable.Default.Get(-564937786 ^ -565121662));
                sw.WriteLine(StringTable.Default.Get(-1043233429 ^ -1043147835));
                // This exact key expression also appears in the non-GVC branch of C77, so both
                // headers print the same table entry, and changing that entry changes both.
                sw.WriteLine(StringTable.Default.Get(1424425023 ^ 1424427647));
                sw.WriteLine(StringTable.Default.Get(unchecked(-(208256076)) ^ -208333646));
            }
            else
            {
                sw.WriteLine(strSeparator);
                sw.WriteLine(StringTable.Default.Get(-1308978409 ^ -1309031343));
                sw.WriteLine(StringTable.Default.Get(-78597962 >> 4 ^ -4914869));
                sw.WriteLine(StringTable.Default.Get(-681744763 ^ -681692703));
                sw.WriteLine(StringTable.Default.Get(unchecked(-(450626056)) ^ -450844056));
                sw.WriteLine(StringTable.Default.Get(unchecked(-(208256076)) ^ -208333816));
                sw.WriteLine(StringTable.Default.Get(-710900204 ^ -710898604));
                sw.WriteLine(StringTable.Default.Get(429474004 ^ 429529042));
            }

            // header is assigned only as the last statement, after every line has been written, so
            // callers receive the complete text as one string.
            header = sw.ToString();
        }

        /// <summary>
        /// Builds the header text for the C76 card.
        /// </summary>
        public static void CardHeader_C76(Model model, out string header, Constants.InputFormat fileFormat =
            Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            // C76 again writes the separator plus seven table lines in each branch.
            if (model.IsEFDC_GVC)
            {
                sw.WriteLine(strSeparator);
                sw.WriteLine(StringTable.Default.Get(-973872551 >> 3 ^ -121820253));
                sw.WriteLine(StringTable.Default.Get(-2130204973 ^ -2130203501));
                // << drops any bits pushed past bit 31 and can change the sign, so a positive
                // operand can yield a negative shifted value; the key is whatever that wrapped
                // result XORs to.
                sw.WriteLine(StringTable.Default.Get(1335921129 << 6 ^ -400479156));
                sw.WriteLine(StringTable.Default.Get(~1582417295 ^ -1582472684));
                sw.WriteLine(StringTable.Default.Get(unchecked(-(-1951455934)) ^ 1951629874));
                sw.WriteLine(StringTable.Default.Get(-1130842100 >> 6 ^ -17667936));
                sw.WriteLine(StringTable.Default.Get(140242155 ^ 140031071));
            }
            else
            {
                sw.WriteLine(strSeparator);
                sw.WriteLine(StringTable.Default.Get(1688014803 ^ 1969550528 ^ 301638653));
                sw.WriteLine(StringTable.Default.Get(968233399 ^ 968236023));
                // The two negatives sum to −3,113,462,425, which is below int.MinValue. Under
                // unchecked this wraps by adding 2^32, giving 1,181,504,871, and only then is the
                // XOR applied.
                sw.WriteLine(StringTable.Default.Get(unchecked(-1330938153 + -1782524272) ^ 1181680131));
                sw.WriteLine(StringTable.Default.Get(703875731 ^ 704058271));
                sw.WriteLine(StringTable.Default.Get(unchecked(-1343176046 - -232924495) ^ -1110327591));
                sw.WriteLine(StringTable.Default.Get(-681744763 ^ -681743163));
                sw.WriteLine(StringTable.Default.Get(~1867380183 ^ -1867427172));
            }

            header = sw.ToString();
        }

        /// <summary>
        /// Builds the header text for the C77 card.
        /// </summary>
        public static void CardHeader_C77(Model model, out string header, Constants.InputFormat fileFormat =
            Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            // C77 has the longest bodies of the branching headers: ten table lines after the
            // separator in each branch.
            if (model.IsEFDC_GVC)
            {
                sw.WriteLine(strSeparator);
                sw.WriteLine(StringTable.Default.Get(-656249745 ^ -656329461));
                // ~ is the bitwise complement, equal to −x − 1, so ~1424388848 is −1424388849
                // before the XOR.
                sw.WriteLine(StringTable.Default.Get(~1424388848 ^ -1424390321));
                sw.WriteLine(StringTable.Default.Get(unchecked(-(1394420997)) ^ -1394504925));
                sw.WriteLine(StringTable.Default.Get(1162144935 ^ 1162327793));
                sw.WriteLine(StringTable.Default.Get(2130271355 ^ 2130314937));
                sw.WriteLine(StringTable.Default.Get(755366490 ^ 755409260));
                sw.WriteLine(StringTable.Default.Get(unchecked(-1023815412 + -50340260) ^ -1074072334));
                // Here a negative and a positive are added. The sum, −685,817,006, stays inside
                // int range, so unchecked has no effect on this key.
                sw.WriteLine(StringTable.Default.Get(unchecked(926649025 + -1612466031) ^ -686022848));
                sw.WriteLine(StringTable.Default.Get(-564937786 ^ -564940410));
                sw.WriteLine(StringTable.Default.Get(unchecked(-(-259312068)) ^ 259495344));
            }
            else
            {
                sw.WriteLine(strSeparator);
                sw.WriteLine(StringTable.Default.Get(unchecked(-(1394420997)) ^ -1394504123));
                sw.WriteLine(StringTable.Default.Get(1424425023 ^ 1424427647));
                sw.WriteLine(StringTable.Default.Get(-541746003 ^ -541671311));
                sw.WriteLine(StringTable.Default.Get(unchecked(-(-1142169957)) ^ 1142187689));
                sw.WriteLine(StringTable.Default.Get(-1607504012 >> 4 ^ -100553729));
                sw.WriteLine(StringTable.Default.Get(-1308978409 ^ -1309028829));
                sw.WriteLine(StringTable.Default.Get(~1867380183 ^ -1867362844));
                sw.WriteLine(StringTable.Default.Get(unchecked(-1330938153 + -1782524272) ^ 1181681671));
                sw.WriteLine(StringTable.Default.Get(-753834057 ^ 2076477289 ^ -1462375778));
                sw.WriteLine(StringTable.Default.Get(995032106 ^ 994943070));
            }

            header = sw.ToString();
        }

        /// <summary>
        /// Builds the header text for the C78 card.
        /// </summary>
        public static void CardHeader_C78(Model model, out string header, Constants.InputFormat fileFormat =
            Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            // C78 writes the separator plus eight table lines in each branch.
            if (model.IsEFDC_GVC)
            {
                sw.WriteLine(strSeparator);
                sw.WriteLine(StringTable.Default.Get(~1582417295 ^ -1582471172));
                // The same key expression is used in the non-GVC branch of C79, so these two
                // headers share this exact line.
                sw.WriteLine(StringTable.Default.Get(1260025738 ^ 1260027338));
                sw.WriteLine(StringTable.Default.Get(unchecked(367687729 - -402334483) ^ 770098510));
                sw.WriteLine(StringTable.Default.Get(unchecked(1243022969 + -291405253) ^ 951834358));
                sw.WriteLine(StringTable.Default.Get(-2130204973 ^ -2130380673));
                sw.WriteLine(StringTable.Default.Get(-965466887 >> 5 ^ -30345335));
                sw.WriteLine(StringTable.Default.Get(1189325770 ^ 1189323146));
                sw.WriteLine(StringTable.Default.Get(-1810818877 ^ -1810741273));
            }
            else
            {
                sw.WriteLine(strSeparator);
                sw.WriteLine(StringTable.Default.Get(-1657897911 ^ -1657986251));
                sw.WriteLine(StringTable.Default.Get(1384072543 ^ 1384075039));
                sw.WriteLine(StringTable.Default.Get(54768780 ^ 54586134));
                sw.WriteLine(StringTable.Default.Get(unchecked(313918051 + 1404598871) ^ 1718428540));
                sw.WriteLine(StringTable.Default.Get(-1888641184 >> 4 ^ -118127100));
                sw.WriteLine(StringTable.Default.Get(1189325770 ^ 1189149814));
                sw.WriteLine(StringTable.Default.Get(587445569 ^ -1964034138 ^ -1444116313));
                sw.WriteLine(StringTable.Default.Get(-78597962 >> 4 ^ -4828113));
            }

            header = sw.ToString();
        }

        /// <summary>
        /// Builds the header text for the C79 card.
        /// </summary>
        public static void CardHeader_C79(Model model, out string header, Constants.InputFormat fileFormat =
            Constants.InputFormat.EEMS10)
        {
            var sw = new StringWriter();

            // C79 writes the separator plus seven table lines per branch, the same count as C75
            // and C76.
            if (model.IsEFDC_GVC)
            {
                sw.WriteLine(strSeparator);
                sw.WriteLine(StringTable.Default.Get(unchecked(1189073019 + 299803130) ^ 1488786027));
                sw.WriteLine(StringTable.Default.Get(-1308978409 ^ -1308976809));
                sw.WriteLine(StringTable.Default.Get(1688014803 ^ 1969550528 ^ 301636503));
                sw.WriteLine(StringTable.Default.Get(279283912 ^ 279373870));
                sw.WriteLine(StringTable.Default.Get(128374093 ^ 128300119));
                sw.WriteLine(StringTable.Default.Get(1247486763 ^ 1247488363));
                sw.WriteLine(StringTable.Default.Get(587445569 ^ -1964034138 ^ -1443896407));
            }
            else
            {
                sw.WriteLine(strSeparator);
                sw.WriteLine(StringTable.Default.Get(-1750658569 ^ 627969585 ^ -1295352242));
                sw.WriteLine(StringTable.Default.Get(2001387665 ^ 2001390289));
                sw.WriteLine(StringTable.Default.Get(unchecked(-602619929 + -708005354) ^ -1310577375));
                sw.WriteLine(StringTable.Default.Get(-1866506439 ^ -1866711393));
                // Shifting left by one doubles the value modulo 2^32: −2,745,680,230 wraps to
                // 1,549,287,066 before the XOR. The same shifted base appears again in C80.
                sw.WriteLine(StringTable.Default.Get(-1372840115 << 1 ^ 1549492040));
                sw.WriteLine(StringTable.Default.Get(1260025738 ^ 1260027338));
                sw.WriteLine(StringTable.Default.Get(unchecked(488909907 - -2145286189) ^ -1660828210));
            }

            header = sw.ToString();
        }

        /// <summary>
        /// Builds the header text for the C80 card.
        /// </summary>
        public static void CardHeader_C80(Model model, out string header, Constants.InputFormat fileFormat =
            Constants.InputFormat.EEMS10)
        {
            // C80 has no branch and never reads model, so every model gets the same thirty-eight
            // table lines after the separator, thirty-nine lines in all.
            var sw = new StringWriter();

            // The separator is written first here too, so this block starts the same way as the
            // C74 to C79 headers.
            sw.WriteLine(strSeparator);
            sw.WriteLine(StringTable.Default.Get(-57865215 ^ -57774593));
            sw.WriteLine(StringTable.Default.Get(unchecked(-(-259312068)) ^ 259310468));
            sw.WriteLine(StringTable.Default.Get(116573156 ^ 116498854));
            sw.WriteLine(StringTable.Default.Get(1688014803 ^ 1969550528 ^ 301636083));
            // Shifting left by four multiplies by 16 modulo 2^32, so the high bits of the negative
            // operand are lost and the result's sign comes from whatever bit lands in position 31.
            sw.WriteLine(StringTable.Default.Get(-979539361 << 4 ^ 1507182222));
            sw.WriteLine(StringTable.Default.Get(54768780 ^ 54579328));
            sw.WriteLine(StringTable.Default.Get(87534535 ^ 87347017));
            sw.WriteLine(StringTable.Default.Get(128374093 ^ 128299119));
            sw.WriteLine(StringTable.Default.Get(-1735819957 ^ -1735780131));
            sw.WriteLine(StringTable.Default.Get(~1867380183 ^ -1867420668));
            sw.WriteLine(StringTable.Default.Get(-1372840115 << 1 ^ 1549490236));
            sw.WriteLine(StringTable.Default.Get(2130271355 ^ 2130328377));
            sw.WriteLine(StringTable.Default.Get(-1657897911 ^ -1657988199));
            sw.WriteLine(StringTable.Default.Get(54768780 ^ 54582504));
            sw.WriteLine(StringTable.Default.Get(-649676458 >> 6 ^ -10063341));
            sw.WriteLine(StringTable.Default.Get(unchecked(-(-802676743)) ^ 802457991));
            sw.WriteLine(StringTable.Default.Get(unchecked(-(-259312068)) ^ 259498966));
            sw.WriteLine(StringTable.Default.Get(~-635665781 ^ 635443156));
            sw.WriteLine(StringTable.Default.Get(-324982385 ^ -324910423));
            sw.WriteLine(StringTable.Default.Get(~-1546326241 ^ 1546156892));
            sw.WriteLine(StringTable.Default.Get(1335921129 << 6 ^ -400484742));
            sw.WriteLine(StringTable.Default.Get(116573156 ^ 116502314));
            sw.WriteLine(StringTable.Default.Get(-465711655 ^ -465657669));
            sw.WriteLine(StringTable.Default.Get(unchecked(-495487485 - 1565321629) ^ -2060852836));
            sw.WriteLine(StringTable.Default.Get(~129881141 ^ -129940136));
            sw.WriteLine(StringTable.Default.Get(unchecked(367687729 - -402334483) ^ 770110574));
            sw.WriteLine(StringTable.Default.Get(unchecked(1189073019 + 299803130) ^ 1488788917));
            sw.WriteLine(StringTable.Default.Get(1384072543 ^ 1383871841));
            sw.WriteLine(StringTable.Default.Get(-1043233429 ^ -1043139107));
            sw.WriteLine(StringTable.Default.Get(-1979914693 ^ -1979738353));
            sw.WriteLine(StringTable.Default.Get(-1735819957 ^ -1735783193));
            sw.WriteLine(StringTable.Default.Get(87534535 ^ 87349733));
            sw.WriteLine(StringTable.Default.Get(-1866506439 ^ -1866715765));
            sw.WriteLine(StringTable.Default.Get(54768780 ^ 54577098));
            sw.WriteLine(StringTable.Default.Get(1496166135 ^ 1496243529));
            sw.WriteLine(StringTable.Default.Get(unchecked(1243022969 + -291405253) ^ 951844064));
            sw.WriteLine(StringTable.Default.Get(~-2130192606 ^ 2130191005));
            // This sum, 319,289,796, stays within int range. After this final table line, the text
            // ends with a line break like every other header here.
            sw.WriteLine(StringTable.Default.Get(unchecked(679318654 + -360028858) ^ 319065378));

            // As in the other methods, header is set once at the end, after the full sequence has
            // been written.
            header = sw.ToString();
        }
    }
}
