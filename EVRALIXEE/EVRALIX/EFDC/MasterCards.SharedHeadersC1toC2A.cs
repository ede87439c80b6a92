/*
 * Builds the fixed-layout text headers of an input deck: one-line column-label rows for the
 * transport, sediment and toxic cards, and multi-line comment blocks for sections C1, C1A, C2 and
 * C2A. Each method writes into its own StringWriter. The single-line builders return the text, and
 * the section builders hand it back through an out parameter. Output depends only on the Model
 * counts and flags, the card number string and the InputFormat value. Two public static ruler
 * strings are the only members the methods share, and no call order is required.
 */
using static EVRALIX.EFDC.Constants;

namespace EVRALIX.EFDC
{
    using System.IO;

    using static EVRALIX.EFDC.Constants;

    public partial class MasterCards
    {
        /// <summary>
        /// Opens the C1A, C2 and C2A blocks. It is a public mutable static, so reassigning it
        /// changes every later header that writes it.
        /// </summary>
        public static string strColumnRuler = "|--------|---------|---------|---------|---------|---------|---------|---------|---------|---------|";

        /// <summary>
        /// Written at the start of C1 and again around the project title line.
        /// </summary>
        public static string strAsterisksRuler = "********************************************************************************";

        /// <summary> Builds the Transport Card 5 </summary>
        public static string TransportHeader(Model model, string CardNo, InputFormat fileFormat = InputFormat.EEMS10)
        {
            // Only EEMS85 selects the fixed T4S layout. Every other InputFormat value, including
            // the default EEMS10, goes to the EEMS10 builder.
            if (fileFormat == InputFormat.EEMS85)
            {
                return TransportHeader_EEMS84Format(model, CardNo);
            }
            else
            {
                return TransportHeader_EEMS10Format(model, CardNo);
            }
        }
        /// <summary>
        /// Example with CardNo "C5", not GVC, NDYE 2 and NTOX 1: "C5T5" + 3 blanks, then "    DYE1
        /// DYE2", then 8 blanks, then "    TOX1", then 8 trailing blanks.
        /// </summary>
        public static string TransportHeader_EEMS10Format(Model model, string CardNo)
        {
            StringWriter sb = new StringWriter();

            // For GVC models, six extra blanks after "T5" shift every following column six
            // characters to the right.
            string str = model.IsEFDC_GVC ? "T5      " : "T5";
            sb.Write("{0}{1}{2}", CardNo, str, "   ");

            // Max(1, NDYE) always writes at least one dye column. With NDYE 0 or negative, the row
            // still carries "DYE1".
            for (int dy = 1; dy <= System.Math.Max(1, model.NDYE); dy++)
                sb.Write("{0,8}", "DYE" + dy.ToString());

            // Left-aligning three blanks in an 8-wide field yields 8 blanks, one empty column
            // between the dye and toxic labels.
            sb.Write("{0,-8}", "   ");

            // With NTOX of zero or less, no TOX columns appear. The gap before and the padding
            // after are still written.
            if (model.NTOX > 0)
            {
                for (int varNo = 1; varNo <= model.NTOX; varNo++)
                    sb.Write("{0,8}", "TOX" + varNo.ToString());
            }

            // The row ends with 8 trailing blanks, one empty column after the last label.
            sb.Write("        ");

            return sb.ToString();
        }

        /// <summary>
        /// Unlike the EEMS10 row, this one does not read NDYE or IsEFDC_GVC and adds no trailing
        /// padding.
        /// </summary>
        public static string TransportHeader_EEMS84Format(Model model, string CardNo)
        {
            StringWriter sb = new StringWriter();

            sb.Write("{0}{1}{2}", CardNo, "T5   ", "   ");
            // The format argument is appended after the first label, so the two calls together
            // write four 7-character labels, T4S1 through T4S4, in place of the DYE columns.
            sb.Write("T4S1   {0}", "T4S2   ");
            sb.Write("T4S3   {0}", "T4S4   ");

            if (model.NTOX > 0)
            {
                for (int varNo = 1; varNo <= model.NTOX; varNo++)
                    sb.Write("{0,8}", "TOX" + varNo.ToString());
            }

            return sb.ToString();
        }

        /// <summary> Builds the Sediment Header Card 6 </summary>
        public static string SedimentHeader(Model model, string cardNo, InputFormat fileFormat = InputFormat.EEMS10)
        {
            StringWriter sb = new StringWriter();

            sb.Write("{0}{1}", cardNo, "T6   ");

            // Zero or negative counts skip a loop and leave no label for that class, unlike the
            // dye loop, which forces one column.
            for (int sed = 1; sed <= model.NSED; sed++)
                sb.Write("{0,8}", "SED" + sed.ToString());

            for (int sand = 1; sand <= model.NSND; sand++)
                sb.Write("{0,8}", "SND" + sand.ToString());

            // The EEMS85 layout puts nine blanks before the two counts instead of three, moving
            // the count fields six characters right.
            if (fileFormat == InputFormat.EEMS85)
            {
                // Each count is right-aligned in 4 characters. A value above 9999 widens its field
                // and shifts the text after it.
                sb.Write("         {0,4}{1,4}", model.NSED, model.NSND);
            }
            else
            {
                sb.Write("   {0,4}{1,4}", model.NSED, model.NSND);
            }

            return sb.ToString();
        }

