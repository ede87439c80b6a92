/*
 * Reads the sediment-bed input cards C36 to C39 from a list of text lines into the Model, keyed by
 * a shared line index. Each reader takes the card's header line at idx, advances idx (passed by
 * ref) past the data line or lines it consumes, and splits each data line with
 * InputUtilities.ParseDataLine. The field layout is chosen from the model's format flags
 * (IsEFDC_GVC, IsEFDC_TT, IsEFDC_EVRALIX, GenEVRALIX) and from the "FTZCS" or "DSJBedBM" tags in
 * the header, and values go into SedORG, SedimentBed and SedimentModule. Each field is parsed with
 * its current value as the fallback, so values set earlier survive an empty field. C36 resets
 * several C36A and C36B fields to defaults, so it has to run before those cards or it would
 * overwrite what they read. Parse failures go to AddToErrorLog, and a clean card is recorded with
 * AddToCheckin.
 */
namespace EVRALIX.EFDC
{
    using System;
    using System.Collections.Generic;

    public partial class InputMaster : IDisposable
    {
        ///	<summary>
        ///	C36 (ISEDINT, ISEDBINT, NSEDFLUME, ISMUD, ISBEDMAP, ISEDVW, ISNDVW, KB, ISDTXBUG)
        ///	</summary>
        public static void ReadCard_C36(ref Model model, ref int idx,
            List<string> strLines, string CardNo, IODiagnostic diag)
        {
            // Receives the split fields of the data line; the cleaned text goes into line, which
            // this reader does not use afterwards.
            String[] sa;
            String line = "";
            // Counts failed data lines; the card is checked in only while this stays zero.
            Int32 errorCount = 0;
            // The header line is kept because its "FTZCS" or "EVRALIX-EFDC" tags choose the field
            // layout; the data line is the next entry.
            string csLine = strLines[idx];
            // With NSXD zero no line is consumed, idx is unchanged, and the card still checks in
            // at the end.
            if (model.NSXD > 0)
            {
                SedimentBed Bed = model.SedimentBed;
                SedOrigModule BedOrig = model.SedORG;
                // These defaults are set before anything is parsed, so a layout that leaves out
                // ISBEDSTR or the other fields below keeps these values unless C36A or C36B
                // supplies them later.
                BedOrig.ISBEDSTR = 0;
                BedOrig.ISBSDFUF = 0;
                BedOrig.COEFTSBL = 4.0;
                BedOrig.VISMUDST = 1.0e-6;
                BedOrig.HBEDAL = 0.001;
                // Reset before parsing so that the GVC, TT and non-sediment paths below, which all
                // end with zero, begin from the same value.
                model.SedimentBed.NSEDFLUME = 0;

                // At least nine fields are required; the TT and default layouts also index sa[9]
                // to sa[11] or sa[10], so a line with only nine or ten fields throws into the
                // catch and skips the array resizing.
                if (InputUtilities.ParseDataLine(strLines[++idx], out sa, out line, true) >= 9)
                {
                    try
                    {
                        // The non-bitwise "|" evaluates both sides, which is harmless here since
                        // neither side has effects; any file whose header lacks the EVRALIX-EFDC
                        // tag is read with the nine-field layout.
                        if ((model.IsEFDC_GVC || (model.GenEVRALIX > 1))
                            | (!csLine.Contains("EVRALIX-EFDC")))
                        {
                            // With the FTZCS tag the third field is NSEDFLUME itself; without it
                            // the third field is ISEDWC, which is copied into NSEDFLUME.
                            if (csLine.Contains("FTZCS"))
                            {
                                BedOrig.ISEDINT = Utilities.ParseInt(sa[0], BedOrig.ISEDINT, "");
                                BedOrig.ISEDBINT = Utilities.ParseInt(sa[1], BedOrig.ISEDBINT, "");
                                Bed.NSEDFLUME = Utilities.ParseInt(sa[2], Bed.NSEDFLUME, "");
                                BedOrig.ISMUD = Utilities.ParseInt(sa[3], BedOrig.ISMUD, "");
                                Bed.ISBEDMAP = Utilities.ParseInt(sa[4], Bed.ISBEDMAP, "");
                                BedOrig.ISEDVW = Utilities.ParseInt(sa[5], BedOrig.ISEDVW, "");
                                BedOrig.ISNDVW = Utilities.ParseInt(sa[6], BedOrig.ISNDVW, "");
                                model.KB = Utilities.ParseInt(sa[7], model.KB, "");
                                BedOrig.ISDTXBUG = Utilities.ParseInt(sa[8], BedOrig.ISDTXBUG, "");
                            }
                            else
                            {
                                BedOrig.ISEDINT = Utilities.ParseInt(sa[0], BedOrig.ISEDINT, "");
                                BedOrig.ISEDBINT = Utilities.ParseInt(sa[1], BedOrig.ISEDBINT, "");
                                BedOrig.ISEDWC = Utilities.ParseInt(sa[2], BedOrig.ISEDWC, "");
                                // The flume count comes from the ISEDWC value just read, so both
                                // fields hold the same number after this layout.
                                Bed.NSEDFLUME = BedOrig.ISEDWC;
                                BedOrig.ISMUD = Utilities.ParseInt(sa[3], BedOrig.ISMUD, "");
                                Bed.ISBEDMAP = Utilities.ParseInt(sa[4], Bed.ISBEDMAP, "");
                                BedOrig.ISEDVW = Utilities.ParseInt(sa[5], BedOrig.ISEDVW, "");
                                BedOrig.ISNDVW = Utilities.ParseInt(sa[6], BedOrig.ISNDVW, "");
                                model.KB = Utilities.ParseInt(sa[7], model.KB, "");
                                BedOrig.ISDTXBUG = Utilities.ParseInt(sa[8], BedOrig.ISDTXBUG, "");
                                // Only this nine-field layout clears bSEDFLUME; the other layouts
                                // leave it as it was.
                                Bed.bSEDFLUME = false;
                            }
                        }
                        else if (model.IsEFDC_TT)
                        {
                            // Twelve-field layout: this adds ISBEDSTR, ISEDAL and ISNDAL between
                            // KB and ISDTXBUG.
                            BedOrig.ISEDINT = Utilities.ParseInt(sa[0], BedOrig.ISEDINT, "");
                            BedOrig.ISEDBINT = Utilities.ParseInt(sa[1], BedOrig.ISEDBINT, "");
                            Bed.NSEDFLUME = Utilities.ParseInt(sa[2], Bed.NSEDFLUME, "");
                            BedOrig.ISMUD = Utilities.ParseInt(sa[3], BedOrig.ISMUD, "");
                            Bed.ISBEDMAP = Utilities.ParseInt(sa[4], Bed.ISBEDMAP, "");
                            BedOrig.ISEDVW = Utilities.ParseInt(sa[5], BedOrig.ISEDVW, "");
                            BedOrig.ISNDVW = Utilities.ParseInt(sa[6], BedOrig.ISNDVW, "");
                            model.KB = Utilities.ParseInt(sa[7], model.KB, "");
                            // In the twelve- and eleven-field layouts ISBEDSTR is read here, which
                            // replaces the zero default set above.
                            BedOrig.ISBEDSTR = Utilities.ParseInt(sa[8], BedOrig.ISBEDSTR, "");
                            BedOrig.ISEDAL = Utilities.ParseInt(sa[9], BedOrig.ISEDAL, "");
                            BedOrig.ISNDAL = Utilities.ParseInt(sa[10], BedOrig.ISNDAL, "");
                            BedOrig.ISDTXBUG = Utilities.ParseInt(sa[11], BedOrig.ISDTXBUG, "");
                        }
                        else
                        {
                            // Eleven-field layout: the same as the TT layout but with no ISDTXBUG
                            // field.
                            BedOrig.ISEDINT = Utilities.ParseInt(sa[0], BedOrig.ISEDINT, "");
                            BedOrig.ISEDBINT = Utilities.ParseInt(sa[1], BedOrig.ISEDBINT, "");
                            Bed.NSEDFLUME = Utilities.ParseInt(sa[2], Bed.NSEDFLUME, "");
                            BedOrig.ISMUD = Utilities.ParseInt(sa[3], BedOrig.ISMUD, "");
                            Bed.ISBEDMAP = Utilities.ParseInt(sa[4], Bed.ISBEDMAP, "");
                            BedOrig.ISEDVW = Utilities.ParseInt(sa[5], BedOrig.ISEDVW, "");
                            BedOrig.ISNDVW = Utilities.ParseInt(sa[6], BedOrig.ISNDVW, "");
                            model.KB = Utilities.ParseInt(sa[7], model.KB, "");
                            BedOrig.ISBEDSTR = Utilities.ParseInt(sa[8], BedOrig.ISBEDSTR, "");
                            BedOrig.ISEDAL = Utilities.ParseInt(sa[9], BedOrig.ISEDAL, "");
                            BedOrig.ISNDAL = Utilities.ParseInt(sa[10], BedOrig.ISNDAL, "");
                            // This layout has no debug field, so ISDTXBUG is forced off rather
                            // than left at its earlier value.
                            BedOrig.ISDTXBUG = 0;
                        }
                        
                        // Flume-type beds are only kept for the EVRALIX-style formats with
                        // sediment on; GVC and TT formats always end with NSEDFLUME 0 whatever was
                        // read.
                        if (model.IsEFDC_GVC || model.IsEFDC_TT)
                            Bed.NSEDFLUME = 0;
                        else if (model.IsSedimentOn)
                        {
                            // Worked example: a value of 98 or 99 becomes 1, a value of 4 or 7
                            // becomes 2, and 0 to 3 pass through unchanged, so the stored count is
                            // at most 3.
                            if ((Bed.NSEDFLUME == 98) || (Bed.NSEDFLUME == 99))
                                Bed.NSEDFLUME = 1;
                            else if (Bed.NSEDFLUME > 3)
                                Bed.NSEDFLUME = 2;
                        }
                        else
                            Bed.NSEDFLUME = 0;

                        // A SedZLJ module is created only for a positive flume count; otherwise
                        // model.SedZLJ keeps whatever it held before.
                        if (Bed.NSEDFLUME > 0)
                            model.SedZLJ = new SedZLJModule(model);

                        // Arrays are sized from the grid cell count LC, the layer count KB read
                        // above, and the class counts; the ZLJ path passes that module's bedload
                        // cutoff and the others pass -1.
                        if (model.SedimentModule.IsSedZLJ)
                            model.SedimentModule.ResizeArrays(model.Grid.LC, model.KB, model.NSED, model.NSND, model.SedZLJ.Bedload_Cutoff);
                        else
                            model.SedimentModule.ResizeArrays(model.Grid.LC, model.KB, model.NSED, model.NSND, -1f);

                        // Bed arrays depend on KB from this card, so they are resized here rather
                        // than on a later card.
                        if (model.SedimentBed != null)
                            model.SedimentBed.ResizeArrays(model.Grid.LC, model.KB, model.NSXD);
                        if (model.SedZLJ != null)
                            model.SedZLJ.ResizeArray();
                    }
                    catch 
                    {
                        // couldn't parse a line; count up the lines with errors
                        errorCount++;
                        // Error code 2 marks a line that was read but failed to parse, including a
                        // missing trailing field.
                        AddToErrorLog(CardNo, 1, 2, diag);
                    }
                }
                else
                {
                    // not enough arguments
                    errorCount++;
                    // Error code 1 marks a data line with fewer than nine fields; no model value
                    // is changed in this case.
                    AddToErrorLog(CardNo, 1, 1, diag);
                }
            }

            // Checking in also happens when NSXD is zero and the card was not read at all.
            if (errorCount == 0)
                AddToCheckin(CardNo);
        }

