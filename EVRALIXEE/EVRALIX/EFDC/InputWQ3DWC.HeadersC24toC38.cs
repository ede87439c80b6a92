/*
 * Builds the fixed explanatory header text written ahead of cards C24 through C38 of the water
 * column input file. Each CardHeader method starts its text with the shared CardSeparator line,
 * then appends comment lines that start with "!" and name the card, its variables and their
 * allowed values. The finished string is handed back through the out parameter header. Every
 * method makes its own StringWriter and writes only constant text, so the methods can be called in
 * any order and repeated calls give the same string. All fifteen methods share one signature, with
 * fileFormat defaulting to EEMS10.
 */
namespace EVRALIX.EFDC
{
    using System;
    using System.IO;

    public partial class InputWQ3DWC : IDisposable
    {
        /// <summary>
        /// Header for card C24, which documents how loads and kinetic conditions are interpolated
        /// between values. The NLTYPE codes 0 to 3 select linear, natural log, quadratic or
        /// exponential styles, and the NLMULT name follows on its own variable line with no
        /// description.
        /// </summary>
        public static void CardHeader_C24(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // WriteLine ends each line with Environment.NewLine, so the returned header itself
            // ends with a line break and whatever is written after it starts on a fresh line.
            StringWriter strOut = new StringWriter();
            // The separator is written first in every header, so each card's block opens with the
            // same marker line.
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! SER");
            strOut.WriteLine("!    Interpolate the point and nonpoint source loads. This interpolation ");
            strOut.WriteLine("!      is controled by the parameters NLTYPE and NLMULT.  If NLTYPE = 0 ");
            strOut.WriteLine("!      then the interpolation is linear.");
            strOut.WriteLine("!");
            strOut.WriteLine("! SER may 4, 1992");
            strOut.WriteLine("!");
            strOut.WriteLine("! RSL  NLTYPE");
            strOut.WriteLine("!     Option of interpolation style between kinetic conditions");
            strOut.WriteLine("!     (i.e. light extinction coefficients, decay rates etc.)");
            strOut.WriteLine("!          = 0 - Linear interpolation between current day values");
            strOut.WriteLine("!          = 1 - Linear*NLMULT natural log interpolation between values");
            strOut.WriteLine("!          = 2 - Quadratic*NLMULT interpolation between values ");
            strOut.WriteLine("!          = 3 - Exponential*NLMULT interpolation between values");
            strOut.WriteLine("!");
            strOut.WriteLine("! PKM NLMULT");
            // header is assigned only here, after every line has been written, so the caller
            // receives the complete block in one string.
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C25, the water column card. NACTIVEWC is the count of active
        /// constituents, and the second variable line names the first and last constituent array
        /// index of the active range plus the index used when 2D flux data is written.
        /// </summary>
        public static void CardHeader_C25(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! WC");
            strOut.WriteLine("!    Water column parameters. ");
            strOut.WriteLine("!");
            // Some parameters of this card are described as having two values, one of them
            // carrying the _IW2_ suffix, which ties them to the IW2 index named below.
            strOut.WriteLine("! SMM August 5, 2003, Some parameters have two values, chara and chara+ _IW2_ ");
            strOut.WriteLine("! RSL  NACTIVEWC");
            strOut.WriteLine("!       Number of active water column constituents to be read in");
            strOut.WriteLine("! PKM  NWCTL1  NWCTL2  IW2");
            strOut.WriteLine("!       Starting constituent array index for the 1st active WC constituent");
            strOut.WriteLine("!       Ending constituent  array index for the last active WC constituent");
            strOut.WriteLine("!       Index of WC constituent to be outputted if 2D flux data is to be written");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C26, the LSEDTOX switch for suspended inorganic solids, where 0 excludes
        /// and 1 includes them.
        /// </summary>
        public static void CardHeader_C26(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! S1");
            strOut.WriteLine("!    Inclusion of suspended inorganic solids");
            strOut.WriteLine("!");
            strOut.WriteLine("! SER JAN99");
            strOut.WriteLine("!");
            strOut.WriteLine("! RSL  LSEDTOX");
            strOut.WriteLine("!          =0    Suspended inorganic solids are excluded");
            strOut.WriteLine("!          =1    Suspended inorganic solids are included");
            strOut.WriteLine("!");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C27, the LSLTOX switch for suspended organic solids, using the same 0
        /// and 1 layout as C26.
        /// </summary>
        public static void CardHeader_C27(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! S2");
            strOut.WriteLine("!    Inclusion of suspended organic solids");
            strOut.WriteLine("!");
            strOut.WriteLine("! SMM August 5, 2003");
            strOut.WriteLine("! RSL  LSLTOX");
            strOut.WriteLine("!          =0  Suspended organic solids are excluded");
            strOut.WriteLine("!          =1  Suspended organic solids are included");
            // The run of bare "!" lines pads the block with empty comment lines. Each one adds a
            // line to the header, so removing or adding any changes how many lines come before the
            // card's data.
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C28, the LCHLTOX switch for chlorophyll-a, again 0 to exclude and 1 to
        /// include, followed by seven empty comment lines.
        /// </summary>
        public static void CardHeader_C28(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! CHL");
            strOut.WriteLine("!   Inclusion of chlorophyl-a and associated conditions");
            strOut.WriteLine("!");
            strOut.WriteLine("! SER  SMM  GC  June21, 1992");
            strOut.WriteLine("!");
            strOut.WriteLine("! RSL  LCHLTOX");
            strOut.WriteLine("!          =0    Chlorophyl-a is excluded");
            strOut.WriteLine("!          =1    Chlorophyl-a is included");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C29, the LDOTOX switch for dissolved oxygen with the same 0 and 1 codes,
        /// followed by six empty comment lines.
        /// </summary>
        public static void CardHeader_C29(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! DO");
            strOut.WriteLine("!    Inclusion of dissolved oxygen and allied variabled.");
            strOut.WriteLine("! SER June 1,1992");
            strOut.WriteLine("!");
            strOut.WriteLine("! RSL  LDOTOX");
            strOut.WriteLine("!          = 0   Dissolved oxygen is excluded.");
            strOut.WriteLine("!          = 1   Dissolved oxygen is included.");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C30, giving the number of water column constituents to transport. The
        /// four names NDOCDIM, NROCDIM, NPOCDIM and NCOMPDIM share one variable line, which lists
        /// the values of the card in that order.
        /// </summary>
        public static void CardHeader_C30(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! C2");
            strOut.WriteLine("!   Number of WC constituents to be transported");
            strOut.WriteLine("! RSL  NDOCDIM  NROCDIM  NPOCDIM  NCOMPDIM");
            strOut.WriteLine("!");
            strOut.WriteLine("! SER Feb 7,1992");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C31 on light extinction due to algae. Its variable line names LKECBAG
        /// and LKECBSD, and the text that follows describes the value 0 for the coefficient W.
        /// </summary>
        public static void CardHeader_C31(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! AG");
            strOut.WriteLine("!    light extinction due to algae");
            strOut.WriteLine("!");
            strOut.WriteLine("! PKM  December 18,1991");
            strOut.WriteLine("! PKM  Sept 9, 92 ,Changed cards order for W constants to agree with input file order");
            strOut.WriteLine("! SMM  September 14, 93 - added per cell option (KECB)");
            // The note here ties the card to ICET: when ICET is not 0, algae are not simulated but
            // extinction may still vary in space.
            strOut.WriteLine("!      January 17, 94 - For ICET.NE.0, algae not simulated but extinction can vary in space");
            strOut.WriteLine("! RSL  LKECBAG LKECBSD");
            strOut.WriteLine("!      =0    Coefficient (W) is independent of ");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C32, the optional user constants for computing light extinction. It
        /// holds only a title and revision notes and names no variable.
        /// </summary>
        public static void CardHeader_C32(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! AT");
            strOut.WriteLine("!    Optional user specified constants to compute");
            strOut.WriteLine("!    light extinction");
            strOut.WriteLine("!");
            strOut.WriteLine("! SER  SMM  May 13,1992");
            strOut.WriteLine("! PKM  September 9, 92 ,Changed cards order for W constants to agree with input file order");
            strOut.WriteLine("!");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C33 on settling velocity rates for the particulate tracer. Its variable
        /// line WSSP(NT,M) for M from 1 to KC means one value per M, so a model with KC of 3 has
        /// three values on the card.
        /// </summary>
        public static void CardHeader_C33(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("!SP");
            strOut.WriteLine("! PMM -  Particulate Tracer Constituent Setting Velocity Rates");
            strOut.WriteLine("!");
            strOut.WriteLine("! PMM June 21, 2007");
            strOut.WriteLine("! RSL  ( WSSP(NT,M), M=1,KC)");
            strOut.WriteLine("!");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C34, the sediment response of water column constituents. It names NSX(M)
        /// for M from 1 to NSTFLX and notes that the card is read only when NSFLUX is greater than
        /// 0.
        /// </summary>
        public static void CardHeader_C34(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! m  Sediment Response for the water column constituents");
            strOut.WriteLine("!");
            strOut.WriteLine("! PKM  March 20,1992");
            strOut.WriteLine("!");
            strOut.WriteLine("! RSL  (NSX(M),M=1,NSTFLX), Read In only if NSFLUX > 0");
            strOut.WriteLine("!          Index of inorganic sediment for computing concentration for each variable");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C35. Unlike the other headers it has no empty comment lines; it lists
        /// six conversion factor names, COX, NOX, SIX, POX, PTX and CHX, each shown with the value
        /// 1.0.
        /// </summary>
        public static void CardHeader_C35(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! m1   Conversion factor for sediment response for the water column constituents");
            strOut.WriteLine("! COX =1.0  Carbon");
            strOut.WriteLine("! NOX =1.0  Nitrogen");
            strOut.WriteLine("! SIX =1.0  Silica");
            strOut.WriteLine("! POX =1.0  Phosphorus");
            strOut.WriteLine("! PTX =1.0  Particulate Tracer Index");
            strOut.WriteLine("! CHX =1.0  Chlorophyll a");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C36, constants for the fraction of organic particulates produced by
        /// diagenesis of inorganic constituents, named as FPI(KB,M) for M from 1 to NPSFLX.
        /// </summary>
        public static void CardHeader_C36(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! m2   Constants which computes the fraction of organic particulates");
            strOut.WriteLine("!      generated from  the diagenesis of inorganic constituents");
            strOut.WriteLine("!");
            strOut.WriteLine("! SER  March, 1992     ");
            strOut.WriteLine("!RSL    (FPI(KB,M), M=1,NPSFLX)");
            strOut.WriteLine("!");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C37, the minimum concentration multiplier, named as CMIN(M) for M from 1
        /// to ND and followed by three empty comment lines.
        /// </summary>
        public static void CardHeader_C37(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! mMRM Minimum Concentration Multiplier");
            strOut.WriteLine("!");
            strOut.WriteLine("! RSL  ( CMIN(M),M=1,ND )");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            header = strOut.ToString();
        }

        /// <summary>
        /// Header for card C38 on carbon dioxide and associated constants. It carries only a title,
        /// a revision note and empty comment lines, with no variable names.
        /// </summary>
        public static void CardHeader_C38(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strOut = new StringWriter();
            strOut.WriteLine(CardSeparator);
            strOut.WriteLine("! m3   Carbon dioxide and associated constants");
            strOut.WriteLine("!");
            strOut.WriteLine("! SER July 29,1993");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            strOut.WriteLine("!");
            header = strOut.ToString();
        }
    }
}
