/*
 * Finds, creates and fills open-boundary cells kept in model.BcGroupLevel, a list of named groups
 * that hold cells addressed by grid indices IBBC and JBBC. ReadOpenBoundaryConditions reads one
 * row per cell and reuses a cell already in a group with the same name and side, or creates one.
 * It then assigns the cell's running ID, checks its time-series references and places it in a
 * group. ReadOpenBoundaryTransports and ReadOpenBoundarySediments look each cell up by side and ID
 * and fill one slot of its arrays, so the condition rows must already have been read with the same
 * Offset. In those two readers, index is the line cursor and idx is the slot.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        /// <summary>
        /// Scans the groups in list order and returns the first cell whose indices match, or null
        /// when none does.
        /// </summary>
        public static BcLevelCell FindBcCellLevel(Model model, int IBBC, int JBBC)
        {
            foreach (BoundaryGroup bcGroup in model.BcGroupLevel)
            {
                foreach (BcLevelCell level in bcGroup.Cells)
                {
                    if (level.IBBC == IBBC && level.JBBC == JBBC)
                    {
                        return level;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike FindBcCellLevel, the search does not stop at a match, so the series numbers come
        /// from the last matching cell. With no match, both ref values keep what the caller passed
        /// in.
        /// </summary>
        public static void FindBcCellTide(Model model, int IBC, int JBC, ref int iSer1, ref int iSer2)
        {
            foreach (BoundaryGroup group in model.BcGroupLevel)
            {
                foreach (BcLevelCell level in group.Cells)
                {
                    if (level.IBBC == IBC && level.JBBC == JBC)
                    {
                        iSer1 = level.NPSER[0];
                        iSer2 = level.NPSER[1];
                    }
                }
            }
        }

        public static void ReadOpenBoundaryConditions(ref Model model, ref int idx, List<string> strLines, int Length, int Offset, BoundaryType Type, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string comment = "";
            int errors = 0;
            string strHeader = strLines[idx];
            string strType = "";

            // With Length 0 no line is read and the card is checked in.
            if (Length > 0)
            {
                for (int s = 0; s < Length; s++)
                {
                    // Each row needs at least ten words: IBBC, JBBC, NTSCR and seven series
                    // references. The row's comment names the group the cell belongs to.
                    if (InputUtilities.ParseDataLine(strLines[++idx], out words, out comment, true) >= 10)
                    {
                        try
                        {
                            int IBBC = Utilities.ParseInt(words[0], 0, "");
                            int JBBC = Utilities.ParseInt(words[1], 0, "");

                            BoundaryGroup group = null;
                            BcLevelCell level = null;
                            bool groupFound = false;
                            bool cellFound = false;
                            // A group matches only on exact name and side. The outer loop stops
                            // once the cell is found; until then, a later group with the same name
                            // and side replaces the one held in group.
                            foreach (BoundaryGroup bcGroup in model.BcGroupLevel)
                            {
                                if (bcGroup.Name.Equals(comment) && bcGroup.Type == Type)
                                {
                                    group = bcGroup;
                                    groupFound = true;
                                    foreach (BcLevelCell level1 in bcGroup.Cells)
                                    {
                                        if (level1.IBBC == IBBC && level1.JBBC == JBBC)
                                        {
                                            level = level1;
                                            cellFound = true;
                                            break;
                                        }
                                    }
                                    if (cellFound) break;
                                }
                            }
                            // An existing cell is updated in place, so reading the same cell again
                            // overwrites its ID, indices and references instead of adding a copy.
                            level = level ?? new BcLevelCell(model);

                            // IDs continue across sides through Offset; for example, the second
                            // west row with NPBS 3 gets ID 5.
                            level.ID = s + Offset + 1;
                            level.Type = Type;
                            level.SetCellIndices(model, IBBC, JBBC);

                            level.NTSCR = Utilities.ParseInt(words[2], level.NTSCR, "");
                            level.ICSER[1] = Utilities.ParseInt(words[3], level.ICSER[1], "");
                            level.ICSER[2] = Utilities.ParseInt(words[4], level.ICSER[2], "");
                            level.ICSER[3] = Utilities.ParseInt(words[5], level.ICSER[3], "");
                            level.ICSER[4] = Utilities.ParseInt(words[6], level.ICSER[4], "");
                            level.ICSER[5] = Utilities.ParseInt(words[7], level.ICSER[5], "");
                            level.ICSER[6] = Utilities.ParseInt(words[8], level.ICSER[6], "");
                            level.ICSER[7] = Utilities.ParseInt(words[9], level.ICSER[7], "");

                            if (Type == BoundaryType.South)
                            {
                                strType = "OPEN1 IBBC: ";
                            }
                            else if (Type == BoundaryType.West)
                            {
                                strType = "OPEN2 IBBC: ";
                            }
                            else if (Type == BoundaryType.East)
                            {
                                strType = "OPEN3 IBBC: ";
                            }
                            else if (Type == BoundaryType.North)
                            {
                                strType = "OPEN4 IBBC: ";
                            }
                            strType += "ID#";

                            // References 1 to 7 are checked against model.NCSER. A negative value,
                            // or one above the count, is replaced by the count; for example
                            // ICSER[2] of 9 with NCSER[2] of 4 becomes 4. The console message
                            // names the row by its position s + 1 within this card.
                            for (int i = 1; i < 8; i++)
                            {
                                if (level.ICSER[i] < 0 || level.ICSER[i] > model.NCSER[i])
                                {
                                    System.Console.WriteLine(CardNo + " " + strType + (s + 1) +
                                        " Boundary: " + Utilities.GetDescription((ConstituentType)i) + 
                                        " time series reference set to default");
                                    level.ICSER[i] = model.NCSER[i];
                                }
                            }
                            // Arrays are allocated only once per cell, with argument 2; the
                            // transport and sediment readers write slots 0 and 1.
                            if (!level.IsAllocated)
                            {
                                level.AllocArrays(model, 2);
                            }
                            // No group with this name and side exists yet, so a new one gets ID
                            // Count + 1. FindBcCellTide runs before the group joins the list, so
                            // the series numbers can only come from a cell with the same indices
                            // in an earlier group. A blank comment names the group "Group" plus
                            // its ID.
                            if (group == null)
                            {
                                int groupId = model.BcGroupLevel.Count + 1;
                                group = new BoundaryGroup(model, groupId);
                                group.Type = Type;
                                level.Group = group;
                                level.GroupID = groupId;
                                group.Cells.Add(level);
                                FindBcCellTide(model, level.IBBC, level.JBBC, ref group.PrimaryId, ref group.SecondaryId);
                                group.Name = comment == null || comment.Trim() == "" ? "Group " + groupId : comment;
                                model.BcGroupLevel.Add(group);
                            }
                            else
                            {
                                // The cell is added to the found group only if it was not already
                                // there, so a repeated row does not create a duplicate.
                                group.Model = model;
                                level.Group = group;
                                level.GroupID = group.ID;
                                if (!cellFound)
                                {
                                    group.Cells.Add(level);
                                }
                            }
                        }
                        catch
                        {
                            errors++;
                            AddToErrorLog(CardNo, s + 1, 2, diag);
                        }
                    }
                    else
                    {
                        errors++;
                        AddToErrorLog(CardNo, s + 1, 1, diag);
                    }
                }
            }
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

        /// <summary>
        /// Row s is matched to the cell with ID s + Offset + 1 on the given side. A missing cell
        /// raises the error count with no log entry.
        /// </summary>
        public static void ReadOpenBoundaryTransports(ref Model model, ref int index, List<string> strLines, int idx, int Length, int Offset, BoundaryType type, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string comment = "";
            int errors = 0;
            string strHeader = strLines[index];

            if (Length > 0)
            {
                for (int s = 0; s < Length; s++)
                {
                    // The columns are SAL, TEM, the NDYE dye values, SFL, then the NTOX toxic
                    // values, which totals 3 + NDYE + NTOX words.
                    if (InputUtilities.ParseDataLine(strLines[++index], out words, out comment, true) >= (3 + model.NDYE + model.NTOX))
                    {
                        try
                        {
                            BcLevelCell level = (BcLevelCell)FindBcCellByID(model.BcGroupLevel, type, s + Offset + 1);
                            if (level != null)
                            {
                                int c = 0;
                                // With NDYE 0 one dye column is still read, so SFL then comes from
                                // word 3.
                                int NDYEFinal = model.NDYE > 0 ? model.NDYE : 1;
                                level.SAL[idx] = Utilities.ParseFlt(words[c++], level.SAL[idx], "");
                                level.TEM[idx] = Utilities.ParseFlt(words[c++], level.TEM[idx], "");
                                for (int L = 0; L < NDYEFinal; L++)
                                {
                                    level.DYE[idx, L] = Utilities.ParseFlt(words[c++], level.DYE[idx, L], "");
                                }

                                level.SFL[idx] = Utilities.ParseFlt(words[c++], level.SFL[idx], "");

                                for (int L = 0; L < model.NTOX; L++)
                                {
                                    level.TOX[idx, L] = Utilities.ParseFlt(words[c++], level.TOX[idx, L], "");
                                }
                            }
                            else
                            {
                                errors++;
                            }
                        }
                        catch
                        {
                            errors++;
                            AddToErrorLog(CardNo, s + 1, 2, diag);
                        }
                    }
                    else
                    {
                        errors++;
                        AddToErrorLog(CardNo, s + 1, 1, diag);
                    }
                }
            }
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

        public static void ReadOpenBoundarySediments(ref Model model, ref int index, List<string> strLines, int idx, int Length, int Offset, BoundaryType type, string CardNo, IODiagnostic diag)
        {
            string[] words;
            string comment = "";
            int errors = 0;
            string strHeader = strLines[index];

            // Nothing is read when sediment is off or Length is 0; no line is consumed, and the
            // card is then checked in.
            if (Length > 0 && model.IsSedimentOn)
            {
                for (int s = 0; s < Length; s++)
                {
                    // The row needs at least NSXD words. The first NSED words go to SED and the
                    // next NSND to SND, each into the given slot.
                    if (InputUtilities.ParseDataLine(strLines[++index], out words, out comment, true) >= model.NSXD)
                    {
                        try
                        {
                            BcLevelCell level = (BcLevelCell)FindBcCellByID(model.BcGroupLevel, type, s + Offset + 1);
                            if (level != null)
                            {
                                int c = 0;

                                for (int i = 0; i < model.NSED; i++)
                                {
                                    level.SED[idx, i] = Utilities.ParseFlt(words[c++], level.SED[idx, i], "");
                                }
                                for (int i = 0; i < model.NSND; i++)
                                {
                                    level.SND[idx, i] = Utilities.ParseFlt(words[c++], level.SND[idx, i], "");
                                }
                            }
                            else
                            {
                                errors++;
                            }
                        }
                        catch
                        {
                            errors++;
                            AddToErrorLog(CardNo, s + 1, 2, diag);
                        }
                    }
                    else
                    {
                        errors++;
                        AddToErrorLog(CardNo, s + 1, 1, diag);
                    }
                }
            }
            if (errors == 0)
            {
                AddToCheckin(CardNo);
            }
        }

    }
}
