/*
 * Builds the fixed comment text placed ahead of cards C7 through C11B of a model input file and
 * hands each block back through an out string. Every method starts a new StringWriter, writes the
 * class's strSeparator line, then literal heading and example-value lines that all begin with "C",
 * and finally returns the writer's text. The literal values are never formatted from the model.
 * The model is read only to pick between line variants, through IsEFDC_GVC and, in CardHeader_C10,
 * Grid.IGRIDV. No state is kept between calls, so the methods can run in any order and repeat
 * calls give the same text for the same model flags.
 */
using System.IO;

using Newtonsoft.Json;

namespace EVRALIX.EFDC
{
  public partial class MasterCards
  {

    /// <summary>
    /// Writes the C7 block: separator, a column ruler, three heading/value pairs, a closing star
    /// rule, then blank "C" lines whose count depends on the grid type. Model must not be null,
    /// because IsEFDC_GVC is read.
    /// </summary>
    public static void CardHeader_C7(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      // Collects the block in memory. WriteLine appends the platform newline after every line, so
      // the returned header always ends with a newline.
      StringWriter bw   = new StringWriter();
      // The separator comes first in every block built in this class part, so each card's text
      // starts with the same marker line.
      bw.WriteLine(strSeparator);
      // These four lines act as a column ruler. The star rule and the digit rows let a reader line
      // up the fixed-width fields in the rows below.
      bw.WriteLine("C                          *******|*********|*********|*********|*********|*********|*********|*********|*********|*********|");
      bw.WriteLine("C     [REMAIN]_______________1_________2_________3_________4_________5_________6_________7_________8_________9_________0");
      bw.WriteLine("C0000 2345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012");
      bw.WriteLine("C                          *******...*********|*********|*********|*********|*********|*********|*********|*********|");
      // Each heading line is followed by one line of sample values; both are literal text copied
      // as written.
      bw.WriteLine("C      LVC   LHC=1   LVCDS   LHCDS      SHP      SNP     SNPD    STDATE   BEDELM   TSEDDIA   TSEDZO    VDRISO    TBBW");
      bw.WriteLine("C 24000  4513     1       1       1   30000.   30000.   30000.  2021052  0.00500  0.015000  0.000700  0.145059  13.80");
      bw.WriteLine("C     FWIND     LSLC    ISTL    ISPD     ISTR  ISCDMFP     NDM   TISPFP    ESLLIM  ESLTIMON   ESLATMI  ESLATMX  ISLTMD");
      bw.WriteLine("C 534 2.3000        0       0       2       2       0    2     12    366.00    31.100    14400.0   0.00005 0.000250  0");
      bw.WriteLine("C      NOS     ISNC      IINTSO   ISEDVDT    ISTOPT   ISBEDGW   NBYTE   IWRTCR    NUMCOL     NROW      NEQN     ISGVC");
      bw.WriteLine("C 8302     2         1         1      2      2      0         4       8      4513  9262801  5552734  23190537  ");
      bw.WriteLine("C*******|*********|*********|*********|*********|*********|*********|*********|*********|*********|*********|*********|");
      // Four blank lines are always written. The branch then adds three for GVC models or six
      // otherwise, so the block ends with 7 or 10 blank lines.
      bw.WriteLine("C");
      bw.WriteLine("C");
      bw.WriteLine("C");
      bw.WriteLine("C");
      if (model.IsEFDC_GVC)
      {
        bw.WriteLine("C");
        bw.WriteLine("C");
        bw.WriteLine("C");
      }
      else
      {
        bw.WriteLine("C");
        bw.WriteLine("C");
        bw.WriteLine("C");
        bw.WriteLine("C");
        bw.WriteLine("C");
        bw.WriteLine("C");
      }
      // ToString returns everything written so far, separator included; header is assigned only
      // here, after the last line.
      header = bw.ToString();
    }

