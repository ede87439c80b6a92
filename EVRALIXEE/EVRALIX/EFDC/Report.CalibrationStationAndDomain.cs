/*
 * Builds HTML text for four reports on a model: one calibration station's properties and images,
 * the run identification, the run log, and a grid domain summary. Each method writes into its own
 * StringWriter and starts with WriteReportHeader. It ends with WriteReportFooter when isSeparated
 * is true, or with a bare closing body and html tag otherwise, and returns the accumulated text.
 * Table rows go through WriteTableRow inside a table that each method opens and closes itself. The
 * station report links only image files that exist under the Stations folder of the model's work
 * path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TableStyle = System.Collections.Generic.Dictionary<string, string>;
using TableStyleList = System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>;
using TableCollisionStyle = System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>>;

namespace EVRALIX.EFDC
{
    public static partial class Report
    {
        /// <summary>
        /// Writes the station's ID, coordinates, a parameter label, a layer description and its
        /// flags, then up to three image blocks. Integer division of grp by 10000 equal to 808 (for
        /// example grp 8081234) changes how the depth and water-surface labels are built.
        /// </summary>
        public static string CalibrationStationReport(Model model, int grp, Station stn, bool isSeparated = true)
        {
            StringWriter writer = new StringWriter();

            WriteReportHeader(writer, stn.Name, isSeparated);
            writer.WriteLine("<table cellspacing=\"5px\">");
            WriteTableRow(writer, "ID", stn.ID.ToString(), true);
            WriteTableRow(writer, "X", stn.X.ToString(), true);
            WriteTableRow(writer, "Y", stn.Y.ToString(), true);

            string outLabel = "";
            string className = "";
            string param = "";
            string rows = "";
            Units[] unitOptions = null;

            // The layer option and class name are needed only to look up unitOptions, which the
            // default switch case uses to pick a unit prefix.
            LayerOptions layerOptions = Station.GetLayerOption(stn);
            className = Calibration.GetClassName(model, stn.Parameter, layerOptions, true);
            unitOptions = Station.GetUnitOptions(stn, stn.SubOpt, ref param, className);

            // Whatever GetUnitOptions wrote into param through ref is replaced here by the
            // station's own parameter name.
            param = stn.GetParamName(true);
            // In the 808 group a ParID 0 station gets the form "<prefix> of D", and the switch
            // below leaves that label alone because cases -1 and 0 break early for this group.
            if (grp / 10000 == 808)
            {
                if (stn.ParID == 0 && stn.Parameter != null)
                    param = string.Format("{0} of D", stn.Parameter.DisplayUnits.AsPrefix());
            }

            if (stn.Parameter != null)
            {
                // ParID selects a fixed label with the parameter's display-unit prefix; values not
                // listed fall to the default case.
                switch (stn.ParID)
                {
                    case -1:
                        if (grp / 10000 == 808)
                            break;
                        param = string.Format("Water Surface El. {0}", stn.Parameter.DisplayUnits.AsPrefix());
                        break;
                    case 0:
                        if (grp / 10000 == 808)
                            break;
                        param = string.Format("Depth {0}", stn.Parameter.DisplayUnits.AsPrefix());
                        break;
                    case 1:
                        param = string.Format("U Velocity {0}", stn.Parameter.DisplayUnits.AsPrefix());
                        break;
                    case 2:
                        param = string.Format("V Velocity {0}", stn.Parameter.DisplayUnits.AsPrefix());
                        break;
                    case 3:
                        // Only dye classes from 1 to NDYE are relabeled; any other ClsID keeps the
                        // name from GetParamName.
                        if (stn.ClsID > 0 && stn.ClsID <= model.NDYE)
                            param = string.Format("Dye {0} {1}", stn.ClsID, stn.Parameter.DisplayUnits.AsPrefix());
                        break;
                    case 5:
                        param = string.Format("Toxic {0} {1}", stn.ClsID, stn.Parameter.DisplayUnits.AsPrefix());
                        break;
                    case 6:
                        // ClsID 0 is salinity, and 1..NSED are cohesive classes numbered as given.
                        // NSED+1..NSND are noncohesive classes renumbered from 1; with NSED 2,
                        // ClsID 3 becomes "NonCohesive Sed 1". Any other value, negatives
                        // included, is labeled Temperature.
                        if (stn.ClsID == 0)
                            param = string.Format("Salinity {0}", stn.Parameter.DisplayUnits.AsPrefix());
                        else if (stn.ClsID > 0 && stn.ClsID <= model.NSED)
                            param = string.Format("Cohesive Sed {0} {1}", stn.ClsID, stn.Parameter.DisplayUnits.AsPrefix());
                        else if (stn.ClsID > model.NSED && stn.ClsID <= model.NSND)
                            param = string.Format("NonCohesive Sed {0} {1}", stn.ClsID - model.NSED, stn.Parameter.DisplayUnits.AsPrefix());
                        else
                            param = string.Format("Temperature {0}", stn.Parameter.DisplayUnits.AsPrefix());
                        break;
                    case 10:
                        // ClsID 1 to 6 name a bed layer and any other value means the bottom
                        // layer; these labels carry no unit prefix.
                        if (stn.ClsID == 1)
                            param = string.Format("First Bed Layer");
                        else if (stn.ClsID == 2)
                            param = string.Format("Second Bed Layer");
                        else if (stn.ClsID == 3)
                            param = string.Format("Third Bed Layer");
                        else if (stn.ClsID == 4)
                            param = string.Format("Fourth Bed Layer");
                        else if (stn.ClsID == 5)
                            param = string.Format("Fifth Bed Layer");
                        else if (stn.ClsID == 6)
                            param = string.Format("Sixth Bed Layer");
                        else
                            param = string.Format("Bottom Layer");
                        break;

                    default:
                        // The unit system's integer value indexes unitOptions, and the bounds
                        // check keeps an index past the array's end from being used.
                        if (stn.Parameter != null && unitOptions != null && (int)stn.Parameter.UnitSystem < unitOptions.Length)
                            param = string.Format("{0} {1}", param, unitOptions[(int)stn.Parameter.UnitSystem].AsPrefix());
                        break;
                }
            }

            WriteTableRow(writer, "Parameter", param, true);

            // A positive K is a layer number and 0 means all layers. -6, -2, -3 and -4 have named
            // forms, with -2 and -3 adding the Z value (K -2 with Z 5 gives "Elevation 5"). Any
            // other negative such as -1 or -5 prints as the raw number.
            if (stn.K > 0)
                rows = string.Format("{0}", stn.K);
            else if (stn.K == 0)
                rows = string.Format("All");
            else if (stn.K == -6)
                rows = string.Format("Vertical Profile");
            else if (stn.K == -2)
                rows = string.Format("Elevation {0}", stn.Z);
            else if (stn.K == -3)
                rows = string.Format("Above Bottom {0}", stn.Z);
            else if (stn.K == -4)
                rows = string.Format("Water Column Averaged");
            else
                rows = string.Format("{0}", stn.K);
            WriteTableRow(writer, "Layer", rows, true);
            WriteTableRow(writer, "Stat Type", stn.FileData, true);
            WriteTableRow(writer, "Averaged", stn.Ravg.ToString(), true);
            WriteTableRow(writer, "Group", stn.GrpID.ToString(), true);
            WriteTableRow(writer, "IsUsed", stn.IsUsed.ToString(), true);

            writer.WriteLine("</table><br/>");

            #region Observed Thumbnail

            // The thumbnail is the stored FileImage itself, shown only when that file is present.
            var obsThumbnailFile = Path.Combine(model.WorkPath, "Stations", stn.FileImage);
            if (File.Exists(obsThumbnailFile))
            {
                writer.WriteLine("\t<p><br></p>");
                writer.WriteLine("\t<p><strong><u>OBSERVED THUMBNAIL IMAGE</u></strong></p>");
                writer.WriteLine("\t<p><img src=\"{0}\"></p>", obsThumbnailFile);
                writer.WriteLine("\t<p><br></p>");
            }
            #endregion

            #region OBSERVED Image

            var observedFile = "";
            // The first two characters of FileImage decide whether an observed image exists. "sA"
            // maps to the FIG_IMAGE prefix and "Sa" to SAL_IMAGE, so ID 12 and name Pier with "sA"
            // give FIG_IMAGE_12_Pier.jpg.
            if (!string.IsNullOrEmpty(stn.FileImage))
                observedFile = stn.FileImage.Substring(0, 2);

            if (observedFile == "sA" || observedFile == "Sa")
            {
                var strSed = string.Format("{0}_{1}_{2}.jpg",
                    (observedFile == "sA") ? "FIG_IMAGE" : "SAL_IMAGE",
                    stn.ID,
                    stn.Name,
                    outLabel);

                // When the built name equals FileImage, that picture was already shown as the
                // thumbnail, so it is not repeated.
                if (strSed != stn.FileImage)
                {
                    var obsImageFile = Path.Combine(model.WorkPath, "Stations", strSed);
                    if (File.Exists(obsImageFile))
                    {
                        writer.WriteLine("\t<p><br></p>");
                        writer.WriteLine("\t<p><strong><u>OBSERVED IMAGE</u></strong></p>");
                        writer.WriteLine("\t<p><img src=\"{0}\"></p>", obsImageFile);
                        writer.WriteLine("\t<p><br></p>");
                    }
                }
            }

            #endregion

            #region STATION IMAGE

            // If FileImage is empty, observedFile keeps its previous value, so the test below
            // fails and no station image is written.
            if (!string.IsNullOrEmpty(stn.FileImage))
                observedFile = stn.FileImage.Substring(0, 3);

            // Names starting with "sim" or "Sim" build the file name with the sim_image prefix; ID
            // 12 and name Pier give sim_image_12_Pier.jpg. The same equality check as above avoids
            // repeating the thumbnail.
            if (observedFile == "sim" || observedFile.Length > 2 && observedFile.Substring(0, 3) == "Sim")
            {
                var strImg = string.Format("{0}_{1}_{2}.jpg",
                    (observedFile == "sim_image") ? "SIM_IMAGE" : "sim_image",
                    stn.ID,
                    stn.Name,
                    outLabel);

                if (strImg != stn.FileImage)
                {
                    var stnImageFile = Path.Combine(model.WorkPath, "Stations", strImg);
                    if (File.Exists(stnImageFile))
                    {
                        writer.WriteLine("\t<p><br></p>");
                        writer.WriteLine("\t<p><strong><u>STATION IMAGE</u></strong></p>");
                        writer.WriteLine("\t<p><img src=\"{0}\"></p>", stnImageFile);
                        writer.WriteLine("\t<p><br></p>");
                    }
                }
            }
            #endregion

            // Separated reports get the shared footer, while combined reports are just closed so
            // they can be joined.
            if (isSeparated)
                WriteReportFooter(writer);
            else
                writer.WriteLine("</body></html>\n");

            return writer.ToString();
        }

        /// <summary>
        /// Writes a header and a three-row table holding the run ID, the run title and the project
        /// title.
        /// </summary>
        public static string DescriptionReport(Model model, bool isSeparated = true)
        {
            StringWriter writer = new StringWriter();

            WriteReportHeader(writer, "Model Information", isSeparated);

            writer.WriteLine("<table cellspacing=\"5px\">");

            WriteTableRow(writer, "Run ID", model.RunID, true);
            WriteTableRow(writer, "Run Title", model.RunTitle, true);
            WriteTableRow(writer, "Project Title", model.ProjectTitle, true);
            writer.WriteLine("</table><p><br></p>");

            if (isSeparated)
                WriteReportFooter(writer);
            else
                writer.WriteLine("</body></html>\n");

            return writer.ToString();
        }

        /// <summary>
        /// Without a work path the raw log is returned as plain text, with no header or HTML.
        /// </summary>
        public static string RunLogReport(Model model, bool isSeparated = true)
        {
            if (model.WorkPath == null)
                return model.Run_Log;

            StringWriter writer = new StringWriter();
            WriteReportHeader(writer, "Model Information", isSeparated);

            string logStr = string.Empty;
            // Each section marker closes the preformatted block, emits an underlined bold heading
            // and reopens a pre block, so the log text between markers stays preformatted.
            logStr = model.Run_Log.Replace("<Description>", "</pre><strong><u>Description</u></strong><pre>");
            logStr = logStr.Replace("<Restart>", "</pre><strong><u>Restart</u></strong><pre>");
            logStr = logStr.Replace("<Screen Output>", "</pre><strong><u>Screen Output</u></strong><pre>");

            writer.WriteLine(logStr);

            if (isSeparated)
                WriteReportFooter(writer);
            else
                writer.WriteLine("</body></html>\n");

            return writer.ToString();
        }

        /// <summary>
        /// English models show area in acres and lengths in miles, and all others use square
        /// kilometers and meters. Grid area, height, width and centroid are converted from base
        /// units with FromBase.
        /// </summary>
        public static string DomainReport(Model model, bool isSeparated = true)
        {
            UnitLength lengthUnit;
            UnitArea areaUnit;
            if (model.Units == UnitSystem.English)
            {
                areaUnit = new UnitAreaAcre();
                lengthUnit = new UnitLengthMile();
            }
            else
            {
                areaUnit = new UnitAreaSqKilometer();
                lengthUnit = new UnitLengthMeter();
            }

            StringWriter writer = new StringWriter();
            WriteReportHeader(writer, "Grid Information", isSeparated);

            writer.WriteLine("<table cellspacing=\"5px\">");
            // The first row uses "Model Domain" as both label and value.
            WriteTableRow(writer, "Model Domain", "Model Domain", true);
            WriteTableRow(writer, "Cell Number", model.Grid.LC.ToString(), true);
            WriteTableRow(writer, "J Range", model.Grid.JC.ToString(), true);
            WriteTableRow(writer, "I Range", model.Grid.IC.ToString(), true);
            WriteTableRow(writer, "K Range", model.Grid.KC.ToString(), true);

            // The mask count row is added only when masks exist, and the sediment layer count only
            // when a sediment module is present.
            if (model.Grid.MaskCount > 0)
                WriteTableRow(writer, "Grid Masks", model.Grid.MaskCount.ToString(), true);

            if (model.SedimentModule != null)
                WriteTableRow(writer, "Sediment Layers", model.KB.ToString(), true);

            // The "#,0.0#" format adds thousands separators and one or two decimals, so 12345.678
            // shows as "12,345.68" and 5 as "5.0".
            WriteTableRow(writer, "Domain Area", string.Format("{0:#,0.0#} {1}", areaUnit.FromBase(model.Grid.Area), areaUnit.Abbr), false);
            WriteTableRow(writer, "Domain Height", string.Format("{0:#,0.0#} {1}", lengthUnit.FromBase(model.Grid.Height), lengthUnit.Abbr), false);
            WriteTableRow(writer, "Domain Width", string.Format("{0:#,0.0#} {1}", lengthUnit.FromBase(model.Grid.Width), lengthUnit.Abbr), false);
            WriteTableRow(writer, "Time Zone", model.UTMZ.ToString(), true);
            WriteTableRow(writer, "Domain Y", string.Format("{0:#,0.0#} {1}", lengthUnit.FromBase(model.Grid.Centroid.Y), lengthUnit.Abbr), false);
            WriteTableRow(writer, "Domain X", string.Format("{0:#,0.0#} {1}", lengthUnit.FromBase(model.Grid.Centroid.X), lengthUnit.Abbr), false);

            // "##.#####" rounds to at most five decimals without padding and does not limit
            // integer digits, so -122.5 shows as "-122.5" and 45.1234567 as "45.12346".
            WriteTableRow(writer, "Latitude", string.Format("{0:##.#####}", model.Latitude), false);
            WriteTableRow(writer, "Longitude", string.Format("{0:##.#####}", model.Longitude), false);
            writer.WriteLine("</table><br/>");
            
            if (isSeparated)
                WriteReportFooter(writer);
            else
                writer.WriteLine("</body></html>\n");

            return writer.ToString();
        }
    }
}
