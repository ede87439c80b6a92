using System;
using System.Collections.Generic;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// One trigger row of a control rule: the elevation threshold, then the gate or weir settings
    /// applied once that threshold is met.
    /// </summary>
    public class OperationData
    {
        public int m_Type;             /* Rule type index */
        public int m_State;            /* Rule state (=0, operational < element low value when type =0) */
        public float m_Threshold;      /* Upstream water elevation [m] */
        public int m_CurveID;          /* Control curve ID (IQCTYPE) */
        public float m_Height;         /* Weir/Gate height */
        public float m_Width;          /* Weir/Gate width */
        public float m_Sill;           /* Weir/Gate sill */
        public int m_Units;            /* Coeff = 1 or Coeff ~ g = 9.81 */
        public float m_Flow;           /* Discharge Coefficients of Flow (CQWR) */
        public float m_Rate;           /* Discharge Coefficients of Submergence (KDSQWR) */

        public LookupTableDataSeries Curve;

        /// <summary>
        /// Rule type index (1-7)
        /// </summary>
        public int Type { get { return m_Type; } set { m_Type = value; } }
        /// <summary>
        /// =0, operational less than element low value when type =0 (0,1)
        /// </summary>
        public int State { get { return m_State; } set { m_State = value; } }
        /// <summary>
        /// Water elevation upstream of weir (m)
        /// </summary>
        public float Threshold { get { return m_Threshold; } set { m_Threshold = value; } }
        /// <summary>
        /// Control curve ID
        /// </summary>
        public int CurveID { get { return m_CurveID; } set { m_CurveID = value; } }
        /// <summary>
        /// Weir/Gate height
        /// </summary>
        public float Height { get { return m_Height; } set { m_Height = value; } }
        /// <summary>
        /// Weir/Gate width
        /// </summary>
        public float Width { get { return m_Width; } set { m_Width = value; } }
        /// <summary>
        /// Weir/Gate Sill
        /// </summary>
        public float Sill { get { return m_Sill; } set { m_Sill = value; } }
        /// <summary>
        /// Coeff = 1 or Coeff ~ g = 9.81
        /// </summary>
        public int Units { get { return m_Units; } set { m_Units = value; } }
        /// <summary>
        /// Discharge Coefficients of Flow (CQWR)
        /// </summary>
        public float Flow { get { return m_Flow; } set { m_Flow = value; } }
        /// <summary>
        /// Discharge Coefficients of Submergence (KDSQWR)
        /// </summary>
        public float Rate { get { return m_Rate; } set { m_Rate = value; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public OperationData()
        {
            // Units defaults to 1, so a row whose units field fails to parse keeps the value 1.
            m_Units = 1;
        }
    }

    /// <summary>
    /// A named set of trigger rows; isType holds six flags that are written back as 0 or 1.
    /// </summary>
    public class ControlRules
    {
        public string Name;
        public int[] isType;
        public System.Collections.Generic.List<OperationData> Trigger;

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Read operational rules file
        /// </summary>
        /// <param name="model">EFDC_Explorer Model object</param>
        /// <param name="strWorkPath">Name of EFDC_Explorer working directory</param>
        /// <param name="diag">IODiagnostic object, if any</param>
        public static List<ControlRules> ReadQCTRULES(Model model, string strWorkPath, IODiagnostic diag)
        {
            // Returns null when no rules file exists or the model has no control or weir
            // structures, and NQCTRULES is set to 0 in both cases. A read error shows a message
            // and returns the rules parsed so far.
            int i;
            string strPath, strLine = "";
            string[] strTokens;
            int nCount;
            System.Collections.Generic.List<ControlRules> lstRules = new System.Collections.Generic.List<ControlRules>();

            /// Allow user to specify directory, the default file name, or any valid control file name
            if (strWorkPath.Contains(EFDC_Data.strDefRulesFile) || System.IO.File.Exists(strWorkPath))
                strPath = strWorkPath;
            else
            {
                // If the default name is missing, the alternate default file name in the same
                // directory is tried next.
                strPath = System.IO.Path.Combine(strWorkPath, EFDC_Data.strDefRulesFile);
                if (!System.IO.File.Exists(strPath))
                    strPath = System.IO.Path.Combine(strWorkPath, EFDC_Data.strDefRulesFile_26);
            }
            if (!System.IO.File.Exists(strPath))
            {
                System.Console.WriteLine("No control structure rules file found ..." + strPath);
                model.NQCTRULES = 0;
                return null;
            }

            // The file is only parsed when the model has at least one control structure or weir.
            if (model.NQCTL < 1 && model.NQWR < 1)
            {
                model.NQCTRULES = 0;
                return null;
            }

            ControlRules r;
            try
            {
                // FileShare.ReadWrite lets the file be read while another process has it open for
                // writing.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(new System.IO.FileStream(strPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)))
                {
                    while (!sr.EndOfStream)
                    {
                        strLine = sr.ReadLine();
                        if (string.IsNullOrEmpty(strLine))
                            continue;
                        if (Utilities.Comments.Contains(strLine[0]))
                            continue;
                        // A header line needs at least 8 tokens. The text after them, or the
                        // line's quoted or marked comment, becomes the rule name.
                        if (InputUtilities.ParseDataLine(strLine, out strTokens, out string strComment, true) < 8)
                            continue;

                        // Token 1 is the number of trigger rows that follow.
                        if (!int.TryParse(strTokens[1], out nCount))
                            continue;
                        // The parsed value is discarded, so the leading field has no effect on the
                        // result.
                        Utilities.ParseInt(strTokens[0], 0);
                        r = new ControlRules();

                        // The six flags come from tokens 2 to 7.
                        for (i = 0; i < r.isType.Length; i++)
                            r.isType[i] = Utilities.ParseInt(strTokens[i + 2], r.isType[i]);
                        r.Name = strComment.Length > 0 ? strComment : string.Join(" ", Utilities.Split(strLine).Skip(8));
                        strLine = sr.ReadLine();
                        // Older files have a comment line between the header and the first trigger
                        // row, so that line is skipped.
                        if (Utilities.Comments.Contains(strLine[0])) //Older style
                            strLine = sr.ReadLine();

                        for (i = 0; i < nCount; i++)
                        {
                            // The first trigger row is already in strLine from the read above, so
                            // it must not be read a second time.
                            if (i > 0)
                                strLine = sr.ReadLine();
                            strTokens = System.Text.RegularExpressions.Regex.Split(strLine.Trim(), "\\s+");
                            // A row needs all nine fields, Threshold through CurveID. Shorter rows
                            // are dropped silently but still count toward nCount.
                            if (strTokens.Length > 8)
                            {
                                OperationData o = new OperationData();
                                o.Threshold = Utilities.ParseFlt(strTokens[0], o.Threshold);
                                o.State = Utilities.ParseInt(strTokens[1], o.State);
                                o.Height = Utilities.ParseFlt(strTokens[2], o.Height);
                                o.Width = Utilities.ParseFlt(strTokens[3], o.Width);
                                o.Sill = Utilities.ParseFlt(strTokens[4], o.Sill);
                                o.Units = Utilities.ParseInt(strTokens[5], o.Units);
                                o.Flow = Utilities.ParseFlt(strTokens[6], o.Flow);
                                o.Rate = Utilities.ParseFlt(strTokens[7], o.Rate);
                                o.CurveID = Utilities.ParseInt(strTokens[8], o.CurveID);
                                r.Trigger.Add(o);
                            }
                        }
                        lstRules.Add(r);
                    }
                }
            }
            catch (System.Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strPath, ex, true);
            }
            return lstRules;
        }

        /// <summary>
        /// Write operational rules file
        /// </summary>
        /// <param name="rules">Operational rules to write</param>
        /// <param name="fileFormat">EEMS7.1/8.1</param>
        public static void WriteQCTRULES(Model model, System.Collections.Generic.List<ControlRules> rules, string strWorkPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // The path is used as given when it already contains the default name; otherwise the
            // default name is added to the directory. The 2.6 style name is never written.
            string strPath = strWorkPath.Contains(EFDC_Data.strDefRulesFile) ? strWorkPath : System.IO.Path.Combine(strWorkPath, EFDC_Data.strDefRulesFile);
            try
            {
                // Created under the name the reader opens (lower-cased, it was another file on Linux).
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(strPath))
                {
                    // The EEMS85 header has no TMODI column and no title lines.
                    if (fileFormat == Constants.InputFormat.EEMS85)
                    {
                        sw.WriteLine("C                                RUN_ID                       ");
                        sw.WriteLine("C                                                             ");
                        sw.WriteLine("C   TS      TE      NQCPRP   NQCPRQ   NASER   NBSER   NCSER     ");
                    }
                    else
                    {
                        sw.WriteLine("C          {0}        {1}  ", EFDC_Data.strDefRulesFile, EFDC_Data.Version);
                        sw.WriteLine("C    " + model.ProjectTitle);
                        sw.WriteLine("C");
                        sw.WriteLine("C   TMODI  TS      TE      NQCPRP   NQCPRQ   NASER   NBSER   NCSER     ");
                    }
                    // This header block is written as fixed text with no model values in it.
                    sw.WriteLine("C    0.00     0.00    100.0   1        1        1       1       1         ");
                    sw.WriteLine("C   MDCHH    MDCHH1   MDCHH2  MDCHH3   MSSED   MDCDMP");
                    sw.WriteLine("C    0        999      999     999      0            0                     ");
                    sw.WriteLine("C   MSDYE   MSGOTM   MSFLXM   MSVSPL   MSMDCH   MSLSPL   MSSDH   MSCOSED  MSTXPG  MSNCTL  MSGWSF  MSCOAX  MSEFDC  MSWQSKL  MSWQCA");
                    sw.WriteLine("C       1        0        1        0        1        1       0        0        0       1       0       0       0        0       0   ");
                    sw.WriteLine("C   NQCALC   NQCMIN  NQCNEG   IQCBW    IQCTYP   MSROPT  ISTYPE");
                    sw.WriteLine("C        1        1       1        0        1        0       0");
                    sw.WriteLine("C  HICL    INFL    MUV    MPTGAGE    ISPWR    ISPVBL    ISFST    ISLTA    ISSPIN");
                    sw.WriteLine("C     1       0       1          0        0         0         0        0       1");
                    sw.WriteLine("C   SWINT    SWINT2  SWINT3  DCASE  DEFLD  ELBNOW  XSECDIST  RESTART   QCRGHT  QCLFT   ZDSFdb  ZDST");
                    sw.WriteLine("C     120.        0.      60.      0.     0.      0.        0.       0.       0.      0.      0.     0.");

                    foreach (ControlRules list in rules)
                    {
                        sw.WriteLine("CRULES");
                        // The leading 0 fills the field that the reader discards, and the count
                        // gives the reader the number of rows to read.
                        sw.Write("{0} {1}", 0, list.Trigger.Count);
                        for (int i = 0; i < 6; i++)
                        {
                            // Each flag is clamped to 0 or 1, and isType is changed in place as
                            // well as in the file.
                            if (list.isType[i] < 1)
                                list.isType[i] = 0; //Bug fix for bad format
                            if (list.isType[i] > 0)
                                list.isType[i] = 1;
                            sw.Write(" {0}", (list.isType[i]));
                        }

                        // The name follows the flags on the same line, and the reader takes it
                        // back as the leftover text after the tokens.
                        sw.WriteLine(" {0}", list.Name);
                        // The reader skips this comment line as older style before the first
                        // trigger row.
                        sw.WriteLine("C");
                        foreach (OperationData o in list.Trigger)
                        {
                            // The fields are written in the same order that the reader parses
                            // tokens 0 to 8, each set apart by a space so that it splits on read.
                            sw.WriteLine("{0,8:0.00}   {1}  {2,6:0.0}{3,10:0.0}{4,10:0.0} {5}  {6,8}{7,8:0.00} {8}", 
                                o.Threshold, o.State, o.Height, o.Width, o.Sill, o.Units, o.Flow, o.Rate, o.CurveID);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strPath, ex, true);
            }
        }

        public ControlRules()
        {
            // Six flags, matching the count that the writer always writes.
            isType = new int[6];
            Trigger = new System.Collections.Generic.List<OperationData>();
        }
    }

    /// <summary>
    /// Dynamic Control Structure
    /// </summary>
    public class ControlStructure
    {
        public int ID, Type, Idx;

        /// <summary>
        /// Name of adjacent cells to hydraulic structure 
        /// </summary>
        public string Name;

        /// <summary>
        /// Index direction of upstream cell
        /// </summary>
        public int IREFUP;

        /// <summary>
        /// J Index direction of upstream cell
        /// </summary>
        public int JREFUP;

        /// <summary>
        /// I Index direction of downstream cell
        /// </summary>
        public int IREFDN;

        /// <summary>
        /// J Index direction of downstream cell
        /// </summary>
        public int JREFDN;

        /// <summary>
        /// Structure state variable
        /// </summary>
        public OperationData Init;

        public BcStructCell   HSCell;
        public BcWRCell       WRCell;
        public ControlRules   Rules;
        public ControlDataSeries Series;

        /// <summary>
        /// Constructor
        /// </summary>
        public ControlStructure()
        {
            // Init is created here so the structure always has settings. HSCell, WRCell, Rules and
            // Series start as null.
            Init = new OperationData(); 
        }
    }

    /// <summary>
    /// Hydraulic structure class
    /// </summary>
    public class HydraulicStructure
    {
        public string Name;         //The name of the structure - output only
        public int ID;              //The unique ID of the structure
        public int TYPE;            //Structure Type (1-Gate/Circular, 2-Rectangular, 3-Culvert, 4-Weir)
        public int REVERSE;		    //Bidirectional structure (0 = BlockedWhenSubmerged, 1 = 1-way flow only, 2-Bidirectional)
        public int XSTYPE;          //Structure Type (1=Circular, 2=Pipe Arch, 3=Arch, 4=Box, 5=Trapezoidal, 6=Eggshaped, 7=Retangle/Low Profile Arch, 8=Parabolical)
        public float WIDTH;         //Width or diameter of culvert/rectangular stucture (m)
        public float HEIGHT;        //Height of structure (m)
        public double LENGTH;       //Length or thickness of structure (m)
        public double MANN;         //Mannings
        public double ANGLE;        //Angle of structure (deg)
        public double USELEV;       //ResInv1
        public double DSELEV;       //ResInv2
        public double COEF1;        //Energy Coeff(for rectangular weir generally 1.45, rectangular gate 0.61)
        public double COEF2;
        public double COEF3;        //Conservation of Mass Coef
        public double COEF4;        //Conservation of Mass Coef

        /// <summary>
        /// Constructor
        /// </summary>
        public HydraulicStructure (int id)
        {
            Name = string.Empty;
            // The defaults are one-way flow, trapezoidal section, Manning 0.017, a 45 degree
            // angle, and coefficients 1.45, 0.61, 0.6 and 0.5.
            REVERSE = 1;
            XSTYPE = 5;
            MANN = 0.017;
            ANGLE = 45.0;
            COEF1 = 1.45;
            COEF2 = 0.61;
            COEF3 = 0.6;
            COEF4 = 0.5;
            ID = id;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Vegetation class
    /// </summary>
    public class Vegetation
    {
        public String Name;
        public String Desc;
        public float Density;
        public float Diameter;
        public float Height;
        public float Alpha;
        public float Beta1;
        public float Beta2;
        public float SCVeg;
        public int  iVegSer;

        public Vegetation(int id)
        {
            Name = "";
            Desc = "";
            // Names are padded to three characters, so id 7 gives "VEG  7". This replaces the
            // empty name set above.
            Name = string.Format("VEG{0,3}", id);
        }

        public override string ToString()
        {
            return Name;
        }
    }

}