    //8
    public static void CardHeader_C8(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      // Builds the C8 block: separator, four heading/value pairs, then blank lines. The model is
      // read only for its IsEFDC_GVC flag.
      StringWriter bw = new StringWriter();
      bw.WriteLine(strSeparator);
      bw.WriteLine("C     MAXSTEP   MAXITR   NONSTD    ISDRY    ISICE    ISLOG     F10       EPS   TOLTH   TOLTRN");
      bw.WriteLine("C 600 7000          50      100        0        0        1      3.6   1.1E-7   0.050      1.0");
      bw.WriteLine("C      ICTBC     ICSORC        MC     MCD    ICPLUME   MDMCDI     NCYCG     ITAU      ISEE");
      bw.WriteLine("C 510      110       100       100       20        0       20        10        8         1 ");
      bw.WriteLine("C      MIA      MAE       IAL     SUGM      ISKIN   BLMNMN  KISEDEL  KOSED  MALGAE  MELBST");
      bw.WriteLine("C 841974431 251735249 179306089 421724157 118935205 19201552    511     10   9832       3");
      bw.WriteLine("C      ISTOPT   ISBEDGW     BLMNMN    CDMNMN   ISICOMP  KISEDEL   KOSED  MALGAE  MNMALGAE");
      bw.WriteLine("C       2         1      1.0000     0.5e-3        0        1       10     500   40       ");
      bw.WriteLine("C    ISICOMP	  IUNION    ISLEN    ISCS     ISCSA    ISCSXT    ISCSXS     ISQVSV   ISQVDG   ISWQLV  WQPM25OP");
      // This value row is literal text like the others; it is not computed from the model.
      bw.WriteLine("C 868717942 217179454 632547115 -1116334181 56801510 -392587140 3772480 0 536871003 135028740      6      0");
      bw.WriteLine("C");
      bw.WriteLine("C");
      bw.WriteLine("C");
      // Non-GVC models get one extra blank line here.
      if (!model.IsEFDC_GVC)
      {
        bw.WriteLine("C");
      }
      bw.WriteLine("C");
      // Either branch writes one blank "C" line. The C8 block therefore ends with five blank lines
      // for GVC models (3 + 1 + 1) and six otherwise (3 + 1 + 1 + 1).
      if (model.IsEFDC_GVC)
      {
        bw.WriteLine("C");
      }
      else
      {
        bw.WriteLine("C");
      }
      header = bw.ToString();
    }

    /// <summary>
    /// Builds the C8A block. It is private, so only other members of the partial MasterCards class
    /// can call it. It writes the ruler, heading/value rows, an IFSUD heading with its value row
    /// chosen by grid type, then an ICTBC and ICPT section.
    /// </summary>
    private static void CardHeader_C8A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      StringWriter bw = new StringWriter();
      bw.WriteLine(strSeparator);
      bw.WriteLine("C                          *******|*********|*********|*********|*********|*********|*********|*********|*********|*********|");
      bw.WriteLine("C     [REMAIN]_______________1_________2_________3_________4_________5_________6_________7_________8_________9_________0");
      bw.WriteLine("C0000 2345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012");
      bw.WriteLine("C                          *******|*********|*********|*********|*********|*********|*********|*********|*********|*********|");
      bw.WriteLine("C     WQPM25OP                                 IRESTC   IDTCHTS");
      bw.WriteLine("C         6");
      bw.WriteLine("C                                  IHSGD     IHSBW      DPIN     VPIN   ISBINT   ISVINT    XADDP    YADDP    XVADDV    YVADDV");
      bw.WriteLine("C                                      0         0   1.0000   1.0000        0        0    0.000   0.0000       0.000       0.000 ");
      bw.WriteLine("C                                   PDGMD     PDGMW    PDGMDC  ISFSDV  ISFSWE  NDLMNQ  PTLDFLMF  IAFSION    IACBM");
      bw.WriteLine("C                                     0.00      0.00 0.0000E+00       2       1       1  1.1500E-3         0        1");
      bw.WriteLine("C                                    IFSUD     IFSUW     ISGEN     IFLOW     IGRNT     INCC     ISRNI");
      bw.WriteLine("C");
      bw.WriteLine("C");
      bw.WriteLine("C");
      bw.WriteLine("C");
      bw.WriteLine("C");
      // Five blank lines are always written before this point. Non-GVC models get two more, and
      // one more follows for both.
      if (!model.IsEFDC_GVC)
      {
        bw.WriteLine("C");
        bw.WriteLine("C");
      }
      bw.WriteLine("C");
      // The value row under the IFSUD heading depends on the grid type, and the two rows differ
      // only in their third field. The non-GVC branch also adds a trailing blank line.
      if (model.IsEFDC_GVC)
      {
        bw.WriteLine("C                                         0         0         5         0         0         0         0");
      }
      else
      {
        bw.WriteLine("C                                         0         0         3         0         0         0         0");
        bw.WriteLine("C");
      }
      bw.WriteLine("C       ICTBC   ICQSBK     ICORE    ICLIPM   ICLIPMD     ISWC   ISTRKC      ICLE     ICLIB     NSEDF       WSBL     NSLTBC");
      bw.WriteLine("C 550      110       110       100        10         0         0        20         0         0         5  0.000 ");
      bw.WriteLine("C       ICPT");
      bw.WriteLine("C         0");
      bw.WriteLine("C");
      bw.WriteLine("C");
      bw.WriteLine("C");
      // Both branches write one blank line, so the block ends with four blank lines either way.
      if (!model.IsEFDC_GVC)
      {
        bw.WriteLine("C");
      }
      else
      {
        bw.WriteLine("C");
      }
      header = bw.ToString();
    }

