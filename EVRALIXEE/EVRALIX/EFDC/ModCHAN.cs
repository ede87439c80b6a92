/*
 * Reads and writes a list of channel connectivity modifiers, each naming an H cell and a U or V
 * cell by grid indices. ReadMODCHAN skips an eight-line header, reads the link count, diagnostic
 * flag and skip interval, then the iteration and tolerance line, then up to CM_nLinks modifier
 * lines, dropping any whose indices fall outside the grid interior. WriteMODCHAN emits one of two
 * eight-line headers, the same two control lines and one line per stored modifier, giving the
 * layout ReadMODCHAN expects. Both use the owning model's grid: the reader for its IC and JC
 * bounds, the writer for its ready check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Modify channel connectivity parameters.
    /// </summary>
    public class ModChan
    {
        /// <summary>The channel file the model reads and writes.</summary>
        public string FileName = Constants.FILE_MODCHAN;
        #region Members
        /// <summary>
        /// Current model instance.
        /// </summary>
        protected Model m_model;
        #endregion

        #region Properties
        /// <summary>
        /// Number of channel links at which to modify connectivity parameters.
        /// </summary>
        public long CM_nLinks;

        /// <summary>
        /// Flag to indicate whether to use diagnostics.
        /// </summary>
        public Boolean CM_bDiag;

        /// <summary>
        /// Time-step skip interval for updating channel connectivity parameters.
        /// </summary>
        public int CM_nSkip;

        /// <summary>
        /// Maximum number of iterations required to achieve target tolerance.
        /// </summary>
        public float CM_MaxIter;

        /// <summary>
        /// Data placeholder only: no longer used.
        /// </summary>
        public float CM_Junk;

        /// <summary>
        /// Target convergence tolerance in terms of QCHERR.
        /// </summary>
        public float CM_QCHERR;

        /// <summary>
        /// List of segment channel modifiers.
        /// </summary>
        public List<ChannelModifier> SegChan;
        #endregion

        #region Constructors
        /// <summary>
        /// SegChan starts empty; ReadMODCHAN appends to it without clearing, so reading twice
        /// accumulates entries.
        /// </summary>
        public ModChan(Model model)
        {
            SegChan = new List<ChannelModifier>();
            m_model = model;
        }
        #endregion

        #region Methods
        /// <summary>Read MODCHAN.INP from disk into memory.</summary>
        public void ReadMODCHAN(String fileName, IODiagnostic diag)
        {
            String[] tokens;
            String comment = "";
            int diagnostics = 0;
            bool err = false;

            // With no file, CM_nLinks is set to 0 while SegChan and the other settings are left
            // untouched.
            if (!File.Exists(fileName))
            {
                Console.WriteLine("ERROR: MODCHAN file '" + fileName + "' was not found.");
                this.CM_nLinks = 0;
                return;
            }

            //Open the control file and parse each line of input
            try
            {
                String s;
                // FileShare.ReadWrite lets the file be opened even while another process has it
                // open for writing.
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Read leading information
                    for (int i = 0; i < 8; i++)
                        if (!sr.EndOfStream)
                            sr.ReadLine();

                    // The eight skipped lines match the eight header lines WriteMODCHAN writes in
                    // either format.
                    if (!sr.EndOfStream)
                    {
                        s = sr.ReadLine();
                        // The flag is reset before parsing, so a control line with fewer than
                        // three fields turns diagnostics off and leaves CM_nLinks and CM_nSkip at
                        // their earlier values.
                        this.CM_bDiag = false;
                        if (InputUtilities.ParseDataLine(s, out tokens, out comment, true) >= 3)
                        {
                            this.CM_nLinks = Utilities.ParseLng(tokens[0], this.CM_nLinks, "");
                            diagnostics = Utilities.ParseInt(tokens[1], diagnostics, "");
                            this.CM_nSkip = Utilities.ParseInt(tokens[2], this.CM_nSkip, "");
                            // Any positive diagnostic value enables diagnostics; zero or a
                            // negative value leaves them off.
                            if (diagnostics > 0)
                                this.CM_bDiag = true;
                        }
                    }

                    if (!sr.EndOfStream)
                    {
                        // The second control line needs at least three fields; otherwise all three
                        // values keep their earlier values.
                        if (InputUtilities.ParseDataLine(sr.ReadLine(), out tokens, out comment, true) >= 3)
                        {
                            this.CM_MaxIter = Utilities.ParseFlt(tokens[0], this.CM_MaxIter, "");
                            this.CM_Junk = Utilities.ParseFlt(tokens[1], this.CM_Junk, "");
                            this.CM_QCHERR = Utilities.ParseFlt(tokens[2], this.CM_QCHERR, "");
                        }
                    }

                    // diagnostics is reused from here on as the count of modifier lines read so
                    // far.
                    diagnostics = 0;
                    while (!sr.EndOfStream)
                    {
                        //increment input line counter
                        diagnostics++;
                        // Reading stops after CM_nLinks lines; with CM_nLinks 2 the third pass
                        // breaks before reading anything.
                        if (diagnostics > this.CM_nLinks) break;

                        s = sr.ReadLine();
                        ChannelModifier cm = new ChannelModifier();

                        // A line with fewer than seven fields is still checked. Its ChannelModifier
                        // keeps its default values, which will normally fail the bounds test.
                        int nTok = InputUtilities.ParseDataLine(s, out tokens, out comment, true);
                        if (nTok >= 7)
                        {
                            cm.MDCHTYP = Utilities.ParseInt(tokens[0], cm.MDCHTYP, "");
                            cm.IMDCHH = Utilities.ParseInt(tokens[1], cm.IMDCHH, "");
                            cm.JMDCHH = Utilities.ParseInt(tokens[2], cm.JMDCHH, "");
                            cm.IMDCHU = Utilities.ParseInt(tokens[3], cm.IMDCHU, "");
                            cm.JMDCHU = Utilities.ParseInt(tokens[4], cm.JMDCHU, "");
                            cm.IMDCHV = Utilities.ParseInt(tokens[5], cm.IMDCHV, "");
                            cm.JMDCHV = Utilities.ParseInt(tokens[6], cm.JMDCHV, "");
                            if (nTok >= 9)
                            {
                                cm.CHANLEN = Utilities.ParseFlt(tokens[7], cm.CHANLEN, "");
                                cm.PMDCH = Utilities.ParseFlt(tokens[8], cm.PMDCH, "");
                            }
                        }

                        //Validation step:  check whether one or more user-specified values are out-of-bounds
                        err = false;
                        if (cm.IMDCHH < 2 || cm.IMDCHH > m_model.Grid.IC - 1)
                            err = true;
                        if (cm.JMDCHH < 2 || cm.JMDCHH > m_model.Grid.JC - 1)
                            err = true;
                        // Type 2 links are checked against the V cell indices and every other type
                        // against the U cell indices; the other pair is not checked.
                        if (cm.MDCHTYP == 2)
                        {
                            if (cm.IMDCHV < 2 || cm.IMDCHV > m_model.Grid.IC - 1)
                                err = true;
                            if (cm.JMDCHV < 2 || cm.JMDCHV > m_model.Grid.JC - 1)
                                err = true;
                        }
                        else
                        {
                            if (cm.IMDCHU < 2 || cm.IMDCHU > m_model.Grid.IC - 1)
                                err = true;
                            if (cm.JMDCHU < 2 || cm.JMDCHU > m_model.Grid.JC - 1)
                                err = true;
                        }
                        if (err)
                        {
                            // Rejecting a line lowers both the counter and CM_nLinks, so the loop
                            // still reads the original number of lines while CM_nLinks ends at the
                            // number accepted. Trace: CM_nLinks 3 with the second link bad gives
                            // counter 2 to 1 and CM_nLinks 3 to 2; the third link makes the
                            // counter 2 and is kept; the next pass gives 3 > 2 and stops with two
                            // links.
                            diagnostics--;
                            this.CM_nLinks--;
                            // CM_nLinks falls below 1 only when no line has been accepted yet, and
                            // the method then returns.
                            if (this.CM_nLinks < 1) return;
                            else continue;
                        }

                        this.SegChan.Add(cm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading goes to the shared file-error handler; modifiers
                // added before it stay in SegChan and fields already set keep their new values.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Write model input file.  Single cell version.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="diag"></param>
        public void WriteMODCHAN(String fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Nothing is written and no file is created until the grid is ready.
            if (!m_model.Grid.IsReady)
            {
                return;
            }

            try
            {
                // Created under the name the reader opens (lower-cased, it was another file on Linux).
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    //Write header comments
                    if (fileFormat == Constants.InputFormat.EEMS85)
                    {
                        // Three hash lines plus five C* lines make the eight-line header
                        // ReadMODCHAN skips.
                        sw.WriteLine("# EVRALIX_Simulation_Data_File. Created using EEMS-W64 (Build 2012-10-01)      [M.1]");
                        sw.WriteLine("# EEMS (EFDC Explorer Model System) is a PC Windows(R) GUI designed to");
                        sw.WriteLine("# interface with hydrodynamic and toxics simulation development.");
                        sw.WriteLine("C* ----------------------------------------------------------------------------*");
                        sw.WriteLine("C* Specified channel connectivity parameters at specified locations within the *");
                        sw.WriteLine("C* grid. Weir channels only supported. Updated channel flow at per-time-step  *");
                        sw.WriteLine("C* when CM_nSkip > 0.                                                        *");
                        sw.WriteLine("C* ----------------------------------------------------------------------------*");
                    }
                    else
                    {
                        // Five star lines plus three column-title lines make the same eight-line
                        // length as the other format.
                        sw.WriteLine("* {0}{1}", "EE", EFDC_Data.Version);
                        sw.WriteLine("* PROJDIR " + m_model.ProjectTitle);
                        sw.WriteLine("* LINKMODCHAN ON ");
                        sw.WriteLine("* CHANNEL REMOVAL AND MODIFICATION SEGMENT");
                        sw.WriteLine("* CH_mc.inp - created by EEMS for MODCHAN with UPDATE OPTION");
                        sw.WriteLine("C   NLINK  DIG_CHO     NSKIP");
                        sw.WriteLine("C   MAX_ITER      JUNK    QCHERR");
                        sw.WriteLine("C  MDCHTYP  IMDCHH  JMDCHH  IMDCHU  JMDCHU  IMDCHV  JMDCHV  CHANLEN      PMDCH");
                    }

                    // The diagnostic flag is written as 1 or 0, which ReadMODCHAN turns back into
                    // true only for a value above 0; CM_nLinks is written as stored and tells the
                    // reader how many link lines to read.
                    sw.WriteLine("     {0}     {1}     {2}", this.CM_nLinks, (CM_bDiag ? 1 : 0), this.CM_nSkip);
                    sw.WriteLine("  {0:g}  {1:g}  {2:g}", this.CM_MaxIter, this.CM_Junk, this.CM_QCHERR);

                    foreach (ChannelModifier cm in this.SegChan)
                    {
                        // Only type 2 lines include CHANLEN and PMDCH. Other types have seven
                        // fields, which ReadMODCHAN accepts with default values for the last two.
                        if (cm.MDCHTYP == 2)
                        {
                            // CHANLEN and PMDCH are rounded to one decimal, so 12.34 is written as
                            // 12.3 and read back as that.
                            sw.WriteLine("   {0}     {1}     {2}     {3}     {4}     {5}     {6}    {7:f1}      {8:f1}", cm.MDCHTYP, cm.IMDCHH, cm.JMDCHH, cm.IMDCHU, cm.JMDCHU, cm.IMDCHV, cm.JMDCHV, cm.CHANLEN, cm.PMDCH);
                        }
                        else
                        {
                            sw.WriteLine("   {0}     {1}     {2}     {3}     {4}     {5}     {6}", cm.MDCHTYP, cm.IMDCHH, cm.JMDCHH, cm.IMDCHU, cm.JMDCHU, cm.IMDCHV, cm.JMDCHV);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Write failures go through the same handler as read failures.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }

        }

        #endregion
    }
}
