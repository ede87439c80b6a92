/*
 * Builds a time-series chart window from the form's loaded data series. It also copies grid edits
 * back into the active series when the series spinner changes. PlotTS first finds a shared time
 * window across the selected series. Then, depending on the layer and class options, it emits one
 * chart series per data series, per layer, per class, or per class-and-layer pair, with each point
 * clamped into that window. The reductions read m_data[w].Values indexed as [class, row, layer]
 * and weight layers by m_model.Grid.DZC. txtClass_ValueChanged reacts only to user edits of
 * nudSeries, writing the grid back into m_active before switching to the chosen series.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmDataClass : Form
    {
        //-----PlotTS-------------------------------------------------------------------------------------
        /// <summary>
        /// Plot statistics of water quality concentrations as a time series.
        /// They are calculated by being averaged horizontally by class and/or by layer.
        /// Either cell-weighted averages by layer or simple averages across classes can be chosen.
        /// </summary>
        /// <param name="parent">Parent window.</param>
        /// <param name="LyrOpt">Layer averaging option (0=none - plot all layers, 1=cell-weighted averages, 2=simple averages).</param>
        /// <param name="ClsOpt">Class averaging option (0=none - plot individual classes, 1=simple averages).</param>
        /// <param name="isClasses">List of which classes to plot.</param>
        /// <param name="isSeries">List of which data series to plot.</param>
        /// <param name="isLayer">List of which layers to plot (assuming not cell-weighted averages between layers).</param>
        public void PlotTS(Form parent, bool[] isClasses, bool[] isSeries, bool[] isLayer, bool bclass = false, int ClsOpt = 0, int LyrOpt = 0)
        {
            // Records whether any cell not equal to InvalidFlag fed the current series; the three
            // reducing branches add a series to the chart only when it is true.
            bool bData = false;
            // The plot window is built against m_model; series are added to its chart below, and
            // it is shown only if at least one series results.
            frmPlotTS frmPlotWindow = new frmPlotTS(parent, m_model);
            // Wired only when m_parent is a frmMain; otherwise the window runs without Julian-date
            // toggling and without the watermark painted in PrePaint.
            if ((this.m_parent as frmMain) != null) frmPlotWindow.OnToggleJulianDates += (this.m_parent as frmMain).OnToggleJulianDates;
            EFDCChart Chart        = frmPlotWindow.EFDC_Chart;
            if ((this.m_parent as frmMain) != null) Chart.PrePaint += (this.m_parent as frmMain).DrawWaterMark;
            Chart.BottomAxis.Title.Text = "Date-Time";
            // Class combo box contents are needed later because class labels in titles come from
            // cbxClass.Items.
            if (bclass) InitComboboxes();
            
            // Bounds start at opposite extremes so the first selected series sets both through
            // Math.Min and Math.Max.
            double TimeStart       = Double.MaxValue, TimeEnd = Double.MinValue, Time;
            string Date_Time       = "", Series_Title = "";
            float tsVal, tmpVal;
            float wqVal = 0;
            // First pass takes the union of time spans over the selected series, e.g. spans 10–20
            // and 15–30 give a window of 10–30.
            for (int w = 0; w < m_data.Count; w++)
            {
                if (!isSeries[w]) continue;
                // Series with one time or fewer never widen the window, though they are still
                // plotted in the second pass.
                if (m_data[w].Times.Length <= 1) continue;
                Time = m_data[w].Times[0];
                TimeStart = Math.Min(Time, TimeStart);
                // Uses RowCnt - 1 rather than Times.Length - 1, so the end bound comes from the
                // last filled row.
                Time = m_data[w].Times[m_data[w].RowCnt - 1];
                TimeEnd   = Math.Max(Time, TimeEnd);
            }
            // Leaves without creating any output when either bound is NaN.
            if (double.IsNaN(TimeStart) || double.IsNaN(TimeEnd)) return;

            int              count;
            // Both bounds are passed by reference and may be adjusted here; every point added
            // afterwards is clamped into the adjusted window.
            EE_General.CheckTimeModel(m_model, ref TimeStart, ref TimeEnd, out Date_Time);
            // Restores the class selection to m_class before cbxClass items are read for titles.
            if (cbxClass.Items.Count > 0) cbxClass.SelectedValue = m_class;
            // m_par and m_units are stored on the form and reused for every Y axis and YQuantity
            // below; when a parameter is found its Name replaces the returned title.
            m_par = EFDC_DataSeries.SeriesQuantity(m_model, m_active.Type, out Series_Title, out m_units);
            Series_Title = m_par != null ? m_par.Name : Series_Title;
            for (int w = 0; w < m_data.Count; w++)
            {
                if (!isSeries[w]) continue;
                // Reset once per data series, before a branch is chosen.
                bData = false;
                // Branch one: one curve per data series, reducing both layers and classes to a
                // single value per time row.
                if(LyrOpt != 0 && ClsOpt != 0)
                {
                    var es = new EFDCSeries();
                    // Each series gets its own axis objects; integer cell properties label the Y
                    // axis "Units" instead of the parameter title.
                    es.XAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Bottom, true, "Date-Time", new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                    if (m_data[w].Type == DataSeriesType.CellPropInt)
                        es.YAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Left, true, "Units", m_units);
                    else es.YAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Left, true, Series_Title, m_units);
                    es.YQuantity = m_par;
                    // ClsOpt 2 selects the "simple avg" wording and any other nonzero value
                    // "cell-wt avg"; the boundary-condition types below replace the whole title
                    // with their own wording.
                    string suffix = ClsOpt == 2 ? " (simple avg)" : " (cell-wt avg)";
                    es.Title = Series_Title + " - " + m_data[w].Name + " - " + suffix;
                    if (m_data[w].Type == DataSeriesType.BoundaryCondLoad)
                    {
                        suffix = ClsOpt == 2 ? "(simple avg)" : "(load wt avg)";
                        es.Title = string.Format("Avg BC Load by {0} - {1}", suffix, m_data[w].Name);
                    }
                    else if (m_data[w].Type == DataSeriesType.BoundaryCondTotal)
                    {
                        suffix = ClsOpt == 2 ? "(simple avg)" : "(avg)";
                        es.Title = string.Format("Total BC Load by {0} - {1}", suffix, m_data[w].Name);
                    }
                    else if (!string.IsNullOrEmpty(Series_Title))
                        es.Title = Series_Title + " - " + m_data[w].Name + " - " + suffix;
                    else es.Title = m_data[w].Name + " - " + suffix;
                    // LyrOpt 2 is labelled as simple layer averaging, any other nonzero value as
                    // all layers.
                    es.Title += LyrOpt == 2 ? " (simp avg layers)" : " (all layers)";
                    for (int r = 0; r < m_data[w].RowCnt; r++)
                    {
                        // Rows rejected by TimeValidInRange are dropped; rows it accepts that lie
                        // outside the window are pinned to the nearer bound below.
                        if (EFDC_DataSeries.TimeValidInRange(m_data[w].Times, r, m_data[w].RowCnt, TimeStart, TimeEnd))
                        {
                            tsVal = 0f;
                            count = 0;
                            // isClasses is used as an index into the first dimension of Values, so
                            // its length must not exceed the class count of the data.
                            for (int v = 0; v < isClasses.Length; v++)
                            {
                                if (!isClasses[v])
                                    continue;
                                wqVal = 0f;
                                tmpVal = 0f;
                                for (int u = 0; u < m_data[w].ColCnt && u < isLayer.Length; u++)
                                {
                                    // Unselected layers and cells equal to InvalidFlag add nothing
                                    // to either the sum or the weight.
                                    if (!isLayer[u] || m_data[w].Values[v, r, u] == m_data[w].InvalidFlag) continue;
                                    bData = true;
                                    // Thickness weighting: layer values 10 and 20 with DZC 0.4 and
                                    // 0.6 give wqVal = 4 + 12 = 16 and tmpVal = 1.0, so the result
                                    // is 16. Other LyrOpt values add raw values and skip the
                                    // division.
                                    if (LyrOpt == 1)
                                    {
                                        float nva = m_data[w].Values[v, r, u] * m_model.Grid.DZC[u];
                                        tmpVal += m_model.Grid.DZC[u];
                                        wqVal += nva;
                                    }
                                    else wqVal += m_data[w].Values[v, r, u];
                                }
                                // The tmpVal > 0 test avoids dividing by zero when every layer of
                                // a class was skipped; that class then contributes 0.
                                if (LyrOpt == 1 && tmpVal > 0) wqVal /= tmpVal;
                                tsVal += wqVal;
                                // count also includes classes whose layers were all skipped, so
                                // their zeros enter the class average.
                                ++count;
                            }
                            // With ClsOpt 1, class results 16 and 8 give (16 + 8) / 2 = 12; other
                            // nonzero ClsOpt values keep the sum. If no class is selected, count
                            // is 0 and the float division yields NaN.
                            if (ClsOpt == 1) tsVal /= count;
                            // Clamping puts every plotted time inside TimeStart..TimeEnd.
                            if (m_data[w].Times[r] < TimeStart) es.Add(TimeStart, tsVal);
                            else if (m_data[w].Times[r] > TimeEnd) es.Add(TimeEnd, tsVal);
                            else es.Add(m_data[w].Times[r], tsVal);
                        }
                    }
                    // Added only if at least one valid cell was seen for this data series.
                    if(bData) Chart.Add(es);
                }
                else if (LyrOpt == 0 && ClsOpt != 0)
                {
                    // Branch two: one curve per selected layer, combining classes at each time
                    // row.
                    for (int u = 0; u < m_data[w].ColCnt && u < isLayer.Length; u++)
                    {
                        if (!isLayer[u]) continue;
                        var es = new EFDCSeries();
                        es.XAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Bottom, true, "Date-Time", new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                        if (m_data[w].Type == DataSeriesType.CellPropInt)
                            es.YAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Left, true, "Units", m_units);
                        else es.YAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Left, true, Series_Title, m_units);
                        es.YQuantity = m_par;
                        string suffix = ClsOpt == 2 ? " (simple avg)" : " (cell-wt avg)";
                        es.Title = Series_Title + " - " + m_data[w].Name + " - " + suffix;
                        if (m_data[w].Type == DataSeriesType.BoundaryCondLoad)
                        {
                            suffix = ClsOpt == 2 ? "(simple avg)" : "(load wt avg)";
                            es.Title = string.Format("Avg BC Load by {0} - {1}", suffix, m_data[w].Name);
                        }
                        else if (m_data[w].Type == DataSeriesType.BoundaryCondTotal)
                        {
                            suffix = ClsOpt == 2 ? "(simple avg)" : "(avg)";
                            es.Title = string.Format("Total BC Load by {0} - {1}", suffix, m_data[w].Name);
                        }
                        else if (!string.IsNullOrEmpty(Series_Title))
                            es.Title = Series_Title + " - " + m_data[w].Name + " - " + suffix;
                        else es.Title = m_data[w].Name + " - " + suffix;
                        // Appends the 1-based layer number so layer curves can be told apart.
                        es.Title = es.Title + " - " + (u + 1).ToString();
                        for (int r = 0; r < m_data[w].RowCnt; r++)
                        {
                            if (EFDC_DataSeries.TimeValidInRange(m_data[w].Times, r, m_data[w].RowCnt, TimeStart, TimeEnd))
                            {
                                tsVal = 0f;
                                tmpVal = 0f;
                                count = 0;
                                for (int v = 0; v < isClasses.Length; v++)
                                {
                                    // Classes are filtered on InvalidFlag for this layer only.
                                    if (!isClasses[v] || m_data[w].Values[v, r, u] == m_data[w].InvalidFlag) continue;
                                    bData = true;
                                    // With ClsOpt 1, every class in this layer is weighted by the
                                    // same DZC[u], so the division gives the plain mean of valid
                                    // classes: values 2, 4 and 6 with DZC 0.5 give 6 / 1.5 = 4.
                                    // Other nonzero ClsOpt values keep the sum.
                                    if (ClsOpt == 1)
                                    {
                                        float nva = m_data[w].Values[v, r, u] * m_model.Grid.DZC[u];
                                        tsVal += nva;
                                        tmpVal += m_model.Grid.DZC[u];
                                    }
                                    else tsVal += m_data[w].Values[v, r, u];
                                    ++count;
                                }
                                if (ClsOpt == 1 && tmpVal > 0) tsVal /= tmpVal;
                                if (m_data[w].Times[r] < TimeStart) es.Add(TimeStart, tsVal);
                                else if (m_data[w].Times[r] > TimeEnd) es.Add(TimeEnd, tsVal);
                                else es.Add(m_data[w].Times[r], tsVal);
                            }
                        }
                        // bData is not reset between layers, so once one layer of this data series
                        // has valid data, later layers are added too.
                        if(bData) Chart.Add(es);
                    }
                }
                else if (LyrOpt != 0 && ClsOpt == 0)
                {
                    // Branch three: one curve per selected class, reducing layers as branch one
                    // does.
                    for (int v = 0; v < isClasses.Length; v++)
                    {
                        if (!isClasses[v]) continue;
                        var es = new EFDCSeries();
                        es.XAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Bottom, true, "Date-Time", new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                        if (m_data[w].Type == DataSeriesType.CellPropInt)
                            es.YAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Left, true, "Units", m_units);
                        else es.YAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Left, true, Series_Title, m_units);
                        es.YQuantity = m_par;
                        // The default title uses the 1-based class number; for types other than
                        // boundary conditions, a matching cbxClass item's text replaces it.
                        string Suffix = "Class " + (v + 1).ToString();
                        es.Title = Series_Title + " - " + m_data[w].Name + " - " + Suffix;
                        if (m_data[w].Type == DataSeriesType.BoundaryCondLoad)
                        {
                            es.Title = string.Format("Avg BC Load by Class {0} - {1}", v + 1, m_data[w].Name);
                        }
                        else if (m_data[w].Type == DataSeriesType.BoundaryCondTotal)
                        {
                            es.Title = string.Format("Total BC Load by Class {0} - {1}", v + 1, m_data[w].Name);
                        }
                        else if (!string.IsNullOrEmpty(Series_Title))
                        {
                            // w is always in range here; the v check keeps the default title when
                            // cbxClass has fewer items than there are classes.
                            if (w < m_data.Count && v < cbxClass.Items.Count)
                                es.Title = Series_Title + " - " + m_data[w].Name + " - " + cbxClass.Items[v].ToString();
                        }
                        else
                        {
                            if (w < m_data.Count && v < cbxClass.Items.Count)
                                es.Title = m_data[w].Name + " - " + cbxClass.Items[v].ToString();
                        }
                        es.Title += LyrOpt == 2 ? " (simp avg layers)" : " (all layers)";
                        for (int r = 0; r < m_data[w].RowCnt; r++)
                        {
                            if (EFDC_DataSeries.TimeValidInRange(m_data[w].Times, r, m_data[w].RowCnt, TimeStart, TimeEnd))
                            {
                                tsVal = 0f;
                                tmpVal = 0f;
                                count = 0;
                                // Same layer reduction as branch one, written straight to the
                                // point with no class step.
                                for (int u = 0; u < m_data[w].ColCnt && u < isLayer.Length; u++)
                                {
                                    if (!isLayer[u] || m_data[w].Values[v, r, u] == m_data[w].InvalidFlag) continue;
                                    bData = true;
                                    if (LyrOpt == 1)
                                    {
                                        float ctva = m_data[w].Values[v, r, u] * m_model.Grid.DZC[u];
                                        tsVal += ctva;
                                        tmpVal += m_model.Grid.DZC[u];
                                    }
                                    else tsVal += m_data[w].Values[v, r, u];
                                    ++count;
                                }
                                if (LyrOpt == 1 && tmpVal > 0) tsVal /= tmpVal;
                                if (m_data[w].Times[r] < TimeStart) es.Add(TimeStart, tsVal);
                                else if (m_data[w].Times[r] > TimeEnd) es.Add(TimeEnd, tsVal);
                                else es.Add(m_data[w].Times[r], tsVal);
                            }
                        }
                        if (bData) Chart.Add(es);
                    }
                }
                else
                { // LyrOpt == 0 && ClsOpt == 0
                    // Branch four: one raw curve per selected class and layer. The class loop is
                    // bounded by cbxClass.Items.Count, so isClasses needs at least that many
                    // entries.
                    for (int v = 0; v < cbxClass.Items.Count; v++)
                    {
                        if (!isClasses[v]) continue;

                        for (int u = 0; u < m_data[w].ColCnt && u < isLayer.Length; u++)
                        {
                            if (!isLayer[u]) continue;
                            var es = new EFDCSeries();
                            es.XAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Bottom, true, "Date-Time", new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                            if (m_data[w].Type == DataSeriesType.CellPropInt)
                                es.YAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Left, true, "Units", m_units);
                            else es.YAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Left, true, Series_Title, m_units);
                            es.YQuantity = m_par;
                            if (m_data[w].Type == DataSeriesType.BoundaryCondLoad)
                            {
                                es.Title = string.Format("BC Load - Class {0} - {1} - Layer {2}", v + 1, m_data[w].Name, u + 1);
                            }
                            else if (m_data[w].Type == DataSeriesType.BoundaryCondTotal)
                            {
                                es.Title = string.Format("BC Total - Class {0} - {1} - Layer {2}", v + 1, m_data[w].Name, u + 1);
                            }
                            else if (!string.IsNullOrEmpty(Series_Title))
                            {
                                if (w < m_data.Count && v < cbxClass.Items.Count)
                                    es.Title = Series_Title + " - " + m_data[w].Name + " - " + cbxClass.Items[v].ToString() + " - " + (u + 1).ToString();
                            }
                            else
                            {
                                if (w < m_data.Count && v < cbxClass.Items.Count)
                                    es.Title = m_data[w].Name + " - " + cbxClass.Items[v].ToString() + " - " + (u + 1).ToString();
                            }
                            // There is no InvalidFlag filtering here, so flagged cells are plotted
                            // as values.
                            for (int r = 0; r < m_data[w].RowCnt; r++)
                            {
                                if (EFDC_DataSeries.TimeValidInRange(m_data[w].Times, r, m_data[w].RowCnt, TimeStart, TimeEnd))
                                {
                                    if (m_data[w].Times[r] < TimeStart) es.Add(TimeStart, m_data[w].Values[v, r, u]);
                                    else if (m_data[w].Times[r] > TimeEnd) es.Add(TimeEnd, m_data[w].Values[v, r, u]);
                                    else es.Add(m_data[w].Times[r], m_data[w].Values[v, r, u]);
                                }
                            }
                            // Added without the bData check, so every selected class-layer pair
                            // yields a series.
                            Chart.Add(es);
                        }
                    }
                }
            }
            // The window is configured and shown only when some series was produced; otherwise the
            // method ends silently.
            if (Chart.Series.Count > 0)
            {
                frmPlotWindow.clsOpt = ClsOpt;
                frmPlotWindow.LyrOpt = LyrOpt;
                // Every series is flagged as boundary-condition time-series data, matching the
                // plot type set next.
                foreach (var se in Chart.Series)
                   ((EFDCSeries)se).isBcTSData = true;
                frmPlotWindow.TSPlotType = TimeSeriesPlotType.BCTimeseriesData;
                // The window keeps the adjusted bounds, the BC index and the selection arrays
                // alongside the chart.
                frmPlotWindow.TimeStart = TimeStart;
                frmPlotWindow.TimeEnd = TimeEnd;
                frmPlotWindow.idxBC = m_index;
                frmPlotWindow.isClasses = isClasses;
                frmPlotWindow.isSeries = isSeries;
                frmPlotWindow.isLayer = isLayer;
                frmPlotWindow.bcSeriesGrpType = this.m_type;
                frmPlotWindow.EFDC_Chart.MainTitle.Text = m_model.Title;
                frmPlotWindow.EFDC_Chart.SubTitle.Text = Constants.BoundaryConditionTimeSeries;
                // The form positioned here is this data form, not the plot window.
                Utilities.SetControlCenter(parent, this); //set form to center of window
                frmPlotWindow.EFDC_Chart.Set_Properties(TS_General.ChartTS, false, false, false, true); //set line series
                frmPlotWindow.UpdateAxis(true, false);
                // Modal when launched from another frmDataClass, so that caller waits until the
                // plot closes; otherwise the window is modeless.
                if (parent is frmDataClass)
                    frmPlotWindow.ShowDialog(parent);
                else frmPlotWindow.Show();
            }
        }
        #region Controls

               
        /// <summary>
        /// The handler acts only while nudSeries has focus, so value changes made in code do not
        /// trigger the grid copy-back.
        /// </summary>
        private void txtClass_ValueChanged(object sender, EventArgs e)
        {
            if (nudSeries.Focused)
            {
                // nudSeries is 1-based and cbxSeries is 0-based.
                cbxSeries.SelectedIndex = (int)nudSeries.Value - 1;
                ShowValues(m_active);
                if (m_active != null)
                {
                    // Copies the grid back into m_active row by row; the grid must have at least
                    // RowCnt rows with non-null cells.
                    for (int r = 0; r < m_active.RowCnt; r++)
                    {
                        if (grdValues.DataSource != null)
                        {
                            // Column 0 holds the time, and text that fails to parse becomes 0.
                            m_active.Times[r] = Utilities.ParseDbl(grdValues.Rows[r].Cells[0].Value.ToString(), 0d, "");
                            // Grid columns from 1 onward map to layers from 0 onward of class
                            // m_class. float.TryParse writes 0 when parsing fails, and the c + 1
                            // bound stops at the narrower of the grid and the data.
                            for (int c = 0; c < m_active.ColCnt && c + 1 < grdValues.Rows[r].Cells.Count; c++)
                                float.TryParse(grdValues.Rows[r].Cells[c + 1].Value.ToString(), out m_active.Values[m_class, r, c]);
                        }
                    }
                    // The edited series is stored at cbxSeries' current index, which was just set
                    // from the spinner.
                    if (m_data.Count > 0) m_data[cbxSeries.SelectedIndex] = m_active;
                }
                if (m_data.Count > 0)
                {
                    // The index guard keeps ShowValues from reading past the end of m_data.
                    if (cbxSeries.SelectedIndex < m_data.Count)
                        ShowValues(m_data[cbxSeries.SelectedIndex]);

                    // m_index and m_active follow the new selection; PlotTS later passes m_index
                    // to the plot window as idxBC.
                    m_index = cbxSeries.SelectedIndex;
                    m_active = m_data[cbxSeries.SelectedIndex];
                }
            }
        }
        #endregion
    }
}