        /// <summary> Builds the Toxic Contaminant Header Card 7a </summary>
        public static string ToxicHeader(Model model, string cardNo, InputFormat fileFormat = InputFormat.EEMS10)
        {
            StringWriter sb = new StringWriter();

            // The empty third argument adds nothing, so the first SED label follows "T7A" and its
            // five padding blanks directly.
            sb.Write("{0}{1}{2}", cardNo, "T7A     ", "");

            for (int sed = 1; sed <= model.NSED; sed++)
                sb.Write("{0,8}", "SED" + sed.ToString());

            for (int sand = 1; sand <= model.NSND; sand++)
                sb.Write("{0,8}", "SND" + sand.ToString());

            // With no separating blanks, the counts sit straight after the last label. For NSED 2
            // and NSND 1 the row ends "    SND1   2   1".
            sb.Write("{0,4}{1,4}", model.NSED, model.NSND);

            return sb.ToString();
        }

        /// <summary> Builds the Input Deck Section C1 </summary>
        public static void CardHeader_C1(Model model, out string header, InputFormat fileFormat = InputFormat.EEMS10)
        {
            StringWriter sb = new StringWriter();

            sb.WriteLine(strAsterisksRuler);
            sb.WriteLine("C1 - EMS CONTROL INPUTS");
            sb.WriteLine("C1");
            sb.WriteLine("C1 PROJECT TITLE");
            sb.WriteLine("C1");
            sb.WriteLine("C1");

            // Both branches write three lines, so the block length does not change between GVC and
            // non-GVC models.
            if (model.IsEFDC_GVC)
            {
                sb.WriteLine("C1 EFDC-GVC Release Version");
                sb.WriteLine("C1");
                sb.WriteLine("C1");
            }
            else
            {
                sb.WriteLine("C1 EFDC GENERAL ENVIRONMENTAL MODULE (EE)");
                sb.WriteLine("C1");
                sb.WriteLine("C1 Release Version");
            }

            sb.WriteLine("C1");

            if (fileFormat == InputFormat.EEMS85)
            {
                if (model.IsEFDC_GVC)
                {
                    sb.WriteLine("C1 EEMS8.5 (EFDC-GVC) - habitat.codes for EEMSXtract.TNL");
                }
                else
                {
                    sb.WriteLine("C1 EEMS8.5 - habitat.codes for EEMSXtract.TNL");
                }
            }
            else
            {
                // Every format other than EEMS85 writes this EEMS8.4 line with model.EEVersion
                // concatenated in. That value is not read on the EEMS85 path.
                sb.WriteLine("C1 EEMS8.4 - EEMS Version " + model.EEVersion + " - habitat.codes for EEMSXtract.TNL");
            }

            // The "0.0" format gives one decimal place. A value of 5 prints as "5.0", and the
            // separator follows the current culture.
            sb.WriteLine("C1 Release " + model.EERelease.ToString("0.0") + " (EE)");

            sb.WriteLine(strAsterisksRuler);

            // The title goes in unchanged, so a title containing a line break would start a line
            // without the "C1" prefix.
            sb.WriteLine("C1 " + model.ProjectTitle);

            sb.WriteLine(strAsterisksRuler);

            sb.WriteLine("C1");
            sb.WriteLine("C1");
            sb.WriteLine("C1");

            header = sb.ToString();
        }

