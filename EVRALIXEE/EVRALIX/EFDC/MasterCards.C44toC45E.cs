/*
 * Builds the comment header text placed above cards C44 through C45E of a model input file, with
 * one static method per card on the MasterCards partial class. Each method writes into its own
 * StringWriter, starting with the shared strSeparator field and then fixed "C"-prefixed
 * description and padding lines, and returns the text through the out parameter header. C44 and
 * C45E change their output based on model.IsEFDC_GVC, and C45E also checks fileFormat. C45C and
 * C45D end with text from ToxicHeader, and the remaining methods ignore fileFormat.
 */
using System.IO;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {

        /// <summary>
        /// Writes the C44 header, using model.IsEFDC_GVC to choose which lines appear. The
        /// fileFormat argument is accepted but not used here. For example, the GVC branch gives 1
        /// separator + 2 BVC + 2 limb + 1 VMAXC + 4 ramp/option + 4 minimum/bore + 9 padding + 1
        /// ruler = 24 lines. The non-GVC branch gives 1 + 1 + 2 + 2 + 4 + 9 + 1 = 20 lines.
        /// </summary>
        public static void CardHeader_C44(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // A new writer per call means no text carries over between calls. Each WriteLine
            // appends the text followed by Environment.NewLine, so every emitted line, including
            // the last, ends with a newline.
            var output = new StringWriter();
            output.WriteLine(strSeparator);

            // GVC mode describes BVC as two separate scaling parameters (injected and cell
            // velocity), while the other mode lists a single constant BVC.
            if (model.IsEFDC_GVC)
            {
                output.WriteLine("C **  BVC:   Energy Control injected velocity scaling parameter");
                output.WriteLine("C **  BVEL:  Energy Control cell velocity scaling parameter");
            }
            else
            {
                output.WriteLine("C **  BVC:    Constant Energy Control parameter");
            }

            output.WriteLine("C **  FMVC:   Velocity Control falling limb factor");
            output.WriteLine("C **  RMVC:   Velocity Control rising limb factor");

            // Both branches write the same VMAXC text. The only difference is the extra "C" line
            // in the non-GVC branch, which makes both modes reach the TRAMPH line after 6 lines
            // (GVC: 1+2+2+1, non-GVC: 1+1+2+1+1).
            if (model.IsEFDC_GVC)
            {
                output.WriteLine("C **  VMAXC:  Maximum Total Velocity VMAXC (m/s)");
            }
            else
            {
                output.WriteLine("C **  VMAXC:  Maximum Total Velocity VMAXC (m/s)");
                output.WriteLine("C");
            }

            output.WriteLine("C **  TRAMPH: Falling limb hyperbolic ramp duration (hrs)");
            output.WriteLine("C **  TRAMPR: Rising limb duration of Energy Control (hrs)");
            output.WriteLine("C **  FRAMPET Cell Energy Exponential Limb Attenuation Factor");
            output.WriteLine("C **  ISVEL   Energy/Velocity Control Option");

            // Only GVC models get the EMIN, VMINC and FMBV descriptions plus one padding line.
            // This block is why the GVC header is 4 lines longer overall.
            if (model.IsEFDC_GVC)
            {
                output.WriteLine("C **  EMIN:   Minimum Cell Energy EMIN (m2/s2)");
                output.WriteLine("C **  VMINC:  Minimum Total Velocity VMINC (m/s)");
                output.WriteLine("C **  FMBV:   Falling Limb of Bore Energy Control");
                output.WriteLine("C");
            }

            // The nine padding lines are written in both modes, so they do not change the 4-line
            // difference between GVC and non-GVC output.
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");

            // Both branches write an identical ruler line, so the flag has no effect on the final
            // line.
            if (model.IsEFDC_GVC)
            {
                output.WriteLine("C ----5-----10--------------------------------------------------------80");
            }
            else
            {
                output.WriteLine("C ----5-----10--------------------------------------------------------80");
            }

            // header receives everything written so far as a single string. It is never null,
            // because StringWriter.ToString returns the accumulated text.
            header = output.ToString();
        }

        /// <summary>
        /// Writes the C44A header for the variable energy-based velocity control card. Output is
        /// fixed and does not depend on model or fileFormat: 1 separator, a ruler, 6 description
        /// lines, 4 padding lines and a closing ruler, 13 lines in total.
        /// </summary>
        public static void CardHeader_C44A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var output = new StringWriter();
            output.WriteLine(strSeparator);
            output.WriteLine("C ----5-----10--------------------------------------------------------80");
            output.WriteLine("C **  Energy-Based Velocity Control: VARIABLE");
            output.WriteLine("C **  NBBVEC: No. Cells eith hydraulic structures excluded from GVC");
            output.WriteLine("C **  ENERGYPT; GVC SELCTION CRITERIAL");
            output.WriteLine("C **  DEPMIN: Minimum Depth for Inclusion into GVC");
            output.WriteLine("C **  FMGVC:  Falling Limb Attenuation Coefficient");
            output.WriteLine("C **  RMGVC:  Rising Limb Multiplier (1.0 Conventional)");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C ----5-----10--------------------------------------------------------80");

            header = output.ToString();
        }

        /// <summary>
        /// Writes the C45 header listing the INJVEC parameters. Output is fixed regardless of model
        /// or fileFormat: separator, ruler, 11 description lines, 5 padding lines and a ruler, 19
        /// lines in total.
        /// </summary>
        public static void CardHeader_C45(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var output = new StringWriter();
            output.WriteLine(strSeparator);
            output.WriteLine("C ----5-----10--------------------------------------------------------80");
            output.WriteLine("C **  Energy-Based Velocity Control:  INJVEC");
            output.WriteLine("C **  BV:     Energy Control injected velocity scaling parameter");
            output.WriteLine("C **  FM:     Velocity Control falling limb factor");
            output.WriteLine("C **  RM:     Velocity Control rising limb factor");
            output.WriteLine("C **  VMAX:   Maximum Total Velocity VMAX (m/s)");
            output.WriteLine("C **  BVB:    Energy Control bore injected velocity scaling paramter");
            output.WriteLine("C **  FMB:    Energy Control bore falling limb factor");
            output.WriteLine("C **  RMB:    Energy Control bore rising limb factor");
            output.WriteLine("C **  CCLIB:  Critical Bore Celerity CCLIB");
            output.WriteLine("C **  GTYBV:  Bore GTY Limiting Model GTYBV");
            output.WriteLine("C **  TRAMPH: Falling limb hyperbolic ramp duration (hrs)");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C ----5-----10--------------------------------------------------------80");

            header = output.ToString();
        }

        /// <summary>
        /// Writes the C45A header for the INJVEC cell-selection parameters. Output is fixed
        /// regardless of model or fileFormat. It has 1 separator, 1 ruler, 7 description lines, 15
        /// padding lines and a closing ruler, 25 lines in total, making it the longest fixed header
        /// here.
        /// </summary>
        public static void CardHeader_C45A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var output = new StringWriter();
            output.WriteLine(strSeparator);
            output.WriteLine("C ----5-----10--------------------------------------------------------80");
            output.WriteLine("C **  Energy-Based Velocity Control:  INJVEC");
            output.WriteLine("C **  NBBVEC: No. Cells eith hydraulic structures excluded from GVC");
            output.WriteLine("C **  ENERGYPT; GVC SELCTION CRITERIAL");
            output.WriteLine("C **  DEPMIN: Minimum Depth for Inclusion into GVC");
            output.WriteLine("C **  FMGVC:  Falling Limb Attenuation Coefficient");
            output.WriteLine("C **  RMGVC:  Rising Limb Multiplier (1.0 Conventional)");
            output.WriteLine("C **  ENERGYPT; GTY-Velocity relation");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C ----5-----10--------------------------------------------------------80");

            header = output.ToString();
        }

        /// <summary>
        /// Writes the C45B header listing the INJVAR formulation and weighting parameters. Output
        /// is fixed regardless of model or fileFormat: separator, ruler, 12 description lines, 4
        /// padding lines and a ruler, 19 lines in total.
        /// </summary>
        public static void CardHeader_C45B(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var output = new StringWriter();
            output.WriteLine(strSeparator);
            output.WriteLine("C ----5-----10--------------------------------------------------------80");
            output.WriteLine("C **  Energy-Based Velocity Control:  INJVAR");
            output.WriteLine("C **  METHGVC: Energy Formulation Selection");
            output.WriteLine("C **  ENERGYPG: Cell Energy Formulation Selection");
            output.WriteLine("C **  ENERGYPW; Velocity Weighting Formulation Selection");
            output.WriteLine("C **  BETAK: Turbulence Energy (TKE) Weighting Coefficient");
            output.WriteLine("C **  NEGPCHK: Negative Source/Sink Term Control Flag");
            output.WriteLine("C **  XYFPG:  X-Y Kinetic Energy Fraction");
            output.WriteLine("C **  VEXPW:  Velocity Weighting Exponent - VF(K)EXPW");
            output.WriteLine("C **  TAUXYW: Horizontal Decay Length For LRZ Weighting");
            output.WriteLine("C **  TAUXYBW: Bore Hoirz. Decay Length For Bore Region Weighting");
            output.WriteLine("C **  DPSXYW: Bore Damping Length For Bore Region Weighting");
            output.WriteLine("C **  FPIW:   Pi Sum Injection Weitht Contribution FWPI");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C ----5-----10--------------------------------------------------------80");

            header = output.ToString();
        }

        /// <summary>
        /// Writes the C45C header. It has a fixed title and description part, and the closing part
        /// comes from ToxicHeader, which receives the same card tag, model and fileFormat.
        /// </summary>
        public static void CardHeader_C45C(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var output = new StringWriter();
            // The tag is stored once so that the title line and the ToxicHeader call use the same
            // text. Changing it here changes both places together.
            string cardTag = "C  45C";

            output.WriteLine(strSeparator);
            output.WriteLine(cardTag + "- Sediment Toxic Chemicals Concentrations (ug/kg)");
            output.WriteLine("C **  PSCMIF:  Concentration (ug/kg dry) in inflow (advective)");
            output.WriteLine("C **  PSCMQ1:  Concentration (ug/kg dry) in calorie inflow");
            output.WriteLine("C **  PSCMQ2:  Concentration (ug/kg dry) in short-wave inflow");
            output.WriteLine("C **  WQPSCMI: Concentrations in point/nonpoint source inflows");
            output.WriteLine("C **  WQPSCMW: Concentrations in water column direct precip");
            output.WriteLine("C **  PSCMT:   Concentrations initial");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            // Whatever string ToxicHeader returns is appended and followed by a newline, so the
            // shape of this header after the three padding lines depends on that call.
            output.WriteLine(ToxicHeader(model, cardTag, fileFormat));

            header = output.ToString();
        }

        /// <summary>
        /// Writes the C45D header the same way as C45C: separator, tagged title, five SSCM
        /// descriptions, three padding lines, then the ToxicHeader text for this card's tag.
        /// </summary>
        public static void CardHeader_C45D(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var output = new StringWriter();
            // The separator is written before cardTag is declared. The output order matches C45C,
            // so both headers start with the separator followed by the tagged title.
            output.WriteLine(strSeparator);
            string cardTag = "C  45D";
            output.WriteLine(cardTag + "- Sediment Toxic Chemicals Concentrations (mg/kg)");
            output.WriteLine("C **  SSCM(MLC):  Total toxic concentrations in bed surface ");
            output.WriteLine("C **  SSCM(MOC): Total organic carbon sorbed concentrations in bed surface ");
            output.WriteLine("C **  SSCM(MW):  Mass toxic in free water as DOC  in bed surface layer ");
            output.WriteLine("C **  SSCM(MP): SAV/Particulate  toxics  in bed surface layer ");
            output.WriteLine("C **  SSCM(MT): Benthic Animal  toxics  in bed surface layer ");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine("C");
            output.WriteLine(ToxicHeader(model, cardTag, fileFormat));

            header = output.ToString();
        }

        /// <summary>
        /// Writes the C45E header only in one case. For any other combination of model and format,
        /// header is returned as an empty string rather than null.
        /// </summary>
        public static void CardHeader_C45E(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var output = new StringWriter();

            // Both conditions must hold: the model is not GVC and the format is EEMS10. For
            // example, a GVC model, or a non-GVC model with a different format, skips the whole
            // block.
            if (!model.IsEFDC_GVC && fileFormat == Constants.InputFormat.EEMS10)
            {
                // When the block runs it writes 18 lines: separator, tagged title, 5 flux
                // descriptions and 11 padding lines. Unlike the other cards, it has no ruler line
                // and no ToxicHeader call.
                output.WriteLine(strSeparator);
                string cardTag = "C  45E";
                output.WriteLine(cardTag + "- Sediment Toxic Chemicals Fluxes (ug/m2/d)");
                output.WriteLine("C **  PSCMS1: Sediment-water flux (ug/m2/d), total");
                output.WriteLine("C **  PSCMP1: Dissolved        -water flux (ug/m2/d), total");
                output.WriteLine("C **  PSCMSB: Sediment-benthic flux (ug/m2/d), total");
                output.WriteLine("C **  PSCMSV: Sediment-SAV     flux (ug/m2/d), total");
                output.WriteLine("C **  PSCMSP: Sediment-detrital flux (ug/m2/d), total");
                output.WriteLine("C");
                output.WriteLine("C");
                output.WriteLine("C");
                output.WriteLine("C");
                output.WriteLine("C");
                output.WriteLine("C");
                output.WriteLine("C");
                output.WriteLine("C");
                output.WriteLine("C");
                output.WriteLine("C");
                output.WriteLine("C");
            }

            // header is assigned after the condition so the out parameter is always set. When
            // nothing was written, the result is the empty string from an unused StringWriter.
            header = output.ToString();
        }
    }
}
