/*
 * Builds HTML report fragments that summarize model settings for the wave, particle tracking,
 * hydrokinetic device, propeller wash, restart and ramp-up options, reading every value from the
 * passed Model. Most reports write into a StringWriter in a fixed order: the header from
 * WriteReportHeader, a content-box div of rows from WriteTableCategoryRow and WriteTableRow, and
 * then closing markup. The isSeparated flag goes to the header helper and also picks whether
 * WriteReportFooter or a literal closing-tag line ends the text. TimingLinkageReport joins two
 * other reports, and RampUpOptionsReport builds its rows through a ReportTable instead of a
 * writer.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.IO;

namespace EVRALIX.EFDC
{
    public static partial class Report
    {
        /// <summary>
        /// ISWAVE decides which rows appear. With 2, inundation is Enabled, the pressure correction
        /// is Disabled, and both the radiation stress section and the averaging block are written.
        /// With 3, only the pressure correction is Enabled, and the calculation plane row shows
        /// WVDISV. With 0 or any value outside 1 to 4, both settings read Disabled and only the
        /// roughness row follows.
        /// </summary>
        public static string WaveReport(Model model, bool isSeparated = true)
        {
            System.IO.StringWriter sb = new System.IO.StringWriter();
            WriteReportHeader(sb, "Wave Model Dataset", isSeparated);
            sb.WriteLine("<div class=\"content-box\" style=\"margin-top: 5px;\">");
            WriteTableCategoryRow(sb, "Wave Model Settings");
            WriteTableRow(sb, "Inundation of Dry Cells within Model Domain due to Wave Forcing (IWVINUN):", (model.ISWAVE == 1 || model.ISWAVE == 2) ? "Enabled" : "Disabled", true);
            WriteTableRow(sb, "Hydrostatic Pressure Correction due to Wind Setup (NIHP):", (model.ISWAVE == 1 || model.ISWAVE == 3) ? "Enabled" : "Disabled", true);
            if (model.ISWAVE == 1 || model.ISWAVE == 2)
            {
                // Wave Radiation Stress Settings
                WriteTableCategoryRow(sb, "Wave Radiation Stress Settings");
                // Only one of the two radiation stress methods is printed. An IFWAVE above zero
                // selects the orbital velocity row, and zero or a negative value selects the
                // significant wave height row.
                if (model.WaveModule.IFWAVE > 0) {
                    WriteTableRow(sb, "Radiation Stress Calculation using Near Bottom Wave Orbital Velocity (IWVORB):", "Enabled", true);
                } else {
                    WriteTableRow(sb, "Radiation Stress Calculation using Significant Wave Height and Peak Period (IWVSIG):", "Enabled", true);
                }
            }

            // Wave Boundary Layer Settings
            WriteTableCategoryRow(sb, "Wave Boundary Layer Settings");
            // This row is written for every ISWAVE value, including ones where wave forcing is
            // reported as disabled.
            WriteTableRow(sb, "Hydraulic Roughness Length:", model.WaveModule.KS_Rough.ToString(), true);
            // Additional Wave Settings 
            if (model.ISWAVE == 2 || model.ISWAVE == 4)
            {
                WriteTableRow(sb, "Averaging Period (Hr):", model.WaveModule.WVPRD.ToString(), true);
                WriteTableRow(sb, "Output Transport Quantities during the Averaging Period:", model.WaveModule.ISWRSR.ToString(), true);
                WriteTableRow(sb, "Output Instantaneous Transport Quantities:", model.WaveModule.ISWRSI.ToString(), true);
                WriteTableRow(sb, "Number of Internal Table Values Used to Store Radiation Stress Variation Tables:", model.WaveModule.NTSWV.ToString(), true);
                WriteTableRow(sb, "Depth Interval for Wave Radiation Stress Table to (WVDISV):", model.WaveModule.WVDISV.ToString(), true);
                WriteTableRow(sb, "Enable Wave-Current Boundary Layer:", model.WaveModule.ISWCBL.ToString(), true);
                WriteTableRow(sb, "Wave Length to Water Depth Ratio WVLSH:", model.WaveModule.WVLSH.ToString(), true);
                WriteTableRow(sb, "Wave Surface Length:", model.WaveModule.WVLSX.ToString(), true);
                // An ISWVSD of 0 is shown as "Yes", and any nonzero value is shown as "No".
                WriteTableRow(sb, "Consider Wave Direction:", model.WaveModule.ISWVSD == 0 ? "Yes" : "No", true);
            }
            else if (model.ISWAVE == 1 || model.ISWAVE == 3)
            {
                // The same label shows ISDZBR when ISWAVE is 1 and WVDISV when ISWAVE is 3.
                WriteTableRow(sb, "Wave Radiation Stress Calculation Plane:", model.ISWAVE == 1 ? model.WaveModule.ISDZBR.ToString() : model.WaveModule.WVDISV.ToString(), true);
            }
            sb.WriteLine("</div>");

            // With isSeparated the footer helper closes the document; otherwise the literal tags
            // below close it.
            if (isSeparated)
            {
                WriteReportFooter(sb);
            }
            else
            {
                sb.WriteLine("</table></div></body></html>");
            }

            return sb.ToString();
        }

        public static string LPTReport(Model model, bool isSeparated = true)
        {
            System.IO.StringWriter sb = new System.IO.StringWriter();

            WriteReportHeader(sb, "Water Quality Modeling - Lagrangian Particle Tracking", isSeparated);

            sb.WriteLine("<div class=\"content-box\" style=\"margin-top: 5px;\">");


            // Any positive ISPD is labelled as 2D deep drifters, and zero or a negative value as
            // 3D point drifters.
            if (model.LPTModule.ISPD > 0)
            {
                WriteTableRow(sb, "Particle Tracking Method:", "2D (Deep Drifters)", true);
            }
            else
            {
                WriteTableRow(sb, "Particle Tracking Method:", "3D (Point Drifters)", true);
            }
            // The two counts come from the Count of the Drifters and DrifterGroup collections, not
            // from a stored setting.
            WriteTableRow(sb, "Number of Drifters:", model.LPTModule.Drifters.Count.ToString(), true);
            WriteTableRow(sb, "Number of Drifter Groups:", model.LPTModule.DrifterGroup.Count.ToString(), true);
            WriteTableRow(sb, "Drifter Beginning Time(Date/Time yyyy-mm-dd HH:MM format):", model.LPTModule.DrifterBeg.ToString(), true);
            WriteTableRow(sb, "Drifter Ending Time(Date/Time yyyy-mm-dd HH:MM format):", model.LPTModule.DrifterEnd.ToString(), true);
            sb.WriteLine("</div>");

            if (isSeparated)
            {
                WriteReportFooter(sb);
            }
            else
            {
                sb.WriteLine("</table></div></body></html>");
            }

            return sb.ToString();
        }

        public static string MHKReport(Model model, bool isSeparated = true)
        {
            System.IO.StringWriter sb = new System.IO.StringWriter();

            WriteReportHeader(sb, "Mechanistic Hydrokinetic Model Settings", isSeparated);

            sb.WriteLine("<div class=\"content-box\" style=\"margin-top: 5px;\">");

                  // The only rows in this report are the counts of the MHK Devices and Cells
                  // collections, and it has no category heading.
                  WriteTableRow(sb, "Number of Devices:", model.MHK.Devices.Count.ToString(), true);
                  WriteTableRow(sb, "Number of Cells:", model.MHK.Cells.Count.ToString(), true);
            sb.WriteLine("</div>");

            if (isSeparated)
            {
                WriteReportFooter(sb);
            }
            else
            {
                sb.WriteLine("</table></div></body></html>");
            }

            return sb.ToString();
        }

        public static string PropWashReport(Model model, bool isSeparated = true)
        {
            System.IO.StringWriter sb = new System.IO.StringWriter();

            PropWashModel pw = model.PropWash;

            WriteReportHeader(sb, "Propeller Wash Model Settings", isSeparated);

            sb.WriteLine("<div class=\"content-box\" style=\"margin-top: 5px;\">");

            WriteTableRow(sb, "Ship Count:", pw.Ships.Count.ToString(), true);
            // Sums the Tracks of every ship, empty tracks included. The per-ship "# Tracks" column
            // below counts only tracks that contain points, so the two totals can differ.
            int trackCount = 0;
            foreach(var ship in pw.Ships)
            {
                trackCount += ship.Tracks.Count;
            }
            WriteTableRow(sb, "Total Ship Tracks Count:", trackCount.ToString(), true);

            if (model.ISPROPWASH == 2)
            {
                WriteTableRow(sb, "Time Series (from Ship Track Times):", "Enabled", true);
                // The multiplier appears only in mode 2 and is formatted with four decimals, so
                // 1.5 prints as "1.5000".
                WriteTableRow(sb, "Ship Wash Efflux Magnitude Multiplier:", pw.parms.efflux_mag_mult.ToString("f4"), true);
            }
            else
            {
                WriteTableRow(sb, "Time Series (Uniform):", "Disabled", true);
            }

            WriteTableCategoryRow(sb, "Propeller Wash Mesh Settings");

            WriteTableRow(sb, "Number of Axial Grid Cells:", pw.mesh.num_axial_elems.ToString(), true);
            WriteTableRow(sb, "Number of Radial Grid Cells:", pw.mesh.num_radial_elems.ToString(), true);
            WriteTableRow(sb, "Propeller Wash Mesh Length:", pw.mesh.mesh_length.ToString(), true);
            WriteTableRow(sb, "Propeller Wash Mesh Width:", pw.mesh.mesh_width.ToString(), true);

            WriteTableCategoryRow(sb, "Propeller Wash Zone Multipliers");
            WriteTableRow(sb, "Ship Wash Efflux Multiplier:", pw.parms.efflux_zone_mult.ToString(), true);
            WriteTableRow(sb, "Flow Estimation Multipler:", pw.parms.flow_est_zone1_mult.ToString(), true);

            WriteTableCategoryRow(sb, "Ship Track Summary");
            // This header row has thirteen columns, which line up with the thirteen placeholders
            // of the row written for each ship below.
            sb.WriteLine("<tr><th class=\"leftrow table-row-border\">Ship Name<th>Ship MMSI<th>Ship Tonnage<th>Ship Horsepower (kW)<th>Ship Max RPM<th>Ship Prop Count<th>Ship Prop Diameter (m)<th># Tracks<th>Oldest Track Start Time<th>Most Recent Track End Time<th>Avg Time Interval (s)<th>Min Time Interval (s)<th>Max Time Interval (s)</tr>");

            foreach (var ship in pw.Ships)
            {
                int tc = 0;
                // The earliest-start and latest-end values begin at plus and minus 1e32. A ship
                // whose tracks are all empty reports these sentinels unchanged.
                double sti = 1e+32;
                double stf = -1e+32;
                double avg_ti = 0.0;
                // The interval minimum and maximum begin at the extremes of double. A ship with no
                // track points prints those extremes.
                double min_ti = double.MaxValue;
                double max_ti = double.MinValue;
                double total_ti = 0.0;
                double total_trackpts = 0;
                foreach (var track in ship.Tracks)
                {
                    if (track.track.Count > 0)
                    {
                        // The first non-empty track sets both the earliest start and the latest
                        // end. Each later non-empty track can only lower the start or raise the
                        // end, so the result spans all tracks.
                        if (tc == 0)
                        {
                            sti = track.track[0].t;
                            stf = track.track[track.track.Count - 1].t;
                        }
                        else
                        {
                            if (track.track[0].t < sti)
                            {
                                sti = track.track[0].t;
                            }

                            if (track.track[track.track.Count - 1].t > stf)
                            {
                                stf = track.track[track.track.Count - 1].t;
                            }
                        }
                        tc++;
                    }
                    // Every point's s value updates the minimum, the maximum and the running
                    // total, whether or not the track contributed to tc.
                    foreach(var pt in track.track)
                    {
                        if (min_ti > pt.s) min_ti = pt.s;
                        if (max_ti < pt.s) max_ti = pt.s;
                        total_ti += pt.s;
                    }
                    total_trackpts += track.track.Count;
                }
                // The mean is taken over all points of the ship. For example, s values of 10 and
                // 20 in one track and 30 in another give 60 / 3 = 20. With no points, 0.0 / 0
                // yields NaN.
                avg_ti = total_ti / total_trackpts;

                // max_rps times 60 fills the RPM column, so 2.5 prints as 150. The {n:0.#} formats
                // keep at most one decimal place.
                sb.WriteLine("<tr class=\"table-row\"><td class=\"leftrow table-row-border\">{0}<td>{1}<td>{2}<td>{3}<td>{4:0.#}<td>{5}<td>{6:0.#}<td>{7}<td>{8}<td>{9}<td>{10:0.#}<td>{11:0.#}<td>{12}", ship.name, ship.mmsi, ship.gross_tonnage, ship.max_power, (ship.max_rps * 60f), ship.num_props, ship.prop_diam, tc, sti, stf, avg_ti, min_ti, max_ti);
            }
            // Closes the ship summary table and its enclosing markup before the isSeparated branch
            // appends its own closing text.
            sb.WriteLine("</table></div></div></body></html>");

            if (isSeparated)
            {
                WriteReportFooter(sb);
            }
            else
            {
                sb.WriteLine("</table></div></body></html>");
            }

            return sb.ToString();
        }


        public static string TimingLinkageReport(Model model, bool isSeparated = true)
        {
            // Both reports receive the same isSeparated value, so each returned string carries its
            // own header and closing markup, and the result is their plain concatenation.
            string timingReport = TimingReport(model, isSeparated);
            string linkage = LinkageReport(model, isSeparated);
            return timingReport + linkage;
        }

        public static string ModelRestartReport(Model model, bool isSeparated = true)
        {
            string txt;
            System.IO.StringWriter sb = new System.IO.StringWriter();

            WriteReportHeader(sb, "Read and Save Model Restart Files", isSeparated);
            sb.WriteLine("<div class=\"content-box\" style=\"margin-top: 5px;\">");
            WriteTableCategoryRow(sb, "Restart Configuration");
            // The read-restart flag gates the next three rows. When ISRESTI is 0 they show their
            // fallback text, whatever ISRESTIOPT, ISTOPT[1] or ICONTINUE hold.
            bool en = model.Restart.ISRESTI != 0;
            txt = en ? "Enabled" : "Disabled";
            WriteTableRow(sb, "Read Restart File (ISRESTI):", txt, true);
            txt = en && model.Restart.ISRESTIOPT != 0 ? "Use Recent Restart File" : "Select File using XLS Input Tab";
            WriteTableRow(sb, "Method for Selecting Restart File (ISRESTIOPT):", txt, true);

            // Reads index 1 of ISTOPT, as the row label names ISTOPT(1); the label and the
            // index must be kept in step by hand.
            txt = en && model.ISTOPT[1] != 0 ? "Linkage" : "Timing";
            WriteTableRow(sb, "Control Simulation Time by (ISTOPT(1))", txt, true);

            txt = en && model.Restart.ICONTINUE != 0 ? "Continue Previous Run" : "Restart Time Disabled (ICONTINUE=0)";
            WriteTableRow(sb, "Continue Simulation After Exceeding Max CPU Time (ICONTINUE):", txt, true);

            // Section 2:  Save Restart File
            WriteTableCategoryRow(sb, "Save Restart File");
            // Any nonzero ISRESTO, negative or positive, counts as enabled.
            bool en2 = model.Restart.ISRESTO != 0;
            txt = en2 ? "Enabled" : "Disabled";
            WriteTableRow(sb, "Save Restart Files (ISRESTO):", txt, true);
            // The count is shown as an absolute value, so an ISRESTO of -3 is reported as 3 files.
            // A value of 0 shows "NA".
            txt = en2 ? Math.Abs(model.Restart.ISRESTO).ToString() : "NA";
            WriteTableRow(sb, "Total # of Restart Files Saved (ISRESTO):", txt, true);
            // The time base row does not depend on the save flag and is written even when saving
            // is disabled.
            txt = model.Restart.ISGREGOR != 0 ? "Gregorian" : "Julian";
            WriteTableRow(sb, "Restart File Save Time using Gregorian or Julian Time (ISGREGOR):", txt, true);
            // Closes the table and the page markup before the footer choice below.
            sb.WriteLine("</table></div></div></body></html>");

            if (isSeparated)
            {
                WriteReportFooter(sb);
            }
            else
            {
                sb.WriteLine("</table></div></body></html>");
            }

            return sb.ToString();
        }

        public static string RampUpOptionsReport(Model model, bool isSeparated = true)
        {
            HydrodynamicModule hydro = model.HydroModule;

            ReportTable eb;

            eb = new ReportTable("Ramp-Up Options", isSeparated);

            // A single "Ramp-up Disabled" row replaces the three detail rows only when NTCVB, NLTC
            // and NTTC are all zero. If any one of them is nonzero, all three values are listed.
            if (model.Timing.NTCVB == 0 && model.Timing.NLTC == 0 && model.Timing.NTTC == 0)
            {
                eb.WriteTableRow("Ramp-up Disabled", "NA", false);
            }
            else
            {
                eb.WriteTableRow("Timestep Ramp-up:", model.Timing.NTCVB.ToString(), false);
                eb.WriteTableRow("System-wide Body Force Ramp-up:", model.Timing.NLTC.ToString(), false);
                eb.WriteTableRow("Transport Ramp-up:", model.Timing.NTTC.ToString(), false);
            }
            // The ReportTable was built with isSeparated and its content is returned as is; no
            // footer helper is called in this method.
            return eb.Content;
        }


    }
}