        /// <summary> Builds the Multi-Card Input Deck Section C1A </summary>
        public static void CardHeader_C1A(Model model, out string header, InputFormat fileFormat = InputFormat.EEMS10)
        {
            StringWriter sb = new StringWriter();

            sb.WriteLine(strColumnRuler);
            sb.WriteLine("C1A -MULTI-CARD INPUT# CONTROL INPUTS");
            sb.WriteLine("C1A");

            // The GVC branch writes 15 lines and the other branch 12, so the block length depends
            // on the flag.
            if (model.IsEFDC_GVC)
            {
                sb.WriteLine("C1A                  EFDC-GVC Release Version        '     '");
                sb.WriteLine("C1A                                                  '     '");
                sb.WriteLine("C1A                 Release                          '     '");
                sb.WriteLine("C1A");
                sb.WriteLine("C1A                  personal home page on the "+'"'+"information highway"+'"');
                sb.WriteLine("C1A                               -------");
                sb.WriteLine("C1A                              | http://| vendor.example    '     '");
                sb.WriteLine("C1A                              | https//| (SSL eNcrypted secure site)   '     '");
                sb.WriteLine("C1A                               ---| |---");
                sb.WriteLine("C1A                                  ---               '     '");
                sb.WriteLine("C1A");
                sb.WriteLine("C1A            VENDOR eShop STORE:  shop.vendor.example   '     '");
                sb.WriteLine("C1A");
                sb.WriteLine("C1A                  EFDC-EEMS ADD-ON MODULE 1.0 REVISED");
                sb.WriteLine("C1A");
            }
            else
            {
                sb.WriteLine("C1A             Auxiliary ADD-On MODULES for EFDC 5.1 or higher    '     '");
                sb.WriteLine("C1A");
                sb.WriteLine("C1A              EEMS8.4.21 - EEMS8.5#   '     '");
                sb.WriteLine("C1A                  personal home page on the "+'"'+"information highway"+'"');
                sb.WriteLine("C1A                               -------");
                sb.WriteLine("C1A                              | http://| vendor.example    '     '");
                sb.WriteLine("C1A                              | https//| (SSL eNcrypted secure web)    '     '");
                sb.WriteLine("C1A                               ---| |---");
                sb.WriteLine("C1A                                  ---               '     '");
                sb.WriteLine("C1A");
                sb.WriteLine("C1A             VENDOR eShop STORE:   '     '");
                sb.WriteLine("C1A                     shop.vendor.example");
            }

            header = sb.ToString();
        }

        /// <summary> Builds C2 - EMS Transport 5 Header </summary>
        public static void CardHeader_C2(Model model, out string header, InputFormat fileFormat = InputFormat.EEMS10)
        {
            StringWriter sb = new StringWriter();

            sb.WriteLine(strColumnRuler);
            sb.WriteLine("C2 - HYDRODYNAMIC, EE TRANSPORT, SEDIMENT, TOXICS, AND WQ");
            sb.WriteLine("C2");
            sb.WriteLine("C2                   ----------");
            sb.WriteLine("C2                   |   EE   |");
            sb.WriteLine("C2                   |       1995 to 2021");
            sb.WriteLine("C2                   |  EEMS 85 / VUE 1995 to 2021  |");
            sb.WriteLine("C2                   | Three-Dimensional Hydrodynamic and |");
            sb.WriteLine("C2                   | Water Quality and Sediment Transport Model |");
            sb.WriteLine("C2");

            // The non-GVC branch adds a manual line and two "C1"-style spacer lines, so the block
            // is three lines longer than the GVC block.
            if (model.IsEFDC_GVC)
            {
                sb.WriteLine("C2 EFDC-GVC GENERAL ECOLOGICAL MODULE (EE)");
            }
            else
            {
                sb.WriteLine("C2 EFDC GENERAL ENVIRONMENTAL MODULE (EE)");
                sb.WriteLine("C2                      User’s Manual");
                sb.WriteLine("C2");
                sb.WriteLine("C2");
            }

            sb.WriteLine("C2");
            sb.WriteLine("C2  CARD 5 Transport Header:  'T5   '    NDYE  ");
            sb.WriteLine("C2                             'SYNT '    'DYE1 '    'DYE2 '    'DYE3 '    'DYE4 '  ");
            sb.WriteLine("C2");
            sb.WriteLine("C2  CARD 6 Sediment Header:   'T6   '    NSED  NSND");
            sb.WriteLine("C2");

            // The GVC flag changes this one label line and the closing line. The rest of the card
            // listing is the same for both.
            if (model.IsEFDC_GVC)
            {
                sb.WriteLine("C2                             'SED1 '    'SND1 '    (EFDC-GVC)");
            }
            else
            {
                sb.WriteLine("C2                             'SED1 '    'SND1 '");
            }

            sb.WriteLine("C2");
            sb.WriteLine("C2  CARD 7A Toxic Header:     'T7A  '    NSED  NSND");
            sb.WriteLine("C2");
            sb.WriteLine("C2                             'SED1 '    'SND1 '");
            sb.WriteLine("C2");
            sb.WriteLine("C2");

            if (model.IsEFDC_GVC)
            {
                sb.WriteLine("C2 END OF EFDC-GVC HEADER");
            }
            else
            {
                sb.WriteLine("C2 END OF EE HEADER");
            }

            header = sb.ToString();
        }

        /// <summary> Builds C2A - Multi-Card Input Deck Header </summary>
        public static void CardHeader_C2A(Model model, out string header, InputFormat fileFormat = InputFormat.EEMS10)
        {
            StringWriter sb = new StringWriter();

            sb.WriteLine(strColumnRuler);
            sb.WriteLine("C2A - MULTI-CARD INPUT# MODEL BATHYMETRY, GRID, 1-D WW, 1-D CL");
            sb.WriteLine("C2A");
            sb.WriteLine("C2A- Fixed-Structure C Grid");
            sb.WriteLine("C2A");
            sb.WriteLine("C2A");
            sb.WriteLine("C2A");

            header = sb.ToString();
        }
    }
}