    /// <summary>
    /// Builds the C9 block, which is private to MasterCards. A shared first heading/value pair is
    /// written, then one of two heading sets depending on the grid type, then a closing ICISTRWQ
    /// pair that every model gets.
    /// </summary>
    private static void CardHeader_C9(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      StringWriter bw = new StringWriter();
      bw.WriteLine(strSeparator);
      bw.WriteLine("C      IWSEDT                               IWQCC     IWQCDAMP");
      // Verbatim string; it holds no escape sequences, so it is written exactly as shown.
      bw.WriteLine(@"C          1                                     40          150 ");
      // Non-GVC models get the ISITR, ICONT, NTSOB and ISDRST rows. GVC models get an NPCYC/ITNWQ
      // row and a wider ICONT row with NSCM and IHDWQ instead.
      if (!model.IsEFDC_GVC)
      {
        bw.WriteLine("C      ISITR     ICTYP     CTYA     CTYE     CWTY     CTYR       NPCYC");
        bw.WriteLine("C          3         1      0.0     30.0      .2       .4         60 ");
        bw.WriteLine("C      ICONT     ICTYP       CONA     CONE      CWCR         CTM0");
        bw.WriteLine("C          7         1        0.0    120.0       .1        15.0 ");
        bw.WriteLine("C      NTSOB     NTSOBM      NTSOR     ISAVB        NAVB     ICRBR");
        bw.WriteLine("C 80       4         75        10          8             3           8");
        bw.WriteLine("C      ISDRST      NHSTARDT            NRSTPC       NTSVD          PERCNTVD  NTSSP         NCRMAX        NCRVSTR     NCRHSTR");
        bw.WriteLine("C          1            48      0                  20             0.9       8             28            14          21");
        // Some headings in this line are separated by tab characters inside the string. Those tabs
        // are written unchanged, so column alignment in the output depends on how the reader
        // expands tabs.
        bw.WriteLine("C      NLBSAVE    ICSBIN   ICRTAVE     ISFSDAV     ISFSWAV	  NTRSTBC  ISWQPS  ISAVGB       ISBINP		ISBINV		ISDACD");
      }
      else
      {
        bw.WriteLine("C      NPCYC     ITNWQ       WQHB     WQHT      DEQC     DWQC     LWQTM      LTMIN");
        bw.WriteLine("C         60         5  0.0000E+00     30.0  5.00E-05     0.2       .4         190 ");
        bw.WriteLine("C      ICONT     ICTYP       CONA     CONE      CWCR         CTM0       NSCM     IHDWQ");
        bw.WriteLine("C          7         1     0.00000      50.0 9.0000E-02 30.000000       9999         0 ");
        bw.WriteLine("C      NTSOB     NTSOBM      NTSOR     ISAVB        NAVB      ICRBR		ISTPS");
        bw.WriteLine("C 802       4         75        10          8             3           8          0");
        bw.WriteLine("C      ISDRST      NHSTARDT            NRSTPC       NTSVD          PERCNTVD  NTSSP          NCRVSTR     NCRHSTR");
        bw.WriteLine("C          1             2      0                  20             0.9       8             28          21");
        // The last heading differs by name between the branches, ISBIN* for non-GVC and ISGIN* for
        // GVC, and neither branch writes a value row under it.
        bw.WriteLine("C      NLBSAVE    ICSBIN   ICRTAVE     ISFSDAV      ISFSWAV	 NTRSTBC   ISWQPS   ISAVGB     ISGINP		ISGINV		ISGACD");
      }
      // This heading/value pair is written for every model, after either branch.
      bw.WriteLine("C      ICISTRWQ     JCISTRWQ     ICIENDWQ     JCIENDWQ     ISTRMLUSWQ     IENDMLUSWQ");
      bw.WriteLine("C          1            1            1            1              1              1");
      header = bw.ToString();
    }
    //10
    public static void CardHeader_C10(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      // Builds the C10 block. GVC models get an ISQQV row. Other models get one of two CCCFPT rows
      // depending on Grid.IGRIDV.
      StringWriter bw = new StringWriter();
      bw.WriteLine(strSeparator);
      bw.WriteLine("C M      J      L        SMH       HWM       HWMV     HWMVV     HWMCV        CF   CFSED   CNHED   CFSBED    GAPC    GAPS");
      bw.WriteLine("C 8170001730 1000000000  1.00000 0.050000  0.000001  0.005000  1.050000  3.00000 0.00050 0.06500 0.00005 0.00005 4.00000");
      bw.WriteLine("C");
      bw.WriteLine("C");

      // The GVC test comes first, so model.Grid is read only for non-GVC models. A GVC model with
      // no Grid still produces a block here.
      if (model.IsEFDC_GVC)
      {
        // These two lines start with a lowercase "c", unlike the rest of the block.
        bw.WriteLine("c    ISQQV    ISCDIS	SMHgvc");
        bw.WriteLine("c         2         1    0.000");
      }
      else
      {
        // Only IGRIDV equal to 1 selects the PIPSRCT variant. Any other value, including 0 or
        // negative ones, selects the variant ending in DDT and ISPSSV.
        if (model.Grid.IGRIDV == 1)
        {
          bw.WriteLine("C  CCCFPT    IWDUT     HDRY     DPDMX   PIPSRCT");
          bw.WriteLine("C        0         8   0.0100     0.00         0");
        }
        else
        {
          bw.WriteLine("C   CCCFPT    IWDUT     HDRY     DPDMX       DDT  ISPSSV");
          bw.WriteLine("C        0         8   0.0100     0.00      0.00         0");
        }
      }

      // This TMIN/TMAX pair is written for every model after the branch.
      bw.WriteLine("C       TMIN      TMAX    TETA       ISLP     EVAPC     PORS        IGEO     SGEO");
      bw.WriteLine("C 590   -10.000    45.000  0.00050      0         86400.0000  .100        133       0.01 ");
      header = bw.ToString();
    }

