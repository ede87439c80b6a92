/*
 * Builds fixed header text for cards C81 through C91A by writing lines into a StringWriter and
 * handing the result back through the out parameter header. Each non-empty block starts with the
 * strSeparator line, then a card title line, then label and sample-value lines in call order. C81
 * to C87 produce the same text on every call. C88, C89 and C90 pick one of two blocks by
 * model.IsEFDC_GVC, while C91 and C91A write text only when that flag is false and otherwise
 * return an empty string. The methods share no state beyond strSeparator, so they can be called in
 * any order.
 */
using System.IO;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {
        /// <summary>
        /// Produces the C81 block; nothing in the body branches, so every call returns identical
        /// text.
        /// </summary>
        public static void CardHeader_C81(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // StringWriter collects the lines in memory; WriteLine appends Environment.NewLine
            // after each line, so line endings in the result follow the running platform.
            var stringWriter = new StringWriter();
            // The separator comes first, so each card block in this group opens with the same line
            // and blocks can be joined end to end.
            stringWriter.WriteLine(strSeparator);
            stringWriter.WriteLine("C81 (C81)   COARSE SEDIMENT TRANSPORT(NSCM)");
            stringWriter.WriteLine("Option, Us_factor, AMP");
            // Label names and sample values share one line here and are written verbatim; any
            // change in spacing or digits changes the output text exactly.
            stringWriter.WriteLine("C81   Layer_is_thin_threshold(m) Do_not_refresh_lagering: 0.10    T  ");
            stringWriter.WriteLine("C81   DEP_DIA_prism_threshold(m)  DEP_DIA_use_nudging: 0.10    T  ");
            stringWriter.WriteLine("C81   Slope_suppression_exponent  XMAX on W arrays: 20.00  20.00  20.00  ");
            stringWriter.WriteLine("C81   BELV_above_BELV1(m)  Min_water_column_height(m): 0.010  0.010  ");
            stringWriter.WriteLine("C81   FLUX_THICK_eps  FLUX_MASS_eps: 1.0000E-05  1.0000E-05  ");
            stringWriter.WriteLine("C81      DLONGT          DLONGS          DLATGV          ");
            stringWriter.WriteLine("C81   VERBOSE_OUT_8  T_COPY_EXPORTED_TOTALS  0  1  ");
            stringWriter.WriteLine("C81     WSGEXP            ZBEDS            BETA            ");
            stringWriter.WriteLine("C81    QSK_THRESHOLD     QSO_THRESHOLD      XLIM_CS          ");
            stringWriter.WriteLine("C81       XLIM_B            IDISLAY       FAC_WC_UDIRP            ");
            // The option line appears a second time before the last label line; output order is
            // exactly the order of these WriteLine calls.
            stringWriter.WriteLine("Option, Us_factor, AMP");
            stringWriter.WriteLine("C81           NAS1            NAS2                 ");
            // ToString returns all fifteen written lines, each ending in a newline, so the text
            // can be appended directly before the next card's header.
            header = stringWriter.ToString();
        }

        /// <summary>
        /// Produces the fixed C82 block: separator, title, option line, then seven C82-prefixed
        /// lines.
        /// </summary>
        public static void CardHeader_C82(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var stringWriter = new StringWriter();
            stringWriter.WriteLine(strSeparator);
            stringWriter.WriteLine("C82 (C81)   SAND transport formulation coefficients");
            stringWriter.WriteLine("Option, Us_factor, AMP");
            // Fields inside these literals are separated by tab characters, unlike the
            // space-separated C81 labels; the tabs go into the output unchanged.
            stringWriter.WriteLine("C82	VanRijn2007	1.0  -99.9 / -1  0.0 / -1  -99.9 / -1  -99.9 / -1  -99.9 / -1");
            stringWriter.WriteLine("C82	MPM	1.0  -99.9 / -1  0.0 / -1  -99.9 / -1  -99.9 / -1  -99.9 / -1");
            stringWriter.WriteLine("C82	VanRijn1984	1.0  -99.9 / -1  -99.9 / -1  -99.9 / -1  -99.9 / -1  -99.9 / -1");
            stringWriter.WriteLine("C82	WuWang	1.0  -99.9 / -1  -99.9 / -1  -99.9 / -1  -99.9 / -1  -99.9 / -1");
            // WuWang appears twice and differs only in the second field, as do the MPM and
            // VanRijn1984 rows; keeping both rows keeps both entries in the header.
            stringWriter.WriteLine("C82	WuWang	2.0  -99.9 / -1  -99.9 / -1  -99.9 / -1  -99.9 / -1  -99.9 / -1");
            stringWriter.WriteLine("C82	MPM	2.0  -99.9 / -1  0.0 / -1  -99.9 / -1  -99.9 / -1  -99.9 / -1");
            stringWriter.WriteLine("C82	VanRijn1984	2.0  -99.9 / -1  -99.9 / -1  -99.9 / -1  -99.9 / -1  -99.9 / -1");
            header = stringWriter.ToString();
        }
        /// <summary>
        /// Produces the fixed C83 block, where each label line is followed by a line holding the
        /// sample values for those labels.
        /// </summary>
        public static void CardHeader_C83(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var stringWriter = new StringWriter();
            stringWriter.WriteLine(strSeparator);
            stringWriter.WriteLine("C83 (C81)   SAND TRANSPORT DATA CARD");
            stringWriter.WriteLine("Option, Us_factor, AMP");
            stringWriter.WriteLine("1    0");
            stringWriter.WriteLine("Optional_transport_on_snapshot_depth/thickness(m):  0.000  ");
            stringWriter.WriteLine("TAU_CR_min(1), TAU_CR_max(NSND)");
            stringWriter.WriteLine(" 0.028   1000.0   ");
            // The parenthesised note is part of the label text itself and is written into the
            // output as-is.
            stringWriter.WriteLine("MALUV(1) MARYV(1) MASV(1) (all NSND values will be set to the first value)");
            stringWriter.WriteLine(" 2.0E-03  5.0E-02  2600.0   ");
            stringWriter.WriteLine("IBEDLD(1) IBEDMD(1) CONBEDD(1)");
            stringWriter.WriteLine("Option, Us_factor, AMP");
            stringWriter.WriteLine("3.000   0.000 0.000   ");
            header = stringWriter.ToString();
        }
        /// <summary>
        /// Produces the fixed C84 block: three C84 rows, then one description line per name,
        /// followed by option lines and a closing MUD_OPTION line.
        /// </summary>
        public static void CardHeader_C84(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var stringWriter = new StringWriter();
            stringWriter.WriteLine(strSeparator);
            stringWriter.WriteLine("C84 (C84)   MUD transport formulation coefficients");
            stringWriter.WriteLine("Option, Us_factor, AMP");
            stringWriter.WriteLine("C84	Ariathurai	1.0  30.0  8.0 / -1  60.0 / -1  0.0 / -1   / -1  -99.9 / -1");
            stringWriter.WriteLine("C84	Hwang	1.0  -99.9 / -1  3.5 / -1  25.0 / -1  -99.9 / -1  -99.9 / -1  -99.9 / -1");
            // The Pazwash row lists plain values without the ' / -1' pairs used by the other two
            // rows; the line is emitted exactly as written.
            stringWriter.WriteLine("C84	Pazwash	1.0  29.1  0.6  0.0  0.0  0.0  0.0  1.3  0.0  1137.0");
            stringWriter.WriteLine("Ariathurai:  a  b  T_c  n");
            stringWriter.WriteLine("Hwang:  c_0  load_factor");
            stringWriter.WriteLine("Pazwash:  coefficients 1..9");
            stringWriter.WriteLine("WSMUD:  settling velocity (m/s)");
            stringWriter.WriteLine("TAUD:  critical deposition stress (Pa)");
            stringWriter.WriteLine("TAUE:  critical erosion stress (Pa)");
            stringWriter.WriteLine("EROSION RATE (g/m2/s)");
            stringWriter.WriteLine("EXPONENT");
            stringWriter.WriteLine("Option, Us_factor, AMP");
            stringWriter.WriteLine("Option, Us_factor, AMP");
            stringWriter.WriteLine("MUD_OPTION  1");
            header = stringWriter.ToString();
        }
        /// <summary>
        /// Produces the fixed C85 block: a single long label-and-value line, a thresholds line, and
        /// a repeat of the last two values on its own line.
        /// </summary>
        public static void CardHeader_C85(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var stringWriter = new StringWriter();
            stringWriter.WriteLine(strSeparator);
            stringWriter.WriteLine("C85 (C85)   CARD FOR MUD TRANSPORT DATA");
            stringWriter.WriteLine("Option, Us_factor, AMP");
            stringWriter.WriteLine("USE_MEAN USE_SIG IFLOCK PSDIA(1) ISMUD_PERIM NSMU(1) HINDER_FACTOR HINDER_MAX  T    F F    30   F    300   T    3.84   0.40   ");
            stringWriter.WriteLine("(NSMUD THRESHOLDS DIAMETER) r350 0.1250E-03  ");
            stringWriter.WriteLine("Option, Us_factor, AMP");
            stringWriter.WriteLine("(HINDER_FACTOR HINDER_MAX)  3.84   0.40   ");
            header = stringWriter.ToString();
        }
        /// <summary>
        /// Produces the fixed C86 block; each parenthesised label is followed on the same line by a
        /// tab and its sample value.
        /// </summary>
        public static void CardHeader_C86(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var stringWriter = new StringWriter();
            stringWriter.WriteLine(strSeparator);
            stringWriter.WriteLine("C86 (C861)  CARD FOR NSEDC=1, GENERAL COHESIVE TRANSPORT DATA");
            stringWriter.WriteLine("Option, Us_factor, AMP");
            stringWriter.WriteLine("(WSMUD)	(EROSION THRESHOLD) ICOAGSET BDV_FLAG	1.7E-04	250.0 	T	1000.0 	F	1	1 	");
            stringWriter.WriteLine("(MUD DEPOSITION THRESHOLDS)	d85 0.0029	");
            stringWriter.WriteLine("(EROSION RATE)	1.0E-04	");
            stringWriter.WriteLine("(BULK DENSITY)	1300.0	");
            stringWriter.WriteLine("(POROSITY)	0.60	");
            stringWriter.WriteLine("(CONSOLIDATION FLAG)	0	");
            header = stringWriter.ToString();
        }
        /// <summary>
        /// Produces the fixed C87 block, listing the A, B and n values first together on one line
        /// and then each on a separate line.
        /// </summary>
        public static void CardHeader_C87(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var stringWriter = new StringWriter();
            stringWriter.WriteLine(strSeparator);
            stringWriter.WriteLine("C87 (C87)   CARD FOR MUD TRANSPORT DATA FOR C86	");
            stringWriter.WriteLine("Option, Us_factor, AMP");
            stringWriter.WriteLine("(NSMUD DEPOSITION COEFFICIENTS A B n) r500 32.34 -1.25 1	");
            stringWriter.WriteLine("(A)	32.34	");
            stringWriter.WriteLine("(B)	-1.25	");
            stringWriter.WriteLine("(n)	1	");
            stringWriter.WriteLine("(WSMUD)	1.0E-04	");
            stringWriter.WriteLine("(TAU_CD)	0.10	");
            stringWriter.WriteLine("(TAU_CE)	0.20	");
            stringWriter.WriteLine("(EROSION RATE)	1.0E-04	");
            stringWriter.WriteLine("(BULK DENSITY)	1300.0	");
            stringWriter.WriteLine("(POROSITY)	0.60	");
            stringWriter.WriteLine("(EROSION RATE CALIB_INFO)	1.0	");
            stringWriter.WriteLine("(EROSION RATE CALIB_SMUD)	1.0	");
            stringWriter.WriteLine("Option, Us_factor, AMP");
            stringWriter.WriteLine("(ISMUD_PERIM)	F	");
            header = stringWriter.ToString();
        }

        /// <summary>
        /// Chooses one of two complete C88 blocks from model.IsEFDC_GVC; both branches write into
        /// the same StringWriter and share the final ToString.
        /// </summary>
        public static void CardHeader_C88(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var stringWriter = new StringWriter();
            // The flag is read once per call, so the whole block comes from a single variant and
            // lines from the two branches never mix.
            if (model.IsEFDC_GVC)
            {
                stringWriter.WriteLine(strSeparator);
                stringWriter.WriteLine("C88 (C88)   GENERAL COHESIVE TRANSPORT DATA(MUD EROSION THRESHOLDS) ");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine("ICOAGSET  BDV_FLAG   	0	0   ");
                stringWriter.WriteLine("(NSMUD)	EROSION CRITICAL SHEAR STRESS (TAU_S_0)	1.4	");
                stringWriter.WriteLine("ESCVA	8.0500E-04	");
                stringWriter.WriteLine("WSMUD	1000.00	");
                stringWriter.WriteLine("CBUOYG_BD	0.5350	");
                stringWriter.WriteLine("CBUOYG_FD	0.5350	");
                stringWriter.WriteLine("BDV_FLAG	0	");
            }
            else
            {
                // Both branches open with the separator and keep the C88 label, so the card number
                // in the output stays the same whichever variant is chosen.
                stringWriter.WriteLine(strSeparator);
                stringWriter.WriteLine("C88 (C88)   CARD FOR MUD TRANSPORT DATA	");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine("USE_MEAN USE_SIG IFLOCK PSDIA ISMUD_PERIM NSMU HINDER_FACTOR HINDER_MAX	  T  F  F    30  	F	1000	");
                stringWriter.WriteLine("NSMUD THRESHOLDS DIAMETER	 0.0625	");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine("HINDER_FACTOR HINDER_MAX	3.84	0.40	");
            }
            header = stringWriter.ToString();
        }
        /// <summary>
        /// Chooses between two C89 blocks by model.IsEFDC_GVC; both start from the same separator
        /// line.
        /// </summary>
        public static void CardHeader_C89(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var stringWriter = new StringWriter();
            // The separator is written before the branch, which gives the same leading line as C88
            // writing it inside each branch.
            stringWriter.WriteLine(strSeparator);
            if (model.IsEFDC_GVC)
            {
                stringWriter.WriteLine("C89 (C89)   GENERAL COHESIVE TRANSPORT DATA(MUD EROSION THRESHOLDS) 	");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine("ESCVB	0.0000805	 0.0000805  ");
                stringWriter.WriteLine("WSMUD	1000	1000	  ");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine("CBUOYG_FD	0.535	 0.535");
            }
            else
            {
                // With the flag false, the title names coagulation data and the block ends with a
                // COAGULATION line.
                stringWriter.WriteLine("C89 (C89)   COHESIVE TRANSPORT DATA (COAGULATION) 	");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine("(NSMUD)	0	");
                stringWriter.WriteLine("(ICOAGSET)	0  ");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine("(COAGULATION)	0	");
            }
            header = stringWriter.ToString();
        }
        /// <summary>
        /// Chooses between two C90 blocks by model.IsEFDC_GVC, with the separator written once
        /// before the branch.
        /// </summary>
        public static void CardHeader_C90(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var stringWriter = new StringWriter();
            stringWriter.WriteLine(strSeparator);
            if (model.IsEFDC_GVC)
            {
                stringWriter.WriteLine("C90 COHESIVE TRANSPORT (FRACTIONS D75 D85) 	");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine("(ISMUD_PERIM) (IFLOCK) T F	");
                stringWriter.WriteLine("(NSMUD) 0.00075	0.0012");
                stringWriter.WriteLine("(D75) 0.00075	");
                stringWriter.WriteLine("(D85) 0.0012	");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine("(IFLOCK) F	");
            }
            else
            {
                // With the flag false, the block lists A and TH pairs in the written order, with
                // A1 placed after A4 and A5 placed after the second option line.
                stringWriter.WriteLine("C90 (C90)   COHESIVE TRANSPORT DATA (COAGULATION) 	");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine("A2, TH2   1.00E+00   1.00E+01 	");
                stringWriter.WriteLine("A3, TH3   1.00E+00   1.00E+01 	");
                stringWriter.WriteLine("A4, TH4   7.00E-04	");
                stringWriter.WriteLine("A1, TH1   1.00E+00   7.00E+00 	");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine("A5, TH5   1.00E+00   1.00E+01 	");
            }
            header = stringWriter.ToString();
        }
        /// <summary>
        /// Writes C91 text only when model.IsEFDC_GVC is false; otherwise the StringWriter stays
        /// empty and header becomes the empty string rather than null.
        /// </summary>
        public static void CardHeader_C91(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var stringWriter = new StringWriter();
            // No separator is written in the GVC case either, so callers concatenating headers add
            // nothing at all for this card.
            if (!model.IsEFDC_GVC)
            {
                stringWriter.WriteLine(strSeparator);
                stringWriter.WriteLine("C91 (C91)   CARD FOR EROSION RATE AND CRITICAL SHEAR STRESS DATA FOR  COHESIVE SEDIMENT");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                // The expression is stored as literal text in the header; nothing is computed
                // here.
                stringWriter.WriteLine("D50 = 0.0063 mm or 0.020 feet, Kd = (4*49.026217*9.35e-4*5.e-6/0.0020/0.00031)**2.=> tau_sed=2.0 Pa at 20 C	");
                stringWriter.WriteLine("(WSMUD)	(EROSION THRESHOLD)	200	2.0  ");
                stringWriter.WriteLine("(WSMUD) (TAUDEP)           	0.07	2.0  ");
                stringWriter.WriteLine("(now NSMU since only individual fraction deposition (BDVFLAG) used) 200	2.0  ");
                // The numbered lines start with a number and a tab and are written in this fixed
                // order.
                stringWriter.WriteLine("1	Arthurai_a= 1000.");
                stringWriter.WriteLine("2	Arthurai_b = 30.");
                stringWriter.WriteLine("3	Arthurai_T_c = 10.");
                stringWriter.WriteLine("4	Arthurai_n = 1.");
                stringWriter.WriteLine("Hwang's_Ero_constant_c_0 = 7.");
                stringWriter.WriteLine("Hwang_load_factor = 0.2");
                stringWriter.WriteLine("(EROSION RATE CALIB_INFO)  1.0 1.0 1.0 1.0  ");
                stringWriter.WriteLine("(EROSION RATE CALIB_SMUD)  1.0 1.0 1.0 1.0  ");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine(" (ICOAGSET) (NSMUD) 0 1  ");
            }
            header = stringWriter.ToString();
        }

        /// <summary>
        /// Writes the C91A block only when model.IsEFDC_GVC is false, following the same pattern as
        /// C91: with the flag true the result is an empty string.
        /// </summary>
        public static void CardHeader_C91A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var stringWriter = new StringWriter();
            if (!model.IsEFDC_GVC)
            {
                stringWriter.WriteLine(strSeparator);
                stringWriter.WriteLine("C91A (C91A)   Card for sedzlj only");
                stringWriter.WriteLine("Option, Us_factor, AMP");
                stringWriter.WriteLine("(COHESIVE_TIME_SCALE) 3600. (COHESIVE_SEDFACTOR) 1.0");
                stringWriter.WriteLine("(ISEDZLJ) 0");
                stringWriter.WriteLine("(SEDZLJ_SHEAR_FACTOR) 1.0");
                stringWriter.WriteLine("(SEDZLJ_EROSION_FACTOR) 1.0");
                stringWriter.WriteLine("(SEDZLJ_LAYERS) 1");
                stringWriter.WriteLine("(SEDZLJ_ACTIVE_LAYER) 0.01");
            }

            // ToString on an untouched StringWriter returns an empty string, so header is always
            // assigned, as an out parameter requires.
            header = stringWriter.ToString();
        }
    }
}
