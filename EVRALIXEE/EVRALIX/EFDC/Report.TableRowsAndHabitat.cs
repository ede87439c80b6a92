/*
 * Builds HTML report text for a model: a general report, three habitat reports, and helpers for
 * table rows, category rows, an error block and the closing footer. Each report method writes into
 * its own StringWriter: WriteReportHeader first, then one or more tables, then either the full
 * footer or a lone closing div depending on isSeparated, and returns the text. The habitat reports
 * read model.HabitatModule, start from a shared summary table whose rows depend on nHab being
 * nonzero, and then loop up to nHab over criteria or HSC arrays.
 */
using System;
using System.Linq;
using System.IO;

namespace EVRALIX.EFDC
{
    public static partial class Report
    {
        /// <summary>
        /// Closes the div, body and html elements, then writes HTML comments after the html element
        /// with the application base directory, the ProdRelease build string and the local time,
        /// followed by label-only lines.
        /// </summary>
        public static void WriteReportFooter(StringWriter sw)
        {
            sw.WriteLine("</div>");
            sw.WriteLine("</body>");
            sw.WriteLine("</html>");
            sw.WriteLine("<!-- PATH: {0} -->", AppDomain.CurrentDomain.BaseDirectory);
            sw.WriteLine("<!-- ");
            sw.WriteLine("Build: " + Report.ProdRelease + " - ");
            sw.WriteLine("NTCS:");
            sw.WriteLine("DT:");
            sw.WriteLine("Time: {0}", DateTime.Now);
            sw.WriteLine("Run:");
            sw.WriteLine("USER:");
            sw.WriteLine("MACHINE:");
            sw.WriteLine("OS:");
            sw.WriteLine("-->");
        }

        /// <summary>
        /// Returns the same three-cell row that WriteTableRow writes, so any change to the markup
        /// must be made in both. Placeholders: {0} is the caption, {1} the value, {2} and {3} the
        /// optional bold tags. For example, ("Run ID", "A1", true) gives a value cell of
        /// &lt;b&gt;A1&lt;/b&gt;, and with bold false both tags are empty strings.
        /// </summary>
        public static string TableRow(string caption, string value, bool bold = false)
        {
            return string.Format("<tr>\r\n <td class=\"tableCaption\">{0}</td>\r\n <td>{2}{1}{3}</td>\r\n <td></td>\r\n</tr>", caption, value, bold ? "<b>" : "", bold ? "</b>" : "");
        }

        /// <summary>
        /// Writes the row straight to the writer instead of returning it; the third cell is always
        /// empty.
        /// </summary>
        public static void WriteTableRow(StringWriter sw, string caption, string value, bool bold = false)
        {
            sw.WriteLine("<tr>\r\n <td class=\"tableCaption\">{0}</td>\r\n <td>{2}{1}{3}</td>\r\n <td></td>\r\n</tr>", caption, value, bold ? "<b>" : "", bold ? "</b>" : "");
        }

        /// <summary>
        /// The colspan of 3 matches the three cells produced by TableRow and WriteTableRow, so the
        /// caption spans a whole row.
        /// </summary>
        public static void WriteTableCategoryRow(StringWriter sw, string caption)
        {
            sw.WriteLine("<tr><td colspan=\"3\" class=\"cat\">{0}</td></tr>", caption);
        }

        /// <summary>
        /// Wraps the message in a ReportTable titled "Error" and returns that table's Content
        /// instead of writing to a StringWriter.
        /// </summary>
        public static string ErrorReport(string message)
        {
            var rpt = new ReportTable("Error", true);
            rpt.Append(message);
            return rpt.Content;
        }

