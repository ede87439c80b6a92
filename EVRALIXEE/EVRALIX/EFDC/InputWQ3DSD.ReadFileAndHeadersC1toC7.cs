/*
 * Reads a water-quality card file into a WaterQualityModule, and builds the fixed header text for
 * cards C1 to C7. ReadFromFile scans the file one line at a time. Each line that starts with a tag
 * from C02 to C20 goes to the matching ReadCard_ handler, which reads further lines from the same
 * reader, so each handler decides where the scan resumes. The CardHeader_ methods never read their
 * model or fileFormat arguments and return constant text that includes the shared CardSeparator
 * line. A missing file or a read error is reported on the console, not thrown.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
    public partial class InputWQ3DSD : IDisposable
    {
        #region Read5表
        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="strWorkPath"></param>
        /// <param name="fileName"></param>
        public static void ReadFromFile(WaterQualityModule wq, string strWorkPath, string fileName, IODiagnostic diag)
        {
            // This is a constant label, not derived from fileName. It is set before the existence
            // check, so the diagnostic carries it even when the file is missing.
            diag.WorkingFile = "input.wq3d";
            string path = Path.Combine(strWorkPath, fileName);
            // If strWorkPath itself names an existing file, that file is read and fileName appears
            // only in messages. Otherwise the file is looked up as fileName inside strWorkPath;
            // for example, a folder "run" and "input.wq3d" give "run/input.wq3d".
            if (File.Exists(strWorkPath)) path = strWorkPath;
            else if (!File.Exists(path))
            {
                // A missing file only prints a message and returns, so wq is left exactly as it
                // was passed in.
                Console.WriteLine("【效率问题】WaterQuality.Read-in, can not find {0}!", fileName);
                return;
            }

            // fileName is printed here even when the path actually opened came from strWorkPath.
            Console.WriteLine("Open & Read content of file: " + fileName);

            string strLine = "";

            try
            {
                // FileShare.ReadWrite lets the file open while another process still holds it for
                // writing. The using block disposes the reader and its FileStream on every exit,
                // including an exception from a handler.
                using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Each pass reads one line, but handlers consume more lines from the same
                    // reader. The next pass therefore starts wherever the last handler stopped,
                    // not at the line after the tag.
                    while (!reader.EndOfStream)
                    {
                        // EndOfStream was checked just before, so ReadLine returns a line here and
                        // strLine is not null.
                        strLine = reader.ReadLine();
                        if (strLine.StartsWith("C00"))
                        {
                            // A C00 line also drops the line after it unread. If C00 is the last
                            // line, this ReadLine yields null, and the loop then ends on
                            // EndOfStream.
                            strLine = reader.ReadLine();
                        }
                        else if (strLine.StartsWith("CHG"))
                        {
                            // CHG lines are skipped like unrecognised lines. A line starting with
                            // C01, or with any tag outside C02 to C20, matches no branch and is
                            // also skipped.
                            continue;
                        }
                        else if (strLine.StartsWith("C02"))
                        {
                            // Every handler gets the reader positioned just after its tag line,
                            // plus its tag text. wq is passed by ref, but it is a value parameter
                            // of this method. Changes made through the object reach the caller,
                            // while a handler that assigns a new instance only changes the local
                            // variable.
                            ReadCard_C02(ref wq, reader, "C02", diag);
                        }
                        else if (strLine.StartsWith("C03"))
                        {
                            ReadCard_C03(ref wq, reader, "C03", diag);
                        }
                        else if (strLine.StartsWith("C04"))
                        {
                            ReadCard_C04(ref wq, reader, "C04", diag);
                        }
                        else if (strLine.StartsWith("C05"))
                        {
                            ReadCard_C05(ref wq, reader, "C05", diag);
                        }
                        else if (strLine.StartsWith("C06"))
                        {
                            ReadCard_C06(ref wq, reader, "C06", diag);
                        }
                        else if (strLine.StartsWith("C07"))
                        {
                            ReadCard_C07(ref wq, reader, "C07", diag);
                        }
                        else if (strLine.StartsWith("C08"))
                        {
                            ReadCard_C08(ref wq, reader, "C08", diag);
                        }
                        else if (strLine.StartsWith("C09"))
                        {
                            ReadCard_C09(ref wq, reader, "C09", diag);
                        }
                        else if (strLine.StartsWith("C10"))
                        {
                            ReadCard_C10(ref wq, reader, "C10", diag);
                        }
                        else if (strLine.StartsWith("C11"))
                        {
                            ReadCard_C11(ref wq, reader, "C11", diag);
                        }
                        else if (strLine.StartsWith("C12"))
                        {
                            ReadCard_C12(ref wq, reader, "C12", diag);
                        }
                        else if (strLine.StartsWith("C13"))
                        {
                            ReadCard_C13(ref wq, reader, "C13", diag);
                        }
                        else if (strLine.StartsWith("C14"))
                        {
                            ReadCard_C14(ref wq, reader, "C14", diag);
                        }
                        else if (strLine.StartsWith("C15"))
                        {
                            ReadCard_C15(ref wq, reader, "C15", diag);
                        }
                        else if (strLine.StartsWith("C16"))
                        {
                            ReadCard_C16(ref wq, reader, "C16", diag);
                        }
                        else if (strLine.StartsWith("C17"))
                        {
                            ReadCard_C17(ref wq, reader, "C17", diag);
                        }
                        else if (strLine.StartsWith("C18"))
                        {
                            ReadCard_C18(ref wq, reader, "C18", diag);
                        }
                        else if (strLine.StartsWith("C19"))
                        {
                            ReadCard_C19(ref wq, reader, "C19", diag);
                        }
                        else if (strLine.StartsWith("C20"))
                        {
                            // C20 is the highest tag dispatched. Since tags are tested with
                            // StartsWith, a tag such as C21 falls through to the final continue.
                            ReadCard_C20(ref wq, reader, "C20", diag);
                        }
                        else continue;
                    }
                }//结束读文件
            }
            catch (Exception ex)
            {
                // Any exception ends the whole read, including one thrown inside a handler. wq
                // keeps whatever the earlier cards already stored, and the method returns normally
                // instead of rethrowing.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
                return;
            }

            return;
        }
        #endregion

        //1-WQ3D模型名字及其描述信息
        public static void CardHeader_C1(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // The output depends on nothing passed in, so every call produces the same text.
            // WriteLine ends each line with the writer's default newline, which follows the
            // platform.
            StringWriter strData = new StringWriter();
            strData.WriteLine("C1 (1A80) constituent title caption");
            strData.WriteLine(CardSeparator);
            strData.WriteLine("C1 (continued 1)");
            strData.WriteLine("C1 (continued 2)");
            strData.WriteLine("C1 (continued 3)");
            strData.WriteLine("C1 (continued 4)");
            strData.WriteLine("C1 (continued 5)");

            // Seven lines: the caption, the shared CardSeparator line, and five continuation
            // markers.
            header = strData.ToString();
        }

        /// <summary>
        /// Writes a fixed block of 23 lines: the separator, the "C2" caption, twelve
        /// field-description lines from NWQV to WWQK(I), and nine continuation markers.
        /// </summary>
        public static void CardHeader_C2(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Unlike C1, the CardSeparator line comes first here and in C3 to C7, ahead of the
            // card's own caption.
            StringWriter strData = new StringWriter();
            strData.WriteLine(CardSeparator);
            strData.WriteLine("C2");
            strData.WriteLine("NWQV(4F8.0)  number of Water quality perameters (NWQV)");
            strData.WriteLine("KEnv(F8.0)   user-selected reaction coefficients");
            strData.WriteLine("KSE_0(F8.0)  Bacteria-1, Based on what from...Maybe it is about K40");
            strData.WriteLine("K42 (F8.4)");
            strData.WriteLine("K5 (F8.4)");
            strData.WriteLine("K6 (F8.4)");
            strData.WriteLine("K7 (F8.0)  O2 decay rate, CBOD oxidation rate, Slow sediment flux rate, Fast sediment flux rate");
            strData.WriteLine("K8 (F8.0)  MercuryCode, 0-no mercury; 4-use mercury content; 5-use L85");
            // The tab and the slashes inside this literal are part of the text and are written out
            // verbatim.
            strData.WriteLine("K9 (F8.0)  WWQHG: is set by RFH6(3) in the DAILYHG macro	//170630 K9 = WWQHG");
            strData.WriteLine("K10(F8.0)  WWQSttng: Temperature Correction for Settling Based on H2O Temperature: AFDW Settling Rate, representing any temperature dependency in the settling");
            strData.WriteLine("K11 (F8.0)  AFDW volatilisation, evaporation and mass transfer C");
            strData.WriteLine("WWQK(I) (F8.0) Others...");
            strData.WriteLine("C2 (continued 1)");
            strData.WriteLine("C2 (continued 2)");
            strData.WriteLine("C2 (continued 3)");
            strData.WriteLine("C2 (continued 4)");
            strData.WriteLine("C2 (continued 5)");
            strData.WriteLine("C2 (continued 6)");
            strData.WriteLine("C2 (continued 7)");
            strData.WriteLine("C2 (continued 8)");
            strData.WriteLine("C2 (continued 9)");

            // As an out parameter, header must be assigned before the method returns. ToString
            // captures everything written so far as a single string.
            header = strData.ToString();
        }

        /// <summary>
        /// Writes 15 lines: the separator, two caption lines that refer back to NWQV in C2, and
        /// twelve continuation markers.
        /// </summary>
        public static void CardHeader_C3(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strData = new StringWriter();
            strData.WriteLine(CardSeparator);
            strData.WriteLine("C3 (NWQV F8.0) constituent selection for this run");
            strData.WriteLine("C3: NWQV total constituents from the master WQ FD database, and this run must be a sub-set of these constituents. NWQV is listed in the C2");
            strData.WriteLine("C3 (continued 1)");
            strData.WriteLine("C3 (continued 2)");
            strData.WriteLine("C3 (continued 3)");
            strData.WriteLine("C3 (continued 4)");
            strData.WriteLine("C3 (continued 5)");
            strData.WriteLine("C3 (continued 6)");
            strData.WriteLine("C3 (continued 7)");
            strData.WriteLine("C3 (continued 8)");
            strData.WriteLine("C3 (continued 9)");
            strData.WriteLine("C3 (continued 10)");
            strData.WriteLine("C3 (continued 11)");
            strData.WriteLine("C3 (continued 12)");

            header = strData.ToString();
        }

        /// <summary>
        /// Writes 11 lines: the separator, six descriptive lines, and four continuation markers.
        /// The descriptive lines are copied verbatim, including the leading ampersands.
        /// </summary>
        public static void CardHeader_C4(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strData = new StringWriter();
            strData.WriteLine(CardSeparator);
            strData.WriteLine("WWQV1SQ(1:NWQV)    :初始化");
            strData.WriteLine("&WQINIT.f90     -1  !IWQINITOPT, Read initial condition from 'WQ_Initial.ini'");
            strData.WriteLine("&WQINIT.f90    1.  4*-999.  !WWQR, initial value for 1-NWQV");
            strData.WriteLine("&WQSINP_Mod.f90     -5  79.  1.E+0     !ICBLEND, CONSTBL, VOLBL");
            strData.WriteLine("&WQSINP_Mod.f90    0.  !EC_AIR, Air entrainment maximum eddy concentration");
            // This literal contains real tab characters between its values, so the emitted header
            // line is tab-separated rather than space-separated.
            strData.WriteLine("&3.	&0.50	3.3	0.	0.	0.	0.5	!WWQSalt WWQPartSalinity 1  17 WWQPartSalSediment");
            strData.WriteLine("C4 (continued 1)");
            strData.WriteLine("C4 (continued 2)");
            strData.WriteLine("C4 (continued 3)");
            strData.WriteLine("C4 (continued 4)");

            header = strData.ToString();
        }

        /// <summary>
        /// Writes the shortest block of C2 to C7, five lines: the separator, the caption, one line
        /// of default values, and two continuation markers.
        /// </summary>
        public static void CardHeader_C5(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strData = new StringWriter();
            strData.WriteLine(CardSeparator);
            strData.WriteLine("WWQV2SQ(1:NWQV)    :中值WaterSurface Condition");
            // Entries in this line are separated by a mix of tabs and spaces, and some entries
            // such as "Sorb Hg-2=" have no value. The text is written out exactly as given.
            strData.WriteLine("DEFAULT:	DO=0	BOD=0	TAM=0	N3=0	N4=0	PO4T=0	SU=0	AGAE1-AGAE3=0	ZOOP1-ZOOPn=0	CLA1-CLAn=0	CHLA1-CHLAn=0	PSD=0	POC=0	NPOC=1	PON=0	NPON=1	POP=0	NPOP=1	ALKAL=0	NO2=0	FCB1=0	FCB2=0	FCB1G=0	FCB2G=0	FCB1R=0	FCB2R=0	EC=0	ECG=0	ECR=0	POS=1	NPOS=1	SIT=0	EVRALIX=0	PSI=0	HG0=0	HG2=0	HGTM=0	HGME=1	DMHG=0	Sorb Hg-0=0	Sorb Hg-2=	Sorb Hg-TM=	Sorb Hg-ME=	Sorb Hg-DM=	HGSD=0 TOC16-TOCn=0 DenOptCPOM=0.47896");
            strData.WriteLine("C5 (continued 1)");
            strData.WriteLine("C5 (continued 2)");
            header = strData.ToString();
        }

        /// <summary>
        /// Writes 18 lines: the separator, the caption, one line of value assignments, and fifteen
        /// continuation markers.
        /// </summary>
        public static void CardHeader_C6(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strData = new StringWriter();
            strData.WriteLine(CardSeparator);
            strData.WriteLine("WWQV2SQ(1:NWQV)    :最大值Air-Sea Interface Condition");
            // This line begins with three spaces and ends with "..", and both are kept in the
            // output, unlike the matching lines in C5 and C7.
            strData.WriteLine("   DO=0.0 BOD=0.0	TAM=0.0	N3=0.0	N4=0.0	PO4T=0.0	SU=0.0	AGAE1-AGAE3=0.0	ZOOP1-ZOOPn=0.0	CLA1-CLAn=0.0	CHLA1-CHLAn=0.0	PSD=0.0	POC=0.0	NPOC=1	PON=0.0	NPON=1	POP=0.0	NPOP=1	ALKAL=0.0	NO2=0.0	FCB1=0.0	FCB2=0.0	FCB1G=0.0	FCB2G=0.0	FCB1R=0.0	FCB2R=0.0	EC=0.0	ECG=0.0	ECR=0.0	POS=1	NPOS=1	SIT=0.0	EVRALIX=0.0	PSI=0.0	HG0=0.0	HG2=0.0	HGTM=0.0	HGME=1	DMHG=0.0	Sorb Hg-0=0.0	Sorb Hg-2=0.0	Sorb Hg-TM=0.0	Sorb Hg-ME=0.0	Sorb Hg-DM=0.0	HGSD=0.0 DOM1-DOM6=1 TOC16-TOCn=1 DenOptCPOM=0.47896	..");
            strData.WriteLine("C6 (continued 1)");
            strData.WriteLine("C6 (continued 2)");
            strData.WriteLine("C6 (continued 3)");
            strData.WriteLine("C6 (continued 4)");
            strData.WriteLine("C6 (continued 5)");
            strData.WriteLine("C6 (continued 6)");
            strData.WriteLine("C6 (continued 7)");
            strData.WriteLine("C6 (continued 8)");
            strData.WriteLine("C6 (continued 9)");
            strData.WriteLine("C6 (continued 10)");
            strData.WriteLine("C6 (continued 11)");
            strData.WriteLine("C6 (continued 12)");
            strData.WriteLine("C6 (continued 13)");
            strData.WriteLine("C6 (continued 14)");
            strData.WriteLine("C6 (continued 15)");

            header = strData.ToString();
        }

        /// <summary>
        /// Writes 16 lines: the separator, the caption, one line of value assignments, and thirteen
        /// continuation markers.
        /// </summary>
        public static void CardHeader_C7(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter strData = new StringWriter();
            strData.WriteLine(CardSeparator);
            strData.WriteLine("WWQV2SQ(1:NWQV)    :/通量条件Sediment-Water Interface Condition");
            // Unlike C5 and C6, this line assigns nonzero numbers and -999 to some constituents,
            // and lists AGAE, ZOOP, CLA and CHLA by individual index instead of as ranges.
            strData.WriteLine("DO=27.5 BOD=0.0	TAM=0.0	N3=1.5	N4=35.0	PO4T=0.7	SU=0.7	AGAE1=0.0	AGAE2=0.0	AGAE3=0.0	ZOOP1=0.0	ZOOP2=0.0	CLA1=0.0	CLA2=0.0	CHLA1=1.5	CHLA2=0.5	PSD=2.0	POC=115.0	NPOC=1	PON=10.0	NPON=1	POP=1.2	NPOP=1	ALKAL=0.0	NO2=-999	FCB1=0.0	FCB2=0.0	FCB1G=0.0	FCB2G=0.0	FCB1R=0.0	FCB2R=0.0	EC=0.0	ECG=0.0	ECR=0.0	POS=1	NPOS=1	SIT=-999	EVRALIX=-999	PSI=-999	HG0=0.0	HG2=0.0	HGTM=0.0	HGME=1	DMHG=0.0	Sorb Hg-0=0.0	Sorb Hg-2=0.0	Sorb Hg-TM=0.0	Sorb Hg-ME=0.0	Sorb Hg-DM=0.0	HGSD=0.0 DOM1-DOM6=1 TOC16-TOCn=1 DenOptCPOM=0.47896");
            strData.WriteLine("C7 (continued 1)");
            strData.WriteLine("C7 (continued 2)");
            strData.WriteLine("C7 (continued 3)");
            strData.WriteLine("C7 (continued 4)");
            strData.WriteLine("C7 (continued 5)");
            strData.WriteLine("C7 (continued 6)");
            strData.WriteLine("C7 (continued 7)");
            strData.WriteLine("C7 (continued 8)");
            strData.WriteLine("C7 (continued 9)");
            strData.WriteLine("C7 (continued 10)");
            strData.WriteLine("C7 (continued 11)");
            strData.WriteLine("C7 (continued 12)");
            strData.WriteLine("C7 (continued 13)");

            // The header is assigned only after all 16 lines are written, so callers receive the
            // complete block in one string.
            header = strData.ToString();
        }
    }
}
