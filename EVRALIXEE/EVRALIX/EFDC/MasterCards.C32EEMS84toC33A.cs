/*
 * Builds the column-title header text for cards C32, C32A, C32B, C33 and C33A of the main model
 * input file. Each static method appends a separator line from strSeparator, fixed title lines and
 * runs of blank lines to a fresh StringWriter, then returns the text through its out parameter.
 * The methods share no state except strSeparator and the model values they read, so they can be
 * called in any order. Which title lines appear depends on model flags and counts, and for C33 on
 * fileFormat. C32A, C32B and C33A return an empty string when their condition fails.
 */
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// This class is a designated collection of methods that collect
    /// text strings to be written to the main model input file.
    /// </summary>
    public partial class MasterCards
    {

        /// <summary>
        /// Writes the Card's header and titles to a string variable
        /// </summary>
        /// <param name="model">model object</param>
        /// <param name="header">output string</param>
        /// <param name="fileFormat">file format - default is EEMS 10 files</param>
        public static void CardHeader_C32_EEMS84Format(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Each WriteLine appends the text plus the writer's newline, so the returned header
            // ends with a line break after its last (often blank) line.
            StringWriter sw = new StringWriter();

            // The separator is written unconditionally here, so the C32 header is never empty,
            // unlike the C32A, C32B and C33A headers.
            sw.WriteLine(MasterCards.strSeparator);
            // Title lines are literal text copied into the file; any change to spelling, spacing
            // or commas changes the written file exactly.
            sw.WriteLine("C32    ISHDMF,ISGWIE,IFLOW,ISTRAN,ISACCT,ISPD,ISFDGA,ISCDGA,ISSDGA,ISTOX,ISLRPM,ISPRTR,ISMORF");
            sw.WriteLine("C32a   ISPTPE,ISMTPE,ISHPIE,ISDPIE,ISLPIE,OUTITR,OUTSCR,ISJSTK,ISICE,IGRID,ISSDBC,ISHDRY,ISLPG");
            sw.WriteLine("C32b   ISDLPT,ISWASP,ISWASC,ISMUD,ISGEOREF,ISICM,ISFARM,ISDLPT,ISFLXw,IDXCHK,ISMRST,ISRCTANG,ISCHANWID");
            sw.WriteLine("C32.1  WINDM,HEATM,SRON,SLITE,RIBACKG,RIBACKR,REVC,IOBCM,IOBCS,ICLRCELL,IOFFSET,NOFFSET,UHEPSING,BHEPSING");
            sw.WriteLine("C32.2  IGD,JGD,ILHMASK,ICALENDAR,INCD,ISPD,ISWCNW,ISWIND,ISTOPT,ISTITER,ISDVWTD,IDPROP,ISNORTH");
            sw.WriteLine("C32.3  ISICMVB,AFDCGW,ISDCGWF,ISCWASB,RCBASE,IDDMTD,ISQGWUSER,ISTREF,NHYDROPE,ISITRUS,IPSI,ISRPPM,ISDEBUG");
            // Blank lines are real empty lines in the header; their count is part of the fixed
            // block layout, so adding or removing one shifts every following line of the block.
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            // C32.4 and C32.5 plus six blank lines are emitted only for non-GVC models, so a
            // non-GVC header is eight lines longer at this point.
            if (model.IsEFDC_GVC == false)
            {
                sw.WriteLine("C32.4  NEVSMX,IEVSREST,INEVSSV,ISEVSTIMECHECK,DEFPF, NCELLEVSPRINT,IEVSCONJ,EVSRAMPTUNDEF,IEVS2020,IEVS2015,IEVS2010");
                sw.WriteLine("C32.5  IEVS2005,NEVSBLGS,NEVSBZLGS,NEVSWQLGS,NEVSEUFGS,NEVSTRLGS,NEVSORLGS,IEVSSP,UEVSCONJ,IEVSA,NEVSHCAL");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
            }
            // From C32.6 through C33.1 the title lines are the same for every model type.
            sw.WriteLine("C32.6  ISLFIL,dummy,dummy,dummy,dummy,dummy,dummy,dummy,dummy,dummy,dummy,dummy,ISBATH(currently not output)");
            sw.WriteLine("C32.7  ISMCS,TMC_UNIT,dummy,dummy,dummy,dummy,dummy,dummy,dummy,dummy,dummy,dummy,dummy,ISACDC");
            sw.WriteLine("C32.8  ISTBARR,FTMCMX,TMCRMX,FTMCCR,FTMCBE,TMCRBE,ISTMC5,FTMC50,TICOQAR,FTIC,ISNONCNV,ISTEMST,FTCMSN");
            sw.WriteLine("C32.9  AZBR,NPBSYN,PORBW,YERBSS,INVKBTH,TSILL,FSKBTH,XPOS_BTHY,YPOS_BTHY");
            sw.WriteLine("C33    NASER,ILTQOPT");
            sw.WriteLine("C33.1  ISDSFWALR,ISMFIA,ISTOPTALR,ISRPALT,ISPIX,ISEADV,ISTRPD,ISTAB,ISBLEND,JSLD,JDLD");
            // For GVC, C33.2 to C33.5 take four title lines plus ten blanks (14 lines); otherwise
            // C33.4's fields are folded into C33.5, giving three title lines plus fifteen blanks
            // (18 lines).
            if (model.IsEFDC_GVC)
            {
                sw.WriteLine("C33.2  IALR_NSMY_EQ_KEFDC,ISKEFDC_AL2ND,ISKEFDC_ZTFR2SUB,ISKEFDC_ZTFR2SUB_DRYSUB");
                sw.WriteLine("C33.3  UALR_VMIN_PIPE,DALR,UALR_VMINSS,UALR_ANGLE,AREAC_MIN");
                sw.WriteLine("C33.4  DALR_MULT_FACT,ISBK_FLOW");
                sw.WriteLine("C33.5  ISGATE_TCUAL,TCQGTALR,TCQGREALR,TCQGDAMP,TDAMPTAL,TRESTAL");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
            }
            else
            {
                // C33.2 and C33.3 match the GVC branch word for word; only the C33.4/C33.5 layout
                // and the blank count differ.
                sw.WriteLine("C33.2  IALR_NSMY_EQ_KEFDC,ISKEFDC_AL2ND,ISKEFDC_ZTFR2SUB,ISKEFDC_ZTFR2SUB_DRYSUB");
                sw.WriteLine("C33.3  UALR_VMIN_PIPE,DALR,UALR_VMINSS,UALR_ANGLE,AREAC_MIN");
                sw.WriteLine("C33.5  ISGATE_TCUAL,TCQGTALR,TCQGREALR,TCQGDAMP,TDAMPTAL,TRESTAL,DALR_MULT_FACT,ISBK_FLOW");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
            }

            // The whole accumulated text becomes the out value; the writer is not reused after
            // this.
            header = sw.ToString();
        } //C32_EEMS84Format

        /// <summary>
        /// Writes the Card's header and titles to a string variable
        /// </summary>
        /// <param name="model">model object</param>
        /// <param name="header">output string</param>
        /// <param name="fileFormat">file format - default is EEMS 10 files</param>
        public static void CardHeader_C32A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            // Both conditions must hold. If NHYDST is zero or negative, or the model is not
            // EVRALIX, the header is an empty string and no separator is written.
            if (model.NHYDST > 0 && model.IsEFDC_EVRALIX)
            {
                // The separator is inside the condition, so a skipped card leaves no trace in the
                // file at all.
                sw.WriteLine(MasterCards.strSeparator);
                // When written, the block is the separator, three C32a title lines and
                // twenty-three blank lines, 27 lines in total.
                sw.WriteLine("C32a   TDSTMN(KSTTDS),MCMD(KSTCMD),TTDSMN(MLSTTDS),TVOLMN(MLSTVOL)");
                sw.WriteLine("C32a   HMINCRK,KCBITP,KSTSRCQ,KSTHDS ");
                sw.WriteLine("C32a   THDSMN(KCBITP),NFLUSHING,NFLUSH(IFLUSH),ISTCMDD");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
            }
            header = sw.ToString();
        }//C32A

        /// <summary>
        /// Writes the Card's header and titles to a string variable
        /// </summary>
        /// <param name="model">model object</param>
        /// <param name="header">output string</param>
        /// <param name="fileFormat">file format - default is EEMS 10 files</param>
        public static void CardHeader_C32B(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            // Only a positive NQCTL produces this block; with NQCTL of zero or less the header is
            // an empty string and no separator is written.
            if (model.NQCTL > 0)
            {
                sw.WriteLine(MasterCards.strSeparator);
                // These titles use '|' between names instead of the commas used by the other
                // cards, and the text is written exactly as given.
                sw.WriteLine("C32b   NSTARTQC|QCCTLSTX|NOSTPTXGO|IQCGW");
                sw.WriteLine("C32b     CURTIM|QCRAMPUP|QCRAMPDN| NLAYINACT");
                sw.WriteLine("C32b     TCQGTMECH|TCQGXMECH|QGDAMPMECH|TDAMPMECH|TRESMECH");
                sw.WriteLine("C32b     QGTRYNUM|DTQGTRY|QCGWMRGQX|QCTRDYSX");

                // DQC, QCTLTARG, QCTLTOL and ZQCTRT each get their own title line; two of them
                // keep a trailing space in the output.
                sw.WriteLine("C32b     DQC");
                sw.WriteLine("C32b     QCTLTARG ");
                sw.WriteLine("C32b     QCTLTOL ");
                sw.WriteLine("C32b     ZQCTRT");
                // QCTLCON is followed by space-separated names on a single line rather than a
                // comma list.
                sw.WriteLine("C32b     QCTLCON  EXH_O2 EXH_CO2 EXH_N2 EXH_H2O EXH_Ar EXH_SO2 EXH_N2O EXH_HCl EXH_F EXH_Hg AIR_H2O AIR_Ar");
                // With the separator and nine title lines, these fourteen blanks make the C32B
                // block 24 lines long.
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
            }
            header = sw.ToString();
        } //C32B

        /// <summary>
        /// Writes the Card's header and titles to a string variable
        /// </summary>
        /// <param name="model">model object</param>
        /// <param name="header">output string</param>
        /// <param name="fileFormat">file format - default is EEMS 10 files</param>
        public static void CardHeader_C33(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            // The C33 header is always written, whatever the model holds; only its tail depends on
            // fileFormat.
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("C33    NQSIJ,NQCTLT,IQCPOUT,NQTHIN,QWCTLON,NQTDCK");
            sw.WriteLine("C33.1  IQWCT,JQWCT,NQCTLQ,KQWQWR,KQWIDWR,NQSER,NQCTLU");
            sw.WriteLine("C33.2  NQWRV,NQWRPQ,NQWRSR,NQWRGD,ISRWDH,ISWRDO,ISCDWV,ISCPSC,ISWRST,ISCLMT");
            sw.WriteLine("C33.3  QCTL,START,END,ELDPI(0),ELDP1(0),DENSI(0),DENS1(0),");
            sw.WriteLine("C33.4  IWRWQ,JWRWQ,KWRWQ,WRWQID,WRWQNAME,WPSTRT,WPNDEN,WPPCTP,WRSSTP,WRSSNO,QWRVMD,QWRPQD,QWRSRD,QWRGDD,WQWRVM,WQWRPQ,WQWRSR,WQWRGD");
            sw.WriteLine("C33.5  IQSER,JQSER,WSSER,WSSERINF,WSEER,WEEERINF");
            // Two title lines share the C33.6_7 label, one for withdrawal/diversions and one for
            // return flows, with the same field list.
            sw.WriteLine("C33.6_7  Withdrawal/Diversions: IQCTLU,JQCTLU,KQCTLU,QCTLUID,QCTLUNAME,QCTLU_INFO,TDWRD,DLV,DSMAX");
            sw.WriteLine("C33.6_7         Return Flows: IQCTLU,JQCTLU,KQCTLU,QCTLUID,QCTLUNAME,QCTLU_INFO,TDWRD,DLV,DSMAX");
            sw.WriteLine("C33.8  QCTU,SCTU,PCTU,CCTU,HCTU,DLONCTU,DELHCTU,DLATCTU");
            // Fourteen blank lines follow C33.8 in every format.
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            sw.WriteLine("");
            // For EEMS85 the tail is two lines, C33.9 and C33.10, the second holding only
            // NQWRSERPIPES; every other format, including the default EEMS10, writes one merged
            // C33.10 line plus two blanks, so it is one line longer.
            if (fileFormat == Constants.InputFormat.EEMS85)
            {
                sw.WriteLine("C33.9  IQWRD,JQWRD,KQWRD,IQSERD,JQSERD,QWRPPD,QWRPSD,QSERPD,QSERPSD");
                sw.WriteLine("C33.10 NQWRSERPIPES");
            }
            else
            {
                // The field names match the EEMS85 C33.9 line, with NQWRSERPIPES appended at the
                // end.
                sw.WriteLine("C33.10 IQWRD,JQWRD,KQWRD,IQSERD,JQSERD,QWRPPD,QWRPSD,QSERPD,QSERPSD,NQWRSERPIPES");
                sw.WriteLine("");
                sw.WriteLine("");
            }

            // For EEMS10 the header is the separator, ten title lines, fourteen blanks and three
            // tail lines, 28 lines in total.
            header = sw.ToString();
        } //C33

        /// <summary>
        /// Writes the Card's header and titles to a string variable
        /// </summary>
        /// <param name="model">model object</param>
        /// <param name="header">output string</param>
        /// <param name="fileFormat">file format - default is EEMS 10 files</param>
        public static void CardHeader_C33A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();

            // Both conditions must hold. If NQWR is zero or negative, or the model is not
            // EVRALIX, the header is an empty string.
            if (model.NQWR > 0 && model.IsEFDC_EVRALIX)
            {
                // When written, the block is the separator, thirteen title lines all labelled C33
                // and four blank lines, 18 lines in total.
                sw.WriteLine(MasterCards.strSeparator);
                sw.WriteLine("C33    ISCFCW_ISQCTLQ ISDRYCFCW_ZTFR TQWCPB QWQWCD QCTLGS ");
                sw.WriteLine("C33    NRLOCAL ");
                // Several titles keep a trailing space, which is written to the file as is.
                sw.WriteLine("C33    ILG,JLG,KLG,QREGD,TQREGD,QREGDA,QREGA,KQZLVL_LIPITR,EFILL_ERUT_PONDWSP_ELFIXG ");
                sw.WriteLine("C33    ILG,JLG,KLG,QGW,QREGD,FXSQGW,ELQGW ");
                sw.WriteLine("C33    MCS_GWUA,MCS_INITVOL,E_MCS_INITSTG,ELMMIN_MCS,DPMMIN_MCS,DPMMAX_MCS,EMCSNORTH,EMCSSOUTH,EMCSEAST,EMCSWEST,EMCSBTM,EMCSTOP ");
                sw.WriteLine("C33    NOUTSTA ");
                sw.WriteLine("C33    STANAME,M1,M2,M3,M4 ");
                sw.WriteLine("C33    NLGSTA ");
                sw.WriteLine("C33    IWTS_LGSTA,JWTS_LGSTA,KWTS_LGSTA,TMIN_LGSTA,TMAX_LGSTA ");
                // The single-argument WriteLine does no format parsing, so the '%' characters are
                // written literally.
                sw.WriteLine("C33    Q_MINCON,Q_MAXCON,N%_MINCON,N%_MAXCON,P%_MINCON,P%_MAXCON ");
                sw.WriteLine("C33    IQCEST ");
                sw.WriteLine("C33    IWTS_CEST,JWTS_CEST,KWTS_CEST,BASE_CEST_CMS,TARG_CEST_NAC,TARG_CEST_PAC ");
                sw.WriteLine("C33    WACCEST,SYRCEST_NAK,CY_CEST_NAK,CY3_CEST_NAK ");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
                sw.WriteLine("");
            }
            // An empty string is returned when the condition fails, so callers that concatenate
            // headers simply add nothing for this card.
            header = sw.ToString();
        }//C33A
    }
}
