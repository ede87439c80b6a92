using System;
using System.Collections.Generic;
using System.IO;

namespace EVRALIX.EFDC
{
	/// <summary>
	/// Classes used to create preformatted Initial Condition reports
	/// </summary>
	public static partial class Report
	{
		/// <param name="isSeparated">If true, the text will be separated so it can be placed in their own edit controls rather than all inside one (ie i don't want it to have html or be full page width)</param>
		public static string ICReport_Bathymetry(Model model, bool isSeparated = true)
		{
			if (model == null || model.Grid == null)
				return string.Empty;

			// Stats must be recomputed before it is read, since the table reads Stats[2, *]
			// directly and would otherwise show stale values.
			model.Grid.GridStatistics();

			// Stats hold base units; FromBase converts them for display only, so English models
			// show feet and all others show meters.
			UnitLength unitLength;
			if (model.Units == UnitSystem.English)
				unitLength = new UnitLengthFoot();
			else
				unitLength = new UnitLengthMeter();

			// GridStatistics can leave NaN or the double extremes in the bathymetry stats when no
			// cell contributes a value, so each one is reset to 0 here so the table prints 0.0
			// rather than NaN or a huge number.
			if (double.IsNaN(model.Grid.Stats[2, 0]))
				model.Grid.Stats[2, 0] = 0;
			// Stats[2, 1] is printed as the maximum, so a leftover double.MaxValue would show as a
			// huge value; it is reset to 0.
			if (model.Grid.Stats[2, 1] == double.MaxValue)
				model.Grid.Stats[2, 1] = 0;
			// Stats[2, 2] is printed as the average, and a leftover double.MinValue is reset to 0
			// in the same way.
			if (model.Grid.Stats[2, 2] == double.MinValue)
				model.Grid.Stats[2, 2] = 0;

			StringWriter report = new StringWriter();
			WriteReportHeader(report, "Bathymetry", isSeparated);
			report.WriteLine("<table class=\"table\"><tbody>");
			WriteTableRow(report, "Minimum (" + unitLength.Abbr + ")", unitLength.FromBase(model.Grid.Stats[2, 0]).ToString("0.0"), true);
			WriteTableRow(report, "Maximum (" + unitLength.Abbr + ")", unitLength.FromBase(model.Grid.Stats[2, 1]).ToString("0.0"), true);
			WriteTableRow(report, "Average (" + unitLength.Abbr + ")", unitLength.FromBase(model.Grid.Stats[2, 2]).ToString("0.0"), true);
			WriteTableRow(report, "Constant", (model.TopoFlag > 0) ? "No" : "Yes", true);
			report.WriteLine("</tbody></table>");

			// A separated report gets its own footer; an inline one gets only a line break so the
			// next report follows on.
			if (isSeparated) WriteReportFooter(report);
			else report.WriteLine("<br/>");
			return report.ToString();
		}

		/// <param name="isSeparated">If true, the text will be separated so it can be placed in their own edit controls rather than all inside one (ie i don't want it to have html or be full page width)</param>
		public static string ICReport_WaterDepth(Model model, bool isSeparated = true)
		{
			if (model == null || model.Grid == null)
				return string.Empty;

			model.Grid.GridStatistics();

			UnitLength unitLength;
			if (model.Units == UnitSystem.English)
				unitLength = new UnitLengthFoot();
			else
				unitLength = new UnitLengthMeter();

			StringWriter report = new StringWriter();
			WriteReportHeader(report, "Water Depth", isSeparated);
			report.WriteLine("<table class=\"table\"><tbody>");
			// Row order follows the labels, not the index order: Stats[4, *] feeds the WDC rows
			// and Stats[3, *] the WDV rows, each as average, max, min.
			WriteTableRow(report, "Average WDC (" + unitLength.Abbr + ")", unitLength.FromBase(model.Grid.Stats[4, 0]).ToString("0.0"), true);
			WriteTableRow(report, "Max WDC (" + unitLength.Abbr + ")", unitLength.FromBase(model.Grid.Stats[4, 1]).ToString("0.0"), true);
			WriteTableRow(report, "Min WDC (" + unitLength.Abbr + ")", unitLength.FromBase(model.Grid.Stats[4, 2]).ToString("0.0"), true);
			WriteTableRow(report, "Average WDV (" + unitLength.Abbr + ")", unitLength.FromBase(model.Grid.Stats[3, 0]).ToString("0.0"), true);
			WriteTableRow(report, "Max WDV (" + unitLength.Abbr + ")", unitLength.FromBase(model.Grid.Stats[3, 1]).ToString("0.0"), true);
			WriteTableRow(report, "Min WDV (" + unitLength.Abbr + ")", unitLength.FromBase(model.Grid.Stats[3, 2]).ToString("0.0"), true);
			report.WriteLine("</tbody></table>");

			if (isSeparated) WriteReportFooter(report);
			else report.WriteLine("<br/>");

			return report.ToString();
		}

