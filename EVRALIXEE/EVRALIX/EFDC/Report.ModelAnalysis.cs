/*
 * Builds text for reports on a model: ModelAnalysisReport writes an HTML table of calibration
 * station counts, the simulation period, run statistics and habitat settings, and GetClassName
 * turns a parameter and its layer options into a short class label. The report goes into one
 * StringWriter in a fixed order. WriteReportHeader, WriteTableCategoryRow, WriteTableRow and
 * WriteReportFooter from the rest of the partial Report class emit the surrounding markup. Run
 * statistics are written from RunTitle, CPUDesc and CPUTime right after ReadTIMELOG is called on
 * TIMELOG.OUT in the model's work path. The zooplankton case of GetClassName also rewrites the
 * class option on the options object it is given.
 */
using System;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    public static partial class Report
    {
        #region EFDC Model Analysis Report
        /// <summary>
        /// Returns the whole report as one string. isSeparated is passed to the header and also
        /// decides the ending: true ends with WriteReportFooter, and false writes the closing table
        /// tags directly. model.HabitatModule is read without a null check, so it must be set.
        /// </summary>
        public static string ModelAnalysisReport(Model model, bool isSeparated = true)
        {
            var strWriter = new StringWriter();

            // Write Report header
            var groupName = "Model Analysis";
            WriteReportHeader(strWriter, groupName, isSeparated);

            strWriter.WriteLine(@"<thead>");
            WriteTableCategoryRow(strWriter, "Model Locations");
            // Each count includes only stations whose Use flag is set, so four time series
            // stations with one unused give 3.
            WriteTableRow(strWriter, "Calibration Time Series", model.CalTS.Where(sta => sta.Use).Count().ToString(), true);
            WriteTableRow(strWriter, "Calibration Control Points", model.CalCP.Where(sta => sta.Use).Count().ToString(), true);
            WriteTableRow(strWriter, "Calibration Vertical Profiles", model.CalVP.Where(sta => sta.Use).Count().ToString(), true);
            WriteTableRow(strWriter, "Calibration Horizontal Transects", model.CalHF.Where(sta => sta.Use).Count().ToString(), true);
            WriteTableRow(strWriter, "Calibration Mass Transport", model.CalFlux.Where(sta => sta.Use).Count().ToString(), true);
            WriteTableRow(strWriter, "Particle Tracking Locations", model.CalTrack.Where(sta => sta.Use).Count().ToString(), true);
            WriteTableCategoryRow(strWriter, "Creation Paths");
            // Both creation path rows always show a dash.
            WriteTableRow(strWriter, "BathySeg Path", "-", true);
            WriteTableRow(strWriter, "Grid Path", "-", true);

            WriteTableCategoryRow(strWriter, "Model Simulation Period");
            // Timing rows need a linkage and at least two saved result times. In every other case,
            // including a single saved time, the three timing rows show dashes and no run
            // statistics are written.
            if (model.Linkage != null)
            {
                if (model.Results != null && model.Results.Times != null && model.Results.Times.Length > 1)
                {
                    WriteTableRow(strWriter, "Simulation Time Steps", model.Results.Times.Length.ToString(), true);
                    // Result times are day offsets from Timing.DateBase, so a first time of 1.5
                    // prints as DateBase plus one day and twelve hours, in month/day/year
                    // hour:minute form.
                    WriteTableRow(strWriter, "Simulation Start Time", model.Timing.DateBase.AddDays(model.Results.Times[0]).ToString("MM/dd/yyyy HH:mm"), true);
                    WriteTableRow(strWriter, "Simulation End Time", model.Timing.DateBase.AddDays(model.Results.Times[model.Results.Times.Length - 1]).ToString("MM/dd/yyyy HH:mm"), true);
                    // ReadTIMELOG is called here, before RunTitle and the CPU arrays are read
                    // below, and only when the timing branch above was taken.
                    model.ReadTIMELOG(Path.Combine(model.WorkPath, "TIMELOG.OUT"), null);

                    WriteTableCategoryRow(strWriter, "Simulation Run Statistics");
                    WriteTableRow(strWriter, "Run Title", model.RunTitle, true);
                    if (model.CPUDesc != null && model.CPUTime != null)
                    {
                        // Entry 0 becomes an ordinary two-cell row still inside thead. This needs
                        // both arrays to be non-empty. The loop below also needs CPUTime to be at
                        // least as long as CPUDesc, because it indexes both with the same i.
                        WriteTableRow(strWriter, model.CPUDesc[0], model.CPUTime[0], true);
                        strWriter.WriteLine("</thead>");
                        strWriter.WriteLine("<tbody>");

                        var strCPUTime = @"";
                        // Row text builds up in strCPUTime and is written when the second check
                        // below matches. That happens at i = 3, 5, 7 and so on. The first
                        // write holds entries 1 to 3. Entry 3 is a time cell with no label, opened
                        // with its own row tag. After that, each write holds the pair i-1 and i,
                        // for example 4 and 5, then 6 and 7. Text left after the last entry is
                        // written once the loop ends.
                        for (var i = 1; i < model.CPUDesc.Length; i++)
                        {
                            // Entry 3 gets no label cell: only its time is written, after an
                            // opening row tag.
                            if (i == 3)
                            {
                                strCPUTime = strCPUTime + @"<tr><td>" + model.CPUTime[i] + @"</td>";
                            }
                            else
                            {
                                strCPUTime = strCPUTime + @"<td>" + model.CPUDesc[i] + @"</td><td>" + model.CPUTime[i] + @"</td>";
                            }
                            // add first column
                            if (i == 1 || (i - 2) % 2 == 0 && i > 2)
                            {
                                // This close tag is added at i = 1 and at every even i from 4 up,
                                // such as 4, 6 and 8. It ends the first pair of each later row,
                                // and i = 2 gets none.
                                strCPUTime += @"</tr>";
                            }
                            // add second column
                            if (i == 3 || (i - 3) % 2 == 0 && i > 4)
                            {
                                strCPUTime += @"</tr>";
                                strWriter.WriteLine(strCPUTime);
                                strCPUTime = @"";
                            }
                        }
                        // With six entries, i stops at 5, which writes its row, so nothing is left
                        // here. With five entries, i stops at 4, and the cells for entry 4 with
                        // their close tag are written here. With one entry the loop never runs.
                        if (strCPUTime != @"") strWriter.WriteLine(strCPUTime);
                        strWriter.WriteLine("</tbody>");
                    }
                }
                else
                {
                    WriteTableRow(strWriter, "Simulation Time Steps", "-", true);
                    WriteTableRow(strWriter, "Simulation Start Time", "-", true);
                    WriteTableRow(strWriter, "Simulation End Time", "-", true);
                }
            }
            else
            {
                WriteTableRow(strWriter, "Simulation Time Steps", "-", true);
                WriteTableRow(strWriter, "Simulation Start Time", "-", true);
                WriteTableRow(strWriter, "Simulation End Time", "-", true);
            }

            var habitatModule = model.HabitatModule;

            // Habitat File Information
            WriteTableCategoryRow(strWriter, "Habitat Information");
            strWriter.WriteLine(@"<tbody>");


            // When nHab is 0, the name and period rows show placeholder labels instead of model
            // values. The two file rows below test only for a null or empty file name, so they can
            // show a file even when nHab is 0.
            WriteTableRow(strWriter, "Habitat Analysis Name", (habitatModule.nHab != 0) ? habitatModule.HabitatRun : "Analysis Name", true);
            // HabStart and HabEnd are printed as raw numbers and also as dates, by adding them as
            // days to DateBase. For example, 10 and 40 print as 10 and 40, each followed in
            // brackets by DateBase plus that many days.
            WriteTableRow(strWriter, "Period of Analysis",
                (habitatModule.nHab != 0)
                    ? string.Format("{0} ({2:MM/dd/yyyy}) to {1} ({3:MM/dd/yyyy})",
                        habitatModule.HabStart, habitatModule.HabEnd,
                        model.Timing.DateBase.AddDays(habitatModule.HabStart), model.Timing.DateBase.AddDays(habitatModule.HabEnd))
                    : "Analysis Period", true);
            WriteTableRow(strWriter, "HSI Criteria File", (string.IsNullOrEmpty(habitatModule.HSCIndexFile)) ? "Criteria File" : habitatModule.HSCIndexFile, true);
            WriteTableRow(strWriter, "Subdomain Flag File", (string.IsNullOrEmpty(habitatModule.HabitatSubDomainFile)) ? "Subdomain File" : habitatModule.HabitatSubDomainFile, true);

            strWriter.WriteLine(@"</tbody>");

            // Habitat Suitable Criteria Table
            WriteTableCategoryRow(strWriter, "Habitat Suitable Information");
            strWriter.WriteLine(@"<tbody>");
            strWriter.WriteLine(@"<tr>");
            strWriter.WriteLine(
                @"<td colspan=""2""><strong>Parameter Name</strong></td><td align=""center""><strong>Min Criteria</strong></td><td align=""center""><strong>Max Criteria</strong></td><td align=""center""><strong>Layer</strong></td>");
            strWriter.WriteLine(@"</tr>");
            for (var i = 0; i < habitatModule.nHab; i++)
            {
                // A missing criteria array, or one shorter than nHab, skips those rows instead of
                // throwing, so the table can have fewer rows than nHab.
                if (habitatModule.HabitatCriteria == null || i >= habitatModule.HabitatCriteria.Length) continue;
                var hab = habitatModule.HabitatCriteria[i];
                strWriter.WriteLine(
                    string.Format(@"<tr><td colspan=""2"">{0} ({1})</td><td align=""center"">{2}</td><td align=""center"">{3}</td><td align=""center"">{4}</td></tr>",
                        hab.Par.Name, hab.Par.DisplayUnits.Abbr, hab.vMin, hab.vMax, hab.Layer));
            }
            strWriter.WriteLine(@"</tbody>");

            // Habitat Suitable Index Table
            WriteTableCategoryRow(strWriter, "Habitat Suitable Index Tables");
            strWriter.WriteLine(@"<tbody>");
            strWriter.WriteLine(@"<tr>");
            strWriter.WriteLine(
                @"<td colspan=""2""><strong>Parameter Name</strong></td><td align=""center""><strong>HSI Criteria Curve</strong></td><td align=""center""><strong>Layer</strong></td>");
            strWriter.WriteLine(@"</tr>");
            for (var i = 0; i < habitatModule.nHab; i++)
            {
                // HSC rows beyond the length of HabHSC, or all of them when no curves were read,
                // are skipped, so nHab can be larger than the curve array or count criteria.
                if (habitatModule.HabHSC == null || i >= habitatModule.HabHSC.Length) continue;
                var hsc = habitatModule.HabHSC[i];
                // Each row shows the parameter name with its display unit abbreviation, the text
                // that Curve returns for the entry's HSC value, and the layer.
                strWriter.WriteLine(
                    string.Format(@"<tr><td colspan=""2"">{0} ({1})</td><td align=""center"">{2}</td><td align=""center"">{3}</td></tr>",
                        hsc.Par.Name, hsc.Par.DisplayUnits.Abbr, habitatModule.Curve(hsc.HSC), hsc.Layer));
            }
            strWriter.WriteLine(@"</tbody>");

            if (isSeparated)
            {
                WriteReportFooter(strWriter);
            }
            else
            {
                strWriter.WriteLine(@"</tbody></table>");
            }
            return strWriter.ToString();
        }

        #endregion


        /// <summary>
        /// Returns a label for par from lyrOpts.ClassOption, where 0 mostly selects a Total or
        /// fixed label and a positive value is a 1-based class number. A null par gives an empty
        /// string. lyrOpts must be non-null for the listed parameter IDs and for the sediment bed
        /// group. Parameters outside the handled IDs and groups also get an empty string.
        /// </summary>
        public static string GetClassName(Model m_model, EVRALIX.EFDC.Parameter.Parameter par, LayerOptions lyrOpts = null, bool isLegend = false)
        {
            if (par == null)
            {
                return "";
            }
            string className = "", lname = "";

            switch (par.ID)
            {
                case Parameters.TSS:
                    if (lyrOpts.ClassOption != 0)
                    {
                        // ClassOption is 1-based here, so 1 picks SedimentModule.Classes[0] and 0
                        // picks the fixed label below. SED and SND follow the same rule.
                        className = m_model.SedimentModule.Classes[lyrOpts.ClassOption - 1].Name;
                    }
                    else
                    {
                        className = @"SSC";
                    }
                    break;
                case Parameters.SED:
                    if (lyrOpts.ClassOption != 0)
                    {
                        className = m_model.SedimentModule.Classes[lyrOpts.ClassOption - 1].Name;
                    }
                    else
                    {
                        className = @"Sediment";
                    }
                    break;
                case Parameters.SND:
                    if (lyrOpts.ClassOption != 0)
                    {
                        className = m_model.SedimentModule.Classes[lyrOpts.ClassOption - 1].Name;
                    }
                    else
                    {
                        className = @"Sand";
                    }
                    break;
                case Parameters.Toxics:
                case Parameters.Bed_Toxics:
                    // ClassOption 2 gives TX2- followed by the name of ToxicModule.Classes[1]. A
                    // negative value matches neither test and leaves the label empty.
                    if (lyrOpts.ClassOption == 0)
                    {
                        className = @"Total";
                    }
                    else if (lyrOpts.ClassOption > 0)
                    {
                        // TX = Toxic No.   className = TX # <Toxic Name>
                        className = @"TX" + lyrOpts.ClassOption.ToString() + @"-" + m_model.ToxicModule.Classes[lyrOpts.ClassOption - 1].Name;
                    }
                    break;
                case Parameters.WQ_Bio:
                    // The three biota cases return whatever their own GetLyrName builds and skip
                    // the code below.
                    return EVRALIX.EFDC.Parameter.Biota.GetLyrName(m_model, lyrOpts, isLegend);
                case Parameters.WQ_Bio_Density:
                    return EVRALIX.EFDC.Parameter.BiotaDensity.GetLyrName(m_model, lyrOpts.ClassOption, isLegend);
                case Parameters.WQ_Growth_Factor:
                    return EVRALIX.EFDC.Parameter.BiotaGrowthFactor.GetLyrName(m_model, lyrOpts, isLegend);
                case Parameters.WQ_Zoo:
                    // lname depends on the layer option, the grid's KC and the level. It is
                    // appended only to a named zooplankton class, never to Total.
                    lname = VerticalAggregation.LayerName(lyrOpts.LayerOption, m_model.Grid.KC, lyrOpts.Level);
                    // This writes ClassOption back into the caller's LayerOptions object, so the
                    // decremented value remains after the call. From here on, 0 selects Total and
                    // any positive value indexes Classes directly.
                    lyrOpts.ClassOption = lyrOpts.ClassOption > 0 ? lyrOpts.ClassOption - 1 : 0; // Array to index
                    if (lyrOpts.ClassOption == 0)
                    {
                        className = @"Total";
                    }
                    else
                    {
                        className = "";
                        // The Zoo- prefix is added only when the name lacks zoo in any letter
                        // case. A class named Copepods gives Zoo-Copepods followed by lname, while
                        // Zooplankton stays unchanged before lname.
                        if ((m_model.ZoopModule.Classes[lyrOpts.ClassOption].Name).ToLower().IndexOf("zoo") == -1)
                        {
                            className = "Zoo-";
                        }
                        className = className + m_model.ZoopModule.Classes[lyrOpts.ClassOption].Name + lname;
                    }
                    break;
                default:
                    if (par.Group == Group.SedimentBed)
                    {
                        // Sediment bed parameters without their own case get an SX label.
                        // ClassOption 3 gives SX3- and the name of SedimentModule.Classes[2].
                        if (lyrOpts.ClassOption == 0)
                        {
                            className = @"Total";
                        }
                        else if (lyrOpts.ClassOption > 0)
                        {
                            // SX= sedimnet Class  X =  Sediment name.
                            className = @"SX" + lyrOpts.ClassOption.ToString() + @"-" + m_model.SedimentModule.Classes[lyrOpts.ClassOption - 1].Name;
                        }
                    }
                    else if (par.Group == Group.WaterColumn || par.Group == Group.WaterQuality || par.Group == Group.Velocities)
                    {
                        // In the water column, water quality and velocity groups, Dye with a
                        // positive ClassOption takes the name of that dye class. Dye with 0 and
                        // any parameter not tested below reach the empty-string return.
                        if (par.ID == Parameters.Dye && lyrOpts.ClassOption > 0)
                        {
                            className = m_model.DyeModule.Classes[lyrOpts.ClassOption - 1].Name;
                        }
                        else if (par.ID == Parameters.WQ_Bio)
                        {
                            if (lyrOpts.ClassOption == 0)
                            {
                                className = @"Total";
                            }
                            else if (lyrOpts.ClassOption > 0)
                            {
                                className = m_model.PhytoModule.Classes[lyrOpts.ClassOption - 1].Name;
                            }
                        }
                        else if (par.ID == Parameters.WQ_Zoo)
                        {
                            if (lyrOpts.ClassOption == 0)
                            {
                                className = @"Total";
                            }
                            else if (lyrOpts.ClassOption > 0)
                            {
                                className = m_model.ZoopModule.Classes[lyrOpts.ClassOption - 1].Name;
                            }
                        }
                        else if (par.ID == Parameters.WQ_MAC_density)
                        {
                            if (lyrOpts.ClassOption == 0)
                            {
                                className = @"Total";
                            }
                            else if (lyrOpts.ClassOption > 0)
                            {
                                // Here ClassOption counts only the classes flagged IsMacroalgae,
                                // in list order. So 1 picks the first flagged phytoplankton class,
                                // which need not be Classes[0].
                                className = m_model.PhytoModule.Classes.Where(w => w.IsMacroalgae).ToList()[lyrOpts.ClassOption - 1].Name;
                            }
                        }
                        else
                        {
                            return className;
                        }
                    }
                    else
                    {
                        // Groups other than sediment bed, water column, water quality and
                        // velocities get an empty label.
                        return className;
                    }

                    break;
            }

            return className;
        }
    }
}
