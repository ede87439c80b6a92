/*
 * Builds the text of the model reports by appending lines to string writers or report tables, and
 * shows the finished HTML in a WinForms WebBrowser. ModelCalibReport writes one row per
 * calibration station, choosing the parameter cell from ParID and ClsID and the layer cell from K.
 * ModelReport joins the section reports of the rest of the partial Report class in a fixed order,
 * adds module sections only when the model's flags are set, and closes with a footer.
 * ExternalForcingReports gathers one FieldReport per time-varying input into a single table. The
 * static constructor runs before any member is used and fills ProdRelease.
 */
namespace EVRALIX.EFDC
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public static partial class Report
    {
        /// <summary>
        /// Runs once, before the first use of any Report member; EFDCStrings.Initialize is called
        /// first so that the Get filling ProdRelease runs after it.
        /// </summary>
        static Report()
        {
            HiddenStrings.EFDCRuntime.Initialize();
            ProdRelease = HiddenStrings.EFDCStrings.Get(-208256076 ^ -208455420);
        }

        /// <summary>
        /// Returns the whole table as one string, so list must not be null because list.Count is
        /// read at once. Each station row holds a one-based index, name, X and Y, one parameter
        /// cell, one layer cell, and then FileData, Ravg, GrpID and IsUsed. The footer is written
        /// only when the list is empty or fileStats is not an existing file; otherwise the returned
        /// text stops after the closing line with no footer.
        /// </summary>
        public static string ModelCalibReport(Model model, System.Collections.Generic.List<Station> list, string caption, string fileStats, bool isSeparated = true)
        {
            StringWriter sw = new StringWriter();
            WriteReportHeader(sw, HiddenStrings.EFDCStrings.Get(-450626056 ^ -450456924), isSeparated);
            WriteTableCategoryRow(sw, caption);
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(1496166135 ^ 1495866481));
            sw.Write(HiddenStrings.EFDCStrings.Get(995032106 ^ 994805850));
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(1142169957 ^ 1141986375));
            // parName and unitOptions live outside the loop, but both are set again for every
            // station before they are read, so no value carries over from the previous row.
            string parName = "";
            string unitText = "";
            Units[] unitOptions = null;
            for (int i = 0; i < list.Count; i++)
            {
                Station str = list[i];
                // Whatever GetUnitOptions leaves in parName through the ref argument is replaced
                // on the next line; only the returned unit array is kept, for the default case.
                // unitText is always the empty string here.
                unitOptions = Station.GetUnitOptions(str, str.SubOpt, ref parName, unitText);
                parName = Calibration.GetParName(model, str, true, true);
                // i + 1 makes the row numbers start at 1: the first station, at index 0, is
                // written as row 1.
                sw.Write(HiddenStrings.EFDCStrings.Get(1162144935 ^ 1161926927), new object[] { i + 1, str.Name, str.X, str.Y });

                // Every switch branch below reads str.Parameter.DisplayUnits, so a station without
                // a parameter writes this fixed cell and skips the switch entirely.
                if (str.Parameter == null)
                {
                    sw.Write(HiddenStrings.EFDCStrings.Get(-465711655 ^ -466043955));
                }
                else
                {
                    // For the caption matched here, ParID 0 writes its cell now and ParID -1 writes
                    // the same cell as a station without a parameter; both then reach the switch
                    // below, where the same caption check stops a second write.
                    if (caption == HiddenStrings.EFDCStrings.Get(-1662272793 ^ -1662071607) && (str.ParID == -1 || str.ParID == 0))
                    {
                        if (str.ParID == 0)
                        {
                            sw.Write(HiddenStrings.EFDCStrings.Get(-973872551 >> 3 ^ -121959911), str.Parameter.DisplayUnits.AsPrefix());
                        }
                        if (str.ParID == -1)
                        {
                            // The row goes on to the layer cells and the closing row write.
                            sw.Write(HiddenStrings.EFDCStrings.Get(-465711655 ^ -466043955));
                        }
                    }
                    // ParID values with no case of their own (4, 7, 8, 9 and any others) fall to
                    // default, which labels the cell with the name from GetParName and the unit
                    // from unitOptions.
                    switch (str.ParID)
                    {
                        case -1:
                            // The caption check here mirrors the one above, so ParID -1 with that
                            // caption never reaches this write: the earlier branch has already
                            // written its cell.
                            if (caption != HiddenStrings.EFDCStrings.Get(unchecked(669550058 - -2125352678) ^ -1500273922))
                            {
                                sw.Write(HiddenStrings.EFDCStrings.Get(-1750658569 ^ 627969585 ^ -1295226548), str.Parameter.DisplayUnits.AsPrefix());
                            }
                            break;

                        case 0:
                            if (caption != HiddenStrings.EFDCStrings.Get(844220550 ^ 844414632))
                            {
                                sw.Write(HiddenStrings.EFDCStrings.Get(-1662272793 ^ -1662071757), str.Parameter.DisplayUnits.AsPrefix());
                            }
                            break;

                        case 1:
                            sw.Write(HiddenStrings.EFDCStrings.Get(1189325770 ^ 1189534924), str.Parameter.DisplayUnits.AsPrefix());
                            break;

                        case 2:
                            sw.Write(HiddenStrings.EFDCStrings.Get(-78597962 >> 4 ^ -5211079), str.Parameter.DisplayUnits.AsPrefix());
                            break;

                        case 3:
                            // A dye cell is written only for ClsID 1 through model.NDYE; for ClsID
                            // 0, a negative value or one above NDYE, nothing is written at this
                            // position and the row goes straight to the layer cell.
                            if ((str.ClsID > 0) && (str.ClsID <= model.NDYE))
                            {
                                sw.Write(HiddenStrings.EFDCStrings.Get(-628761013 ^ -629102289), str.ClsID, str.Parameter.DisplayUnits.AsPrefix());
                            }
                            break;

                        case 5:
                            // Unlike case 3, ClsID is written here with no range check.
                            sw.Write(HiddenStrings.EFDCStrings.Get(785308945 >> 5 ^ 24314226), str.ClsID, str.Parameter.DisplayUnits.AsPrefix());
                            break;

                        case 6:
                            // ClsID picks one of four labels: 0 has its own text, 1..NSED is
                            // written as is, and NSED+1..NSND is renumbered from 1. For example,
                            // with NSED = 2 and NSND = 5, ClsID 4 is written as 4 - 2 = 2. Any
                            // other value, negative or above NSND, gets the last text. If NSND is
                            // not above NSED, the third branch can never match.
                            if (str.ClsID == 0)
                            {
                                sw.Write(HiddenStrings.EFDCStrings.Get(-710900204 ^ -710544960), str.Parameter.DisplayUnits.AsPrefix());
                            }
                            else if ((str.ClsID > 0) && (str.ClsID <= model.NSED))
                            {
                                sw.Write(HiddenStrings.EFDCStrings.Get(-979539361 << 4 ^ 1507054086), str.ClsID, str.Parameter.DisplayUnits.AsPrefix());
                            }
                            else if ((str.ClsID > model.NSED) && (str.ClsID <= model.NSND))
                            {
                                sw.Write(HiddenStrings.EFDCStrings.Get(1496166135 ^ 1495848641), str.ClsID - model.NSED, str.Parameter.DisplayUnits.AsPrefix());
                            }
                            else
                            {
                                sw.Write(HiddenStrings.EFDCStrings.Get(-996008377 ^ -995662279), str.Parameter.DisplayUnits.AsPrefix());
                            }
                            break;

                        case 10:
                            // Replaces the parName set by GetParName with a fixed name for ClsID 1
                            // to 6; any other ClsID, including 0, gets the last name. The chosen
                            // name and the display-unit prefix fill one cell.
                            if (str.ClsID == 1)
                            {
                                parName = HiddenStrings.EFDCStrings.Get(-57865215 ^ -58066981);
                            }
                            else if (str.ClsID == 2)
                            {
                                parName = HiddenStrings.EFDCStrings.Get(-289089772 ^ -289395944);
                            }
                            else if (str.ClsID == 3)
                            {
                                parName = HiddenStrings.EFDCStrings.Get(1095179205 >> 2 ^ 274021077);
                            }
                            else if (str.ClsID == 4)
                            {
                                parName = HiddenStrings.EFDCStrings.Get(~-1546326241 ^ 1546644700);
                            }
                            else if (str.ClsID == 5)
                            {
                                parName = HiddenStrings.EFDCStrings.Get(-667032687 ^ 1318815818 ^ -1767729265);
                            }
                            else if (str.ClsID == 6)
                            {
                                parName = HiddenStrings.EFDCStrings.Get(1812863419 ^ 802984910 ^ 1138128627);
                            }
                            else
                            {
                                parName = HiddenStrings.EFDCStrings.Get(-124136686 ^ -124121630);
                            }
                            sw.Write(HiddenStrings.EFDCStrings.Get(722003583 ^ 722312917), parName, str.Parameter.DisplayUnits.AsPrefix());
                            break;

                        default:
                            // str.Parameter cannot be null here, because the null case was taken
                            // above. unitOptions is indexed by the numeric value of
                            // Parameter.UnitSystem, so the array must have an entry at that
                            // position. When GetUnitOptions returned null, nothing is written for
                            // this cell.
                            if ((str.Parameter != null) && (unitOptions != null))
                            {
                                sw.Write(HiddenStrings.EFDCStrings.Get(-1372840115 << 1 ^ 1549616688), parName, unitOptions[(int)str.Parameter.UnitSystem].AsPrefix());
                            }
                            break;
                    }
                }
                // The layer cell depends on K. A positive K writes the layer number. K of 0, -6 or
                // -4 writes a fixed text. K of -2 or -3 writes a text that includes the elevation
                // Z. Any other negative value, such as -1, -5 or -7, reaches the last branch,
                // which writes K itself.
                if (str.K > 0)
                {
                    sw.Write(HiddenStrings.EFDCStrings.Get(unchecked(1243022969 + -291405253) ^ 951971960), str.K);
                }
                else if (str.K == 0)
                {
                    sw.Write(HiddenStrings.EFDCStrings.Get(-212853004 ^ -212507136));
                }
                else if (str.K == -6)
                {
                    sw.Write(HiddenStrings.EFDCStrings.Get(1191104363 ^ 1190901325));
                }
                else if (str.K == -2)
                {
                    sw.Write(HiddenStrings.EFDCStrings.Get(1191104363 ^ 1190901297), str.Z);
                }
                else if (str.K == -3)
                {
                    sw.Write(HiddenStrings.EFDCStrings.Get(-111779355 ^ -111994761), str.Z);
                }
                else if (str.K == -4)
                {
                    sw.Write(HiddenStrings.EFDCStrings.Get(-996008377 ^ -995661931));
                }
                else
                {
                    sw.Write(HiddenStrings.EFDCStrings.Get(~-2130192606 ^ 2130531039), str.K);
                }
                // Ends the row with a line break, so each station takes exactly one line whichever
                // branches above wrote cells.
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-1592106431 ^ -1591797655), new object[] { str.FileData, str.Ravg, str.GrpID, str.IsUsed });

            }
            // Closes the station table on every call, even when the list is empty, before the
            // footer decision.
            sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(1525325642 - -914271059) ^ -1855064059));
            if ((list.Count <= 0) || !File.Exists(fileStats))
            {
                // With isSeparated the report is closed with the standard footer; otherwise a
                // single line is written in its place.
                if (isSeparated)
                {
                    WriteReportFooter(sw);
                }
                else
                {
                    sw.WriteLine(HiddenStrings.EFDCStrings.Get(1496166135 ^ 1495866459));
                }
            }
            return sw.ToString();
        }

        /// <summary>
        /// Puts the full model report together in one writer: the header lines and the application
        /// base directory, then settings sections, module sections gated by the Is...On flags,
        /// timing and restart, the initial-condition sections, the initial-condition statistics for
        /// temperature, ice and salinity, and finally the boundary and analysis sections. Each
        /// section is built by its own method with false as the second argument and written as its
        /// own line. With IsIceOn set, IceReport is written both in the module group and in the
        /// initial-condition group.
        /// </summary>
        public static string ModelReport(Model model)
        {
            // The using block disposes the writer only after ToString has taken the text, so the
            // returned string is complete.
            using (StringWriter sw = new StringWriter())
            {
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(1543412711 ^ 1543139733));
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-124136686 ^ -123913840));
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(1004576597 ^ 1004828139));
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-1265281856 << 4 ^ 1230088076), AppDomain.CurrentDomain.BaseDirectory);
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(-276598196 >> 3 ^ -34307475));
                sw.WriteLine(HiddenStrings.EFDCStrings.Get(unchecked(1189073019 + 299803130) ^ 1488625231));
                sw.WriteLine(GeneralReport(model, false));
                sw.WriteLine(DomainReport(model, false));
                sw.WriteLine(HorizontalGridReport(model, false));
                sw.WriteLine(VerticalGridReport(model, false));
                sw.WriteLine(ActiveModuleReport(model, false));
                sw.WriteLine(HydrodynamicReport(model, false));
                sw.WriteLine(GroundwaterReport(model, false));
                // Sections for switched-off modules are left out, not written empty, so the
                // report's length changes with the model's configuration.
                if (model.IsWaveOn)
                {
                    sw.WriteLine(WaveReport(model, false));
                }
                if (model.IsTemperatureOn)
                {
                    sw.WriteLine(TemperatureReport(model, false, true));
                    sw.WriteLine(TemperatureGeneralReport(model, false));
                    sw.WriteLine(TemperatureSHExchangeReport(model, false));
                    sw.WriteLine(TemperatureHeatExchangeReport(model, false));
                }
                if (model.IsIceOn)
                {
                    sw.WriteLine(IceReport(model, false));
                }
                if (model.IsSalinityOn)
                {
                    sw.WriteLine(SalinityReport(model, false));
                }
                if (model.IsDyeOn)
                {
                    sw.WriteLine(DyeReport(model, false));
                }
                if (model.IsSedimentOn)
                {
                    sw.WriteLine(SedimentReport(model, false));
                }
                if (model.IsToxicsOn)
                {
                    sw.WriteLine(ToxicReport(model, false));
                }
                if (model.IsWaterQualityOn)
                {
                    sw.WriteLine(WaterQualityReport(model, false));
                    sw.WriteLine(WQKineticsReport(model, false));
                    sw.WriteLine(WQBenthicFluxReport(model, false));
                    sw.WriteLine(WQRPEMReport(model, false));
                }
                if (model.IsLPTOn)
                {
                    sw.WriteLine(LPTReport(model, false));
                }
                // The GVC section is added only for models with IsEFDC_GVC set, and it passes
                // false for both of its flag arguments.
                if (model.IsEFDC_GVC)
                {
                    sw.WriteLine(GVCReport(model, false, false));
                }
                sw.WriteLine(TimingLinkageReport(model, false));
                sw.WriteLine(ModelRestartReport(model, false));
                sw.WriteLine(InitialConditionsReport(model, false));
                sw.WriteLine(ICReport_Bathymetry(model, false));
                sw.WriteLine(ICReport_Roughness(model, false));
                sw.WriteLine(ICReport_WaterDepth(model, false));
                // Module-specific initial-condition sections repeat the module gates used above,
                // so each one appears only when the matching settings section did.
                if (model.IsTemperatureOn)
                {
                    sw.WriteLine(ICReport_Temperature(model, false));
                    sw.WriteLine(TemperatureICReport(model, false));
                }
                if (model.IsIceOn)
                {
                    sw.WriteLine(IceReport(model, false));
                }
                if (model.IsSalinityOn)
                {
                    sw.WriteLine(ICReport_Salinity(model, false));
                }
                if (model.IsDyeOn)
                {
                    sw.WriteLine(ICReport_Dye(model, false));
                }
                if (model.IsSedimentOn)
                {
                    sw.WriteLine(ICReport_SedimentWC(model, false));
                    sw.WriteLine(ICReport_SedimentBed(model, false, 0));
                }
                if (model.IsToxicsOn)
                {
                    sw.WriteLine(ICReport_ToxicWC(model, false));
                }
                if (model.IsWaterQualityOn)
                {
                    sw.WriteLine(ICReport_WQ(model, false));
                }
                if (model.IsTemperatureOn)
                {
                    sw.WriteLine(TemperatureICStatistics(model, false, true));
                }
                if (model.IsIceOn)
                {
                    sw.WriteLine(IceICStatistics(model, false));
                }
                if (model.IsSalinityOn)
                {
                    sw.WriteLine(SalinityICStatistics(model, false, true));
                }
                sw.WriteLine(BoundaryReport(model, false));
                sw.WriteLine(ModelAnalysisReport(model, false));
                // WriteReportFooter is called on every path, so this report always ends with the
                // standard footer.
                WriteReportFooter(sw);
                return sw.ToString();
            }
        }

        /// <summary>
        /// Navigate is called first so that Document refers to a loaded page, and html is then
        /// written into that document as-is with no escaping. Refresh is the last call.
        /// </summary>
        public static void ShowHtmlReport(WebBrowser wbReport, string html)
        {
            wbReport.Navigate(HiddenStrings.EFDCStrings.Get(unchecked(313918051 + 1404598871) ^ 1718289964));
            wbReport.Document.Write(html);
            wbReport.Refresh();
        }

        /// <summary>
        /// The link string goes straight to Navigate with no checks.
        /// </summary>
        public static void ShowLinkReport(WebBrowser wbReport, string link)
        {
            wbReport.Navigate(link);
            wbReport.Refresh();
        }

        /// <summary>
        /// The StreamWriter creates filepath or overwrites it, and it is disposed before the
        /// browser's Url is set, so the file is complete on disk when it is loaded. new
        /// Uri(filepath) needs an absolute path; a relative one throws UriFormatException.
        /// </summary>
        public static void ShowFileReport(WebBrowser wbReport, string html, string filepath)
        {
            using (StreamWriter writer = new StreamWriter(filepath))
            {
                writer.Write(html);
            }
            wbReport.Url = new Uri(filepath);
        }

        /// <summary>
        /// Collects reports on the model's external forcing inputs, all built from ReportTable
        /// sub-tables.
        /// </summary>
        public static class ExternalForcingReports
        {
            /// <summary>
            /// Builds ten field sections, each with isSeperated false, and inserts them into one
            /// outer table in the fixed order topography, roughness, pressure, shading, rainfall,
            /// evaporation, seepage, vegetation, wind, wind shelter. The outer table's Content is
            /// the result. Each field and its flag are read from the model without null checks, and
            /// a null field still adds its status row.
            /// </summary>
            public static string TimeVaryingFieldsReport(Model model)
            {
                ReportTable table = new ReportTable(HiddenStrings.EFDCStrings.Get(~129881141 ^ -129100330), true);
                string topoReport = FieldReport(model.Topo, model.TopoFlag, HiddenStrings.EFDCStrings.Get(-1888641184 >> 4 ^ -117779192), false);
                string roughnessReport = FieldReport(model.Roughness, model.RoughnessFlag, HiddenStrings.EFDCStrings.Get(-1888641184 >> 4 ^ -117774486), false);
                string pressureReport = FieldReport(model.Pressure, model.PressureFlag, HiddenStrings.EFDCStrings.Get(1496166135 ^ 1495371849), false);
                string shadingReport = FieldReport(model.AtmShading, model.AtmShadingFlag, HiddenStrings.EFDCStrings.Get(-1810818877 ^ -1810029003), false);
                string rainfallReport = FieldReport(model.Rainfall, model.RainfallFlag, HiddenStrings.EFDCStrings.Get(-1700524139 ^ -1700265383), false);
                string evaporationReport = FieldReport(model.Evaporation, model.EvaporationFlag, HiddenStrings.EFDCStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074425732), false);
                string seepageReport = FieldReport(model.Seepage, model.SeepageFlag, HiddenStrings.EFDCStrings.Get(unchecked(1525325642 - -914271059) ^ -1855633645), false);
                string vegetationReport = FieldReport(model.Vegetation, model.VegetationFlag, HiddenStrings.EFDCStrings.Get(-57865215 ^ -58654357), false);
                string windReport = FieldReport(model.Wind, model.WindFlag, HiddenStrings.EFDCStrings.Get(-1904949066 ^ 1251708884 ^ -991725480), false);
                string windShelterReport = FieldReport(model.WindShelter, model.WindShelterFlag, HiddenStrings.EFDCStrings.Get(-324982385 ^ -324196383), false);
                table.InsertSubTable(topoReport);
                table.InsertSubTable(roughnessReport);
                table.InsertSubTable(pressureReport);
                table.InsertSubTable(shadingReport);
                table.InsertSubTable(rainfallReport);
                table.InsertSubTable(evaporationReport);
                table.InsertSubTable(seepageReport);
                table.InsertSubTable(vegetationReport);
                table.InsertSubTable(windReport);
                table.InsertSubTable(windShelterReport);
                return table.Content;
            }

            /// <summary>
            /// The first row is always written: any flag above 0 picks one status text, and 0 or a
            /// negative flag picks the other. A null field returns the table with only that row.
            /// For example, flag 0 with a null field gives a one-row table. Otherwise five more
            /// rows follow: the file-type description, NT, NK, and two rows that only test whether
            /// ITOPT and IDIST are 0. Any nonzero value, positive or negative, picks the second
            /// text.
            /// </summary>
            public static string FieldReport(EVRALIX.EFDC.Fields.EfdcField field, int flag, string title, bool isSeperated = true)
            {
                ReportTable table = new ReportTable(title, isSeperated);
                table.WriteTableRow(HiddenStrings.EFDCStrings.Get(1493908599 ^ 392485439 ^ 1315166508), (flag > 0) ? HiddenStrings.EFDCStrings.Get(1496166135 ^ 1495885705) : HiddenStrings.EFDCStrings.Get(587445569 ^ -1964034138 ^ -1444396099), true);
                if (field == null)
                {
                    return table.Content;
                }
                table.WriteTableRow(HiddenStrings.EFDCStrings.Get(unchecked(-495487485 - 1565321629) ^ -2061061358), EnumHelper.GetDescription(field.CurrentFileType), false);
                table.WriteTableRow(HiddenStrings.EFDCStrings.Get(995032106 ^ 994231210), field.NT.ToString(), false);
                table.WriteTableRow(HiddenStrings.EFDCStrings.Get(1424425023 ^ 1424703379), field.NK.ToString(), false);
                table.WriteTableRow(HiddenStrings.EFDCStrings.Get(-1077998522 ^ -1078774890), (field.ITOPT == 0) ? HiddenStrings.EFDCStrings.Get(1451493529 ^ 1451772081) : HiddenStrings.EFDCStrings.Get(54768780 ^ 55544688), false);
                table.WriteTableRow(HiddenStrings.EFDCStrings.Get(1451493529 ^ 1451772117), (field.IDIST == 0) ? HiddenStrings.EFDCStrings.Get(1451493529 ^ 1451772139) : HiddenStrings.EFDCStrings.Get(-979539361 << 4 ^ 1506847102), false);
                return table.Content;
            }
        }
    }
}