		/// <param name="isSeparated">If true, the text will be separated so it can be placed in their own edit controls rather than all inside one (ie i don't want it to have html or be full page width)</param>
		public static string ICReport_Roughness(Model model, bool isSeparated = true)
		{
			if (model == null || model.Grid == null)
				return string.Empty;

			model.Grid.GridStatistics();

			// The array is sized from LC and filled one entry per cell in enumeration order, so
			// Cells must yield no more than LC items or the write past the end throws.
			float[] ics = new float[model.Grid.LC];
			int i = 0;
			foreach(var cell in model.Grid.Cells)
			{
				ics[i] = cell.Rough;
				i++;
			}
			// The areal average is computed from the roughness copy, and the rows below read
			// Stats[5, *] as average, max, min.
			model.Grid.ComputeArealAverage(ics);

			ReportTable rpt = new ReportTable("Roughness", isSeparated);
			string ictype = "";
			// Any ICALTB value other than 0, 1 or 2 leaves the Option row blank.
			switch(model.HydroModule.ICALTB)
			{
				case 0: ictype = "Variable ice thickness"; break;
				case 1: ictype = "Constant ice thickness"; break;
				case 2: ictype = "Ice coverage"; break;
			}

			rpt.WriteTableRow("Option", ictype, true);
			// Values are rounded to 6 decimals and printed with the default format, unlike the
			// fixed "0.0" used in the other reports.
			rpt.WriteTableRow("Average", Math.Round(model.Grid.Stats[5, 0], 6).ToString(), true);
			rpt.WriteTableRow("Max", Math.Round(model.Grid.Stats[5, 1], 6).ToString(), true);
			rpt.WriteTableRow("Min", Math.Round(model.Grid.Stats[5, 2], 6).ToString(), true);
			rpt.WriteTableRow("Constant", (model.RoughnessFlag > 0) ? "No" : "Yes", true);

			return rpt.Content;
		}
		/// <param name="isSeparated">If true, the text will be separated so it can be placed in their own edit controls rather than all inside one (ie i don't want it to have html or be full page width)</param>
		public static string ICReport_Salinity(Model model, bool isSeparated = true)
		{
			if (model == null || model.SaltModule == null)
				return string.Empty;

			// This stays all zeros unless salinity is on (ISTOPT[1] > 0) and an IC exists, so a
			// disabled module still shows a table of 0.0 values.
			float[] aicavg = new float[3];

			SalinityModule module = model.SaltModule;
			if (model.ISTOPT[1] > 0 && module.IC != null)
			{
				module.Statistics(module.IC);
				// Only the first IC entry is averaged; index 0 is the column average, 1 the
				// minimum and 2 the maximum.
				aicavg = module.WCAverage(module.IC[0]);
			}

			string format = "0.0";

			StringWriter report = new StringWriter();
			WriteReportHeader(report, "Salinity", isSeparated);

			report.WriteLine("<table class=\"table\"><tbody>");

			WriteTableRow(report, "Water column average", aicavg[0].ToString(format), true);

			WriteTableRow(report, "Minimum", aicavg[1].ToString(format), true);

			WriteTableRow(report, "Maximum", aicavg[2].ToString(format), true);

			report.WriteLine("</tbody></table>");
			if (isSeparated) WriteReportFooter(report);
			else report.WriteLine("<br/>");
			return report.ToString();
		}
		/// <param name="isSeparated">If true, the text will be separated so it can be placed in their own edit controls rather than all inside one (ie i don't want it to have html or be full page width)</param>
		public static string ICReport_WQ(Model model, bool isSeparated = true)
		{
			if (model == null || model.WQModule == null)
				return string.Empty;

			WaterQualityModule module = model.WQModule;
			string html = "0.0";
			string html3 = html;
			StringWriter report = new StringWriter();
			WriteReportHeader(report, "Water Quality", isSeparated);

			report.WriteLine("<table class=\"table\"><tbody>");
			// IWQICI == 0 selects a single value per class; any other value selects a table with
			// minimum, maximum and average columns.
			bool isAbs = model.WQModule.IWQICI == 0;

			if (isAbs)
				WriteTableCategoryRow(report, "Value");
			else
				WriteTableCategoryRow(report, "Average grid values");

			// ICStats must be filled before the non-absolute branch indexes it below.
			module.Statistics(module.IC);

			string rows = "";
			if (isAbs)
			{
				html3 = "<tr class=\"formatted\"><td>{0}: {1}</td><td>{2}</td></tr>";
				rows = string.Format("<tr class=\"richtabletitle\"><td>State</td><td>Parameter</td><td>Initial Condition</td></tr>");
			}
			else
			{
				html3 = "<tr class=\"formatted\"><td>{0}: {1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>";
				rows = string.Format("<tr class=\"richtabletitle\"><td class=\"texttable\">State</td><td class=\"texttable\">Parameter</td><td class=\"texttable\">Minimum</td><td class=\"texttable\">Maximum</td><td class=\"texttable\">Average</td></tr>");
			}

			// num counts rows across the water quality, phytoplankton and zooplankton classes, so
			// it gives both the displayed row number and the ICStats index for the later groups.
			int num = 0;

			for (int i = 0; i < module.Classes.Count; i++)
			{
				if (isAbs)
				{
					rows += string.Format(html3, i + 1, module.Classes[i].ToString(), module.Classes[i].IC);
				}
				else
				{
					// A class beyond the end of ICStats is skipped, but num still advances, so the
					// numbering stays continuous.
					if (i < module.ICStats.Length)
						rows += string.Format(html3, i + 1, module.Classes[i].ToString(), module.ICStats[i][0], module.ICStats[i][1], module.ICStats[i][2]);
				}
				num++;
			}

			if (model.PhytoModule != null && model.PhytoModule.Classes != null)
			{
				for (int i = 0; i < model.PhytoModule.Classes.Count; i++)
				{
					PhytoplanktonClass phyto = model.PhytoModule.Classes[i];

					if (isAbs)
					{
						rows += string.Format(html3, num + 1, phyto.NameWithUnits(), phyto.IC);
					}
					else
					{
						// The guard tests i, but the lookup uses num, which is already past the
						// water quality classes, so the two indices differ here.
						if(i < module.ICStats.Length)
							rows += string.Format(html3, num + 1, phyto.NameWithUnits(), module.ICStats[num][0], module.ICStats[num][1], module.ICStats[num][2]);
					}

					num++;
				}
			}

			if(model.ZoopModule != null && model.ZoopModule.Classes != null)
			{
				for(int i = 0; i < model.ZoopModule.Classes.Count; i++)
				{
					ZooplanktonClass zoop = model.ZoopModule.Classes[i];
					if (isAbs)
					{
						rows += string.Format(html3, num + 1, zoop.NameWithUnits(), zoop.IC);
					}
					else
					{
						if(i < module.ICStats.Length)
							rows += string.Format(html3, num + 1, zoop.NameWithUnits(), module.ICStats[num][0], module.ICStats[num][1], module.ICStats[num][2]);
					}

					num++;
				}
			}
			// The closing tag is appended to the row string, so the table is written in one call
			// after all three groups.
			rows += "</tbody></table>";
			report.WriteLine(rows);
			if (isSeparated) WriteReportFooter(report);
			else report.WriteLine("<br/>");
			return report.ToString();
		}

