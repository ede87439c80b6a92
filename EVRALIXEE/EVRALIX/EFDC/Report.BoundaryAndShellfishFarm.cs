/*
 * Builds HTML-fragment text reports for boundary groups, for a model-wide count of boundaries and
 * time series, and for the shellfish module settings. BCGroupReport opens a header and a data div,
 * then calls BCGroup for one group or for every group in a list. BCGroup picks a time series by
 * the first cell's boundary type and turns that series' first and last times into start and end
 * dates. It clamps those dates to the model's simulation window, then passes a summed constant
 * flow to the per-constituent row writers. ShellfishFarmReports builds four sections with
 * isSeparated false and stacks them as sub-tables of a single ReportTable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Static Report class.
    /// </summary>
    public static partial class Report
    {
        /// <summary>
        /// Creates a formatted text report for a single boundary group. 
        /// </summary>
        /// <param name="sw">The StringWriter that will receive the generated report.</param>
        /// <param name="model">The model containing the boundary.</param>
        /// <param name="grpBc">The boundary group to summarize.</param>
        /// <param name="isDisplayGroupName">Should the group name be written at the top of the summary?</param>
        public static void BCGroup(StringWriter sw, Model model, BoundaryGroup grpBc, bool isDisplayGroupName = true)
        {
            // Both values are day offsets from model.Timing.DateBase. If no branch below sets
            // them, both stay 0, so start and end both begin as DateBase before the clamping step
            // further down.
            double timeBegin = 0;
            double timeEnd = 0;
            // The WR branch takes its dates from the hydrograph series the control index names,
            // and from the first QWRSR series otherwise.
            int wrTimeIdx = 0;
            // A null group writes nothing at all, not even the name row.
            if (grpBc != null)
            {
                if (isDisplayGroupName) WriteTableCategoryRow(sw, grpBc.Name);
                WriteTableRow(sw, "Type", Utilities.GetDescription(grpBc.Type), true);
                WriteTableRow(sw, "Total Cells", grpBc.Cells.Count.ToString(), true);
                // PrimaryId is treated as 1-based, so PrimaryId 3 selects series index 2.
                // PrimaryId 0 gives -1: the Flow branch then reports "Not defined.", and the
                // open-boundary branch clamps it to 0.
                int seriesIdx = grpBc.PrimaryId - 1;
                // This return comes after the type and cell-count rows, so an empty group still
                // shows those two rows but no dates. Every later step indexes Cells[0], which
                // would fail on an empty list.
                if (grpBc.Cells.Count == 0) return; // early return
                // The branch is chosen by the first cell's type, not by grpBc.Type. The summing
                // loops further down cast every cell to that same cell class.
                switch (grpBc.Cells[0].Type)
                {
                    case BoundaryType.Flow:
                        {
                            if (model.QSER.Count > 0 && seriesIdx >= 0)
                            {
                                // An index past the end is clamped to the last series. For
                                // example, PrimaryId 10 with 4 series gives 9, which is clamped to
                                // 3. The date span then comes from Times[0] and the last entry of
                                // Times.
                                if (seriesIdx > model.QSER.Count - 1) seriesIdx = model.QSER.Count - 1;
                                WriteTableRow(sw, "Series Name", model.QSER[seriesIdx].Name, true);
                                timeBegin = model.QSER[seriesIdx].Times[0];
                                timeEnd = model.QSER[seriesIdx].Times[model.QSER[seriesIdx].Times.Length - 1];
                            }
                            else
                            {
                                WriteTableRow(sw, "Series Name", "Not defined.", true);
                            }
                            float sumQ = grpBc.QConstTotal;
                            WriteTableRow(sw, "Defined Constant / Scale", string.Format("{0:F2}", sumQ), true);
                        }
                        break;
                    // Jet/plume ignores PrimaryId and uses the first cell's 1-based NQSERJP
                    // instead. A flow series takes precedence; the WR series named by NQWRSERJP is
                    // used only when no flow series applies. If neither applies, no series row is
                    // written and the dates stay 0.
                    case BoundaryType.JetPlume:
                        {
                            seriesIdx = ((BcJetPlumeCell)grpBc.Cells[0]).NQSERJP - 1;
                            int wrPlumeIdx = ((BcJetPlumeCell)grpBc.Cells[0]).NQWRSERJP - 1;
                            if (model.QSER.Count > 0 && seriesIdx >= 0)
                            {
                                if (seriesIdx > model.QSER.Count - 1) seriesIdx = model.QSER.Count - 1;
                                WriteTableRow(sw, "Series Name", model.QSER[seriesIdx].Name, true);
                                timeBegin = model.QSER[seriesIdx].Times[0];
                                timeEnd = model.QSER[seriesIdx].Times[model.QSER[seriesIdx].Times.Length - 1];
                            }
                            else if (model.QWRSR.Count > 0 && wrPlumeIdx >= 0)
                            {
                                if (wrPlumeIdx > model.QWRSR.Count - 1) wrPlumeIdx = model.QWRSR.Count - 1;
                                WriteTableRow(sw, "Series Name", model.QWRSR[wrPlumeIdx].Name, true);
                                timeBegin = model.QWRSR[wrPlumeIdx].Times[0];
                                timeEnd = model.QWRSR[wrPlumeIdx].Times[model.QWRSR[wrPlumeIdx].Times.Length - 1];
                            }
                            // Only the first cell's QQJP is shown here, while the sum passed to
                            // the constituent rows adds QQJP over all cells.
                            WriteTableRow(sw, "Defined Constant / Scale", string.Format("{0:F2}", ((BcJetPlumeCell)grpBc.Cells[0]).QQJP), true);
                        }
                        break;
                    case BoundaryType.WR:
                        {
                            BcWRCell gin = (BcWRCell)grpBc.Cells[0];
                            if (model.QWRSR.Count > 0)
                            {
                                // Control.Idx is 1-based. A value of 0 or less writes no
                                // hydrograph row, and wrTimeIdx stays 0, so the dates come from
                                // QWRSR[0].
                                int wrSeriesIdx = gin.Control.Idx;
                                if (wrSeriesIdx > 0)
                                {
                                    // Control type 0 takes both the name and the dates from QWRSR.
                                    // Any other type takes the name from QCTRULES, but wrTimeIdx
                                    // is not moved. Example: Idx 2 with type 0 reads name and
                                    // dates from QWRSR[1]. Idx 2 with type 1 reads the name from
                                    // QCTRULES[1] and the dates from QWRSR[0].
                                    if (gin.Control.Type == 0)
                                    {
                                        wrTimeIdx = wrSeriesIdx - 1;
                                        WriteTableRow(sw, "Hydrograph Series", model.QWRSR[wrSeriesIdx - 1].Name, true);
                                    }
                                    else
                                        WriteTableRow(sw, "Hydrograph Series", model.QCTRULES[wrSeriesIdx - 1].Name, true);
                                }
                                // The WR dates are not clamped as in the Flow branch. An index at
                                // or past the count, or a null Times array, leaves both dates at
                                // 0.
                                if (wrTimeIdx < model.QWRSR.Count)
                                {
                                    if (model.QWRSR[wrTimeIdx].Times != null)
                                    {
                                        timeBegin = model.QWRSR[wrTimeIdx].Times[0];
                                        timeEnd = model.QWRSR[wrTimeIdx].Times[model.QWRSR[wrTimeIdx].Times.Length - 1];
                                    }
                                }
                            }
                            else
                            {
                                // With no WR series at all, the row shows the first cell's
                                // constant QWRE flow instead of a series name.
                                WriteTableRow(sw, "Hydrograph Series", string.Format("Constant Flow {0} ", ((BcWRCell)grpBc.Cells[0]).QWRE.ToString()), true);
                            }
                            WriteTableRow(sw, "Control Type", string.Format("{0}", Utilities.GetDescription((WRControlType)gin.Control.Type)), true);
                            if (grpBc.Cells.Count > 0)
                            {
                                BcWRCell tmp = (BcWRCell)grpBc.Cells[0];
                                // Both momentum descriptions come only from the first cell of the
                                // group.
                                WriteTableRow(sw, "Withdrawal Momentum", Utilities.GetDescription(tmp.NQWR_U), true);
                                WriteTableRow(sw, "Return Momentum", Utilities.GetDescription(tmp.NQWR_D), true);
                            }
                        }
                        break;
                    case BoundaryType.Struct:
                        {
                            if (model.QCTLSER.Count > 0)
                            {
                                // Structure dates come from the QCTLSER series named by the first
                                // cell's control index. Structures write no series-name row; with
                                // no usable series the dates stay 0.
                                seriesIdx = ((BcStructCell)grpBc.Cells[0]).Control.Idx - 1;
                                // As in the WR branch, Idx is 1-based, so 1 is subtracted, and 0
                                // is taken to mean no control series.
                                if (seriesIdx >= 0)
                                {
                                    if (seriesIdx > model.QCTLSER.Count - 1) seriesIdx = model.QCTLSER.Count - 1;
                                    if (model.QCTLSER[seriesIdx].Times != null)
                                    {
                                        timeBegin = model.QCTLSER[seriesIdx].Times[0];
                                        timeEnd = model.QCTLSER[seriesIdx].Times[model.QCTLSER[seriesIdx].Times.Length - 1];
                                    }
                                }
                            }
                            // The flow module and control type rows are written even when no
                            // control series exists.
                            WriteTableRow(sw, "Flow Module", Utilities.GetDescription(grpBc.FlowControlType), false);
                            int idx = model.BcGroupStruct.FindIndex(c => c == grpBc);
                            WriteTableRow(sw, "Control Type", Utilities.GetDescription((ControlType)((BcStructCell)grpBc.Cells[0]).Control.Type), true);
                            // The Control Structure row (the group's FlowMultiplier) is written
                            // only for flow control types other than culvert, sluice gate, weir
                            // and orifice.
                            if ((grpBc.FlowControlType != FlowControlType.Culvert) &&
                                (grpBc.FlowControlType != FlowControlType.SluiceGate) &&
                                (grpBc.FlowControlType != FlowControlType.Weir) &&
                                (grpBc.FlowControlType != FlowControlType.Orifice))
                            {
                                WriteTableRow(sw, "Control Structure", Utilities.GetDescription(grpBc.FlowMultiplier), false);
                            }
                        }
                        break;
                    case BoundaryType.South:
                    case BoundaryType.East:
                    case BoundaryType.West:
                    case BoundaryType.North:
                        // Open boundaries clamp the index on both sides, so they always name a
                        // series whenever PSER has any entries. When PSER is empty, no series row
                        // is written.
                        if (model.PSER.Count > 0)
                        {
                            if (seriesIdx < 0) seriesIdx = 0;
                            if (seriesIdx > model.PSER.Count - 1) seriesIdx = model.PSER.Count - 1;
                            WriteTableRow(sw, "Series Name", model.PSER[seriesIdx].Name, true);
                            timeBegin = model.PSER[seriesIdx].Times[0];
                            timeEnd = model.PSER[seriesIdx].Times[model.PSER[seriesIdx].Times.Length - 1];
                        }
                        break;
                }
                // Fractional days carry the time of day. For example, timeBegin 1.5 gives DateBase
                // plus 36 hours.
                DateTime dateFrom = model.Timing.DateBase.AddDays(timeBegin);
                DateTime dateTo = model.Timing.DateBase.AddDays(timeEnd);
                // A date outside [DateBegin, DateEnd] is replaced by a fixed end of the window,
                // not by the nearest end. A start date after DateEnd still becomes DateBegin, and
                // an end date before DateBegin still becomes DateEnd.
                if (dateFrom < model.Timing.DateBegin || dateFrom > model.Timing.DateEnd) dateFrom = model.Timing.DateBegin;
                if (dateTo < model.Timing.DateBegin || dateTo > model.Timing.DateEnd) dateTo = model.Timing.DateEnd;
                WriteTableRow(sw, "Start Date", string.Format("{0:g}", dateFrom), true);
                WriteTableRow(sw, "End Date", string.Format("{0:g}", dateTo), true);
                // Constituent rows are written for Flow, JetPlume and the four open-boundary
                // types. For open boundaries sumQ stays 0.
                if (grpBc.Cells[0].Type != BoundaryType.Struct && grpBc.Cells[0].Type != BoundaryType.WR)
                {
                    float sumQ = 0;
                    if (grpBc.Cells[0].Type == BoundaryType.Flow)
                    {
                        // The foreach casts each cell, so a group mixing cell classes would throw
                        // InvalidCastException here.
                        foreach (BcFlowCell c in grpBc.Cells) sumQ += c.QSSE;
                    }
                    else if (grpBc.Cells[0].Type == BoundaryType.JetPlume)
                    {
                        foreach (BcJetPlumeCell c in grpBc.Cells) sumQ += c.QQJP;
                    }
                    // Salinity
                    WriteSalinityRows(sw, model, grpBc, sumQ);
                    // Temperature
                    WriteTemperatureRows(sw, model, grpBc, sumQ);
                    // Dye
                    WriteDyeRows(sw, model, grpBc, sumQ);
                    // Sediment
                    WriteSedimentRows(sw, model, grpBc, sumQ);
                    // Toxic
                    WriteToxicRows(sw, model, grpBc, sumQ);
                    // Water quality
                    WriteWaterQualityRows(sw, model, grpBc, sumQ);
                }
            }
        }

        /// <summary>
        /// Generate a summary of one or more boundary conditions.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="items">The list of boundaries to summarize.</param>
        /// <param name="idx">
        /// If idx > 0, get BC summary text for the specified item.  Else it's a summation report.
        /// </param>
        /// <param name="isSeparated">true to call WriteReportFooter()</param>
        /// <returns>A plain-text string containing the report.</returns>
        public static string BCGroupReport(Model model, List<BoundaryGroup> items, int idx, bool isSeparated = true)
        {
            // The report is built in memory and returned as one string; nothing here writes to a
            // file.
            StringWriter sw = new StringWriter();
            // idx is 1-based, so idx 2 reports items[1]. An idx above items.Count throws. The
            // group name already appears in the header, so BCGroup is told not to repeat it.
            if (idx > 0)
            {
                BoundaryGroup grp = items[idx - 1];
                WriteReportHeader(sw, grp.Name, isSeparated);
                sw.WriteLine("<div class=\"data\">");
                BCGroup(sw, model, grp, false);
                sw.WriteLine("</div>");
                // Without separation, a closing div is written in place of the footer.
                if (isSeparated) WriteReportFooter(sw);
                else sw.WriteLine("</div>");
            }
            else
            {
                // An empty list returns an empty string. The header title is chosen from the first
                // item's type only; any other type gets no header, but the data div is still
                // written.
                if (items.Count > 0)
                {
                    if (items[0].Type == BoundaryType.East
                        || items[0].Type == BoundaryType.South
                        || items[0].Type == BoundaryType.North
                        || items[0].Type == BoundaryType.West) WriteReportHeader(sw, "Active Open Boundaries", isSeparated);
                    else if (items[0].Type == BoundaryType.Flow) WriteReportHeader(sw, "Active Flow Boundaries", isSeparated);
                    else if (items[0].Type == BoundaryType.WR) WriteReportHeader(sw, "Active Withdrawal & Returns", isSeparated);
                    else if (items[0].Type == BoundaryType.Struct) WriteReportHeader(sw, "Active Control Structures", isSeparated);
                    else if (items[0].Type == BoundaryType.JetPlume) WriteReportHeader(sw, "Active Jet/Plumes", isSeparated);
                    sw.WriteLine("<div class=\"data\">");
                    // In the summary form, each group starts with its own name as a category row.
                    foreach (BoundaryGroup c in items) BCGroup(sw, model, c, true);
                    sw.WriteLine("</div>");
                    if (isSeparated) WriteReportFooter(sw);
                    else sw.WriteLine("</div>");
                }
            }
            return sw.ToString();
        }

        /// <summary>
        /// Create a formatted report which summarizes all boundary conditions in the model.
        /// </summary>
        /// <param name="model">The parent Model object which contains loaded boundaries.</param>
        /// <param name="isSeparated">false if no header or footer are desired.</param>
        /// <returns>A very long, formatted plain-text summary of boundary conditions in the model.</returns>
        public static string BoundaryReport(Model model, bool isSeparated = true)
        {
            // This report only counts boundary groups and series lists; no individual series is
            // read.
            StringWriter sw = new StringWriter();
            WriteReportHeader(sw, "<b>Boundary Conditions Summary</b>", isSeparated);
            sw.WriteLine("<div class=\"data\">");
            WriteTableCategoryRow(sw, "Boundary Locations");
            // The last argument is true only when the count is nonzero.
            WriteTableRow(sw, "Water Levels", model.BcGroupLevel.Count.ToString(), (model.BcGroupLevel.Count > 0));
            WriteTableRow(sw, "Flow", model.BcGroupFlow.Count.ToString(), (model.BcGroupFlow.Count > 0));
            WriteTableRow(sw, "Control Structures", model.BcGroupStruct.Count.ToString(), (model.BcGroupStruct.Count > 0));
            WriteTableRow(sw, "Withdrawal & Returns", model.BcGroupWR.Count.ToString(), (model.BcGroupWR.Count > 0));
            WriteTableRow(sw, "Jets / Plumes", model.BcGroupJet.Count.ToString(), (model.BcGroupJet.Count > 0));

            WriteTableCategoryRow(sw, "Time Series Data");
            WriteTableRow(sw, "Flow Boundary Series", model.QSER.Count.ToString(), (model.QSER.Count > 0));
            WriteTableRow(sw, "Water Level Boundary Series", model.PSER.Count.ToString(), (model.PSER.Count > 0));
            WriteTableRow(sw, "Structure Control Coefficient Series", model.STRSER.Count.ToString(), (model.STRSER.Count > 0));
            WriteTableRow(sw, "Wet / Dry Cell Series", model.QWRSR.Count.ToString(), (model.QWRSR.Count > 0));
            // Salinity, temperature and dye rows appear only when both the module and its series
            // list exist.
            if (model.SaltModule != null && model.SSER != null) WriteTableRow(sw, "Salinity Series", model.SSER.Count.ToString(), (model.SSER.Count > 0));
            if (model.TempModule != null && model.TSER != null) WriteTableRow(sw, "Temperature Series", model.TSER.Count.ToString(), (model.TSER.Count > 0));
            if (model.DyeModule != null && model.DSER != null) WriteTableRow(sw, "Dye Series", model.DSER.Count.ToString(), (model.DSER.Count > 0));
            if (model.SedimentModule != null)
            {
                // The IsSedZLJ setting writes a single cohesive-series row; otherwise both
                // cohesive and non-cohesive counts are written.
                if (model.SedimentModule.IsSedZLJ)
                    WriteTableRow(sw, "3D Sediment Series (susp. cohesive)", model.SDSER.Count.ToString(), (model.SDSER.Count > 0));
                else
                {
                    WriteTableRow(sw, "Sediment Series (susp. cohesive)", model.SDSER.Count.ToString(), (model.SDSER.Count > 0));
                    WriteTableRow(sw, "Sediment Series (susp. non-cohesive)", model.SNSER.Count.ToString(), (model.SNSER.Count > 0));
                }
            }
            if (model.ToxicModule != null)
            {
                WriteTableRow(sw, "Toxic Time Variable Loading ", model.TXSER.Count.ToString(), (model.TXSER.Count > 0));
                WriteTableRow(sw, "Toxic Dry Atmospheric ", model.TXDRY.Count.ToString(), (model.TXDRY.Count > 0));
                WriteTableRow(sw, "Toxic Wet Atmosphereic ", model.TXWET.Count.ToString(), (model.TXWET.Count > 0));
            }
            if (model.WQModule != null) WriteTableRow(sw, "CE-QUAL-W2 Time Series Data:", model.WQModule.CWQSR.Count.ToString(), (model.WQModule.CWQSR.Count > 0));
            WriteTableRow(sw, "Wind", model.WindModule.WSER.Count.ToString(), (model.WindModule.WSER.Count > 0));
            WriteTableRow(sw, "Atmospheric", model.AtmModule.ASER.Count.ToString(), (model.AtmModule.ASER.Count > 0));
            sw.WriteLine("</div>");

            if (isSeparated) WriteReportFooter(sw);
            else sw.WriteLine("</div>");
            return sw.ToString();
        }


        /// <summary>
        /// Creates a formatted report which summarizes shellfish module input file SFL.INP. Calls <see cref="ShellfishFarmModelSetting"/>, <see cref="ShellfishFarmSpecies"/>, <see cref="ShellfishFarmSettings"/> and <see cref="ShellfishFarmHarvesting"/> and combines the results in a single output.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="isSeparated">true to call WriteReportHeader() / WriteReportFooter()</param>
        /// <returns></returns>
        public static string ShellfishFarmReports(Model model, bool isSeparated = true)
        {
            // Each section is built with isSeparated false and inserted in order as a sub-table.
            // The result is the table's Content, not a StringWriter buffer.
            ReportTable table = new ReportTable("Shellfish Farming Parameters", true);
            string s1 = ShellfishFarmModelSetting(model, false);
            string s2 = ShellfishFarmSpecies(model, false);
            string s3 = ShellfishFarmSettings(model, false);
            string s4 = ShellfishFarmHarvesting(model, false);

            table.InsertSubTable(s1);
            table.InsertSubTable(s2);
            table.InsertSubTable(s3);
            table.InsertSubTable(s4);

            return table.Content;
        }

        /// <summary>
        /// Creates a formatted report which summarizes shellfish module SFL.INP line 1.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="isSeparated">true to call WriteReportHeader() and WriteReportFooter()</param>
        /// <returns></returns>
        public static string ShellfishFarmModelSetting(Model model, bool isSeparated = true)
        {
            // The shellfish module is read from model.SFLModule.
            ShellfishModule d = model.SFLModule;
            StringWriter sw = new StringWriter();
            WriteReportHeader(sw, "Shellfish Farm Parameters", isSeparated);
            sw.WriteLine("<div class=\"data\">");
            // Any ISHFWQ above 0 reports Yes; 0 or negative reports No.
            WriteTableRow(sw, "Simulate Shellfish Resources", d.ISHFWQ > 0 ? "Yes" : "No", true);
            WriteTableRow(sw, "Forced Temperature", d.TempB.ToString(), true);
            sw.WriteLine("</div>");
            return sw.ToString();
        }

        /// <summary>
        /// Creates a formatted report which summarizes shellfish module SFL.INP current species table.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="isSeparated">true to call WriteReportHeader() and WriteReportFooter()</param>
        /// <returns></returns>
        public static string ShellfishFarmSpecies(Model model, bool isSeparated = true)
        {
            ShellfishModule c = model.SFLModule;
            // The matrix prints exactly maxSpecies parameter rows. The DataTable must therefore
            // have at least 53 rows and classCount + 1 columns, or the indexing below throws.
            int classCount = c.Classes.Count, maxSpecies = 53;
            List<ShellfishClass> speciesUsed = c.Classes;
            // Column 0 of the table is read as the parameter name. Columns 1 to classCount are
            // read as the values for each class, in the same order as Classes.
            DataTable dt = c.SpeciesTable(speciesUsed);
            StringWriter sw = new StringWriter();
            WriteReportHeader(sw, "Shellfish Farm Species", isSeparated);
            sw.WriteLine("<div class=\"data\">");
            WriteTableRow(sw, "Number of Shellfish Species Classes ", classCount.ToString(), true);
            sw.WriteLine("</div>");
            // Second displayed schedule of Shellfish Species Matrix
            sw.WriteLine("<div class=\"data\">");
            sw.Write("<tr class=\"data\">");
            sw.Write("<th class=\"data\">" + "Class ID" + "</th>");
            // The header row lists the classes 1-based. For example, 3 classes produce Class1,
            // Class2 and Class3 after the Class ID column.
            for (int i = 0; i < classCount; i++)
            {
                sw.Write("<th class=\"data\">" + "Class" + string.Format("{0}", i + 1) + "</th>");
            }
            sw.WriteLine("</tr>");
            // Parameter names
            for (int j = 0; j < maxSpecies; j++)
            {
                sw.Write("<tr class=\"data\">");
                sw.Write("<th class=\"data\">" + dt.Rows[j][0].ToString() + "</th>");
                // Parameter values
                for (int k = 0; k < classCount; k++)
                {
                    // Cell k + 1 holds class k's value. A null value concatenates as an empty cell
                    // instead of throwing.
                    sw.Write("<td class=\"dataCenter\">" + dt.Rows[j][k + 1]?.ToString() + "</td>");
                }
                sw.WriteLine("</tr>");
            }
            sw.WriteLine("</div>");
            return sw.ToString();
        }
    }
}
