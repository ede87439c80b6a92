using System.IO;

namespace EVRALIX.EFDC
{
    public partial class MasterCards
    {
        // Header comment blocks of the cards whose headers the other pieces do not hold: the external
        // solution, long-term transport, hydrodynamic switches, transported constituents and vertical
        // layering cards. Every line is a comment; the card's label line follows them (MasterWrite).

        /// <summary>External mode solution options.</summary>
        public static void CardHeader_C3(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(strSeparator);
            sw.WriteLine("C  EXTERNAL MODE SOLUTION OPTIONS");
            sw.WriteLine("C  RP      = OVER RELAXATION PARAMETER");
            sw.WriteLine("C  RSQM    = TARGET SQUARED RESIDUAL OF THE ITERATIVE SOLUTION");
            sw.WriteLine("C  ITERM   = MAXIMUM NUMBER OF ITERATIONS");
            sw.WriteLine("C  IRVEC   = SOLUTION METHOD (9 CONJUGATE GRADIENT)");
            sw.WriteLine("C  IATMP   = 1 TO INCLUDE ATMOSPHERIC PRESSURE");
            if (!model.IsEFDC_GVC)
                sw.WriteLine("C  IWDRAG  = 1 TO INCLUDE WAVE DRAG");
            if (model.IsEFDC_GVC || fileFormat == Constants.InputFormat.EEMS85)
                sw.WriteLine("C  RSQMADJ = RESIDUAL ADJUSTMENT");
            sw.WriteLine("C  ITERHPM = MAXIMUM ITERATIONS OF THE HORIZONTAL PRESSURE GRADIENT");
            sw.WriteLine("C  IDRYCK  = ITERATIONS BETWEEN WET/DRY CHECKS");
            sw.WriteLine("C  ISDSOLV = 1 TO WRITE SOLVER DIAGNOSTICS");
            sw.WriteLine("C  FILT3TL = FILTER COEFFICIENT OF THE THREE TIME LEVEL SCHEME");
            header = sw.ToString();
        }

        /// <summary>Long-term transport and mass transport options.</summary>
        public static void CardHeader_C4(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(strSeparator);
            sw.WriteLine("C  LONG-TERM MASS TRANSPORT INTEGRATION ONLY");
            sw.WriteLine("C  ISLTMT  = 1 FOR LONG-TERM MASS TRANSPORT");
            sw.WriteLine("C  ISSSMMT = STEADY STATE MEAN MASS TRANSPORT SWITCH");
            sw.WriteLine("C  ISIA    = 1 TO SOLVE THE INTERNAL MODE IMPLICITLY");
            sw.WriteLine("C  RPIA    = OVER RELAXATION PARAMETER OF THE INTERNAL MODE");
            sw.WriteLine("C  RSQMIA  = TARGET SQUARED RESIDUAL OF THE INTERNAL MODE");
            sw.WriteLine("C  ITRMIA  = MAXIMUM ITERATIONS OF THE INTERNAL MODE");
            sw.WriteLine("C  ISAVEC  = VERTICAL VELOCITY AVERAGING SWITCH");
            header = sw.ToString();
        }

        /// <summary>Momentum, dispersion and wet/dry switches.</summary>
        public static void CardHeader_C5(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(strSeparator);
            sw.WriteLine("C  HYDRODYNAMIC SWITCHES");
            sw.WriteLine("C  ISCDMA  = MOMENTUM ADVECTION SCHEME");
            sw.WriteLine("C  ISHDMF  = HORIZONTAL MOMENTUM DIFFUSION");
            sw.WriteLine("C  ISDISP  = DISPERSION OUTPUT");
            sw.WriteLine("C  ISWASP  = LINKAGE OUTPUT");
            sw.WriteLine("C  ISDRY   = WETTING AND DRYING (11 OR 99)");
            sw.WriteLine("C  ICALTB  = TURBULENCE CLOSURE SWITCH");
            sw.WriteLine("C  ISRLID  = RIGID LID SWITCH");
            sw.WriteLine("C  ISVEG   = VEGETATION RESISTANCE");
            sw.WriteLine("C  ISVEGL  = VEGETATION LAYER SWITCH");
            sw.WriteLine("C  ISITB   = IMPLICIT BOTTOM STRESS");
            sw.WriteLine("C  ISEVER  = EVAPORATION AND RAINFALL SWITCH");
            sw.WriteLine("C  IINTPG  = INTERNAL PRESSURE GRADIENT SCHEME");
            header = sw.ToString();
        }

        /// <summary>Transported constituents, one row a constituent.</summary>
        public static void CardHeader_C6(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(strSeparator);
            sw.WriteLine("C  TRANSPORT SWITCHES, ONE ROW A CONSTITUENT");
            sw.WriteLine("C  ISTRAN  = 1 TO TRANSPORT THE CONSTITUENT");
            sw.WriteLine("C  ISTOPT  = CONSTITUENT OPTION");
            sw.WriteLine("C  ISCDCA  = ADVECTION SCHEME");
            sw.WriteLine("C  ISADAC  = ANTI-DIFFUSION SWITCH");
            sw.WriteLine("C  ISFCT   = FLUX CORRECTION SWITCH");
            sw.WriteLine("C  ISPLIT  = OPERATOR SPLITTING");
            sw.WriteLine("C  ISADAH  = HORIZONTAL ANTI-DIFFUSION");
            sw.WriteLine("C  ISADAV  = VERTICAL ANTI-DIFFUSION");
            sw.WriteLine("C  ISCI    = 1 TO READ THE CONSTITUENT FROM THE RESTART");
            sw.WriteLine("C  ISCO    = 1 TO WRITE THE CONSTITUENT TO THE RESTART");
            header = sw.ToString();
        }

        /// <summary>Vertical layering.</summary>
        public static void CardHeader_C9A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(strSeparator);
            sw.WriteLine("C  VERTICAL LAYERING");
            sw.WriteLine("C  KC      = NUMBER OF LAYERS");
            sw.WriteLine("C  KSIG    = NUMBER OF SIGMA LAYERS");
            sw.WriteLine("C  ISETGVC = GENERALIZED VERTICAL COORDINATE SETUP");
            sw.WriteLine("C  SELVREF = REFERENCE SURFACE ELEVATION");
            sw.WriteLine("C  BELVREF = REFERENCE BOTTOM ELEVATION");
            sw.WriteLine("C  ISGVCCK = VERTICAL COORDINATE CHECK");
            header = sw.ToString();
        }
    }
}
