/*
 * Builds the fixed comment-header text for input cards C48 through C59. Each method writes a
 * separator, a card title and lines starting with "C" into a new StringWriter, then returns the
 * text through its out parameter. Ten of the twelve methods add one more strSeparator unless the
 * format is EEMS85, then write the string returned by TransportHeader or SedimentHeader, passing
 * the model, the card label and the format. C52 and C57 call no helper; instead, the format
 * chooses which column-label line ends the block. The methods share only strSeparator and the two
 * helpers and keep no state between calls, so they can run in any order.
 */
using EVRALIX;
using System;
using System.IO;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {

        #region Card Header Generators

        /// <summary>
        /// When only model is passed, fileFormat defaults to EEMS10, which is not EEMS85, so the
        /// extra separator is written. The caller gets the whole block through header, and every
        /// line in it, the last included, ends with Environment.NewLine added by WriteLine.
        /// </summary>
        public static void CardHeader_C48(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // StringWriter gathers the lines in memory; nothing is written to a file here, and
            // header gets the text only from the final ToString call.
            StringWriter strWriter = new StringWriter();

            strWriter.WriteLine(strSeparator);
            strWriter.WriteLine("C48. Surface Wind and Atmospheric Pressure Relational Functions");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C If(IWINDG(L)==2) compute U,V,P at center");
            strWriter.WriteLine("C of each cell in the M x N grid, otherwise");
            strWriter.WriteLine("C if(IWINDG(L)==3) input U,V,P in the SURFACE-ATMOS.INP");
            strWriter.WriteLine("C file and interpolate to each grid cell");
            strWriter.WriteLine("C");
            strWriter.WriteLine(strSeparator);

            // The test is inequality with EEMS85, so every other format value, not only the EEMS10
            // default, gets this second separator. With EEMS10 the output shows two strSeparator
            // lines in a row below the bare "C" line; with EEMS85 it shows just one.
            if (fileFormat != Constants.InputFormat.EEMS85)
                strWriter.WriteLine(strSeparator);

            strWriter.WriteLine("C");
            // WriteLine adds a line break after whatever TransportHeader returns. The card label
            // "C48" is passed along with the same format the caller chose.
            strWriter.WriteLine(TransportHeader(model, "C48", fileFormat));

            // header is assigned last, after every write, so it holds the complete block; as an
            // out parameter it must be set before the method returns.
            header = strWriter.ToString();
        }

        /// <summary>
        /// The layout matches C48, except that a dashed rule, not strSeparator, comes before the
        /// format check, and the closing text comes from SedimentHeader instead of TransportHeader.
        /// </summary>
        public static void CardHeader_C49(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();

            strWriter.WriteLine(strSeparator);
            strWriter.WriteLine("C49. Wind Induced Surface Heat Exchange");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C         IHCVERTI=3 Chen and Millero Coef.");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C       I    J    K      HCTAG");
            strWriter.WriteLine("C----------------------------------------");

            // With EEMS85, the dashed rule written before this check is followed directly by the
            // next one, so two identical rules appear in a row; other formats put strSeparator
            // between them.
            if (fileFormat != Constants.InputFormat.EEMS85)
                strWriter.WriteLine(strSeparator);

            strWriter.WriteLine("C----------------------------------------");
            // SedimentHeader gets the label "C49" and the caller's format, and its text becomes
            // the last line of the block.
            strWriter.WriteLine(SedimentHeader(model, "C49", fileFormat));
            header = strWriter.ToString();
        }

        /// <summary>
        /// The block ends with TransportHeader text, as in C48, but the body lists the IWASTE and
        /// ISED value codes and a column-label line for five flags.
        /// </summary>
        public static void CardHeader_C50(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();

            strWriter.WriteLine(strSeparator);
            strWriter.WriteLine("C50. WASTE LOAD, SED PORE H2S/Slough AND IN-SITU BENTHIC FLUX/AOC");
            strWriter.WriteLine("C           IWASTE =0     No wasteload specified");
            strWriter.WriteLine("C                  =1     Flow and spatially-averaged cell concentrations");
            strWriter.WriteLine("C                  =2     Flow and cell specific concentrations");
            strWriter.WriteLine("C              ISED=0     No sediment pore H2S/Slough model");
            strWriter.WriteLine("C                  =1     Sediment pore H2S/Slough model");
            strWriter.WriteLine("C     IWASTE   ISED   ISAV    IMACRO    IEPIPHY");
            strWriter.WriteLine(strSeparator);

            // The same EEMS85 rule as the other cards: any other format adds a second strSeparator
            // right after the one that closes the column labels.
            if (fileFormat != Constants.InputFormat.EEMS85)
                strWriter.WriteLine(strSeparator);

            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine(TransportHeader(model, "C50", fileFormat));

            header = strWriter.ToString();
        }

        /// <summary>
        /// The body is a title and a single I J K EXCOSS(L) label line between dashed rules, closed
        /// with SedimentHeader text for label "C51".
        /// </summary>
        public static void CardHeader_C51(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();

            strWriter.WriteLine(strSeparator);
            strWriter.WriteLine("C51. Water Quality Model Coupling Parameters");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C       I    J    K     EXCOSS(L)");
            strWriter.WriteLine("C----------------------------------------");

            if (fileFormat != Constants.InputFormat.EEMS85)
                strWriter.WriteLine(strSeparator);

            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine(SedimentHeader(model, "C51", fileFormat));
            header = strWriter.ToString();
        }

        /// <summary>
        /// No helper is called, so the block ends with the column-label line picked below. The
        /// eleven bare "C" lines are fixed padding, written for every format.
        /// </summary>
        public static void CardHeader_C52(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();

            strWriter.WriteLine(strSeparator);
            strWriter.WriteLine("C52. ATMOSPHERIC DEPOSITION MODEL FOR KINETIC SUB-MODELS");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");

            // Here the format changes the column labels, not just the separator. EEMS85 gets IATM
            // and names with a (T) suffix, such as ATMPO4(T). Every other format gets a
            // strSeparator first, then IATMBDRY and the plain names.
            if (fileFormat == Constants.InputFormat.EEMS85)
            {
                strWriter.WriteLine("C----------------------------------------");
                strWriter.WriteLine("C       L    IATM      ATMPO4(T)      ATMPIP(T)      ATMNH4(T)      ATMNO3(T)      ATMCOD(T)");
            }
            else
            {
                strWriter.WriteLine(strSeparator);
                strWriter.WriteLine("C----------------------------------------");
                strWriter.WriteLine("C       L    IATMBDRY     ATMPO4     ATMPIP     ATMNH4     ATMNO3     ATMCOD");
            }

            // Because no helper text is appended, the returned header always ends with the
            // column-label line and its line break.
            header = strWriter.ToString();
        }

        /// <summary>
        /// It writes the same explanatory lines as C48 under its own title, and it also ends with
        /// TransportHeader, passing "C53".
        /// </summary>
        public static void CardHeader_C53(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();

            strWriter.WriteLine(strSeparator);
            strWriter.WriteLine("C53. Settling Velocity,  Maximum Floc Size, and Critical Shear");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C If(IWINDG(L)==2) compute U,V,P at center");
            strWriter.WriteLine("C of each cell in the M x N grid, otherwise");
            strWriter.WriteLine("C if(IWINDG(L)==3) input U,V,P in the SURFACE-ATMOS.INP");
            strWriter.WriteLine("C file and interpolate to each grid cell");
            strWriter.WriteLine("C");
            strWriter.WriteLine(strSeparator);

            if (fileFormat != Constants.InputFormat.EEMS85)
                strWriter.WriteLine(strSeparator);

            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine(TransportHeader(model, "C53", fileFormat));
            header = strWriter.ToString();
        }

        /// <summary>
        /// The body matches C49 under a different title, and the block is closed with
        /// SedimentHeader text for "C54".
        /// </summary>
        public static void CardHeader_C54(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();

            strWriter.WriteLine(strSeparator);
            strWriter.WriteLine("C54. WQ Decay Coefficients (5d-1)");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C         IHCVERTI=3 Chen and Millero Coef.");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C       I    J    K      HCTAG");
            strWriter.WriteLine("C----------------------------------------");

            if (fileFormat != Constants.InputFormat.EEMS85)
                strWriter.WriteLine(strSeparator);

            // A bare "C" line, as in C48, rather than a dashed rule, sits between the
            // format-dependent separator and the SedimentHeader text.
            strWriter.WriteLine("C");
            strWriter.WriteLine(SedimentHeader(model, "C54", fileFormat));
            header = strWriter.ToString();
        }

        /// <summary>
        /// The layout follows C50: a block of value-code lines, strSeparator, the format-dependent
        /// separator, a dashed rule, then TransportHeader text for "C55".
        /// </summary>
        public static void CardHeader_C55(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();

            strWriter.WriteLine(strSeparator);
            strWriter.WriteLine("C55. SOLAR RADIATION MODEL PARAMETETERS");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C                  =1     Flow and spatially-averaged cell concentrations");
            strWriter.WriteLine("C                  =2     Flow and cell specific concentrations");
            strWriter.WriteLine("C              ISED=0     No sediment pore H2S/Slough model");
            strWriter.WriteLine("C                  =1     Sediment pore H2S/Slough model");
            strWriter.WriteLine("C     IWASTE   ISED   ISAV    IMACRO    IEPIPHY");
            strWriter.WriteLine(strSeparator);

            if (fileFormat != Constants.InputFormat.EEMS85)
                strWriter.WriteLine(strSeparator);

            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine(TransportHeader(model, "C55", fileFormat));
            header = strWriter.ToString();
        }

        /// <summary>
        /// The lines are the same as C51 under a new title, ending with SedimentHeader text for
        /// label "C56".
        /// </summary>
        public static void CardHeader_C56(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();

            strWriter.WriteLine(strSeparator);
            strWriter.WriteLine("C56. Transport Zeroing Factors");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C       I    J    K     EXCOSS(L)");
            strWriter.WriteLine("C----------------------------------------");

            if (fileFormat != Constants.InputFormat.EEMS85)
                strWriter.WriteLine(strSeparator);

            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine(SedimentHeader(model, "C56", fileFormat));
            header = strWriter.ToString();
        }

        /// <summary>
        /// Like C52, it calls no helper; eleven bare "C" lines are followed by a column-label line
        /// chosen by format.
        /// </summary>
        public static void CardHeader_C57(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();

            strWriter.WriteLine(strSeparator);
            strWriter.WriteLine("C57. TECPLOT Output Control Parameters");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");

            // The branch swaps the label line. The non-EEMS85 labels include ITSWQ between ITSSC
            // and ISOCSTS(L), which the EEMS85 line lacks, and only the non-EEMS85 branch writes
            // strSeparator before its dashed rule.
            if (fileFormat == Constants.InputFormat.EEMS85)
            {
                strWriter.WriteLine("C----------------------------------------");
                strWriter.WriteLine("C ITPLTS    ISO2D  ISTMSR    ISPH2    NSPARM    ISPARQ    ITSSC   ISOCSTS(L)    ZHP");
            }
            else
            {
                strWriter.WriteLine(strSeparator);
                strWriter.WriteLine("C----------------------------------------");
                strWriter.WriteLine("C ITPLTS   ISO2D ISTMSR  ISPH2   NSPARM   ISPARQ   ITSSC  ITSWQ ISOCSTS(L)  ZHP");
            }

            header = strWriter.ToString();
        }

        /// <summary>
        /// The body text is the same as in C48 and C53, and the block ends with TransportHeader
        /// text for label "C58".
        /// </summary>
        public static void CardHeader_C58(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();

            strWriter.WriteLine(strSeparator);
            strWriter.WriteLine("C58. Hotstart DYNINFO Output Flags and Intervals");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C If(IWINDG(L)==2) compute U,V,P at center");
            strWriter.WriteLine("C of each cell in the M x N grid, otherwise");
            strWriter.WriteLine("C if(IWINDG(L)==3) input U,V,P in the SURFACE-ATMOS.INP");
            strWriter.WriteLine("C file and interpolate to each grid cell");
            strWriter.WriteLine("C");
            strWriter.WriteLine(strSeparator);

            if (fileFormat != Constants.InputFormat.EEMS85)
                strWriter.WriteLine(strSeparator);

            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine(TransportHeader(model, "C58", fileFormat));
            header = strWriter.ToString();
        }

        /// <summary>
        /// The structure matches C49 and C54: a title, an I J K HCTAG label between dashed rules,
        /// the format-dependent separator, a dashed rule, and SedimentHeader text.
        /// </summary>
        public static void CardHeader_C59(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();

            strWriter.WriteLine(strSeparator);
            strWriter.WriteLine("C59. SEDIMENT BED PARAMETERS");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C         IHCVERTI=3 Chen and Millero Coef.");
            strWriter.WriteLine("C----------------------------------------");
            strWriter.WriteLine("C       I    J    K      HCTAG");
            strWriter.WriteLine("C----------------------------------------");

            if (fileFormat != Constants.InputFormat.EEMS85)
                strWriter.WriteLine(strSeparator);

            strWriter.WriteLine("C----------------------------------------");
            // "C59" is the label passed here; as in every card, the helper's string is added as
            // one final WriteLine before header is set.
            strWriter.WriteLine(SedimentHeader(model, "C59", fileFormat));
            header = strWriter.ToString();
        }
        #endregion //Card Header Generators
    }
}