        ///	<summary>
        ///	C36A (ISBEDSTR, ISBSDIAM, ISBSDFUF, COEFTSBL, VISMUDST, ISBKERO)
        ///	</summary>
        public static void ReadCard_C36A(ref Model model, ref int idx,
            List<string> strLines, string CardNo, IODiagnostic diag)
        {
            String[] sa;
            String line = "";
            Int32 errorCount = 0;
            string csLine = strLines[idx];
            // Unlike C36, this card checks in only inside this block, so with NSXD zero it is
            // neither read nor checked in.
            if (model.NSXD > 0)
            {
                // The field count is not checked here; each assignment below is guarded by
                // sa.Length, so a short line leaves the later fields at their current values.
                InputUtilities.ParseDataLine(strLines[++idx], out sa, out line, true);
                try
                {
                    SedOrigModule BedOrig = model.SedORG;
                    // GVC and generation-3 files use a six-field layout that includes ISBSDIAM and
                    // ISBKERO.
                    if ((model.IsEFDC_GVC) || (model.GenEVRALIX == 3))
                    {
                        // Worked example: a line "1 0 1" sets ISBEDSTR to 1, ISBSDIAM to 0 and
                        // ISBSDFUF to 1, and COEFTSBL, VISMUDST and ISBKERO keep their values.
                        if (sa.Length > 0) BedOrig.ISBEDSTR = Utilities.ParseInt(sa[0], BedOrig.ISBEDSTR, "");
                        if (sa.Length > 1) BedOrig.ISBSDIAM = Utilities.ParseInt(sa[1], BedOrig.ISBSDIAM, "");
                        if (sa.Length > 2) BedOrig.ISBSDFUF = Utilities.ParseInt(sa[2], BedOrig.ISBSDFUF, "");
                        if (sa.Length > 3) BedOrig.COEFTSBL = Utilities.ParseDbl(sa[3], BedOrig.COEFTSBL, "");
                        if (sa.Length > 4) BedOrig.VISMUDST = Utilities.ParseDbl(sa[4], BedOrig.VISMUDST, "");
                        if (sa.Length > 5) BedOrig.ISBKERO = Utilities.ParseInt(sa[5], BedOrig.ISBKERO, "");
                    }
                    else if ((model.IsEFDC_EVRALIX) || ((model.IsEFDC_TT) && (InputMaster.isNew)))
                    {
                        // FTZCS files put the grain fields RSKSDD50 and IGRAINSND after the
                        // viscosity and leave out ISBSDIAM.
                        if (csLine.Contains("FTZCS"))
                        {
                            if (sa.Length > 0) BedOrig.ISBEDSTR = Utilities.ParseInt(sa[0], BedOrig.ISBEDSTR, "");
                            if (sa.Length > 1) BedOrig.ISBSDFUF = Utilities.ParseInt(sa[1], BedOrig.ISBSDFUF, "");
                            if (sa.Length > 2) BedOrig.COEFTSBL = Utilities.ParseDbl(sa[2], BedOrig.COEFTSBL, "");
                            if (sa.Length > 3) BedOrig.VISMUDST = Utilities.ParseDbl(sa[3], BedOrig.VISMUDST, "");
                            if (sa.Length > 4) BedOrig.RSKSDD50 = Utilities.ParseDbl(sa[4], BedOrig.RSKSDD50, "");
                            if (sa.Length > 5) BedOrig.IGRAINSND = Utilities.ParseInt(sa[5], BedOrig.IGRAINSND, "");
                        }
                        else if (csLine.Contains("DSJBedBM"))
                        {
                            // DSJBedBM files carry the bed-armoring fields on this card, with
                            // ISBEDSTR in the first field and the C36B-style fields after it.
                            if (sa.Length > 0) BedOrig.ISBEDSTR = Utilities.ParseInt(sa[0], BedOrig.ISBEDSTR, "");
                            if (sa.Length > 1) BedOrig.ISEDAL = Utilities.ParseInt(sa[1], BedOrig.ISEDAL, "");
                            if (sa.Length > 2) BedOrig.ISNDAL = Utilities.ParseInt(sa[2], BedOrig.ISNDAL, "");
                            if (sa.Length > 3) BedOrig.IALTYP = Utilities.ParseInt(sa[3], BedOrig.IALTYP, "");
                            if (sa.Length > 4) BedOrig.IALSTUP = Utilities.ParseInt(sa[4], BedOrig.IALSTUP, "");
                            if (sa.Length > 5) BedOrig.ISEDEFF = Utilities.ParseInt(sa[5], BedOrig.ISEDEFF, "");
                            if (sa.Length > 6) BedOrig.HBEDAL = Utilities.ParseDbl(sa[6], BedOrig.HBEDAL, "");
                            if (sa.Length > 7) BedOrig.COEHEFF = Utilities.ParseDbl(sa[7], BedOrig.COEHEFF, "");
                            if (sa.Length > 8) BedOrig.COEHEFF2 = Utilities.ParseDbl(sa[8], BedOrig.COEHEFF2, "");
                        }
                        else
                        {
                            // Plain files have only four fields here.
                            if (sa.Length > 0) BedOrig.ISBEDSTR = Utilities.ParseInt(sa[0], BedOrig.ISBEDSTR, "");
                            if (sa.Length > 1) BedOrig.ISBSDFUF = Utilities.ParseInt(sa[1], BedOrig.ISBSDFUF, "");
                            if (sa.Length > 2) BedOrig.COEFTSBL = Utilities.ParseDbl(sa[2], BedOrig.COEFTSBL, "");
                            if (sa.Length > 3) BedOrig.VISMUDST = Utilities.ParseDbl(sa[3], BedOrig.VISMUDST, "");
                        }
                    }
                }
                catch (Exception)
                {
                    // couldn't parse a line; count up the lines with errors
                    errorCount++;
                    // The line index has already moved past the data line, so a failed card does
                    // not shift the cards that follow it.
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
                
                // Files that match none of the branches above consume the data line, set nothing,
                // and still check in.
                if (errorCount == 0)
                    AddToCheckin(CardNo);
            }
        }

        ///	<summary>
        ///	C36B (ISEDAL, ISNDAL, IALTYP, IALSTUP, ISEDEFF, HBEDAL, COEHEFF, COEHEFF2)
        ///	</summary>
        public static void ReadCard_C36B(ref Model model, ref int idx,
            List<string> strLines, string CardNo, IODiagnostic diag)
        {
            String[] sa;
            String line = "";
            Int32 errorCount = 0;
            string csLine = strLines[idx];
            // C36B, like C36A, does nothing and does not check in when NSXD is zero.
            if (model.NSXD > 0)
            {
                InputUtilities.ParseDataLine(strLines[++idx], out sa, out line, true);
                try
                {
                    SedOrigModule BedOrig = model.SedORG;
                    // For GVC files ISNDAL becomes 0 when the line has fewer than two fields,
                    // instead of keeping the value from C36.
                    if (model.IsEFDC_GVC) BedOrig.ISNDAL = 0;

                    // All three layouts below read the same eight fields in the same order; only
                    // the file-format test decides whether the line is used.
                    if ((model.IsEFDC_GVC) || (model.GenEVRALIX == 3))
                    {
                        if (sa.Length > 0) BedOrig.ISEDAL = Utilities.ParseInt(sa[0], BedOrig.ISEDAL, "");
                        if (sa.Length > 1) BedOrig.ISNDAL = Utilities.ParseInt(sa[1], BedOrig.ISNDAL, "");
                        if (sa.Length > 2) BedOrig.IALTYP = Utilities.ParseInt(sa[2], BedOrig.IALTYP, "");
                        if (sa.Length > 3) BedOrig.IALSTUP = Utilities.ParseInt(sa[3], BedOrig.IALSTUP, "");
                        if (sa.Length > 4) BedOrig.ISEDEFF = Utilities.ParseInt(sa[4], BedOrig.ISEDEFF, "");
                        if (sa.Length > 5) BedOrig.HBEDAL = Utilities.ParseDbl(sa[5], BedOrig.HBEDAL, "");
                        if (sa.Length > 6) BedOrig.COEHEFF = Utilities.ParseDbl(sa[6], BedOrig.COEHEFF, "");
                        if (sa.Length > 7) BedOrig.COEHEFF2 = Utilities.ParseDbl(sa[7], BedOrig.COEHEFF2, "");
                    }
                    else if ((model.IsEFDC_EVRALIX) || ((model.IsEFDC_TT) && (InputMaster.isNew)))
                    {
                        if (csLine.Contains("FTZCS"))
                        {
                            if (sa.Length > 0) BedOrig.ISEDAL = Utilities.ParseInt(sa[0], BedOrig.ISEDAL, "");
                            if (sa.Length > 1) BedOrig.ISNDAL = Utilities.ParseInt(sa[1], BedOrig.ISNDAL, "");
                            if (sa.Length > 2) BedOrig.IALTYP = Utilities.ParseInt(sa[2], BedOrig.IALTYP, "");
                            if (sa.Length > 3) BedOrig.IALSTUP = Utilities.ParseInt(sa[3], BedOrig.IALSTUP, "");
                            if (sa.Length > 4) BedOrig.ISEDEFF = Utilities.ParseInt(sa[4], BedOrig.ISEDEFF, "");
                            if (sa.Length > 5) BedOrig.HBEDAL = Utilities.ParseDbl(sa[5], BedOrig.HBEDAL, "");
                            if (sa.Length > 6) BedOrig.COEHEFF = Utilities.ParseDbl(sa[6], BedOrig.COEHEFF, "");
                            if (sa.Length > 7) BedOrig.COEHEFF2 = Utilities.ParseDbl(sa[7], BedOrig.COEHEFF2, "");
                        }
                        else if (csLine.Contains("DSJBedBM"))
                        {
                            if (sa.Length > 0) BedOrig.ISEDAL = Utilities.ParseInt(sa[0], BedOrig.ISEDAL, "");
                            if (sa.Length > 1) BedOrig.ISNDAL = Utilities.ParseInt(sa[1], BedOrig.ISNDAL, "");
                            if (sa.Length > 2) BedOrig.IALTYP = Utilities.ParseInt(sa[2], BedOrig.IALTYP, "");
                            if (sa.Length > 3) BedOrig.IALSTUP = Utilities.ParseInt(sa[3], BedOrig.IALSTUP, "");
                            if (sa.Length > 4) BedOrig.ISEDEFF = Utilities.ParseInt(sa[4], BedOrig.ISEDEFF, "");
                            if (sa.Length > 5) BedOrig.HBEDAL = Utilities.ParseDbl(sa[5], BedOrig.HBEDAL, "");
                            if (sa.Length > 6) BedOrig.COEHEFF = Utilities.ParseDbl(sa[6], BedOrig.COEHEFF, "");
                            if (sa.Length > 7) BedOrig.COEHEFF2 = Utilities.ParseDbl(sa[7], BedOrig.COEHEFF2, "");
                        }
                        else
                        {
                            if (sa.Length > 0) BedOrig.ISEDAL = Utilities.ParseInt(sa[0], BedOrig.ISEDAL, "");
                            if (sa.Length > 1) BedOrig.ISNDAL = Utilities.ParseInt(sa[1], BedOrig.ISNDAL, "");
                            if (sa.Length > 2) BedOrig.IALTYP = Utilities.ParseInt(sa[2], BedOrig.IALTYP, "");
                            if (sa.Length > 3) BedOrig.IALSTUP = Utilities.ParseInt(sa[3], BedOrig.IALSTUP, "");
                            if (sa.Length > 4) BedOrig.ISEDEFF = Utilities.ParseInt(sa[4], BedOrig.ISEDEFF, "");
                            if (sa.Length > 5) BedOrig.HBEDAL = Utilities.ParseDbl(sa[5], BedOrig.HBEDAL, "");
                            if (sa.Length > 6) BedOrig.COEHEFF = Utilities.ParseDbl(sa[6], BedOrig.COEHEFF, "");
                            if (sa.Length > 7) BedOrig.COEHEFF2 = Utilities.ParseDbl(sa[7], BedOrig.COEHEFF2, "");
                        }        
                    }

                    // The last two C36 family cards can leave these at zero or below, so they are
                    // floored here, after both C36A and C36B have been read.
                    if (BedOrig.COEFTSBL <= 0.0)
                        BedOrig.COEFTSBL = 4.0;
                    // A zero or negative viscosity is replaced by Constants.EPSILON6 rather than
                    // the 1.0e-6 literal used in C36 and C37.
                    if (BedOrig.VISMUDST <= 0.0)
                        BedOrig.VISMUDST = Constants.EPSILON6;
                }
                catch (Exception)
                {
                    // couldn't parse a line; count up the lines with errors
                    errorCount++;
                    // Values assigned before the failing field stay in SedORG.
                    AddToErrorLog(CardNo, 1, 2, diag);
                }

                if (errorCount == 0)
                    AddToCheckin(CardNo);
            }
        }

        ///	<summary>
        ///	C37 (SEDSTEP, SEDSTART, IBMECH, IMORPH, HBEDMAX, BEDPORC, SEDMDMX, SEDMDMN, SEDVDRD, SEDVDRM, SEDVRDT)
        ///	</summary>
        public static void ReadCard_C37(ref Model model, ref int idx,
            List<string> strLines, string CardNo, IODiagnostic diag)
        {
            String[] sa;
            String line = "";
            Int32 errorCount = 0;
            string csLine = strLines[idx];
            // With no sediment-bed layers nothing is read and idx is not advanced, and the card
            // then checks in.
            if (model.NSXD > 0)
            {
                SedOrigModule BedOrig = model.SedORG;
                SedimentBed Bed = model.SedimentBed;
                // These floors repeat the C36B checks so that values left unset on a path where
                // C36B read nothing are still positive before bed mechanics are read.
                if (BedOrig.COEFTSBL <= 0.0)
                    BedOrig.COEFTSBL = 4.0;
                if (BedOrig.VISMUDST <= 0.0)
                    BedOrig.VISMUDST = 1.00E-06;
                // On a restart run IALSTUP is cleared before the card is parsed, so the value read
                // in C36A or C36B has no effect.
                if (model.Restart.ISRESTI > 0)
                    BedOrig.IALSTUP = 0;

                // As in C36A, the field count is not checked up front; each field is guarded by
                // sa.Length.
                InputUtilities.ParseDataLine(strLines[++idx], out sa, out line, true);
                try
                {
                    // The three layouts differ in the time fields: FTZCS gives the sediment step
                    // and start in time units, DSJBedBM gives a step count, and plain files give
                    // neither.
                    if (csLine.Contains("FTZCS"))
                    {
                        if (sa.Length > 0) Bed.SEDSTEP = Utilities.ParseDbl(sa[0], Bed.SEDSTEP, "");
                        if (sa.Length > 1) Bed.SEDSTART = Utilities.ParseDbl(sa[1], Bed.SEDSTART, "");
                        if (sa.Length > 2) BedOrig.IBMECH = Utilities.ParseInt(sa[2], BedOrig.IBMECH, "");
                        if (sa.Length > 3) Bed.IMORPH = Utilities.ParseInt(sa[3], Bed.IMORPH, "");
                        if (sa.Length > 4) BedOrig.HBEDMAX = Utilities.ParseDbl(sa[4], BedOrig.HBEDMAX, "");
                        if (sa.Length > 5) Bed.BEDPORC = Utilities.ParseDbl(sa[5], Bed.BEDPORC, "");
                        if (sa.Length > 6) BedOrig.SEDMDMX = Utilities.ParseDbl(sa[6], BedOrig.SEDMDMX, "");
                        if (sa.Length > 7) BedOrig.SEDMDMN = Utilities.ParseDbl(sa[7], BedOrig.SEDMDMN, "");
                        if (sa.Length > 8) BedOrig.SEDVDRD = Utilities.ParseDbl(sa[8], BedOrig.SEDVDRD, "");
                        if (sa.Length > 9) BedOrig.SEDVDRM = Utilities.ParseDbl(sa[9], BedOrig.SEDVDRM, "");
                        if (sa.Length > 10) BedOrig.SEDVRDT = Utilities.ParseDbl(sa[10], BedOrig.SEDVRDT, "");
                        // The step count is derived from the step length divided by the
                        // hydrodynamic step TREF/NTSPTC and cut to an integer; for example,
                        // SEDSTEP 60 with TREF 86400 and NTSPTC 8640 gives 60/10 = 6.
                        Bed.ISEDDT = (int) (Bed.SEDSTEP/(model.Timing.TREF/model.Timing.NTSPTC));
                    }
                    else if (csLine.Contains("DSJBedBM"))
                    {
                        // Here the file gives the step count directly, and the step length is
                        // rebuilt from it below.
                        if (sa.Length > 0) Bed.ISEDDT = Utilities.ParseInt(sa[0], Bed.ISEDDT, "");
                        if (sa.Length > 1) BedOrig.IBMECH = Utilities.ParseInt(sa[1], BedOrig.IBMECH, "");
                        if (sa.Length > 2) Bed.IMORPH = Utilities.ParseInt(sa[2], Bed.IMORPH, "");
                        if (sa.Length > 3) BedOrig.HBEDMAX = Utilities.ParseDbl(sa[3], BedOrig.HBEDMAX, "");
                        if (sa.Length > 4) Bed.BEDPORC = Utilities.ParseDbl(sa[4], Bed.BEDPORC, "");
                        if (sa.Length > 5) BedOrig.SEDMDMX = Utilities.ParseDbl(sa[5], BedOrig.SEDMDMX, "");
                        if (sa.Length > 6) BedOrig.SEDMDMN = Utilities.ParseDbl(sa[6], BedOrig.SEDMDMN, "");
                        if (sa.Length > 7) BedOrig.SEDVDRD = Utilities.ParseDbl(sa[7], BedOrig.SEDVDRD, "");
                        if (sa.Length > 8) BedOrig.SEDVDRM = Utilities.ParseDbl(sa[8], BedOrig.SEDVDRM, "");
                        if (sa.Length > 9) BedOrig.SEDVRDT = Utilities.ParseDbl(sa[9], BedOrig.SEDVRDT, "");
                        // The sediment start time is not in this layout, so it is taken from the
                        // run's begin time.
                        Bed.SEDSTART = model.Timing.TBEGIN;
                        // The floor is applied before SEDSTEP is derived, so a zero or negative
                        // count in the file gives a step of one hydrodynamic step.
                        if (Bed.ISEDDT < 1)
                            Bed.ISEDDT = 1;
                        // Worked example: ISEDDT 3 with a hydrodynamic step of 10 gives SEDSTEP
                        // 30.
                        Bed.SEDSTEP = Bed.ISEDDT*(model.Timing.TREF/model.Timing.NTSPTC);
                    }
                    else
                    {
                        // Plain files have no time fields, so every field moves one place left
                        // compared with DSJBedBM.
                        if (sa.Length > 0) BedOrig.IBMECH = Utilities.ParseInt(sa[0], BedOrig.IBMECH, "");
                        if (sa.Length > 1) Bed.IMORPH = Utilities.ParseInt(sa[1], Bed.IMORPH, "");
                        if (sa.Length > 2) BedOrig.HBEDMAX = Utilities.ParseDbl(sa[2], BedOrig.HBEDMAX, "");
                        if (sa.Length > 3) Bed.BEDPORC = Utilities.ParseDbl(sa[3], Bed.BEDPORC, "");
                        if (sa.Length > 4) BedOrig.SEDMDMX = Utilities.ParseDbl(sa[4], BedOrig.SEDMDMX, "");
                        if (sa.Length > 5) BedOrig.SEDMDMN = Utilities.ParseDbl(sa[5], BedOrig.SEDMDMN, "");
                        if (sa.Length > 6) BedOrig.SEDVDRD = Utilities.ParseDbl(sa[6], BedOrig.SEDVDRD, "");
                        if (sa.Length > 7) BedOrig.SEDVDRM = Utilities.ParseDbl(sa[7], BedOrig.SEDVDRM, "");
                        if (sa.Length > 8) BedOrig.SEDVRDT = Utilities.ParseDbl(sa[8], BedOrig.SEDVRDT, "");
                        // Without time fields, sediment is updated on every hydrodynamic step from
                        // the run's begin time.
                        Bed.ISEDDT = 1;
                        Bed.SEDSTART = model.Timing.TBEGIN;
                        Bed.SEDSTEP = Bed.ISEDDT*(model.Timing.TREF/model.Timing.NTSPTC);
                    }

                    // This floor catches the FTZCS path, where truncation gives 0 when SEDSTEP is
                    // shorter than one hydrodynamic step.
                    if (Bed.ISEDDT < 1)
                        Bed.ISEDDT = 1;
                }
                catch
                {
                    errorCount++;
                    // Fields parsed before the failure keep their new values.
                    AddToErrorLog(CardNo, 1, 2, diag);
                }
            }
            // Parse failures here are logged and raise errorCount, so this card does not check
            // in after an error.
            if (errorCount == 0)
                AddToCheckin(CardNo);
        }

        ///	<summary>
        ///	C38 (IBMECHK, BMECH1, BMECH2, BMECH3, BMECH4, BMECH5, BMECH6)
        ///	</summary>
        public static void ReadCard_C38(ref Model model, ref int idx,
            List<string> strLines, string CardNo, IODiagnostic diag)
        {
            String[] sa;
            String line = "";
            Int32 errorCount = 0;
            string csLine = strLines[idx];
            // C38 is read only when sediment-bed layers exist; otherwise idx stays on the header
            // line.
            if (model.NSXD > 0)
            {
                // All seven fields are required before any of them is parsed.
                if (InputUtilities.ParseDataLine(strLines[++idx], out sa, out line, true) >= 7)
                {
                    try
                    {
                        SedOrigModule BedOrig = model.SedORG;
                        // The first field is an integer switch and the six BMECH coefficients
                        // after it are read as doubles.
                        if (sa.Length > 0) BedOrig.IBMECHK = Utilities.ParseInt(sa[0], BedOrig.IBMECHK, "");
                        if (sa.Length > 1) BedOrig.BMECH1 = Utilities.ParseDbl(sa[1], BedOrig.BMECH1, "");
                        if (sa.Length > 2) BedOrig.BMECH2 = Utilities.ParseDbl(sa[2], BedOrig.BMECH2, "");
                        if (sa.Length > 3) BedOrig.BMECH3 = Utilities.ParseDbl(sa[3], BedOrig.BMECH3, "");
                        if (sa.Length > 4) BedOrig.BMECH4 = Utilities.ParseDbl(sa[4], BedOrig.BMECH4, "");
                        if (sa.Length > 5) BedOrig.BMECH5 = Utilities.ParseDbl(sa[5], BedOrig.BMECH5, "");
                        if (sa.Length > 6) BedOrig.BMECH6 = Utilities.ParseDbl(sa[6], BedOrig.BMECH6, "");
                    }
                    catch
                    {
                        // Parse failures on this card are logged with code 2, and code 1 is used
                        // below for a short line.
                        AddToErrorLog(CardNo, 1, 2, diag);
                    }
                }
                else
                {
                    // not enough arguments
                    AddToErrorLog(CardNo, 1, 1, diag);
                }
            }
            if (errorCount == 0)
                AddToCheckin(CardNo);
        }

        ///	<summary>
        ///	C39 (SEDO, SEDBO, SDEN, SSG, WSEDO, SEDSN, TAUD, ISEDSCOR)
        ///	</summary>
        public static void ReadCard_C39(ref Model model, ref int idx,
            List<string> strLines, string CardNo, IODiagnostic diag)
        {
            String[] sa;
            String line = "";
            Int32 errorCount = 0;
            string csLine = strLines[idx];
            // One data line is read for each sediment class, so idx moves forward by NSED lines in
            // all.
            if (model.NSED > 0)
            {
                // Each pass reads line idx+1, so the class rows must come straight after the
                // header in class order.
                for (int i = 0; i < model.NSED; i++)
                {
                    InputUtilities.ParseDataLine(strLines[++idx], out sa, out line, true);

                    // A new class object is built for each row, so fields not present on the line
                    // keep that class's own initial values, not the previous row's.
                    SedimentClass Cls = new SedimentClass(i + 1);
                    Cls.ID = i + 1;
                    Cls.Name = string.Format("Sed Class {0}", i + 1);

                    try
                    {
                        // Every class read by this card is marked cohesive.
                        Cls.IsNonCohesive = false;
                        if (sa.Length > 0) Cls.SEDO = Utilities.ParseDbl(sa[0], Cls.SEDO, "");
                        if (sa.Length > 1) Cls.SEDBO = Utilities.ParseDbl(sa[1], Cls.SEDBO, "");
                        if (sa.Length > 2) Cls.SDEN = Utilities.ParseDbl(sa[2], Cls.SDEN, "");
                        if (sa.Length > 3) Cls.SSG = Utilities.ParseDbl(sa[3], Cls.SSG, "");
                        if (sa.Length > 4) Cls.WSEDO = Utilities.ParseDbl(sa[4], Cls.WSEDO, "");
                        // skip six, it is a comment in old EFDC
                        if (sa.Length > 6) Cls.SEXP = Utilities.ParseDbl(sa[6], Cls.SEXP, "");
                        if (sa.Length > 7) Cls.TAUD = Utilities.ParseDbl(sa[7], Cls.TAUD, "");
                        // A ninth field is required: with fewer than nine, indexing throws, the
                        // catch logs that class row, and fields read before it stay set;
                        // non-numeric text gives ISEDSCOR 0.
                        Int32.TryParse(sa[8], out Cls.ISEDSCOR);
                        // Only GVC, generation-3 or FTZCS files take SEDSN from the sixth field
                        // and also read ISPROBDEP from the tenth.
                        if ((model.IsEFDC_GVC) || (model.GenEVRALIX == 3) || (csLine.Contains("FTZCS")))
                        {

                            if (sa.Length > 5) Cls.SEDSN = Utilities.ParseDbl(sa[5], Cls.SEDSN, "");
                            if (sa.Length > 9) Cls.ISPROBDEP = Utilities.ParseInt(sa[9], Cls.ISPROBDEP, "");
                        }
                        else
                        {
                            // This reads the same field already stored in WSEDO above, so the
                            // value does not change.
                            if (sa.Length > 4) Cls.WSEDO = Utilities.ParseDbl(sa[4], Cls.WSEDO, "");
                        }
                    }
                    catch 
                    {
                        // The class row number i+1 is logged, and the loop goes on to the next
                        // class, so one bad row does not stop the others.
                        errorCount++;
                        AddToErrorLog(CardNo, i + 1, 2, diag);
                    }

                    // With sediment on, the global morphological density replaces any SEDSN that
                    // was read, including one from the sixth field; the class is then stored only
                    // if SedimentModule already has a slot at index i, so rows past the current
                    // class count are dropped.
                    if (model.IsSedimentOn)
                        Cls.SEDSN = model.SedimentModule.MorphD; // use global morph density

                    // don't need to check whether module is on as we will need it to evolve
                    if ((model.SedimentModule != null) && (i < model.SedimentModule.Classes.Count))
                        model.SedimentModule.Classes[i] = Cls;
                }
            }

            // Any single failed class row stops the whole card from checking in.
            if (errorCount == 0)
                AddToCheckin(CardNo);
        }
    }
}
