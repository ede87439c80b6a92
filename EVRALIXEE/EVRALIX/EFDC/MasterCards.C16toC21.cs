/*
 * Builds the fixed comment-header text written ahead of cards C16 through C21A in a model input
 * file. Each method writes the shared separator and a run of "C"-prefixed lines into an in-memory
 * StringWriter, then hands the text back through the out parameter. For C18 to C21, a dispatcher
 * compares fileFormat with EEMS85 and picks one of two layouts; every other format value gets the
 * EEMS10 layout. Some lines depend on whether model.NPFORT is zero and on model.IsEFDC_GVC. The
 * methods are static and share only the separator field, so they can be called in any order.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {
        /// <summary>
        /// Ends the separator constant with CRLF. WriteLine then adds its own newline
        /// (Environment.NewLine by default), so every header opens with the separator followed by
        /// an empty line. The field is public, static and not readonly, so assigning it changes the
        /// first line of every header written after that.
        /// </summary>
        public static string strCardSeparator = Constants.STR_CARD_SEPARATOR + "\r\n";
        /// <summary>
        /// Writes a fixed block for C16. Neither model nor fileFormat is read, so the text is
        /// identical for every model and every format.
        /// </summary>
        public static void CardHeader_C16(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // StringWriter collects the text in memory. The ToString call at the end returns
            // everything written, in the order written.
            StringWriter strWriter = new StringWriter();
            strWriter.WriteLine(strCardSeparator);
            strWriter.WriteLine("C Card: C16 - Dry-day evapotranspiration from bed sediments");
            strWriter.WriteLine("C The byte depth (top) for each layer are defined here.");
            strWriter.WriteLine("C EVAPSED  KL");
            strWriter.WriteLine("C cm/day");
            strWriter.WriteLine("C cm/day");
            strWriter.WriteLine("C CDZKCON(1-KBM1), 2L + 3 values.");
            strWriter.WriteLine("C Value(2-4) above is set to 1 soil evaporation layer and 1 active layer.");
            strWriter.WriteLine("C Bottom Layer KBM1 = KB+1");
            strWriter.WriteLine("C For each additional bottom layer add one more line");
            strWriter.WriteLine("C --> CELL-BOT (% water), TSED-BOT (days), CDZBRFCRT (Critical Layer Depth, form)");
            strWriter.WriteLine("C --> Critical Layer Factor (not used)");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            // The out parameter is set only here, after every line has been written. If a write
            // throws, the caller gets no header at all.
            header = strWriter.ToString();
        }

        /// <summary>
        /// Writes the C17 block. Every line is fixed except the last one, which depends on NPFORT.
        /// </summary>
        public static void CardHeader_C17(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();
            strWriter.WriteLine(strCardSeparator);
            strWriter.WriteLine("C Card: C17 - WQ Options");
            strWriter.WriteLine("C SDMDWQ - Manual DWQ adjustment factor");
            strWriter.WriteLine("C SOLARADJ - adjusts short wave radiation");
            strWriter.WriteLine("C EXTH2O - Background light extinction");
            strWriter.WriteLine("C TAMPR - TEMPERATURE FOR INITIATING GAS EBULLITION (=20 WHEN NOT USED)");
            strWriter.WriteLine("C TimeBioR1 - time span of one-day (days)");
            strWriter.WriteLine("C TimeBioR2 - Time intergration step (days per step)");
            strWriter.WriteLine("C EXPT - Temperature exponential factor for reaction rates");
            strWriter.WriteLine("C KePOMMIN - Minimum extinction contribution from POM");
            strWriter.WriteLine("C EPOR - Bed Sediment Porosity");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            // Only an NPFORT of exactly 0 writes the ECH41 line. Any other value, including a
            // negative one, writes the ECH21 line, so the header ends with exactly one of the two.
            if (model.NPFORT == 0)
            {
                strWriter.WriteLine("C ECH41 - Porosity offset from observed at SED4 for DIP (grams/m3)");
            }
            else
            {
                strWriter.WriteLine("C ECH21 - Porosity offset from observed at SED24 for DIP (grams/m3)");

            }
            header = strWriter.ToString();
        }

        /// <summary>
        /// Dispatcher for C18. Only InputFormat.EEMS85 selects the method named EEMS84Format. Every
        /// other value, including the default EEMS10, goes to the EEMS10 layout. Both branches
        /// assign header, which satisfies the out rule on every path.
        /// </summary>
        public static void CardHeader_C18(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (fileFormat == Constants.InputFormat.EEMS85)
                CardHeader_C18_EEMS84Format(model, out header);
            else
                CardHeader_C18_EEMS10Format(model, out header);
        }

        /// <summary>
        /// EEMS10 layout of C18. Two model flags shape the text. For example, with IsEFDC_GVC false
        /// and NPFORT 0, the header includes the TCTSS line and ends with the CHL-a_FH2O line. With
        /// IsEFDC_GVC true and NPFORT 2, the TSS line is dropped and the header ends with the DON
        /// line instead.
        /// </summary>
        public static void CardHeader_C18_EEMS10Format(Model model, out string header)
        {
            StringWriter strWriter = new StringWriter();
            strWriter.WriteLine(strCardSeparator);
            strWriter.WriteLine("C Card: C18 - TMDL Parameters");
            strWriter.WriteLine("C NWQTMDLITEM- Water column TMDL targets");
            strWriter.WriteLine("C NSedTMDLITEM - Bed TMDL targets");
            strWriter.WriteLine("C TCMNC - Cyanobacteria");
            strWriter.WriteLine("C TCMNCH20 - Cyanobacteria H20");
            strWriter.WriteLine("C");

            // When IsEFDC_GVC is true, the TSS line is left out and the header is one line
            // shorter. Nothing else takes its place.
            if (!model.IsEFDC_GVC)
            {
                strWriter.WriteLine("C TCTSS - TSS");
            }
            strWriter.WriteLine("C TCDOC - DOC");
            strWriter.WriteLine("C TCPOC - POC");
            strWriter.WriteLine("C TCDIN - DIN or N");
            strWriter.WriteLine("C TCPO4D - DIP or P");
            strWriter.WriteLine("C TCCHL - CHL-a");
            strWriter.WriteLine("C");
            
            // Exactly one closing line is written. A zero NPFORT gives the CHL-a_FH2O label, and
            // any other value gives the DON label.
            if (model.NPFORT == 0)
            {
                strWriter.WriteLine("C TCCHLa_FH2O - CHL-a_FH2O");
            }
            else
            {
                strWriter.WriteLine("C TCD - DON");
            }

            header = strWriter.ToString();
        }

        /// <summary>
        /// EEMS84 layout of C18. The parameters are described under their older labels, and it
        /// reacts to the same two model flags as the EEMS10 layout.
        /// </summary>
        public static void CardHeader_C18_EEMS84Format(Model model, out string header)
        {
            StringWriter strWriter = new StringWriter();
            strWriter.WriteLine(strCardSeparator);
            strWriter.WriteLine("C Card C18");
            strWriter.WriteLine("C QC_TMDL - ratio of mean flow for year to mean flow for period");
            strWriter.WriteLine("C ");
            strWriter.WriteLine("C UTMDL - target salinity");
            strWriter.WriteLine("C UTMDLIC - Initial Ratios, (-1,0,1)");
            strWriter.WriteLine("C");
            // Here IsEFDC_GVC removes the sediment-loading line, in the same way the EEMS10 layout
            // removes its TSS line.
            if (!model.IsEFDC_GVC)
            {
                strWriter.WriteLine("C QTMDL - SEDIMENT LOADING TMDL; QTMDLIC - INITIAL SED RATIOS, (-1,0,1)");
            }
            strWriter.WriteLine("C CC - TMDL PARAMETERS SET TO 1 TO USE");
            strWriter.WriteLine("C CH20, CSSED - same as cc");
            strWriter.WriteLine("C CDOC, CPOC - same as cc");
            strWriter.WriteLine("C CDIN, CPO4D - same as cc");
            strWriter.WriteLine("C CCHL - same as cc");
            // As in the EEMS10 layout, NPFORT picks one final line. A zero value keeps the
            // CHL-a_FH2O label, and any nonzero value writes the CD line.
            if (model.NPFORT == 0)
            {
                strWriter.WriteLine("C CCHLa_FH2O - CHL-a_FH2O");
            }
            else
            {
                strWriter.WriteLine("C CD - same as cc");
            }
            header = strWriter.ToString();
        }

        /// <summary>
        /// Dispatcher for C19, with the same EEMS85 test as C18. It passes fileFormat on to the
        /// chosen method, but neither method's output depends on that argument.
        /// </summary>
        public static void CardHeader_C19(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (fileFormat == Constants.InputFormat.EEMS85)
                CardHeader_C19_EEMS84Format(model, out header, fileFormat);
            else
                CardHeader_C19_EEMS10Format(model, out header, fileFormat);
        }

        /// <summary>
        /// EEMS10 layout of C19. The group-index lines point to a table in the reference manual,
        /// and the last line depends on NPFORT.
        /// </summary>
        public static void CardHeader_C19_EEMS10Format(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();
            strWriter.WriteLine(strCardSeparator);
            strWriter.WriteLine("C Card: C19 - Model Inputs");
            strWriter.WriteLine("C BEN - Sorption");
            strWriter.WriteLine("C APOC - Particulate Organic Nitrogen:Carbon");
            strWriter.WriteLine("C APOP - Particulate Organic Phosphorus.Carbon");
            strWriter.WriteLine("C np - Number of phytoplankton groups listed below");
            strWriter.WriteLine("C KHNFIX - Group1 Index, see manual Table A-5.3.2.1.2-3 at ");
            strWriter.WriteLine("C http://docs.example/EEMS/EEMS_Reference_Manual_v1.html");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");

            // Both branches write exactly one line. With NPFORT 0 it is the Group2 index line, and
            // otherwise it is a bare "C", so the header has the same number of lines either way.
            if (model.NPFORT == 0)
            {
                strWriter.WriteLine("C KHPHYT - Group2 Index, see manual Table A-5.3.2.1.2-3 at http://docs.example/EEMS/EEMS_Reference_Manual_v1.html");
            }
            else
            {
                strWriter.WriteLine("C");
            }
            header = strWriter.ToString();
        }

        /// <summary>
        /// EEMS84 layout of C19. It has the same lines and NPFORT branch as the EEMS10 layout, but
        /// without the manual references.
        /// </summary>
        public static void CardHeader_C19_EEMS84Format(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();
            strWriter.WriteLine(strCardSeparator);
            strWriter.WriteLine("C Card: C19 - Model Inputs");
            strWriter.WriteLine("C BEN - Sorption");
            strWriter.WriteLine("C APOC - Particulate Organic Nitrogen:Carbon");
            strWriter.WriteLine("C APOC - Particulate Organic Phosphorus.Carbon");
            strWriter.WriteLine("C np - Number of phytoplankton groups");
            strWriter.WriteLine("C KHNFIX - Group1 Index");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");

            // With a nonzero NPFORT, a bare "C" line takes the place of the Group2 line, which
            // keeps the line count the same as with NPFORT 0.
            if (model.NPFORT == 0)
            {
                strWriter.WriteLine("C KHPHYT - Group2 Index");
            }
            else
            {
                strWriter.WriteLine("C");
            }
            header = strWriter.ToString();
        }

        /// <summary>
        /// Dispatcher for C20. EEMS85 selects the EEMS84 layout, and every other format selects
        /// EEMS10.
        /// </summary>
        public static void CardHeader_C20(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (fileFormat == Constants.InputFormat.EEMS85)
                CardHeader_C20_EEMS84Format(model, out header, fileFormat);
            else
                CardHeader_C20_EEMS10Format(model, out header, fileFormat);
        }

        /// <summary>
        /// EEMS10 layout of C20. After the AP line come eight bare "C" lines, then one line chosen
        /// by NPFORT. That makes eleven lines after the separator and its empty line.
        /// </summary>
        public static void CardHeader_C20_EEMS10Format(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();
            strWriter.WriteLine(strCardSeparator);
            strWriter.WriteLine("C Card: C20 - WQ Model Settings");
            strWriter.WriteLine("C AP - Apparent Phototrophic Efficiency for Phytoplankton Group 1");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");

            // A zero NPFORT writes the benthic detritus efficiency line. Any other value writes
            // the zooplankton Q10 line under the KPZOOQ10 label.
            if (model.NPFORT == 0)
            {
                strWriter.WriteLine("C Adh - Benthic Detritus Assimilative Efficiency");
            }
            else
            {
                strWriter.WriteLine("C KPZOOQ10 - Zooplankton UPR and DNR Q10");
            }
            header = strWriter.ToString();
        }

        /// <summary>
        /// EEMS84 layout of C20. It has seven bare "C" lines rather than eight, so it is one line
        /// shorter than the EEMS10 layout.
        /// </summary>
        public static void CardHeader_C20_EEMS84Format(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();
            strWriter.WriteLine(strCardSeparator);
            strWriter.WriteLine("C Card: C20 - WQ Model Settings");
            strWriter.WriteLine("C AP - Apparent Phototrophic Efficiency for Phytoplankton Group 1");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            strWriter.WriteLine("C");
            // Here a nonzero NPFORT keeps the Adh label and only changes the description, whereas
            // the EEMS10 layout switches to a different label.
            if (model.NPFORT == 0)
            {
                strWriter.WriteLine("C Adh - Benthic Detritus Assimilative Efficiency");
            }
            else
            {
                strWriter.WriteLine("C Adh - Zooplankton UPR and DNR rate at 20 degrees Celsius");
            }
            header = strWriter.ToString();
        }

        /// <summary>
        /// Dispatcher for C21, with the same EEMS85 test as the other dispatchers.
        /// </summary>
        public static void CardHeader_C21(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (fileFormat == Constants.InputFormat.EEMS85)
                CardHeader_C21_EEMS84Format(model, out header, fileFormat);
            else
                CardHeader_C21_EEMS10Format(model, out header, fileFormat);
        }

        /// <summary>
        /// EEMS10 layout of C21. It writes nine fixed parameter lines, then one line chosen by
        /// NPFORT.
        /// </summary>
        public static void CardHeader_C21_EEMS10Format(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();
            strWriter.WriteLine(strCardSeparator);
            strWriter.WriteLine("C Card: C21 - Inputs specific to each phytoplankton/algal group");
            strWriter.WriteLine("C BTHETAW - Temperature-Correction Coefficient for Water Column Algae");
            strWriter.WriteLine("C KLCHC - Fractional Content of Internal Light Requirement for Group 1");
            strWriter.WriteLine("C KLNC - Stoichiometric Nitrogen Content for Phytoplankton Group 1");
            strWriter.WriteLine("C KLPC - Stoichiometric Phosphorus Content for Phytoplankton Group 1");
            strWriter.WriteLine("C TALGM - Maximum Algal Growth Temperature for Group 1");
            strWriter.WriteLine("C TALGRM - Maximum Reference Growth Temperature for Group1");
            strWriter.WriteLine("C TALGR - Reference Growth Temperature for Phytoplankton Group 1");
            strWriter.WriteLine("C TALGD - Lower Growth Temperature for Phytoplankton Group 1");
            strWriter.WriteLine("C TLPOC - Phytoplankton Settling Velocity to totalPOC flux for G1,STOC");
            // Each branch of this brace-less if/else is a single WriteLine, so exactly one of the
            // two lines is written. A zero NPFORT gives the seaweed settling line, and otherwise
            // the POP settling line is written.
            if (model.NPFORT == 0)
                strWriter.WriteLine("C AWSMHV - Seaweed Settling Velocity to Particulate Detritus Flux");
            else
                strWriter.WriteLine("C TLPOP - Phytoplankton Settling Velocity to totalPOP flux for G1,STOP");
            header = strWriter.ToString();
        }

        /// <summary>
        /// EEMS84 layout of C21. TALGR and TALGD share one line here, so there are eight fixed
        /// parameter lines before the NPFORT line instead of nine.
        /// </summary>
        public static void CardHeader_C21_EEMS84Format(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();
            strWriter.WriteLine(strCardSeparator);
            strWriter.WriteLine("C Card: C21 - Inputs specific to each phytoplankton/algal group");
            strWriter.WriteLine("C BTHETAW - Temperature-Correction Coefficient for Water Column Algae");
            strWriter.WriteLine("C KLCHC - Fractional Content of Internal Light Requirement for Group 1");
            strWriter.WriteLine("C KLNC - Stoichiometric Nitrogen Content for Phytoplankton Group 1");
            strWriter.WriteLine("C KLPC - Stoichiometric Phosphorus Content for Phytoplankton Group 1");
            strWriter.WriteLine("C TALGM - Maximum Algal Growth Temperature for Group 1");
            strWriter.WriteLine("C TALGRM - Maximum Reference Growth Temperature for Group1");
            strWriter.WriteLine("C TALGR, TALGD - Reference and Lower Growth Temperature for Phytoplankton Group 1");
            strWriter.WriteLine("C TLPOC - Phytoplankton Settling Velocity to totalPOC flux for G1,STOC ");
            // Same NPFORT choice as the EEMS10 layout, but the POP line leaves out the STOP
            // suffix.
            if (model.NPFORT == 0)
            {
                strWriter.WriteLine("C AWSMHV - Seaweed Settling Velocity to Particulate Detritus Flux");
            }
            else
            {
                strWriter.WriteLine("C TLPOP - Phytoplankton Settling Velocity to totalPOP flux for G1");
            }
            header = strWriter.ToString();
        }

        /// <summary>
        /// Writes the C21A header. There is no dispatcher and no model-dependent line, so every
        /// model and fileFormat value produces the same text.
        /// </summary>
        public static void CardHeader_C21A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strWriter = new StringWriter();
            strWriter.WriteLine(strCardSeparator);
            strWriter.WriteLine("C Card: C21A - Inputs specific to each phytoplankton/algal group");
            strWriter.WriteLine("C BTWMG1 -  Basal metabolism rate coefficient for Group 1");
            strWriter.WriteLine("C KGPPHOTO - Fixed/Dynamic internal light limitation flag  for Phytoplankton Group 1");
            strWriter.WriteLine("C KLNFIX - N fixation flag for Phytoplankton Group 1");
            strWriter.WriteLine("C KLRBPLT - Group Available for Rapid Grazing Flag for Phytoplankton Group 1");
            strWriter.WriteLine("C KLSDPLT - Group Available for Slow Grazing Flag for Phytoplankton Group 1");
            strWriter.WriteLine("C KLDPLT - Group Available for Death Settling Flag for Phytoplankton Group 1");
            strWriter.WriteLine("C KLSEDPLG - Group Available for Phytoplankton to Labile POM Settling Flag for Phytoplankton Group 1");
            strWriter.WriteLine("C TCBMG1 - Basal metabolism rate temperature coefficient for Group 1");
            strWriter.WriteLine("C ANCPM - Maximum cell N:C ratio at high nitrogen for phytoplankton group 3");
            // The returned string ends with the newline written by the last WriteLine, so a caller
            // can append the card's data lines directly after it.
            header = strWriter.ToString();
        }
    }
}
