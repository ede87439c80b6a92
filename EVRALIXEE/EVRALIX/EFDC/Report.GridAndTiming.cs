/*
 * Builds HTML report fragments that describe a model's horizontal grid, vertical layering, timing
 * and linkage settings. Each public method reads values from the Model it is given and opens with
 * WriteReportHeader. It then writes a table through WriteTableRow and WriteTableCategoryRow and
 * ends with either WriteReportFooter or a horizontal rule, returning the writer's text. The
 * isSeparated flag chooses between a standalone report and a section meant to be joined with other
 * sections, so callers concatenating sections pass false. The methods share no state; each builds
 * its own StringWriter.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Common report functions
    /// </summary>
    public static partial class Report
    {
        /// <summary>
        /// Report horizontal grid information
        /// </summary>
        /// <param name="model">Model</param>
        /// <param name="isSeparated">Whether to report every section seperately</param>
        /// <returns>The report in Html format</returns>
        public static string HorizontalGridReport(Model model, bool isSeparated = true)
        {
            // A null model or grid gives an empty string rather than a partial report.
            if (model == null || model.Grid == null)
                return string.Empty;

            // Called before any Stats value is read below, so whatever it computes on the grid is
            // in place before the values are formatted.
            model.Grid.GridStatistics();

            UnitArea oUnitArea;
            UnitLength oUnitLength;
            // English units select acre and foot; every other unit system falls to the else branch
            // with square kilometer and meter.
            if (model.Units == UnitSystem.English)
            {
                oUnitArea = new UnitAreaAcre();
                oUnitLength = new UnitLengthMile();
                oUnitLength = new UnitLengthFoot();
            }
            else
            {
                oUnitArea = new UnitAreaSqKilometer();
                oUnitLength = new UnitLengthMeter();
                oUnitLength = new UnitLengthMeter();
            }
            // Three decimals for every statistic value, so 12.3456 prints as "12.346".
            string sFormat = "0.000";

            // The whole fragment is collected in memory, and its text is the return value.
            StringWriter oStrWriter = new StringWriter();

            WriteReportHeader(oStrWriter, "Horizontal Grid Report", isSeparated);

            oStrWriter.WriteLine("<table>");
            WriteTableRow(oStrWriter, "Description", "Value", true);
            WriteTableRow(oStrWriter, "Total Cells", model.Grid.LC.ToString(), true);
            WriteTableRow(oStrWriter, "Columns", model.Grid.JC.ToString(), true);
            WriteTableRow(oStrWriter, "Rows", model.Grid.IC.ToString(), true);
            WriteTableRow(oStrWriter, "Layers", model.Grid.KC.ToString(), true);
            // Each optional row appears only when its count is positive, so a grid with no masks
            // or maps omits these rows entirely.
            if (model.Grid.MaskCount > 0)
                WriteTableRow(oStrWriter, "Masked cells", model.Grid.MaskCount.ToString(), true);
            if (model.Grid.MapNSCount > 0)
                WriteTableRow(oStrWriter, "North/South grid maps", model.Grid.MapNSCount.ToString(), true);
            if (model.Grid.MapEWCount > 0)
                WriteTableRow(oStrWriter, "EastWest grid maps", model.Grid.MapEWCount.ToString(), true);
            // Stats is indexed as [group, measure], where the second index is 0 for the average, 1
            // for the minimum and 2 for the maximum, matching the labels. Groups 0, 1, 2, 4 and 3
            // feed the area, X length, Y length, polar angle and final rows, in that written
            // order. Every value passes through oUnitLength.FromBase before formatting.
            WriteTableRow(oStrWriter, "Avg Area, " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[0, 0]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Min Area, " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[0, 1]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Max Area, " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[0, 2]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Avg Length X, " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[1, 0]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Min Length X, " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[1, 1]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Max Length X, " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[1, 2]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Avg Length Y, " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[2, 0]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Min Length Y, " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[2, 1]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Max Length Y, " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[2, 2]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Avg Polar angle(degree), " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[4, 0]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Min Polar angle(degree), " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[4, 1]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Max polar angle(degree), " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[4, 2]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Avg Dleta, " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[3, 0]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Min Dleta, " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[3, 1]).ToString(sFormat), true);
            WriteTableRow(oStrWriter, "Max Dleta, " + oUnitLength.Abbr,
                oUnitLength.FromBase(model.Grid.Stats[3, 2]).ToString(sFormat), true);
            oStrWriter.WriteLine("</table>");

            // A standalone report gets the footer, while a combined section ends with an hr tag
            // that separates it from the next section.
            if (isSeparated)
                WriteReportFooter(oStrWriter);
            else
                oStrWriter.WriteLine("<hr />");

            return oStrWriter.ToString();
        }

        /// <summary>
        /// Report vertical grid information
        /// </summary>
        /// <param name="model">Model</param>
        /// <param name="isSeparated">Whether to report every section seperately</param>
        /// <returns>The report in Html format</returns>
        public static string VerticalGridReport(Model model, bool isSeparated = true)
        {
            StringWriter oStrWriter = new StringWriter();

            // Same header, table and closing pattern as the other reports; isSeparated is passed
            // on to the header.
            WriteReportHeader(oStrWriter, "Vertical Grid Report", isSeparated);

            oStrWriter.WriteLine("<table>");

            // IGRIDV selects the heading: 0, 1 and 2 map to named options, and any other value
            // writes no heading row.
            switch (model.Grid.IGRIDV)
            {
                case 0:
                    WriteTableRow(oStrWriter, "Simple Sigma", "", true);
                    break;
                case 1:
                    WriteTableRow(oStrWriter, "Popping Hydro", "", true);
                    break;
                case 2:
                    WriteTableRow(oStrWriter, "Chen-Tung Hydro", "", true);
                    break;
            }
            // For IGRIDV above 0 the sigma parameters follow, and MINKV is added only when IGRIDV
            // is above 1. Zero or negative values reach the else branch, which shows only the
            // layer count.
            if (model.Grid.IGRIDV > 0)
            {
                WriteTableRow(oStrWriter, "No. of layers", model.Grid.KC.ToString(), true);
                WriteTableRow(oStrWriter, "Min. Sigma Space", model.Grid.SGZMin.ToString(), true);
                WriteTableRow(oStrWriter, "Top-Bot sigma spacing", model.Grid.SGZHPDelta.ToString(), true);
                if (model.Grid.IGRIDV > 1)
                    WriteTableRow(oStrWriter, "Popping Parameter(KSig-KZ)", model.Grid.MINKV.ToString(), true);
            }
            else
            {
                WriteTableRow(oStrWriter, "No. of layers", model.Grid.KC.ToString(), true);
            }
            oStrWriter.WriteLine("</table>");

            // The layer distribution table is written only when there is more than one layer.
            if (model.Grid.KC > 1)
            {
                oStrWriter.WriteLine("<br />");
                oStrWriter.WriteLine("<table class=\"table-group\">");
                oStrWriter.WriteLine("<tr><th colspan=\"3\">Layer Distribution</th></tr>");

                double dTotalDZC = 0;
                double dSum = 0;


                // Layers are listed from the top index down, and the shown number is k + 1, so
                // with KC = 3 the rows read 3, 2, 1.
                for (int k = model.Grid.KC - 1; k > -1; k--)
                {
                    // Accumulates the DZC fractions of all layers for the Total row and the
                    // tolerance check below.
                    dTotalDZC += model.Grid.DZC[k];

                    // Reset for each layer, then counts the cells whose DZCK(iL, k, 1f) is
                    // positive. The counter is a double but only ever holds whole counts.
                    dSum = 0;
                    for (int iL = 0; iL < model.Grid.LC; iL++)
                    {
                        if (model.Grid.DZCK(iL, k, 1f) > 0)
                            dSum++;
                    }
                    oStrWriter.WriteLine("<tr><td class=\"td-core\">{0}</td><td class=\"td-core\">{1}</td><td class=\"td-core\">{2}</td></tr>",
                        k + 1, model.Grid.DZC[k], dSum);
                }

                oStrWriter.WriteLine("<tr><td class=\"td-others\">{0}</td><td class =\"td-others\">{1}</td><td class=\"td-core\">&nbsp;</td></tr>",
                    "Total ", dTotalDZC);

                // With a tolerance of 0.0001, a layer sum of 0.9995 differs by 0.0005 and adds the
                // message row, while 0.99995 does not.
                if (Math.Abs(dTotalDZC - 1) > 0.0001)
                {
                    WriteTableRow(oStrWriter, "Distribution Message",
                        "Total distribution not equal to 1.0, results show fractions of vertical depths.", true);
                }
                oStrWriter.WriteLine("</table>");
            }

            if (isSeparated)
                WriteReportFooter(oStrWriter);
            else
                oStrWriter.WriteLine("<hr />");

            return oStrWriter.ToString();
        }

        /// <summary>
        /// Report timing information
        /// </summary>
        /// <param name="model">Model</param>
        /// <param name="isSeparated">Whether to report every section seperately</param>
        /// <returns>The report in Html format</returns>
        public static string TimingReport(Model model, bool isSeparated = true)
        {
            // Fallback base date of 1 January of the current year. It is replaced only when
            // BASEDATE parses successfully.
            DateTime oBaseDate = new DateTime(DateTime.Now.Year, 1, 1);

            // A non-blank BASETIME is appended after a space, so the date text and the time text
            // are parsed together as one string.
            string sBaseDate = model.Timing.BASEDATE;
            if (!string.IsNullOrWhiteSpace(model.Timing.BASETIME))
                sBaseDate = sBaseDate + " " + model.Timing.BASETIME;

            DateTime oParsedDate;
            // TryParse uses the current culture, so the accepted date text depends on the
            // machine's settings. On failure the fallback date stays.
            if (DateTime.TryParse(sBaseDate, out oParsedDate))
                oBaseDate = oParsedDate;

            // TBEGIN is an offset in days from the base date. The end adds NTC * TREF seconds
            // converted to days, so NTC = 48 with TREF = 3600 gives 172800 s, which is 2 days
            // after the start.
            DateTime oStartDate = oBaseDate.AddDays(model.Timing.TBEGIN);
            DateTime oEndDate = oStartDate.AddDays((model.Timing.NTC * model.Timing.TREF) / 86400d);

            StringWriter oStrWriter = new StringWriter();

            WriteReportHeader(oStrWriter, "Timing Report", isSeparated);

            oStrWriter.WriteLine("<table>");
            WriteTableCategoryRow(oStrWriter, "General");
            WriteTableRow(oStrWriter, "Start Day", model.Timing.TBEGIN.ToString(), true);
            WriteTableRow(oStrWriter, "Number of Intervals", model.Timing.NTC.ToString(), true);
            // TREF is in seconds and is shown in hours, so 3600 prints as 1.
            WriteTableRow(oStrWriter, "Interval Length (hr)", (model.Timing.TREF / 3600d).ToString(), true);
            // This row formats Timing.DateBase directly; the oBaseDate parsed above feeds only the
            // start and end rows.
            WriteTableRow(oStrWriter, "Base Date", model.Timing.DateBase.ToString(StringConstants.FormatDateTime), true);
            WriteTableRow(oStrWriter, "Start Date", oStartDate.ToString(StringConstants.FormatDateTime), true);
            WriteTableRow(oStrWriter, "End Date", oEndDate.ToString(StringConstants.FormatDateTime), true);
            // A positive DTSSFAC adds the scaling, ramp-up and step-limit rows. Zero or negative
            // shows only the time step, and both branches write the same category and time step
            // row first.
            if (model.Timing.DTSSFAC > 0)
            {
                WriteTableCategoryRow(oStrWriter, "Hydrodynamics");
                WriteTableRow(oStrWriter, "Hydrodynamic Time Step", model.Timing.TimeStep.ToString(), true);
                WriteTableRow(oStrWriter, "Scaling factor from hydro timestep", model.Timing.DTSSFAC.ToString(), true);
                WriteTableRow(oStrWriter, "Ramp-up time", model.Timing.NRAMPUP.ToString(), true);
                WriteTableRow(oStrWriter, "Ramp-up factor", model.Timing.DTSSDHDT.ToString(), true);
                WriteTableRow(oStrWriter, "Steps to start ramp up", model.Timing.NUPSTEP.ToString(), true);
                WriteTableRow(oStrWriter, "Model time step limit", model.Timing.DTMAX.ToString(), true);
            }
            else
            {
                WriteTableCategoryRow(oStrWriter, "Hydrodynamics");
                WriteTableRow(oStrWriter, "Hydrodynamic Time Step", model.Timing.TimeStep.ToString(), true);
            }

            oStrWriter.WriteLine("</table>");

            if (isSeparated)
                WriteReportFooter(oStrWriter);
            else
                oStrWriter.WriteLine("<hr />");

            return oStrWriter.ToString();
        }


        /// <summary>
        /// Report linkage information
        /// </summary>
        /// <param name="model">Model</param>
        /// <param name="isSeparated">Whether to report every section seperately</param>
        /// <returns>The report in Html format</returns>
        public static string LinkageReport(Model model, bool isSeparated = true)
        {
            StringWriter oStrWriter = new StringWriter();

            WriteReportHeader(oStrWriter, "Linkage Report", isSeparated);

            oStrWriter.WriteLine("<table>");
            WriteTableCategoryRow(oStrWriter, "General");

            // A positive ISPPH opens the whole post-processing block. Otherwise only a "No" row is
            // written, and the sediment and water-quality rows are skipped even when those modules
            // are on.
            if (model.Linkage.ISPPH > 0)
            {
                WriteTableRow(oStrWriter, "Post Processing", "Yes", true);
                WriteTableRow(oStrWriter, "Linkage Interval, min", model.Linkage.Linkage_Minutes.ToString(), true);

                // Sediment rows appear only when the model has sediment switched on; with it off
                // no sediment row is written at all.
                if (model.IsSedimentOn)
                {
                    if (model.Linkage.ISBEXP > 0)
                    {
                        WriteTableRow(oStrWriter, "Sediment Bed Model", "Yes", true);
                        // The interval is ISBEXP multiples of the linkage interval, so ISBEXP = 4
                        // with 15 minutes gives 60.
                        float fBedInterval = model.Linkage.ISBEXP * model.Linkage.Linkage_Minutes;
                        WriteTableRow(oStrWriter, "Sediment Bed Model Interval, min", fBedInterval.ToString(), true);
                    }
                    else
                    {
                        WriteTableRow(oStrWriter, "Sediment Bed Model", "No", true);
                    }
                }

                if (model.IsWaterQualityOn)
                {
                    // WQModule and RPEM are checked for null before NRPEMEE is read. A null
                    // module, or a count of zero or less, reports "No".
                    if (model.WQModule != null && model.WQModule.RPEM != null && model.WQModule.RPEM.NRPEMEE > 0)
                    {
                        WriteTableRow(oStrWriter, "Wind Driven Benthic Re-Suspension Model", "Yes", true);
                        float fWINDInterval = model.WQModule.RPEM.NRPEMEE * model.Linkage.Linkage_Minutes;
                        // F4 prints four decimals, so 60 becomes "60.0000".
                        WriteTableRow(oStrWriter, "Wind Driven Benthic Re-Suspension Model Interval, min", fWINDInterval.ToString("F4"), true);
                    }
                    else
                    {
                        WriteTableRow(oStrWriter, "Wind Driven Benthic Re-Suspension Model", "No", true);
                    }

                    // A negative ISSDBIN switches this on, and its magnitude gives the multiple,
                    // so -2 with 30 minutes yields 60. Zero or a positive value reports "No", as
                    // does a null SD or WQModule.
                    if (model.WQModule != null && model.WQModule.SD != null && model.WQModule.SD.ISSDBIN<0)
                    {
                        WriteTableRow(oStrWriter, "Bed Boundary for Inorganic Silt and DO", "Yes", true);
                        double dSDInterval =Math.Abs(model.WQModule.SD.ISSDBIN) * model.Linkage.Linkage_Minutes;
                        WriteTableRow(oStrWriter, "Bed Boundary for Inorganic Silt and DO Model Interval, min", dSDInterval.ToString("F4"), true);
                    }
                    else
                    {
                        WriteTableRow(oStrWriter, "Bed Boundary for Inorganic Silt and DO", "No", true);
                    }
                }
            }
            else
            {
                WriteTableRow(oStrWriter, "Post Processing", "No", true);
            }

            WriteTableCategoryRow(oStrWriter, "Data Output");
            // A positive NCDFOUT labels the output as netCDF, otherwise as binary; both branches
            // write the same value text.
            if (model.NetCDF.NCDFOUT > 0)
                WriteTableRow(oStrWriter, "Data Output (netCDF)", "Hydrodynamic and Sediment/WQ", true);
            else
                WriteTableRow(oStrWriter, "Data Output (Binary)", "Hydrodynamic and Sediment/WQ", true);

            WriteTableCategoryRow(oStrWriter, "WASP");
            // A positive ISWASP reports "Yes", and zero or negative reports "No".
            if (model.HydroModule.ISWASP > 0)
                WriteTableRow(oStrWriter, "Generate WASP input", "Yes", true);
            else
                WriteTableRow(oStrWriter, "Generate WASP input", "No", true);

            oStrWriter.WriteLine("</table>");
            // Same closing rule as the other reports: a footer when standalone, a rule when
            // combined.
            if (isSeparated)
                WriteReportFooter(oStrWriter);
            else
                oStrWriter.WriteLine("<hr />");

            return oStrWriter.ToString();
        }
    }
}
