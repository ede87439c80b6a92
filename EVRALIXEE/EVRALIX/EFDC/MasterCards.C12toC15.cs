using System;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// This class will be used to write out the master cards
    /// </summary>
    public partial class MasterCards
    {
        #region Public Variables


        #endregion Public Variables
        #region Write Master Card Headers
        /// <summary>
        /// The header block for Card C12, which contains the DXU/DYU cell size data
        /// </summary>
        /// <param name="model">The model object that the card will be written for</param>
        /// <param name="header">The output string</param>
        /// <param name="fileFormat">The input format of the file</param>
        public static void CardHeader_C12(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            //
            // Generate the Output string
            //
            StringWriter sw = new StringWriter();

            // strSeparator is a static field that is not set in this file. It is read every time a
            // block is written, so all blocks written at the same moment share the same separator
            // line.
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine(">                           DXU(I,J) CELL SIZES IN X-DIRECTION");
            sw.WriteLine("==============================================================");
            sw.WriteLine("   *1.   *DXU(I,J)   *EXP[ *CXS(I,J)*IL(I) ]*IL1    * COPY ");
            sw.WriteLine("   * 2.  *DXU(I,J)   *EXP[ *CXS(I,J)*IU(I) ]*IUM1   * COPY ");
            sw.WriteLine("   * 3.  *IL,   * IU,   * JL,   *JU             * COPY ");
            // The Environment.NewLine inside the string adds a "*******" line within a single
            // WriteLine call. The block therefore has one more line than there are WriteLine
            // calls, which matters when counting lines in the header.
            sw.WriteLine("    1.     2.     3.     4.     5.     6.     7.     8." + Environment.NewLine + "*******");
            // This is a fixed sample row of eight right-aligned, seven-character columns that line
            // up under the "1." to "8." ruler above it. The model is not read, so this text is the
            // same for every model.
            sw.WriteLine("       2      2      0      0      0    100      0      0");
            // The run of "C" lines is fixed filler written after the sample row. Its length is
            // part of the header's fixed line count.
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");

            //
            // Set the header string
            //
            header = sw.ToString();
        }

        /// <summary>
        /// The header block for Card C12A, which contains the DXU/DYU cell size data
        /// </summary>
        /// <param name="model">The model object that the card will be written for</param>
        /// <param name="header">The output string</param>
        public static void CardHeader_C12A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            //
            // Generate the Output string
            //

            StringWriter sw = new StringWriter();
            // C12A has the same layout as C12, but for the Y direction. It adds an ":EXP SCALING:"
            // line and has a longer run of "C" lines, so the two blocks are not the same length.
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine(">                       DYU(I,J) CELL SIZES IN Y-DIRECTION");
            sw.WriteLine("==============================================================");
            sw.WriteLine(":EXP SCALING:");
            sw.WriteLine("   *1.   *DYU(I,J)   *EXP[ *CYS(I,J)*JL(J) ]*JL1    * COPY ");
            sw.WriteLine("   * 2.  *DYU(I,J)   *EXP[ *CYS(I,J)*JU(J) ]*JUM1   * COPY ");
            sw.WriteLine("   * 3.  *IL,   * IU,   * JL,   *JU             * COPY ");
            sw.WriteLine("    1.     2.     3.     4.     5.     6.     7.     8." + Environment.NewLine + "*******");
            sw.WriteLine("       2      2      0      0      0    100      0      0");
            // C12A always writes seventeen "C" filler lines, compared with eight in C12.
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");

            //
            // Set the header string
            //

            header = sw.ToString();
        }

        /// <summary>
        /// The header block for Card C13, which contains the Wind Direction inputs
        /// </summary>
        /// <param name="model">The model object that the card will be written for</param>
        /// <param name="header">The output string</param>
        public static void CardHeader_C13(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            //
            // Generate the Output string
            //

            StringWriter sw = new StringWriter();
            // C13 ignores both model and fileFormat, so its output is the same for every call.
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine(">     Data is input in the Conventional Direction");
            // The embedded newline puts ":DESCRIPTION: " on its own line directly after the rule
            // line.
            sw.WriteLine("=================================================" + Environment.NewLine + ":DESCRIPTION: ");
            sw.WriteLine("+------WVECD--------+------WVECT-----+-----IJCTYP--");
            sw.WriteLine("+-Origin-+--Point--+------Point---+---WAVE-----");
            sw.WriteLine("|IRTYP|  I  |  J   |  I  |  J   |1:CLRK,2:GRS----");
            sw.WriteLine("* 1 *    2 *    3* 4 *  5 *  6 *   7* 8 *    9");
            sw.WriteLine("---------MULTI RECORD INPUT ---------");
            sw.WriteLine("   1     1     0     0     0     0     0     0     1");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");
            sw.WriteLine("C");

            // The header is built from whatever has been written so far. There is no conditional
            // part, so this header is never empty.
            header = sw.ToString();
        }

        /// <summary>
        /// The header block for Card C14, which contains the Wind Data information
        /// </summary>
        /// <param name="model">The model object that the card will be written for</param>
        /// <param name="header">The output string</param>
        public static void CardHeader_C14(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            //
            // Generate the Output string
            //

            StringWriter sw = new StringWriter();
            // The separator and the WSTYPE legend are written for every variant. Only the column
            // legend and the sample row depend on IsEFDC_GVC.
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("           WIND PROPERTIES");
            sw.WriteLine("==================================");
            sw.WriteLine(":WSTYPE(IRTYP): 1= CONSTANT");
            sw.WriteLine(":                2= TIME VARYING");
            sw.WriteLine("C");

            // The GVC variant writes a two-column WSTYPE/REFL legend. Other variants write four
            // columns. The sample row written later must match whichever legend was chosen here.
            if (model.IsEFDC_GVC)
            {
                sw.WriteLine("   1.     2.");
                sw.WriteLine("WSTYPE    REFL" + Environment.NewLine + ": ");
            }
            else
            {
                sw.WriteLine("   1.     2.     3.     4.");
                sw.WriteLine("WSTYPE    REFL    WVELD    NTPW");
                sw.WriteLine("T``````WNDVELXYZ");
                sw.WriteLine("``WINDSTXYZ```````````");
            }

            // This line sits between the two variant-dependent sections and is written for both
            // variants.
            sw.WriteLine("1=INPUT CONST U,V || 2=INTERP U,V TVAR");

            // This is the same IsEFDC_GVC test as above, and it picks the sample row and padding.
            // Changing one branch without the other leaves a legend that does not match its sample
            // row.
            if (model.IsEFDC_GVC)
            {
                sw.WriteLine(":  1           0                 0       ");
                // The embedded newline adds the ":1= LINE,   2= FILE " line inside this single
                // WriteLine call.
                sw.WriteLine("       4.1          0.    7000       " + Environment.NewLine + ":1= LINE,   2= FILE ");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
            }
            else
            {
                // This sample row and the two lines after it are written exactly as shown, with no
                // values taken from the model.
                sw.WriteLine(":  2         0.000               24    0       0");
                sw.WriteLine("                   QV=0: NONE|1 NETCDF||2 TXT   HDG    MANNING  WINDY       Z0C");
                sw.WriteLine("                       0         8.10    3.000       0.11       0      B_WIND(1)_EFDC_JED_wind_56859932847246367_snippet.txt ast(sys");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
            }

            // In both branches the header always includes the separator, so C14 is never empty.
            header = sw.ToString();
        }

        /// <summary>
        /// The header block for Card C14A, which contains the Wind Data information
        /// </summary>
        /// <param name="model">The model object that the card will be written for</param>
        /// <param name="header">The output string</param>
        public static void CardHeader_C14A(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            //
            // Generate the Output string
            //

            StringWriter sw = new StringWriter();

            // The wave block is written only when ISWAVE is 1 or more and the model is not the GVC
            // variant. Otherwise the header comes back as an empty string rather than null, so
            // callers can append it without a check.
            if (model.ISWAVE >= 1 && !model.IsEFDC_GVC)
            {
                sw.WriteLine(MasterCards.strSeparator);
                sw.WriteLine(":DESCRIPTION: WAVE PROPERTIES:");
                sw.WriteLine("+ WAVE PROPERTIES READ BY IJCTYP");
                sw.WriteLine("+ MULTI-RECORD--ONE FOR EACH IJCW");
                sw.WriteLine("==================================");
                sw.WriteLine("C");
                sw.WriteLine("C");
                sw.WriteLine("C");
                
                // Only EEMS85 changes this line: it gets a fixed "8.5 or later" text. Every other
                // format, including the default EEMS10, writes the model's own ProjEEVer value
                // instead.
                if (fileFormat == Constants.InputFormat.EEMS85)
                {
                    sw.WriteLine("EEMS MODEL VERSION: 8.5 or later");
                }
                else
                {
                    sw.WriteLine("EEMS MODEL VERSION: " + model.ProjEEVer.ToString());
                }

                sw.WriteLine("WWETYPE:1=CONST,2=TVAR");
                sw.WriteLine("   1      2      3      4      5      6");
                sw.WriteLine(" WWETYP  FWCDC  PWAVE   WHGHT   WPERD   WDIR  ");
                sw.WriteLine("                                 TN      TN  ");
                sw.WriteLine("1=NONE,2=TRAN,3=USTAR");
                sw.WriteLine("                   NPX    NPY      PSQC ");
                sw.WriteLine("                     FPX    FPY  QLIMIT");
                sw.WriteLine("                   IDENT               TMAX");
                sw.WriteLine("C");
            }

            // If the wave condition above is false, nothing has been written, and this returns an
            // empty string.
            header = sw.ToString();


        }
        
        /// <summary>
        /// The header block for Card C14B, which contains the Wind Data information
        /// </summary>
        /// <param name="model">The model object that the card will be written for</param>
        /// <param name="header">The output string</param>
        public static void CardHeader_C14B(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            //
            // Generate the Output string
            //

            StringWriter sw = new StringWriter();

            // This has the same gate as C14A, but it also skips ISWAVE equal to 3. So the C14A
            // header can be present while this one comes back empty.
            if (model.ISWAVE >= 1 && !model.IsEFDC_GVC && model.ISWAVE != 3)
            {
                sw.WriteLine(MasterCards.strSeparator);
                sw.WriteLine("   1      2      3      4      5      6");
                sw.WriteLine("   7      8      9     10     11     12");
                sw.WriteLine(" 1  1    *  1    2    3    4    5    6");
                sw.WriteLine("    1    7    8    9   10   11   12   13   14");
                sw.WriteLine("  *WWETYP  * FWCDC  *  PWAVE   WHGHT");
                sw.WriteLine("  WPERD    WDIR    NPX    NPY      PSQC");
                sw.WriteLine("    FPX    FPY  QLIMIT");
                sw.WriteLine("  *IDENTX    OVFLOW    BELT    DVAV");
                // The embedded newline splits this into two lines: the end of the legend and the
                // first "*"-prefixed sample row.
                sw.WriteLine(" FDSTRVL    HDDSTRVL    TBELT" + Environment.NewLine + "* 1  1    *  2    0.10   0.10  0.0   0.0");
                sw.WriteLine("    3    2.0    0.1   1.0e04      0.25  0.0");
                sw.WriteLine("   1.0    1.e+7      0.  0.  0.  0.  0.  0.  2");
                sw.WriteLine("Wspectral");
                sw.WriteLine("C");
                sw.WriteLine("C");
            }

            // An empty string is returned when the condition above is false.
            header = sw.ToString();
        }
        

        /// <summary>
        /// The header block for Card C14C, which contains the Wind Data information
        /// </summary>
        /// <param name="model">The model object that the card will be written for</param>
        /// <param name="header">The output string</param>
        public static void CardHeader_C14C(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            //
            // Generate the Output string
            //

            StringWriter sw = new StringWriter();
            // C14C is written whether or not waves are enabled. It does not check ISWAVE or
            // IsEFDC_GVC, unlike C14A and C14B.
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("1  1    *  1    3    4    5    6");
            sw.WriteLine("* 1  1    *  2    0.10   0.10  0.0   0.0");
            sw.WriteLine("* 2  1    *  1    2    3    4    5    6");
            sw.WriteLine("    1    7    8    9   10   11   12   13   14");
            sw.WriteLine("   1      2      3      4      5      6");
            sw.WriteLine("   1      2      3      4      5      6");
            sw.WriteLine("   1   2.0    0.1   1.0e04   0.10  0.0");
            sw.WriteLine("   1     90.     40.      1      1      1");
            sw.WriteLine("   1  270.    52.    -1      1      1");
            sw.WriteLine("   1    7    8    9   10   11   12   13   14");
            sw.WriteLine("   WWETYP  FWCDC    PWAVE    WHGHT    WPERD");
            sw.WriteLine("    WDIR      NPX      NPY     PSQC");
            sw.WriteLine(" WEFFPX       FPY    QLIMIT     IDENTX");
            sw.WriteLine("  OVFLOW     BELT     DVAV    FDSTRVL  HDDSTRVL");
            // The embedded newline ends the TBELT legend line and starts a ":" line within the
            // same call.
            sw.WriteLine(" TBELT" + Environment.NewLine + ":");
            sw.WriteLine("   1      2      3      4      5      6");
            sw.WriteLine("   1      2      3      4      5      6");
            sw.WriteLine(":WWETYP:WIND WAVE PARAMS TYPE 1=SPEC,");
            sw.WriteLine(":2=TVAR TIME-SERIES WAVES,");
            sw.WriteLine("3=WIND WAVES WHERE WNDWHGT=-WHGT WNDWPRD=-WPERD,");
            sw.WriteLine("4=GENERALIZED WIND WAVE PARAMETERS,");

            header = sw.ToString();
        }
        
        /// <summary>
        /// Writes out the Wave Height and Period data
        /// </summary>
        /// <param name="model">The model object that the card will be written for</param>
        /// <param name="header">The output string</param>
        public static void CardHeader_C15(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            //
            // Generate the Output string
            //

            StringWriter sw = new StringWriter();
            // C15 writes a fixed block and reads neither model nor fileFormat.
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("       5    5    5    5    5    5    5    5");
            sw.WriteLine("   WX     WY     WZ    RXWC    RYWC    RZWC");
            sw.WriteLine("       5    5    5    5    5    5        ");
            sw.WriteLine(" WXWVO WYWVO WZWVO  RXP  RYP");
            sw.WriteLine(":WX,WY,WZ,RXWC,RYWC,RZWC RZS,UCCC  RNAX  RNAY");
            sw.WriteLine("       6    6    6    6    6    6        ");

            header = sw.ToString();
        }

        #endregion Write Master Card Headers
    }
}
