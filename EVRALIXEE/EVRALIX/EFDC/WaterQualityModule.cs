/*
 * Holds the water quality setup for the model: the ordered list of constituent classes, the
 * per-class arrays for concentrations, boundary values, point loads and data series, and a large
 * set of kinetic coefficients with default values. Setting NWQV calls ResizeClasses. That method
 * rebuilds the class list in one of two fixed layouts, chosen from the model's WQModule, and keeps
 * each class's kinetic and benthic flags by position. It then calls ResizeNWQVArrays so every
 * per-class array gets the same length. The NSMZ and NWQZ setters resize the sediment diagenesis
 * and zone arrays, while ResizeWQArrays and Init_WCArrays run these resizes together. RemoveAt
 * shifts per-class entries down over a removed index.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    //##CODE_SMART_BEGIN@constants
    public partial class WaterQualityModule : WCTransportModule<WaterQualityClass>
    {
        /// <summary>
        /// Count of names in FixedParams and the base length of the per-class arrays in the newer
        /// layout, where ResizeNWQVArrays sizes them as 19 plus the algae and zooplankton counts.
        /// </summary>
        public const int FIXEDPARAMS = 19;

        /// <summary>
        /// Names follow the order of the first 19 classes that ResizeClasses builds in the older
        /// layout (three CH entries, then ROC through DOX), so index k here matches class position
        /// k there; the newer layout does not add the three CH entries, so ROC sits at position 0.
        /// </summary>
        public readonly string[] FixedParams = new string[]
        {
            "WQ_CHC", //0
            "WQ_CHD", //1
            "WQ_CHG", //2
            "WQ_ROC", //3
            "WQ_LOC", //4
            "WQ_DOC", //5
            "WQ_ROP", //6
            "WQ_LOP", //7
            "WQ_DOP", //8
            "WQ_P4D", //9
            "WQ_RON", //10
            "WQ_LON", //11
            "WQ_DON", //12
            "WQ_NHX", //13
            "WQ_NOX", //14
            "WQ_SUU", //15
            "WQ_SAA", //16
            "WQ_COD", //17
            "WQ_DOX", //18
        };

        public int IWQLVL = 1; //IWQLVL = 1 WQ3D_WCM1
                               //           2 WQ3D_WCM2
                               //           3 WQ3D_WCM3

        public string[] Title = new string[3];

        /// <summary>
        /// Start index of the algae entries: 19, just past the fixed entries, when IWQLVL is 2, and
        /// 0 for any other IWQLVL value.
        /// </summary>
        public int ALGAL_OFFSET
        {
            get
            {
                if (IWQLVL == 2)
                    return FIXEDPARAMS;

                return 0;
            }
        }

        /// <summary>
        /// The count lives in the inherited m_NC. Assigning it always runs ResizeClasses, even for
        /// an unchanged value, and that method returns early only when the class list already has
        /// the length it expects for the layout.
        /// </summary>
        public int NWQV
        {
            get
            {
                return m_NC;
            }

            set
            {
                m_NC = value;
                ResizeClasses(m_NC);
            }

        }

        public int NWQV103
        {
            get
            {
                // The total per-class length is read from the model's WQModule, not from this
                // instance. In the newer layout it is 19 plus the model's algae and zooplankton
                // counts, so 3 algae and 1 zooplankton give 23. In the older layout it is NWQV +
                // 2, so 20 gives 22. Both match the lengths ResizeNWQVArrays allocates.
                if (!m_model.WQModule.IsWQ102)
                {
                    return FIXEDPARAMS + m_model.NALGAE + m_model.NZOOP;
                }
                return m_model.WQModule.NWQV + 2;

            }
        }

        //##CODE_SMART_END

        //##CODE_SMART_BEGIN@WQV_boundary_pointLoad
        public List<WQ_Boundary> bcCells = new List<WQ_Boundary>();
        /// <summary>
        /// Each point source and boundary cell carries its own per-class arrays (XPSL, WQOBC,
        /// IWQOB), which ResizeNWQVArrays and RemoveAt keep in step with the module-level per-class
        /// arrays.
        /// </summary>
        public List<WQ_PointSource> psCells = new List<WQ_PointSource>();
        
        //##CODE_SMART_END
        //##CODE_SMART_BEGIN@WQV_others
        public float[] WQV; //WQV - current concentration

        //##CODE_SMART_END
        //##CODE_SMART_BEGIN@constants
        public float Bmin; //Bmin 

        //##CODE_SMART_END
        //##CODE_SMART_BEGIN@WQV_boundary_pointLoad
        public int[] NWQCSR = new int[21];  //[NWQV] NWQCSR 

        /// <summary>
        /// On every resize ClassCnt is set to the per-class length on all three lists. CWQSR and
        /// PSLSRC also have their layers resized to the grid's KC, PSLSR does not, and RemoveAt
        /// removes the same class index from all three.
        /// </summary>
        public List<WaterQualityDataSeries> CWQSR = new List<WaterQualityDataSeries>();
        public List<WaterQualityDataSeries> PSLSRC = new List<WaterQualityDataSeries>(); //CWQSR  

        public List<WaterQualityDataSeries> PSLSR = new List<WaterQualityDataSeries>(); //PSLSR, PSLSRC,

        public TransportDataSeries SundaySR;
        //##CODE_SMART_END
        //##CODE_SMART_BEGIN@DERIVED_DYNAMIC_SINGLE_VARIABLES
        public double C2DW = 0.45;
        //##CODE_SMART_END
        //##CODE_SMART_BEGIN@DERIVED_DYNAMIC_DOUBLE_VARIABLES
        public double WQI0; //,WQI1, WQI2, WQI3, WQFD//,
                            //Double intermediate values used within BeginSegment and within BeginTimeStep
        public double WQI1;
        public double WQI2;
        public double WQI3;
        public double WQFD = 1.0;
        public double SolarRad; //Initial Radiation
        //##CODE_SMART_END
        //##CODE_SMART_BEGIN@FIXED_VARIABLES
        public bool IsWQ102 = false;
        public bool IsWR102 = false;
        public bool isWQPSL_Gen = false; //WQV3D
        
        public float WQPSL_Int = 1.0f;
        public int kWQBC = 1;//WQV3D
        public int m_NWQZ = 1;//
        public int NWQPS = 1;        //NWQPS number of point source load sources
        public int NWQTD = 550;
        public int NWQTS = 1;
        public int NTSWQV = 1;

        // Water Toxics -- Sediment
        public int NSMG = 3; //GRAIN SIZE DISTRIBUTIONS TOBEDSMG(NSND+2)
        public int m_NSMZ = 1; //NSMZ  TOBEDSM(NSMG,NSMZ)
        public int NTSSMV = 1;
        public int NSMTS = 1;
        //##Modified_start@WQ@WQV
        //NC is equal NameLIst.NC + 2  

        public float WQKDPT = 1.0f;
        /************************************NameList Update Must !!!!!!!!!!!!!!********************************/

        /* ########################WATERQUALITY #############Variables are Ordered based on NameList ################*/

        public int ISRPEM = 0; //OUTPUT OF ABOXY
        public int IWQDT = 2; //IWQDT =  1   WQCUR = 0.5*(WQVBC+WQVO) -DT(WQBT - WQSK+WQSR)
                              //         2   WQCur = +0.5* (WQBT + WQBTOLD)
        public int IWQM = 1;  // BLOOM  and 2 for no bloom
        public int IWQBEN = 0;
        public int IWQSI = 0;
        public int IWQSRP = 0;

        public int IWQSTOX = 0;
        public int IWQKA = 1;

        public int IWQVLIM = 0;
        public float WQHRAVG = 0.0f;//  WQHRAVG
        public int IWQNC = 0;
        public int IWQRST = 1;

        public int NDMWQ = 1;
        /// <summary>
        /// Evaluates to 732.
        /// </summary>
        public int LDMWQ = 24 * 30 + 12;//OUTPUTWHAT,DERIV,CURRENT FIXEDWQ
        public int NDLTAVG = 0;//WQ3D_WASP
        public int IDNOTRVA = 0; //WQ3D

        public int IWQICI = 2;
        public int IWQAGR = 0;//ATMOSPHERIC
        
        public int IWQSTL = 0;//  Computes and Write point source WQC to WQPSET.OUT
        public int IWQSUN = 2;
        public int IWQPSL = 2;  //point source load
        public int IWQNPL = 0;
        public int ISDIURDO = 0;
        //Water Quality Time Series
        public int WQDIUDT = 24;//WQDIUDT
        public int IWQZONES = 0;
        public int IWQTS = 0;
        public double TWQTSB = 0.0;
        public double TWQTSE;
        public int WQTSDT;
        public int isWQAVG = 0;
        public int isWQMIN = 0;
        public int isWQMAX = 0;
        public int isCOMP = 0;
        /// <summary>
        /// Stays null until Init_WCArrays sizes it to IWQTS rows by NWQV + 1 columns; with the
        /// default IWQTS of 0 it gets no rows.
        /// </summary>
        public int[,] WQTS_Ind = null;

        public List<Cell> WQTS_Cells = new List<Cell>();

        public int[] WQGroupsN = new int[100];

        /* #######################SURFACE HEAT EXCHANGE #########Variables are Ordered based on NameList ################*/

        //Wq Kinetic- Alage
        public float KHNc = 0.01f;  //KHNc
        public float KHNd = 0.01f;
        public float KHNg = 0.01f;
        public float KHNm = 0.02f;

        public float KHPc = 0.001f;  //KHPc
        public float KHPd = 0.001f;
        public float KHPg = 0.001f;
        public float KHPm = 0.002f;

        public float KHS = 0.05f;
        public float STOX = 1.0f; //Fraction Oxygen Production Available as O Source = STOX

        //The following are algae KHC related to dissolved Algae WQS2D ADDED
        public float WQKHCO2C = 0.0f;
        public float KHCO2D = 0.0f;
        public float KHCO2G = 0.0f;
        public float KHCO2M = 0.0f; //Not in namelist
                                    //Extinction coefficents
        public float KeChl = 0.031f; 

        public float KeChle = 1.0f;

        public float KePOC = 0.078f;

        public float KeDOC = 0.2f;

        //Algae Carbon Chlorophyll Ratio
        public float CChlc = 0.065f; //CChlc 
        public float CChld = 0.065f;
        public float CChlg = 0.065f;
        public float CChlm = 0.100f;

        //Algae Adaption Rate
        public float DOPTc = 1.0f;
        public float DOPTd = 1.0f;
        public float DOPTg = 1.0f;
        public float DOPTm = 1.0f;

        public float I0 = 350.0f;
        public float IsMIN = 40.0f;


        public float FD = 0.5f; //dark respiration to gross primary production

        public float CIa = 0.7f; //Fraction of solar Raitaion hitting free water surface
        public float CIb = 0.2f;
        public float CIc = 0.1f;
        public float CIm = 0.7f;
        public float ReaAdj = 1.0f;
        public float PARadj = 0.45f;
        public float SIceAdj = 0.0f;

        //Algae grpwth and Recipration
        public float TMc1 = 24f;// Optimal Range of growth
        public float TMc2 = 28f;
        public float TMd1 = 18f;
        public float TMd2 = 22f;
        public float TMg1 = 22f;
        public float TMg2 = 28f;

        public float TMm1 = 22.0f;
        public float TMm2 = 28.0f;
        public float TMp1 = 18.0f;
        public float TMp2 = 29.0f;

        public float KTG1c = 0.01f;
        public float KTG2c = 0.01f;
        public float KTG1d = 0.01f;
        public float KTG2d = 0.01f;
        public float KTG1g = 0.01f;
        public float KTG2g = 0.01f;
        public float KTG1m = 0.005f;
        public float KTG2m = 0.005f;

        public float KTG1p = 0.001f;
        public float KTG2p = 0.001f;

        //Algal Reference Temperature @20degrees
        public float TRc = 20.0f;
        public float TRd = 20.0f;
        public float TRg = 20.0f;
        public float TRm = 20.0f;

        public float KTBc = 0.069f; //Temperature rate at 20 degrees
        public float KTBd = 0.069f; //WQ3DKTG Expected (1e^-6)
        public float KTBg = 0.069f;
        public float KTBm = 0.069f;

        //WQ3D (WQS4DINI) //J23 WQ3D_ME ; Anthropology *.BCP wants *.KIN
        //Algae- Nutrient ratio
        public float FCRP = 0.35f; //Particulate Phosph
        public float FCLP = 0.55f;
        public float FCDP = 0.10f;

        public float FCDc = 0.25f;
        public float FCDd = 0.25f;
        public float FCDg = 0.25f;

        public float KHRc = 0.5f;
        public float KHRd = 0.5f;
        public float KHRg = 0.5f;

        public float FCRPM = 0.25f;
        public float FCLPM = 0.25f;
        public float FCDPM = 0.50f;
        public float FCDM = 0.20f;
        public float KHRm = 0.5f;

        //Deterministic Water Quality Model Parameters
        public float KRC = 0.005f;
        public float KLC = 0.075f;
        public float KDC = 0.0100f;
        public float KRCalg;
        public float KLCalg;
        public float KDCalg;
        public float KDCalgm;

        //GOTM WQSH-NonAlgae WQV
        //Autotropic
        public float TRHDR = 20.0f;
        public float TRMNL = 20.0f;
        public float KTHDR = 0.069f;
        public float KTMNL = 0.069f;
        public float KHORDO = 1.0f;
        public float KHDNN = 0.10f;
        public float AANOX = 0.50f;

        public float FPRP = 0.10f;
        public float FPLP = 0.20f;
        public float FPDP = 0.50f;
        public float FPIP = 0.20f;

        public float FPRc;
        public float FPRd;
        public float FPRg;
        public float FPLc;
        public float FPLd;
        public float FPLg;

        public float FPRPM = 0.10f;
        public float FPLPM = 0.20f;
        public float FPDPM = 0.50f;
        public float FPIPM = 0.20f;

        public float FPRm = 0.20f;
        public float FPLm = 0.30f;
        public float APCM = 1.0f;

        public float FPDc = 1.0000f;
        public float FPDd = 1.0000f;
        public float FPDg = 1.0000f;
        public float FPDm = 1.0000f;

        public float FPIc;
        public float FPId;
        public float FPIg;
        public float FPIm;

        public float KPO4p = 0.04f;
        public float KRP = 0.005f;
        public float KLP = 0.075f;
        public float KDP = 0.10f;

        public float KRPalg = 0.0f;//WQSP
        public float KLPalg = 0.0f;
        public float KDPalg = 0.2f;//WQS2D WQSPCH distributed BenthicStress : ff Can be set to 0;


        //Calcium Carbonate precipitation
        public float CPprm1 = 42.0f;
        public float CPprm2 = 85.0f;
        public float CPprm3 = 200.0f;

        public float FNRP = 0.35f; //Particulate Fraction
        public float FNLP = 0.55f;
        public float FNDP = 0.10f;
        public float FNIP;

        public float FNRc;
        public float FNRd;
        public float FNRg;
        public float FNLc;
        public float FNLd;
        public float FNLg;

        public float FNRPM = 0.40f;
        public float FNLPM = 0.50f;
        public float FNDPM = 0.10f;
        public float FNIPM;

        public float FNRm = 0.20f;
        public float FNLm = 0.40f;

        public float FNDc = 1.0000f;
        public float FNDd = 1.0000f;
        public float FNDg = 1.0000f;
        public float FNDm = 1.0000f;

        public float FNIc;
        public float FNId;
        public float FNIg;
        public float FNIm;

        public float ANCc = 0.167f;
        public float ANCd = 0.167f;
        public float ANCg = 0.167f;
        public float ANCm = 0.167f;

        public float ANDC = 0.933f;

        //New Bacteria Nitriification
        public float rNitM = 0.07f;  //WQS2DNIT
        public float KHNitDO = 1.0f;
        public float KHNitN = 1.0f;
        public float TNit = 27.0f;//C
        public float KNit1 = 0.0045f;
        public float Knit2 = 0.0045f;

        public float KRN = 0.005f;
        public float KLN = 0.075f;
        public float KDN = 0.015f;

        public float KRNalg = 0.0f;
        public float KLNalg = 0.0f;
        public float KDNalg = 0.0f; //distributed BenthicStress : ff Can be set to 0;

        public float FSPP = 1.0f;//ADDED
        public float FSIP;
        public float FSPd = 1.0f;
        public float FSId;
        public float ASCd = 0.36f;
        public float KSAp = 0.0f;
        public float KSU = 0.05f;//WQS2EVRALIX
        public float TRSUA = 20;
        public float KTSUA = 0.092f;

        //New Bacteria Oxidation of LAbile COD
        public float AOCR = 2.67f; //ACCR WQS2DCOD
        public float AONT = 4.33f;
        public float KRO = 1.0f; 
        public float KTR = 1.024f;
        public float KHCOD = 1.5f;
        public float KCD = 0.1f; // KCD
        public float TRCOD = 20f;
        public float KTCOD = 0.041f; // KTCOD

        //WQS2DN accounting
        public float AOCRpm = 2.67f;
        public float AOCRrm = 2.67f;
        public float KHbmf = 0.50f;

        public float BFTAM = 0.10f;
        public float Ttam = 16.0f;
        public float Ktam = 0.20f;
        public float TAMdmx = 0.015f;
        public float Kdotam = 1.0f;

        //Fecal Coliform
        public float KFCB = 0.25f;
        public float TFCB = 1.07f;

        public int NWQOBS = 0;//WQOBSQ
        public int NWQOBW = 0;
        public int NWQOBE = 0;
        public int NWQOBN = 0;
        public float PMc = 2.5f;//WQS2DMAC
        public float PMd = 2.5f;
        public float PMg = 2.5f;
        public float PMm = 1.0f;

        public float BMRc = 0.04f;//WQS2DMAC
        public float BMRd = 0.01f;
        public float BMRg = 0.01f;
        public float BMRm = 0.01f;

        public float PRRc = 0.01f; //WQS2DMAC
        public float PRRd = 0.35f;
        public float PRRg = 0.215f;
        public float PRRm = 0.30f;

        public float Keb = 0.045f;//WQ3D_WQV3DB

        //HARDCODED ##!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
        public float WSc = 0.0f;
        public float WSd = 0.0f;
        public float WSg = 0.0f;
        public float WSm = 0.0f;
        public float WSrp;
        public float WSlp;
        public float WSs = 0.0f;

        public float FPO4 = 0.0f;  //Upper limit on Phosphate release; //WQS2DEMN
        public float FNH4 = 0.0f;  //Upper limit on Ammonia release;
        public float FNO3 = 0.0f; //Upper limit on Nitrate uptake;

        public float FSAD = 0.0f; //Bathyllic Rate of COD flux
        public float FCOD = 0.0f; //Maximum CODB flux (GM-O/M2)
        public float SOD = 0.0f; //Upper limit on SOD (gm-O/m2/d)

        public float STEMFAC = 1.065f; //Adjustment of Hydrolysis reactions.

        //##Modified_end
        //##CODE_SMART_BEGIN@WQV_boundary_pointLoad
        public int IWQPS;  //1 Reads a wqpsl file to set calculates point source time data
        public int NPSTMSR = 0;
        public int NPSTMSROld = 0;
        /// <summary>
        /// The resize and remove methods work on each point source's own XPSL, not on this array.
        /// XDSL and WQATM are sized and shifted with the class count.
        /// </summary>
        public float[] XPSL; //Point Source Loading
        public float XDSQ; //: dist for point sources to withdraw from point loads
        public float[] XDSL; //
        public float[] WQATM;

        
        //##CODE_SMART_END
        //##CODE_SMART_BEGIN@WQV_others
        public string[] WQC51 = new string[9];


        //##CODE_SMART_END
        //##CODE_SMART_BEGIN@ARRAYS
        public float[,] KineticZones = new float[,] { { 0.0f }, { 1.0f}, { 1.024f }, { 1.0f },
            {0.01f }, { 0.1f }, { 1.5f }, { 0.1f }, { 0.2f }, { 0.2f }, { 0.2f} };

        //##CODE_SMART_END

        //##CODE_SMART_MANUAL@GET_SET@NSMZ
        SedimentDiagenesisModule SD_;

        /// <summary>
        /// Created by the constructor. The NSMZ setter, ResizeWQArrays and Init_WCArrays call it
        /// with no null check, so assigning null here makes those calls throw.
        /// </summary>
        public SedimentDiagenesisModule SD
        {
            get { return SD_; }
            set { SD_ = value; }
        }

        //##CODE_SMART_MANUAL@END@GET_SET@NSMZ

        //##CODE_SMART_MANUAL@GET_SET@NWQZ

        public int NSMZ
        {
            get
            {
                return m_NSMZ;
            }

            set
            {
                // The count is stored before the sediment arrays are resized. ResizeWQArrays
                // resizes the same arrays without storing a count, so after that call this
                // property keeps its old value.
                m_NSMZ = value;

                SD_.ResizeNSMZArrays(value);
            }
        }

        public int NWQZ
        {
            get
            {
                return m_NWQZ;
            }

            set
            {
                // As with NSMZ, the stored count and the zone arrays change together only through
                // this setter; ResizeWQArrays resizes the zone arrays but leaves m_NWQZ alone.
                m_NWQZ = value;
                ResizeNWQZArrays(value);
            }
        }
        /// <summary>
        /// Gives KineticZones 11 rows and one column per zone, then resizes the phytoplankton and
        /// zooplankton zone arrays. Both modules must already exist on the model, because neither
        /// is checked for null here.
        /// </summary>
        public void ResizeNWQZArrays(int NWQZ_)
        {
            ArrayResize.Resize2D(ref KineticZones, 11, NWQZ_);
            PhytoplanktonModule PhytoModule_ = m_model.PhytoModule;
            ZooplanktonModule ZoopModule_ = m_model.ZoopModule;
            PhytoModule_.ResizeArraysNWQZ(NWQZ_);
            ZoopModule_.ResizeArraysNWQZ(NWQZ_);
        }

        //##CODE_SMART_MANUAL@END@GET_SET@NWQZ

        //##CODE_SMART_MANUAL@GET_SET@WQZone
        public int[][] WQZone;
        /// <summary>
        /// Eight rows with one column of defaults; unlike KineticZones, ResizeNWQZArrays does not
        /// resize this table, so it keeps a single column whatever NWQZ is.
        /// </summary>
        public float[,] WQALGMP = new float[,] { { 0.25f }, { 0.15f }, { 6.5f }, { 1.0f }, { 12.0f }, { 0.3f }, { 0.25f }, { 2.0f } };
        RPEMModule RPEM_;

        /// <summary>
        /// Created by the constructor; ResizeWQArrays and Init_WCArrays call ResizeArrays on it
        /// directly.
        /// </summary>
        public RPEMModule RPEM
        {
            get { return RPEM_; }
            set { RPEM_ = value; }
        }

        /// <summary>
        /// Passes 22 and the WQ constituent type to the base, then creates a sediment diagenesis
        /// module and an RPEM module, each given this instance. It also creates the model's
        /// phytoplankton module when the model has none and IsWQ102 is false.
        /// </summary>
        public WaterQualityModule(Model model) : base(model, ConstituentType.WQ, 22)
        {
            m_prec = 4;
            CWQSR = new List<WaterQualityDataSeries>();
            SD = new SedimentDiagenesisModule(this);

            RPEM = new RPEMModule(this);
            if (!IsWQ102 && model.PhytoModule == null)
                model.PhytoModule = new PhytoplanktonModule(model);
        }
        /// <summary>
        /// Appends one class with the given id, parameter and flags. Ids are not checked for
        /// duplicates. The position in Classes is what ResizeClasses uses to pair a class with its
        /// WQV entry.
        /// </summary>
        public void AddClass(int id, Parameters parId, int kineticFlag, int benFlag)
        {
            WaterQualityClass q = new WaterQualityClass(id);
            q.ParID = parId;
            q.ISTRWQ = kineticFlag;
            q.WQBENN = benFlag;
            Classes.Add(q);
        }

        //##CODE_SMART_END

        //##CODE_SMART_BEGIN@DYNAMIC_REMOVE_CLASS
        public void RemoveAt(int Idx)
        {
            // Shifts every per-class entry above Idx down by one slot. With NWQV 5 and Idx 2, slot
            // 2 takes slot 3 and slot 3 takes slot 4, while slot 4 keeps its old value. Array
            // lengths, NWQV and Classes stay as they are. An Idx of NWQV - 1 or more moves nothing
            // in these arrays.
            for (int i = Idx; i < NWQV - 1; ++i)
            {

                NWQCSR[i] = NWQCSR[i + 1];

                WQV[i] = WQV[i + 1];

                XDSL[i] = XDSL[i + 1];

                WQATM[i] = WQATM[i + 1];

                IC[i] = IC[i + 1];
                // Point source and boundary cell arrays shift with the same index, so each cell's
                // values stay lined up with the module-level entries.
                foreach (var x in psCells)
                {

                    x.XPSL[i] = x.XPSL[i + 1];
                }
                if (bcCells != null)
                {

                    foreach (var x in bcCells)
                    {

                        x.WQOBC[0][i] = x.WQOBC[0][i + 1];
                        x.WQOBC[1][i] = x.WQOBC[1][i + 1];
                        x.IWQOB[i] = x.IWQOB[i + 1];
                    }
                }

            }

            // Runs once per series after the shifting loop, even when the loop moved nothing, so
            // every series drops the class at Idx itself.
            foreach (var z in CWQSR)
            {
                z.RemoveAlgaeAt(Idx);
            }
            foreach (var z in PSLSRC)
            {
                z.RemoveAlgaeAt(Idx);
            }
            foreach (var z in PSLSR)
            {
                z.RemoveAlgaeAt(Idx);
            }
        }
        //##CODE_SMART_END

        //##CODE_SMART_BEGIN@Resize
        public override void ResizeClasses(int NC)
        {
            // The layout comes from the model's WQModule. When that module is null or has IsWQ102
            // set, the older layout is used and the expected class count is NC + 1; otherwise it
            // is NC. When the list already has that count, the method returns before touching any
            // array, so a change in algae or zooplankton count alone does not reach
            // ResizeNWQVArrays from here.
            WaterQualityModule WQModule_ = m_model.WQModule;
            bool old201 = WQModule_ == null || (WQModule_ != null && WQModule_.IsWQ102);
            int newCount = old201 ? NC + 1 : NC;

            if (Classes != null && newCount == Classes.Count)
            {
                return;
            }
            int NON = 0;
            int NALGAE = 0;
            int NZOOP = 0;
            PhytoplanktonModule phytoModule = m_model.PhytoModule;
            ZooplanktonModule zoopModule = m_model.ZoopModule;
            // A missing phytoplankton or zooplankton module counts as zero algae or zooplankton
            // for the array lengths.
            if (phytoModule != null) NALGAE = phytoModule.NALGAE;
            if (zoopModule != null) NZOOP = zoopModule.NZOOP;

            // A fresh list with default flags is built when there is no list, when the list is
            // empty, or, in the older layout, when it holds 19 or fewer classes. The older layout
            // always yields 22 classes (three CH, eighteen fixed, MAC) and the newer one 19
            // (eighteen fixed, CO2), whatever NC is.
            if (Classes == null || Classes.Count == 0 || (Classes.Count <= FIXEDPARAMS && old201))
            {
                Classes = new List<WaterQualityClass>();
                if (old201)
                {
                    AddClass(1, Parameters.WQ_CHC, 0, 0);
                    AddClass(2, Parameters.WQ_CHD, 0, 0);
                    AddClass(3, Parameters.WQ_CHG, 1, 0);
                    NON = 3;
                }

                // Ids run on consecutively from 1: in the older layout ROC gets id 4 and the last
                // class id 22, in the newer one ROC gets id 1 and CO2 id 19.
                AddClass(NON + 1, Parameters.WQ_ROC, 1, 0);
                AddClass(NON + 2, Parameters.WQ_LOC, 1, 1);
                AddClass(NON + 3, Parameters.WQ_DOC, 1, 1);
                AddClass(NON + 4, Parameters.WQ_ROP, 1, 9);
                AddClass(NON + 5, Parameters.WQ_LOP, 1, 9);
                AddClass(NON + 6, Parameters.WQ_DOP, 1, 9);
                AddClass(NON + 7, Parameters.WQ_P4D, 1, 9);
                AddClass(NON + 8, Parameters.WQ_RON, 1, 9);
                AddClass(NON + 9, Parameters.WQ_LON, 1, 9);
                AddClass(NON + 10, Parameters.WQ_DON, 1, 3);
                AddClass(NON + 11, Parameters.WQ_NHX, 1, 8);
                AddClass(NON + 12, Parameters.WQ_NOX, 1, 9);
                AddClass(NON + 13, Parameters.WQ_SUU, 0, 3);
                AddClass(NON + 14, Parameters.WQ_SAA, 0, 8);
                AddClass(NON + 15, Parameters.WQ_COD, 0, 9);
                AddClass(NON + 16, Parameters.WQ_DOX, 1, 9);
                AddClass(NON + 17, Parameters.WQ_TAM, 0, 9);
                AddClass(NON + 18, Parameters.WQ_FCB, 0, 9);
          
                // The last slot has id NON + 19 and is CO2 in the newer layout or MAC in the older
                // one.
                if (!old201)
                    AddClass(NON + FIXEDPARAMS, Parameters.WQ_CO2, 0, 9);
                else
                    AddClass(NON + FIXEDPARAMS, Parameters.WQ_MAC, 1, 9);
            }
            else
            {
                // Otherwise the flags are copied out by position before the list is cleared and
                // rebuilt in the same fixed order, so each rebuilt class takes the flags of
                // whichever class sat at its position before. The reads reach position 21 in the
                // older layout and 18 in the newer one, so the previous list must be at least 22
                // or 19 long, or the array reads throw.
                int[] kineticFlag = new int[Classes.Count];
                int[] benFlag = new int[Classes.Count];
				int i = 0;
				foreach (var c in Classes)
				{
					kineticFlag[i] = c.ISTRWQ;
					benFlag[i] = c.WQBENN;
					i++;
				}
				i = 0;
				Classes.Clear();

				if (old201)
				{
					AddClass(1, Parameters.WQ_CHC, kineticFlag[0], benFlag[0]);
					AddClass(2, Parameters.WQ_CHD, kineticFlag[1], benFlag[1]);
					AddClass(3, Parameters.WQ_CHG, kineticFlag[2], benFlag[2]);
					NON = 3;
				}
				i = NON;

				AddClass(NON + 1, Parameters.WQ_ROC, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 2, Parameters.WQ_LOC, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 3, Parameters.WQ_DOC, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 4, Parameters.WQ_ROP, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 5, Parameters.WQ_LOP, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 6, Parameters.WQ_DOP, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 7, Parameters.WQ_P4D, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 8, Parameters.WQ_RON, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 9, Parameters.WQ_LON, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 10, Parameters.WQ_DON, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 11, Parameters.WQ_NHX, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 12, Parameters.WQ_NOX, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 13, Parameters.WQ_SUU, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 14, Parameters.WQ_SAA, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 15, Parameters.WQ_COD, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 16, Parameters.WQ_DOX, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 17, Parameters.WQ_TAM, kineticFlag[i], benFlag[i]);
				i++;
				AddClass(NON + 18, Parameters.WQ_FCB, kineticFlag[i], benFlag[i]);
				i++;
				// In the newer layout CO2 always gets kinetic flag 0, so only its benthic flag
				// survives a rebuild.
				if (!old201)
					AddClass(NON + FIXEDPARAMS, Parameters.WQ_CO2, 0, benFlag[i]);
				else
					AddClass(NON + FIXEDPARAMS, Parameters.WQ_MAC, kineticFlag[i], benFlag[i]);
			}
            // Lengths come from NC and the algae and zooplankton counts gathered above, not from
            // the number of classes just built.
            ResizeNWQVArrays(NC, NALGAE, NZOOP);
            EEParameter[] eeParams = WaterQuality.GetParametersWQ(!old201);
            // NON is reused with the opposite sense: 0 for the older layout and 3 for the newer
            // one. A class whose ParID is 1701 + NON + k takes its name and units from entry k + 9
            // of the table GetParametersWQ returns.
            NON = old201 ? 0 : 3;
            int ii = 0;
            foreach (var c in Classes)
            {
                int idx = (int)(c.ParID) - 1701 - NON;
                //not include CO2.
                if (c.ParID == Parameters.WQ_CO2)
                {
                    // CO2 is moved back one more table entry than the other classes.
                    idx--;
                }
                c.Name = eeParams[idx + 9].Name;
                c.UnitLabel = eeParams[idx + 9].Units;
                // Each class's IC is taken from the model's WQModule.WQV at the same list
                // position. Classes past the end of that array are left unassigned here.
                if (WQModule_ != null)
                {
                    if (ii < WQModule_.WQV.Length)
                        c.IC = WQModule_.WQV[ii];
                }
                ii++;
            }
            
        }

        /// <summary>
        /// Brings every per-class array to one length. When this instance's IsWQ102 is false, the
        /// length is 19 + NALGAE + NZOOP and NC is not used: 3 algae and 1 zooplankton give 23.
        /// When it is true, the length is NC + 2. ResizeClasses picks its layout from the model's
        /// WQModule, while this method reads its own flag.
        /// </summary>
        public void ResizeNWQVArrays(int NC, int NALGAE = 0, int NZOOP = 0, int NCBefore = 0)
        {
            int KC_ = m_model.Grid.KC;

            if (!IsWQ102)
            {
                int NALLWQ = FIXEDPARAMS + NALGAE + NZOOP;
                ArrayResize.Resize1D(ref NWQCSR, NALLWQ);
                // A nonzero NCBefore marks where newly added entries begin. From there to the end,
                // each entry is filled from entry 0, so added classes start with the first class's
                // value. ResizeClasses passes 0, so no copying happens on that path.
                if (NCBefore != 0)
                {
                    for (int j = NCBefore; j < NALLWQ; ++j)
                    {
                        NWQCSR[j] = NWQCSR[0];
                    }
                }
                ArrayResize.Resize1D(ref WQV, NALLWQ);
                ArrayResize.Resize1D(ref XDSL, NALLWQ);
                ArrayResize.Resize1D(ref WQATM, NALLWQ);
                ArrayResize.Resize3D(ref IC, NALLWQ, m_model.Grid.LC, KC_);
                if (bcCells != null)
                {
                    foreach (var x in bcCells)
                    {

                        // Boundary cells get the same fill from entry 0 for both WQOBC rows and
                        // for IWQOB.
                        ArrayResize.Resize2D(ref x.WQOBC, 2, NALLWQ);
                        ArrayResize.Resize1D(ref x.IWQOB, NALLWQ);
                        if (NCBefore != 0)
                        {
                            for (int j = NCBefore; j < NALLWQ; ++j)
                            {
                                x.WQOBC[0][j] = x.WQOBC[0][0];
                                x.WQOBC[1][j] = x.WQOBC[1][0];
                                x.IWQOB[j] = x.IWQOB[0];
                            }
                        }
                    }
                }

                foreach (var x in psCells)
                {
                    ArrayResize.Resize1D(ref x.XPSL, NALLWQ);
                }

                foreach (var c in CWQSR)
                {
                    c.ClassCnt = NALLWQ;
                    c.ResizeWCLayers(KC_);
                }
                foreach (var c in PSLSRC)
                {
                    c.ClassCnt = NALLWQ;
                    c.ResizeWCLayers(KC_);
                }
                // PSLSR only gets its class count; its layers are not resized.
                foreach (var c in PSLSR)
                {
                    c.ClassCnt = NALLWQ;
                }
            }
            else
            {
                // The older layout never copies from entry 0, whatever NCBefore is, and it resizes
                // boundary cells after the series lists rather than before.
                ArrayResize.Resize1D(ref NWQCSR, NC + 2);
                ArrayResize.Resize1D(ref WQV, NC + 2);
                ArrayResize.Resize1D(ref XDSL, NC + 2);
                ArrayResize.Resize1D(ref WQATM, NC + 2);
                ArrayResize.Resize3D(ref IC, NC + 2, m_model.Grid.LC, KC_);
                foreach (var x in psCells)
                {
                    ArrayResize.Resize1D(ref x.XPSL, NC + 2);
                }

                foreach (var c in CWQSR)
                {
                    c.ClassCnt = NC + 2;
                    c.ResizeWCLayers(KC_);
                }
                foreach (var c in PSLSRC)
                {
                    c.ClassCnt = NC + 2;
                    c.ResizeWCLayers(KC_);
                }
                foreach (var c in PSLSR)
                {
                    c.ClassCnt = NC + 2;
                }
                if (bcCells != null)
                {
                    foreach (var x in bcCells)
                    {

                        ArrayResize.Resize2D(ref x.WQOBC, 2, NC + 2);
                        ArrayResize.Resize1D(ref x.IWQOB, NC + 2);
                    }
                }
            }

        }

        /// <summary>
        /// Resizes the per-class, sediment-zone, kinetic-zone and RPEM arrays in one call. It
        /// stores none of NWQV_, NSMZ_ or NWQZ_, so the NWQV, NSMZ and NWQZ properties keep their
        /// old values. The phytoplankton module is null-checked when its count is read, but it is
        /// later called directly, so it must exist.
        /// </summary>
        public void ResizeWQArrays(int NWQV_, int NSMZ_, int NWQZ_)
        {
            int NALGAE = 0;
            int NZOOP = 0;
            PhytoplanktonModule phytoModule = m_model.PhytoModule;
            ZooplanktonModule zoopModule = m_model.ZoopModule;
            if (phytoModule != null) NALGAE = phytoModule.NALGAE;
            if (zoopModule != null) NZOOP = zoopModule.NZOOP;
            ResizeNWQVArrays(NWQV_, NALGAE, NZOOP);
            SD_.ResizeNSMZArrays(NSMZ_);
            ResizeNWQZArrays(NWQZ_);
            phytoModule.ResizeArraysNWQZ(NWQZ_);
            RPEM_.ResizeArrays();
        }

        /// <summary>
        /// Sets up the water-column arrays: it sizes the time-series index table, rebuilds the
        /// classes for the current NWQV, sets every cell and layer to zone 1, then initializes the
        /// sediment diagenesis and RPEM arrays. Boundary cells are cleared last, after
        /// ResizeClasses may already have resized their arrays, so any boundary cells must be added
        /// after this call.
        /// </summary>
        public void Init_WCArrays()
        {
            int KC_ = m_model.Grid.KC;

            ArrayResize.Resize2D(ref WQTS_Ind, IWQTS, NWQV + 1);

            ResizeClasses(NWQV);
            ArrayResize.Resize2D(ref WQZone, m_model.Grid.LC, m_model.Grid.KC);

            // Zone 1 is written for all LC cells and KC layers, so the zone of every cell does not
            // depend on what the resize leaves in the arrays.
            for (int l = 0; l < m_model.Grid.LC; l++)
            {
                for (int k = 0; k < m_model.Grid.KC; k++)
                {
                    WQZone[l][k] = 1;
                }
            }

            SD_.Init_WCArrays();
            RPEM_.ResizeArrays();
            bcCells.Clear();//clear BC so it avoids multiple initialization.
        }
    }
    //##CODE_SMART_END

}
