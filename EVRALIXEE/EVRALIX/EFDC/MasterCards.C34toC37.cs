/*
 * Builds the fixed comment-header text that precedes cards 34, 35, 36, 36A, 36B and 37 in the EFDC
 * master input. Each method fills its own StringWriter, starting with the shared strSeparator
 * constant (brought in by the static using below), and hands back the finished text through its
 * out parameter. The lines vary only with fileFormat (EEMS85 against any other value) or with
 * model.IsEFDC_GVC, and cards 34 and 35 end with a line produced by TransportHeader or
 * SedimentHeader. No state is kept between calls, so the methods can run in any order.
 */
using System.IO;
using static EVRALIX.EFDC.Constants;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {

        /// <summary>
        /// Produces the card 34 header. The column-name lines depend on fileFormat, and the last
        /// line comes from TransportHeader, called with the same model and format and the literal
        /// "0". When no format is passed, EEMS10 is used, which takes the non-EEMS85 path.
        /// </summary>
        public static void CardHeader_C34(Model model, out string header, InputFormat fileFormat = InputFormat.EEMS10)
        {
            // The text is copied out with ToString before the using block ends, so disposing the
            // writer does not affect the returned header.
            using (StringWriter writer = new StringWriter())
            {
                writer.WriteLine(strSeparator);
                writer.WriteLine("C      Next  Time-Series  Book-keeping  Output  Temporal");
                writer.WriteLine("C");
                writer.WriteLine("C      Card   boundaries    parameters   control  averag");
                writer.WriteLine("C");
                writer.WriteLine("C<<     34   >>");
                writer.WriteLine("C                                  TIMESERIES CONTROL");
                writer.WriteLine("C");
                // Only EEMS85 leaves out the TAVB/TAVE column row. Any other format value, the
                // EEMS10 default included, writes it, so an EEMS85 header is one line shorter.
                if (fileFormat != InputFormat.EEMS85)
                    writer.WriteLine("C             TAVB      TAVE         NPP        NQWW       NASER      NSKIPD  ISTRM_PRT");
                writer.WriteLine("C          NTSWV     NTSER       NBCC      NTSWQ      TSTCNF      NWRS   ITPOUT_CTL");
                // WriteLine puts a line break after whatever TransportHeader returns. The header
                // therefore always ends with a newline, even when that text is empty.
                writer.WriteLine(TransportHeader(model, "0", fileFormat));
                header = writer.ToString();
            }
        }

        /// <summary>
        /// Has the same layout as card 34, with sediment column names in place of transport ones
        /// and SedimentHeader in place of TransportHeader for the last line.
        /// </summary>
        public static void CardHeader_C35(Model model, out string header, InputFormat fileFormat = InputFormat.EEMS10)
        {
            using (StringWriter writer = new StringWriter())
            {
                writer.WriteLine(strSeparator);
                writer.WriteLine("C      Next  Time-Series  Book-keeping  Output  Temporal");
                writer.WriteLine("C      Card   boundaries    parameters   control  averag");
                writer.WriteLine("C");
                writer.WriteLine("C<<     35   >>");
                // The format rule from card 34 applies here too: EEMS85 drops the TSVB/TSVE row
                // and every other format keeps it.
                if (fileFormat != InputFormat.EEMS85)
                    writer.WriteLine("C             TSVB      TSVE          NPS       NQWS      NSASER     NDSKIPD  ISSED_PRT");
                writer.WriteLine("C          NTSS      NTSSR       NBCS      NTSWQS     TSTCNFS      NWRSS  ITPOUT_SEDS");
                // SedimentHeader gets the same arguments as TransportHeader gets in card 34: the
                // model, "0" and the caller's fileFormat.
                writer.WriteLine(SedimentHeader(model, "0", fileFormat));
                header = writer.ToString();
            }
        }

        /// <summary>
        /// Produces the card 36 header for water-quality constituent transport. Two independent
        /// switches shape it: model.IsEFDC_GVC selects one block of option names, and fileFormat
        /// selects another.
        /// </summary>
        public static void CardHeader_C36(Model model, out string header, InputFormat fileFormat = InputFormat.EEMS10)
        {
            using (StringWriter writer = new StringWriter())
            {
                writer.WriteLine(strSeparator);
                writer.WriteLine("C      Next  ICM/Eutrophication  Time-Series  Book-keeping  Output  Temporal  Interface");
                writer.WriteLine("C      Card   model control      boundaries    parameters   control  averag    controls");
                writer.WriteLine("C");
                writer.WriteLine("C<<     36   >>");
                writer.WriteLine("C                                          WQ CONSTITUENT TRANSPORT");
                writer.WriteLine("C  IGLB  JWQ  IDTOX  ISFDXM   IKNETIC      IGC     NGCBCS                 KISRSET");
                writer.WriteLine("C  ISTOP IGC0  BEDBULK  ISFDBM    ARAMT       HSPG     NGCBCW      NTOX      KISR2");
                writer.WriteLine("C                                                          NGCBCT      NSED   NPROCDEF");
                writer.WriteLine("C          NTSWD     NTSED       NBCT      NTSWQD      TSTCNFD      NWRSD  ITPOUT_WQD");
                writer.WriteLine("C             TAWB      TAWE     NSTRW     NQWRW       NASERW      NDSKP   ISTWP_PRT");
                writer.WriteLine("C");
                writer.WriteLine("C          NPSTD     NQWRD     NASERD      NDSKIPD         NPD    ISTRPD");
                writer.WriteLine("C    GDZMIN     MBSTD   NPSONLY    NPUNIT");
                // For an EFDC_GVC model this writes 2 lines. The other path writes 5 lines, the
                // last three being bare "C". The GVC header is therefore three lines shorter at
                // this point, and everything after it shifts by that much.
                if (model.IsEFDC_GVC)
                {
                    writer.WriteLine("C    IWQEMTM           1              2            3");
                    writer.WriteLine("C     ISWCA        ISWNI           ISWP");
                }
                else
                {
                    writer.WriteLine("C    IWQEMTM    ISWCBL    ISFKNC    MALGTM    ISWAM      IS2TIM    IWQSKP    ISTOPAL");
                    writer.WriteLine("C    ISPALD     ISWCA    ISWCLB     ISWNH3    ISWPO4     ISWPIS    ISWCHL   ISWALGM");
                    writer.WriteLine("C");
                    writer.WriteLine("C");
                    writer.WriteLine("C");
                }
                writer.WriteLine("C");
                writer.WriteLine("C      TSALGC    ISWADPH   ISTOXANA   IDEBUG    ISWNO3     ISWNH4    ISISBA    ISNTX1");
                writer.WriteLine("C");
                // Both paths write three lines, so the line count matches either way. The EEMS85
                // rows leave out the IPH, ISTOPN and NXXXX column names, which shifts the columns
                // that follow them.
                if (fileFormat == InputFormat.EEMS85)
                {
                    writer.WriteLine("C      FRICBAR    IGROUND     IRITOX      IW2        IS2DT      ISOXIN   HABBSED    ISLFDX");
                    writer.WriteLine("C      IS2SPLIT   NACTIVEBL   ISPHWARN     ISWSSMX    ISWA       JSWALLC");
                    writer.WriteLine("C");
                }
                else
                {
                    writer.WriteLine("C      FRICBAR    IGROUND     IRITOX      IPH        IW2        IS2DT      ISOXIN   HABBSED    ISLFDX");
                    writer.WriteLine("C      IS2SPLIT   NACTIVEBL   ISPHWARN     ISWSSMX    ISWA       ISTOPN    JSWALLC    NXXXX     NXXXX   NXXXX");
                    writer.WriteLine("C");
                }
                writer.WriteLine("C      IS2TOX     ISLTAVG    ISPTM    ISBAFM      KISBA      ISBDFIL    IRUSTICORE   IS_1DC");
                writer.WriteLine("C      ISRHO      ISTRSS    ISDIFF2     ISALTS    TITR");
                // This run of seventeen bare "C" lines, together with the one before it, is
                // written on every call whatever the model or format.
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                // Both branches write an identical single "C" line, so the header's final line is
                // the same for EEMS85 and for every other format.
                if (fileFormat == InputFormat.EEMS85)
                {
                    writer.WriteLine("C");
                }
                else
                {
                    writer.WriteLine("C");
                }
                // ToString gathers every line written so far. Each ends with the writer's newline,
                // which is Environment.NewLine by default.
                header = writer.ToString();
            }
        }

        /// <summary>
        /// Produces the card 36A header for toxic contaminant transport. Every line is a literal
        /// written unconditionally, so every call yields the same text.
        /// </summary>
        public static void CardHeader_C36A(Model model, out string header, InputFormat fileFormat = InputFormat.EEMS10)
        {
            using (StringWriter writer = new StringWriter())
            {
                writer.WriteLine(strSeparator);
                writer.WriteLine("C      Next    Sediment Diagenesis      Time-Series  Book-keeping  Output  Temporal  Interface");
                writer.WriteLine("C      Card    model control            boundaries    parameters   control  averag    controls");
                writer.WriteLine("C");
                writer.WriteLine("C<<     36A  >>");
                writer.WriteLine("C                                          Toxic Contaminant Transport");
                // The trailing space inside this literal is part of the output and is kept as
                // written.
                writer.WriteLine("C  JTOX  ISMUD ");
                writer.WriteLine("C         NTSWTD     NTSTXD      NBCTXD     NTSWQTD     TSTCNFTD  NWRSTXD  ITPOUT_WQTXD");
                writer.WriteLine("C            TAWTB      TAWTE    NSTRTXW     NQWTXW     NASERTXW   NDSKPTX   ISTWP_TXD");
                writer.WriteLine("C");
                writer.WriteLine("C         NPSTXD     NQWTXD    NASERTXD    NDSKPTXD        NPD    ISTPXD");
                writer.WriteLine("C");
                writer.WriteLine("C         IDELTU      IDELTL    IDELDWBAM");
                writer.WriteLine("C         IPARTW      IPARBW    ISCALCDIST   DSLLC      SEDK             ISGEOM");
                writer.WriteLine("C         IPMNTX     TLTXDMAX");
                writer.WriteLine("C         ITXSTR     ITXOUT    NOPTMAX      ITERNITRA");
                writer.WriteLine("C");
                // This row puts 1, 2 and 3 under the ITXSTR label, unlike the name-only rows
                // around it.
                writer.WriteLine("C         ITXSTR           1              2             3");
                writer.WriteLine("C          ISTNC          ISO2       IEPSECH       IDNOTRIT       IDNOSRPG       IPARWS");
                writer.WriteLine("C      ISTMP      ISALW");
                writer.WriteLine("C      ISDECAY      ISODIS        ISNH3        ISCO2");
                writer.WriteLine("C       UMCDF       UPCDF        URCDF        UGCDF        UCCDF        UBCDF        UDCDF");
                writer.WriteLine("C       UACDF       UECDF        UFCDF        UCH4");
                writer.WriteLine("C        UOMT");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                // The header ends after five bare "C" lines, written the same way on every call.
                header = writer.ToString();
            }
        }

        /// <summary>
        /// Produces the card 36B header for Hg constituent transport. Like card 36A, it is a fixed
        /// sequence of literal lines with no branches.
        /// </summary>
        public static void CardHeader_C36B(Model model, out string header, InputFormat fileFormat = InputFormat.EEMS10)
        {
            using (StringWriter writer = new StringWriter())
            {
                writer.WriteLine(strSeparator);
                writer.WriteLine("C      Next  Sediment diagenesis  Time-Series  Book-keeping  Output  Temporal  Interface");
                writer.WriteLine("C      Card  model control        boundaries    parameters   control  averag    controls");
                writer.WriteLine("C");
                writer.WriteLine("C                                          Hg Constituent Transport");
                writer.WriteLine("C      JHEM     ISTAVGH    IUTRAN    IHGEPS     ISADPM0     ISADPM1   ISADPM2   ISADPH3     ISPH");
                writer.WriteLine("C                            ISBIO     KISPG      IHGDF      ISDH       ISCL       ICFMET    ISRESUSP");
                // The trailing spaces in this literal are written out as part of the header line.
                writer.WriteLine("C                    ISODP   ISODIS      ISDOS      ISDPREC    ISDRDOC    ISKDOX      ISWDOC  ");
                writer.WriteLine("C                    ISDLABILE ISDMFTN  ISDOUT      ISTGOUT    ISDPOCS1   ISDPOCS2   ISDPOCX   ISDDOC");
                // These two rows repeat the time-series and bookkeeping column names that card 36A
                // uses for toxics.
                writer.WriteLine("C         NTSWTD     NTSTXD      NBCTXD     NTSWQTD     TSTCNFTD  NWRSTXD  ITPOUT_WQTXD");
                writer.WriteLine("C            TAWTB      TAWTE    NSTRTXW     NQWTXW     NASERTXW   NDSKPTX   ISTWP_TXD");
                writer.WriteLine("C");
                writer.WriteLine("C         NPSTXD     NQWTXD    NASERTXD    NDSKPTXD        NPD    ISTPXD");
                writer.WriteLine("C");
                writer.WriteLine("C    UM       UP       UR       UG        UC       UB       UD       UA       UE");
                writer.WriteLine("C    UF");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                header = writer.ToString();
            }
        }

        /// <summary>
        /// Produces the card 37 header. Its lines change only with model.IsEFDC_GVC, which is
        /// tested in two places: near the top and again at the end.
        /// </summary>
        public static void CardHeader_C37(Model model, out string header, InputFormat fileFormat = InputFormat.EEMS10)
        {
            using (StringWriter writer = new StringWriter())
            {
                writer.WriteLine(strSeparator);
                writer.WriteLine("C      Next  ICM/Eutrophication  Sediment diagenesis  Sediment Bed");
                writer.WriteLine("C      Card   model control         model control    bedgen");
                writer.WriteLine("C");
                // A GVC model gets a single IWQEMT1M row. Other models get two rows with eight
                // names. A GVC header is therefore one line shorter from this point on.
                if (model.IsEFDC_GVC)
                {
                    writer.WriteLine("C    IWQEMT1M");
                }
                else
                {
                    writer.WriteLine("C    IWQEMT1M    ISALGO    ISWCAS    ISBIO");
                    writer.WriteLine("C    ISKGO      ISFUG      ISDH      ISCL");
                }
                writer.WriteLine("C    ISDECAY    ISRESUSP    ISODP      ISODIS      S2WC_DCWC");
                writer.WriteLine("C    ISPHW      ISALMET     ISAPSED");
                writer.WriteLine("C    ISG3D      ISPHST      ISDLABILE   ISNO3P      ISNH4O     ISNH4P    ISCO2P    ISWSPT");
                writer.WriteLine("C    ISWSNH3    ISWSNH4     ISWSPO4     ISWSPH      ISWSDI     ISWSSA    ISWSCH");
                // Twenty-three bare "C" lines follow, and they are the same for every model.
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                writer.WriteLine("C");
                // Each branch writes exactly one line. GVC models get the ISWST/ISWRSC/ISGVCRLIMIT
                // names and others get a bare "C", so this final branch does not change the line
                // count.
                if (model.IsEFDC_GVC)
                {
                    writer.WriteLine("C    ISWST      ISWRSC      ISGVCRLIMIT");
                }
                else
                {
                    writer.WriteLine("C");
                }
                header = writer.ToString();
            }
        }
    }
}
