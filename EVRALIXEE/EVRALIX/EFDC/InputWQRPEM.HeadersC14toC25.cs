namespace EVRALIX.EFDC
{
    using System;
    using System.IO;

    public partial class InputWQRPEM: IDisposable
    {

		/// <summary>
		/// Generate formatted header for card C14 to be inserted into a EFDC WQRPEM.inp control file.
		/// </summary>
		/// <param name="model">Baseline model object.</param>
		/// <param name="header">Formatted header.</param>
		/// <param name="fileFormat">File format type (EEMS10 = EEMS v1.0, EEMS11 = EEMS v1.1 beta)</param>
		public static void CardHeader_C14(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			// Every line ends with "\n" instead of Environment.NewLine, so the header uses a bare
			// line feed even on Windows; keep this consistent across cards if the writer mixes
			// headers with other text.
			System.Text.StringBuilder hdr = new System.Text.StringBuilder();

			// Header text is written verbatim, so column spacing matters for readability only
			// where the labels line up over the values written beneath them; changing a label's
			// width shifts every label after it on the line.
			hdr.Append("C14      PSX     PDX    PSTP    PDTP    DETS    EXTC EQUATION\n");
			hdr.Append("C        1/d     1/d     1/d     1/d   kg/kg    ft^-1\n");
			hdr.Append("C\n");
			// The KEQU flags share card C14 with the rates above, so this second label row appears
			// under the same card rather than starting a new one.
			hdr.Append("C      KEQUSX  KEQUDX  KEQUSP  KEQUDP\n");
			// Each KEQU column is labelled with the range 0-3, meaning an integer choice among
			// four options rather than a physical quantity with units.
			hdr.Append("C       0-3     0-3     0-3     0-3\n");

			// The result never depends on model or fileFormat; every call yields the same five
			// lines, so the parameters are kept only to match the other CardHeader methods.
			header = hdr.ToString();

		}
		//--CardHeader_C14---------------------------------------------------------------------------

		/// <summary>
		/// Generate formatted header for card C15 to be inserted into a EFDC WQRPEM.inp control file.
		/// </summary>
		/// <param name="model">Baseline model object.</param>
		/// <param name="header">Formatted header.</param>
		/// <param name="fileFormat">File format type (EEMS10 = EEMS v1.0, EEMS11 = EEMS v1.1 beta)</param>
		public static void CardHeader_C15(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			System.Text.StringBuilder hdr = new System.Text.StringBuilder();

			// Only the first line carries the card label "C15"; the units line starts with a plain
			// "C" like a comment line, and the same pattern holds for every card below.
			hdr.Append("C15      MX1     DK1     MR1    XKMT    THCT\n");
			hdr.Append("C        1/d     1/d     1/d     ---    1/C\n");			


			// The out parameter is always assigned, so callers never see an unset header even
			// though nothing can fail before this point.
			header = hdr.ToString();

		}
		//--CardHeader_C15---------------------------------------------------------------------------

		/// <summary>
		/// Generate formatted header for card C16 to be inserted into a EFDC WQRPEM.inp control file.
		/// </summary>
		/// <param name="model">Baseline model object.</param>
		/// <param name="header">Formatted header.</param>
		/// <param name="fileFormat">File format type (EEMS10 = EEMS v1.0, EEMS11 = EEMS v1.1 beta)</param>
		public static void CardHeader_C16(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			System.Text.StringBuilder hdr = new System.Text.StringBuilder();

			hdr.Append("C16     XKTGZ    XKHSZ    XKUGZ    THGZ0   THGZ1\n");
			hdr.Append("C        L/d    mg/L/L/d   mg/L      ---     1/C\n");		


			header = hdr.ToString();

		}
		//--CardHeader_C16--------------------------------------------------------------------------

		/// <summary>
		/// Generate formatted header for card C17 to be inserted into a EFDC WQRPEM.inp control file.
		/// </summary>
		/// <param name="model">Baseline model object.</param>
		/// <param name="header">Formatted header.</param>
		/// <param name="fileFormat">File format type (EEMS10 = EEMS v1.0, EEMS11 = EEMS v1.1 beta)</param>
		public static void CardHeader_C17(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			System.Text.StringBuilder hdr = new System.Text.StringBuilder();

			hdr.Append("C17    THPR1    XKMPR   XKHSPR   CMMPR     ADPR\n");
			hdr.Append("C         1/C    mg/L    mg/L/L  g/m^2/d   m^2/g\n");		


			header = hdr.ToString();

		}
		//--CardHeader_C17--------------------------------------------------------------------------

		/// <summary>
		/// Generate formatted header for card C18 to be inserted into a EFDC WQRPEM.inp control file.
		/// </summary>
		/// <param name="model">Baseline model object.</param>
		/// <param name="header">Formatted header.</param>
		/// <param name="fileFormat">File format type (EEMS10 = EEMS v1.0, EEMS11 = EEMS v1.1 beta)</param>
		public static void CardHeader_C18(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			System.Text.StringBuilder hdr = new System.Text.StringBuilder();

			// This first line opens with a plain "C" instead of "C18", unlike the other cards, so
			// nothing in the header text itself marks the card number here.
			hdr.Append("C       XKU0P   THB10  XKBM10  THB20  XKBM20  PCEL0\n");
			hdr.Append("C         1/C    1/C    mg/L     1/C    mg/L    gC/d\n");		


			header = hdr.ToString();

		}
		//--CardHeader_C18--------------------------------------------------------------------------

		/// <summary>
		/// Generate formatted header for card C19 to be inserted into a EFDC WQRPEM.inp control file.
		/// </summary>
		/// <param name="model">Baseline model object.</param>
		/// <param name="header">Formatted header.</param>
		/// <param name="fileFormat">File format type (EEMS10 = EEMS v1.0, EEMS11 = EEMS v1.1 beta)</param>
		public static void CardHeader_C19(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			System.Text.StringBuilder hdr = new System.Text.StringBuilder();

			// The labels repeat those of C18 but with wider spacing and a different unit on the
			// last column, so the two cards are not interchangeable.
			hdr.Append("C19     XKU0P    THB10   XKBM10    THB20    XKBM20  PCEL0\n");
			hdr.Append("C        1/C      1/C     mg/L      1/C      mg/L     mgC/R\n");		


			header = hdr.ToString();

		}
		//--CardHeader_C19--------------------------------------------------------------------------

		/// <summary>
		/// Generate formatted header for card C20 to be inserted into a EFDC WQRPEM.inp control file.
		/// </summary>
		/// <param name="model">Baseline model object.</param>
		/// <param name="header">Formatted header.</param>
		/// <param name="fileFormat">File format type (EEMS10 = EEMS v1.0, EEMS11 = EEMS v1.1 beta)</param>
		public static void CardHeader_C20(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			System.Text.StringBuilder hdr = new System.Text.StringBuilder();

			hdr.Append("C20    IREACT   NUATM   IFNH4    SI2N   SI2P    ROOTO  XLIGP\n");
			// A "---" entry marks a column with no unit, such as a flag or a dimensionless ratio.
			hdr.Append("C        ---      ---    ---     %      %     g/g DW   g/g\n");			


			header = hdr.ToString();

		}
		//--CardHeader_C20--------------------------------------------------------------------------

		/// <summary>
		/// Generate formatted header for card C21 to be inserted into a EFDC WQRPEM.inp control file.
		/// </summary>
		/// <param name="model">Baseline model object.</param>
		/// <param name="header">Formatted header.</param>
		/// <param name="fileFormat">File format type (EEMS10 = EEMS v1.0, EEMS11 = EEMS v1.1 beta)</param>
		public static void CardHeader_C21(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			System.Text.StringBuilder hdr = new System.Text.StringBuilder();

			hdr.Append("C21     WCHL      XLAM    XLEFT    XSEDT     CHLD    TRCORD  TGASEX\n");
			hdr.Append("C        g/m^2     ---     1/m      PPM     g/m^2    ugO2/L     1/C\n");	


			header = hdr.ToString();

		}
		//--CardHeader_C21---------------------------------------------------------------------------

		/// <summary>
		/// Generate formatted header for card C22 to be inserted into a EFDC WQRPEM.inp control file.
		/// </summary>
		/// <param name="model">Baseline model object.</param>
		/// <param name="header">Formatted header.</param>
		/// <param name="fileFormat">File format type (EEMS10 = EEMS v1.0, EEMS11 = EEMS v1.1 beta)</param>
		public static void CardHeader_C22(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			System.Text.StringBuilder hdr = new System.Text.StringBuilder();

			hdr.Append("C22       KGO     ModID   KG1      KG2     KHS1   KHNT0   KPO4\n");
			hdr.Append("C           1/m     ---   ugO2/L/m  ---     PPM    ugN/L   ugP/L\n");


			header = hdr.ToString();

		}
		//--CardHeader_C22---------------------------------------------------------------------------

		/// <summary>
		/// Generate formatted header for card C23 to be inserted into a EFDC WQRPEM.inp control file.
		/// </summary>
		/// <param name="model">Baseline model object.</param>
		/// <param name="header">Formatted header.</param>
		/// <param name="fileFormat">File format type (EEMS10 = EEMS v1.0, EEMS11 = EEMS v1.1 beta)</param>
		public static void CardHeader_C23(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			System.Text.StringBuilder hdr = new System.Text.StringBuilder();

			// With eight columns and long unit strings, the units line is wider than the labels
			// line and the units no longer sit under their labels.
			hdr.Append("C23   RITIN1   RITIN2   RITIN3   RITIN4  RIPO4F2 RIPO4F1 RISET1  RISET2\n");	
			hdr.Append("C        /d   1/m/PPM   /d      1/m/C   1/m/(g/m^2) 1/(g/m^2/d) d/m     ---\n");			


			header = hdr.ToString();

		}
		//--CardHeader_C23---------------------------------------------------------------------------

		/// <summary>
		/// Generate formatted header for card C24 to be inserted into a EFDC WQRPEM.inp control file.
		/// </summary>
		/// <param name="model">Baseline model object.</param>
		/// <param name="header">Formatted header.</param>
		/// <param name="fileFormat">File format type (EEMS10 = EEMS v1.0, EEMS11 = EEMS v1.1 beta)</param>
		public static void CardHeader_C24(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			System.Text.StringBuilder hdr = new System.Text.StringBuilder();

			// Like C18, this first line has a plain "C" rather than the card number.
			hdr.Append("C        XKSPO4   XKC     CNDEN  ANXD    TRESET  DMSET   RIMNL  EESAVU\n");
			hdr.Append("C       gP/m^2   m^2/g   g/cm^3  ---      C      g/m^2    g/m^2   ---\n");
	 			

			header = hdr.ToString();

		}
		//--CardHeader_C24---------------------------------------------------------------------------

		/// <summary>
		/// Generate formatted header for card C25 to be inserted into a EFDC WQRPEM.inp control file.
		/// </summary>
		/// <param name="model">Baseline model object.</param>
		/// <param name="header">Formatted header.</param>
		/// <param name="fileFormat">File format type (EEMS10 = EEMS v1.0, EEMS11 = EEMS v1.1 beta)</param>
		public static void CardHeader_C25(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			System.Text.StringBuilder hdr = new System.Text.StringBuilder();

			hdr.Append("C        THB10   XKBM10  THB20   XKBM20  PCEL0   PCEL   CCHL\n");
			// "X.XXX" is shown in place of units for PCEL0 and PCEL, so these two columns name a
			// number format rather than a physical unit.
			hdr.Append("C         1/C    mg/L     1/C    mg/L    X.XXX   X.XXX gC/gCHL\n");	
 			

			header = hdr.ToString();

		}
		//--CardHeader_C25---------------------------------------------------------------------------

    }
}
