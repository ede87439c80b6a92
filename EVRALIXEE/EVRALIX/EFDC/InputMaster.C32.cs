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
        /// Reads Card NQC - Regulates the withdrawls and 
        /// sets values for water control structures.
        /// EFDC order 116.
        /// C32 was formerly reads card NQWR, 
        /// </summary>        
        /// <param name="ref idx"></param>
        /// <param name="strLines"></param>
        /// <param name="CardNo"></param>
        public static void ReadCard_C32(ref Model model, ref int idx, List<string> strLines,
            string CardNo, IODiagnostic diag) {
            string[] split;
            string comment = "";
            int nCols;
            int nErrors = 0;
            int cellCounter;
            int IQCTU, JQCTU, IQCTD, JQCTD, NQSER;

            string line = strLines[idx];
            // hasLowerChord operates on the whole input file
            // and needs to be set if the file contains fields for
            // lower chord elevation even if the first line of data is a comment or blank.
            // Must be set before first use in this model instnace.
            if (model.NQCTL > 0) {
                for (cellCounter = 0; cellCounter < model.NQCTL; cellCounter++) {
                    // Each structure owns exactly one data line; the pre-increment leaves idx on
                    // the last line consumed, so the caller resumes after this card. A short file
                    // throws ArgumentOutOfRangeException here, outside the try, and stops the
                    // whole read.
                    nCols = InputUtilities.ParseDataLine(strLines[++idx], out split, out comment);
                    // At least eleven fields are required because the fallback branch below reads
                    // split[10] unconditionally; a shorter line is logged as error kind 1 and the
                    // structure is skipped.
                    if (nCols > 10) {
                        try {
                            IQCTU = Utilities.ParseInt(split[0], 0); //Column 2
                            JQCTU = Utilities.ParseInt(split[1], 0); //Column 3
                            IQCTD = Utilities.ParseInt(split[2], 0); //Column 4
                            JQCTD = Utilities.ParseInt(split[3], 0); //Column 5
                            // Index 5 is read again as NQCTLQ further down, so the group lookup
                            // and the cell's control-table number come from the same field.
                            NQSER = Utilities.ParseInt(split[5], 0); //Column 5, or sequence number of the cell

                            // Upstream cell index                            
                            BcStructCell cell = FindBcCellStructure(model, IQCTU, JQCTU, IQCTD, JQCTD);
                            // An existing cell keeps its group only when the group name equals
                            // this line's trailing comment; a renamed line falls through to the
                            // ID/name search instead of reusing the old group.
                            BoundaryGroup bg = cell != null && cell.Group.Name.Equals(comment) ? cell.Group : null;

                            if (bg == null) {
                                int id = -1;
                                // Index 15 holds an optional group ID; if it does not parse,
                                // TryParse leaves id at 0 and the lookup relies on name and NQSER.
                                if (nCols > 15) { int.TryParse(split[15], out id); }
                                // IF an ID is passed, use it to identify the Group
                                // otherwise start looking by the type, NQSER and name
                                bg = InputMaster.FindBcGroupByIDOrName(model.BcGroupStruct, id, comment, NQSER);
                            }

                            // Remembered before the cell is replaced, so a cell already in its
                            // group is not added a second time.
                            bool found = cell != null;
                            BcStructCell oldCell = cell;
                            // A fresh cell is always built, even when one was found, so values
                            // from an earlier read never leak into this one.
                            cell = new BcStructCell(model, bg, cellCounter + 1, IQCTU, JQCTU, IQCTD, JQCTD);
                            cell.Index = cellCounter + 1;
                            cell.PrimaryId = cellCounter + 1;
                            cell.Group = bg;
                            cell.Type = BoundaryType.Struct;

                            cell.SetUpstreamCellIndices(model, IQCTU, JQCTU);

                            cell.SetDownstreamCellIndices(model, IQCTD, JQCTD);

                            cell.NQCTYP = Utilities.ParseInt(split[4], cell.NQCTYP); //Column 6
                            cell.NQCTLQ = Utilities.ParseInt(split[5], cell.NQCTLQ); //Column 7
                            // These three indices are read in every format branch; only the
                            // columns after index 6 change position between formats.
                            cell.NQCMUL = Utilities.ParseInt(split[6], cell.NQCMUL);
                            
                            //set initial values if structure control does not change it (backwards compatibility)
                            //Initial values assumed to have been set to 1 if load is not called first.
                            cell.HS_FACTOR = 1.0f;

                            //report lower chord height
                            //WARNING: Model version identificaiton and parsing of this card is unreliable.
                            // InputMaster.hasLowerChord and InputMaster.hasNQCMINS need to be set by 
                            // a card that has more infromation prior to reading data from this card.
                            if (hasLowerChord) {
                                //[19]NQCTLQ NQCTYP NQCMUL HQCTLU HQCTLD QTCLMU QTCLGRP BQCLCE NQCMINS HS_FACTOR,       [16],[16],[8],[8],[8],[8],[24],[16],[8],[8],[8],
                                if (hasNQCMINS) {
                                    // 2 Lower Chord (5,12,13) or Scale Factor (-2 only) with the previous card (19)
                                    //[20]NQCTLQ NQCTYP NQCMUL HQCTLU HQCTLD QTCLMU QTCLGRP BQCLCE NQCMINS HS_FACTOR HS_NTIMES HS_TRANSITION,[16],[16],[8],[8],[8],[8],[24],[16],[8],[8],[8],[8],[8],
                                    //NQSER NQCTYP NQCMUL HQCTLUW HQCTLDW QTCLMUFLM SNUM(1)/ BQCMUFLM NQCMINS WSF HS_NTIMES HS_TRANSITION,[18],[16],[16],[8],[8],[8],[8],[24],[16],[8],[8],[8],[8],[8],
                                    if (line.Contains("NQSER NQCTYP NQCMUL") && split.Length > 15) {
                                        cell.HQCTLU = Utilities.ParseFlt(split[7], cell.HQCTLU); //Column 6
                                        cell.HQCTLD = Utilities.ParseFlt(split[8], cell.HQCTLD); //Column 7
                                        cell.QTCLMU = Utilities.ParseFlt(split[9], cell.QTCLMU); //Column 8
                                        cell.QTCLGRP = Utilities.ParseFlt(split[10], cell.QTCLGRP); //Column 9
                                        // A group number outside 0..NQCTL falls back to group 1 so
                                        // that later code indexing by QTCLGRP stays in range.
                                        if (!cell.QTCLGRP.IsBetween(0, model.NQCTL))
                                            cell.QTCLGRP = 1;                                            
                                        // QTCLMU is parsed again so that the value copied into
                                        // QSFACTOR for type -2 is the one from this line.
                                        cell.QTCLMU = Utilities.ParseFlt(split[9], cell.QTCLMU); //Column 8
                                        if (cell.NQCTYP == -2)
                                            cell.QSFACTOR = cell.QTCLMU;

                                        cell.BQCLCE = Utilities.ParseFlt(split[11], cell.BQCLCE); //Column 10
                                        cell.NQCMINS = Utilities.ParseInt(split[12], cell.NQCMINS); //Column 11
                                        cell.HS_FACTOR = Utilities.ParseFlt(split[13], cell.HS_FACTOR); //Column 12
                                        // A zero scale factor is treated as unset and becomes 1,
                                        // because a zero factor would cancel the structure's flow.
                                        if (cell.HS_FACTOR == 0)
                                            cell.HS_FACTOR = 1.0f;
                                        cell.HS_NTIMES = Utilities.ParseFlt(split[14], cell.HS_NTIMES); //Column 13
                                        cell.HS_TRANSITION = Utilities.ParseFlt(split[15], cell.HS_TRANSITION); //Column 14
                                    } else if (line.Contains("NQSER NQCTYP NQCMUL") && split.Length > 13) {
                                        // lower and upper chord not included, but FEDEFDC lowerchord and scale fields are (13 columns - card 52C)
                                        //NQSER NQCTYP NQCMUL HQCTLU HQCTLD QTCLMU QTCLGRP BQCLCE NQCMINS HS_FACTOR HS_NTIMES HS_TRANSITION,[18],[16],[16],[8],[8],[8],[8],[24],[16],[8],[8],[8],[8],[8],
                                        cell.HQCTLU = Utilities.ParseFlt(split[7], cell.HQCTLU); //Column 6
                                        cell.HQCTLD = Utilities.ParseFlt(split[8], cell.HQCTLD); //Column 7
                                        cell.QTCLMU = Utilities.ParseFlt(split[9], cell.QTCLMU); //Column 8
                                        cell.QTCLGRP = Utilities.ParseFlt(split[10], cell.QTCLGRP); //Column 9
                                        cell.BQCLCE = Utilities.ParseFlt(split[11], cell.BQCLCE); //Column 10
                                        cell.NQCMINS = Utilities.ParseInt(split[12], cell.NQCMINS); //Column 11
                                        cell.HS_FACTOR = Utilities.ParseFlt(split[13], cell.HS_FACTOR); //Column 12
                                        if (cell.HS_FACTOR == 0)
                                            cell.HS_FACTOR = 1.0f;
                                    } else {
                                        // missing Lower chord and scale factor HS_FACTOR (12 columns)
                                        //NQSER NQCTYP NQCMUL HQCTLU HQCTLD QTCLMU QTCLGRP BQCLCE NQCMINS HS_FACTOR,       [18],[16],[16],[8],[8],[8],[8],[24],[16],[8],[8],[8],
                                        cell.HQCTLU = Utilities.ParseFlt(split[7], cell.HQCTLU); //Column 6
                                        cell.HQCTLD = Utilities.ParseFlt(split[8], cell.HQCTLD); //Column 7
                                        cell.QTCLMU = Utilities.ParseFlt(split[9], cell.QTCLMU); //Column 8
                                        cell.QTCLGRP = Utilities.ParseFlt(split[10], cell.QTCLGRP); //Column 9
                                        cell.BQCLCE = Utilities.ParseFlt(split[11], cell.BQCLCE); //Column 10
                                        cell.NQCMINS = Utilities.ParseInt(split[12], cell.NQCMINS); //Column 11
                                        //missing extended format columns
                                    }
                                } else {
                                    // no NQCMINS field (12 columns)
                                    if (split.Length > 12) {
                                        // This layout has no NQCMINS column, so it is forced to 0
                                        // rather than kept from a previous value.
                                        cell.NQCMINS = 0;
                                        cell.QTCLMU = Utilities.ParseFlt(split[8], cell.QTCLMU); //Column 8
                                        cell.BQCLCE = Utilities.ParseFlt(split[9], cell.BQCLCE); //Column 9
                                        cell.QTCLGRP = Utilities.ParseFlt(split[10], cell.QTCLGRP); //Column 10
                                        //lower and upper chord included                                    
                                        //NQSER NQCTYP NQCMUL QTCLMUFLM SNUM(8)/ BQCLCEFLM QTCLGRP,[20],[16],[8],[8],[8],[8],[8],[24],[24],
                                        cell.HQCTLU = Utilities.ParseFlt(split[11], cell.HQCTLU); //Column 11
                                        cell.HQCTLD = Utilities.ParseFlt(split[12], cell.HQCTLD); //Column 12
                                    }
                                }
                            } else {
                                //NQSER NQCTYP NQCMUL QTCLMUFLM SNUM(1)/ BQCLCEFLM QTCLGRP,   [20],[16],[8],[8],[8],[8],[24],[8],[8],
                                cell.NQCMINS = Utilities.ParseInt(split[7], cell.NQCMINS); //Column 7
                                cell.QTCLMU = Utilities.ParseFlt(split[8], cell.QTCLMU); //Column 8
                                cell.BQCLCE = Utilities.ParseFlt(split[9], cell.BQCLCE); //Column 9
                                cell.QTCLGRP = Utilities.ParseFlt(split[10], cell.QTCLGRP); //Column 10
                            }

                            // Types below 5 index a control table, so an out-of-range NQCTLQ is
                            // clamped to the table count NQCTLT; example: NQCTLT 3 and NQCTLQ 7
                            // gives 3.
                            if (cell.NQCTYP < 5 && (cell.NQCTLQ < 0 | cell.NQCTLQ > model.NQCTLT)) {
                                cell.NQCTLQ = model.NQCTLT;
                                Console.WriteLine("NQCTLQ Limit reset for group: " + cell.GroupID.ToString() + ".");
                            }
                            // allocate the aux arrays                            
                            if (!cell.IsAllocated) cell.AllocArrays(model, 2);

                            //----------------------------------------------
                            if (bg == null) {
                                // New group IDs are one past the current count, which assumes IDs
                                // were handed out densely from 1.
                                int id = model.BcGroupStruct.Count + 1;

                                bg = new BoundaryGroup(model, id);
                                bg.FlowControlType = (FlowControlType)cell.NQCTYP;
                                cell.Group = bg;
                                cell.GroupID = id;

                                bg.Type = cell.Type;
                                bg.Cells.Add(cell);
                                bg.PrimaryId = cell.NQCTLQ;

                                if (line.Contains("NTIMES")) {
                                    // Default masks apply only when the header has an NTIMES
                                    // column and HS_NTIMES is 0.
                                    bg.UseDefaultMasks = cell.HS_NTIMES == 0 ? true : false;
                                }
                                //names are not strictly required.
                                bg.Name = comment.Trim() != "" ? comment : "WR_" + id.ToString();
                                model.BcGroupStruct.Add(bg);

                                //assign a control structure - Init. variable comes from the EFDC Card and
                                //not what the user sees in the Form.                                
                                ControlStructure tmpControl = new ControlStructure();
                                tmpControl.Name = bg.Name;
                                // Initial state 1 and 1 unit stand until card C32B replaces the
                                // whole control object.
                                tmpControl.Init.State = 1;
                                tmpControl.Init.Units = 1;
                                cell.Control = tmpControl;
                            } else {
                                // set the reference
                                bg.Model = model;
                                bg.PrimaryId = cell.NQCTLQ;
                                cell.Group = bg;
                                cell.GroupID = bg.ID;

                                //assign a control structure - Init. variable comes from the EFDC Card and
                                //not what the user sees in the Form.
                                ControlStructure tmpControl = new ControlStructure();
                                tmpControl.Name = bg.Name;
                                tmpControl.Init.State = 1;
                                tmpControl.Init.Units = 1;
                                cell.Control = tmpControl;
                                int pos = found ? bg.Cells.IndexOf(oldCell) : -1;
                                if (pos < 0)
                                    bg.Cells.Add(cell);
                                else
                                    bg.Cells[pos] = cell;
                            }

                            // Set after either branch so the group always reflects the type and
                            // multiplier of the last cell read into it.
                            bg.FlowControlType = (FlowControlType)cell.NQCTYP;
                            bg.FlowMultiplier = (BoundaryFlowMultiplier)cell.NQCMUL;
                        } catch {
                            nErrors++;
                            // Error kind 2 means a field failed to parse; kind 1 means the line
                            // had too few fields. Either one keeps the card from being checked in.
                            AddToErrorLog(CardNo, cellCounter + 1, 2, diag);
                        }
                    } else {
                        nErrors++;
                        AddToErrorLog(CardNo, cellCounter + 1, 1, diag);
                    }
                }
            }

            if (nErrors == 0) {
                AddToCheckin(CardNo);
            }
        }


        /// <summary>
        /// Reads Card NHYDST - Regulates the withdrawls and 
        /// sets values for water control structures.        
        /// </summary>        
        /// <param name="ref idx"></param>
        /// <param name="strLines"></param>
        /// <param name="CardNo"></param>
        public static void ReadCard_C32A(ref Model model, ref int idx, List<string> strLines,
            string CardNo, IODiagnostic diag) {

            string[] split;
            string comment = "";
            int nCols;
            int nErrors = 0;

            string line = strLines[idx];

            // Read structures
            if (model.NHYDST > 0) {
                for (int j = 0; j < model.NHYDST; j++) {

                    // Passing false selects a different comment-handling mode in ParseDataLine
                    // from the other cards.
                    nCols = InputUtilities.ParseDataLine(strLines[++idx], out split, out comment, false);
                    // Ten fields cover the core geometry; four coefficients are read only when at
                    // least 15 fields exist.
                    if (nCols >= 10) {
                        try {
                            int i = 0;

                            //Sequential Number for the Water Binary and Internal Lists
                            int structNumber = Utilities.ParseInt(split[i++], 0);

                            //Create the object and assign labeling ID
                            var str = new HydraulicStructure(structNumber);
                            str.TYPE = Utilities.ParseInt(split[i++], str.TYPE);

                            //Reverse has been moved in EFDC-120
                            if (line.IndexOf("REVERSE") > 0) {
                                str.REVERSE = Utilities.ParseInt(split[i++], str.REVERSE);
                            }

                            str.XSTYPE = Utilities.ParseInt(split[i++], str.XSTYPE);
                            str.WIDTH = Utilities.ParseFlt(split[i++], str.WIDTH);
                            str.HEIGHT = Utilities.ParseFlt(split[i++], str.HEIGHT);
                            str.LENGTH = Utilities.ParseDbl(split[i++], str.LENGTH);
                            str.MANN = Utilities.ParseDbl(split[i++], str.MANN);
                            str.ANGLE = Utilities.ParseDbl(split[i++], str.ANGLE);
                            str.USELEV = Utilities.ParseDbl(split[i++], str.USELEV);
                            str.DSELEV = Utilities.ParseDbl(split[i++], str.DSELEV);

                            if (nCols >= 15) {
                                str.COEF1 = Utilities.ParseDbl(split[i++], str.COEF1);
                                str.COEF2 = Utilities.ParseDbl(split[i++], str.COEF2);
                                str.COEF3 = Utilities.ParseDbl(split[i++], str.COEF3);
                                str.COEF4 = Utilities.ParseDbl(split[i++], str.COEF4);
                            }

                            str.Name = comment;

                            //Associate with the Boundary object for display.
                            BoundaryGroup group = model.BcGroupStruct.Where(b => b.PrimaryId == str.ID).FirstOrDefault();
                            if (group != null) {
                                group.Structure = str;

                                for (int a = 0; a < group.Cells.Count; a++) {
                                    var cell = (BcStructCell)group.Cells[a];
                                    // A cell takes the structure only if both its type and its
                                    // control-table number match, and then its initial width and
                                    // height are copied from the geometry.
                                    if (cell.NQCTYP == str.TYPE && cell.NQCTLQ == structNumber) {
                                        cell.Structure = str;
                                        cell.Control.Init.Width = str.WIDTH;
                                        cell.Control.Init.Height = str.HEIGHT;
                                    }
                                }
                            }

                            // Every parsed structure is kept, including one that matched no group.
                            model.HYDSTR.Add(str);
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
                // The first four characters of the header are checked in rather than CardNo, so a
                // header shorter than four characters throws here.
                AddToCheckin(line.Substring(0, 4));
            }
        }

        /// <summary>
        /// Data about control structures; This card is associated with C32A
        /// </summary>
        /// <param name="ref idx"></param>
        /// <param name="strLines"></param>
        /// <param name="CardNo"></param>
        public static void ReadCard_C32B(ref Model model, ref int idx, List<string> strLines,
            string CardNo, IODiagnostic diag) {
            string[] split;
            string comment = "";
            int nCols;
            int cellCounter = 0;
            int nErrors = 0;

            string line = strLines[idx];

            if (model.NQCTL > 0) {
                // Lines are consumed in group order and then cell order, so the file must list
                // controls in the order C32 built the groups.
                foreach (var group in model.BcGroupStruct) {
                    foreach (BcStructCell cell in group.Cells) {
                        cellCounter++;
                        // A null cell consumes no line, yet it still counts toward cellCounter.
                        if (cell != null) {
                            // card 33B
                            // EFDC line 1539 /* Initialize Water Control Structure Boundary Data; Card 52B */
                            nCols = InputUtilities.ParseDataLine(strLines[++idx], out split, out comment);
                            // A line with fewer than 12 fields is counted and logged as error
                            // kind 1, and the cell keeps its previous control.
                            if (nCols >= 12) {
                                int i = 0;
                                try {
                                    ControlStructure control = new ControlStructure();

                                    control.Name = comment;
                                    control.Type = Utilities.ParseInt(split[i++], control.Type);
                                    control.Idx = Utilities.ParseInt(split[i++], control.Idx);
                                    control.IREFUP = Utilities.ParseInt(split[i++], control.IREFUP);
                                    control.JREFUP = Utilities.ParseInt(split[i++], control.JREFUP);
                                    control.IREFDN = Utilities.ParseInt(split[i++], control.IREFDN);
                                    control.JREFDN = Utilities.ParseInt(split[i++], control.JREFDN);

                                    control.Init.State = Utilities.ParseInt(split[i++], control.Init.State);

                                    // A 14-field line carries an extra column after State, so i +
                                    // 1 skips it. Example: with i at 7, Height comes from split[8]
                                    // and Flow from split[12].
                                    if (nCols == 14) {
                                        control.Init.Height = Utilities.ParseFlt(split[i + 1], control.Init.Height);
                                        control.Init.Width = Utilities.ParseFlt(split[i + 2], control.Init.Width);
                                        control.Init.Sill = Utilities.ParseFlt(split[i + 3], control.Init.Sill);
                                        control.Init.Units = Utilities.ParseInt(split[i + 4], control.Init.Units);
                                        control.Init.Flow = Utilities.ParseFlt(split[i + 5], control.Init.Flow);
                                    } else {
                                        control.Init.Height = Utilities.ParseFlt(split[i++], control.Init.Height);
                                        control.Init.Width = Utilities.ParseFlt(split[i++], control.Init.Width);
                                        control.Init.Sill = Utilities.ParseFlt(split[i++], control.Init.Sill);
                                        control.Init.Units = Utilities.ParseInt(split[i++], control.Init.Units);
                                        control.Init.Flow = Utilities.ParseFlt(split[i++], control.Init.Flow);
                                    }

                                    // Replaces the placeholder control that C32 created.
                                    cell.Control = control;
                                } catch {
                                    nErrors++;
                                    AddToErrorLog(CardNo, cellCounter, 2, diag);
                                }
                            } else {
                                nErrors++;
                                AddToErrorLog(CardNo, cellCounter, 1, diag);
                            }
                        } else {
                            nErrors++;
                            AddToErrorLog(CardNo, cellCounter, 1, diag);
                        }
                    }
                }
            }

            if (nErrors == 0) {
                AddToCheckin(CardNo);
            }
        }
    }
}
