/*
 * Reads open-boundary rows for each side and files them into named boundary groups in
 * model.BcGroupLevel. ReadOpenBoundary parses one line per row and reuses a cell when a same-named
 * group of that side already holds the same I,J; otherwise it creates a cell. It then computes the
 * cell's cosine and sine harmonic coefficients and attaches it to a matching or new group. The
 * four card readers pass the card-16 row count for their side. Each then overwrites that count
 * with the number of cells now held by groups of that side.
 */
using System;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class InputMaster : IDisposable
    {
        /// <summary>
        /// Length is the number of data lines to read; with Length 0 or less nothing is consumed
        /// and the card is checked in.
        /// </summary>
        public static void ReadOpenBoundary(ref Model model, ref int idx, List<String> strLines,
            int Length, BoundaryType Type, String CardNo, IODiagnostic diag)
        {
            String[] strArray;
            String Comment = "";
            int localErrorNumber = 0;
            double HarmVal1;
            double HarmVal2;
            // Header line, used outside GVC mode to decide whether field 5 holds a Z coordinate.
            String temp1 = strLines[idx];
            // Shared by both index checks and all rows, so the bad-series message prints at most
            // once per call.
            bool CheckedForSizeIssue = false;
            if (Length > 0)
            {
                for (int i = 0; i < Length; i++)
                {


                    if (InputUtilities.ParseDataLine(strLines[++idx], out strArray, out Comment, true) >= 5)
                    {
                        try
                        {
                            BoundaryGroup ChosenGroup = null;
                            BcLevelCell ChosenItem = null;
                            bool ExistingItem = false;
                            bool FoundIt = false;
                            // check to see if this idx already exists
                            int iJ = Utilities.ParseInt(strArray[0], 0);
                            int jI = Utilities.ParseInt(strArray[1], 0);
                            // Comment, the row's trailing text, serves as the group name; every
                            // group with that name and side is searched, and ChosenGroup ends as
                            // the group holding the matching I,J or else the last same-named group
                            // searched.
                            foreach (BoundaryGroup grp in model.BcGroupLevel)
                            {
                                if (grp.Name.Equals(Comment) && grp.Type == Type)
                                {
                                    ChosenGroup = grp;
                                    foreach (BcLevelCell cell in grp.Cells)
                                    {
                                        if (cell.IBBC == iJ && cell.JBBC == jI)
                                        {
                                            ExistingItem = true;
                                            ChosenItem = cell;
                                            FoundIt = true;
                                            break;
                                        }
                                    }
                                    if (FoundIt)
                                    {
                                        break;
                                    }
                                }
                            }
                            // A matched cell is updated in place, and ExistingItem keeps it from
                            // being added to its group a second time.
                            if (ChosenItem == null)
                            {
                                ChosenItem = new BcLevelCell(model);
                            }
                            ChosenItem.Type = Type;
                            // Index is the row's position within this call, so a reused cell takes
                            // the position of its latest row.
                            ChosenItem.Index = i;
                            ChosenItem.SetCellIndices(model, Utilities.ParseInt(strArray[0], 0), Utilities.ParseInt(strArray[1], 0));
                            ChosenItem.ISPBC = Utilities.ParseInt(strArray[2], ChosenItem.ISPBC);
                            ChosenItem.NPFOR = Utilities.ParseInt(strArray[3], ChosenItem.NPFOR);
                            ChosenItem.NPSER[0] = Utilities.ParseInt(strArray[4], ChosenItem.NPSER[0]);
                            // In GVC mode with NPFORT 0, this reset is the final value, since
                            // neither branch below assigns it.
                            ChosenItem.TPCOORDS = 0;
                            // In GVC mode, or when GenEVRALIX is 3, the secondary series and
                            // coordinate fields appear only when NPFORT is nonzero. Otherwise the
                            // Z coordinate is read only when the header has the BC-coords marker.
                            if (model.IsEFDC_GVC || (model.GenEVRALIX == 3))
                            {
                                // No R and Fq records when NPFORT is zero
                                if (model.NPFORT != 0)
                                {
                                    // These fields follow NPSER[0], so in this mode a row needs
                                    // seven fields; a five-field row throws here and is logged as
                                    // a parse error.
                                    ChosenItem.NPSER[1] = Utilities.ParseInt(strArray[5], ChosenItem.NPSER[1]);
                                    ChosenItem.TPCOORDS = Utilities.ParseFlt(strArray[6], ChosenItem.TPCOORDS);
                                }

                            }
                            else // BC Z coord for 2D
                            {
                                if (temp1.IndexOf(Constants.BCCoordsComment) > 0)
                                {
                                    // TryParse leaves TPCOORDS at 0 when field 5 is not a number,
                                    // while a row with no field 5 throws and is logged as a parse
                                    // error.
                                    float.TryParse(strArray[5], out ChosenItem.TPCOORDS);
                                }
                                else
                                {
                                    ChosenItem.TPCOORDS = 0;
                                }
                            }

                            // fix up invalid series indices
                            if (ChosenItem.NPFOR > model.NPFOR)
                            {
                                // an index was entered that does not point to a valid harmonic
                                if (!CheckedForSizeIssue)
                                    Console.WriteLine(string.Format(Constants.IgnoringBadSeries, Utilities.GetDescription<BoundaryType>(Type)));
                                CheckedForSizeIssue = true;
                                // A series number above the card-16 count falls back to 0, for
                                // example NPFOR 4 when model.NPFOR is 2.
                                ChosenItem.NPFOR = 0;

                            }
                            if (ChosenItem.NPSER[0] > model.NPSER)
                            {
                                // an index was entered that does not point to a valid harmonic
                                if (!CheckedForSizeIssue)
                                    Console.WriteLine(string.Format(Constants.IgnoringBadSeries, Utilities.GetDescription<BoundaryType>(Type)));
                                CheckedForSizeIssue = true;
                                // Same rule for the primary time series, checked against
                                // model.NPSER.
                                ChosenItem.NPSER[0] = 0;

                            }
                            // Compute PCB and PSB 
                            ChosenItem.PCB = new float[model.MTIDE];
                            // Both arrays are new and all zero for each row, so when HARSER is
                            // empty the coefficients stay 0.
                            ChosenItem.PSB = new float[model.MTIDE];
                            // NPFOR is 1-based with 0 meaning none; both 0 and 1 select the first
                            // series.
                            int hs_idx = ChosenItem.NPFOR >= 1 ? ChosenItem.NPFOR - 1 : 0;
                            if (model.HARSER.Count > 0)
                            {
                                for (int kk = 0; kk < model.MTIDE; kk++)
                                {
                                    // The angle is 2π·PFX/PERIOD and the amplitude AMP1, split
                                    // into cosine and sine parts; for example, PFX 900 and PERIOD
                                    // 3600 give π/2, so PCB is about 0 and PSB equals AMP1.
                                    HarmVal1 = 2.0 * Math.PI * model.HARSER[hs_idx].Tides[kk].PFX / model.Tides[kk].PERIOD;
                                    HarmVal2 = model.HARSER[hs_idx].Tides[kk].AMP1;
                                    ChosenItem.PCB[kk] = (float)(HarmVal2 * Math.Cos(HarmVal1));
                                    ChosenItem.PSB[kk] = (float)(HarmVal2 * Math.Sin(HarmVal1));
                                }
                            }
                            // For a named row, a name-and-side lookup runs only when the search
                            // above left ChosenGroup unset.
                            if (!string.IsNullOrEmpty(Comment))
                            {
                                if (ChosenGroup == null)
                                {
                                    // look for a group with this name
                                    for (int ii = 0; ii < model.BcGroupLevel.Count; ii++)
                                    {
                                        if (model.BcGroupLevel[ii].Name == Comment && model.BcGroupLevel[ii].Type == Type)
                                        {
                                            ChosenGroup = model.BcGroupLevel[ii];
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // IF they did not pass a name, look for a group that has the same series and type. It must be a 1-1 match or else make a new group
                                for (int ii = 0; ii < model.BcGroupLevel.Count; ii++)
                                {
                                    // A nameless row takes the first non-empty group of its side
                                    // whose first cell has the same primary series, replacing any
                                    // group chosen above; for example, two nameless south rows
                                    // with NPSER 3 end up together.
                                    if ((model.BcGroupLevel[ii].Cells.Count > 0)
                                        && (((BcLevelCell)model.BcGroupLevel[ii].Cells[0]).NPSER[0] == ChosenItem.NPSER[0])
                                        && (model.BcGroupLevel[ii].Type == ChosenItem.Type))
                                    {
                                        ChosenGroup = model.BcGroupLevel[ii];
                                        // if the group has no name, give it this one

                                        if (model.BcGroupLevel[ii].Name.Length == 0)
                                        {
                                            model.BcGroupLevel[ii].Name = Comment;
                                        }
                                        break;
                                    }
                                }
                            }
                            if (ChosenGroup == null)
                            {
                                // Not found, start a new one using this one as the template
                                int nextId = model.BcGroupLevel.Count + 1;
                                // The new group's ID is one more than the current group count, and
                                // the group is seeded with this row's series numbers and ISPBC.
                                ChosenGroup = new BoundaryGroup(model, nextId);
                                ChosenGroup.Name = Comment;
                                model.BcGroupLevel.Add(ChosenGroup);
                                ChosenGroup.Type = ChosenItem.Type;
                                // setup the seed cell
                                ChosenGroup.PrimaryId = ChosenItem.NPSER[0];
                                ChosenGroup.SecondaryId = ChosenItem.NPSER[1];
                                ChosenGroup.OpenBcType = (OpenBCType)ChosenItem.ISPBC;
                            }
                            ChosenItem.Group = ChosenGroup;
                            ChosenItem.GroupID = ChosenGroup.ID;
                            if (!ExistingItem)
                            {
                                ChosenGroup.Cells.Add(ChosenItem);
                            }
                        }

                        catch
                        {
                            localErrorNumber++;
                            // Rows are logged by 1-based position, and rows that parsed before the
                            // failure stay in their groups.
                            AddToErrorLog(CardNo, i + 1, 2, diag);
                        }
                    }
                    else
                    {
                        localErrorNumber++;
                        AddToErrorLog(CardNo, i + 1, 1, diag);
                    }
                }
            }
            if (localErrorNumber == 0)
            {
                AddToCheckin(CardNo);
            }
        }

        public static void ReadCard_C18(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            // NPBS first gives the number of south rows to read; afterwards it becomes the total
            // south cells across all groups, which is smaller than the rows read when rows repeat
            // a name and I,J already held.
            ReadOpenBoundary(ref model, ref idx, strLines, model.NPBS, BoundaryType.South, CardNo, diag);
            int count = 0;
            foreach (BoundaryGroup g in model.BcGroupLevel)
            {
                if (g.Type == BoundaryType.South)
                    count += g.Cells.Count;
            }
            model.NPBS = count;
        }

        public static void ReadCard_C19(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            // Same pattern for the west side with NPBW.
            ReadOpenBoundary(ref model, ref idx, strLines, model.NPBW, BoundaryType.West, CardNo, diag);
            int count = 0;
            foreach (BoundaryGroup g in model.BcGroupLevel)
            {
                if (g.Type == BoundaryType.West)
                    count += g.Cells.Count;
            }
            model.NPBW = count;
        }

        public static void ReadCard_C20(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            // Same pattern for the east side with NPBE.
            ReadOpenBoundary(ref model, ref idx, strLines, model.NPBE, BoundaryType.East, CardNo, diag);
            int count = 0;
            foreach (BoundaryGroup g in model.BcGroupLevel)
            {
                if (g.Type == BoundaryType.East)
                    count += g.Cells.Count;
            }
            model.NPBE = count;
        }

        public static void ReadCard_C21(ref Model model, ref int idx, List<String> strLines, String CardNo, IODiagnostic diag)
        {
            // Same pattern for the north side with NPBN.
            ReadOpenBoundary(ref model, ref idx, strLines, model.NPBN, BoundaryType.North, CardNo, diag);
            int count = 0;
            foreach (BoundaryGroup g in model.BcGroupLevel)
            {
                if (g.Type == BoundaryType.North)
                    count += g.Cells.Count;
            }
            model.NPBN = count;
        }
    }
}
