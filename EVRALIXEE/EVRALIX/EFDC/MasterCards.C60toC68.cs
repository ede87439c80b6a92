/*
 * Builds the fixed comment-header text that precedes the C60 to C68 card groups of an input file.
 * Each method writes into its own StringWriter a separator, a few "C" lines describing the fields,
 * and one or more card label lines, then hands back the whole text through the out parameter. The
 * lines chosen depend on fileFormat (EEMS85 versus any other format) or on model.IsEFDC_GVC.
 * Several methods end with a line produced by TransportHeader or SedimentHeader. The methods share
 * no mutable state apart from reading strSeparator, so they can be called independently and in any
 * order.
 */
using System.Linq;
using System.IO;

using EVRALIX.EFDC;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {

        // These statements declare module level variables... 

        public static void CardHeader_C60(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Each WriteLine appends Environment.NewLine, so the returned header always ends with
            // a line terminator.
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine("C60 | C60A | C60B SKIPPED OBJECTS SEE DOCUMENTATION");
            sw.WriteLine("C");
            sw.WriteLine("C     Verbose run-time print option for QA/QC purpose (and debugging)");
            sw.WriteLine("C     IVERB = 0 turn verbose print option off (default)");
            sw.WriteLine("C   = 1 turn verbose print option on");
            sw.WriteLine("C60   IVERB");
            sw.WriteLine("C60A    LLVERB");
            sw.WriteLine("C60B     IDRYCHK,  IVEGHT,  ILVCHK,  JLVCHK");
            // Only EEMS85 drops the C60C label. EEMS10, the default, and every other format value
            // write it.
            if (fileFormat != Constants.InputFormat.EEMS85)
                sw.WriteLine("C60C     MORPH_VERB");

            sw.WriteLine("C");
            // The column caption and the format are passed to TransportHeader, and whatever string
            // it returns becomes the last line of the block.
            sw.WriteLine(TransportHeader(model, "  VERBFN", fileFormat));
            // The out parameter is assigned only after every line is written, so the caller
            // receives the complete block in one string.
            header = sw.ToString();
        }

        /// <summary>
        /// Builds the dry-cell thickness header for C61. The model and format are used only for the
        /// optional C61A label and the trailing SedimentHeader line.
        /// </summary>
        public static void CardHeader_C61(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine("C61 | C61A SKIPPED OBJECTS SEE DOCUMENTATION");
            sw.WriteLine("C");
            sw.WriteLine("C     Initial Dry Cell Thickness");
            sw.WriteLine("C       HWETC =");
            sw.WriteLine("C       HDRYC =");
            sw.WriteLine("C61     HWETC   HDRYC");
            // Non-EEMS85 formats add a second label line listing HQQTOP, HQQBOT and DRY_EPSZ_MIN
            // after the C61 line.
            if (fileFormat != Constants.InputFormat.EEMS85)
            {
                sw.WriteLine("C61A    HQQTOP   HQQBOT   DRY_EPSZ_MIN");
            }

            sw.WriteLine("C");
            // The two-column caption "LCEN UCEN" goes through SedimentHeader rather than
            // TransportHeader, unlike C60.
            sw.WriteLine(SedimentHeader(model, "    LCEN     UCEN", fileFormat));
            header = sw.ToString();
        }

        /// <summary>
        /// Builds the units and advection-option header for C62. It is the only header in this
        /// group that ends on a card label instead of a helper-generated column line.
        /// </summary>
        public static void CardHeader_C62(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine("C62 | C62A | C62B SKIPPED OBJECTS SEE DOCUMENTATION");
            sw.WriteLine("C");
            sw.WriteLine("C         Units output format (apply to subroutine in ONLY_OUTPP.CPL)");
            sw.WriteLine("C     IDSI = 0 parameter display in W2 unit     (default)");
            sw.WriteLine("C          = 1 parameter display in English unit");
            sw.WriteLine("C       LOW_ORDER_ADVECTION =");
            sw.WriteLine("C       HIGH_ORDER_ADVECTION =");
            sw.WriteLine("C       FUDGE_FACTOR_B_SCALAR =");
            sw.WriteLine("C       FUDGE_FACTOR_B_VELOCITY =");
            sw.WriteLine("C       JDEBUG_INDEX = ");
            sw.WriteLine("C       SALT_VARIABLE_DENSITY =");
            sw.WriteLine("C       HVEC_TVD =");
            sw.WriteLine("C       MODIFY_DLL_SALT =");

            // The branches differ by format. EEMS85 writes only a C62A label. Any other format,
            // such as the default EEMS10, writes "C62 JHDMT JVEGT", a blank "C" line and then the
            // same fudge-factor columns under the label C62B.
            if (fileFormat == Constants.InputFormat.EEMS85)
            {
                sw.WriteLine("C");
                sw.WriteLine("C62A    FUDGE_FACTOR_B_SCALAR   FUDGE_FACTOR_B_VELOCITY");
            }
            else
            {
                sw.WriteLine("C62    JHDMT     JVEGT");
                sw.WriteLine("C");
                sw.WriteLine("C62B    FUDGE_FACTOR_B_SCALAR   FUDGE_FACTOR_B_VELOCITY");
            }

            header = sw.ToString();
        }

        /// <summary>
        /// Builds the precipitation, evaporation and ice water-balance header for C63.
        /// </summary>
        public static void CardHeader_C63(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine("C63  C63A  C63B  SEE DOCUMENTATION FOR SKIPPED OBJECTS");
            sw.WriteLine("C");
            sw.WriteLine("C      IPRCPO = 0 DO NOT use precipitation in water balance (default)");
            sw.WriteLine("C        = 1 DO USE precipitation in water balance");
            sw.WriteLine("C      IEVAPO = 0 DO NOT use evaporation in water balance (default)");
            sw.WriteLine("C         = 1 DO USE evaporation in water balance");
            sw.WriteLine("C      IIDO = 0 DO NOT include inflow/outflows in ICE water balance (default)");
            sw.WriteLine("C     = 1 DO USE inflow/outflows in ICE water balance");
            // The RADUCATION explanation is written only for non-EEMS85 formats. The column
            // caption on the TransportHeader line lists RADUCATION for every format.
            if (fileFormat != Constants.InputFormat.EEMS85)
                sw.WriteLine("C RADUCATION: 0 NO ICE -1 STATIC ICE +1 DYNAMIC ICE");

            sw.WriteLine("C");
            sw.WriteLine(TransportHeader(model, "    IPRCPO   IEVAPO   IIDO    RADUCATION", fileFormat));

            header = sw.ToString();
        }

        /// <summary>
        /// Builds the grid-parameter header for C64, with an optional C64A line and a trailing
        /// SedimentHeader line.
        /// </summary>
        public static void CardHeader_C64(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine("C64 | C64A SKIPPED OBJECTS SEE DOCUMENTATION");
            sw.WriteLine("C");
            sw.WriteLine("C       Basic grid parameters");
            sw.WriteLine("C       LCM = lateral freq domain layer number for implicit Coriolis treatment (was MMSL)");
            sw.WriteLine("C       LVC = vertical freq domain layer number for implicit vertical shear treatment");

            sw.WriteLine("C64     LCM     LVC");
            // EQVOLWASP is labelled only when the format is not EEMS85.
            if (fileFormat != Constants.InputFormat.EEMS85)
                sw.WriteLine("C64A    EQVOLWASP");

            sw.WriteLine("C");
            sw.WriteLine(SedimentHeader(model, "    SEDMORPH", fileFormat));
            header = sw.ToString();
        }

        /// <summary>
        /// Builds the time-group header for C65. The C65 label line is written for every format.
        /// </summary>
        public static void CardHeader_C65(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine("C65 | C65A | C65B SKIPPED OBJECTS SEE DOCUMENTATION");
            sw.WriteLine("C");
            sw.WriteLine("C     Time group");
            sw.WriteLine("C       IS2TIM=0 output time is in seconds (default)");
            sw.WriteLine("C             =1 output time is in iteration number");
            sw.WriteLine("C       ISOPTBACKUP=0 backup outputP file     (default) SKIPPED");
            sw.WriteLine("C             =1 DO NOT backup outputP file    SKIPPED");
            sw.WriteLine("C65     TCON    TBEGIN    NTC     NYHDP     NSTEPS    ISDYNSTP");
            // The C65B RAMPDAYS label is added only for non-EEMS85 formats. No C65A label line is
            // written in either case.
            if (fileFormat != Constants.InputFormat.EEMS85)
                sw.WriteLine("C65B     RAMPDAYS");

            sw.WriteLine("C");
            sw.WriteLine(TransportHeader(model, "    IS2TIM   ISOPTBACKUP", fileFormat));
            header = sw.ToString();
        }

        /// <summary>
        /// Builds the time-step-control header for C66, closing with a SedimentHeader line.
        /// </summary>
        public static void CardHeader_C66(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine("C66 | C66A | C66B | C66C SKIPPED OBJECTS SEE DOCUMENTATION");
            sw.WriteLine("C");
            sw.WriteLine("C  Time step control");
            sw.WriteLine("C NWAIT = WAIT TIME IN SECONDS BETWEEN OPERATIONS");
            sw.WriteLine("C GTEST = 60 GRID WRITE TEST  IN UNITS OF NWAIT");
            sw.WriteLine("C66     NWAIT   GTEST  STEST  TGE  TOUTFLUSH");

            // FLUSH_EVAP gets its own C66A label line only when the format is not EEMS85.
            if (fileFormat != Constants.InputFormat.EEMS85)
            {
                sw.WriteLine("C66A     FLUSH_EVAP");
            }

            sw.WriteLine("C");
            // The caption handed to SedimentHeader is the whole literal, including the tab
            // character and the trailing text after the curve column names.
            sw.WriteLine(SedimentHeader(model, "    CURVENODE   CURVEELEV   CURVECALA   CURVEDELA   CURVECVEA		C70B(I,2,J), C70B(I,3,J), C70B(I,4,J), C70B(I,5,J), C70B(I,6,J), I= 1,NWATERCN Needs 0", fileFormat));

            header = sw.ToString();
        }

        /// <summary>
        /// Writes a block labelled C70A and C70B. Neither model nor fileFormat is read, so every
        /// call returns identical text.
        /// </summary>
        public static void CardHeader_C66A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine("C70A | C70B SKIPPED OBJECTS SEE DOCUMEMNTATION");
            sw.WriteLine("C");
            sw.WriteLine("C70A IMWV NWATERV");
            sw.WriteLine("C70A IMWV NSBDXV NSBDYV KCURV XCSTLV YCSTLV XCEDLV YCEDLV XCORLV YCORLV");
            sw.WriteLine("C       NCSERV=0  (SKIPPED IN W2)");
            sw.WriteLine("C");
            // Unlike the lines above, the final line has no leading "C", only indentation before
            // the column name.
            sw.WriteLine("    NWATERV");

            header = sw.ToString();
        }

        /// <summary>
        /// Writes the C70B to C70E block. Its content is chosen by model.IsEFDC_GVC alone, and
        /// fileFormat is never read.
        /// </summary>
        public static void CardHeader_C66B(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine("C70C SKIPPED OBJECTS SEE DOCUMENTATION");
            sw.WriteLine("C");
            sw.WriteLine("C70C IDELS    ISDIE    ISDELH");
            sw.WriteLine("C70C NDELS    NDDELS   IGRUPD   ICUTS     OPEN_FD   CORR_FAC_FD");
            sw.WriteLine("C70C I         J       DELSD    DESHDD    TMSTR     TMEND");
            sw.WriteLine("C70C I         J       QCVD     EVAPD     RAINDD");
            sw.WriteLine("C70C       EVAPD     RAINDD");
            sw.WriteLine("C70B       NDELS     NDDELS");

            // When the flag is set, the C70D and C70E labels and an extra column line are inserted
            // before the column line that every model gets.
            if (model.IsEFDC_GVC == true)
            {
                sw.WriteLine("C70D       ICSBKP    ICMBKI   ICMBKR    ICMBKH    ICMBKZ    ICMBKAL   ICMBKSS");
                sw.WriteLine("C70E       J     KU    Z       ZG     USTRC   BLCLB       TAUSUB    TAUSUBB");
                sw.WriteLine("    FREE_CONV	K_INIT	UMAXB	JDRYCET	DP_THRESH	THETAICICE");
            }

            // This column line is written whatever the flag. Some of its names are separated by
            // tabs rather than spaces, and those tabs are kept in the output.
            sw.WriteLine("    CTURBB    BELV     BELBW     IBMECH    IBLTBY    TCBW	IDEL(I,J)    IS2DCY(I,J)	DELT2C(I,J)    ITBW1    FWBWMN     BWHOLD     Z0BW   IBDCHK	IBRKEN	WTRCMS");
            sw.WriteLine("C");

            // The closing line also depends on the flag. GVC models get "FC_T CONSOL_MIN", and
            // other models get the IDEL, IS2DCY, DELT2C and ITBW1 columns.
            if (model.IsEFDC_GVC == true)
            {
                sw.WriteLine("    FC_T	CONSOL_MIN");
            }
            else
            {
                sw.WriteLine("    IDEL(I,J)    IS2DCY(I,J)	DELT2C(I,J)    ITBW1");
            }

            header = sw.ToString();
        }

        /// <summary>
        /// Writes the C70F block. The flag picks between a long GVC version and a short version,
        /// and fileFormat is not read.
        /// </summary>
        public static void CardHeader_C67(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);
            sw.WriteLine("C70F   SKIPPED OBJECTS SEE DOCUMENTATION");
            sw.WriteLine("C");

            // The GVC branch adds extra C70F columns, more ISBAROCLINIC choices and a second
            // HWDRAG line. It also writes label lines for C86, C88, C89A, C90I to C90K and C96A to
            // C96C inside this one header.
            if (model.IsEFDC_GVC == true)
            {
                sw.WriteLine("C70F                     TSEDBEG   FBWFDBKRATEHI   PATCH_WIND  WINDSTTAU	WINDSTTCDSED	WINDSTRATTAU	WINDSTDELH  FREQ");
                sw.WriteLine("C     Baroclinic initial pressure term.");
                sw.WriteLine("C       ISBAROCLINIC=0 Original isopycnal formulation (EFDC Default)");
                sw.WriteLine("C                   =1 Variation of the official release");
                sw.WriteLine("C                   =2 Self-consistent approach");
                sw.WriteLine("C                   =3.3, 3.4, 4.3, 4.4  Equation of states");
                sw.WriteLine("C     HWDRAG = 5.65e-4 max wind drag coefficient @ 19 m/s      (from 1.5e-3 @ U10= 26.6 m/s ), NO STRESS ABOVE 19 m/s");
                sw.WriteLine("C     HWDRAG = 1.14e-3 max wind drag coefficient @ 30.5 m/s      (from 2.5e-3 @ U10= 63 m/s ),  NO STRESS ABOVE 30.5 m/s");
                sw.WriteLine("C     SMALLDEVIATION=  Profile deviation is too small so that it has impact on sediment. 0.1 for C64");
                sw.WriteLine("C86     JESOL");
                sw.WriteLine("C88 IPGF_NCAR IPGF_EDL ISBAROCLINIC HWDRAG ForceBal SMALLDEVIATION");
                sw.WriteLine("C89A MOUTH_LAT MOUTH_LON IBASE MONTH");
                sw.WriteLine("C90I UVMEAN VMEAN WMEAN WVMEAN WWMEAN WUVMEAN PATMEAN HDMEAN WSMEAN QCMEAN");
                sw.WriteLine("C90J PATMIN PATMAX WINDSTKUMIN  WINDSTKUMAX WINDSTKVMIN   WINDSTKVMAX  WINDSTKUVMIN WINDSTKUVMAX HDMIN  HDMAX  WSMIN   WSMAX   WINDSTKW4 WINDSTKWIN  QCMAX   QCMIN");
                sw.WriteLine("C90K HDANOM HDAAMP HDAFREQ HDAPHASE WSANOM WSAAMP WSAFREQ WSPHASE WINDSTKW4AMP WINDSTKW4PER WINDSTKW4PHASE");
                sw.WriteLine("C96A  HEATBALANCE IFETCH SWRATNF1 SWRATNF2 SWRATNF3 BOTTOM_ALBEDO WINDSPDCUTOFF  CLOUD_FILE_FREQ");
                sw.WriteLine("C96B  RFRACLAK EXTCS EXTNS EXTDOM EXTALG1 EXTALG2 EXTALG3 EXTGP EXTBOD");
                sw.WriteLine("C");
                sw.WriteLine("C96C  EXTAM EXTBM");
            } 
            else
            {
                // The non-GVC branch lists only ISBAROCLINIC options 0 and 1 and the single 19 m/s
                // HWDRAG line, with blank "C" lines between the groups.
                sw.WriteLine("C70F                    TSEDBEG  FBWFDBKRATEHI  PATCH_WIND   WINDSTTAU   FREQ");
                sw.WriteLine("C     Baroclinic initial pressure term.");
                sw.WriteLine("C");
                sw.WriteLine("C       ISBAROCLINIC=0 Original isopycnal formulation (EFDC Default)");
                sw.WriteLine("C                   =1 Variation of the official release");
                sw.WriteLine("C");
                sw.WriteLine("C     HWDRAG = 5.65e-4 max wind drag coefficient @ 19 m/s      (from 1.5e-3 @ U10= 26.6 m/s ), NO STRESS ABOVE 19 m/s");
            }

            header = sw.ToString();

        }

        /// <summary>
        /// Writes the C71 sediment and wave header. Both branches start with the same C71 label,
        /// and model.IsEFDC_GVC decides how many sub-cards follow.
        /// </summary>
        public static void CardHeader_C68(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            sw.WriteLine(strSeparator);

            // GVC models get labels C71C through C71G, with a blank "C" line before C71G. Other
            // models get only C71 and C71C, separated by a blank "C" line.
            if (model.IsEFDC_GVC == true)
            {
                sw.WriteLine("C71  		TSED    TSNDBEG fSW2D   hIDSE");
                sw.WriteLine("C71C  	IWAVFIELD	IWCAPADJ	FETCHDIR	IFTLEN	XFW	YFW	TSTOP");
                sw.WriteLine("C71D  	IFWCB	JFWC	IBEDX	JBEDY	FWBWMX	FWPRFT");
                sw.WriteLine("C71E  	ISTRESSTYPE	USTRMIN	CXPEB	CXPER	XPEXPB	XPEXPR	CEPTAUB	CEPTAUR");
                sw.WriteLine("C71F	IWBFDT	FACTOR4FDT	SLOPELIMIT	CSHFDT	HQCRIT	TSLPON	TAUTSLP	FSLIP	FRSTRESS");
                sw.WriteLine("C");
                sw.WriteLine("C71G	ISBFLC	CBFLC	HBFLC");
            } 
            else
            {
                sw.WriteLine("C71  		TSED    TSNDBEG fSW2D   hIDSE");
                sw.WriteLine("C");
                sw.WriteLine("C71C 		IWAVFIELD	IWCAPADJ	FETCHDIR	IFTLEN	XFW	YFW	TSTOP");
            }

            // No helper line is appended here, so the block ends with the last card label written
            // in the chosen branch.
            header = sw.ToString();

        }

    }
}