    //11
    public static void CardHeader_C11(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      // Builds the C11 block without reading the model, so the text is identical for every model
      // and file format.
      StringWriter bw = new StringWriter();
      bw.WriteLine(strSeparator);
      bw.WriteLine(@"C      ISVADMD   DTADQC   DTADQC2   QACTTHRED  ISTOPTSTRUCT ABSITERSTRUCT ISSSTOPC ISOUTINGAPOC NDACPD");
      bw.WriteLine(@"C              2     5.00     12.00     10.0                   2            0.1          0      2            5");
      bw.WriteLine(@"C      THETQICE  ISTOPTSTRUCT ICALCFPGTL DCFPGTL(1)     CFQ2M     DSEDSTR     SCNVTR");
      bw.WriteLine(@"C      0.5000                           2             0.5      0.0100      0.001         1.0 ");
      // The J_BG heading is followed by five value rows rather than one, and a "C END" line closes
      // that list before six trailing blank lines.
      bw.WriteLine(@"C      J_BG      J_END     DSDZ     ZMINT2     ISWQV1    ISWQV2    ISWQV3    ISWQV4     ISWQV5    ISWQV6   ISWQV7   ISWQV8");
      bw.WriteLine(@"C    85300       85330  0.050   -6.0          0         0         0        3           0         0        0        0");
      bw.WriteLine(@"C    85330       86031  0.100   -6.0          0         0         0        3           0         0        0        0        ");
      bw.WriteLine(@"C    86031       86061  1.000   -6.0          0         0         0        3           0         0        0        0");
      bw.WriteLine(@"C    86061       86122  3.000   -6.0          0         0         0        3           0         0        0        0");
      bw.WriteLine(@"C    86122       86336  5.000   -6.0          0         0         0        3           0         0        0        0");
      bw.WriteLine(@"C END");
      bw.WriteLine("C");
      bw.WriteLine("C");
      bw.WriteLine("C");
      bw.WriteLine("C");
      bw.WriteLine("C");
      bw.WriteLine("C");
      header = bw.ToString();

    }

