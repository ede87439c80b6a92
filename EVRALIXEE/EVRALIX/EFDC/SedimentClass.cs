using System;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Per-class sediment transport settings; only SSG, WSEDO, BLBSNT, IsNonCohesive and Name get
    /// explicit defaults, and the rest stay at zero until set.
    /// </summary>
    public class SedimentClass : WaterColumnClass
    {
        /// <summary>
        /// maximum sediment concentration that can be maintained in the suspended load (SEDO)
        /// 1.    SEDO Float (mg/L) Double [ 50.0 ] Sets a maximum sediment concentration that can be maintained in the suspended load.
        /// </summary>
        public double SEDO;

        /// <summary>
        /// Bedload Maximum Sediment Concentration
        /// 2.    SEDBO Float 2.0E+32 (mg/L) Double [ 2.0E+32 ] Sets a maximum sediment concentration that can be maintained
        /// in the bedload.
        /// </summary>
        public double SEDBO;

        /// <summary>
        /// Sediment Diameter (SEDDIA)
        /// 3.    SEDDIA Float (mm) Double [ 10.0 ] Sets the numerical value for sediment diameter.
        /// </summary>
        public double SEDDIA;
        /// <summary>
        /// Sediment Density (SDEN)
        /// 4.    SDEN Float (kg/m3) Double [ 2650.0 ] Sets the sediment density.
        /// </summary>
        public double SDEN;


        /// <summary>
        /// Sediment Specific Gravity (SSG)
        /// NOTE: Specific Gravity = (Load concentration / water Density)
        /// 57.   SSG Float 2.65 Double (m/s) Sets the sediment specific gravity. [ 2.65 ]
        /// </summary>
        public double SSG;


        /// <summary>
        /// Critical Shear Stress for Resuspension (TAUR)
        /// 5.    TAUR Float (N/m2) Double [ 1.0 ] Sets the critical shear stress for resuspension of sediment.
        /// </summary>
        public double TAUR;


        /// <summary>
        /// Critical Shear Stress for Deposition (TAUN)
        /// 6.    TAUN Float (N/m2)   Double [ 0.7 ] Sets the critical shear stress for deposition of sediment.
        /// </summary>
        public double TAUN;

        /// <summary>
        /// Resuspension Exponent (SEXP)
        /// 7.    SEXP Float   Double [ 1.0 ] Sets the exponent for resuspension of sediment.
        /// </summary>
        public double SEXP;

        /// <summary>
        /// Deposition Bed Diffusion (TAUD)
        /// 8.    TAUD Float (m2/s) Double [ 0.03 ] Sets the value for diffusion when deposition conditions are met.
        /// </summary>
        public double TAUD;

        /// <summary>
        /// Settling Velocity (WSEDO)
        /// 9.    WSEDO Float (m/s) Double [ 0.001 ]
        ///  Sets the settling velocity for sediment.
        /// </summary>
        public double WSEDO;

        /// <summary>
        /// Settling Velocity Salinity Adjustment
        /// 10.   SEDSN Float PSU-1 Double [ 0.00001 ] Sets a salinity adjustment for settling velocity.
        /// </summary>
        public double SEDSN;

        /// <summary>
        ///  sediment settling velocity temperature and salinity correction (ISEDSCOR)
        /// 17.   ISEDSCOR Integer (n/a) C4 Selects option to use temperature and salinity correction for settling	velocity
        /// 0 = No correction
        /// 1 = Using same correction
        /// 2 = Using different correction
        /// 3 = Using tidal flat correction
        /// </summary>
        public int ISEDSCOR;

        /// <summary>
        /// Probable Depth Methodology for Sediments (ISPROBDEP)
        /// 3.    ISPROBDEP Integer (n/a) C4  Selects the probable depth methodology used by the EFDC+ model in sediment
        /// flux calculations for direct calculations and fractional contributions
        /// 0 = Water column depth at the cell centers
        /// 1 = Hyperbolic tangent function (default)
        /// 2 = Sigma layer depth at the cell centers
        /// </summary>
        public int ISPROBDEP;

        /// <summary>
        /// Wind Induced Resuspension Option (IWRSP)
        /// 4.    IWRSP Integer (n/a)   C5   Selects the wind induced resuspension option:
        /// 0 = No wind induced resuspension of sediment
        /// 1 = Using Whitehouse technique – Eqs. 55-56 of EFDC+ TM
        /// 2 = Using constant wave period, Tp – Eq. 57
        /// 3 = Including variable wave period, Tp – Eqs. 58-59
        /// </summary>
        public int IWRSP;


        /// <summary>
        ///  Bed Shear Calculation Option (IWRSPB)
        /// 10.   IWRSPB Integer (n/a) C6  Selects the bed shear calculation option:
        /// 0 = Bed shear stress includes wind influence
        /// 1 = E/R take care of wind influenced bed shear (default)
        /// </summary>
        public int IWRSPB;



        /// <summary>
        /// Wind Resuspension Rate Parameter (WRSPO)
        /// 10.   WRSPO Float (sec-1/N-1-TEXP * m-TEXP) Double [ 2.7E-5 ] Sets the wind resuspension rate 
        /// parameter in Eqs. 56-59 of EFDC+ TM. Check SAV Eq. 68 with WRSPO = WRCO * Ap * (1.0–Fsav)
        /// </summary>
        public double WRSPO;

        /// <summary>
        /// Exponent on Windfetch in Resuspension Formula (TEXP)
        /// 11.   TEXP Float   D [ 1.5 ] Sets the exponent on the effective windfetch for wind-wave resuspension of SET	
        /// and COH sediments.
        /// </summary>
        public double TEXP;

        /// <summary>
        /// Reference Deposition Velocity for Wind Resuspension of Mass (VDRRSPO)
        /// 12. VDRRSPO Float (m/s) Double [ 0.005 ] Sets the reference deposition velocity for a given set of wind resus-
        /// pension parameter assumptions for wind-wave resuspension of SET and COH sediments.
        /// </summary>
        public double VDRRSPO;

        /// <summary>
        /// sediment fraction hindering effect upon turbulence diffusivity.   (COSEDHID)
        /// 18.   COSEDHID Float (n/a) D [ 0.2 ] Parameter sets sediment fraction that causes hinder turbulence of Eddy 
        /// diffusivity calculation from fluid.
        /// </summary>
        public double COSEDHID;


        /// <summary>
        /// Equilibrium Sand Transport Definition (ISNDEQ)
        /// 19.   ISNDEQ Integer (n/a) C11 Selects sand transport method:
        /// 0 = Not defined
        /// 1 = Laursen-Madsen (1984)
        /// 2 = Ackers (1993) *untested
        /// 3 = van Rijn (1982)
        /// 4 = Smith-McLean (1977) equation, Celik, and Rodi (1991)
        /// 5 = Toorman (2003)
        /// </summary>
        public int ISNDEQ;


        /// <summary>
        ///  Bedload Transport Formulation for the transport of Cohesive-Like Sediments (ISBDLD)
        /// 20.   ISBDLD Integer (n/a) C12
        /// Selects between bedload formulation options for SET and COH transport:
        /// 0 = No bedload transport
        /// 1 = Einstein formulation
        /// 2 = Laursen-Madsen 
        /// 3 = Toorman (2003)
        /// </summary>
        public int ISBDLD;

        /// <summary>
        /// Critical Shields Parameter for Bedload Transport (TCSHIELDS)
        /// 21.   TCSHIELDS Float (n/a) Double [ 0.06 ] Sets the constant threshold Shield’s parameter in all bedload For-
        /// mulations.
        /// </summary>
        public double TCSHIELDS;

        /// <summary>
        /// Critical Shear Stress for Sand Transport (ISLTAUC)
        /// 20.   ISLTAUC Integer (n/a) C13 Selects between constant or dynamic calculation of the critical shear stress
        /// for equilibrium sand transport:
        /// 0 = Constant
        /// 1 = Soulsby-Whitehouse
        /// </summary>
        public int ISLTAUC;

        /// <summary>
        /// Critical Shear Stress for Bedload Transport (IBLTAUC)
        /// 23.   IBLTAUC Integer (n/a) C14 Selects critical shear stress for dynamic bedload formulations for COH
        /// transport:
        /// 0 = Shield’s parameter (default)
        /// 1 = Critical shear stress, TAUR(nx)
        /// </summary>
        public int IBLTAUC;

        /// <summary>
        /// Rouse Profile (IROUSE)
        /// 21.   IROUSE Integer (n/a) C15   Selects the Rouse Profile:
        /// 0 = No Rouse boundary layer correction
        /// 1 = Partial Rouse profile with Crank-Nicholson numerical means
        /// 2 = Partial Rouse profile with 
        /// 3 = Fully active Rouse formulation
        /// *Recommended setting is 1.That is, it applies a partial Rouse profile correction after determining the vertical
        /// concentration gradient of sand.
        /// </summary>
        public int IROUSE;

        /// <summary>
        /// Rouse Profile (IROUSE)
        /// 25.   ISNDM1 Integer (n/a) C16  Selects the numerical implementation of the Rouse formulation by solving:
        /// 0 = j = 1;
        /// 1 = j = 200;
        /// </summary>
        public int ISNDM1;

        /// <summary>
        /// Upwind Differencing Scheme for Equilibrium Sand (ISNDM2)
        /// 26.   ISNDM2 Integer (n/a) C17  Selects upwind differencing scheme for sand:
        /// 0 = Central Difference
        /// 1 = Upwind Difference
        /// </summary>
        public int ISNDM2;


        /// <summary>
        /// Relative Submergence Parameter (RSNDM)
        /// 23.   RSNDM Float (n/a) Double [ 0.1; 0.02; 0.02 ], Sets a non-dimensional variable for Laursen-Madsen.
        /// </summary>
        public double RSNDM;


        /// <summary>
        /// Bedload Transport of Cohesive Sediments (IBEDLD)
        /// 24.   IBEDLD Integer (n/a) C18 
        /// 0 = No bedload transport
        /// 1 = Einstein formulation ( also Meyer, Wang, Fargue)
        /// 2 = Laursen-Madsen
        /// 3 = Toorman
        /// </summary>
        public int IBEDLD;

        /// <summary>
        ///  (SBDLDA)
        /// 27.   SBDLDA Float (n/a) D [ 0.65 ] Sets coefficient of powerfunction formula.
        /// </summary>
        public double SBDLDA;


        /// <summary>
        ///  Exponent of Powerfunction Formula
        /// 28.   SBDLDB Float (n/a) D [ 1.0 ] Sets exponent of powerfunction formula.
        /// </summary>
        public double SBDLDB;

        /// <summary>
        /// Coefficient of total load formula  (SBDLDG1)
        /// 36. SBDLDG1 Float (n/a) D [ 2.0 ] Sets coefficient in formula of Wang.
        /// </summary>
        public double SBDLDG1;

        /// <summary>
        /// Coefficient of transport stage parameter  (SBDLDG2)
        /// 37.   SBDLDG2 Float (n/a) D [ 0.75 ] Sets coefficient of transport stage parameter in formula of Wang.
        /// </summary>
        public double SBDLDG2;

        /// <summary>
        /// Coefficient of total load formula  (SBDLDG3)
        /// 38.   SBDLDG3 Float (n/a) D [ 3.0 ] Sets coefficient in formula of Wang.
        /// </summary>
        public double SBDLDG3;

        /// <summary>
        /// Coefficient of transport stage parameter  (SBDLDG4)
        /// 39.   SBDLDG4 Float (n/a) D [ 1.5 ] Sets coefficient of transport stage parameter in formula of Wang.
        /// </summary>
        public double SBDLDG4;

        /// <summary>
        /// Relative Submergence Coefficient of Toorman Formula (SBDLDP)
        /// 28.   SBDLDP Float (n/a) D [ 0.15 ] Sets coefficient of powerfunction formula.
        /// </summary>
        public double SBDLDP;


        /// <summary>
        /// Bed layer composition option (ISBLFUC)
        /// 58  ISBLFUC Integer (n/a) C11 Option for different sediment bed layer composition criterion
        /// 0 = bed layer composition uses TAUR for all COH sediment class as mud criteria
        /// 1 = bed layer composition uses BLTAUR(m) for each COH sediment class as mud criteria
        /// 2 = bed layer composition uses BLBSNT definition for sand equilibrium transport criteria
        /// </summary>
        public int ISBLFUC;

        /// <summary>
        /// Fractional bed load coefficient (BLBSNT)
        ///  58   BLBSNT Float (n/a) D [ 0.4 ] Sets coefficient for fractional mass in sediment bed layer for sand
        ///  transport. (only effect if ISBLFUC = 2)
        /// </summary>
        public double BLBSNT;

        /// <summary>
        /// D50, DWS, TCRE and TCRSUS are single precision, unlike the double-precision parameters
        /// above, and are all zero after construction.
        /// </summary>
        public bool IsNonCohesive;
        public float D50;
        public float DWS;
        public float TCRE;
        public float TCRSUS;

        #region Function

        /// <summary>
        /// WSEDO starts at -1 rather than a settling velocity, so code reading it has to tell this
        /// default apart from an entered value.
        /// </summary>
        public SedimentClass(int id) : base(id)
        {
            // SSG 2.65 matches SDEN / 1000 for the 2650 kg/m3 density listed above, but SDEN
            // itself is left at zero here.
            this.SSG = 2.65;
            this.WSEDO = -1;
            this.BLBSNT = 0.4;
            // New classes are non-cohesive until changed.
            this.IsNonCohesive = true;
            // Name is built from the id, so id 3 gives "Sediment Class 3".
            this.Name = String.Format("Sediment Class {0}", id);

        }
        #endregion
    }
}
