/*
 * Builds the comment header blocks written ahead of cards C21B through C26 of a model input file.
 * Each static method writes strSeparator and a set of "C"-prefixed lines naming the card's fields
 * into a new StringWriter, then returns the text through the out parameter header. Some lines
 * depend on the model's IsEFDC_EVRALIX or IsEFDC_GVC flags, and some on whether the requested
 * format is EEMS85; when no format is given, EEMS10 is used. C25 and C26 finish by appending the
 * text from TransportHeader and SedimentHeader with the same "C" prefix.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {
        #region Properties


        #endregion
        #region Methods

        /// <summary>
        /// Writes a fixed C21B block; the same text comes back whatever model and format are
        /// passed.
        /// </summary>
        public static void CardHeader_C21B(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // StringWriter.WriteLine ends each line with Environment.NewLine by default, so the
            // line breaks in header follow the platform running the code.
            System.IO.StringWriter HeaderText = new System.IO.StringWriter();
            HeaderText.WriteLine(strSeparator);
            HeaderText.WriteLine("C Hydrodynamics Run Condition and Numerical Methods");
            HeaderText.WriteLine("C");
            HeaderText.WriteLine("C     JSPD = 1 for dynamic or laminar value of SPB");
            HeaderText.WriteLine("C     NCTBC = 1 or greater for variable dynamic viscosity");
            HeaderText.WriteLine("C     NCTBC Index of Dynamic Viscosity Function in C48D,D48D");
            HeaderText.WriteLine("C     JSDIF = 0 for active vertical diffusion in square root term");
            HeaderText.WriteLine("C");
            HeaderText.WriteLine("C     BYSMAG = multiplier for Y smagorinsky hor. viscosity");

            // Every written line, the last one included, ends with a newline, so headers can be
            // joined one after another without adding separators.
            header = HeaderText.ToString();
            return;
        }
        /// <summary>
        /// Writes a fixed C21C block listing the run time control fields; neither argument changes
        /// the text.
        /// </summary>
        public static void CardHeader_C21C(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            System.IO.StringWriter HeaderText = new System.IO.StringWriter();
            HeaderText.WriteLine(strSeparator);
            HeaderText.WriteLine("C Hydrodynamic Model Run Time Controls");
            HeaderText.WriteLine("C");
            HeaderText.WriteLine("C     NTC      = Flow time step index");
            HeaderText.WriteLine("C     TCON     = Hydrodynamic conversion facter (2*dt(sec) or 2*TCCON.*dt(hours))");
            HeaderText.WriteLine("C     TBEGIN   = Begin run time in DYNHR");
            HeaderText.WriteLine("C     NTSPTC   = Iterations between printed performance");
            HeaderText.WriteLine("C     NTSMMT   = minimun Iterations between mtmb");
            HeaderText.WriteLine("C     NTSCRN   = Iterations between printed messages");
            HeaderText.WriteLine("C     NLTEST   = Iterations between local time step tests");
            HeaderText.WriteLine("C     NLTEST_LAST = Iterations stop LOCAL dTX");
            HeaderText.WriteLine("C");
            HeaderText.WriteLine("C     NTSTBC   = Iterations between boundary condition updates");

            header = HeaderText.ToString();
            return;
        }
        /// <summary>
        /// Builds the C22 header, where only the first and last field lines vary with the
        /// arguments. For example, an IsEFDC_EVRALIX model in EEMS10 gets the full JSHD line at the
        /// top and ends with the JPAP line. The same model in EEMS85 gets no top line and ends with
        /// the JHW line.
        /// </summary>
        public static void CardHeader_C22(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            System.IO.StringWriter HeaderText = new System.IO.StringWriter();
            HeaderText.WriteLine(strSeparator);
            HeaderText.WriteLine("C C22 Hydrodynamic Operational and Transport Controls");
            HeaderText.WriteLine("C");

            // The full JSHD line is written only when both conditions hold: an IsEFDC_EVRALIX
            // model, and a format other than EEMS85. An EEMS85 file from the same model skips it.
            if (model.IsEFDC_EVRALIX && fileFormat != Constants.InputFormat.EEMS85)
                HeaderText.WriteLine("C JSHD  JSRSTT JSCI JSFILA JSMFIL JSPR JSPD JSTR JSLVS JSEFA JPROF NSTTMP");
            // From here the lines up to the blank run are written for every model and format.
            HeaderText.WriteLine("C  JSWIND JSICEL JSITB JSHTS JSCUS JSCURV JSBAROT JSBPG JSWECR JSWECI");
            HeaderText.WriteLine("C  IN JSBELV JSPGV JSX JS2TL JSVB");
            HeaderText.WriteLine("C  IDRYTBP JSTBPH JUPG JDNG");
            HeaderText.WriteLine("C    JSWIND JSICEL JSITB JSHTS JSCUS JSCURV JSBAROT JSBPG JSWECR JSWECI");
            HeaderText.WriteLine("C    JSBELV JSPGV  JSX");
            HeaderText.WriteLine("C    JSCTL  JSGRW  JSNEMO  JSWQDM");
            HeaderText.WriteLine("C    JSDTR JSIBKT IDRYTBP JSTBPH JUPG JDNG JSIBT");
            HeaderText.WriteLine("C JSIBKT IDRYTBP JSTBPH JUPG JDNG JSIBT JSVB");
            // An empty WriteLine emits only a newline. These six lines therefore give blank lines
            // with no "C" prefix.
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            // This lone "C" line comes right before the final field list. Without it, the list
            // would follow the blank lines directly.
            HeaderText.WriteLine("C");
            // The format is tested before the edition, so EEMS85 wins even for an IsEFDC_EVRALIX
            // model. The EEMS85 and fallback lines are the same text, so only the IsEFDC_EVRALIX
            // branch gives a different layout.
            if (fileFormat == Constants.InputFormat.EEMS85)
                HeaderText.WriteLine("C JSHD  JSRSTT JSEDT  JSCI  JSPR  JSTR  JSEFA JPROF NSTTMP JHW");
            else if (model.IsEFDC_EVRALIX)
                HeaderText.WriteLine("C  JSHD  JSRSTT JSCI JSTR JSEFA JPROF NSTTMP JPAP");
            else
                HeaderText.WriteLine("C JSHD  JSRSTT JSEDT  JSCI  JSPR  JSTR  JSEFA JPROF NSTTMP JHW");

            header = HeaderText.ToString();
            return;
        }
        /// <summary>
        /// Writes a fixed C22B block. It ends with three blank lines, a "C" line and one more blank
        /// line, so header finishes with an empty line.
        /// </summary>
        public static void CardHeader_C22B(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            System.IO.StringWriter HeaderText = new System.IO.StringWriter();
            HeaderText.WriteLine(strSeparator);
            HeaderText.WriteLine("C   JSWECI JSWVEG WVCFMIN JSKELP JSKEG JSKEN JS1ST JSEXE JD JPENM JDAVG");
            HeaderText.WriteLine("C");
            HeaderText.WriteLine("C   JSTWAC JSTAU JSRO JPPHYT JSSTCF JSDCELC");
            HeaderText.WriteLine("C   DZCRM JSKE1D JSPGV_KE P JSTAPG DELTAZE");
            HeaderText.WriteLine("C   JSSURREF JSAVSZ HTADD JHTPNL ADELXI WVCFMAX JSZB");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("C");
            HeaderText.WriteLine("");
            // The trailing empty WriteLine above leaves two newlines at the end of this header,
            // where most other headers end with one.
            header = HeaderText.ToString();
            return;
        }

        /// <summary>
        /// Builds the C23 header. Its content splits on IsEFDC_GVC: a non-GVC model gets the C23B
        /// QWAVG line plus a four-line tail ending in ISHDMF. A GVC model skips both and gets a "C"
        /// line and the IPPEMBED line instead. The format argument is not consulted here.
        /// </summary>
        public static void CardHeader_C23(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            System.IO.StringWriter HeaderText = new System.IO.StringWriter();
            HeaderText.WriteLine(strSeparator);
            HeaderText.WriteLine("C END OF C22 Hydrodynamic Operational and Transport Controls");
            HeaderText.WriteLine("C");
            HeaderText.WriteLine("C C23 Advanced Flow Computational Features");
            HeaderText.WriteLine("C  UAFACTORM UFACORT NITERP NITERT JEVERY ISITERVL C23 FORMAT(3X,3F10.1,5I5)");
            HeaderText.WriteLine("C  DAY1 DAYN DO_VARIABLE_DT DYNSTEP GRAV HSTMIN CDEFLO ZVDELT RAMPE(1) RAMPE(3) C23A FORMAT(3X,5F10.1)");
            HeaderText.WriteLine("C  ZVDELT IS THE CUTOFF FOR THE 2-TIME STEP AVERAGING THRESHOLD");
            HeaderText.WriteLine("C  RAMPE(1) - RAMP EXPONENT FOR INTERIOR HORIZONTAL VISCOSTY TRANSITION ");
            HeaderText.WriteLine("C  RAMPE(3) - LIMIT FOR INTERIOR HORIZONTAL VISCOSITY RATIOS INTERIOR TO OPEN");
            HeaderText.WriteLine("C IJSHPF FPFMIN RDZETAC NINTERNAL");

            // Only models without the IsEFDC_GVC flag get this line. It sits between the IJSHPF
            // line and the ALGFACOR line.
            if (!model.IsEFDC_GVC)
                HeaderText.WriteLine("C C23B QWAVG(1) QWAVG(2) AVGTHD");

            // These five lines are written for both GVC and non-GVC models.
            HeaderText.WriteLine("C ALGFACOR H1WAVG H2WAVG ALGMORT AVGMAX TCON_VOLSRC FLOW_PSN NACTLYRS");
            HeaderText.WriteLine("C NTVOLSRCTIT NOVOLBALPNTS NONEGFLG ELCX ELCT GRAV_BAROC BAROC_FLD BPGTRMTOL TCQS TCMFILTER FLOW_CYC");
            HeaderText.WriteLine("C LIMQSCUDT LIMQSCUDTTOLF ISWQ_RSTRAMP TBEGWQ ZBRADJMIN WQVINENMULT");
            HeaderText.WriteLine("C KSHORE");
            HeaderText.WriteLine("C IJSPOMNDT TFPOM VOLHDADJ IOCRAT ICKX IEXPL IH2SS");

            // The tail depends on the GVC flag. Non-GVC gets four lines, including a bare "C"; GVC
            // gets two lines.
            if (!model.IsEFDC_GVC) {
                HeaderText.WriteLine("C NASP ISWQSKIP ISCCSKIP ISFLOWDRY");
                HeaderText.WriteLine("C EELTAE ELTAE EXPVHC ELTAEMIN HTMINVOL");
                HeaderText.WriteLine("C");
                HeaderText.WriteLine("C ISHDMF ZPMIX TBPS1 ITRUEMEAN");
            } else {
                HeaderText.WriteLine("C");
                HeaderText.WriteLine("C IPPEMBED IDTSS DWOLNDZ AVGET ISGMSURREF ISSURREF ISFLOWAL ISVALACTEST ");
            }

            header = HeaderText.ToString();
            return;
        }

        /// <summary>
        /// Builds the C24 header from fixed lines, two GVC-dependent insertions and a final block
        /// chosen by format. The format is tested first, and the GVC flag is checked inside the
        /// EEMS85 branch.
        /// </summary>
        public static void CardHeader_C24(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            System.IO.StringWriter HeaderText = new System.IO.StringWriter();
            HeaderText.WriteLine(strSeparator);
            HeaderText.WriteLine("C  ISDRY ISTOPT ITERD ISQQ1 ISQQ2 ICONS IM IL ISCDMA ISDLOW");
            HeaderText.WriteLine("C");
            HeaderText.WriteLine("C  ISHORCA ISHORBA ISVCCSUM ISLOGA");
            // Seven blank lines separate the first field group from the rest.
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");

            // Non-GVC models get two more field lines and a blank line here. GVC models go
            // straight to the TOLER line.
            if (!model.IsEFDC_GVC) {
                HeaderText.WriteLine("C  JSTXB TBX TBY SDLIM IADJQS LARM LAWM SLOP ANGWIN WINDREL ICQST ");
                HeaderText.WriteLine("C  ISTRAN ANGWAV ANGLES ANGSDC");
                HeaderText.WriteLine("");
            }

            HeaderText.WriteLine("C  TOLER ANGSLMX CDTDEF NPOR IQQ ICLOSE SSPHI");
            HeaderText.WriteLine("C  KNEWT ISCONTV ISCURVV NSTEPS NSMOO NSCOUR");
            HeaderText.WriteLine("C  SKV SNV SN2V");
            HeaderText.WriteLine("C  IVGRID IHGRID REARSRFL FROUDEO DELFROUDE");
            // Nine blank lines follow the IVGRID line in every case.
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");

            // The CDTDEFD line is written only for non-GVC models. FIL220ENABLE follows for every
            // model.
            if (!model.IsEFDC_GVC)
                HeaderText.WriteLine("C  CDTDEFD ISCDCA ISDTXBUS ILAYERTYPE ISQSSHD ISQDFTD ICSTMED ICALTD ISQSLATSUM ");

            HeaderText.WriteLine("C  FIL220ENABLE ");

            // In EEMS85 a "C" line is followed by one field line picked by the GVC flag. For
            // example, a GVC model gets the AWRM_3A line and a non-GVC model gets the IPOM_L line.
            if (fileFormat == Constants.InputFormat.EEMS85) {
                HeaderText.WriteLine("C");
                if (!model.IsEFDC_GVC)
                    HeaderText.WriteLine("C  IPOM_L IPOM_P POC2CHL ACHLMN WSCHL JSCE");
                else
                    HeaderText.WriteLine("C  AWRM_3A ACHLM'_3A AWSHL_3A LSHFCE");

            } else {
                // Every format other than EEMS85 ends with the JSTXB line, a "C" line and the
                // KCURV line, whichever GVC flag the model has.
                HeaderText.WriteLine("C  JSTXB TBX TBY SDLIM IADJQS LARM LAWM SLOP ANGWIN WINDREL ICQST ");
                HeaderText.WriteLine("C");
                HeaderText.WriteLine("C  KCURV SMAABST ");
            }

            header = HeaderText.ToString();
            return;
        }

        /// <summary>
        /// Builds the C25 header from fixed field lines followed by the transport section.
        /// </summary>
        public static void CardHeader_C25(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            System.IO.StringWriter HeaderText = new System.IO.StringWriter();
            HeaderText.WriteLine(strSeparator);
            HeaderText.WriteLine("C  ISCUBIC ISBEXP MIN_UV_OLVL ");
            HeaderText.WriteLine("C");
            HeaderText.WriteLine("C  KC THEREL RSTRAMP ");
            HeaderText.WriteLine("C  WAVE_OLDLFT_CELLS WAVE_OLDRGT_CELLS ISWAVE IWAVE ISWADJP CC FETCH ");
            // Five blank lines come before the ISNMP line.
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("C    ISNMP IM2 IRLM JIDV JIMP JSMUD JSMUDV SMUDPMAX  SMUDER ");
            HeaderText.WriteLine("C");
            // TransportHeader gets the same model and format plus the "C" prefix, so its text can
            // vary with both. WriteLine adds one more newline after whatever it returns.
            HeaderText.WriteLine(TransportHeader(model, "C", fileFormat));

            header = HeaderText.ToString();
            return;
        }

        /// <summary>
        /// Builds the C26 header from fixed field lines, an ISNMP line that depends on format, and
        /// the sediment section. In EEMS10 the four blank lines are followed by ISNMP and then "C".
        /// In EEMS85 they are followed directly by "C".
        /// </summary>
        public static void CardHeader_C26(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            System.IO.StringWriter HeaderText = new System.IO.StringWriter();
            HeaderText.WriteLine(strSeparator);
            HeaderText.WriteLine("C    ISWBWV  ISWBWI IWRST ISWETS ISWGL ISWIA ISWSSX ISWSNEW ISWSLTF ");
            HeaderText.WriteLine("C");
            HeaderText.WriteLine("C    ISWHS ISWPUNIT ISWAV ISWFON ISWTCON ISFDCADV ISWVOLSRC ISSPR2T ISRENEW ");
            HeaderText.WriteLine("C    ISITFWQ ISVDEMIN ISWQSK ISWQPQ ISWQPS ISRLTIS ");
            HeaderText.WriteLine("C    VDRAF BTSXY TSXBNDMULT WAVFB LIMCNA SLICMIN ALGN RIVER_FETCH WCHAR ");
            HeaderText.WriteLine("C    ISSMZL ISDTXBJ SEDNLYR BDZREF  BTSZ SHABYSL ");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            HeaderText.WriteLine("");
            // This condition is the only point in C26 that depends on the format. SedimentHeader
            // still receives fileFormat as well.
            if (fileFormat != Constants.InputFormat.EEMS85)
                HeaderText.WriteLine("C    ISNMP IM2 IRLM JIDV JIMP JSMUD JSMUDV SMUDPMAX  SMUDER ");
            HeaderText.WriteLine("C");
            // SedimentHeader is given the model, the "C" prefix and the format. Its returned text
            // closes the header with a newline added after it.
            HeaderText.WriteLine(SedimentHeader(model, "C", fileFormat));

            header = HeaderText.ToString();
            return;
        }
        #endregion
    }
}