    //11A
    public static void CardHeader_C11A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      // Builds the C11A block without reading the model. It repeats the column ruler, writes three
      // VISON/DLCVAOF/ALARAOF heading/value pairs, then three lines identical to those
      // CardHeader_C8A writes for IHSGD, PDGMD and IFSUD.
      StringWriter bw = new StringWriter();
      bw.WriteLine(strSeparator);
      bw.WriteLine("C                          *******|*********|*********|*********|*********|*********|*********|*********|*********|*********|");
      bw.WriteLine("C     [REMAIN]_______________1_________2_________3_________4_________5_________6_________7_________8_________9_________0");
      bw.WriteLine("C0000 2345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012");
      bw.WriteLine("C                          *******|*********|*********|*********|*********|*********|*********|*********|*********|*********|");
      bw.WriteLine(@"C     VISON       IMBSM    ICALTB     QAV1     QAV2    VPAOF    HPAOF     MDAOF DTAOF   DTAOFMN   RTAOFE    RTAOFI");
      bw.WriteLine(@"C  1000.      2         2    100.00   2000.00   0.00      0.00      0.00        1.00     0.050  0.0010    0.0010");
      bw.WriteLine(@"C  DLCVAOF    DISTAOFE  DISTAOFI  DZMGAOFC  DZMGAOFB  IWQBAOF   IAOFVWQ     IAOFWQC IAOFWQA      DZAOPG  DZAOPSH  KZUPCAHU");
      bw.WriteLine(@"C    0.750      0.8        0.80    0.20000       1.0         0 2             0        0            3.5      3.5      0");
      bw.WriteLine(@"C  ALARAOF     WQMGAOF    WQPGAOF    WQPMSHAOF   WQPRGAOF   ID0CAOFB WQDSADAOF");
      bw.WriteLine(@"C    1.0000    0.0000     0.2         0.2          0.2        0        0");
      // This IHSGD through IFSUD text matches CardHeader_C8A's lines exactly, so changing one
      // leaves the two blocks different.
      bw.WriteLine("C                                  IHSGD     IHSBW      DPIN     VPIN   ISBINT   ISVINT    XADDP    YADDP    XVADDV    YVADDV");
      bw.WriteLine("C                                      0         0   1.0000   1.0000        0        0    0.000   0.0000       0.000       0.000 ");
      bw.WriteLine("C                                   PDGMD     PDGMW    PDGMDC  ISFSDV  ISFSWE  NDLMNQ  PTLDFLMF  IAFSION    IACBM");
      bw.WriteLine("C                                     0.00      0.00 0.0000E+00       2       1       1  1.1500E-3         0        1");
      bw.WriteLine("C                                    IFSUD     IFSUW     ISGEN     IFLOW     IGRNT     INCC     ISRNI");
      header = bw.ToString();
    }

    //11B
    public static void CardHeader_C11B(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
    {
      // Builds the C11B block without reading the model. It uses a three-line ruler with no star
      // rule after the digit row, then two heading/value pairs and two blank lines.
      StringWriter bw = new StringWriter();
      bw.WriteLine(strSeparator);
      bw.WriteLine("C                          *******|*********|*********|*********|*********|*********|*********|*********|*********|*********|");
      bw.WriteLine("C     [REMAIN]_______________1_________2_________3_________4_________5_________6_________7_________8_________9_________0");
      bw.WriteLine("C0000 2345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012");
      // These headings match the first two CardHeader_C11 headings, but the value rows use
      // different spacing and some different values, so editing one block does not update the
      // other.
      bw.WriteLine(@"C      ISVADMD   DTADQC   DTADQC2   QACTTHRED  ISTOPTSTRUCT ABSITERSTRUCT ISSSTOPC ISOUTINGAPOC NDACPD");
      bw.WriteLine(@"C              2     5.00     12.00     10.0           2            1.0E-05          0       2       5");
      bw.WriteLine(@"C      THETQICE  ISTOPTSTRUCT ICALCFPGTL DCFPGTL(1)     CFQ2M     DSEDSTR     SCNVTR");
      bw.WriteLine(@"C      0.5000        2             0          0.5      0.0100        0.001         1.0 ");
      bw.WriteLine("C");
      bw.WriteLine("C");
      header = bw.ToString();
    }
  }
}
