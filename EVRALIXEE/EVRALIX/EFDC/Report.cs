/*
 * Builds the per-constituent rows of a boundary-condition report for one boundary group. Each
 * Write*Rows method checks whether its constituent is switched on in the model, then writes one
 * row naming the linked time series (or a fallback row), then writes a concentration row. A series
 * is linked only when HasValidFlowSeries agrees and the first cell's ICSER slot for that
 * constituent is a 1-based index inside the matching series list. For Flow and JetPlume groups
 * with positive totalFlow the concentration is a flow-weighted average over all cells; for North,
 * South, East and West groups it is two values read from the first cell; other cases get a fixed
 * fallback row. All output goes through WriteTableRow into the shared StringWriter, so rows appear
 * in call order.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
	public static partial class Report
	{
		public static string ProdRelease;
		/// <summary>
		/// Writes salinity rows for one boundary group. When salinity is on, the first cell is read
		/// unconditionally, so the group must hold at least one cell and that cell's ICSER must
		/// reach slot 1. totalFlow defaults to 0, which skips the weighted average and falls
		/// through to the type-based branches.
		/// </summary>
		private static void WriteSalinityRows(StringWriter writer, Model model, BoundaryGroup group, float totalFlow = 0f)
        {
			if (model.IsSalinityOn)
			{
				// Slot 1 of ICSER holds the salinity series number; temperature, dye, toxics,
				// cohesive, noncohesive and water quality use slots 2, 3, 5, 6, 7 and 8.
				int seriesIndex = 1;
				BoundaryCell boundaryCell = group.Cells[0];
				bool hasSeries = HasValidFlowSeries(writer, model, group);
				// ICSER values are 1-based. With ICSER[1] = 3 and SSER.Count = 3, the row names
				// SSER[2]; a value of 0 or 4 fails the range test and the fallback row is written
				// instead. The null and Count checks come first, so an absent list is never
				// indexed.
				if (model.SSER != null && model.SSER.Count > 0 && hasSeries && boundaryCell.ICSER[seriesIndex] > 0 && boundaryCell.ICSER[seriesIndex] <= model.SSER.Count)
				{
					WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get((367687729 - -402334483) ^ 769732974), boundaryCell.ICSER[seriesIndex]), model.SSER[boundaryCell.ICSER[seriesIndex] - 1].Name, true);
				}
				else
				{
					// The fallback row is written when the series list is missing or empty, the
					// flow series check fails, or the first cell's ICSER slot is out of range.
					WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(1424425023 ^ 1424206443)), HiddenStrings.EFDCStrings.Get(-667032687 ^ 1318815818 ^ -1767718483), true);
				}
				// The average only runs when the caller passes a positive flow, which also keeps
				// the division below from dividing by zero.
				if (totalFlow > 0f)
				{
					float average = 0f;
					// A group type other than Flow or JetPlume leaves average at 0, so the row
					// below then shows 0 divided by totalFlow, i.e. 0.
					if (group.Type == BoundaryType.Flow)
					{
						// The foreach casts every cell to BcFlowCell, so a Flow group must contain
						// only that cell type or the loop throws InvalidCastException. Each cell
						// contributes its first SAL value times its QSSE flow.
						foreach (BcFlowCell cell in group.Cells)
						{
							average += cell.SAL[0] * cell.QSSE;
						}
					}
					else if (group.Type == BoundaryType.JetPlume)
					{
						// JetPlume cells are cast to BcJetPlumeCell and weighted by QQJP instead
						// of QSSE.
						foreach (BcJetPlumeCell cell2 in group.Cells)
						{
							average += cell2.SAL[0] * cell2.QQJP;
						}
					}
					// Example: cells with SAL 10 at QSSE 2 and SAL 20 at QSSE 3, with totalFlow 5,
					// give (20 + 60) / 5 = 16. The result is a true flow-weighted mean only when
					// totalFlow equals the sum of the cells' flows.
					average /= totalFlow;
					WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-1979914693 ^ -1980216143), average + HiddenStrings.EFDCStrings.Get(-731545453 ^ -731829725), true);
				}
                else if (group.Type == BoundaryType.North || group.Type == BoundaryType.South || group.Type == BoundaryType.East || group.Type == BoundaryType.West)
                {
                    // Open-boundary groups show entries 0 and 1 of the first cell's SAL, joined by
                    // label strings; the group's other cells are not read. SAL must therefore have
                    // at least two entries.
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-78597962 >> 4 ^ -5135945), group.Cells[0].SAL[0] + HiddenStrings.EFDCStrings.Get(1260025738 ^ 1260313974) + group.Cells[0].SAL[1] + HiddenStrings.EFDCStrings.Get(-1285479248 ^ -1040590850 ^ 1922849278), true);
                }
                else
                {
                    // Reached for any group type not handled above when totalFlow is not positive.
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-1285479248 ^ -1040590850 ^ 1922849220), HiddenStrings.EFDCStrings.Get(1543412711 ^ 1543123345), true);
                }
			}
			else
			{
                // With salinity off the group gets one fixed row and no cell is read, so an empty
                // group is tolerated on this path.
                WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-1810818877 ^ -1810694973), HiddenStrings.EFDCStrings.Get(-450626056 ^ -450406514), true);
            }
        }
        /// <summary>
        /// Same structure as the salinity rows, using ICSER slot 2, the TSER series list and each
        /// cell's TEM values.
        /// </summary>
        private static void WriteTemperatureRows(StringWriter writer, Model model, BoundaryGroup group, float totalFlow = 0f)
		{
			if (model.IsTemperatureOn)
			{
                int seriesIndex = 2;
                BoundaryCell boundaryCell = group.Cells[0];
                bool hasSeries = HasValidFlowSeries(writer, model, group);
                // Same 1-based range test as salinity: ICSER[2] must lie in 1..TSER.Count for
                // TSER[ICSER[2] - 1] to be named.
                if (model.TSER != null && model.TSER.Count > 0 && hasSeries && boundaryCell.ICSER[seriesIndex] > 0 && boundaryCell.ICSER[seriesIndex] <= model.TSER.Count)
                {
                    WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(995032106 ^ 994727724), boundaryCell.ICSER[seriesIndex]), model.TSER[boundaryCell.ICSER[seriesIndex] - 1].Name, true);
                }
                else
                {
                    WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(1384072543 ^ 1383853673)), HiddenStrings.EFDCStrings.Get(-748495839 ^ -748259753), true);
                }
                if (totalFlow > 0f)
                {
                    float average = 0f;
                    if (group.Type == BoundaryType.Flow)
                    {
                        foreach (BcFlowCell cell in group.Cells)
                        {
                            // Flow cells weight their first TEM value by QSSE; JetPlume cells
                            // below use QQJP as the weight.
                            average += cell.TEM[0] * cell.QSSE;
                        }
                    }
                    else if (group.Type == BoundaryType.JetPlume)
                    {
                        foreach (BcJetPlumeCell cell2 in group.Cells)
                        {
                            average += cell2.TEM[0] * cell2.QQJP;
                        }
                    }
                    // Example: TEM 12 at QSSE 1 and TEM 18 at QSSE 1, with totalFlow 2, gives (12
                    // + 18) / 2 = 15.
                    average /= totalFlow;
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-1445686252 ^ -1445970102), average + HiddenStrings.EFDCStrings.Get((1024178455 - 1987982814) ^ -964089677), true);
                }
                else if (group.Type == BoundaryType.North || group.Type == BoundaryType.South || group.Type == BoundaryType.East || group.Type == BoundaryType.West)
                {
                    // Shows TEM entries 0 and 1 of the first cell only, so TEM needs at least two
                    // entries.
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(1095179205 >> 2 ^ 274034019), group.Cells[0].TEM[0] + HiddenStrings.EFDCStrings.Get(-1700524139 ^ -1700747927) + group.Cells[0].TEM[1] + HiddenStrings.EFDCStrings.Get(-1130842100 >> 6 ^ -17381014), true);
                }
                else
                {
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-324982385 ^ -324697391), HiddenStrings.EFDCStrings.Get(946153512 << 5 ^ 211922806), true);
                }
            }
			else
			{
                WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-1514479675 << 3 ^ 768784368), HiddenStrings.EFDCStrings.Get(1947294410 ^ -1481966143 ^ -742453891), true);
            }
        }
        /// <summary>
        /// Dye rows sum all NDYE dye classes into one concentration per cell before weighting, so
        /// the report shows a single combined dye value rather than one row per class.
        /// </summary>
        private static void WriteDyeRows(StringWriter writer, Model model, BoundaryGroup group, float totalFlow = 0f)
		{
			if (model.IsDyeOn)
            {
                int seriesIndex = 3;
                BoundaryCell boundaryCell = group.Cells[0];
                bool hasSeries = HasValidFlowSeries(writer, model, group);
                // The series name is looked up by the same 1-based ICSER test, here on slot 3 and
                // DSER.
                if (model.DSER != null && model.DSER.Count > 0 && hasSeries && boundaryCell.ICSER[seriesIndex] > 0 && boundaryCell.ICSER[seriesIndex] <= model.DSER.Count)
                {
                    WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(116573156 ^ 116811836)), model.DSER[boundaryCell.ICSER[seriesIndex] - 1].Name, true);
                }
                else
                {
                    WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(-1265281856 << 4 ^ 1230104536)), HiddenStrings.EFDCStrings.Get(-1888641184 >> 4 ^ -118328448), true);
                }
                if (totalFlow > 0f)
                {
                    float average = 0f;
                    if (group.Type == BoundaryType.Flow)
                    {
                        foreach (BcFlowCell cell in group.Cells)
                        {
                            float cellTotal = 0f;
                            // DYE is read as a two-dimensional array whose second index is the dye
                            // class, so it must be at least NDYE wide. With NDYE = 0 every cell
                            // total is 0.
                            for (int i = 0; i < model.NDYE; i++)
                            {
                                cellTotal += cell.DYE[0, i];
                            }
                            // Example: NDYE = 2, DYE[0,0] = 1 and DYE[0,1] = 3 give cellTotal 4;
                            // with QSSE 2 the cell adds 8 to the running sum.
                            average += cellTotal * cell.QSSE;
                        }
                    }
                    else if (group.Type == BoundaryType.JetPlume)
                    {
                        foreach (BcJetPlumeCell cell2 in group.Cells)
                        {
                            float cellTotal = 0f;
                            for (int j = 0; j < model.NDYE; j++)
                            {
                                cellTotal += cell2.DYE[0, j];
                            }
                            average += cellTotal * cell2.QQJP;
                        }
                    }
                    average /= totalFlow;
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-1904949066 ^ 1251708884 ^ -991171438), average + HiddenStrings.EFDCStrings.Get(~1418312919 ^ -1418531024), true);
                }
                else if (group.Type == BoundaryType.North || group.Type == BoundaryType.South || group.Type == BoundaryType.East || group.Type == BoundaryType.West)
                {
                    float firstTotal = 0f;
                    float secondTotal = 0f;
                    // Rows 0 and 1 of the first cell's DYE are totalled separately across all dye
                    // classes and shown as two values.
                    for (int k = 0; k < model.NDYE; k++)
                    {
                        firstTotal += group.Cells[0].DYE[0, k];
                        secondTotal += group.Cells[0].DYE[1, k];
                    }
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-111779355 ^ -112013885), firstTotal + HiddenStrings.EFDCStrings.Get(1381170779 ^ 1381389479) + secondTotal + HiddenStrings.EFDCStrings.Get(140242155 ^ 140460275), true);
                }
                else
                {
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(368546410 >> 2 ^ 91834566), HiddenStrings.EFDCStrings.Get(1812863419 ^ 802984910 ^ 1138106371), true);
                }
			}
			else
			{
                WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(703875731 ^ 703653611), HiddenStrings.EFDCStrings.Get(429474004 ^ 429779618), true);
            }
        }
        /// <summary>
        /// Writes cohesive rows and then noncohesive rows, in that order. sedimentModule is read
        /// before any flag is checked, and its IsSedZLJ switch drives both label choices below.
        /// </summary>
        private static void WriteSedimentRows(StringWriter writer, Model model, BoundaryGroup group, float totalFlow = 0f)
		{
			SedimentModule sedimentModule = model.SedimentModule;
			if (model.IsCohesiveOn)
            {
                int seriesIndex = 6;
                BoundaryCell boundaryCell = group.Cells[0];
                // text is set twice: first to the series-row label, then reused as the suffix of
                // the concentration-row label.
                string text = ""; 
                if (sedimentModule.IsSedZLJ)
                {
                    text = HiddenStrings.EFDCStrings.Get(587445569 ^ -1964034138 ^ -1444401563);
                }
                else
                {
                    text = HiddenStrings.EFDCStrings.Get(-656249745 ^ -655966005);
                }
                bool hasSeries = HasValidFlowSeries(writer, model, group);
                if (model.SDSER != null && model.SDSER.Count > 0 && hasSeries && boundaryCell.ICSER[seriesIndex] > 0 && boundaryCell.ICSER[seriesIndex] <= model.SDSER.Count)
                {
                    // Here the looked-up format string receives both text and the series number;
                    // the other constituents pass only the number.
                    WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(1496166135 ^ 1495859775), text, boundaryCell.ICSER[seriesIndex]), model.SDSER[boundaryCell.ICSER[seriesIndex] - 1].Name, true);
                }
                else
                {
                    WriteTableRow(writer, string.Format(text), HiddenStrings.EFDCStrings.Get(946153512 << 5 ^ 211922806), true);
                }
                // classCount bounds the SED class loops: NSXD when IsSedZLJ is set, otherwise
                // NSED.
                int classCount = 0;
                if (sedimentModule.IsSedZLJ)
                {
                    text = HiddenStrings.EFDCStrings.Get((-602619929 + -708005354) ^ -1310335705);
                    classCount = model.NSXD;
                }
                else
                {
                    text = HiddenStrings.EFDCStrings.Get((1243022969 + -291405253) ^ 951854160);
                    classCount = model.NSED;
                }
                if (totalFlow > 0f)
                {
                    float average = 0f;
                    if (group.Type == BoundaryType.Flow)
                    {
                        foreach (BcFlowCell cell in group.Cells)
                        {
                            float cellTotal = 0f;
                            // Each cell's cohesive total sums SED[0, i] over classCount classes,
                            // so SED must be at least that wide.
                            for (int i = 0; i < classCount; i++)
                            {
                                cellTotal += cell.SED[0, i];
                            }
                            average += cellTotal * cell.QSSE;
                        }
                    }
                    else if (group.Type == BoundaryType.JetPlume)
                    {
                        foreach (BcJetPlumeCell cell2 in group.Cells)
                        {
                            float cellTotal = 0f;
                            for (int j = 0; j < classCount; j++)
                            {
                                cellTotal += cell2.SED[0, j];
                            }
                            average += cellTotal * cell2.QQJP;
                        }
                    }
                    // Same flow weighting as the other constituents: the sum of cell totals times
                    // flow, divided by totalFlow.
                    average /= totalFlow;
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-272509495 ^ -272271053) + text, average + HiddenStrings.EFDCStrings.Get(~204069436 ^ -204306221), true);
                }
                else if (group.Type == BoundaryType.North || group.Type == BoundaryType.South || group.Type == BoundaryType.East || group.Type == BoundaryType.West)
                {
                    float firstTotal = 0f;
                    float secondTotal = 0f; 
                    // Rows 0 and 1 of the first cell's SED are totalled separately over classCount
                    // classes.
                    for (int k = 0; k < classCount; k++)
                    {
                        firstTotal += group.Cells[0].SED[0, k];
                        secondTotal += group.Cells[0].SED[1, k];
                    }
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-1662198512 ^ -1662488528) + text, firstTotal + HiddenStrings.EFDCStrings.Get((367687729 - -402334483) ^ 769733048) + secondTotal + HiddenStrings.EFDCStrings.Get(2001387665 ^ 2001628297), true);
                }
                else
                {
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(755366490 ^ 755062432) + text, HiddenStrings.EFDCStrings.Get(1142169957 ^ 1141934867), true);
                }
            }
			else
			{
                WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(1493908599 ^ 392485439 ^ 1315654316), HiddenStrings.EFDCStrings.Get((-602619929 + -708005354) ^ -1310336117), true);
            }
			// Noncohesive rows use ICSER slot 7 and SNSER, and are evaluated whatever the cohesive
			// branch above did.
			if (model.IsNoncohesiveOn)
			{
                int seriesIndex = 7;
                BoundaryCell boundaryCell = group.Cells[0];
                bool hasSeries = HasValidFlowSeries(writer, model, group);
                if (model.SNSER != null && model.SNSER.Count > 0 && hasSeries && boundaryCell.ICSER[seriesIndex] > 0 && boundaryCell.ICSER[seriesIndex] <= model.SNSER.Count)
                {
                    WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(-324982385 ^ -324696865), boundaryCell.ICSER[seriesIndex]), model.SNSER[boundaryCell.ICSER[seriesIndex] - 1].Name, true);
                }
                else
                {
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-681744763 ^ -681981183), HiddenStrings.EFDCStrings.Get(-1888641184 >> 4 ^ -118328448), true);
                }
                if (totalFlow > 0f)
                {
                    float average = 0f;
                    if (group.Type == BoundaryType.Flow)
                    {
                        foreach (BcFlowCell cell in group.Cells)
                        {
                            float cellTotal = 0f;
                            for (int i = 0; i < model.NSND; i++)
                            {
                                // Classes whose index is at or beyond the second dimension of the
                                // first cell's SND are skipped. For example, NSND = 3 with width 2
                                // sums only classes 0 and 1.
                                if (i < group.Cells[0].SND.GetLength(1))
                                {
                                    cellTotal += cell.SND[0, i];
                                }
                            }
                            average += cellTotal * cell.QSSE;
                        }
                    }
                    else if (group.Type == BoundaryType.JetPlume)
                    {
                        foreach (BcJetPlumeCell cell2 in group.Cells)
                        {
                            float cellTotal = 0f;
                            for (int j = 0; j < model.NSND; j++)
                            {
                                if (j < group.Cells[0].SND.GetLength(1))
                                {
                                    cellTotal += cell2.SND[0, j];
                                }
                            }
                            average += cellTotal * cell2.QQJP;
                        }
                    }
                    average /= totalFlow;
                    // As elsewhere, a group type other than Flow or JetPlume reaching this branch
                    // writes 0.
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-1888641184 >> 4 ^ -118328250), average + HiddenStrings.EFDCStrings.Get(1191104363 ^ 1190814579), true);
                }
                else if (group.Type == BoundaryType.North || group.Type == BoundaryType.South || group.Type == BoundaryType.East || group.Type == BoundaryType.West)
                {
                    float firstTotal = 0f;
                    float secondTotal = 0f;
                    // The open-boundary total reads SND and is bounded by SND's width, like the
                    // inflow average above.
                    for (int k = 0; k < model.NSND; k++)
                    {
                        if (k < group.Cells[0].SND.GetLength(1))
                        {
                            firstTotal += group.Cells[0].SND[0, k];
                            secondTotal += group.Cells[0].SND[1, k];
                        }
                    }
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-1394420997 ^ -1394180325), firstTotal + HiddenStrings.EFDCStrings.Get(unchecked(1846382877 - -1512613015) ^ -936206520) + secondTotal + HiddenStrings.EFDCStrings.Get(-748495839 ^ -748261319), true);
                }
                else
                {
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(435681046 ^ 435378854), HiddenStrings.EFDCStrings.Get(1381170779 ^ 1381389357), true);
                }
			}
			else if (!sedimentModule.IsSedZLJ)
			{
                WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(1191104363 ^ 1190814017), HiddenStrings.EFDCStrings.Get((1262018005 - 1646246638) ^ -383940463), true);
            }
        }
        /// <summary>
        /// Toxics rows follow the same pattern with ICSER slot 5, TXSER and TOX, summing NTOX
        /// classes per cell.
        /// </summary>
        private static void WriteToxicRows(StringWriter writer, Model model, BoundaryGroup group, float totalFlow = 0f)
		{
			if (model.IsToxicsOn)
            {
                int seriesIndex = 5;
                BoundaryCell boundaryCell = group.Cells[0];
                bool hasSeries = HasValidFlowSeries(writer, model, group);
                if (model.TXSER != null && model.TXSER.Count > 0 && hasSeries && boundaryCell.ICSER[seriesIndex] > 0 && boundaryCell.ICSER[seriesIndex] <= model.TXSER.Count)
                {
                    WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(1424425023 ^ 1424207479), boundaryCell.ICSER[seriesIndex]), model.TXSER[boundaryCell.ICSER[seriesIndex] - 1].Name, true);
                }
                else
                {
                    WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(116573156 ^ 116813192)), HiddenStrings.EFDCStrings.Get(802676743 ^ 802376305), true);
                }
                if (totalFlow > 0f)
                {
                    float average = 0f;
                    if (group.Type == BoundaryType.Flow)
                    {
                        foreach (BcFlowCell cell in group.Cells)
                        {
                            float cellTotal = 0f;
                            // Example: NTOX = 2 with TOX[0,0] = 0.5 and TOX[0,1] = 1.5 gives
                            // cellTotal 2 before weighting by QSSE.
                            for (int i = 0; i < model.NTOX; i++)
                            {
                                cellTotal += cell.TOX[0, i];
                            }
                            average += cellTotal * cell.QSSE;
                        }
                    }
                    else if (group.Type == BoundaryType.JetPlume)
                    {
                        foreach (BcJetPlumeCell cell2 in group.Cells)
                        {
                            float cellTotal = 0f;
                            for (int j = 0; j < model.NTOX; j++)
                            {
                                cellTotal += cell2.TOX[0, j];
                            }
                            average += cellTotal * cell2.QQJP;
                        }
                    }
                    average /= totalFlow;
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193336048), average + HiddenStrings.EFDCStrings.Get(unchecked(1846382877 - -1512613015) ^ -936207586), true);
                }
                else if (group.Type == BoundaryType.North || group.Type == BoundaryType.South || group.Type == BoundaryType.East || group.Type == BoundaryType.West)
                {
                    float firstTotal = 0f;
                    float secondTotal = 0f;
                    // Rows 0 and 1 of the first cell's TOX are summed separately over NTOX
                    // classes.
                    for (int k = 0; k < model.NTOX; k++)
                    {
                        firstTotal += group.Cells[0].TOX[0, k];
                        secondTotal += group.Cells[0].TOX[1, k];
                    }
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(-1592106431 ^ -1591816967), firstTotal + HiddenStrings.EFDCStrings.Get(-1750658569 ^ 627969585 ^ -1295141574) + secondTotal + HiddenStrings.EFDCStrings.Get(-1077998522 ^ -1078222100), true);
                }
                else
                {
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(1189325770 ^ 1189545282), HiddenStrings.EFDCStrings.Get(-1662272793 ^ -1662054255), true);
                }
			}
			else
			{
                WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(1543412711 ^ 1543124199), HiddenStrings.EFDCStrings.Get(993408909 ^ 993172987), true);
            }
        }
        /// <summary>
        /// Water-quality rows list one row per active class instead of a single combined value,
        /// reading CWQ from the first cell only. totalFlow serves just as a gate here and is never
        /// used as a divisor.
        /// </summary>
        private static void WriteWaterQualityRows(StringWriter writer, Model model, BoundaryGroup group, float totalFlow = 0f)
		{
			if (model.IsWaterQualityOn)
            {
                // index first selects ICSER slot 8, then is reused as the running CWQ column once
                // the class rows start.
                int index = 8;
                BoundaryCell boundaryCell = group.Cells[0];
                bool hasSeries = HasValidFlowSeries(writer, model, group);
                if (model.WQModule.CWQSR != null && model.WQModule.CWQSR.Count > 0 && hasSeries && boundaryCell.ICSER[index] > 0 && boundaryCell.ICSER[index] <= model.WQModule.CWQSR.Count)
                {
                    WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(-1445686252 ^ -1445971196), boundaryCell.ICSER[index]), model.WQModule.CWQSR[boundaryCell.ICSER[index] - 1].Name, true);
                }
                else
                {
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(unchecked(669550058 - -2125352678) ^ -1500349548), HiddenStrings.EFDCStrings.Get(-2049530230 ^ -2049831684), true);
                }
                if (totalFlow > 0f)
                {
                    // CWQ columns are laid out as all water-quality classes, then all
                    // phytoplankton classes, then all zooplankton classes. index advances for
                    // inactive classes too, so columns stay aligned. For example, with 3
                    // water-quality classes and 2 phytoplankton classes, phytoplankton j = 1 reads
                    // column 4 and the first zooplankton class reads column 5.
                    index = 0;
                    for (int i = 0; i < model.WQModule.Classes.Count; i++)
                    {
                        // Only classes with ISTRWQ above 0 get a row. The row reads CWQ[0, i],
                        // which equals index at this point because both start at 0 and step
                        // together.
                        if (i < model.WQModule.Classes.Count && model.WQModule.Classes[i].ISTRWQ > 0)
                        {
                            WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(841039941 ^ 841346869), model.WQModule.Classes[i].ParID), boundaryCell.CWQ[0, i] + HiddenStrings.EFDCStrings.Get(-753834057 ^ 2076477289 ^ -1462678330), true);
                        }
                        index++;
                    }
                    // A null phytoplankton or zooplankton module adds no rows and uses no columns,
                    // so the next module's columns start where the previous ones ended.
                    if (model.PhytoModule != null)
                    {
                        for (int j = 0; j < model.PhytoModule.Classes.Count; j++)
                        {
                            if (j < model.PhytoModule.Classes.Count && model.PhytoModule.Classes[j].IsActive)
                            {
                                WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(-450626056 ^ -450407800), model.PhytoModule.Classes[j].Name), boundaryCell.CWQ[0, index] + HiddenStrings.EFDCStrings.Get(~1867380183 ^ -1867078096), true);
                            }
                            index++;
                        }
                    }
                    if (model.ZoopModule != null)
                    {
                        for (int k = 0; k < model.ZoopModule.Classes.Count; k++)
                        {
                            if (k < model.ZoopModule.Classes.Count && model.ZoopModule.Classes[k].IsActive)
                            {
                                WriteTableRow(writer, string.Format(HiddenStrings.EFDCStrings.Get(-973872551 >> 3 ^ -121973957), model.ZoopModule.Classes[k].Name), boundaryCell.CWQ[0, index] + HiddenStrings.EFDCStrings.Get((-814769718 + 260628345) ^ -553855653), true);
                            }
                            index++;
                        }
                        // Returning here ends the method after the zooplankton rows. Without a
                        // zooplankton module, control reaches the end of the method anyway, so
                        // both paths write the same rows.
                        return;
                    }
                }
                else
                {
                    // Without a positive totalFlow no class rows are written, whatever the group
                    // type; only this one fallback row appears.
                    WriteTableRow(writer, HiddenStrings.EFDCStrings.Get((-814769718 + 260628345) ^ -553855291), HiddenStrings.EFDCStrings.Get(-564937786 ^ -564719184), true);
                    return;
                }
            }
            else
            {
                WriteTableRow(writer, HiddenStrings.EFDCStrings.Get(902842452 ^ 903145442), HiddenStrings.EFDCStrings.Get(-1888641184 >> 4 ^ -118328448), true);
            }
        }
        /// <summary>
        /// Decides whether a group's series rows may be linked. Every non-Flow group returns true,
        /// and so does a Flow group with no cells. For a Flow group only the first cell is
        /// examined, because both branches of the loop body break. That cell passes when its IQSERQ
        /// lies in 1..NQSER, so IQSERQ = 0 or NQSER + 1 yields false.
        /// </summary>
        private static bool HasValidFlowSeries(StringWriter writer, Model model, BoundaryGroup group)
		{
			bool result = true;
			if (group.Type == BoundaryType.Flow)
			{
				foreach (BcFlowCell cell in group.Cells)
				{
					if (cell.IQSERQ > 0 && cell.IQSERQ <= model.NQSER)
					{
						result = true;
						break;
					}
					result = false;
					break;
				}
			}
			return result;
		}
	}
}
