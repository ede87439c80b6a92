/*
 * Builds the fixed comment-header text for cards C2 through C13 of a water-quality reference
 * particle input file. Each static method fills a StringBuilder with constant lines and hands the
 * result back through the out parameter header. Every line starts with "C" and ends with "\r\n",
 * so callers can write the string straight into a file as a block of comment lines. None of the
 * methods reads model or fileFormat, so the output is the same for every model and format, and the
 * methods can be called in any order.
 */
using System;
using System.IO;  // Directory Class and more
using System.Collections;  // ArrayList
using System.Collections.Generic;  // Generic Lists
using System.Linq;  // Linq to Objects
using System.Text;  // StringBuilder Class

using Newtonsoft.Json;  // Newtonsoft.Json Serializer

using OpenTK;  // OpenTK Classes
using System.Windows.Forms;  // MessageBox Class

namespace EVRALIX.EFDC
{
	public partial class InputWQRPEM : IDisposable
	{
		/// <summary>
		/// Produces the title banner and the revision table. Most lines are padded to the same
		/// width so that the closing "C" forms a right-hand border.
		/// </summary>
		public static void CardHeader_C2(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			// Every Append ends in "\r\n", including the last one, so header ends with a line
			// break and the next card's text starts on a fresh line.
			StringBuilder strB = new StringBuilder();
			strB.Append("C --                    WATER QUALITY MODULE: REFERENCE PARTICLE AND ELEMENT MOTION     --C\r\n");
			strB.Append("C ---------EMBEDDED FULL PARTICLE MOVEMENT FOR REVERSE AND FORWARD TRACKING-------------C\r\n");
			strB.Append("C Revision Information:    Date:     Changes:    EXCEPTIONS:                              C\r\n");
			strB.Append("C ------------------------------------------------------------------------------------C\r\n");
			strB.Append("C - 1.2.1                                        PARTICLE TRACKING                       C\r\n");
			strB.Append("C - 1.3.0     5/24/2017  1st Production                                                C\r\n");
			strB.Append("C - 1.4.0     10/31/2017 Added Nonconservative water quality parameter decay           C\r\n");
			strB.Append("C - 1.5.0     10/31/2017 Added Salmonids mortality formulation to aprtz module         C\r\n");
			strB.Append("C                                                                                      C\r\n");
			// The out parameter is assigned only here, after every line has been added; the method
			// has no early return, so header is always set.
			header = strB.ToString();
		}
		/// <summary>
		/// Lists each input variable with its declared type. The type strings use Fortran-style
		/// notation such as CHARACTER*8 and array extents like (NWQRPV x NWQRPC).
		/// </summary>
		public static void CardHeader_C3(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringBuilder strB = new StringBuilder();
			strB.Append("C NWRPV FORMAT:  INTEGER\r\n");
			strB.Append("C NWQRPC      :  INTEGER\r\n");
			strB.Append("C NWQRPD      :  INTEGER\r\n");
			strB.Append("C NWQREV      :  INTEGER\r\n");
			strB.Append("C LLGRP       :  CHARACTER(LSC x 5)\r\n");
			strB.Append("C NWQRPEMH1   :  CHARACTER*4\r\n");
			strB.Append("C CFDCAY      :  CHARACTER*8(NWQRPV x NWQRPC)\r\n");
			strB.Append("C CFDKKF      :  CHARACTER*8(NWQRPV x NWQRPC)\r\n");
			strB.Append("C CFDATER     :  CHARACTER*8(NWQRPV x NWQRPC)\r\n");
			strB.Append("C CFDSTGIC    :  CHARACTER*8(NWQRPV x NWQRPC)\r\n");
			strB.Append("C CFDSTG      :  CHARACTER*8(NWQRPV x NWQRPC)\r\n");
			header = strB.ToString();
		}
		/// <summary>
		/// Emits the column names for the group counts, followed by one example line of zero
		/// placeholders and a trailing "/".
		/// </summary>
		public static void CardHeader_C4(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringBuilder strB = new StringBuilder();
			strB.Append("C IV-------Water Quality Variables------------------------------------------------C\r\n");
			strB.Append("C      NWQRPV     NWQRPC     NWQRPD     NWQREV     NWQRPEMH1\r\n");
			strB.Append("C        0          0          0          0          /\r\n");
			header = strB.ToString();
		}
		/// <summary>
		/// Header for the constituent-group code card. A8 and A100 are Fortran text edit
		/// descriptors for fields 8 and 100 characters wide.
		/// </summary>
		public static void CardHeader_C5(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringBuilder strB = new StringBuilder();
			strB.Append("C V---   CODE     LCWQ ------------WQ CONSTITUENT GROUPS--(NWQRPV x NWQRPC)---------C\r\n");
			strB.Append("C        CFDRPID  LCWQRP(NC,NW)\r\n");
			strB.Append("C I      A8      A100\r\n");
			strB.Append("C        /       /\r\n");
			header = strB.ToString();
		}
		/// <summary>
		/// F8.2 is a Fortran real field 8 characters wide with 2 decimals. For example, 0.5 is
		/// written as "    0.50". 10F8.2 repeats that field ten times.
		/// </summary>
		public static void CardHeader_C6(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringBuilder strB = new StringBuilder();
			strB.Append("C-------EFDC DECAY RATES FOR WQ CONSTITUENT GROUPS-(NWQRPV x NWQRPC)------------C\r\n");
			strB.Append("C CFPDCAY  CODE  DECAYT(1)  DECAYT(2)  DECAYT(3) DECAYT(4-10)\r\n");
			strB.Append("C  I       A8    F8.2       F8.2        F8.2   10F8.2\r\n");
			strB.Append("C        /       /          /          /         / \r\n");
			header = strB.ToString();
		}
		/// <summary>
		/// Header for the extinction coefficient card: an A8 code followed by one F8.2 value.
		/// </summary>
		public static void CardHeader_C7(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringBuilder strB = new StringBuilder();
			strB.Append("C --------CFDKK1(NWQRPC+2)---------------------------------------------------C\r\n");
			strB.Append("C II------EXTINCTION COEFFICIENT\r\n");
			strB.Append("C CFDKKF    CODE     KKF\r\n");
			strB.Append("C  I        A8      F8.2\r\n");
			strB.Append("C        /       /\r\n");
			header = strB.ToString();
		}
		/// <summary>
		/// Header for the particle size card: a code followed by three F8.2 size columns.
		/// </summary>
		public static void CardHeader_C8(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringBuilder strB = new StringBuilder();
			strB.Append("C --------PARTICLE SIZE(microns)---------------------------------------------C\r\n");
			strB.Append("C III-----CFDATER    CODE     ATERS1   ATERS2   ATERS3\r\n");
			strB.Append("C  I        A8      F8.2      F8.2      F8.2\r\n");
			strB.Append("C        /  /        /        /        /  \r\n");
			header = strB.ToString();
		}
		/// <summary>
		/// Header for the initial sediment bed card, with three F8.2 concentration columns.
		/// </summary>
		public static void CardHeader_C9(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringBuilder strB = new StringBuilder();
			strB.Append("C IV--      INITIAL SEDIMENT BED CONDITIONS---(g/m^3)--------------------------C\r\n");
			strB.Append("C CFDSTGIC    CODE     SSEDO1    SSEDO2    SSEDO3\r\n");
			strB.Append("C  I        A8      F8.2      F8.2      F8.2\r\n");
			strB.Append("C        /  /        /        /          /\r\n");
			header = strB.ToString();
		}
		/// <summary>
		/// Header for the settling velocity card, with three F8.2 columns.
		/// </summary>
		public static void CardHeader_C10(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringBuilder strB = new StringBuilder();
			strB.Append("C V--     SETTLING VELOCITIES -------(cm/s)----------------------------------C\r\n");
			strB.Append("C CFDSTG    CODE     WSET1     WSET2     WSET3\r\n");
			strB.Append("C I       A8       F8.2       F8.2      F8.2\r\n");
			strB.Append("C        /        /         /         /\r\n");
			header = strB.ToString();
		}
		/// <summary>
		/// Returns exactly the same text as CardHeader_C10, character for character.
		/// </summary>
		public static void CardHeader_C11(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringBuilder strB = new StringBuilder();
			strB.Append("C V--     SETTLING VELOCITIES -------(cm/s)----------------------------------C\r\n");
			strB.Append("C CFDSTG    CODE     WSET1     WSET2     WSET3\r\n");
			strB.Append("C I       A8       F8.2       F8.2      F8.2\r\n");
			strB.Append("C        /        /         /         /\r\n");
			header = strB.ToString();
		}
		/// <summary>
		/// Header for the initial concentration card. Its column list runs from CFDIC(1) up to
		/// NWQRPC entries.
		/// </summary>
		public static void CardHeader_C12(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringBuilder strB = new StringBuilder();
			strB.Append("C-------WATER QUALITY INITIAL CONCENTRATIONS------------(NWQRPV x NWQRPC)------C\r\n");
			strB.Append("C CFDCIC    CODE      CFDIC(1)  CFDIC(2) ... CDFIC(NWQRPC)\r\n");
			strB.Append("C I         A8        F8.2      F8.2       F8.2\r\n");
			strB.Append("C        /  /        /         /          /\r\n");
			header = strB.ToString();
		}
		/// <summary>
		/// Header for the tracer card. It uses I4 integer fields, four characters wide, rather than
		/// the F8.2 real fields of the other cards, so the three position columns hold whole
		/// numbers.
		/// </summary>
		public static void CardHeader_C13(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			StringBuilder strB = new StringBuilder();
			strB.Append("C-------WATER QUALITY TRACERS----(NWQRPEMH1 x [CODE,REFX(i),REFY(i),REFZ(i)])--C\r\n");
			strB.Append("C CFDTER    CODE     TRACX     TRACY     TRACZ\r\n");
			strB.Append("C I         A8       I4        I4        I4\r\n");
			strB.Append("C        /  /        /         /         /\r\n");
			header = strB.ToString();
		}
	}
}
