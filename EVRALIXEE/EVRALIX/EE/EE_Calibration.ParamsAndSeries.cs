/*
 * Turns calibration codes into parameter, class and sub-option numbers for a model, builds chart
 * series from time-series data, and pastes tab-separated clipboard text into grids. The string
 * overload of GetParams parses a code and checks it against the model's module flags. The Station
 * overload runs it on a station's current values, stores the result and remaps the station.
 * NewSeries, NewCPSeries and the AddSeries family each create an EFDCSeries with its own axes and
 * fill its points, and the AddSeries methods also add it to a chart. The two PasteFromClipboard
 * overloads write clipboard text into a grid, starting at the grid's current cell.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;

using EVRALIX;

namespace EVRALIX.EE
{
    /// <summary>
    /// Define the methods used in the advanced user interface for EFDC_Explorer
    /// </summary>
    public partial class EE_Calibration
    {
        /// <summary>
        /// Converts a new calibration naming convention.
        /// </summary>
        /// <param name="m_model"></param>
        /// <param name="Code"></param>
        /// <param name="iParam"></param>
        /// <param name="iClass"></param>
        /// <param name="subOpt"></param>
        public static void GetParams(EFDC.Model m_model, string Code, ref int iParam, ref int iClass, ref int subOpt)
        {
            // All three outputs are reset first, so values passed in by ref never survive, even
            // for a null or empty code; -999 is the result meaning no parameter.
            iParam = -999;
            iClass = 0;
            subOpt = 0;
            if (String.IsNullOrEmpty(Code))
                return;

            // Underscores split the code into one, two or three numeric words, e.g. "810_3" gives
            // code 810 with sub-option 3, and "801_2_4" gives code 801, class 2 and sub-option 4.
            string[] words = Regex.Split(Code.Trim(), "_");
            if (words.Length < 1)
                return;

            int iCode;
            // A first word that does not parse leaves iCode at 0, which the first range below maps
            // to parameter 0.
            int.TryParse(words[0], out iCode);

            // With two words only the sub-option is read, and a value outside IsBetween(0, 7)
            // falls back to 0; with three words class and sub-option are taken as parsed, with no
            // range check.
            if (words.Length == 2) // Subopt in this case
            {
                int.TryParse(words[1], out subOpt);
                if (!subOpt.IsBetween(0, 7))
                    subOpt = 0;


            }
            else if (words.Length == 3)
            {
                // A class read here survives only for codes 800 to 803, because every other
                // matched range overwrites iClass and the final -999 check resets it to 0.
                int.TryParse(words[1], out iClass);
                int.TryParse(words[2], out subOpt);
            }

            // Codes -1 to 2 become the parameter number directly with class 0; code 1 also needs
            // IsSalinityOn and code 2 needs IsTemperatureOn.
            if (iCode > -2 && iCode < 3)
            {
                // A disabled module sets iCode to -999 rather than clearing the outputs here; the
                // check at the end does the reset.
                if (!m_model.IsSalinityOn && iCode == 1) { iCode = -999; }
                else if (!m_model.IsTemperatureOn && iCode == 2) { iCode = -999; }
                else
                {
                    iParam = iCode;
                    iClass = 0;
                }
            }
            else if (iCode >= 3000 && iCode < 4000)
            {
                if (!m_model.IsDyeOn) { iCode = -999; }
                else
                {
                    // Codes 3000 to 3999 need dye on and give parameter 3, with class = code -
                    // 3000 clamped to 0..NDYE, e.g. 3002 gives class 2 and 3000 gives class 0.
                    iParam = 3;
                    iClass = iCode - 3000;
                    if (iClass > m_model.NDYE) { iClass = m_model.NDYE; }
                    if (iClass < 1) { iClass = 0; }
                }         
            }
            else if (iCode >= 50 && iCode < 60)
            {
                if (!m_model.IsToxicsOn) { iCode = -999; }
                else
                {
                    // Codes 50 to 59 need toxics on and give parameter 5, with class = code - 50
                    // clamped to 0..NTOX, e.g. 53 gives class 3.
                    iParam = 5;
                    iClass = iCode - 50;
                    if (iClass > m_model.ToxicModule.NTOX) { iClass = m_model.ToxicModule.NTOX; }
                    if (iClass < 1) { iClass = 0;  }
                }
            }
            else if (iCode >= 60 && iCode < 81)
            {
                if (!m_model.IsSedimentOn) { iCode = -999; }
                else
                {
                    // Codes 60 to 80 need sediment on and give parameter 6, with class = code - 60
                    // clamped to 0..NSED, e.g. 62 gives class 2.
                    iParam = 6;
                    iClass = iCode - 60;
                    if (iClass > m_model.NSED) { iClass = m_model.NSED; }
                    if (iClass < 1) { iClass = 0; }
                }
            }
            else if (iCode > 10 && iCode < 18)
            {
                // Codes 11 to 17 need no module flag and give parameter 10 with class 1 to 7.
                iParam = 10;
                iClass = iCode - 10;
            }
            else if (iCode == 800)
            {
                if (!m_model.IsWaterQualityOn) { iCode = -999; }
                else
                {
                    // Codes 800 to 803 keep the code itself as the parameter number and leave
                    // iClass as parsed from the code's words.
                    iParam = 800;
                }
            }
            else if (iCode == 801)
            {
                if (!m_model.IsWaterQualityOn) { iCode = -999; }
                else
                {
                    iParam = 801;
                }
            }
            else if (iCode == 802)
            {
                if (!m_model.IsWaterQualityOn) { iCode = -999; }
                else
                {
                    iParam = 802;
                }
            }
            else if (iCode == 803)
            {
                if (!m_model.IsWaterQualityOn) { iCode = -999; }
                else
                {
                    iParam = 803;
                }
            }
            else if (iCode >= 804 && iCode <= 865)
            {
                if (!m_model.IsWaterQualityOn) { iCode = -999; }
                else
                {
                    // Codes 804 to 865 give parameter 8 with class = code - 800, e.g. 810 gives
                    // class 10.
                    iParam = 8;
                    iClass = iCode - 800;
                }
            }
            else if (iCode > 895 && iCode < 900)
            {
                // Codes 896 to 899 need water quality on and a non-null RPEM, and give parameter 9
                // with class 0 to 3 (896 gives 0).
                if (!m_model.IsWaterQualityOn || (m_model.IsWaterQualityOn && m_model.WQModule.RPEM == null)) { iCode = -999; }
                else
                {
                    iParam = 9;
                    iClass = iCode - 896;
                }
            }
            else if (iCode > 900 && iCode < 904)
            {
                if (!m_model.IsIceOn) { iCode = -999; }
                else
                {
                    // Codes 901 to 903 need ice on and give parameter 14 with class 1 to 3.
                    iParam = 14;
                    iClass = iCode - 900;
                }
            }
            else if (iCode > 909 && iCode < 973)
            {
                // Codes 910 to 972 need either diagenesis or flux on and give parameter 18 with
                // class 1 to 63, e.g. 910 gives 1.
                if (m_model.IsDiagenesisOn || m_model.IsFluxOn)
                {
                    iParam = 18;
                    iClass = iCode - 909;
                }
                else
                    iCode = -999;
            }
            else
            {
                // Code did not match any known range
                iParam = -999;
                iClass = 0;
            }

            // Any code rejected for a disabled module ends here as parameter -999 and class 0,
            // discarding a class parsed from the code.
            if (iCode == -999)
            {
                iParam = -999;
                iClass = 0;
            }
        }


        /// <summary>
        /// Takes in a new calibration series naming convention and matches to older naming convention.
        /// </summary>
        /// <param name="m_model"></param>
        /// <param name="station"></param>
        /// <param name="CaliType"></param>
        /// <param name="code"></param>
        /// <param name="isLoadExisting"></param>
        public static void GetParams(Model m_model, Station station, ComparisonType CaliType, string code, bool isLoadExisting = false)
        {
            // The station's current IDs are passed in, but the string overload overwrites all
            // three before it reads them, so the result depends only on the code and the model's
            // flags.
            int iParam = station.ParID;
            int iClass = station.ClsID;
            int subOpt = station.SubOpt;
            GetParams(m_model, code, ref iParam, ref iClass, ref subOpt);
            station.ParID = iParam;
            station.ClsID = iClass;
            station.SubOpt = subOpt;

            // Mapping and the file-name update run only after the new IDs are stored on the
            // station.
            station.MapParameters(m_model, isLoadExisting);
            station.UpdateFileName(CaliType, "");
        }




        /// <summary>
        /// Adds a new series to the chart.
        /// </summary>
        /// <param name="series"></param>
        /// <param name="chart1"></param>
        /// <param name="sta"></param>
        /// <param name="data"></param>
        /// <param name="title"></param>
        /// <param name="xaxis"></param>
        /// <param name="yaxis"></param>
        /// <param name="mseries"></param>
        /// <param name="MASlider"></param>
        public static void NewSeries(out EFDCSeries series, ChartAxis chart1, Station sta, TimeSeriesData data, string title, ChartAxis xaxis, ChartAxis yaxis, List<EFDCSeries> mseries, float MASlider = 0)
        {
            series = new EFDCSeries();
            series.XAxis = xaxis;
            series.YAxis = yaxis;
            // The y-axis title becomes the parameter name only when the station has a parameter;
            // otherwise the passed axis keeps its title.
            if (sta.Parameter != null) { series.YAxis.Title.Text = sta.Parameter.Name; }
            series.Title = title;
            series.Points.Clear();

            // Points are copied one for one in the order of data.Data.
            for (int i = 0; i < data.Data.Count; i++)
            {
                series.Add(data.Data[i].X, data.Data[i].Y);
            }

            

            // The series is returned through the out parameter and appended to mseries; no chart
            // is changed here.
            mseries.Add(series);
        }

        /// <summary>
        /// Builds a scatter series that pairs values from data with values from data2, giving both
        /// axes the station parameter's titles and the same range.
        /// </summary>
        private static void NewCPSeries(out EFDCSeries series, EFDCChart chart1, Station sta, TimeSeriesData data, TimeSeriesData data2)
        {

            series = new EFDCSeries();
            // The x-axis takes day units, while the y-axis takes the parameter's description and
            // units, or an empty title and null units.
            series.XAxis = new ChartAxis(chart1, DockStyle.Bottom, true, "Calculated", new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            // A station without a parameter gets an untitled axis with no units.
            series.YAxis = new ChartAxis(chart1, DockStyle.Left, true, sta.Parameter != null ? sta.Parameter.Desc : "", sta.Parameter != null ? sta.Parameter.Units : null);

            if (sta.Parameter != null)
            {
                series.YAxis.Title.Text = string.Format("Observed {0}", sta.Parameter.Name);
                series.XAxis.Title.Text = string.Format("Calculated {0}", sta.Parameter.Name);
                series.XQuantity = sta.Parameter;
                series.YQuantity = sta.Parameter;
            }

            series.Points.Clear();
            int j = 0;
            // Each data2 point in order can pair with the current data point once its X reaches
            // that point's X, and j then moves on one; e.g. data X at 1.0 and 2.0 with data2 X at
            // 0.5, 1.2, 1.7 and 2.4 gives pairs at 1.2 and 1.7.
            for (int i = 0; i < data2.Data.Count; i++)
            {
                // Pairing stops once every observed point has been used.
                if (j < data.Data.Count && data2.Data[i].X >= data.Data[j].X)
                {
                    // The point's first coordinate is the value from data and its second the value
                    // from data2.
                    series.Add(data.Data[j].Y, data2.Data[i].Y);
                    j++;
                }
            }

            // Both axes get one shared range from the smaller of Ymin and Xmin to the larger of
            // Ymax and Xmax, e.g. coordinates over 2..8 and 1..6 give 1..8 on both axes.
            series.XAxis.MinVal = Math.Min(series.Ymin, series.Xmin);
            series.XAxis.MaxVal = Math.Max(series.Ymax, series.Xmax);

            series.YAxis.MinVal = series.XAxis.MinVal;
            series.YAxis.MaxVal = series.XAxis.MaxVal;
        }

        #region CopyPaste

        /// <summary>
        /// Paste clipboard data into Plot grid.
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="Type"></param>
        /// <param name="plots"></param>
        public static void PasteFromClipboard(DataGridView dgv, SavedPlotType Type, List<SavedPlot> plots = null)
        {
            try
            {
                // Without text on the clipboard the paste works on an empty string.
                string s = Clipboard.ContainsText() ? Clipboard.GetText() : "";
                // Lines split on '\n' alone, so a '\r' from a CRLF line ending stays at the end of
                // each line's last cell, and a trailing newline leaves an empty last line.
                string[] lines = s.Split('\n');

                int iFail = 0;
                // Each clipboard line fills one grid row, starting at the current cell and moving
                // right from its column.
                int iRow = dgv.CurrentCell.RowIndex;
                int iCol = dgv.CurrentCell.ColumnIndex;

                /// New rows if needed.
                SavedPlot newPlot = new SavedPlot();
                newPlot.Type = Type;
                // When a list is given it grows with new SavedPlot entries of the given type until
                // it has at least one per clipboard line, the empty line after a trailing newline
                // included; e.g. 2 plots and 4 lines add 2 entries.
                if (plots != null)
                    while (plots.Count < lines.Length)
                    {
                        plots.Add(newPlot);
                        // A fresh object is made after each Add, so each appended entry is a
                        // separate SavedPlot.
                        newPlot = new SavedPlot();
                        newPlot.Type = Type;
                    }

                foreach (string line in lines)
                {
                    // The paste stops at the first empty line or after the grid's last row, and
                    // the lines after it are dropped.
                    if (iRow >= dgv.RowCount || line.Length <= 0) { break; }
                    string[] sCells = line.Split('\t');

                    for (int i = 0; i < sCells.GetLength(0); ++i)
                    {
                        // Cells past the last grid column are dropped for that line.
                        if (iCol + i >= dgv.ColumnCount) { break; }
                        DataGridViewCell dgvc = dgv[iCol + i, iRow];

                        // Read-only cells are left alone but still use up their clipboard column,
                        // so the cells after them stay aligned.
                        if (dgvc.ReadOnly == false)
                        {
                            if (dgvc.Value != null)
                            {
                                // A cell that already holds a value is rewritten only when the
                                // text differs, converted to the cell's ValueType; an empty cell
                                // takes the raw string.
                                if (dgvc.Value.ToString() != sCells[i])
                                {
                                    Type type = dgvc.ValueType;

                                    if (type.Name == "String")
                                    {
                                        type = System.Type.GetType("System.String");
                                    }
                                    // Text that Convert.ChangeType cannot parse throws
                                    // FormatException, which ends the whole paste.
                                    dgvc.Value = Convert.ChangeType(sCells[i], type);
                                }
                            }
                            else
                            {
                                dgvc.Value = sCells[i];
                            }
                        }
                    }

                    iRow++;

                    if (iFail > 0)
                        MessageBox.Show(string.Format("NOTICE: Failed to copy first {0} row(s).  May be row(s) in-between copies.", iFail));
                }
            }
            catch (FormatException er)
            {
                // Rows and cells written before the failure keep their new values.
                MessageBox.Show("Failed to change the color string.");

            }

        }

        
        /// <summary>
        /// Paste clipboard data into Calibration Station grid.
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="CalType"></param>
        /// <param name="station"></param>
        public static void PasteFromClipboard(DataGridView dgv, ComparisonType CalType, List<Station> station = null)
        {
            try
            {
                string s = Clipboard.ContainsText() ? Clipboard.GetText() : "";
                // With no clipboard text the string is empty, not null, so this is reached and the
                // paste continues.
                if (s == null)
                    return;

                string[] lines = s.Split('\n');
                if (lines == null || lines.Length == 0)
                    return;

                int iFail = 0;
                int iRow = dgv.CurrentCell.RowIndex;
                int iCol = dgv.CurrentCell.ColumnIndex;

                /// New rows if needed.
                Station newPlot = new Station(0);
                newPlot.Type = CalType;
                // As in the plot-grid overload, the list grows to at least one entry per clipboard
                // line, here with Station(0) entries typed with CalType.
                if (station != null)
                    while (station.Count < lines.Length)
                    {
                        station.Add(newPlot);
                        newPlot = new Station(0);
                        newPlot.Type = CalType;
                    }

                foreach (string line in lines)
                {

                  
                        // The same row, column, read-only and conversion rules as the plot-grid
                        // overload apply here.
                        if (iRow >= dgv.RowCount || line.Length <= 0) { break; }
                    string[] sCells = line.Split('\t');

                    for (int i = 0; i < sCells.GetLength(0); ++i)
                    {

                     
                            if (iCol + i >= dgv.ColumnCount) { break; }
                        DataGridViewCell dgvc = dgv[iCol + i, iRow];

                        if (dgvc.ReadOnly == false)
                        {
                            if (dgvc.Value != null)
                            {
                                if (dgvc.Value.ToString() != sCells[i])
                                {
                                    Type type = dgvc.ValueType;

                                    if (type.Name == "String")
                                    {
                                        type = System.Type.GetType("System.String");
                                    }

                                    // An unparseable value throws FormatException, which ends the
                                    // paste at this cell.
                                    dgvc.Value = Convert.ChangeType(sCells[i], type);

                                }
                            }
                            else
                            {
                                dgvc.Value = sCells[i];
                            }
                        }
                    }

                    iRow++;

                    if (iFail > 0)
                        MessageBox.Show(string.Format("NOTICE: Failed to copy first {0} rows. May be row(s) in-between copies.",iFail));
                }
            }
            catch (FormatException er)
            {
                MessageBox.Show("Failed to change the color string.");
            }

        }

        #endregion





        /// <summary>
        /// Add a data series to the EFDC_Explorer chart.
        /// </summary>
        /// <param name="stn">Station class</param>
        /// <param name="chart">Chart class</param>
        /// <param name="data">Time series data</param>
        /// <param name="title">Name of the series</param>
        public static void AddSeries(Station stn, EFDCChart chart, TimeSeriesData data, string title, string clsName = "", Parameter par = null, bool isMult = false, int step = 0, float dur = 0.0f, bool isSplit = false)
        {
            // Null or empty data adds nothing to the chart.
            if (data == null) { return; }
            if (data.Data.Count == 0) { return; }

            // Create new series added to chart
            var series = new EFDCSeries(chart);

            // The series' y-axis title comes from the chart's primary y-axis title.
            string yTitle = chart.PrimaryYAxis().Title.Text;
            string yTitle2 = "";
            Units[] Units = null;
            Units[] Units2 = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
            if (par != null)
            {
                // Unit options are looked up from the station and its sub-option, only when a
                // parameter is given.
                Units = Station.GetUnitOptions(stn, stn.SubOpt, ref yTitle2, clsName);
            }


            // Units is non-null only when par is given, so par is set when its unit system picks
            // the station's unit for the comparison with the primary axis's display units.
            if (Units != null && Units.Length > 1)
            {
                Units2[0].GetUnits(Units[(int)par.UnitSystem]);
                Units2[1].GetUnits(chart.PrimaryYAxis().DisplayUnits);
            }
            // Units2 entries are created at declaration and so never null here; the test reduces
            // to different unit abbreviations, e.g. a series unit of mg/L against a primary axis
            // in ug/L gives true.
            bool isUnitsX = Units2[0] != null && Units2[1] != null && Units2[0].Abbr != Units2[1].Abbr;


            series.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, chart.BottomAxis.Title.Text, new Units[] { new UnitTimeDay(), new UnitTimeDay() });


            // Data of type 1 always goes on a right-hand "Hydrodynamic" axis without units,
            // whatever the unit comparison gives.
            if (data.Type == 1)
            {
                series.YAxis = new ChartAxis(chart, DockStyle.Right, true, "Hydrodynamic", null);
            }
            else
            {
                // A series whose units differ from the primary axis gets a right-hand axis;
                // otherwise it goes on the left.
                if (isUnitsX)
                {
                    series.YDockType = DockStyle.Right;
                    series.YAxis = new ChartAxis(chart, DockStyle.Right, true, yTitle, null);
                }
                else
                {
                    series.YDockType = DockStyle.Left;
                    series.YAxis = new ChartAxis(chart, DockStyle.Left, true, yTitle, null);
                }

                // Both unit slots, index 0 and 1, are filled from the station's unit options, with
                // dimensionless placeholders made for empty slots first.
                if (series.YAxis.Units != null && Units != null)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (series.YAxis.Units[j] == null)
                            series.YAxis.Units[j] = new UnitDimensionless();

                        if (Units[j] != null)
                            series.YAxis.Units[j].GetUnits(Units[j]);
                    }
                }    
            }

            if (par != null)
                series.YAxis.UnitSystem = par.UnitSystem;

            series.Title = title;
            series.Points.Clear();

            // In split mode a step below 1 returns before chart.Add, so nothing is drawn.
            if (isSplit && step < 1)
            {
                return;
            }

            for (int i = 0; i < data.Data.Count; i++)
            {
                // In split mode the loop ends at the first point past the step's end; e.g. first X
                // of 0, dur 10 and step 2 end the loop once X exceeds 20.
                if (isSplit && data.Data[i].X > (step * dur + data.Data[0].X))
                {
                    break;
                }
                // For that example the window passed to IsBetween is bounded by 20 and 10; without
                // split mode every point is kept.
                if (isSplit && data.Data[i].X.IsBetween(dur * step + data.Data[0].X, (step - 1) * dur + data.Data[0].X))
                {
                    // With isMult each Y is multiplied by the station's Z before it is added.
                    if (isMult) series.Add(data.Data[i].X, data.Data[i].Y * stn.Z);
                    else series.Add(data.Data[i].X, data.Data[i].Y);
                }
                else if (!isSplit)
                {

                    if (isMult) series.Add(data.Data[i].X, data.Data[i].Y * stn.Z);
                    else series.Add(data.Data[i].X, data.Data[i].Y);
                }
            }
            chart.Add(series);
        }

        public static void AddSeriesFX(Station stn, EFDCChart chart, TimeSeriesData data, string title, Parameter par = null, bool isMult = false, int step = 0, float dur = 0.0f, bool isSplit = false)
        {
            if (data == null) { return; }
            if (data.Data.Count == 0) { return; }

            // Create new series added to chart
            var series = new EFDCSeries(chart);

            // The y title starts from the chart's left axis.
            string yTitle = chart.LeftAxis.Title.Text;
            Units[] Units = null;
            if (par != null)
            {
                Units = Station.GetUnitOptions(stn, stn.SubOpt, ref yTitle, "");
                // The units from GetUnitOptions are replaced here: flow units for VelFlow, power
                // units for Temperature and mass-flux units for every other parameter.
                switch (par.ID)
                {
                    case Parameters.VelFlow:
                        Units = new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
                        break;
                    case Parameters.Temperature:
                        Units = new Units[] { new UnitPowerKiloJoulePerSec(), new UnitPowerKiloJoulePerSec() };
                        break;
                    default:
                        Units = new Units[] { new UnitMassFluxGramPerSec(), new UnitMassFluxGramPerSec() };
                        break;
                }
            }

            // Axes are chosen only when par is given and the new series already has a y-axis; type
            // 0 gets a left axis in flow units, type 1 a left axis in the units from the switch,
            // and type 2 a right axis in the parameter's own units.
            if (par != null && series.YAxis != null)
            {
                if (data.Type == 0)
                {
                    series.YAxis = new ChartAxis(chart, DockStyle.Left, true, "Concentration or flux", new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() });
                    series.YDockType = DockStyle.Left;
                }
                else if (data.Type == 1)
                {
                    series.YAxis = new ChartAxis(chart, DockStyle.Left, true, "Hydrodynamic", Units);
                    series.YDockType = DockStyle.Left;
                }
                else if (data.Type == 2)
                {
                    series.YAxis = new ChartAxis(chart, DockStyle.Right, true, par.Name, par.Units);
                    series.YDockType = DockStyle.Right;
                }
                else
                {
                    // Any other data type keeps the series' existing y-axis and gives it the
                    // series title.
                    series.YAxis.Title.Text = title;
                }
            }

            series.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, chart.BottomAxis.Title.Text, new Units[] { new UnitTimeDay(), new UnitTimeDay() });

            if (par != null)
                series.YAxis.UnitSystem = par.UnitSystem;

            series.Title = title;
            series.Points.Clear();

            // Splitting, windowing and Z scaling follow the same rules as in AddSeries.
            if (isSplit && step < 1)
            {
                return;
            }

            for (int i = 0; i < data.Data.Count; i++)
            {
                if (isSplit && data.Data[i].X > (step * dur + data.Data[0].X))
                {
                    break;
                }
                if (isSplit && data.Data[i].X.IsBetween(dur * step + data.Data[0].X, (step - 1) * dur + data.Data[0].X))
                {
                    if (isMult) series.Add(data.Data[i].X, data.Data[i].Y * stn.Z);
                    else series.Add(data.Data[i].X, data.Data[i].Y);
                }
                else if (!isSplit)
                {

                    if (isMult) series.Add(data.Data[i].X, data.Data[i].Y * stn.Z);
                    else series.Add(data.Data[i].X, data.Data[i].Y);
                }
            }
            chart.Add(series);
        }

        public static void AddSeriesBW(Station stn, EFDCChart chart, TimeSeriesData data, string title, Parameter par = null, bool isMult = false, int step = 0, float dur = 0.0f, bool isSplit = false)
        {
            if (data == null) { return; }
            if (data.Data.Count == 0) { return; }

            // Create new series added to chart
            var series = new EFDCSeries(chart);
            // The parameter is set as the series' y quantity when one is given.
            if (par != null) { series.YQuantity = par; }

            string yTitle = chart.PrimaryYAxis().Title.Text;
            string yTitle2 = "";
            Units[] Units = null;
            if (par != null)
            {
                Units = Station.GetUnitOptions(stn, stn.SubOpt, ref yTitle2, "");
            }
            // The series' unit is picked by the parameter's unit system and is null without a
            // parameter or when fewer than two unit options come back.
            Units unitO = Units != null && Units.Length > 1 ? Units[(int)par.UnitSystem] : null;
            Units unitT = chart.PrimaryYAxis().DisplayUnits;

            // As in AddSeries, differing abbreviations put the series on a right-hand axis.
            bool isUnitsX = unitO != null && unitT != null && unitO.Abbr != unitT.Abbr;


            series.XAxis = new ChartAxis(chart, DockStyle.Bottom, true, chart.BottomAxis.Title.Text, new Units[] { new UnitTimeDay(), new UnitTimeDay() });


            if (data.Type == 1)
            {
                series.YAxis = new ChartAxis(chart, DockStyle.Right, true, "Hydrodynamic", null);
            }
            else
            {
                if (isUnitsX)
                {
                    series.YDockType = DockStyle.Right;
                    series.YAxis = new ChartAxis(chart, DockStyle.Right, true, yTitle, null);
                }
                else
                {
                    series.YDockType = DockStyle.Left;
                    series.YAxis = new ChartAxis(chart, DockStyle.Left, true, yTitle, null);
                }
          
                if (series.YAxis.Units != null && Units != null)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        if (series.YAxis.Units[j] == null)
                            series.YAxis.Units[j] = new UnitDimensionless();

                        if (Units[j] != null)
                            series.YAxis.Units[j].GetUnits(Units[j]);
                    }
                }
          
            }


            if (par != null)
                series.YAxis.UnitSystem = par.UnitSystem;

            series.Title = title;
            series.Points.Clear();
            float[] temp = null;

            if (isSplit && step < 1)
            {
                return;
            }

            for (int i = 0; i < data.Data.Count; i++)
            {
                // Each point carries an array of values, and the whole array is added as one
                // box-and-whisker point.
                temp = data.Data[i].Values;
                if (isSplit && data.Data[i].X > (step * dur + data.Data[0].X))
                {
                    break;
                }

                // With isMult every value in the point's array is multiplied by the station's Z,
                // before the split-window test runs.
                for (int j = 0; j < temp.Length; j++)
                {
                    if (isMult)
                        temp[j] = (float)(temp[j] * stn.Z);
                }
                // The same split window as in AddSeries decides which points are added.
                if (isSplit && data.Data[i].X.IsBetween(dur * step + data.Data[0].X, (step - 1) * dur + data.Data[0].X))
                {
                    series.AddPoint(data.Data[i].X, temp);
                }
                else if (!isSplit)
                {
                    series.AddPoint(data.Data[i].X, temp);
                }
            }

        
            series.isBoxW2 = true;
            chart.Add(series);
        }


        /// <summary>
        /// Plot observations and calculated values together.
        /// Observations for X and Calculated for Y.
        /// </summary>
        /// <param name="sta"></param>
        /// <param name="chart"></param>
        /// <param name="data"></param>
        /// <param name="model"></param>
        /// <param name="title"></param>
        public static void AddSeriesCP(Station sta, EFDCChart chart, TimeSeriesData data, TimeSeriesData model, string title)
        {
            // Both series must hold points, or nothing is added.
            if (data == null || data.Data.Count == 0) { return; }
            if (model == null || model.Data.Count == 0) { return; }

            // Create new series added to chart
            var series = new EFDCSeries();

            series.Title = title;
            series.Points.Clear();
            double temp = 0;
            int n = 0;

            for (int i = 0; i < data.Data.Count; i++)
            {
                // Only points of data whose X lies strictly between the model's first and last X
                // are used; points at the model's end times are skipped.
                if (data.Data[i].X > model.Data[0].X && data.Data[i].X < model.Data[model.Data.Count - 1].X)
                {
                    // n is passed to Interpolate_Array by ref and negated after each call before
                    // it goes into the next one.
                    temp = model.Interpolate_Array(data.Data[i].X, ref n, false);
                    n *= -1;
                    // Points where interpolation returns the series' InvalidFlag are left out.
                    if (temp != series.InvalidFlag)
                    {
                        series.Add(data.Data[i].Y, (float)temp);
                    }
                }
            }

            chart.Add(series);
        }
    }

   
}