        /// <summary>
        /// Standalone output (isSeparated true) ends with the full footer, while embedded output
        /// only closes the div. Both paths close exactly one div.
        /// </summary>
        public static string HabitatReport(Model model, bool isSeparated = true)
        {
            StringWriter sw = new StringWriter();
            var hab = model.HabitatModule;
            WriteReportHeader(sw, "Habitat Report", isSeparated);
            sw.WriteLine("<table>");
            // When nHab is zero the row shows "N" whatever HabitatRun holds, and the next row
            // shows "Untimed".
            WriteTableRow(sw, "Has Habitat module been run", hab.nHab != 0 ? hab.HabitatRun : "N", true);
            // HabStart and HabEnd are read as day offsets from Timing.DateBase. For example, a
            // HabStart of 10.5 shows a date ten days and twelve hours after DateBase.
            WriteTableRow(sw, "Habitat start/end times", hab.nHab != 0 ? string.Format("Times: {0} to {1} - Dates {2} to {3}", hab.HabStart, hab.HabEnd, model.Timing.DateBase.AddDays(hab.HabStart), model.Timing.DateBase.AddDays(hab.HabEnd)) : "Untimed", true);
            WriteTableRow(sw, "Onmi Input", string.IsNullOrEmpty(hab.HSCIndexFile) ? "No Input file" : hab.HSCIndexFile, true);
            WriteTableRow(sw, "Sub-Domain Input", string.IsNullOrEmpty(hab.HabitatSubDomainFile) ? "No Input file" : hab.HabitatSubDomainFile, true);
            sw.WriteLine("</table>");
            WriteTableCategoryRow(sw, "Hydraulic Parameters");
            sw.WriteLine("<table>");
            sw.WriteLine("<tr><th>Parameter</th><th>unit</th><th>Range</th><th>Layer</th></tr>");
            // The loop runs nHab times, but the guard below skips every index when HabitatCriteria
            // is null and any index past its length, so a short array yields fewer rows and no
            // exception.
            for (var i = 0; i < hab.nHab; i++)
            {
                if (hab.HabitatCriteria != null && i < hab.HabitatCriteria.Length)
                {
                    var crit = hab.HabitatCriteria[i];
                    sw.WriteLine("<tr><td>{0}</td><td>{1}</td><td>{2} to {3}</td><td>{4}</td></tr>", crit.Par.Name, crit.Par.DisplayUnits.Abbr, crit.vMin, crit.vMax, crit.Layer);
                }
            }
            sw.WriteLine("</table>");
            WriteTableCategoryRow(sw, "WQ Parameters");
            sw.WriteLine("<table>");
            sw.WriteLine("<tr><th>Parameter</th><th>unit</th><th>SI Curve</th><th>Layer</th></tr>");
            for (var i = 0; i < hab.nHab; i++)
            {
                // Indices at or beyond HabHSC.Length are skipped, so only min(nHab, HabHSC.Length)
                // rows appear.
                if (i < hab.HabHSC.Length)
                {
                    var hsc = hab.HabHSC[i];
                    // The SI Curve cell holds whatever hab.Curve returns for this entry's HSC
                    // value.
                    sw.WriteLine(@"<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td></tr>", hsc.Par.Name, hsc.Par.DisplayUnits.Abbr, hab.Curve(hsc.HSC), hsc.Layer);
                }
            }
            sw.WriteLine("</table>");
            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine("</div>");
            }
            return sw.ToString();
        }

