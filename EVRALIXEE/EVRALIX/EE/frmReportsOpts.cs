/*
 * Builds an HTML report of error statistics for the stations of one comparison type, shows it in
 * an embedded browser and lets the user choose which statistic columns appear. The four-argument
 * constructor stores the model, stations, comparison type and a 20-entry flag array. It then
 * either sets the checkboxes from the flags or checks All, and both paths end in
 * ReportErrorStatistics. Each checkbox change rebuilds Errors from the checkbox Tags and redraws
 * the report, while the shared _loading flag mutes the handlers whenever code sets boxes. The
 * report has one table with a block per station, then a summary table with one row per parameter
 * group, averaged over that group's stations. The same HTML goes into the browser and into a
 * per-type file under the work path, and the toolbar saves, prints, copies or edits the displayed
 * content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using EVRALIX;

namespace EVRALIX.EE
{
    /// <summary>
    /// ReportErrorStatistics needs Stations, CurrentModel and the report path, which only the
    /// four-argument constructor with a non-null model sets.
    /// </summary>
    public class frmReportsOpts : Form
    {
        /// <summary>
        /// Codes compared with Station.ParID: ParNone and ParBottom choose the text of the layer
        /// cell, and the other three choose how a station's label is built.
        /// </summary>
        private const int ParNone = -1;
        private const int ParBottom = 0;
        private const int ParGQC = 3;
        private const int ParSTOX = 5;
        private const int ParTOX = 6;

        /// <summary>
        /// Supplies the work path, the run ID and the class counts NDYE, NSED and NSND that bound
        /// the class numbers shown in labels.
        /// </summary>
        private Model CurrentModel;
        /// <summary>
        /// Indexed by statistic position: 5 to 16 and 19 have checkboxes, and the other indexes
        /// have none, so they stay false whenever SetErrorsFromControls rebuilds the array. It is
        /// public so a caller can read the selection back.
        /// </summary>
        public bool[] Errors;
        /// <summary>
        /// Full path of the per-type HTML file, which is deleted in the constructor and rewritten
        /// on every redraw.
        /// </summary>
        private string reportCFilename;
        private string WPath;
        private string RunID;
        private List<Station> Stations;
        /// <summary>
        /// Only stations whose Type equals this value are listed and summarized. It also picks the
        /// report title and the toxic unit handling.
        /// </summary>
        private ComparisonType CaliType;
        /// <summary>
        /// Set while code changes checkbox states, so that the CheckedChanged handlers return
        /// without rebuilding anything.
        /// </summary>
        private bool _loading;

        private System.ComponentModel.IContainer components;
        private GroupBox grpErrors;
        private CheckBox cbStatMax;
        private CheckBox cbStatNegError;
        private ToolTip toolTip1;
        private CheckBox cbStatPosError;
        private CheckBox cbStatMaxAbsError;
        private CheckBox cbStatAbsBias;
        private CheckBox cbStatBias;
        private CheckBox cbStatNegBias;
        private CheckBox cbStatPosBias;
        private CheckBox cbStatRMS;
        private CheckBox cbStatMeanAbs;
        private CheckBox cbAll;
        private CheckBox cbStatMean;
        private CheckBox cbStatMin;
        private ToolStrip tsMain;
        private ToolStripButton tbDefault;
        private ToolStripButton tbPrint;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnCopySelection;
        private ToolStripButton btnCopyToText;
        private Panel pnlTop;
        private Panel pnlReport;
        private WebBrowser wbHTMLViewer;
        private CheckBox cbStatDays;

        public frmReportsOpts()
        {
            InitializeComponent();
            // Twenty entries, so that any checkbox Tag from 0 to 19 can index it directly.
            Errors = new bool[20];

            // The icon comes from the running executable's file, although the designer sets
            // ShowIcon to false.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

        }
        /// <summary>
        /// With a null model the form keeps the 20 all-false flags from the default constructor and
        /// writes no report. A null errors argument is stored as is, and SetControls then checks
        /// "All" instead of building a report.
        /// </summary>
        public frmReportsOpts(Model model, List<Station> stations, ComparisonType caliType, bool[] errors = null)
            : this()
        {
            if (model == null)
                return;

            CurrentModel = model;
            Stations = stations;
            CaliType = caliType;
            Errors = errors;
            WPath = CurrentModel.WorkPath;
            RunID = CurrentModel.RunID;
            // The report goes to a EVRALIX_Utilities subfolder of the work path, created when
            // absent. The file name depends on the comparison type; for any other type the path
            // stays the folder itself.
            reportCFilename = Path.Combine(CurrentModel.WorkPath, "EVRALIX_Utilities");
            if (!Directory.Exists(reportCFilename))
            {
                Directory.CreateDirectory(reportCFilename);
            }


            // Example: ComparisonType.Hydro gives WorkPath\EVRALIX_Utilities\Hydrodynamics.html.
            switch (caliType)
            {
                case ComparisonType.TempC:
                    reportCFilename = Path.Combine(reportCFilename, "TempC.html");
                    break;
                case ComparisonType.SSC:
                    reportCFilename = Path.Combine(reportCFilename, "SSC.html");
                    break;
                case ComparisonType.TSS:
                    reportCFilename = Path.Combine(reportCFilename, "TSS.html");
                    break;
                case ComparisonType.Sal:
                    reportCFilename = Path.Combine(reportCFilename, "Sal.html");
                    break;
                case ComparisonType.Toxic:
                    reportCFilename = Path.Combine(reportCFilename, "Toxic.html");
                    break;
                case ComparisonType.Hydro:
                    reportCFilename = Path.Combine(reportCFilename, "Hydrodynamics.html");
                    break;
                case ComparisonType.Cal:
                    reportCFilename = Path.Combine(reportCFilename, "Cal.html");
                    break;
            }
            // Any report left from an earlier run is removed, so the file on disk always reflects
            // the current selection.
            Utilities.DeleteFile(reportCFilename);

            // SetControls does not read its argument; it works from the fields set above.
            SetControls(model);
        }
        /// <summary>
        /// When Errors is null, checking cbAll raises cbAll's CheckedChanged handler, because the
        /// box starts unchecked. That handler checks every box, rebuilds Errors from them and draws
        /// the report. Otherwise the boxes follow the given flags and the report is drawn directly.
        /// </summary>
        public void SetControls(Model model)
        {
            if (Errors == null)
            {
                cbAll.Checked = true;
                return;
            }

            SetControlsFromErrors();
            ReportErrorStatistics();
        }

        /// <summary>
        /// For each set flag, walks the tagged boxes in grpErrors order: boxes before the matching
        /// one take their own flag, the match is checked and the walk stops. Boxes past the last
        /// match, and cbAll, which has no Tag, keep their state. With no flag set, nothing changes.
        /// </summary>
        private void SetControlsFromErrors()
        {
            int ix = 0;

            // _loading suppresses the CheckedChanged handlers while boxes are set from code, so
            // each change does not rebuild the report.
            _loading = true;
            // Errors must hold at least 20 entries, or indexing it throws here.
            for (int i = 0; i < 20; i++)
            {
                if (Errors[i])
                {
                    foreach (Control ct in grpErrors.Controls)
                    {
                        if (ct is CheckBox && ct.Tag != null)
                        {
                            // A checkbox whose Tag does not parse leaves ix at the previous value
                            // or 0.
                            int.TryParse(ct.Tag.ToString(), out ix);
                            if (ix == i)
                            {
                                ((CheckBox)ct).Checked = true;
                                break;
                            }
                            else
                            {
                                ((CheckBox)ct).Checked = Errors[ix];
                            }
                        }
                    }
                }
            }
            _loading = false;
        }

        /// <summary>
        /// Turns the current checkbox states back into flags, ready for ReportErrorStatistics.
        /// </summary>
        private void SetErrorsFromControls()
        {
            int i = 0;

            // Rebuilt from scratch, so flags with no matching checkbox are always false. Each tag
            // is the flag index; a tag that does not parse falls back to i, the control's position
            // in grpErrors.
            Errors = new bool[20];
            foreach (Control ct in grpErrors.Controls)
            {
                if (ct is CheckBox && ct.Tag != null)
                {
                    if (((CheckBox)ct).Checked)
                        Errors[Utilities.ParseInt((string)ct.Tag, i)] = true;
                    else
                        Errors[Utilities.ParseInt((string)ct.Tag, i)] = false;
                }
                i++;

            }

        }

        #region Reporting

        public void ReportErrorStatistics()
        {
            // Parameters with a real ID are grouped by ID. Stations whose parameter ID is NONE are
            // grouped by class ID instead, so each class becomes its own summary row.
            List<Parameters> parIds = Stations.Where(s => s.IsUsed && s.Parameter != null && s.Parameter.ID != Parameters.None).Select(s => s.Parameter.ID).Distinct().ToList();
            List<int> clsIds = Stations.Where(s => s.IsUsed && s.Parameter != null && s.Parameter.ID == Parameters.None).Select(s=>s.ClsID).Distinct().ToList();

            // clsparIds runs parallel to parIds: entry j holds the class ID of the first station
            // found for parIds[j]. The summary loop matches stations on both, so the two lists
            // must stay the same length and in the same order.
            List<int> clsparIds = new List<int>();
            // This search does not check IsUsed, so the class comes from the first station in list
            // order with that ID. Stations with the same ID but another class match no summary
            // group and add to no summary row.
            for (int i = 0; i < parIds.Count; i++)
            {
                foreach (var s in Stations)
                {
                    if (s.Parameter != null && s.Parameter.ID == parIds[i])
                    {
                        clsparIds.Add(s.ClsID);
                        break;
                    }
                }
            }

            // Class IDs of NONE stations are appended after the real-parameter entries. The loop
            // below appends a NONE parameter ID for each of them, which keeps index j pointing at
            // the same group in both lists.
            clsparIds.AddRange(clsIds);

            // Each class in clsIds came from a station that also passes this test, so every pass
            // adds exactly one entry.
            for (int i = 0; i < clsIds.Count; i++)
            {
                foreach (var s in Stations)
                {
                    if (s.Parameter != null && s.Parameter.ID == Parameters.None && s.ClsID == clsIds[i])
                    {
                        parIds.Add(s.Parameter.ID);
                        break;
                    }
                }
            }

            int sc = Stations.Count;
            // Rows are indexed by station position in Stations, not by the ix counter, so the sums
            // read back in the summary loop use the same index i1.
            double[,] params_stats_avg = new double[sc, 20];
            Array.Clear(params_stats_avg, 0, sc * 20);
            double[,] params_stats_min = new double[sc, 20];
            Array.Clear(params_stats_min, 0, sc * 20);
            double[,] params_stats_max = new double[sc, 20];
            Array.Clear(params_stats_max, 0, sc * 20);

            // Thirteen column labels. Max and Min sit at positions 1 and 2 while their flags are 6
            // and 19, which is why the header loops shift the index.
            string[] statNames = { "Days", "Max", "Min", "Mean", "Mean Abs.", "RMS", "Pos. Bias (%)", "Neg. Bias (%)", "Bias", "Abs. Bias", "Max Abs. Error", "Pos. Error (%)", "Neg. Error (%)" };




            try
            {
                // All markup goes into this writer. Nothing reaches the browser or the file until
                // the end, so an exception partway through leaves the browser showing its previous
                // content.
                StringWriter sw = new StringWriter();
                sw.WriteLine(@"<!DOCTYPE html >");
                // The base href points at the html folder beside the executable, so relative links
                // and styles in the report resolve from there when it is written into the browser
                // control.
                sw.WriteLine(string.Format(@"<HTML><BASE  href='{0}html\'/>   <!-- JD 2/25/2016 -->", AppDomain.CurrentDomain.BaseDirectory) + "<head>");
                if (CaliType == ComparisonType.Cal)
                    sw.WriteLine(@"<TITLE>Calibration Report</TITLE>");
                else
                    sw.WriteLine(@"<TITLE>Validation Report</TITLE>");

                // The stylesheet link uses RunID as its href, resolved against the base href
                // written above.
                sw.WriteLine("<link href=\"" + RunID + "\" type=\"text/css\" rel=\"stylesheet\" /></head><body style=\"width: 98%;\">\r\n<TABLE CLASS='TH'>\r\n");
                sw.WriteLine("<TR><TD colspan='7' style='background-color:#CCCCCC; width:99%; font-size:large;'>Project: " + WPath + "</TD></TR>\r\n");

                int i = 0;
                //Error Statistics
                sw.WriteLine("<td colspan='7' style='text-align:center'>EFDC Explorer Message</td ></TR><TR >");
                // Every station row starts with these three cells: the layer, then the start and
                // end dates.
                sw.WriteLine("<td>Layer</td><td>Start</td><td>End</td>");
                for (i = 0; i < 13; i++)
                {
                    // Header loop over the 13 entries of statNames: i 0 and 1 read Errors[5] and
                    // Errors[6], i 2 (Min) reads Errors[19], and i 3..12 read Errors[7..16].
                    // Example: i = 4 gives ii = 3, so "Mean Abs." shows when Errors[8] is set,
                    // matching the cbStatMeanAbs tag "8".
                    int ii = i < 2 ? i : i - 1;

                    if (i == 2)
                    {
                        if (Errors[19] == true)
                            sw.Write("<td style='font-size:medium; font-weight:bold;'>" + statNames[2] + "</td>");//Low
                    }
                    else if (Errors[ii + 5] == true)
                    {
                        sw.Write("<td style='font-size:medium; font-weight:bold;'>" + statNames[i] + "</td>");
                    }
                }
                sw.WriteLine("</TR><TR>\r\n");
                // ix, varString and sUnits live outside the station loop. varString is assigned
                // only on some paths, so when a station's case assigns nothing, its heading reuses
                // the label of an earlier station.
                int ix = 0;
                string varString = "";
                string sUnits = "";
                // Units are resolved for every station that has a parameter, before the IsUsed and
                // type test.
                foreach (var v in Stations)
                {
                    if (v.Parameter != null)
                    {
                        // For toxic comparisons the unit comes from a two-entry table indexed by
                        // the parameter's UnitSystem, so only 0 and 1 are valid there. QAU
                        // switches to flow units and WASER to power units, and every other
                        // parameter keeps mass flux per second.
                        if (CaliType == ComparisonType.Toxic)
                        {
                            Units[] u = { new UnitMassFluxGramPerSec(), new UnitMassFluxGramPerSec() };

                            switch (v.Parameter.ID)
                            {
                                case Parameters.QAU:
                                    u[0] = new UnitFlowCubicMeterPerSecond();
                                    u[1] = new UnitFlowCubicFootPerSecond();
                                    break;
                                case Parameters.WASER:
                                    u[0] = new UnitPowerKiloJoulePerSec();
                                    u[1] = new UnitPowerKiloJoulePerSec();
                                    break;
                                default:
                                    break;
                            }
                            sUnits = u[(int)v.Parameter.UnitSystem].AsPrefix();

                        }
                        else
                        {
                            sUnits = v.Parameter.DisplayUnits.AsPrefix();
                        }

                        // Only used stations of the current comparison type get a block; the rest
                        // still advance ix below.
                        if (v.IsUsed && v.Type == CaliType)
                        {
                            switch (v.ParID)
                            {
                                // The class number is shown only when it lies from 1 to NDYE.
                                // Example: ClsID 2 with NDYE 3 gives "Name - 2 (units)".
                                case ParGQC:
                                    if (v.ClsID > 0 && v.ClsID <= CurrentModel.NDYE)
                                        varString = string.Format("{0} - {1} ({2})", v.Parameter.Name, v.ClsID, sUnits);
                                    break;
                                case ParSTOX:
                                    string var = "";
                                    // GetLayerName returns the label and fills var through ref.
                                    // For toxic comparisons the unit prefix is appended instead of
                                    // var.
                                    varString = ToxicWC.GetLayerName(CurrentModel, v.SubOpt, v.K, v.ClsID, ref var);
                                    if (CaliType == ComparisonType.Toxic)
                                        varString = varString +" " + sUnits;
                                    else
                                        varString = varString + " " + var;
                                    break;
                                case ParTOX:
                                    {
                                        // Sediment classes run from 1 to NSED, and NSND further
                                        // classes follow with their own numbering. Example: NSED
                                        // 2, NSND 3, ClsID 4 shows class 2. ClsID 6 lies past both
                                        // ranges and gives the name with the unit text joined
                                        // directly.
                                        if (v.ClsID == 0)
                                            varString = v.Parameter.NameWithUnits();
                                        else
                                        {
                                            if (v.ClsID > 0 && v.ClsID <= CurrentModel.NSED)
                                                varString = string.Format("{0} - {1} ({2})", v.Parameter.Name, v.ClsID, sUnits);
                                            else if (v.ClsID > CurrentModel.NSED && v.ClsID <= CurrentModel.NSED + CurrentModel.NSND)
                                                varString = string.Format("{0} - {1} ({2})", v.Parameter.Name, (v.ClsID - CurrentModel.NSED), sUnits);
                                            else
                                                varString = string.Concat(v.Parameter.Name , sUnits); 
                                        }
                                    }
                                    break;
                                default:
                                    varString = string.Concat(v.Parameter.Name , sUnits); 
                                    break;
                            }
                            sw.WriteLine("<tr><td class='TL' ALIGN='CENTER' colspan='7' style='text-align: center; min-width: 20pt;'>"+ v.Name + " : " + varString + "</td></tr>");

                            // ParNone writes an empty first cell and ParBottom writes Bottom;
                            // every other code takes its text from K.
                            switch (v.ParID)
                            {
                                case ParNone:
                                    sw.Write("<tr><td> </td>");
                                    break;
                                case ParBottom:
                                    sw.Write("<tr><td>Bottom</td>");
                                    break;
                                default:
                                    // K 0 is the surface, -2 a depth and -3 an elevation (both
                                    // print Z to two decimals), and -4 is all layers. K -6 writes
                                    // nothing here because its Min, Mean and Max rows supply their
                                    // own first cell. Any other K is printed as a layer number,
                                    // for example "Layer 3".
                                    switch (v.K)
                                    {
                                        case 0:
                                            sw.Write("<tr><td>Surface</td>");
                                            break;

                                        case -2:
                                            sw.Write(string.Format("<tr><td>Depth ({0:0.00})</td>", v.Z));
                                            break;
                                        case -3:
                                            sw.Write(string.Format("<tr><td>Elevation ({0:0.00})</td>", v.Z));
                                            break;
                                        case -4:
                                            sw.Write("<tr><td>All</td>");
                                            break;
                                        case -6://NA
                                            break;
                                        default:
                                            sw.Write("<tr><td>Layer " + v.K.ToString());
                                            break;

                                    }
                                    break;
                            }

                            // K == -6 marks a station carrying separate min, mean and max
                            // statistics. Each series is written on its own row and added into its
                            // own accumulator.
                            if (v.K == -6)//NA is minmax
                            {
                                if (v.StatisticsMin != null)
                                {
                                    sw.Write("<td>Min</td>");
                                    // All three series use ix as their row, each in its own
                                    // accumulator array, which is how the summary later finds them
                                    // with the same index.
                                    ReportStatistics(sw, v, ix, sc, params_stats_min, v.StatisticsMin);
                                }
                                if (v.Statistics != null)
                                {
                                    sw.WriteLine("<tr><td CLASS = 'TL' ALIGN = 'CENTER' colspan = '7' ><strong>" + v.Name + " : " + varString + "</strong></td></tr>");
                                    sw.Write("<td>Mean</td>");
                                    ReportStatistics(sw, v, ix, sc, params_stats_avg, v.Statistics);
                                }
                                if (v.StatisticsMax != null)
                                {
                                    sw.WriteLine("<tr><td CLASS = 'TL' ALIGN = 'CENTER' colspan = '7' >" + v.Name + " : " + varString + "</td></tr>");
                                    sw.Write("<td>Max</td>");
                                    ReportStatistics(sw, v, ix, sc, params_stats_max, v.StatisticsMax);
                                }
                            }
                            else if (v.Statistics != null)
                            {
                                // Other stations fill only the mean accumulator. A used station
                                // with null Statistics writes its heading and layer cell but no
                                // values, and its row stays zero.
                                ReportStatistics(sw, v, ix, sc, params_stats_avg, v.Statistics);
                            }
                        }
                    }
                    // ix counts every station, matching its position in Stations and the index i1
                    // of the summary loop. Since ix can never exceed that count, the range check
                    // in ReportStatistics always passes.
                    ix++;
                }

                sw.WriteLine(@"</TR></TABLE>");
                sw.WriteLine("<TABLE >\r\n");

                //all parameter Statistics

                sw.WriteLine("<TR ALIGN='CENTER'>\r\n");
                // The summary table opens with a Parameter column, followed by the same selected
                // statistic labels as the station table.
                sw.WriteLine("<td>Parameter</td>");

                for (i = 0; i < 13; i++)
                {
                    int ii = i < 2 ? i : i - 1;

                    if (i == 2)
                    {
                        if (Errors[19] == true)
                            sw.Write("<td style='font-size:medium; font-weight:bold;'>" + statNames[2] + "</td>");//Low
                    }
                    else if (Errors[ii + 5] == true)
                    {
                        sw.Write("<td style='font-size:medium; font-weight:bold;'>" + statNames[i] + "</td>");
                    }
                }
                sw.WriteLine("</TR><TR ALIGN='CENTER'>\r\n");
                {



                    double[,] params_stats = new double[1, 20];

                    // One summary row per group j, pairing parIds[j] with clsparIds[j]; the None
                    // groups come last.
                    for (int j = 0; j < parIds.Count; j++)
                    {
                        // Both lookups use the same filter. s is the first station of group j, and
                        // par is that same station's parameter.
                        EVRALIX.EFDC.Parameter.Parameter par = Stations.Where(ss => ss.Parameter != null && ss.Parameter.ID == parIds[j] && ss.ClsID == clsparIds[j]).Select(ss => ss.Parameter).FirstOrDefault();
                        Station s = Stations.Where(ss => ss.Parameter != null && ss.Parameter.ID == parIds[j] && ss.ClsID == clsparIds[j]).FirstOrDefault();
                        if (s.Parameter != null)
                        {
                            switch (s.ParID)
                            {
                                case ParGQC:
                                    if (s.ClsID > 0 && s.ClsID <= CurrentModel.NDYE)
                                        varString = string.Format("{0} - {1} ({2})", par.Name, s.ClsID, s.Parameter.DisplayUnits.AsPrefix());
                                    break;
                                case ParSTOX:
                                    // In the summary, the STOX label joins the layer name and the
                                    // text GetLayerName returns through sUnits with " - ".
                                    varString = ToxicWC.GetLayerName(CurrentModel, s.SubOpt, s.K, s.ClsID, ref sUnits);
                                    varString = string.Concat(varString, " - ", sUnits);
                                    break;
                                case ParTOX:
                                    {
                                        if (s.ClsID == 0)
                                            varString = par.NameWithUnits();
                                        else
                                        {
                                            if (s.ClsID > 0 && s.ClsID <= CurrentModel.NSED)
                                                varString = string.Format("{0} - {1} ({2})", par.Name, s.ClsID, s.Parameter.DisplayUnits.AsPrefix());
                                            else if (s.ClsID > CurrentModel.NSED && s.ClsID <= CurrentModel.NSED + CurrentModel.NSND)
                                                varString = string.Format("{0} - {1} ({2})", par.Name, (s.ClsID - CurrentModel.NSED), s.Parameter.DisplayUnits.AsPrefix());
                                            else
                                                varString = par.NameWithUnits();

                                        }
                                    }
                                    break;
                                default:
                                    varString = par.NameWithUnits();
                                    break;
                            }
                                sw.Write("<td class='TL' style='min-width:30em;'>" + varString + "</td>");
                            }
                        else
                        {
                            varString = "Missing Parameter";
                            sw.Write("<td CLASS='TL' ALIGN='CENTER'>" + varString + "</td>");
                        }
                        // NaN marks an entry no matching station has touched yet. The first
                        // station to add a value resets it to 0 before adding.
                        params_stats = new double[1, 20];
                        for (int ii = 0; ii < 20; ii++)
                        {
                            params_stats[0, ii] = double.NaN;
                        }

                        int c = 0;
                        // Matching here also requires IsUsed and the current type, unlike the
                        // grouping. c counts every match, including stations whose rows stayed
                        // zero because they had no statistics, and those zeros pull the averages
                        // down.
                        for (int i1 = 0; i1 < Stations.Count; i1++)
                        {
                            if (Stations[i1].Parameter != null && Stations[i1].IsUsed && Stations[i1].Type == CaliType && Stations[i1].Parameter.ID == parIds[j] && Stations[i1].ClsID == clsparIds[j])
                            {
                                // Example: a station whose min, mean and max series each count 10
                                // adds 30 to index 0. RMS values of 0.1, 0.2 and 0.6 add 0.3 to
                                // index 9.
                                if (Stations[i1].K == -6)
                                {
                                    for (int k = 0; k < 20; k++)
                                    {
                                        if (double.IsNaN(params_stats[0, k]))
                                            params_stats[0, k] = 0;

                                        // For min/mean/max stations the three series are summed.
                                        // Every index except 0 (the count) is divided by 3, so
                                        // after one such station index 5 holds (min + avg + max) /
                                        // 3.
                                        if (k > 0)
                                            params_stats[0, k] += (params_stats_min[i1, k] + params_stats_avg[i1, k] + params_stats_max[i1, k]) / 3;
                                        else
                                            params_stats[0, k] += params_stats_min[i1, k] + params_stats_avg[i1, k] + params_stats_max[i1, k];
                                    }
                                }
                                else
                                {
                                    for (int k = 0; k < 20; k++)
                                    {
                                        if (double.IsNaN(params_stats[0, k]))
                                            params_stats[0, k] = 0;
                                        params_stats[0, k] += params_stats_avg[i1, k];

                                    }
                                }
                                c++;
                            }
                        }
                        // Divide by the number of stations that matched, leaving index 0 as a
                        // total. Example: two stations with RMS 0.2 and 0.4 give 0.3. If c is 0
                        // the result is NaN, which prints as "-".
                        for (int k = 0; k < 20; k++)
                        {
                            if (k > 0)
                                params_stats[0, k] /= c;
                        }

                        // Offset 0 into the one-row params_stats. The station argument is passed
                        // on but the overload does not read it.
                        ReportStatistics(sw, Stations[0], 0, params_stats);

                    }

                    sw.WriteLine("</table>");
                    sw.WriteLine("</body></html>");
                    // Report.WriteReportFooter appends to the same writer, after the closing tags
                    // written just above.
                    Report.WriteReportFooter(sw);

                    // The DocumentText assignment makes sure a document exists before
                    // Document.OpenNew and Write replace its contents with the report.
                    wbHTMLViewer.DocumentText = RunID;
                    wbHTMLViewer.Document.OpenNew(true);
                    wbHTMLViewer.Document.Write(sw.ToString());
                    wbHTMLViewer.Refresh();

                    // The same HTML goes to the per-type file chosen in the constructor,
                    // overwriting it on each redraw.
                    File.WriteAllText(reportCFilename, sw.ToString());
                }
                }
            catch (Exception er)
            {
                // Any failure while building, displaying or writing is only logged to the console.
                // The browser keeps its previous content, and the report file, deleted in the
                // constructor, may not exist.
                Console.WriteLine(Constants.ErrorPrefix + er.Message);
            }
        }

        /// <summary>
        /// Writes one summary row: the total count from index 0 first, with "-" when it is NaN or
        /// not positive, then the selected statistics.
        /// </summary>
        private void ReportStatistics(StringWriter sw, Station s, int off, double[,] param_stats)//param_stats for each parameter over all stations to average layers
        {
            string nan = "";

            // A group whose stations all had no samples prints "-" for its count and for every
            // statistic.
            if (double.IsNaN(param_stats[off, 0]) || param_stats[off, 0] <= 0)
            {
                nan = "-";
            }
            else
            {
                nan = string.Format("{0:0.0}", param_stats[off, 0]);
            }

            sw.Write(string.Format("<td >{0}</td>", nan));

            // Columns run from stat index 3 to 16. Indexes 3 and 4 are always written whatever the
            // checkboxes say, and 5..16 only when the matching Errors flag is set. The Min value
            // (index 19) is placed just before index 7, so it lands in the same column as the
            // "Min" header.
            for (int i = 3; i < 17; i++)
            {//days, absAvg, RMS, PosBias, NegBias, Bias, AbsBias, MaxAbsErr, Posherr, negherr, herror
                //skip avg and min,max    min max in index 1,2
                if (Errors[19] == true && i == 7)
                {//Low Point
                    nan = (!double.IsNaN(param_stats[off, 19]) && param_stats[off, 0] > 0) ? param_stats[off, 19].ToString("0.000") : "-";
                    sw.Write(string.Format("<td >{0}</td>", nan));
                }
                if (i < 5 || Errors[i] == true)
                {
                    nan = (!double.IsNaN(param_stats[off, i]) && param_stats[off, 0] > 0) ? param_stats[off, i].ToString("0.000") : "-";
                    sw.Write(string.Format("<td >{0}</td>", nan));
                }
            }
            sw.WriteLine("</tr>");
        }

        /// <summary>
        /// Writes one station row: start and end dates (OLE automation dates, "-" when 0), the
        /// count from stat[0], then the selected statistics. When off is within the first l rows
        /// and the count is positive, the station's values are also added into the accumulator row
        /// param_stats[off].
        /// </summary>
        void ReportStatistics(StringWriter sw, Station s, int off, int l, double[,] param_stats, double[] stat)
        {
            // The cast truncates toward zero, so a stored count below 1 is treated as no samples.
            int n = (int)stat[0];
            string nan = "";
            // A zero date prints "-". Any other value is converted with FromOADate and formatted
            // by string.Format with the current culture's default date format.
            if (stat[1] == 0)
            {
                nan = "-";
                sw.Write(string.Format("<td >{0}</td>", nan));
            }
            else
            {
                sw.Write(string.Format("<td >{0}</td>", DateTime.FromOADate(stat[1])));
            }

            if (stat[2] == 0)
            {
                nan = "-";
                sw.Write(string.Format("<td >{0}</td>", nan));
            }
            else
            {
                sw.Write(string.Format("<td >{0}</td>", DateTime.FromOADate(stat[2])));
            }

            // The count is printed as stored, without a number format.
            sw.Write(string.Format("<td >{0}</td>", stat[0]));
            // Same column layout as the per-parameter overload, so station rows and the summary
            // table line up under one header: 3 and 4 always, 5..16 when checked, and 19 (Min)
            // spliced in before 7.
            for (int i = 3; i < 17; i++)
            {//days, absAvg, RMS, PosBias, NegBias, Bias, AbsBias, MaxAbsErr, Posherr, negherr, herror
                //skip avg and min,max    min max in index 1,2

                if (Errors[19] == true && i == 7)
                {//Low Point
                    nan = (!double.IsNaN(stat[19])) ? stat[19].ToString("0.000") :  "-" ;
                    if (n == 0)
                        nan = "-";
                    sw.Write(string.Format("<td >{0}</td>", nan));
                }
                if (i < 5 || Errors[i] == true)
                {
                    nan = (!double.IsNaN(stat[i])) ? stat[i].ToString("0.000") : "-" ;
                    // With no samples every statistic prints as "-", even when the stored value is
                    // not NaN.
                    if (n == 0)
                        nan = "-";
                    sw.Write(string.Format("<td >{0}</td>", nan));
                }
            }
            sw.WriteLine("</tr>");

            //add to all stat

            if (off >= 0 && off < l)
            {
                if (n > 0)
                {
                    // Index 0 sums the counts across calls. Index 1 keeps the earliest start date
                    // and index 2 the latest end date.
                    param_stats[off, 0] += n;
                    if (param_stats[off, 1] > stat[1] || param_stats[off, 0] == 0)
                        param_stats[off, 1] = stat[1];
                    if (param_stats[off, 2] < stat[2] || param_stats[off, 0] == 0)
                        param_stats[off, 2] = stat[2];
                    // Indexes 3 and 4 are weighted by count, but the loop after them overwrites
                    // indexes 3..19 with this call's values, so the last station written wins for
                    // those.
                    param_stats[off, 3] += stat[3] * n;
                    param_stats[off, 4] += stat[4] * n;
                    for (int i = 3; i < 20; i++)
                    {
                        param_stats[off, i] = stat[i];
                    }
                }
            }

        }


        #endregion

        #region Events


        void frmReportsOpts_Load(object sender, EventArgs e)
        {
            if (CurrentModel == null)
                return;
        }


        private void cbErrorAll_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;

            // Every checkbox in the group, including cbAll itself, is set to match cbAll, with
            // handlers muted. The flags and the report are rebuilt once afterwards.
            _loading = true;
            foreach (Control ct in grpErrors.Controls)
            {
                if (ct is CheckBox)
                {
                    if (cbAll.Checked)
                        ((CheckBox)ct).Checked = true;
                    else
                        ((CheckBox)ct).Checked = false;
                }
            }
            _loading = false;
            // Runs after _loading is cleared. With All unchecked every flag is false, so the
            // report keeps only the count, the dates and indexes 3 and 4.
            SetErrorsFromControls();
            ReportErrorStatistics();
        }

        /// <summary>
        /// Checks All only when every other box is checked. Because _loading is set while cbAll
        /// changes, All's handler returns early, so unchecking one box clears All without clearing
        /// the other boxes.
        /// </summary>
        private void cbsErrors_CheckedChanged(object sender, EventArgs e)
        {
            bool ck = true;
            if (_loading)
                return;

            _loading = true;
            foreach (Control ct in grpErrors.Controls)
            {
                if (ct is CheckBox && ct != cbAll && !((CheckBox)ct).Checked)
                {
                    ck = false;
                }
            }
            cbAll.Checked = ck;
            _loading = false;

            SetErrorsFromControls();
            ReportErrorStatistics();
        }

        private void btnCopySelection_Click(object sender, EventArgs e)
        {
            // The whole document is selected first, so the clipboard receives the full report
            // rather than the user's selection.
            wbHTMLViewer.Document.ExecCommand("SelectAll", false, null);
            wbHTMLViewer.Document.ExecCommand("Copy", false, null);
        }

        public void LoadFile(string fileName)
        {
            if (wbHTMLViewer == null || string.IsNullOrEmpty(fileName))
                return;
            // new Uri accepts an absolute path or URI here; a relative name makes it throw.
            Uri uri = new Uri(fileName);
            // Navigating replaces the generated report in the viewer until the next redraw.
            wbHTMLViewer.Navigate(uri);
            wbHTMLViewer.Refresh();
        }

        public void Reload()
        {
            // Refresh is skipped when the control shows no loaded page.
            if (wbHTMLViewer.Url != null && wbHTMLViewer.Url.AbsoluteUri != "about:blank")
                wbHTMLViewer.Refresh();
        }


        /// <summary>
        /// Save button. CheckFolder runs only when a model is loaded. The dialog starts in the
        /// remembered working folder and stores the chosen folder back before exporting.
        /// </summary>
        private void tbDefault_Click(object sender, EventArgs e)
        {
            if (CurrentModel != null)
                FolderEE.CheckFolder(CurrentModel.WorkPath, "EVRALIX_UTILITIES");

            try
            {
                SaveFileDialog fdlg = new SaveFileDialog();
                // Four filter entries: index 1 writes the HTML markup, and indexes 2, 3 and 4
                // write the body's plain text.
                fdlg.Filter = "HTML (*.html)|*.html|CVS (*.cvs)|*.cvs|Text (*.txt)|*.txt|All Files|*.*";
                fdlg.Title = "Save file to ...";

                fdlg.InitialDirectory = FolderSettings.GetWorkingFolder();
                if (fdlg.ShowDialog(this) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(fdlg.FileName));

                    // rethrow is true here, so a write failure reaches the catch below and is
                    // shown in a message box.
                    ExportToFile(fdlg.FileName, fdlg.FilterIndex, true);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes whatever the browser currently holds: the generated report, a page opened by
        /// LoadFile, or markup from the HTML editor. With rethrow false, a failure is only logged.
        /// </summary>
        public void ExportToFile(string Filename, int fileOpt, bool rethrow = false)
        {

            try
            {
                // FilterIndex is 1-based: 1 saves the HTML source and any other choice the
                // visible text.
                if (fileOpt == 1)
                {
                    File.WriteAllText(Filename, wbHTMLViewer.DocumentText.ToString());
                }
                else
                {
                    File.WriteAllText(Filename, wbHTMLViewer.Document.Body.InnerText);
                }

            }
            catch (Exception e)
            {
                // The Save button's handler shows the error; the batch exports only log it.
                Console.WriteLine(e.Message);
                if (rethrow)
                    throw;
            }
        }


        private void frmReports_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Shows this form's help.
            CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// Handled is set so that the help request stops at this form instead of passing on to
        /// parent controls.
        /// </summary>
        private void frmReports_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control ct = sender as Control;
            CommonLib.ShowHelp(this);
            hlpevent.Handled = true;

        }


        private void ebPrint_Click(object sender, EventArgs e)
        {
            // Prints the browser's current document directly, without opening a print dialog
            // first.
            wbHTMLViewer.Print();
        }

        /// <summary>
        /// The editor receives the browser's markup. On OK the edited markup replaces only what is
        /// displayed: the per-type file keeps the generated report, and the next checkbox change
        /// redraws over the edits. The using block disposes the editor form.
        /// </summary>
        private void btnCopyToText_Click(object sender, EventArgs e)
        {
            using (frmHTMLEditor frm = new frmHTMLEditor(wbHTMLViewer.DocumentText, false))
            {
                Utilities.SetControlCenter(this, frm);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    wbHTMLViewer.DocumentText = frm.HTMLContent;
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container, which holds the tooltip, then lets the base
        /// form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Checkbox Tags map each box to an Errors index: Days 5, Max 6, Mean 7, Mean Abs. 8, RMS
        /// 9, Pos. Bias 10, Neg. Bias 11, Bias 12, Abs. Bias 13, Max Abs. Error 14, Pos. Error 15,
        /// Neg. Error 16 and Min 19. All has no Tag and its own handler. The order of the Add calls
        /// sets the grpErrors.Controls order that the tag loops walk.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportsOpts));
            this.grpErrors = new System.Windows.Forms.GroupBox();
            this.cbStatNegError = new System.Windows.Forms.CheckBox();
            this.cbStatPosError = new System.Windows.Forms.CheckBox();
            this.cbStatMaxAbsError = new System.Windows.Forms.CheckBox();
            this.cbStatAbsBias = new System.Windows.Forms.CheckBox();
            this.cbStatBias = new System.Windows.Forms.CheckBox();
            this.cbStatNegBias = new System.Windows.Forms.CheckBox();
            this.cbStatPosBias = new System.Windows.Forms.CheckBox();
            this.cbStatRMS = new System.Windows.Forms.CheckBox();
            this.cbStatMeanAbs = new System.Windows.Forms.CheckBox();
            this.cbAll = new System.Windows.Forms.CheckBox();
            this.cbStatMean = new System.Windows.Forms.CheckBox();
            this.cbStatMin = new System.Windows.Forms.CheckBox();
            this.cbStatDays = new System.Windows.Forms.CheckBox();
            this.cbStatMax = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tbDefault = new System.Windows.Forms.ToolStripButton();
            this.tbPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCopySelection = new System.Windows.Forms.ToolStripButton();
            this.btnCopyToText = new System.Windows.Forms.ToolStripButton();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlReport = new System.Windows.Forms.Panel();
            this.wbHTMLViewer = new System.Windows.Forms.WebBrowser();
            this.grpErrors.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpErrors
            // 
            this.grpErrors.Controls.Add(this.cbStatNegError);
            this.grpErrors.Controls.Add(this.cbStatPosError);
            this.grpErrors.Controls.Add(this.cbStatMaxAbsError);
            this.grpErrors.Controls.Add(this.cbStatAbsBias);
            this.grpErrors.Controls.Add(this.cbStatBias);
            this.grpErrors.Controls.Add(this.cbStatNegBias);
            this.grpErrors.Controls.Add(this.cbStatPosBias);
            this.grpErrors.Controls.Add(this.cbStatRMS);
            this.grpErrors.Controls.Add(this.cbStatMeanAbs);
            this.grpErrors.Controls.Add(this.cbAll);
            this.grpErrors.Controls.Add(this.cbStatMean);
            this.grpErrors.Controls.Add(this.cbStatMin);
            this.grpErrors.Controls.Add(this.cbStatDays);
            this.grpErrors.Controls.Add(this.cbStatMax);
            this.grpErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpErrors.Location = new System.Drawing.Point(0, 0);
            this.grpErrors.Margin = new System.Windows.Forms.Padding(4);
            this.grpErrors.Name = "grpErrors";
            this.grpErrors.Padding = new System.Windows.Forms.Padding(4);
            this.grpErrors.Size = new System.Drawing.Size(1371, 90);
            this.grpErrors.TabIndex = 0;
            this.grpErrors.TabStop = false;
            this.grpErrors.Text = "Statistics";
            // 
            // cbStatNegError
            // 
            this.cbStatNegError.AutoSize = true;
            this.cbStatNegError.Location = new System.Drawing.Point(1182, 23);
            this.cbStatNegError.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatNegError.Name = "cbStatNegError";
            this.cbStatNegError.Size = new System.Drawing.Size(98, 21);
            this.cbStatNegError.TabIndex = 13;
            this.cbStatNegError.Tag = "16";
            this.cbStatNegError.Text = "Neg. Error (%)";
            this.toolTip1.SetToolTip(this.cbStatNegError, "Show the negative error");
            this.cbStatNegError.UseVisualStyleBackColor = true;
            this.cbStatNegError.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // cbStatPosError
            // 
            this.cbStatPosError.AutoSize = true;
            this.cbStatPosError.Location = new System.Drawing.Point(1002, 23);
            this.cbStatPosError.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatPosError.Name = "cbStatPosError";
            this.cbStatPosError.Size = new System.Drawing.Size(152, 21);
            this.cbStatPosError.TabIndex = 12;
            this.cbStatPosError.Tag = "15";
            this.cbStatPosError.Text = "Pos. Error (%)";
            this.toolTip1.SetToolTip(this.cbStatPosError, "Show the positive error");
            this.cbStatPosError.UseVisualStyleBackColor = true;
            this.cbStatPosError.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // cbStatMaxAbsError
            // 
            this.cbStatMaxAbsError.AutoSize = true;
            this.cbStatMaxAbsError.Location = new System.Drawing.Point(800, 23);
            this.cbStatMaxAbsError.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatMaxAbsError.Name = "cbStatMaxAbsError";
            this.cbStatMaxAbsError.Size = new System.Drawing.Size(143, 21);
            this.cbStatMaxAbsError.TabIndex = 11;
            this.cbStatMaxAbsError.Tag = "14";
            this.cbStatMaxAbsError.Text = "Max Abs. Error";
            this.toolTip1.SetToolTip(this.cbStatMaxAbsError, "Show the maximum absolute error");
            this.cbStatMaxAbsError.UseVisualStyleBackColor = true;
            this.cbStatMaxAbsError.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // cbStatAbsBias
            // 
            this.cbStatAbsBias.AutoSize = true;
            this.cbStatAbsBias.Location = new System.Drawing.Point(602, 23);
            this.cbStatAbsBias.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatAbsBias.Name = "cbStatAbsBias";
            this.cbStatAbsBias.Size = new System.Drawing.Size(122, 21);
            this.cbStatAbsBias.TabIndex = 10;
            this.cbStatAbsBias.Tag = "13";
            this.cbStatAbsBias.Text = "Abs. Bias";
            this.toolTip1.SetToolTip(this.cbStatAbsBias, "Show the absolute bias");
            this.cbStatAbsBias.UseVisualStyleBackColor = true;
            this.cbStatAbsBias.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // cbStatBias
            // 
            this.cbStatBias.AutoSize = true;
            this.cbStatBias.Location = new System.Drawing.Point(393, 23);
            this.cbStatBias.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatBias.Name = "cbStatBias";
            this.cbStatBias.Size = new System.Drawing.Size(124, 21);
            this.cbStatBias.TabIndex = 9;
            this.cbStatBias.Tag = "12";
            this.cbStatBias.Text = "Bias";
            this.toolTip1.SetToolTip(this.cbStatBias, "Show the bias");
            this.cbStatBias.UseVisualStyleBackColor = true;
            this.cbStatBias.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // cbStatNegBias
            // 
            this.cbStatNegBias.AutoSize = true;
            this.cbStatNegBias.Location = new System.Drawing.Point(183, 23);
            this.cbStatNegBias.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatNegBias.Name = "cbStatNegBias";
            this.cbStatNegBias.Size = new System.Drawing.Size(69, 21);
            this.cbStatNegBias.TabIndex = 8;
            this.cbStatNegBias.Tag = "11";
            this.cbStatNegBias.Text = "Neg. Bias (%)";
            this.toolTip1.SetToolTip(this.cbStatNegBias, "Show the negative bias");
            this.cbStatNegBias.UseVisualStyleBackColor = true;
            this.cbStatNegBias.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // cbStatPosBias
            // 
            this.cbStatPosBias.AutoSize = true;
            this.cbStatPosBias.Location = new System.Drawing.Point(1002, 52);
            this.cbStatPosBias.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatPosBias.Name = "cbStatPosBias";
            this.cbStatPosBias.Size = new System.Drawing.Size(118, 21);
            this.cbStatPosBias.TabIndex = 6;
            this.cbStatPosBias.Tag = "10";
            this.cbStatPosBias.Text = "Pos. Bias (%)";
            this.toolTip1.SetToolTip(this.cbStatPosBias, "Show the positive bias");
            this.cbStatPosBias.UseVisualStyleBackColor = true;
            this.cbStatPosBias.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // cbStatRMS
            // 
            this.cbStatRMS.AutoSize = true;
            this.cbStatRMS.Location = new System.Drawing.Point(800, 52);
            this.cbStatRMS.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatRMS.Name = "cbStatRMS";
            this.cbStatRMS.Size = new System.Drawing.Size(146, 21);
            this.cbStatRMS.TabIndex = 5;
            this.cbStatRMS.Tag = "9";
            this.cbStatRMS.Text = "RMS";
            this.toolTip1.SetToolTip(this.cbStatRMS, "Show the root mean square error");
            this.cbStatRMS.UseVisualStyleBackColor = true;
            this.cbStatRMS.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // cbStatMeanAbs
            // 
            this.cbStatMeanAbs.AutoSize = true;
            this.cbStatMeanAbs.Location = new System.Drawing.Point(602, 52);
            this.cbStatMeanAbs.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatMeanAbs.Name = "cbStatMeanAbs";
            this.cbStatMeanAbs.Size = new System.Drawing.Size(144, 21);
            this.cbStatMeanAbs.TabIndex = 4;
            this.cbStatMeanAbs.Tag = "8";
            this.cbStatMeanAbs.Text = "Mean Abs.";
            this.toolTip1.SetToolTip(this.cbStatMeanAbs, "Show the mean absolute error");
            this.cbStatMeanAbs.UseVisualStyleBackColor = true;
            this.cbStatMeanAbs.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // cbAll
            // 
            this.cbAll.AutoSize = true;
            this.cbAll.Location = new System.Drawing.Point(1182, 52);
            this.cbAll.Margin = new System.Windows.Forms.Padding(4);
            this.cbAll.Name = "cbAll";
            this.cbAll.Size = new System.Drawing.Size(45, 21);
            this.cbAll.TabIndex = 7;
            this.cbAll.Text = "All";
            this.cbAll.UseVisualStyleBackColor = true;
            this.cbAll.CheckedChanged += new System.EventHandler(this.cbErrorAll_CheckedChanged);
            // 
            // cbStatMean
            // 
            this.cbStatMean.AutoSize = true;
            this.cbStatMean.Location = new System.Drawing.Point(393, 52);
            this.cbStatMean.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatMean.Name = "cbStatMean";
            this.cbStatMean.Size = new System.Drawing.Size(133, 21);
            this.cbStatMean.TabIndex = 3;
            this.cbStatMean.Tag = "7";
            this.cbStatMean.Text = "Mean";
            this.toolTip1.SetToolTip(this.cbStatMean, "Show the mean error");
            this.cbStatMean.UseVisualStyleBackColor = true;
            this.cbStatMean.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // cbStatMin
            // 
            this.cbStatMin.AutoSize = true;
            this.cbStatMin.Location = new System.Drawing.Point(183, 52);
            this.cbStatMin.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatMin.Name = "cbStatMin";
            this.cbStatMin.Size = new System.Drawing.Size(117, 21);
            this.cbStatMin.TabIndex = 2;
            this.cbStatMin.Tag = "19";
            this.cbStatMin.Text = "Min";
            this.toolTip1.SetToolTip(this.cbStatMin, "Show the minimum");
            this.cbStatMin.UseVisualStyleBackColor = true;
            this.cbStatMin.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // cbStatDays
            // 
            this.cbStatDays.AutoSize = true;
            this.cbStatDays.Location = new System.Drawing.Point(13, 23);
            this.cbStatDays.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatDays.Name = "cbStatDays";
            this.cbStatDays.Size = new System.Drawing.Size(123, 21);
            this.cbStatDays.TabIndex = 1;
            this.cbStatDays.Tag = "5";
            this.cbStatDays.Text = "Days";
            this.toolTip1.SetToolTip(this.cbStatDays, "Show the number of days");
            this.cbStatDays.UseVisualStyleBackColor = true;
            this.cbStatDays.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // cbStatMax
            // 
            this.cbStatMax.AutoSize = true;
            this.cbStatMax.Location = new System.Drawing.Point(13, 52);
            this.cbStatMax.Margin = new System.Windows.Forms.Padding(4);
            this.cbStatMax.Name = "cbStatMax";
            this.cbStatMax.Size = new System.Drawing.Size(101, 21);
            this.cbStatMax.TabIndex = 1;
            this.cbStatMax.Tag = "6";
            this.cbStatMax.Text = "Max";
            this.toolTip1.SetToolTip(this.cbStatMax, "Show the maximum");
            this.cbStatMax.UseVisualStyleBackColor = true;
            this.cbStatMax.CheckedChanged += new System.EventHandler(this.cbsErrors_CheckedChanged);
            // 
            // tsMain
            // 
            this.tsMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbDefault,
            this.tbPrint,
            this.toolStripSeparator1,
            this.btnCopySelection,
            this.btnCopyToText});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tsMain.Size = new System.Drawing.Size(1371, 27);
            this.tsMain.TabIndex = 2;
            this.tsMain.Text = "toolStrip1";
            // 
            // tbDefault
            // 
            this.tbDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbDefault.Image = ((System.Drawing.Image)(resources.GetObject("tbDefault.Image")));
            this.tbDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDefault.Name = "tbDefault";
            this.tbDefault.Size = new System.Drawing.Size(29, 24);
            this.tbDefault.Text = "Save";
            this.tbDefault.Click += new System.EventHandler(this.tbDefault_Click);
            // 
            // tbPrint
            // 
            this.tbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbPrint.Image = ((System.Drawing.Image)(resources.GetObject("tbPrint.Image")));
            this.tbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbPrint.Name = "tbPrint";
            this.tbPrint.Size = new System.Drawing.Size(29, 24);
            this.tbPrint.Text = "Print";
            this.tbPrint.Click += new System.EventHandler(this.ebPrint_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // btnCopySelection
            // 
            this.btnCopySelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopySelection.Image = ((System.Drawing.Image)(resources.GetObject("btnCopySelection.Image")));
            this.btnCopySelection.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCopySelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopySelection.Name = "btnCopySelection";
            this.btnCopySelection.Size = new System.Drawing.Size(29, 24);
            this.btnCopySelection.Text = "Copy";
            this.btnCopySelection.Click += new System.EventHandler(this.btnCopySelection_Click);
            // 
            // btnCopyToText
            // 
            this.btnCopyToText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopyToText.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyToText.Image")));
            this.btnCopyToText.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCopyToText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyToText.Name = "btnCopyToText";
            this.btnCopyToText.Size = new System.Drawing.Size(29, 24);
            this.btnCopyToText.Text = "Edit HTML";
            this.btnCopyToText.Click += new System.EventHandler(this.btnCopyToText_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.grpErrors);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(4);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1371, 90);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlReport
            // 
            this.pnlReport.Controls.Add(this.wbHTMLViewer);
            this.pnlReport.Controls.Add(this.tsMain);
            this.pnlReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReport.Location = new System.Drawing.Point(0, 90);
            this.pnlReport.Margin = new System.Windows.Forms.Padding(4);
            this.pnlReport.Name = "pnlReport";
            this.pnlReport.Size = new System.Drawing.Size(1371, 549);
            this.pnlReport.TabIndex = 4;
            // 
            // wbHTMLViewer
            // 
            this.wbHTMLViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbHTMLViewer.Location = new System.Drawing.Point(0, 27);
            this.wbHTMLViewer.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbHTMLViewer.Name = "wbHTMLViewer";
            this.wbHTMLViewer.Size = new System.Drawing.Size(1371, 522);
            this.wbHTMLViewer.TabIndex = 3;
            this.wbHTMLViewer.TabStop = false;
            // 
            // frmReportsOpts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1371, 639);
            this.Controls.Add(this.pnlReport);
            this.Controls.Add(this.pnlTop);
            this.HelpButton = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmReportsOpts";
            this.ShowIcon = false;
            this.Tag = "ErrorStatistics";
            this.Text = "Error Statistics";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmReports_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmReports_HelpRequested);
            this.grpErrors.ResumeLayout(false);
            this.grpErrors.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlReport.ResumeLayout(false);
            this.pnlReport.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
