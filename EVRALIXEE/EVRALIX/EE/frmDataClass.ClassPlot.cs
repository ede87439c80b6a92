/*
 * Plots, saves and lists classes for the boundary-condition time series edited in this form.
 * PlotTS refreshes m_active through GetData and clamps its time span to the model. It then draws
 * one chart series per column for the class in m_class and opens the chart window. button3_Click
 * copies the grid edits back into m_active, stores it at m_index in m_data and writes the whole
 * collection with a writer chosen by series type. The class combobox and numericUpDown1 are kept
 * in step, with m_ready blocking re-entry, and FillClassesGridView builds the class-name list for
 * each series type.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmDataClass : Form
    {
        /// <summary>
        /// Builds and shows the time-series chart for the active series and the current class. When
        /// bclass is true, the class combobox is rebuilt first and m_class is reselected. The
        /// method returns without opening a window when there are no rows, when a time bound is
        /// NaN, when the data lies outside the model time range, or when no series was added.
        /// </summary>
        public void PlotTS(Form parent, bool bclass = false)
        {
            // Logs a usage code for the series type. Toxics, Wind and Temp share one code, and
            // Zooplankton logs nothing.
            switch (m_type)
            {
                case DataSeriesType.Salinity:
                    TrackLogs.InsertCode(111002, "");
                    break;
                case DataSeriesType.Toxics:
                case DataSeriesType.Wind:
                case DataSeriesType.Temp:
                    TrackLogs.InsertCode(122002, "");
                    break;
                case DataSeriesType.Cohesive:
                    TrackLogs.InsertCode(119002, "");
                    break;
                case DataSeriesType.NonCohesive:
                    TrackLogs.InsertCode(120002, "");
                    break;
                case DataSeriesType.WaterQuality:
                    TrackLogs.InsertCode(121002, "");
                    break;
                case DataSeriesType.Zooplankton:
                    //Not Implemented
                    break;
            }
            
            GetData(m_active);
            // With no rows there is nothing to plot, so this returns before any chart form is
            // created.
            if (m_active.RowCnt == 0) return;

            frmPlotTS ChartForm = new frmPlotTS(parent, m_model);
            // The Julian-date toggle and the watermark painter are hooked up only when the owner
            // is the main form.
            if (m_parent is frmMain)
                ChartForm.OnToggleJulianDates += (m_parent as frmMain).OnToggleJulianDates;

            EFDCChart Chart = ChartForm.EFDC_Chart;
            if (m_parent is frmMain)
                Chart.PrePaint += (m_parent as frmMain).DrawWaterMark;
            Chart.BottomAxis.Title.Text = "Model Time";
            if (bclass)
            {
                InitComboboxes();
                if (cbxClass.Items.Count > 0) cbxClass.SelectedValue = m_class;
            }

            // The bounds start at the opposite extremes and are replaced only when there are at
            // least two times. The last bound comes from index RowCnt-1, not from the array
            // length, so times past RowCnt are ignored; for example, RowCnt 5 with times 0..4
            // gives tsMin 0 and tsMax 4.
            double tsMin = Double.MaxValue;
            double tsMax = Double.MinValue;
            string Message = "";
            String Name = "";
            if (m_active.Times.Length > 1)
            {
                tsMin = m_active.Times[0];
                tsMax = m_active.Times[m_active.RowCnt - 1];
            }
            if (Double.IsNaN(tsMin) || Double.IsNaN(tsMax))
                return;
            // CheckTimeModel receives the bounds by reference and may change them. Any non-empty
            // message stops the plot.
            EE_General.CheckTimeModel(m_model, ref tsMin, ref tsMax, out Message);
            if (Message != "")
            {
                MessageBox.Show("Data time is outside the model time range.");
                return;
            }

            // Stores the quantity and units in fields for later use. The display name falls back
            // to the out value when no quantity object is returned.
            m_par = EFDC.EFDC_DataSeries.SeriesQuantity(m_model, m_active.Type, out Name, out m_units);
            Name = m_par != null ? m_par.Name : Name;

            // Adds one chart series per data column. Every series gets its own day-based x-axis,
            // and for water quality the y-axis title is the fixed text "Concentration Value"
            // rather than the quantity name.
            for (int i = 0; i < m_active.ColCnt; i++)
            {
                EFDCSeries S = new EFDCSeries(Chart);
                S.XAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Bottom, true, "Model Time",
                    new Units[] { new UnitTimeDay(), new UnitTimeDay() });
                if (m_active.Type == DataSeriesType.WaterQuality)
                {
                    S.YAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Left, true, "Concentration Value", m_units);
                }
                else
                {
                    S.YAxis = new ChartAxis(Chart, System.Windows.Forms.DockStyle.Left, true, Name, m_units);
                }

                S.YQuantity = m_par;
                if (m_active.Type == DataSeriesType.Cohesive)
                {
                    // Sediment titles number the class from one, so selected index 0 gives "BC 1
                    // (series,column)".
                    S.Title = string.Format("BC {0} ({1},{2})", cbxClass.SelectedIndex + 1, m_active.Name, m_active.Columns[i]);
                }
                else if (m_active.Type == DataSeriesType.NonCohesive)
                {
                    S.Title = string.Format("BC {0} ({1},{2})", cbxClass.SelectedIndex + 1, m_active.Name, m_active.Columns[i]);
                }
                else
                {
                    if (!string.IsNullOrEmpty(Name))
                    {
                        S.Title = Name + " (" + m_active.Name + ") Class " + cbxClass.Text + ", " + m_active.Columns[i];
                    }
                    else
                    {
                        S.Title = m_active.Name + " Class " + cbxClass.Text + ", " + m_active.Columns[i];
                    }
                }

                // Adds only the rows that TimeValidInRange accepts. A time below tsMin or above
                // tsMax is drawn at that bound with its value unchanged. Values are indexed by
                // class, row and column.
                for (int j = 0; j < m_active.RowCnt; j++)
                {
                    if (EFDC.EFDC_DataSeries.TimeValidInRange(m_active.Times, j, m_active.RowCnt, tsMin, tsMax))
                    {
                        if (m_active.Times[j] < tsMin)
                            S.Add(tsMin, m_active.Values[m_class,j,i]);
                        else if (m_active.Times[j] > tsMax)
                            S.Add(tsMax, m_active.Values[m_class,j,i]); 
                        else
                            S.Add(m_active.Times[j], m_active.Values[m_class,j,i]);
                    }
                }
                Chart.Add(S);

                // The file name is overwritten for each column, so the name built for the last
                // column is the one kept. For example, name "Salinity", i 0 and class "A" give
                // "Salinity_1_<series>_A.csv" before any invalid file-name characters are removed.
                Chart.FileName = string.Format("{0}_{1}_{2}_{3}.csv", Name, (i + 1), m_active.Name, cbxClass.Text); ;
                foreach (char invalidChar in Path.GetInvalidFileNameChars())
                {
                    Chart.FileName = Chart.FileName.Replace(invalidChar.ToString(), "");
                }
            }

            // Every series is flagged as boundary data and the plot settings are stored before the
            // empty-chart check.
            ChartForm.clsOpt = -1;
            foreach (EFDCSeries item in Chart.Series)
                item.isBcTSData = true;
            ChartForm.TSPlotType = TimeSeriesPlotType.BCTimeseriesData;
            ChartForm.TimeStart = tsMin;
            ChartForm.TimeEnd = tsMax;
            ChartForm.idxBC = this.m_index;
            ChartForm.bcSeriesGrpType = this.m_type;
            // With ColCnt 0 no series exists, so a message is shown instead of the window.
            if (Chart.Series.Count < 1)
            {
                MessageBox.Show("Chart contains no data.");
                return;
            }
            ChartForm.EFDC_Chart.MainTitle.Text = m_model.Title;
            ChartForm.EFDC_Chart.SubTitle.Text = Constants.BoundaryConditionTimeSeries;

            ChartForm.EFDC_Chart.Set_Properties(TS_General.ChartTS, false, false, false, true);
            ChartForm.UpdateAxis(true, false);
            Utilities.SetControlCenter(parent, ChartForm);
            // Opens modally when called from a data-class form and modelessly otherwise.
            if (parent is frmDataClass)
                ChartForm.ShowDialog(parent);
            else
                ChartForm.Show();
        }

        private void table_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the boundary data for every series of the active type. The dialog title, filter
        /// and default name are chosen by type, and any type not listed keeps the dialog defaults.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog SaveFileDlg = new SaveFileDialog()
                {
                    InitialDirectory = FolderSettings.GetWorkingFolder()
                };
                switch (m_active.Type)
                {
                    case DataSeriesType.Cohesive:
                        SaveFileDlg.Title = "Water Quality (BC) Save";
                        SaveFileDlg.Filter = "EFDC Water Quality Boundary File (*.nps)|*.nps|All Files  (*.*)|*.*";
                        SaveFileDlg.FileName = "water_quality_wqbc".ToLower();
                        break;
                    case DataSeriesType.NonCohesive:
                        SaveFileDlg.Title = "Sediment (BC) Save";
                        SaveFileDlg.Filter = "EFDC Sediment Boundary File (*.sbc)|*.sbc|All Files  (*.*)|*.*";
                        SaveFileDlg.FileName = "sediment_bc".ToLower();
                        break;
                    case DataSeriesType.Toxics:
                        SaveFileDlg.Title = "Toxic (BC) Save";
                        SaveFileDlg.Filter = "EFDC Toxics Boundary File (*.tbc)|*.tbc|All Files  (*.*)|*.*";
                        SaveFileDlg.FileName = "toxic_bc".ToLower();
                        break;
                    case DataSeriesType.Temp:
                        SaveFileDlg.Title = "Temperature (BC) Save";
                        SaveFileDlg.Filter = "EFDC Temperature Boundary File (*.psl)|*.psl|All Files  (*.*)|*.*";
                        SaveFileDlg.FileName = "temperature_psl".ToLower();
                        break;
                    case DataSeriesType.WaterQuality:
                        SaveFileDlg.Title = "Water Quality (BC) Save";
                        SaveFileDlg.Filter = "EFDC Water Quality Boundary File (*.wqpsl#)|*.wqpsl#|All Files  (*.*)|*.*";
                        SaveFileDlg.FileName = "wq_bc_template".ToLower();
                        break;
                    case DataSeriesType.Zooplankton:
                        SaveFileDlg.Title = "Zooplankton (BC) Save";
                        SaveFileDlg.Filter = "EFDC Zooplankton Boundary File (*.zbc)|*.zbc|All Files  (*.*)|*.*";
                        SaveFileDlg.FileName = "zoop_bc".ToLower();
                        break;
                    case DataSeriesType.Wind:
                        SaveFileDlg.Title = "Wind (BC) Save";
                        SaveFileDlg.Filter = "EFDC Wind File (*.wnd)|*.wnd|Space-Delimited File (*.spa)|*.spa|All Files  (*.*)|*.*";
                        SaveFileDlg.FileName = "wewind_surface".ToLower();
                        break;
                }
                if (SaveFileDlg.ShowDialog(m_parent) == DialogResult.OK && SaveFileDlg.FileName != "")
                {
                    string FileName = SaveFileDlg.FileName;
                    // Appends ".txt" when no extension is given. The working folder below is still
                    // taken from the name the dialog returned.
                    if (Path.GetExtension(SaveFileDlg.FileName) == "")
                    {//If the file extension is not specified, default to .txt
                        FileName += ".txt";
                    }
                    // Passes an empty diagnostic object to the writers.
                    var diagnostics = new IODiagnostic();  //Create an empty diagnostic structure for the file writer

                    //Update the data in the active series...
                    for (int j = 0; j < m_active.RowCnt; j++)
                    {
                        // Grid column 0 holds the times, and columns 1 to ColCnt hold the values
                        // of the current class. The stored value is passed as the second parse
                        // argument. A null cell value throws, and the catch below reports it.
                        m_active.Times[j] = Utilities.ParseDbl(grdValues.Rows[j].Cells[0].Value.ToString(), m_active.Times[j], "");
                    }
                    for (int i = 0; i < m_active.ColCnt; i++)
                    {
                        for (int j = 0; j < m_active.RowCnt; j++)
                        {
                            m_active.Values[m_class,j, i] = Utilities.ParseFlt(grdValues.Rows[j].Cells[i + 1].Value.ToString(), m_active.Values[m_class,j, i], "");
                        }
                    }

                    // The edited active series goes back into m_data at m_index before writing, so
                    // the file includes the edits. Every series in m_data is written, not only the
                    // active one.
                    var bseries_info = new FileInfo(FileName);
                    switch (m_active.Type)
                    {
                        case DataSeriesType.Cohesive:
                            m_data[m_index] = m_active;
                            // This writer takes a list typed as ConcentrationDataSeries, so m_data
                            // is copied element by element.
                            var series = new List<ConcentrationDataSeries>();
                            foreach (var item in m_data)
                                series.Add(item);
                            BCSeriesData.WriteToFile(m_model, series, DataSeriesType.Cohesive, bseries_info.FullName, diagnostics);
                            break;
                        case DataSeriesType.NonCohesive:
                            m_data[m_index] = m_active;
                            BCSeriesData.WriteToFile(m_model, m_data, DataSeriesType.NonCohesive, bseries_info.FullName, diagnostics);
                            break;
                        case DataSeriesType.Toxics:
                            {
                                m_data[m_index] = m_active;
                                BCSeriesData.WriteToFile(m_model, m_data, DataSeriesType.Toxics, bseries_info.FullName, diagnostics);
                            }
                            break;
                        case DataSeriesType.Temp:
                            {
                                m_data[m_index] = m_active;
                                BCSeriesData.WriteToFile(m_model, m_data, DataSeriesType.Temp, bseries_info.FullName, diagnostics);
                                break;
                            }
                        case DataSeriesType.Zooplankton:
                            {
                                m_data[m_index] = m_active;
                                var ss = new List<ConcentrationDataSeries>();
                                foreach (var item in m_data)
                                    ss.Add(item);
                                BCSeriesData.WriteToFile(m_model, ss, DataSeriesType.Zooplankton, bseries_info.FullName, diagnostics);
                                break;
                            }
                        case DataSeriesType.WaterQuality:
                            {
                                // Each element is cast to WaterQualityDataSeries. Any element of
                                // another type throws InvalidCastException, which the catch below
                                // reports.
                                m_data[m_index] = (WaterQualityDataSeries)m_active;
                                var kk = new List<WaterQualityDataSeries>();
                                foreach (var item in m_data)
                                    kk.Add((WaterQualityDataSeries)item);
                                // The water-quality writer also receives the grid's layer count KC
                                // and the NWQV count of the water-quality module.
                                WaterQualityData.Write_WQ_PSL(m_model, kk, DataSeriesType.WaterQuality, m_model.Grid.KC, m_model.WQModule.NWQV, bseries_info.FullName, diagnostics);

                                break;
                            }
                        case DataSeriesType.Wind:
                        {
                                m_data[m_index] = m_active;
                                BCSeriesData.WriteToFile(m_model, m_data, DataSeriesType.Wind, bseries_info.FullName, diagnostics);
                                break;
                        }
                    }
                    // The working folder is remembered only after the writer returns without
                    // throwing.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(SaveFileDlg.FileName));
                }
            }
            catch (Exception Ex)
            {
                // Every failure is shown as a message, including parse and write errors. Grid
                // values already copied into m_active stay there.
                MessageBox.Show(Ex.Message, "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reacts only when the table exists, m_ready is set and the combobox has focus, so
        /// selection changes made by code do not reload the data.
        /// </summary>
        private void comboBox1sel_changed(object sender, System.EventArgs e)
        {
            if (m_table == null) return;
            if (!m_ready) return;
            if (cbxClass.Focused)
            {
                GetData(m_active);
                ShowData(m_active);

                // m_ready is cleared while the spinner is set so that any handler checking it
                // ignores the change. Selected index 2 sets the spinner to 3.
                m_ready = false;
                numericUpDown1.Value = cbxClass.SelectedIndex + 1;
                m_ready = true;
            }
        }

        /// <summary>
        /// Binds the class names from GetClassNames to the combobox. The spinner range runs from 1
        /// to the number of bound items.
        /// </summary>
        private void InitComboboxes()
        {
            cbxClass.DisplayMember = "Text";
            cbxClass.ValueMember = "Value";

            Dictionary<int, string> nc = GetClassNames();

            cbxClass.DataSource = new System.Windows.Forms.BindingSource(nc, null);

            numericUpDown1.Minimum = 1;
            numericUpDown1.Maximum = cbxClass.Items.Count;
        }

        /// <summary>
        /// Returns the class names for the current series type, or an empty list when the needed
        /// model or module is missing. Toxics, Temp and Wind all use the toxic module's class
        /// names. Any type not listed gets "Class 1", "Class 2" and so on, one for each entry in
        /// the first dimension of m_active.Values.
        /// </summary>
        private List<string> FillClassesGridView()
        {
            List<string> ClassNames = new List<string>();
            if (m_type == DataSeriesType.WaterQuality)
            {
                if (m_model != null && m_model.WQModule != null)
                {
                    // Takes the 19 parameter descriptions at indices 9 to 27. The array must hold
                    // at least 28 entries.
                    EEParameter[] Parameter = WaterQuality.GetParametersWQ(!m_model.WQModule.IsWQ102);
                    for (int i = 0; i < 19; i++)
                    {
                        ClassNames.Add(Parameter[i + 9].Desc);
                    }
                    EVRALIX.EFDC.PhytoplanktonModule Algae = m_model.PhytoModule;
                    EVRALIX.EFDC.ZooplanktonModule Zoop = m_model.ZoopModule;

                    // Copies the algae count into the model when a phytoplankton module is
                    // present.
                    if (Algae != null) m_model.NALGAE = Algae.NALGAE;
                                        
                    // Algae class names follow the parameter names, and then come the zooplankton
                    // names, counted by the zooplankton module's own NZOOP.
                    if (m_model != null && Algae != null)
                    {
                        for (int i = 0; i < Algae.Classes.Count; i++)
                        {
                            ClassNames.Add(Algae.Classes[i].Name);
                        }
                    }
                    if (m_model != null && m_model.ZoopModule != null)
                    {
                        for (int i = 0; i < Zoop.NZOOP; i++)
                        {
                            ClassNames.Add(m_model.ZoopModule.Classes[i].Name);
                        }
                    }
                }
            }
            else if (m_type == DataSeriesType.Toxics || m_type == DataSeriesType.Temp || m_type == DataSeriesType.Wind)
            {
                if (m_model != null && m_model.ToxicModule != null)
                {
                    for (int i = 0; i < m_model.ToxicModule.NTOX; i++)
                    {
                        ClassNames.Add(m_model.ToxicModule.Classes[i].Name);
                    }
                }
            }
            else if (m_type == DataSeriesType.Cohesive)
            {
                if (m_model != null && m_model.SedimentModule != null && m_model.SedimentModule.Classes != null)
                {
                    // Cohesive classes are the first NSED sediment classes. Take stops early if
                    // the list is shorter.
                    List<SedimentClass> NonsettlingClasses = m_model.SedimentModule.Classes.Take(m_model.NSED).ToList();
                    for (int i = 0; i < NonsettlingClasses.Count; i++)
                    {
                        ClassNames.Add(NonsettlingClasses[i].Name);
                    }
                }
            }
            else if (m_type == DataSeriesType.NonCohesive)
            {
                if (m_model != null && m_model.SedimentModule != null && m_model.SedimentModule.Classes != null)
                {
                    // Non-cohesive classes follow the cohesive ones. For example, NSED 2 and NSND
                    // 3 read indices 2, 3 and 4, so the list must hold NSED+NSND entries.
                    for (int i = 0; i < m_model.NSND; i++)
                    {
                        ClassNames.Add(m_model.SedimentModule.Classes[m_model.NSED + i].Name);
                    }
                }
            }
            else if (m_type == DataSeriesType.Zooplankton)
            {
                if (m_model != null && m_model.ZoopModule != null && m_model.ZoopModule.Classes != null)
                {
                    // This branch counts zooplankton with the model's NZOOP, not the module's.
                    for (int i = 0; i < m_model.NZOOP; i++)
                    {
                        ClassNames.Add(m_model.ZoopModule.Classes[i].Name);
                    }
                }
            }
            else
            {
                if (m_active != null)
                {
                    // GetUpperBound(0)+1 is the class count, so a 3×rows×columns array gives
                    // "Class 1" to "Class 3".
                    for (int i = 0; i < m_active.Values.GetUpperBound(0) + 1; i++)
                    {
                        ClassNames.Add(string.Format("Class {0}", (i + 1)));
                    }
                }
            }
            return ClassNames;
        }
    }
}