        /// <summary>
        /// Uses the same summary rows as HabitatReport, with "No Config file" as the empty-index
        /// wording. Each HSC entry then adds a category row, a Layer row and a link to an input
        /// file. All rows stay inside the single table opened below.
        /// </summary>
        public static string HabitatSCReport(Model model, bool isSeparated = true)
        {
            var sw = new StringWriter();
            var hab = model.HabitatModule;
            WriteReportHeader(sw, "Habitat SIConfig Report", isSeparated);
            sw.WriteLine("<table>");
            WriteTableRow(sw, "Has Habitat Model been run", hab.nHab != 0 ? hab.HabitatRun : "N", true);
            WriteTableRow(sw, "Habitat start/end times", hab.nHab != 0 ? string.Format("Times: {0} to {1} - Dates {2} to {3}", hab.HabStart, hab.HabEnd, model.Timing.DateBase.AddDays(hab.HabStart), model.Timing.DateBase.AddDays(hab.HabEnd)) : "Untimed", true);
            WriteTableRow(sw, "Onmi Input", string.IsNullOrEmpty(hab.HSCIndexFile) ? "No Config file" : hab.HSCIndexFile, true);
            WriteTableRow(sw, "Sub-Domain Input", string.IsNullOrEmpty(hab.HabitatSubDomainFile) ? "No Input file" : hab.HabitatSubDomainFile, true);

            for (var i = 0; i < hab.nHab; i++)
            {
                if (i < hab.HabHSC.Length)
                {
                    var hsc = hab.HabHSC[i];
                    // The entry's Desc serves both as the category caption and as the file name
                    // for the link further down.
                    WriteTableCategoryRow(sw, @hsc.Desc);
                    WriteTableRow(sw, "Layer", hsc.Layer.ToString(), true);

                    // Formatting with "{0}" passes Desc through unchanged, and a null Desc becomes
                    // an empty string.
                    var path = string.Format(@"{0}", hsc.Desc);
                    // Joins the work path, a fixed "Habitat" folder and Desc. For example, work
                    // path run and Desc depth.csv give run\Habitat\depth.csv.
                    string file = System.IO.Path.Combine(model.WorkPath, "Habitat", path);
                    sw.WriteLine("<tr><td colspan=\"3\"><a href=\"file:///{0}\">Open input file</a></td></tr>", file);
                }
            }
            sw.WriteLine("</table>");

            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine("</div>");
            }
            return sw.ToString();
        }

        /// <summary>
        /// Unlike the other habitat reports, this summary has no HSC index file row, and it uses
        /// one criteria table with season-range column headings.
        /// </summary>
        public static string HabitatCLReport(Model model, bool isSeparated = true)
        {
            StringWriter sw = new StringWriter();
            var hab = model.HabitatModule;
            WriteReportHeader(sw, "Habitat (Classic) Report", isSeparated);
            sw.WriteLine("<table>");
            WriteTableRow(sw, "Has Habitat module been run", hab.nHab != 0 ? hab.HabitatRun : "N", true);
            WriteTableRow(sw, "Habitat start/end times", hab.nHab != 0 ? string.Format("Times: {0} to {1} - Dates {2} to {3}", hab.HabStart, hab.HabEnd, model.Timing.DateBase.AddDays(hab.HabStart), model.Timing.DateBase.AddDays(hab.HabEnd)) : "Untimed", true);
            WriteTableRow(sw, "Sub-Domain Input", string.IsNullOrEmpty(hab.HabitatSubDomainFile) ? "No Input file" : hab.HabitatSubDomainFile, true);
            sw.WriteLine("</table>");

            sw.WriteLine("<table>");
            sw.WriteLine("<tr><th>Parameter</th><th>1st Season Range</th><th>2nd Season Range</th><th>3rd Season Range</th></tr>");
            for (var i = 0; i < hab.nHab; i++)
            {
                if (hab.HabitatCriteria != null && i < hab.HabitatCriteria.Length)
                {
                    var crit = hab.HabitatCriteria[i];
                    // The four cells receive, in order, the parameter name, its unit abbreviation,
                    // vMin and vMax.
                    sw.WriteLine("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td></tr>", crit.Par.Name, crit.Par.DisplayUnits.Abbr, crit.vMin, crit.vMax, crit.Layer);
                }
            }
            sw.WriteLine("</table>");
            // Closes the report the same way as the other habitat reports: the full footer when
            // standalone, otherwise just the div.
            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine("</div>");
            }
            return sw.ToString();
        }

        public static string GeneralReport(Model model, bool isSeparated = true)
        {
            UnitArea areaUnits;
            UnitLength lengthUnits;
            // English units report area in acres and lengths in miles. Every other unit system
            // uses square kilometres and metres. FromBase converts the grid's stored values into
            // the chosen unit.
            if (model.Units == UnitSystem.English)
            {
                areaUnits = new UnitAreaAcre();
                lengthUnits = new UnitLengthMile();
            }
            else
            {
                areaUnits = new UnitAreaSqKilometer();
                lengthUnits = new UnitLengthMeter();
            }
            StringWriter sw = new StringWriter();
            WriteReportHeader(sw, "General Report", isSeparated);
            sw.WriteLine("<table>");
            WriteTableRow(sw, "Run ID", model.RunID, true);
            WriteTableRow(sw, "Run title", model.RunTitle, true);
            WriteTableRow(sw, "Project title", model.ProjectTitle, true);
            WriteTableRow(sw, "C2DWorkPath", model.WorkPath, true);
            // Directory.GetCurrentDirectory gives the process's current directory, which can
            // differ from the model's WorkPath shown in the row above.
            WriteTableRow(sw, "CurrentPath", Directory.GetCurrentDirectory());  // Current Working Path
            // The timing row shows NTC, the time units, TBEGIN to TEND and the matching DateBegin
            // to DateEnd, all taken from model.Timing.
            WriteTableRow(sw, "Timing", string.Format("{0} @ {1} from {2} to {3} ({4} to {5})", model.Timing.NTC, model.Timing.TimeUnits, model.Timing.TBEGIN, model.Timing.TEND, model.Timing.DateBegin, model.Timing.DateEnd));
            // Grid extents and cell counts appear only in the standalone report. The embedded
            // report shows Run_Log under the "Number of Input files" caption instead.
            if (isSeparated)
            {
                // Area is given to two decimals, and width and height to one. For example, an area
                // of 12.345 in the chosen unit shows as 12.35.
                WriteTableRow(sw, "Model Area", string.Format("{0:0.00} {1}", areaUnits.FromBase(model.Grid.Area), areaUnits.Abbr));
                WriteTableRow(sw, "Model Width", string.Format("{0:0.0} {1}", lengthUnits.FromBase(model.Grid.Width), lengthUnits.Abbr));
                WriteTableRow(sw, "Model Height", string.Format("{0:0.0} {1}", lengthUnits.FromBase(model.Grid.Height), lengthUnits.Abbr));
                WriteTableRow(sw, "Layers", model.Grid.LC.ToString(), true);
                WriteTableRow(sw, "Cells in Y", model.Grid.JC.ToString(), true);
                WriteTableRow(sw, "Cells in X", model.Grid.IC.ToString(), true);
                WriteTableRow(sw, "Cell Counts", model.Grid.KC.ToString(), true);
                // The bed-layer count (model.KB) is listed only when a SedimentModule exists.
                if (model.SedimentModule != null)
                {
                    WriteTableRow(sw, "Bed layers", model.KB.ToString(), true);
                }
            }
            else
            {
                WriteTableRow(sw, "Number of Input files", model.Run_Log);
            }
            sw.WriteLine("</table>");
            if (isSeparated)
            {
                WriteReportFooter(sw);
            }
            else
            {
                sw.WriteLine("</div>");
            }

            return sw.ToString();
        }
    }
}
