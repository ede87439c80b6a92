/*
 * Builds HTML fragments for the hydrodynamic and initial-conditions sections of the model build
 * report. Each public method reads settings from the passed Model, mostly from its HydroModule,
 * and turns numeric option codes into readable labels. It writes these as rows of a ReportTable
 * and returns that table's Content string. The isSeparated flag is handed to ReportTable; in
 * InitialConditionsReport it instead decides whether a footer or a closing paragraph tag ends the
 * text. Each method builds its own table or writer and returns its own text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using static EVRALIX.EFDC.Constants;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Static class for generating HTML based model build reports.
    /// </summary>
    public static partial class Report
    {
        /// <summary>
        /// Reports horizontal and vertical turbulence settings. When ISHDMF is 0, the horizontal
        /// block shrinks to a single "Inactive" row.
        /// </summary>
        public static string HydrodynamicReport_Turbulence(Model model, bool isSeparated = true)
        {
            var hydro = model.HydroModule;
            var rpt = new ReportTable("Turbulence", isSeparated);

            string blFlag;
            if (hydro.ISHDMF == 0)
            {
                rpt.WriteTableRow("Horizontal Diffusivity Method", "Inactive", true);
            }
            else
            {
                // The base label depends only on whether AHD is nonzero. ISHDMF 2, 3 and 4 then
                // add a suffix, and any other nonzero code keeps the bare label. For example,
                // ISHDMF 3 with AHD 0 and ZBRWALL 0.5 gives "Horizontal Shear - Simplified Wall
                // Boundary Scale: 0.500000".
                if (hydro.AHD != 0d)
                {
                    blFlag = "Uniform/Spatial";
                }
                else
                {
                    blFlag = "Horizontal Shear";
                }
                if (hydro.ISHDMF == 2)
                {
                    blFlag += " - Smagornisky";
                }
                else if (hydro.ISHDMF == 3)
                {
                    blFlag = $"{blFlag} - Simplified Wall Boundary Scale: {hydro.ZBRWALL:F6}";
                }
                else if (hydro.ISHDMF == 4)
                {
                    blFlag = $"{blFlag} - Full Strain: Wall Boundary Scale {hydro.ZBRWALL:F6}";
                }
                rpt.WriteTableRow("Horizontal Diffusivity Method", blFlag, true);

                // A negative AHO is checked first, so it takes precedence over a negative AHD. Its
                // magnitude is shown as the open-boundary value, and AHD is printed as the
                // constant.
                if (hydro.AHO < 0d)
                {
                    blFlag = "Open Boundary: " + Math.Abs(hydro.AHO).ToString("F3");
                    rpt.WriteTableRow("Open Boundary: ", blFlag, true);
                    rpt.WriteTableRow("HDMF Const", hydro.AHD.ToString("F6"), true);
                }
                else if (hydro.AHD < 0d)
                {
                    blFlag = "Constant";
                    rpt.WriteTableRow("HDMF Const", blFlag, true);
                }
                else
                {
                    blFlag = $"{hydro.AHO:F6} - {hydro.AHD:F6}";
                    rpt.WriteTableRow("HDMF Const", blFlag, true);
                }

                // Any positive ISEVER counts as constant eddy viscosity. Zero and negative values
                // both report horizontal shear.
                if (hydro.ISEVER > 0)
                {
                    blFlag = "Constant";
                }
                else
                {
                    blFlag = "Horizontal Shear";
                }
                rpt.WriteTableRow("Eddy Viscosity", blFlag, true);
            }

            // KC == 1 is reported as the 2D case, which skips every vertical turbulence row.
            if (model.Grid.KC == 1)
            {
                rpt.WriteTableRow("Vertical Eddy Viscosity and Diffusivity Models", "Turbulence turned off for 2D", true);
            }
            else
            {
                // The sign of AVCON picks the vertical model: positive gives Uniform, exactly zero
                // gives Richardson's, and negative gives Mellor-Yamada.
                if (hydro.AVCON > 0d)
                {
                    blFlag = "Uniform";
                }
                else if (hydro.AVCON == 0d)
                {
                    blFlag = "Richardson's";
                }
                else
                {
                    blFlag = "Mellor-Yamada";
                }
                rpt.WriteTableRow("Vertical Eddy Viscosity and Diffusivity Models", blFlag, true);
                // Clearing the label matters here. An ISSTAB outside 0..3 then prints an empty
                // cell rather than repeating the vertical model name written just above.
                blFlag = "";
                // The minimum-viscosity row appears only when AVCON is nonzero, so it is left out
                // in the Richardson's case.
                if (hydro.AVCON != 0d)
                {
                    switch (hydro.ISSTAB)
                    {
                        case 0: blFlag = "Constant Richardson's"; break;
                        case 1: blFlag = "None"; break;
                        case 2: blFlag = "Munk-Anderson"; break;
                        case 3: blFlag = "Mellor-Yamada"; break;
                    }
                    rpt.WriteTableRow("Minimum Vertical Eddy Viscosity and Diffusivity models", blFlag, true);
                }
                // A negative AVO is shown as "Open Boundary" instead of the AVO and ABO pair.
                if (hydro.AVO < 0d)
                {
                    blFlag = "Open Boundary";
                }
                else
                {
                    blFlag = $"{hydro.AVO:F6} - {hydro.ABO:F6}";
                }
                rpt.WriteTableRow("Background Vertical Eddy Viscosity and Diffusivity", blFlag, true);
            }

            return rpt.Content;
        }

        /// <summary>
        /// Reports solver and time-stepping options. Switch codes outside their listed cases leave
        /// the matching cell empty.
        /// </summary>
        public static string HydrodynamicReport_NumericalOptions(Model model, bool isSeparated = true)
        {
            var hydro = model.HydroModule;
            var rpt = new ReportTable("NumericalOptions", isSeparated);

            rpt.WriteTableRow("SOR Technique Parameter", hydro.IRVEC.ToString(), true);
            rpt.WriteTableRow("SOR Solution Convergence Criteria", hydro.RSQM.ToString(), true);

            string blFlag = "";
            switch (hydro.IINTPG)
            {
                case 0: blFlag = "Second Order Approx. (New Pressure Grad)"; break;
                case 1: blFlag = "Second Order Approx. (Old Pressure Grad)"; break;
                case 2: blFlag = "Constant Density"; break;
            }

            rpt.WriteTableRow("Internal/External Pressure Gradient", blFlag, true);
            // IS2TIM 0 means a fixed step. That step is printed from model.Timing.NTSTBC, while
            // any other IS2TIM value is reported as adaptive.
            if (hydro.IS2TIM == 0)
            {
                rpt.WriteTableRow("Time Step Control", "Constant", true);
                rpt.WriteTableRow("Constant Time Step (sec):", model.Timing.NTSTBC.ToString(), true);
            }
            else
            {
                rpt.WriteTableRow("Time Step Restrictioncs", 
                        "Adaptive Timestep due to model stability or grid flooding-drying restrictions", true);
            }
            // Reset so that an unmatched ISCDMA does not reuse the pressure-gradient label.
            blFlag = "";
            switch (hydro.ISCDMA)
            {
                case 0: blFlag = "Hydrodynamic Equations solved"; break;
                case 1: blFlag = "Eq of Motion solved (No Cont Eq)"; break;
                case 2: blFlag = "Testing - Neither Solved"; break;
            }
            rpt.WriteTableRow("Solution Technique", blFlag, true);

            return rpt.Content;
        }

        /// <summary>
        /// Lists vegetation flags. ISVEG is printed as its raw number, the class count comes from
        /// VegClasses, and ISVEGL counts as "Yes" only when it equals 1.
        /// </summary>
        public static string HydrodynamicReport_Vegetation(Model model, bool isSeparated = true)
        {
            var hydro = model.HydroModule;
            var rpt = new ReportTable("Vegetation", isSeparated);
            rpt.WriteTableRow("Cell-Averaged Vegetation Effect", hydro.ISVEG.ToString(), true);
            rpt.WriteTableRow("Number of Vegetation Classes", hydro.VegClasses.Count.ToString(), true);
            rpt.WriteTableRow("Spatially Varying Vegetation Characteristics", hydro.ISVEGL == 1 ? "Yes" : "No", true);
            rpt.WriteTableRow("Active Vegetation Effects", (model.VegetationFlag > 0 ? "Yes" : "No"), true);

            return rpt.Content;
        }

        /// <summary>
        /// ISWAVE values of zero or below, or above 4, keep the default "Unaccounted for" label.
        /// </summary>
        public static string HydrodynamicReport_WaveTurbulence(Model model, bool isSeparated = true)
        {
            var bl = "Unaccounted for";
            if (model.ISWAVE > 0)
            {
                switch ((model.ISWAVE))
                {
                    case 1:
                        bl = "Gradient of Radiation Stress of Roller Model";
                        break;
                    case 2:
                        bl = "Bottom Stress of Dissipating Waves";
                        break;
                    case 3:
                        bl = "Surface Stress of Breaking Wave Sub-Model";
                        break;
                    case 4:
                        bl = "All Three";
                        break;
                }
            }

            var hydro = model.HydroModule;
            var rpt = new ReportTable("WaveTurbulence", isSeparated);
            rpt.WriteTableRow("Source of Wave-Enhanced Turbulence", bl, true);
            return rpt.Content;
        }

        /// <summary>
        /// Writes BSC to five decimals under a table titled "General".
        /// </summary>
        public static string HydrodynamicReport_DensityEffects(Model model, bool isSeparated = true)
        {
            var hydro = model.HydroModule;
            var rpt = new ReportTable("General", isSeparated);
            rpt.WriteTableRow("Density Stratification", model.BSC.ToString("F5"), true);
            return rpt.Content;
        }

        /// <summary>
        /// Recovers latitude from the Coriolis parameter f = 2·Ω·sin(latitude), using Earth's
        /// rotation rate of 7.291e-05 rad/s, and converts radians to degrees.
        /// </summary>
        public static string HydrodynamicReport_Coriolis(Model model, bool isSeparated = true)
        {
            var hydro = model.HydroModule;
            var rpt = new ReportTable("Coriolis", isSeparated);
            // For example, f = 1e-4 gives 5e-5 / 7.291e-5 ≈ 0.6858, and asin of that is about
            // 43.30 degrees. A negative f gives a negative (southern) latitude. If |f| exceeds 2Ω,
            // Math.Asin returns NaN, and NaN is what gets printed.
            double latitude = Math.Asin((hydro.Coriolis / 2d) / 7.291e-05) * 180 / Math.PI;
            rpt.WriteTableRow("Coriolis Latitude (degrees)", string.Format("{0:F3}", latitude), true);
            rpt.WriteTableRow("Coriolis Parameter", string.Format("{0:F8}", hydro.Coriolis), true);
            return rpt.Content;
        }

        /// <summary>
        /// Writes three grouped sections: drag method, wind input file, and wind shelter.
        /// </summary>
        public static string HydrodynamicReport_Wind(Model model, bool isSeparated = true)
        {
            var rpt = new ReportTable("Wind", isSeparated);
            rpt.WriteTableCategoryRow("General");
            string bl;
            // Any IWDRAG code outside 0..4 is shown as "--".
            switch (model.HydroModule.IWDRAG)
            {
                case 0: bl = "Wu (1982)"; break;
                case 1: bl = "Large and Pond (1981)"; break;
                case 2: bl = "Ocean Energy and Climate Dynamics Project"; break;
                case 3: bl = "Wu (1980)"; break;
                case 4: bl = "Zijlema et. al. (2012)"; break;
                default: bl = "--"; break;
            }
            rpt.WriteTableRow("Wind Stress and Surface Drag Method", bl, true);
            rpt.WriteTableCategoryRow("Wind Input Data File");
            rpt.WriteTableRow("NWSER", model.NWSER.ToString(), true);
            rpt.WriteTableRow("Wind Input Active", model.WindFlag > 0 ? "Yes" : "No", true);
            rpt.WriteTableCategoryRow("Wind Shelter");
            // The LINQ Average, Min and Max calls throw on an empty array, so Sheltering needs at
            // least one value. The three numbers are appended as raw text in the order average,
            // min, max, not as a table row.
            float[] windShelter = model.WindModule.Sheltering;
            rpt.Append(string.Format("{0}, {1}, {2}", windShelter.Average(), windShelter.Min(), windShelter.Max()));
            rpt.WriteTableRow("Wind Shelter Active", model.WindShelterFlag > 0 ? "Yes" : "No", true);
            return rpt.Content;
        }

        /// <summary>
        /// Summarises grid ranges, the salinity, temperature and dye initial states, and the on/off
        /// state of each optional module, all inside a preformatted block.
        /// </summary>
        public static string InitialConditionsReport(Model model, bool isSeparated = true)
        {
            // A model without a grid yields an empty string, so nothing is written, header
            // included.
            if (model == null || model.Grid == null)
            {
                return string.Empty;
            }
            // Called before Grid.Stats is read below.
            model.Grid.GridStatistics();

            // The name is left-aligned in 47 characters. Argument 2 (Stats[row, 0]) is printed
            // first, followed by the unit abbreviation, then arguments 3 and 4 in brackets. A line
            // therefore looks like "Bathymetry<padding>: 12.3456 <abbr>  [1.0000, 25.0000]".
            const string fmt = "{0,-47}: {2:F4} {1}  [{3:F4}, {4:F4}]";
            UnitLength u;
            // English units convert lengths to feet, and every other unit system uses meters.
            // FromBase converts each stored statistic into the chosen unit.
            if (model.Units == UnitSystem.English)
            {
                u = new UnitLengthFoot();
                new UnitTemperatureFahrenheit();
            }
            else
            {
                u = new UnitLengthMeter();
                new UnitTemperatureCelsius();
            }
            
            var sb = new StringWriter();
            
            WriteReportHeader(sb, "General", isSeparated);
            
            sb.WriteLine(@"<p>Grid dimensions and initial state of constituents. Initial state excludes ghost and boundary cells.</p>");
            sb.WriteLine(@"<pre>");
            sb.WriteLine(fmt, "Bathymetry", u.Abbr, u.FromBase(model.Grid.Stats[2, 0]),
                                                        u.FromBase(model.Grid.Stats[2, 1]),
                                                        u.FromBase(model.Grid.Stats[2, 2]));
            sb.WriteLine(fmt, "Layer Center Elevation", u.Abbr, u.FromBase(model.Grid.Stats[4, 0]),
                                                                u.FromBase(model.Grid.Stats[4, 1]),
                                                                u.FromBase(model.Grid.Stats[4, 2]));
            sb.WriteLine(SalinityICStatistics(model, true, true), false);
            sb.WriteLine(TemperatureICStatistics(model, true, true), false);
            // A missing dye module prints "--" instead of dye statistics.
            string bl = model.DyeModule != null ? ClassICStatistics(model.DyeModule, "Dye Module", "Dye", model.DyeModule.ICStats,
                model.DyeModule.Classes, model.IsDyeOn, false) : "--";
            WriteTableRow(sb, "Dye Transport", bl, false);
            // Each module row passes its on/off flag as the last argument to WriteTableRow,
            // alongside the Active/Inactive text.
            WriteTableRow(sb, "Shellfish Module", model.IsShellfishOn ? "Active" : "Inactive", model.IsShellfishOn);
            WriteTableRow(sb, "Cohesive Bed Module", model.IsCohesiveOn ? "Active" : "Inactive", model.IsCohesiveOn);
            WriteTableRow(sb, "Nocohesive Bed Module", model.IsNoncohesiveOn ? "Active" : "Inactive", model.IsNoncohesiveOn);
            WriteTableRow(sb, "Toxics Module", model.IsToxicsOn ? "Active" : "Inactive", model.IsToxicsOn);
            WriteTableRow(sb, "Water Quality Module", model.IsWaterQualityOn ? "Active" : "Inactive", model.IsWaterQualityOn);
            WriteTableRow(sb, "Wave Module", model.IsWaveOn ? "Active" : "Inactive", model.IsWaveOn);
            WriteTableRow(sb, "Sediment/Toxics Module", model.IsLPTOn ? "Active" : "Inactive", model.IsLPTOn);
            WriteTableRow(sb, "Ice Module", model.IsIceOn ? "Active" : "Inactive", model.IsIceOn);
            sb.WriteLine(@"</pre>");

            // A separated report is closed with the standard footer. An embedded one only gets a
            // closing paragraph tag.
            if (isSeparated)
            {
                WriteReportFooter(sb);
            }
            else
            {
                sb.WriteLine("</p>");
            }
            
            return sb.ToString();
        }
    }
}
