/*
 * Builds HTML report fragments for the shellfish farm module, the zooplankton module and the
 * hydrodynamic options of a Model. Each method either writes a header with WriteReportHeader into
 * a StringWriter, or builds a ReportTable. It then emits tables of values read from the model and
 * returns the accumulated text. HydrodynamicReport calls its section helpers with isSeparated set
 * to false and inserts their output into one ReportTable. Loop bounds come from module counts such
 * as NSF, NSFCELLS, NHR and Classes.Count, so every array those loops index must be at least that
 * long.
 */
using System;
using System.IO;

namespace EVRALIX.EFDC
{
    public static partial class Report
    {
        /// <summary>
        /// Writes a summary table of the cell and zone counts, then a per-zone table when Zones is
        /// not null. Header and data rows both loop over NSF, so each zone's death_rate array must
        /// hold at least NSF entries for the Pop columns to line up.
        /// </summary>
        public static string ShellfishFarmSettings(Model model, bool isSeparated = true)
        {
            var module = model.SFLModule;
            StringWriter sb = new StringWriter();
            WriteReportHeader(sb, "Shellfish Farm Settings", isSeparated);

            // Variables
            sb.WriteLine("<table>"); 
            WriteTableRow(sb, "Shellfish cell count (NSFCELLS)", module.NSFCELLS.ToString(), true);
            WriteTableRow(sb, "Shellfish culture zone count (NSFZONES)", module.NsfZones.ToString(), true);
            sb.WriteLine("</table>"); 

            // Cultured populations
            var table = module.Zones;
            if (table != null)
            {
                sb.WriteLine("<table>");
                sb.WriteLine("<tr>");
                sb.Write("<th>Culture Zone</th><th>Farm Type</th><th>Installed Depth (m)</th>");
                // Population columns are numbered from one, so with NSF = 3 the header ends with
                // Pop 1, Pop 2, Pop 3.
                for (int j = 0; j < module.NSF; j++)
                    sb.Write("<th>Pop {0}</th>", j + 1);

                sb.WriteLine("</tr>");
                for (int i = 0; i < table.Count; i++)
                {
                    // A null zone writes no row at all, so the table can have fewer rows than
                    // Zones.Count.
                    if (table[i] == null) continue;
                    sb.Write("<tr>");
                    sb.Write("<td>" + table[i].Name.ToString() + "</td>");
                    sb.Write("<td>" + table[i].Type.ToString() + "</td>");
                    sb.Write("<td>" + table[i].installed_depth.ToString() + "</td>");

                    for (int j = 0; j < module.NSF; j++)
                        sb.Write("<td>" + table[i].death_rate[j].ToString() + "</td>");

                    sb.Write("</tr>");
                }
                sb.WriteLine("</table>");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Lists each shellfish cell with its grid position, culture zone and initial individuals
        /// per class. The header builds one column per entry in Classes, and each data row writes
        /// class values over that same count.
        /// </summary>
        public static string ShellfishFarmIC(Model model, bool isSeparated = true)
        {
            var module = model.SFLModule;
            StringWriter sb = new StringWriter();
            WriteReportHeader(sb, "Shellfish Farm Initial Conditions", isSeparated);

            sb.WriteLine("<table>");
            WriteTableRow(sb, "Shellfish cell count (NSFCELLS)", module.NSFCELLS.ToString(), true);
            sb.WriteLine("</table>");

            if (module.Zones != null)
            {
                sb.WriteLine("<table>");
                sb.WriteLine("<tr>");
                sb.Write("<th>L</th><th>Col</th><th>Row</th><th>Culture Zone</th>");
                // The header has L, Col, Row and Culture Zone, then one column per class, matching
                // the cells each data row writes.
                for (int j = 0; j < module.Classes.Count; j++)
                {
                    sb.Write("<th>" + module.Classes[j].Name + "</th>");
                }
                sb.WriteLine("</tr>");
                
                // Rows come from Cells, bounded by NSFCELLS rather than by the list's own count,
                // even though the surrounding check tests Zones.
                for (int i = 0; i < module.NSFCELLS; i++)
                {
                    sb.Write("<tr>");
                    var cell = module.Cells[i];
                    
                    int cellIndex = cell.address.L;
                    sb.Write("<td>" + cellIndex.ToString() + "</td>");
                    // The address L is treated as one-based, so L = 1 looks up grid index 0. When
                    // no grid cell is found, the Col and Row cells are left out and the rest of
                    // that row shifts two columns left.
                    var gridCell = model.Grid.Cell(cellIndex - 1);
                    if (gridCell != null)
                    {
                        sb.Write("<td>" + gridCell.Col.ToString() + "</td>");
                        sb.Write("<td>" + gridCell.Row.ToString() + "</td>");
                    }

                    sb.Write("<td>" + cell.zone.ToString() + "</td>");

                    // A cell without an individuals array ends its row after the zone cell.
                    if (cell.initial_conditions.individuals != null)
                    {
                        for (int j = 0; j < module.Classes.Count; j++)
                        {
                            sb.Write("<td>" + cell.initial_conditions.individuals[j].ToString() + "</td>");
                        }
                    }
                    sb.Write("</tr>");
                }
                sb.WriteLine("</table>"); 
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes the harvest row count, then a table with one row per harvest entry, holding its
        /// mid_days value and a minimum size per population. The table is written only when
        /// mid_days is not null, and mid_days must hold at least NHR entries.
        /// </summary>
        public static string ShellfishFarmHarvesting(Model model, bool isSeparated = true)
        {
            var module = model.SFLModule;
            StringWriter sb = new StringWriter();
            WriteReportHeader(sb, "Shellfish Farm Harvest", isSeparated);

            sb.WriteLine("<table>");
            WriteTableRow(sb, "Harvest row count (NHR)", module.NHR.ToString(), true);
            sb.WriteLine("</table>");

            if (module.Harvest.mid_days != null)
            {
                sb.WriteLine("<table>");
                sb.WriteLine("<tr>");
                sb.Write("<th>Index</th><th>Mid-year day</th>");

                // Population header columns carry only their one-based number here.
                for (int j = 0; j < module.NSF; j++)
                {
                    sb.Write("<th>{0}</th>", j + 1);
                }
                sb.WriteLine("</tr>");

                for (int i = 0; i < module.NHR; i++)
                {
                    sb.Write("<tr>");
                    sb.Write("<td>" + module.Harvest.mid_days[i].ToString() + "</td>");
                    for (int j = 0; j < module.NSF; j++)
                    {
                        // min_sizes is indexed population first and harvest row second, and may be
                        // jagged. With NSF = 3 but only two inner arrays, the third column is
                        // blank in every row. With NHR = 5 but min_sizes[0] of length 4, the fifth
                        // row's first population cell is blank.
                        if (j < module.Harvest.min_sizes.Length && i < module.Harvest.min_sizes[j].Length)
                        {
                            sb.Write("<td>" + module.Harvest.min_sizes[j][i].ToString() + "</td>");
                        }
                        else
                        {
                            sb.Write("<td></td>"); // Handle jagged array mismatch gracefully
                        }
                    }
                    sb.Write("</tr>");
                }
                sb.WriteLine("</table>");
            }

            return sb.ToString();
        }

        public static string ShellfishFarmPosition(Model model, bool isSeparated = true)
        {
            var module = model.SFLModule;
            StringWriter sb = new StringWriter();
            WriteReportHeader(sb, "Shellfish Farm Positions", isSeparated);

            sb.WriteLine("<table>");
            sb.Write("<tr><th>Index</th><th>Cell</th><th>I</th><th>J</th><th>Zone</th>");
            for (int j = 0; j < module.NSF; j++)
                sb.Write("<th>Pop {0}</th>", j + 1);

            sb.WriteLine("</tr>");
            for (int i = 0; i < module.NSFCELLS; i++)
            {
                var cell = module.Cells[i];
                sb.Write("<tr>");
                sb.Write("<td>{0}</td>", cell.address.L);
                sb.Write("<td>{0}</td>", cell.address.I);
                sb.Write("<td>{0}</td>", cell.address.J);
                sb.Write("<td>{0}</td>", cell.zone);

                if (cell.initial_conditions.individuals != null)
                {
                    for (int j = 0; j < module.NSF; j++)
                    {
                        sb.Write("<td>" + cell.initial_conditions.individuals[j].ToString() + "</td>");
                    }
                }
                sb.Write("</tr>");
            }

            sb.WriteLine("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Renders the species table built from the zooplankton classes. Column 0 of each row is
        /// the attribute label, and columns 1 through NZOOP hold one value per class.
        /// </summary>
        public static string ZooplanktonClasses(Model model, bool isSeparated = true)
        {
            var module = model.ZoopModule;
            var NZOOP = module.Classes.Count;
            var zooplanktonClasses = module.Classes;
            var tbl = module.SpeciesTable(zooplanktonClasses);
            StringWriter sb = new StringWriter();
            WriteReportHeader(sb, "Zooplankton Population Characteristics", isSeparated);

            // Variables
            sb.WriteLine("<table>"); 
            WriteTableRow(sb, "Zooplankton class count (NZOOP)", NZOOP.ToString(), true);
            sb.WriteLine("</table>"); 

            // Cultured populations
            sb.WriteLine("<table>");
            sb.Write("<tr>");
            sb.Write("<th></th><th>Attribute</th>");
            for (int j = 0; j < NZOOP; j++)
                sb.Write("<th>" + string.Format("Class {0}", j + 1) + "</th>");
            
            sb.WriteLine("</tr>");

            // The row count is fixed at 55 + NALGAE + 1, so with NALGAE = 3 rows 0 to 58 are read,
            // and the table must contain at least that many rows.
            for (int i = 0; i < 55 + model.NALGAE + 1; i++)
            {
                // The leading empty 50px div pairs with the blank first header cell to form an
                // indent column.
                sb.Write("<tr><td><div style='width: 50px'></div></td>");
                sb.Write("<td>" + tbl.Rows[i][0].ToString() + "</td>");

                for (int j = 0; j < NZOOP; j++)
                {
                    // A null value in the table yields an empty cell rather than an exception.
                    sb.Write("<td>" + tbl.Rows[i][j + 1]?.ToString() + "</td>");
                }
                sb.WriteLine("</tr>");
            }

            sb.WriteLine("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Provides a formatted report for the Hydrodynamic Options of the model
        /// </summary>
        /// <param name="model">An initialized Model object</param>
        /// <param name="isSeparated">A Bool to determine If this subreport is a standalone, or not</param>
        /// <returns>A formated hydrodynamic report as a string.</returns>
        public static string HydrodynamicReport(Model model, bool isSeparated = true)
        {
            // Each section helper is called with isSeparated set to false, so it renders as an
            // embedded part of this combined table rather than as a standalone report.
            var reportTable = new ReportTable("Hydrodynamic Parameters", true);

            var turbulence = HydrodynamicReport_Turbulence(model, false);
            var sandSilt = ICReport_Roughness(model, false);
            var wettingDrying = HydrodynamicReport_WettingDrying(model, false);
            var vegetation = HydrodynamicReport_Vegetation(model, false);
            var numerics = HydrodynamicReport_NumericalOptions(model, false);
            var coriolis = HydrodynamicReport_Coriolis(model, false);
            var density = HydrodynamicReport_DensityEffects(model, false);
            var wind = HydrodynamicReport_Wind(model, false);
            var waves = HydrodynamicReport_WaveTurbulence(model, false);

            // Output order follows the insertion order, not the order the sections were built:
            // turbulence, roughness, wetting and drying, wind, waves, vegetation, Coriolis,
            // density, then numerics.
            reportTable.InsertSubTable(turbulence);
            reportTable.InsertSubTable(sandSilt);
            reportTable.InsertSubTable(wettingDrying);
            reportTable.InsertSubTable(wind);
            reportTable.InsertSubTable(waves);
            reportTable.InsertSubTable(vegetation);
            reportTable.InsertSubTable(coriolis);
            reportTable.InsertSubTable(density);
            reportTable.InsertSubTable(numerics);

            return reportTable.Content;
        }

        /// <summary>
        /// Describes the dry-cell options. When embedded, the table is titled WAD and the Grid
        /// bathymetry category row is skipped.
        /// </summary>
        public static string HydrodynamicReport_WettingDrying(Model model, bool isSeparated = true)
        {
            HydrodynamicModule module = model.HydroModule;
            var table = new ReportTable(isSeparated ? "Wetting and Drying Algorithm" : "WAD", isSeparated);

            if (isSeparated)
            {
                table.WriteTableCategoryRow("Grid bathymetry");
            }

            // Code (Dry cell algorithm)
            if (module.ISDRY != 0)
            {
                // The remaining drying rows are written only for a non-zero ISDRY. An ISDRY of
                // zero falls through to the single Disabled row.
                table.WriteTableRow("Dry cell algorithm (ISDRY)", module.ISDRY.ToString(), true);
                // Each listed ISDRY code adds a labelled description row. Any other non-zero
                // value, for example 3, adds an Unknown option row with an empty value, yet still
                // gets the HDRY and NDRYSTP rows.
                switch (module.ISDRY)
                {
                    case 1:
                        table.WriteTableRow("Zero depth cells", "Active cells with dry WC < HDRY receive mass, velocity, surface areas, and BC values of neighbouring cells", true);
                        break;

                    case -11:
                        table.WriteTableRow("Zero depth cells (numerical heat conservation)", "(ISDRY=-11)", true);
                        break;

                    case -99:
                        table.WriteTableRow("Zero depth cells modified calc scheme", "(ISDRY=-99)", true);
                        break;

                    case 2:
                        table.WriteTableRow("Wetting depth threshold", "Dry cells are partitioned into dry and wet. Wet cells have their exposed areas modified to consider neighbouring cells that are dry.", true);
                        break;

                    case 11:
                        table.WriteTableRow("Zero depth cells (numerical heat conservation)", "(ISDRY=1 + heat conservation)", true);
                        break;

                    case 99:
                        table.WriteTableRow("Zero depth cells modified calc scheme", "(ISDRY=1 + modified calc scheme). Cells with dry water column (WC < HDRY) store bottom stress & atm wind into veg module, then re-load velocities on wetting", true);
                        break;

                    default:
                        table.WriteTableRow("Unknown option", "", true);
                        break;
                }

                table.WriteTableRow("Depth threshold (HDRY)", module.HDRY.ToString(), true);
                // The drying time step is read from the model's Timing settings, not from the
                // hydrodynamic module.
                table.WriteTableRow("Drying time step (NDRYSTP)", model.Timing.NDRYSTP.ToString(), true);
            }
            else
            {
                table.WriteTableRow("Dry cell algorithm", "Disabled!  Values are not written out, model will calculate with wet+dry cells", true);
            }

            // This section is written whatever ISDRY is, so HWET appears even when the dry cell
            // algorithm is disabled.
            table.WriteTableCategoryRow("Wetting & Drying Numerics");
            table.WriteTableRow("Wet cell threshold (HWET)", module.HWET.ToString(), true);

            return table.Content;
        }
    }
}
