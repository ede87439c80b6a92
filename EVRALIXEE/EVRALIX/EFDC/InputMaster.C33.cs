using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// This file contains the code for load external files in InputMaster
    /// </summary>
    public partial class InputMaster : IDisposable {

        /// <summary>
        /// Linear scan over every WR group and its cells in list order, returning the first cell
        /// whose upstream I, J, K and NQW_RQ series number all match; null when none do.
        /// </summary>
        public static BcWRCell FindBcCellWR(Model model, int iwru, int jwru, int kwru, int iQSer) {            
            foreach (var group in model.BcGroupWR) {
                for (int i = 0; i < group.Cells.Count; i++) {
                    var wrCell = ((BcWRCell)group.Cells[i]);
                    if (wrCell.IWRU == iwru && wrCell.JWRU == jwru && wrCell.KWRU == kwru && wrCell.NQW_RQ == iQSer) {
                        return wrCell;
                    }
                }
            }
            return null;
        }


        public static BcWRCell FindBcCellWR(Model model, int iwru, int jwru) {
            foreach (var group in model.BcGroupWR) {
                for (int i = 0; i < group.Cells.Count; i++) {
                    var wrCell = ((BcWRCell)group.Cells[i]);
                    if (wrCell.IWRU == iwru && wrCell.JWRU == jwru) {
                        return wrCell;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads Card NQWR - Regulates the withdrawls and 
        /// sets values for water control structures.
        /// eFDC 117.
        /// </summary>        
        /// <param name="ref idx"></param>
        /// <param name="strLines"></param>
        /// <param name="CardNo"></param>
        public static void ReadCard_C33(ref Model model, ref int idx, List<string> strLines,
            string CardNo, IODiagnostic diag) {
            string[] split;
            string comment = "";
            int nCols;
            int nErrors = 0;
            int cellCounter;

            // Reassigned for each row, so it only describes the row being read.
            bool found = false;

            string line = strLines[idx];

            // When NQWR is zero no line is consumed, idx stays on the header and nErrors stays 0,
            // so the card is still checked in.
            if (model.NQWR > 0) {
                for (cellCounter = 0; cellCounter < model.NQWR; cellCounter++) {
                    // Pre-increment moves to the line after the header first; when the loop ends
                    // idx points at the last line read, which is the position the next card reader
                    // starts from.
                    nCols = InputUtilities.ParseDataLine(strLines[++idx], out split, out comment);
                    // A row with fewer than 13 fields is logged as error kind 1, and no cell or
                    // group is created for it.
                    if (nCols >= 13) {
                        try {

                            int IWRU = Utilities.ParseInt(split[0], 0); //Column 2
                            int JWRU = Utilities.ParseInt(split[1], 0); //Column 3                            
                            int KWRU = Utilities.ParseInt(split[2], 0); //Column 4
                            int IWRD = Utilities.ParseInt(split[3], 0); //Column 5
                            int JWRD = Utilities.ParseInt(split[4], 0); //Column 6
                            int KWRD = Utilities.ParseInt(split[5], 0); //Column 7
                            // The series number sits at index 7 and is parsed again below into
                            // NQW_RQ, so the lookup key and the stored value come from the same
                            // field.
                            int iQSer = Utilities.ParseInt(split[7], 0); //Column 8

                            // A cell already at the same upstream I, J, K with the same series
                            // number is reused, and its group becomes the first candidate.
                            BcWRCell cell = FindBcCellWR(model, IWRU, JWRU, KWRU, iQSer);
                            BoundaryGroup bg = cell != null ? cell.Group : null;

                            // Only when no cell matched and the row carries a 14th field is that
                            // field treated as a group ID; -1 is passed for the series argument.
                            if (bg == null && nCols > 13) {
                                int Id = Utilities.ParseInt(split[13], 0);
                                bg = InputMaster.FindBcGroupByIDOrName(model.BcGroupWR, Id, comment, -1);
                            }

                            found = cell != null ? true : false;
                            // A group whose Name equals the row's trailing comment replaces any
                            // group chosen above, including the matched cell's own group.
                            BoundaryGroup tmpGroup = model.BcGroupWR.Find(g => g.Name == comment);
                            if (tmpGroup != null)
                                bg = tmpGroup;


                            // A matched cell is updated in place, so its downstream indices and
                            // layers are overwritten by this row.
                            if (!found)
                                cell = new BcWRCell(model, bg, cellCounter + 1, IWRU, JWRU, KWRU, IWRD, JWRD, KWRD);
                            // Index is zero-based and ID one-based, so the third row gets Index 2
                            // and ID 3. C34 and C35 rely on that ID.
                            cell.Index = cellCounter;
                            cell.ID = cellCounter + 1;
                            cell.Group = bg;
                            cell.Type = BoundaryType.WR;
                            
                            cell.SetUpstreamCellIndices(model, IWRU, JWRU);
                            cell.SetDownstreamCellIndices(model, IWRD, JWRD);
                            cell.KWRU = KWRU;
                            cell.KWRD = KWRD;

                            cell.QWRE = Utilities.ParseFlt(split[6], cell.QWRE); //Column 8
                            cell.NQW_RQ = Utilities.ParseInt(split[7], cell.NQW_RQ); //Column 8                                                        
                            // A cast from int to an enum does not check the value, so any integer
                            // in these columns is stored as given.
                            cell.NQWR_U = (WithdrawalCellMomentumOptions)Utilities.ParseInt(split[8], 0); //Column 9
                            cell.NQWR_D = (ReturnCellMomentumOptions)Utilities.ParseInt(split[9], 0); //Column 10
                                                                                                       
                            cell.BQWR_U = Utilities.ParseFlt(split[10], cell.BQWR_U); //Column 11
                            cell.BQWR_D = Utilities.ParseFlt(split[11], cell.BQWR_D); //Column 12
                            cell.ANG_D = Utilities.ParseFlt(split[12], cell.ANG_D); //Column 13
                                                                                    // allocate the aux arrays                            
                            if (!cell.IsAllocated) cell.AllocArrays(model, 2);

                            // No matching cell, ID or name gave a group, so a new one is numbered
                            // Count + 1. With two groups already loaded, the new group gets ID 3.
                            if (bg == null) {
                                int id = model.BcGroupWR.Count + 1;

                                //WARNING: We need a valid group object passed in order for new wcs to get loaded whenever multiple wcs exist.
                                // QWRU and QWRD cells will duplicate the wcs if the group object is null. 
                                bg = new BoundaryGroup(model, id);
                                cell.Group = bg;
                                cell.GroupID = id;

                                //assign a control structure - Init. variable comes from the EFDC Card and
                                //not what the user sees in the Form.
                                ControlStructure tmpControl = new ControlStructure();
                                cell.Control = tmpControl;

                                cell.Group = bg;
                                bg.Control = tmpControl;
                                bg.Cells.Add(cell);
                                bg.Type = cell.Type;
                                // A group keeps a positive PrimaryId that it already has;
                                // otherwise it takes this cell's series number.
                                bg.PrimaryId = bg.PrimaryId > 0 ? bg.PrimaryId : cell.NQW_RQ;
                                //names are not strictly required.
                                bg.Name = String.IsNullOrEmpty(comment) ? "WR_" + id.ToString() : comment;
                                // Added to the list right away, so later rows with the same
                                // comment find this group by name instead of creating another.
                                model.BcGroupWR.Add(bg);
                            } else {
                                // set the reference
                                bg.Model = model;
                                // Same PrimaryId rule as for a new group, so the first positive
                                // value assigned to a group is the one kept.
                                bg.PrimaryId = bg.PrimaryId > 0 ? bg.PrimaryId : cell.NQW_RQ;
                                cell.Group = bg;
                                cell.GroupID = bg.ID;

                                //assign a control structure - Init. variable comes from the EFDC Card and
                                //not what the user sees in the Form.
                                ControlStructure tmpControl = new ControlStructure();
                                if (bg != null)
                                    tmpControl.Name = bg.Name;

                                cell.Control = tmpControl;
                                // Each row of the group replaces the group's control, so the last
                                // row read for a group decides bg.Control.
                                bg.Control = tmpControl;

                                // A reused cell is not appended again, which keeps the group's
                                // cell list free of duplicates when the card is read more than
                                // once.
                                if (!found)
                                    bg.Cells.Add(cell);
                            }
                        } catch {
                            // Fields assigned before the exception stay on the cell; only the
                            // remaining fields of that row are skipped.
                            nErrors++;
                            AddToErrorLog(CardNo, cellCounter + 1, 2, diag);
                        }
                    } else {
                        nErrors++;
                        AddToErrorLog(CardNo, cellCounter + 1, 1, diag);
                    }
                }
            }

            // Check-in needs every row to parse; one bad row keeps the whole card out of the
            // check-in list.
            if (nErrors == 0) {
                AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// Reads Card NQWR - Regulates the withdrawls and 
        /// sets values for water control structures.        
        /// </summary>        
        /// <param name="ref idx"></param>
        /// <param name="strLines"></param>
        /// <param name="CardNo"></param>
        public static void ReadCard_C33A(ref Model model, ref int idx, List<string> strLines,
            string CardNo, IODiagnostic diag) {
            string[] split;
            string comment = "";
            int nCols;
            int nErrors = 0;

            string line = strLines[idx];

            // WR direction control structures            
            // 
            // formerly 117a -- EFDC_V1: Section 13: Concentration Boundary Conditions
            // 136a --- EFDC 50cB
            //Initialize Flow Water Control Structure Data
            //See 52A
            for (int j = 0; j < model.NQWR; j++) {
                // There is no NQWR > 0 guard here; with a count of zero the loop body never runs
                // and the card is checked in.
                nCols = InputUtilities.ParseDataLine(strLines[++idx], out split, out comment);
                // Seven fields are required; index 7 (Flow) is read only when present.
                if (nCols >= 7) {
                    try {
                        // Fields 0 and 1 hold the control type and index, 2 to 4 the upstream I,
                        // J, K, and 5 the series number, which shifts the upstream columns two
                        // places compared with C33.
                        int IWRU = Utilities.ParseInt(split[2], 0); //Column 2
                        int JWRU = Utilities.ParseInt(split[3], 0); //Column 3                         
                        int KWRU = Utilities.ParseInt(split[4], 0); //Column 4
                        int iQSer = Utilities.ParseInt(split[5], 0); //Column 8

                        BcWRCell cell = InputMaster.FindBcCellWR(model, IWRU, JWRU);
                        // A fresh control is built for every row. When no cell matches, the row is
                        // dropped without an error, and the card can still be checked in.
                        ControlStructure control = new ControlStructure();
                        control.Name = comment;
                        control.Type = Utilities.ParseInt(split[0], control.Type);
                        control.Idx = Utilities.ParseInt(split[1], control.Idx);
                        control.Init.State = Utilities.ParseInt(split[6], control.Init.State);
                        // Flow is read only from an eighth field; without one, the control keeps
                        // the Flow value it was constructed with.
                        if (nCols > 7)
                            control.Init.Flow = Utilities.ParseFlt(split[7], control.Init.Flow);

                        //WCS are allocated in the order read (i.e. this loop).
                        // Matching WCS to qseries must be handled differently.

                        if (cell != null)
                            cell.Control = control;
                    } catch {
                        nErrors++;
                        AddToErrorLog(CardNo, j + 1, 2, diag);
                    }
                } else {
                    nErrors++;
                    AddToErrorLog(CardNo, j + 1, 1, diag);
                }
            }

            if (nErrors == 0) {
                AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// Reads Card NQWR - Regulates the withdrawls and 
        /// sets values for water control structures.        
        /// </summary>        
        /// <param name="ref idx"></param>
        /// <param name="strLines"></param>
        /// <param name="CardNo"></param>
        public static void ReadCard_C34(ref Model model, ref int idx, List<string> strLines,
            string CardNo, IODiagnostic diag) {
            string[] split;
            string comment = "";

            int nCols;
            int nErrors = 0;

            string line = strLines[idx];
            if (model.NQWR > 0) {
                for (int j = 0; j < model.NQWR; j++) {
                    nCols = InputUtilities.ParseDataLine(strLines[++idx], out split, out comment);
                    //Dye values are always allocated; read at least one dye column
                    //(NDYE > 0 ? NDYE.. : 1)
                    int ndye = (model.NDYE > 0) ? model.NDYE : 1;
                    // The expected field count is SAL, TEM, the dyes, SFL and the toxics, less
                    // one. With NDYE 2 and NTOX 3 a row needs 8 fields, which the reads below
                    // consume as 1 + 1 + 2 + 1 + 3.
                    if (nCols >= 3 + model.NDYE + (model.NTOX)) {
                        try {
                            // Row j + 1 addresses the cell that C33 gave ID j + 1, so rows must
                            // follow the same order as C33.
                            BcWRCell cell = (BcWRCell)InputMaster.FindBcCellByID(model.BcGroupWR, BoundaryType.WR, j + 1);

                            if (cell != null) {
                                int i = 0;
                                // Only time slot 0 of each concentration array is written; i
                                // advances through the row as each value is read.
                                cell.SAL[0] = Utilities.ParseFlt(split[i++], cell.SAL[0]);

                                cell.TEM[0] = Utilities.ParseFlt(split[i++], cell.TEM[0]);

                                int l = 0;
                                for (; l < ndye; l++) {
                                    cell.DYE[0, l] = Utilities.ParseFlt(split[i++], cell.DYE[0, l]);
                                }

                                cell.SFL[0] = Utilities.ParseFlt(split[i++], cell.SFL[0]);

                                l = 0;
                                for (; l < model.NTOX; l++) {
                                    cell.TOX[0, l] = Utilities.ParseFlt(split[i++], cell.TOX[0, l]);
                                }
                            } else {
                                // A missing cell raises the error count without an AddToErrorLog
                                // entry, so the only sign of it is the withheld check-in.
                                nErrors++;
                            }
                        } catch {
                            nErrors++;
                            AddToErrorLog(CardNo, j + 1, 2, diag);
                        }
                    } else {
                        nErrors++;
                        AddToErrorLog(CardNo, j + 1, 1, diag);
                    }
                }
            }

            if (nErrors == 0) {
                AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// Reads Card NQWR - Regulates the withdrawls and 
        /// sets values for water control structures.        
        /// </summary>        
        /// <param name="ref idx"></param>
        /// <param name="strLines"></param>
        /// <param name="CardNo"></param>
        public static void ReadCard_C35(ref Model model, ref int idx, List<string> strLines,
            string CardNo, IODiagnostic diag) {
            string[] split;
            string comment = "";

            int nCols;
            int nErrors = 0;

            string line = strLines[idx];
            if (model.NQWR > 0) {
                for (int j = 0; j < model.NQWR; j++) {
                    nCols = InputUtilities.ParseDataLine(strLines[++idx], out split, out comment);
                    // The row must have at least NSXD fields. Sediment values fill the first NSED
                    // fields and sand values follow them. With NSED 2 and NSND 1, split[0] and
                    // split[1] go to SED and split[2] goes to SND[0, 0].
                    if (nCols >= model.NSXD) {
                        try {
                            BcWRCell cell = (BcWRCell)InputMaster.FindBcCellByID(model.BcGroupWR, BoundaryType.WR, j + 1);
                            if (cell != null) {
                                int i = 0;
                                for (; i < model.NSED; i++) {
                                    cell.SED[0, i] = Utilities.ParseFlt(split[i], cell.SED[0, i]);
                                }

                                i = 0;
                                for (; i < model.NSND; i++) {
                                    cell.SND[0, i] = Utilities.ParseFlt(split[i + model.NSED], cell.SND[0, i]);
                                }
                            } else {
                                nErrors++;
                                //IODiagnostics log could grow dramatically large, depending on loopcounte
                            }
                        } catch {
                            nErrors++;
                            AddToErrorLog(CardNo, j + 1, 2, diag);
                        }
                    } else {
                        nErrors++;
                        AddToErrorLog(CardNo, j + 1, 1, diag);
                    }
                }
            }

            // As for the other WR cards, any counted error, logged or not, keeps the card from
            // being checked in.
            if (nErrors == 0) {
                AddToCheckin(CardNo);
            }
        }
    }
}