		/// <param name="isSeparated">If true, the text will be separated so it can be placed in their own edit controls rather than all inside one (ie i don't want it to have html or be full page width)</param>
		public static string ICReport_Temperature(Model model, bool isSeparated = true)
		{
			if (model == null || model.TempModule == null)
				return string.Empty;

			model.TempModule.Statistics(model.TempModule.IC);

			UnitTemperature unitTemp;
			// Temperature stats are kept in base units and converted for display, as Fahrenheit
			// for English models and Celsius otherwise.
			if (model.Units == UnitSystem.English)
				unitTemp = new UnitTemperatureFahrenheit();
			else
				unitTemp = new UnitTemperatureCelsius();

			StringWriter report = new StringWriter();
			WriteReportHeader(report, "Temperature", isSeparated);
			report.WriteLine("<table class=\"table\"><tbody>");
			// The first ICStats entry is read as average, min, max, shown with three decimals.
			WriteTableRow(report, "Average (" + unitTemp.Abbr + ")", unitTemp.FromBase(model.TempModule.ICStats[0][0]).ToString("0.000"), true);
			WriteTableRow(report, "Min (" + unitTemp.Abbr + ")", unitTemp.FromBase(model.TempModule.ICStats[0][1]).ToString("0.000"), true);
			WriteTableRow(report, "Max (" + unitTemp.Abbr + ")", unitTemp.FromBase(model.TempModule.ICStats[0][2]).ToString("0.000"), true);
			report.WriteLine("</tbody></table>");

			if (isSeparated) WriteReportFooter(report);
			else report.WriteLine("<br/>");

			return report.ToString();
		}
		/// <param name="isSeparated">If true, the text will be separated so it can be placed in their own edit controls rather than all inside one (ie i don't want it to have html or be full page width)</param>
		public static string ICReport_Dye(Model model, bool isSeparated = true)
		{
			if (model == null || model.DyeModule == null)
				return string.Empty;

			model.DyeModule.Statistics(model.DyeModule.IC);

			// Statistics is called just above, so ICStats is current when the shared class table
			// is built.
			string tablehtml = model.DyeModule == null ? "" : Report.ClassICStatistics<DyeClass>(model.DyeModule, "Dye List", "<tr><td colspan=\"2\"><b>{0}</b></td><td>{1}</td></tr>", model.DyeModule.ICStats, model.DyeModule.Classes, model.IsDyeOn, true);

			StringWriter report = new StringWriter();
			WriteReportHeader(report, "Dye", isSeparated);
			report.WriteLine(tablehtml);
			if (isSeparated) WriteReportFooter(report);
			else report.WriteLine("<br/>");

			return report.ToString();
		}
		/// <param name="isSeparated">If true, the text will be separated so it can be placed in their own edit controls rather than all inside one (ie i don't want it to have html or be full page width)</param>
		public static string ICReport_ToxicWC(Model model, bool isSeparated = true)
		{
			if (model == null || model.ToxicModule == null)
				return string.Empty;

			model.ToxicModule.Statistics(model.ToxicModule.IC);

			string tablehtml = model.ToxicModule == null ? "" : Report.ClassICStatistics<ToxicClass>(model.ToxicModule, "Toxic List", "<tr><td colspan=\"2\"><b>{0}</b></td><td>{1}</td></tr>", model.ToxicModule.ICStats, model.ToxicModule.Classes, model.IsToxicsOn, true);

			StringWriter report = new StringWriter();
			Report.WriteReportHeader(report, "Toxics", isSeparated);
			report.WriteLine(tablehtml);
			if (isSeparated) WriteReportFooter(report);
			else report.WriteLine("<br/>");

			return report.ToString();
		}
	}
}
