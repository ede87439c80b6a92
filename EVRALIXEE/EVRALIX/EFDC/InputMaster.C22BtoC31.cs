/*
 * Reads boundary-condition input cards from a list of text lines into a Model, each ReadCard
 * method starting at the card's header line and pre-incrementing the shared ref idx so the caller
 * resumes after the last data line read. ReadCard_C23 sets the counts (NQSIJ for flow cells,
 * NQJPIJ for jet/plume cells) that decide how many lines ReadCard_C24 to ReadCard_C31 consume.
 * ReadCard_C24 and ReadCard_C27 create or reuse cells and put them into model.BcGroupFlow and
 * model.BcGroupJet, giving each a 1-based ID in line order. ReadCard_C25, C26 and C28 to C31 then
 * find those cells by ID through FindBcCellByID, so they only fill cells that an earlier card
 * built. Each reader logs code 1 for a line with too few fields and code 2 for an exception, and
 * records a check-in only when it counted no errors.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static EVRALIX.Utilities;
using System.Linq;
using HiddenStrings;
namespace EVRALIX.EFDC
{
	public partial class InputMaster :IDisposable
	{
		#region Boundaries IO Public Methods
		/// <summary>
		/// Reads one data line of at least three fields into the shellfish module's counts,
		/// creating the module if it is missing. When the line has six or more fields, it also sets
		/// the model's IZOOP, NZOOP and NALGAE and the zooplankton module's NZOOP, creating that
		/// module as well.
		/// </summary>
		public static void ReadCard_C22B(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
		{
			string[] vals;
			string unused_str = "";
			string Line = strLines[idx];
			int len = InputUtilities.ParseDataLine(strLines[++idx], out vals, out unused_str);
			int nerrors = 0;
			if (len > 2)
			{
				try
				{
					int nalgae = Utilities.ParseInt(vals[0]);
					model.ISSFFARM = Utilities.ParseInt(vals[1], model.ISSFFARM);
					int nzoop = Utilities.ParseInt(vals[2]);
					// The module is only created when absent, so values already held by an
					// existing module are kept and only the fields below are overwritten.
					if (model.SFLModule == null)
						model.SFLModule = new ShellfishModule(model);
					model.SFLModule.NSF = nalgae;
					model.SFLModule.NSFCELLS = nzoop;
					if (len > 5)
					{
						int ialg = Utilities.ParseInt(vals[3]);
						int izpe = Utilities.ParseInt(vals[4]);
						int nclass = Utilities.ParseInt(vals[5]);

						model.IZOOP = izpe;
						model.NZOOP = nclass;
						model.NALGAE = ialg;

						if (model.ZoopModule == null)
							model.ZoopModule = new ZooplanktonModule(model);
						model.ZoopModule.NZOOP = nclass;
					}
				}
				catch
				{
					// An exception from any step in the try block leaves the earlier assignments
					// in place but blocks the check-in below.
					nerrors++;
					AddToErrorLog(CardNo, 1, 2, diag);
				}
				if (nerrors == 0)
					AddToCheckin(CardNo);
			}
			else
			{
				nerrors++;
				AddToErrorLog(CardNo, 1, 1, diag);
			}
		}

		/// <summary>
		/// Reads one line of count fields whose layout depends on marker text in the header line.
		/// IndexOf(...) &gt; 0 requires the marker to start after the first character, so a marker
		/// at position 0 falls through to the next branch. At least eight fields are required
		/// whatever the layout.
		/// </summary>
		public static void ReadCard_C23(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
		{
			string[] vals;
			string unused_str = "";
			string Line = strLines[idx];
			int len = InputUtilities.ParseDataLine(strLines[++idx], out vals, out unused_str);
			int nerrors = 0;
			if (len >= 8)
				try
				{
					if (Line.IndexOf(HiddenStrings.EFDCStrings.Get(-973872551 >> 3 ^ -122400691)) > 0 || Line.IndexOf(HiddenStrings.EFDCStrings.Get(841039941 ^ 841706591)) > 0)
					{
						model.NQSIJ = Utilities.ParseInt(vals[0], model.NQSIJ);
						model.NQJPIJ = Utilities.ParseInt(vals[1], model.NQJPIJ);
						model.NQSER = Utilities.ParseInt(vals[2], model.NQSER);
						model.NQCTL = Utilities.ParseInt(vals[3], model.NQCTL);
						model.NQCTLT = Utilities.ParseInt(vals[4], model.NQCTLT);
						model.NHYDST = Utilities.ParseInt(vals[5], model.NHYDST);
						model.NQWR = Utilities.ParseInt(vals[6], model.NQWR);
						model.NQWRSR = Utilities.ParseInt(vals[7], model.NQWRSR);
						// More than 10 fields means vals[10] exists, so the three optional counts
						// can be read.
						if (len > 10)
						{
							model.ISDIQ = Utilities.ParseInt(vals[8], model.ISDIQ);
							model.NQCTLSER = Utilities.ParseInt(vals[9], model.NQCTLSER);
							model.NQCTRULES = Utilities.ParseInt(vals[10], model.NQCTRULES);
						}
					}
					else if (Line.IndexOf(HiddenStrings.EFDCStrings.Get(-681744763 ^ -682145099)) > 0 || Line.IndexOf(HiddenStrings.EFDCStrings.Get(-753834057 ^ 2076477289 ^ -1461728030)) > 0)
					{
						model.NVBS = Utilities.ParseInt(vals[0], model.NVBS);
						model.NUBW = Utilities.ParseInt(vals[1], model.NUBW);
						model.NUBE = Utilities.ParseInt(vals[2], model.NUBE);
						model.NVBN = Utilities.ParseInt(vals[3], model.NVBN);
						model.NQSIJ = Utilities.ParseInt(vals[4], model.NQSIJ);
						model.NQJPIJ = Utilities.ParseInt(vals[5], model.NQJPIJ);
						model.NQSER = Utilities.ParseInt(vals[6], model.NQSER);
						model.NQCTL = Utilities.ParseInt(vals[7], model.NQCTL);
						// In this layout the open-boundary counts come first, so the source counts
						// shift right by four; more than 11 fields are needed for vals[11].
						if (len > 11)
						{
							model.NQCTLT = Utilities.ParseInt(vals[8], model.NQCTLT);
							model.NQWR = Utilities.ParseInt(vals[9], model.NQWR);
							model.NQWRSR = Utilities.ParseInt(vals[10], model.NQWRSR);
							model.ISDIQ = Utilities.ParseInt(vals[11], model.ISDIQ);
						}
					}
					else
					{
						model.NQSIJ = Utilities.ParseInt(vals[0], model.NQSIJ);
						model.NQJPIJ = Utilities.ParseInt(vals[1], model.NQJPIJ);
						model.NQSER = Utilities.ParseInt(vals[2], model.NQSER);
						model.NQCTL = Utilities.ParseInt(vals[3], model.NQCTL);
						model.NQCTLT = Utilities.ParseInt(vals[4], model.NQCTLT);
						// In the fallback layout, this marker decides whether vals[5] holds
						// NHYDST; without it every later field moves one place left, so vals[5] is
						// NQWR.
						if (Line.IndexOf(HiddenStrings.EFDCStrings.Get(368546410 >> 2 ^ 91736274)) > 0)
						{
							model.NHYDST = Utilities.ParseInt(vals[5], model.NHYDST);
							model.NQWR = Utilities.ParseInt(vals[6], model.NQWR);
							model.NQWRSR = Utilities.ParseInt(vals[7], model.NQWRSR);
							if (vals.Length > 8)
								model.ISDIQ = Utilities.ParseInt(vals[8], model.ISDIQ);
						}
						else
						{
							model.NQWR = Utilities.ParseInt(vals[5], model.NQWR);
							model.NQWRSR = Utilities.ParseInt(vals[6], model.NQWRSR);
							model.ISDIQ = Utilities.ParseInt(vals[7], model.ISDIQ);
						}
					}
					// The check-in sits inside the try block, so it is reached only when every
					// parse above succeeded.
					AddToCheckin(CardNo);
				}
				catch
				{
					nerrors++;
					AddToErrorLog(CardNo, 1, 2, diag);
				}
			else
			{
				nerrors++;
				AddToErrorLog(CardNo, 1, 1, diag);
			}
		}

		/// <summary>
		/// Reads model.NQSIJ flow-cell lines. It reuses a cell when a group with the line's group
		/// name already holds a cell at the same IQS/JQS, and otherwise creates one. Each cell is
		/// attached to a group found by name, by trailing ID or by identical settings, or to a new
		/// group. Finally NQSIJ is reset to the total number of cells held by all flow groups.
		/// </summary>
		public static void ReadCard_C24(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
		{
			string[] vals;
			string groupName = "";
			int len;
			int nerrors = 0;
			int i, c;
			// When the header carries this marker, vals[13] is the flow width and vals[14] the
			// factor; otherwise vals[13] is the factor.
			bool parseWidAndFact = strLines[idx].Contains(HiddenStrings.EFDCStrings.Get(1260025738 ^ 1259363282));

			if (model.NQSIJ > 0) // Flows
			{
				i = 0;
				// i only advances after a line is stored, so a failing line makes the loop read
				// one more line; for example, NQSIJ = 2 with one bad line consumes three lines.
				// Checking idx against Count - 1 keeps strLines[++idx] in range.
				while (i < model.NQSIJ && idx < strLines.Count - 1)
				{
					len = InputUtilities.ParseDataLine(strLines[++idx], out vals, out groupName);
					if (vals != null)
					{
						// A group name returned by ParseDataLine takes priority; otherwise the
						// 15th field is used when the line has one.
						if (string.IsNullOrEmpty(groupName) && vals.Length > 14)
							groupName = vals[14];
						if (len > 13)
						{
							try
							{
								int iqs = Utilities.ParseInt(vals[0]);
								int jqs = Utilities.ParseInt(vals[1]);

								BoundaryGroup group = null;
								BcFlowCell cell = null;
								bool found = false;
								// Only the first group whose name matches is searched for the
								// cell. A cell found there keeps its object identity and group
								// membership.
								foreach (BoundaryGroup g in model.BcGroupFlow)
								{
									if (g.Name.Equals(groupName))
									{
										group = g;
										found = true;

										foreach (BcFlowCell bc in g.Cells)
										{
											if (bc.IQS == iqs && bc.JQS == jqs)
											{
												cell = bc;
												break;
											}
										}

										break;
									}
								}

								// Index and ID come from the count of lines stored so far, so IDs
								// run 1..NQSIJ in file order; later cards look cells up by this
								// ID.
								cell = cell ?? new BcFlowCell(model);
								cell.Index = i;
								cell.ID = i + 1;
								cell.Type = BoundaryType.Flow;
								cell.SetCellIndices(model, iqs, jqs);
								cell.QSSE = Utilities.ParseFlt(vals[2], cell.QSSE);
								cell.NQSMUL = Utilities.ParseInt(vals[3], cell.NQSMUL);
								cell.NQSMF = Utilities.ParseInt(vals[4], cell.NQSMF);
								cell.IQSERQ = Utilities.ParseInt(vals[5], cell.IQSERQ);
								for (c = 1; c <= 7; c++)
									cell.ICSER[c] = Utilities.ParseInt(vals[5 + c], cell.ICSER[c]);
								// The per-layer flow splits QSSE by the layer fractions: QSSE = 10
								// with DZC = {0.4, 0.6} gives QSS = {4, 6}. The array is replaced
								// on every read, so its length follows the current KC.
								cell.QSS = new float[model.Grid.KC];
								for (c = 0; c < model.Grid.KC; c++)
									cell.QSS[c] = cell.QSSE * model.Grid.DZC[c];
								// The outer check already guarantees more than 13 fields, so only
								// the marker decides between the two layouts here.
								if (parseWidAndFact && len > 13)
								{
									cell.QWidth = Utilities.ParseFlt(vals[13], cell.QWidth);
									if (len > 14)
										cell.QSFACTOR = Utilities.ParseFlt(vals[14], cell.QSFACTOR);
								}
								else
									cell.QSFACTOR = Utilities.ParseFlt(vals[13], cell.QSFACTOR);
								// The flow-series index must lie in 0..NQSER; a value outside that
								// range is reported on the console and reset to 0.
								if (cell.IQSERQ < 0 || cell.IQSERQ > model.NQSER)
								{
									Console.WriteLine(HiddenStrings.EFDCStrings.Get(~-635665781 ^ 636047644) + (i + 1) + HiddenStrings.EFDCStrings.Get(587445569 ^ -1964034138 ^ -1444499929));
									cell.IQSERQ = 0;
								}
								// Each of the seven constituent series indices is checked against
								// that constituent's series count NCSER[c] and reset to 0 when it
								// is out of range.
								for (c = 1; c < 8; c++)
									if (cell.ICSER[c] < 0 || cell.ICSER[c] > model.NCSER[c])
									{
										Console.WriteLine(HiddenStrings.EFDCStrings.Get(-715007528 ^ -714345170) + (i + 1) + HiddenStrings.EFDCStrings.Get(1396931732 ^ 1397314038) + Utilities.GetDescription((ConstituentType)c) + HiddenStrings.EFDCStrings.Get(368546410 >> 2 ^ 91736554));
										cell.ICSER[c] = 0;
									}

								if (!cell.IsAllocated)
									cell.AllocArrays(model, 2);

								// Allocate group
								if (group == null && len > 14)
								{
									int id;
									// The last field is tried as a group ID only when the line has a
									// field after the factor (more than 15 fields with the width, more
									// than 14 without); if it is not an integer or matches no group,
									// a new group is made below.
									if (len > (parseWidAndFact ? 15 : 14) && int.TryParse(vals[len - 1], out id))
									{
										// The trailing field is matched against group IDs only,
										// not names; a failed match leaves group null so that a
										// new group is created below.
										for (c = 0; c < model.BcGroupFlow.Count; c++)
											if (model.BcGroupFlow[c].ID == id)
											{
												group = model.BcGroupFlow[c];
												break;
											}
									}
								}
								else if(group == null)
								{
									// Reached only when no group was found and the line has at
									// most 14 fields. The cell joins the first group holding any
									// cell with exactly equal QSSE, NQSMUL, NQSMF, IQSERQ and all
									// seven ICSER values; QSSE is compared as a float with ==.
									foreach (BoundaryGroup g in model.BcGroupFlow)
									{
										// found is reset for each group, so the outer break below
										// fires only for a match inside the group just scanned.
										found = false;
										foreach (BcFlowCell bc in g.Cells)
										{
											if (bc.QSSE == cell.QSSE && bc.NQSMUL == cell.NQSMUL && bc.NQSMF == cell.NQSMF && bc.IQSERQ == cell.IQSERQ)
											{
												found = true;
												for (c = 1; c < 8; c++)
												{
													if (bc.ICSER[c] != cell.ICSER[c])
													{
														found = false;
														break;
													}
												}
												if (found)
												{
													group = g;
													break;
												}
											}
										}
										if (found)
											break;
									}
								}

								// For EFDC_GVC projects, a multiplier option outside 0..3 is reset
								// to 0 before the group's FlowMultiplier is taken from it.
								if(model.IsEFDC_GVC)
								{
									if (cell.NQSMUL > 3 || cell.NQSMUL < 0)
										cell.NQSMUL = 0;
									else if (model.ProjVersion < Versions.V20190611)
									{
										if (cell.NQSMUL > 4 || cell.NQSMUL < 0)
											cell.NQSMUL = 0;
										else if (model.ProjVersion < Versions.V20190628)
										{
											if (cell.NQSMUL > 6 || cell.NQSMUL < 0)
												cell.NQSMUL = 0;
										}
									}
								}
								// A VARIABLE multiplier makes the factor 1.0, whatever the line
								// gave.
								if (cell.NQSMUL == (int)BoundaryFlowMultiplier.VARIABLE)
									cell.QSFACTOR = 1.0f;

								// A new group gets ID Count + 1, so with three flow groups the new
								// one is 4. It takes its primary series, type and FlowMultiplier
								// from this first cell and gets a default name made of a prefix
								// and the ID when the group name is blank.
								if (group == null)
								{
									int id = model.BcGroupFlow.Count + 1;
									group = new BoundaryGroup(model, id);

									cell.Group = group;
									cell.GroupID = id;
									group.PrimaryId = cell.IQSERQ;
									group.Type = cell.Type;
									if (!group.Cells.Contains(cell))
										group.Cells.Add(cell);

									group.Name = groupName == null || groupName.Trim() == "" ? HiddenStrings.EFDCStrings.Get(-212853004 ^ -212498624) + id : groupName;
									model.BcGroupFlow.Add(group);

									group.FlowMultiplier = (BoundaryFlowMultiplier)cell.NQSMUL;
								}
								else
								{
									// Contains keeps a reused cell from being added to its group
									// twice when the card is read again.
									group.Model = model;
									cell.Group = group;
									cell.GroupID = group.ID;
									if (!group.Cells.Contains(cell))
										group.Cells.Add(cell);
								}

								i++;
							}
							catch
							{
								nerrors++;
								AddToErrorLog(CardNo, i + 1, 2, diag);
							}
						}
						else
						{
							nerrors++;
							AddToErrorLog(CardNo, i + 1, 1, diag);
						}
					}
				}
			}

			if (nerrors == 0)
				AddToCheckin(CardNo);

			// The count includes every cell in every flow group, including cells that were already
			// there before this call, so it can differ from the header count.
			int num = 0;
			foreach (BoundaryGroup group in model.BcGroupFlow)
				num += group.Cells.Count;
			model.NQSIJ = num;
		}

		/// <summary>
		/// Returns the first group, in list order, that matches by ID, by name, or, for structure
		/// groups when groupName is "", by having a cell with the given NQCTLQ. A group earlier in
		/// the list that matches by name wins over a later one that matches by ID. Cells in Struct
		/// groups are cast to BcStructCell. Returns null when nothing matches.
		/// </summary>
		public static BoundaryGroup FindBcGroupByIDOrName(List<BoundaryGroup> boundaries, int groupId, string groupName = "", int NQCTLQ = -1)
		{
			foreach (BoundaryGroup bcg in boundaries)
			{
				if (bcg.ID == groupId)
					return bcg;
				if (bcg.Name.Equals(groupName))
					return bcg;
				if (bcg.Type == BoundaryType.Struct)
				{
					foreach (BoundaryCell bc in bcg.Cells)
					{
						if (((BcStructCell)bc).NQCTLQ == NQCTLQ && groupName == "")
							return bcg;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Looks first for a cell with the given ID among groups of the given type, then falls back
		/// to the cell's position. Returns null if neither search matches.
		/// </summary>
		public static BoundaryCell FindBcCellByID(List<BoundaryGroup> boundaries, BoundaryType type, int cellId)
		{
			foreach (BoundaryGroup group in boundaries)
			{
				if (group.Type != type)
					continue;
				foreach (BoundaryCell bc in group.Cells)
					if (bc.ID == cellId)
						return bc;
			}

			// Fallback, match Index
			int idx = 0;
			// Positions count across the whole list: with groups [Flow: 2 cells, JetPlume: 3
			// cells], type JetPlume and cellId 4, idx reaches 2 after the flow group, then 3 and
			// 4, returning the second jet cell.
			foreach (BoundaryGroup group in boundaries)
			{
				if (group.Type != type)
				{
					idx += group.Cells.Count;
					continue;
				}
				foreach (BoundaryCell bc in group.Cells)
				{
					// The index fallback adds one per cell to the running count that started
					// from the sizes of groups of other types; a match is only found when that
					// running count equals cellId.
					idx++;
					if (idx == cellId)
						return bc;
				}
			}

			return null;
		}

		/// <summary>
		/// Reads one concentration line per flow cell, in ID order 1..NQSIJ. The fields run
		/// salinity, temperature, the dye values, SFL, then the toxics; for example, NDYE = 2 and
		/// NTOX = 1 needs six fields, mapped to vals[0..5] in that order.
		/// </summary>
		public static void ReadCard_C25(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
		{
			string[] vals;
			string unused_str = "";
			string relPath = strLines[idx];
			int len;
			int nerrors = 0;
			int i, c;

			if (model.NQSIJ > 0) // Flows
				for (i = 0; i < model.NQSIJ; i++)
				{
					len = InputUtilities.ParseDataLine(strLines[++idx], out vals, out unused_str);
					if (vals != null)
					{
						if (len >= 3 + model.NDYE + model.NTOX)
						{
							try
							{
								// The cell must already have been created by ReadCard_C24; if none
								// is found, an error is counted without a log entry, which still
								// blocks the check-in.
								BcFlowCell cell = (BcFlowCell)FindBcCellByID(model.BcGroupFlow, BoundaryType.Flow, i + 1);
								if (cell != null)
								{
									int v = 0;
									// At least one dye value is read even when NDYE is 0.
									int dye_count = model.NDYE > 0 ? model.NDYE : 1;
									cell.SAL[0] = Utilities.ParseFlt(vals[v++], cell.SAL[0]);
									cell.TEM[0] = Utilities.ParseFlt(vals[v++], cell.TEM[0]);
									for (c = 0; c < dye_count; c++)
										cell.DYE[0, c] = Utilities.ParseFlt(vals[v++], cell.DYE[0, c]);
									cell.SFL[0] = Utilities.ParseFlt(vals[v++], cell.SFL[0]);
									for (c = 0; c < model.NTOX; c++)
										cell.TOX[0, c] = Utilities.ParseFlt(vals[v++], cell.TOX[0, c]);
								}
								else
								{
									nerrors++;
								}
							}
							catch
							{
								nerrors++;
								AddToErrorLog(CardNo, i + 1, 2, diag);
							}
						}
						else
						{
							nerrors++;
							AddToErrorLog(CardNo, i + 1, 1, diag);
						}
					}
				}
			if (nerrors == 0)
				AddToCheckin(CardNo);
		}

		/// <summary>
		/// Reads one line per flow cell holding NSED sediment values followed by NSND sand values,
		/// and requires at least NSXD fields. With NSED = 2 and NSND = 1, SED comes from vals[0]
		/// and vals[1] and SND from vals[2].
		/// </summary>
		public static void ReadCard_C26(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
		{
			string[] vals;
			string unused_str = "";
			string relPath = strLines[idx];
			int len;
			int nerrors = 0;
			int i, c;

			if (model.NQSIJ > 0) // Flows
				for (i = 0; i < model.NQSIJ; i++)
				{
					len = InputUtilities.ParseDataLine(strLines[++idx], out vals, out unused_str);
					if (vals != null)
					{
						if (len >= model.NSXD)
						{
							try
							{
								BcFlowCell cell = (BcFlowCell)FindBcCellByID(model.BcGroupFlow, BoundaryType.Flow, i + 1);
								if (cell != null)
								{
									for (c = 0; c < model.NSED; c++)
										cell.SED[0, c] = Utilities.ParseFlt(vals[c], cell.SED[0, c]);
									for (c = 0; c < model.NSND; c++)
										cell.SND[0, c] = Utilities.ParseFlt(vals[c + model.NSED], cell.SND[0, c]);
								}
								else
								{
									nerrors++;
								}
							}
							catch
							{
								nerrors++;
								AddToErrorLog(CardNo, i+1, 2, diag);
							}
						}
						else
						{
							nerrors++;
							AddToErrorLog(CardNo, i + 1, 1, diag);
						}
					}
				}
			if (nerrors == 0)
				AddToCheckin(CardNo);
		}

		/// <summary>
		/// Returns the first jet/plume cell in any jet group whose downstream I/J match, or null.
		/// Every cell in BcGroupJet is cast to BcJetPlumeCell.
		/// </summary>
		public static BcJetPlumeCell FindBcCellJetPlume(Model model, int IQJP, int JQJP)
		{
			foreach (BoundaryGroup group in model.BcGroupJet)
			{
				for (int i = 0; i < group.Cells.Count; i++)
				{
					BcJetPlumeCell cell = (BcJetPlumeCell)group.Cells[i];
					if (cell.IQJP == IQJP && cell.JQJP == JQJP)
						return cell;
				}
			}
			return null;
		}

		/// <summary>
		/// Reads NQJPIJ jet/plume lines of at least 14 fields. A cell is reused when one already
		/// sits at the same downstream I/J, and then keeps its group. Otherwise the group is looked
		/// up by the ID in the 15th field or by the group name, and a new group is created when
		/// neither is found.
		/// </summary>
		public static void ReadCard_C27(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
		{
			string[] vals;
			string groupName = "";
			string relPath = strLines[idx];
			int len, i;
			int nerrors = 0;
			int c;
			int IQJP, JQJP, KQJP;
			bool newBoundary;

			if (model.NQJPIJ > 0) // Flows
				for (i = 0; i < model.NQJPIJ; i++)
				{
					len = InputUtilities.ParseDataLine(strLines[++idx], out vals, out groupName);
					if (len >= 14)
					{
						try
						{
							JQJP = Utilities.ParseInt(vals[3]);
							IQJP = Utilities.ParseInt(vals[2]);
							KQJP = Utilities.ParseInt(vals[4]);
							int kmin = Utilities.ParseInt(vals[1]);

							BcJetPlumeCell cell = FindBcCellJetPlume(model, IQJP, JQJP);
							BoundaryGroup group = cell != null ? cell.Group : null;
							if (group == null && len > 14)
							{
								c = Utilities.ParseInt(vals[14]);
								group = FindBcGroupByIDOrName(model.BcGroupJet, c, groupName);
							}

							newBoundary = cell == null;
							if (newBoundary)
								cell = new BcJetPlumeCell(model);

							// As with flow cells, the ID is the 1-based line position, which
							// ReadCard_C28 to C31 use to find the cell.
							cell.Index = i;
							cell.ID = i + 1;
							cell.Group = group;
							cell.Type = BoundaryType.JetPlume;
							cell.ICAL = Utilities.ParseInt(vals[1], cell.ICAL);
							cell.SetDownstreamCellIndices(model, IQJP, JQJP);
							cell.KQJP = KQJP;
							cell.NPORT = Utilities.ParseInt(vals[5], cell.NPORT);
							cell.XJET = Utilities.ParseFlt(vals[6], cell.XJET);
							cell.YJET = Utilities.ParseFlt(vals[7], cell.YJET);
							cell.ZJET = Utilities.ParseFlt(vals[8], cell.ZJET);
							cell.PHJET = Utilities.ParseFlt(vals[9], cell.PHJET);
							cell.THJET = Utilities.ParseFlt(vals[10], cell.THJET);
							cell.DJET = Utilities.ParseFlt(vals[11], cell.DJET);
							cell.CFRD = Utilities.ParseFlt(vals[12], cell.CFRD);
							cell.DJPER = Utilities.ParseFlt(vals[13], cell.DJPER);

							if (!cell.IsAllocated)
								cell.AllocArrays(model, 2);

							if (group == null)
							{
								// The new group's ID is the jet group count + 1, and its name
								// falls back to a prefix plus the ID when no group name is given.
								int id = model.BcGroupJet.Count + 1;
								group = new BoundaryGroup(model, id);

								cell.Group = group;
								cell.GroupID = id;
								group.Type = cell.Type;
								group.Cells.Add(cell);
								group.Name = groupName == null || groupName.Trim() == "" ? HiddenStrings.EFDCStrings.Get(unchecked(313918051 + 1404598871) ^ 1718347108) + id : groupName;
								model.BcGroupJet.Add(group);
							}
							else
							{
								group.Model = model;
								cell.Group = group;
								cell.GroupID = group.ID;
								// Only newly created cells are appended; a reused cell came from
								// its group, so adding it again would duplicate it.
								if (newBoundary)
									group.Cells.Add(cell);

							}

						}
						catch
						{
							nerrors++;
							AddToErrorLog(CardNo, i + 1, 2, diag);
						}
					}
					else
					{
						nerrors++;
						AddToErrorLog(CardNo, i + 1, 1, diag);
					}
				}
			if (nerrors == 0)
				AddToCheckin(CardNo);
		}

		/// <summary>
		/// Reads one jet/plume control line per cell, at least 12 fields, starting at vals[1]. It
		/// sets entrainment and iteration settings and the upstream return cell from vals[9] to
		/// vals[11].
		/// </summary>
		public static void ReadCard_C28(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
		{
			string[] vals;
			string unused_str = "";
			string relPath = strLines[idx];
			int len;
			int nerrors = 0;
			int i, c, IUPJP, JUPJP;
			int StartupSteps = 0;
			bool found = false;

			if (model.NQJPIJ > 0) // Flows
				for (i = 0; i < model.NQJPIJ; i++)
				{
					len = InputUtilities.ParseDataLine(strLines[++idx], out vals, out unused_str);
					if (len >= 12)
					{
						try
						{
							BcJetPlumeCell cell = (BcJetPlumeCell)FindBcCellByID(model.BcGroupJet, BoundaryType.JetPlume, i + 1);
							if (cell != null)
							{
								cell.NJEL = Utilities.ParseInt(vals[1], cell.NJEL);
								cell.NJPMX = Utilities.ParseInt(vals[2], cell.NJPMX);
								cell.ISENT = Utilities.ParseInt(vals[3], cell.ISENT);
								cell.ISTJP = Utilities.ParseInt(vals[4], cell.ISTJP);

								cell.NUDJP = Utilities.ParseInt(vals[5], cell.NUDJP);
								cell.IOJP = Utilities.ParseInt(vals[6], cell.IOJP);
								cell.IPJP = Utilities.ParseInt(vals[7], cell.IPJP);
								cell.ISDJP = Utilities.ParseInt(vals[8], cell.ISDJP);
								IUPJP = Utilities.ParseInt(vals[9]);
								JUPJP = Utilities.ParseInt(vals[10]);
								cell.KUPJP = Utilities.ParseInt(vals[11], cell.KUPJP);

								cell.SetUpstreamCellIndices(model, IUPJP, JUPJP);

								// found persists across lines, so the NUDJP from the first cell
								// read is copied to every later cell: values 10 then 20 leave both
								// cells at 10.
								if (!found)
								{
									found = true;
									StartupSteps = cell.NUDJP;
								}

								if (found)
									cell.NUDJP = StartupSteps;
							}
							else
							{
								nerrors++;
							}
						}
						catch
						{
							nerrors++;
							AddToErrorLog(CardNo, i + 1, 2, diag);
						}
					}
					else
					{
						nerrors++;
						AddToErrorLog(CardNo, i + 1, 1, diag);
					}
				}
			if (nerrors == 0)
				AddToCheckin(CardNo);
		}

		/// <summary>
		/// Reads each jet/plume cell's flow and series indices, then the seven constituent series
		/// from vals[4..10], so at least 11 fields are needed.
		/// </summary>
		public static void ReadCard_C29(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
		{
			string[] vals;
			string unused_str = "";
			string relPath = strLines[idx];
			int len;
			int nerrors = 0;
			int i, c;

			if (model.NQJPIJ > 0) // Flows
				for (i = 0; i < model.NQJPIJ; i++)
				{
					len = InputUtilities.ParseDataLine(strLines[++idx], out vals, out unused_str);
					if (len >= 11)
					{
						try
						{
							BcJetPlumeCell cell = (BcJetPlumeCell)FindBcCellByID(model.BcGroupJet, BoundaryType.JetPlume, i + 1);
							if (cell != null)
							{
								cell.QQJP = Utilities.ParseFlt(vals[1], cell.QQJP);
								cell.NQSERJP = Utilities.ParseInt(vals[2], cell.NQSERJP);
								cell.NQWRSERJP = Utilities.ParseInt(vals[3], cell.NQWRSERJP);
								// The cell's group was set by ReadCard_C27. Series IDs are written
								// onto the shared group, so when several cells share a group, the
								// last line read decides the group's values.
								cell.Group.PrimaryId = cell.NQSERJP;
								cell.SecondaryId = cell.NQWRSERJP;
								cell.Group.SecondaryId = cell.NQWRSERJP;
								for (c = 1; c <= 7; c++)
									cell.ICSER[c] = Utilities.ParseInt(vals[3 + c], cell.ICSER[c]);
							}
							else
							{
								nerrors++;
							}
						}
						catch
						{
							nerrors++;
							AddToErrorLog(CardNo, i + 1, 2, diag);
						}
					}
					else
					{
						nerrors++;
						AddToErrorLog(CardNo, i + 1, 1, diag);
					}
				}
			if (nerrors == 0)
				AddToCheckin(CardNo);
		}

		/// <summary>
		/// Same field layout and length rule as ReadCard_C25, applied to jet/plume cells by ID:
		/// salinity, temperature, at least one dye value, SFL, then NTOX toxics.
		/// </summary>
		public static void ReadCard_C30(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
		{
			string[] vals;
			string unused_str = "";
			string relPath = strLines[idx];
			int len;
			int nerrors = 0;
			int i, c;

			if (model.NQJPIJ > 0) // Flows
				for (i = 0; i < model.NQJPIJ; i++)
				{
					len = InputUtilities.ParseDataLine(strLines[++idx], out vals, out unused_str);
					if (len >= 3 + model.NDYE + model.NTOX)
					{
						try
						{
							BcJetPlumeCell cell = (BcJetPlumeCell)FindBcCellByID(model.BcGroupJet, BoundaryType.JetPlume, i + 1);
							if (cell != null)
							{
								int v = 0;
								int dye_count = model.NDYE > 0 ? model.NDYE : 1;
								cell.SAL[0] = Utilities.ParseFlt(vals[v++], cell.SAL[0]);
								cell.TEM[0] = Utilities.ParseFlt(vals[v++], cell.TEM[0]);
								for (c = 0; c < dye_count; c++)
									cell.DYE[0, c] = Utilities.ParseFlt(vals[v++], cell.DYE[0, c]);
								cell.SFL[0] = Utilities.ParseFlt(vals[v++], cell.SFL[0]);
								for (c = 0; c < model.NTOX; c++)
									cell.TOX[0, c] = Utilities.ParseFlt(vals[v++], cell.TOX[0, c]);
							}
							else
							{
								nerrors++;
							}
						}
						catch
						{
							nerrors++;
							AddToErrorLog(CardNo, i + 1, 2, diag);
						}
					}
					else
					{
						nerrors++;
						AddToErrorLog(CardNo, i + 1, 1, diag);
					}
				}
			if (nerrors == 0)
				AddToCheckin(CardNo);
		}

		/// <summary>
		/// Same layout as ReadCard_C26 for jet/plume cells: NSED sediment values, then NSND sand
		/// values starting at vals[NSED].
		/// </summary>
		public static void ReadCard_C31(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
		{
			string[] vals;
			string unused_str = "";
			string relPath = strLines[idx];
			int len;
			int nerrors = 0;
			int i, c;

			if (model.NQJPIJ > 0) // Flows
				for (i = 0; i < model.NQJPIJ; i++)
				{
					len = InputUtilities.ParseDataLine(strLines[++idx], out vals, out unused_str);
					if (len >= model.NSXD)
					{
						try
						{
							BcJetPlumeCell cell = (BcJetPlumeCell)FindBcCellByID(model.BcGroupJet, BoundaryType.JetPlume, i + 1);
							if (cell != null)
							{
								for (c = 0; c < model.NSED; c++)
									cell.SED[0, c] = Utilities.ParseFlt(vals[c], cell.SED[0, c]);
								for (c = 0; c < model.NSND; c++)
									cell.SND[0, c] = Utilities.ParseFlt(vals[c + model.NSED], cell.SND[0, c]);
							}
							else
							{
								nerrors++;
							}
						}
						catch
						{
							nerrors++;
							AddToErrorLog(CardNo, i + 1, 2, diag);
						}
					}
					else
					{
						nerrors++;
						AddToErrorLog(CardNo, i + 1, 1, diag);
					}
				}
			if (nerrors == 0)
				AddToCheckin(CardNo);
		}

		/// <summary>
		/// Returns the first structure cell whose upstream and downstream I/J all match, or null.
		/// Every cell in BcGroupStruct is cast to BcStructCell.
		/// </summary>
		public static BcStructCell FindBcCellStructure(Model model, int IQCTLU, int JQCTLU, int IQCTLD, int JQCTLD)
		{
			foreach(BoundaryGroup group in model.BcGroupStruct)
			{
				for(int i = 0; i < group.Cells.Count; i++)
				{
					BcStructCell cell = (BcStructCell)group.Cells[i];
					if (cell.IQCTLU == IQCTLU && cell.JQCTLU == JQCTLU && cell.IQCTLD == IQCTLD && cell.JQCTLD == JQCTLD)
						return cell;
				}
			}
			return null;
		}
		#endregion
	}
}
