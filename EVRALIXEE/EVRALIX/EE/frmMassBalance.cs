/*
 * Sets up and runs a mass balance for one modelled quantity over a time window. The constructor
 * lists the quantities the model has switched on and reads each output file's time range to narrow
 * the window. The two combo boxes and the spinner then choose a quantity and, where it has
 * several, one class of it. Calculate packs these choices into a MassBalanceOption and runs
 * MassBalance.ComputeMassBalance on a BackgroundWorker. When the run completes, the text result is
 * written to mass_Balance.dat in the analysis path and shown in a report, with an optional
 * time-series plot; m_Cancel, m_frmPlot, m_chart and FileName carry state from the start of a run
 * to its completion.
 */
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmMassBalance : Form
    {
        /// <summary>
        /// Window that owns this dialog. It is cast to frmMain for the watermark, the progress
        /// display and as the MDI parent of the plot and report windows.
        /// </summary>
        protected Form m_parent;

        /// <summary>
        /// Model whose timing, output files and switches drive every list and range on this form;
        /// several handlers return early when it is null.
        /// </summary>
        protected Model m_model;

        /// <summary>
        /// Diagnostic helper bound to the status strip, info label and progress bar; it is created
        /// here but not used again in this class.
        /// </summary>
        protected IODiagnostic m_diag;

        /// <summary>
        /// Path of the result file, set by SaveOption and written by AddResultToForm.
        /// </summary>
        public string FileName;

        /// <summary>
        /// Plot Form and Chart
        /// </summary>
        private frmPlotTS m_frmPlot;

        /// <summary>
        /// Chart of m_frmPlot, handed to the worker through the option so it can be filled during
        /// the run; null when no plot was asked for.
        /// </summary>
        private EFDCChart m_chart;

        /// <summary>
        /// Worker that runs the calculation off the UI thread; its handlers are attached in
        /// InitializeBackgroundWorker.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgWorkerCal;

        /// <summary>
        /// Local and global flag to stop thread background
        /// </summary>
        private bool m_Cancel = false;

        /// <summary>
        /// The order of steps matters: controls must exist before m_diag binds to the status strip,
        /// and m_model must be set before FillParameters, because binding the list to cbBy can fire
        /// cbBy_SelectedIndexChanged, which reads m_model.
        /// </summary>
        public frmMassBalance(Form parent, Model model)
            : base()
        {
            // Empty until the first Calculate sets the real path.
            this.FileName = "";
            this.bgWorkerCal = new BackgroundWorker();

            InitializeComponent();

            this.m_parent = parent;
            this.m_model   = model;
            // Runs before ShowFileRange, so that cbBy already has its items when ShowFileRange
            // selects the first one.
            FillParameters(model);
            this.m_diag = new IODiagnostic(this.statusStrip1,
                this.infoLabel,
                this.progressBar1.ProgressBar,
                "");
            ShowFileRange();
            InitializeBackgroundWorker();
        }

        /// <summary>
        /// Offers quantities only when both the water-surface and velocity outputs are ready;
        /// otherwise the list is empty, cbBy has no selection and SaveOption returns null, so
        /// Calculate does nothing. Items appear in the order of the checks below, each only if its
        /// model switch is on.
        /// </summary>
        private void FillParameters(Model a)
        {
            List<ComboboxItem> list = new List<ComboboxItem>();
            if (a != null && a.Results.IsOutputWSReady && a.Results.IsOutputVelReady)
            {
                list.Add(new ComboboxItem(EVRALIX.lang.frmMassBalance_Text_FlowVolume, Parameters.WaterDepth));
                if (a.IsSalinityOn)
                {
                    list.Add(new ComboboxItem(EVRALIX.lang.frmMassBalance_Text_Salinity, Parameters.Salinity));
                }

                if (a.IsTemperatureOn)
                {
                    list.Add(new ComboboxItem(EVRALIX.lang.frmMassBalance_Text_Temperature, Parameters.Temperature));
                }

                if (a.IsDyeOn)
                {
                    list.Add(new ComboboxItem(EVRALIX.lang.frmMassBalance_Text_DYE, Parameters.Dye));
                }

                if (a.IsSedimentOn)
                {
                    // Combined sediment entry mapped to TSS, separate from the clay-only and
                    // sand/silt-only entries below.
                    list.Add(new ComboboxItem(EVRALIX.lang.frmMassBalance_Text_SandSilt + " / " + EVRALIX.lang.frmMassBalance_Text_CLAY, Parameters.TSS));
                }

                if (a.IsCohesiveOn)
                {
                    list.Add(new ComboboxItem(EVRALIX.lang.frmMassBalance_Text_CLAY, Parameters.SED));
                }

                if (a.IsNoncohesiveOn)
                {
                    list.Add(new ComboboxItem(EVRALIX.lang.frmMassBalance_Text_SandSilt, Parameters.SND));
                }

                if (a.IsToxicsOn)
                {
                    list.Add(new ComboboxItem(EVRALIX.lang.frmMassBalance_Text_Toxics, Parameters.Toxics));
                }

                if (a.IsWaterQualityOn)
                {
                    list.Add(new ComboboxItem(EVRALIX.lang.frmMassBalance_Text_WaterQuality, Parameters.WaterQuality));
                }
            }
            // Binding replaces any earlier list and normally selects the first item.
            cbBy.DataSource = list;
        }

        /// <summary>
        /// Reports whether an output file has at least one time record. It loads the times on first
        /// use and stores them on the output object, so later calls reuse them. A null output, a
        /// failed read or an empty time array all give false.
        /// </summary>
        private bool IsLounch<T>(ref T op) where T : Output
        {
            if (op == null)
                return false;
            if (op.Times == null)
                op.Times = op.ReadTimes(false, null);
            if (op.Times != null)
                return op.Times.Length != 0;
            return false;
        }

        /// <summary>
        /// Fills the Source table with each output's first time, last time and record count. It
        /// also narrows the calculation window to the part that all loaded files cover. Example:
        /// with TBEGIN 0 and TEND 10, a water-surface file spanning 1 to 8 and a velocity file
        /// spanning 2 to 9 give a window of 2 to 8.
        /// </summary>
        private void ShowFileRange()
        {
            // Every source box is reset to "0" first, so a file that is missing or has no times
            // shows zeros rather than stale values.
            foreach (Control control in this.gbCalSource.Controls)
            {
                if (control is TextBox)
                    (control as TextBox).Text = "0";
            }
            if (m_model == null)
                return;
            double TimeBegin = m_model.Timing.TBEGIN;
            double TimeEnd = m_model.Timing.TEND;
            EFDC_Results results = m_model.Results;
            // Each block below moves the window begin up and the end down, and never widens it.
            if (IsLounch<OutputWS>(ref results.OutputWS))
            {
                double time1 = results.OutputWS.Times[0];
                double time2 = results.OutputWS.Times[results.OutputWS.Times.Length - 1];
                if (TimeBegin < time1)
                    TimeBegin = time1;
                if (TimeEnd > time2)
                    TimeEnd = time2;
                lowHydroExtTime.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeBegin, time1);
                upperHydroExtTime.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeEnd, time2);
                txtHydroCount.Text = string.Format(EVRALIX.lang.TimeBalance_Count, results.OutputWS.Times.Length);
            }
            // Only the model timing and the water-surface file have narrowed the window at this
            // point. The boxes are set again once the remaining files have narrowed it.
            txtExtBegin.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeBegin, TimeBegin);
            txtExtEnd.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeEnd, TimeEnd);
            // Set from outside this class; when it is set, the remaining files are skipped and the
            // boxes keep the partial window written above.
            if (EVRALIX.Utilities.isEscape)
                return;
            if (IsLounch<OutputWC>(ref results.OutputWC))
            {
                double time1 = results.OutputWC.Times[0];
                double time2 = results.OutputWC.Times[results.OutputWC.Times.Length - 1];
                if (TimeBegin < time1)
                    TimeBegin = time1;
                if (TimeEnd > time2)
                    TimeEnd = time2;
                lowHydroExtTime1.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeBegin, time1);
                upperHydroExtTime1.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeEnd, time2);
                txtHydroCount1.Text = string.Format(EVRALIX.lang.TimeBalance_Count, results.OutputWC.Times.Length);
            }
            if (EVRALIX.Utilities.isEscape)
                return;
            if (IsLounch<OutputWQ>(ref results.OutputWQ))
            {
                double time1 = results.OutputWQ.Times[0];
                double time2 = results.OutputWQ.Times[results.OutputWQ.Times.Length - 1];
                if (TimeBegin < time1)
                    TimeBegin = time1;
                if (TimeEnd > time2)
                    TimeEnd = time2;
                lowHydroExtTime2.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeBegin, time1);
                upperHydroExtTime2.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeEnd, time2);
                txtHydroCount2.Text = string.Format(EVRALIX.lang.TimeBalance_Count, results.OutputWQ.Times.Length);
            }
            if (EVRALIX.Utilities.isEscape)
                return;
            if (IsLounch<OutputVel>(ref results.OutputVel))
            {
                double time1 = results.OutputVel.Times[0];
                double time2 = results.OutputVel.Times[results.OutputVel.Times.Length - 1];
                if (TimeBegin < time1)
                    TimeBegin = time1;
                if (TimeEnd > time2)
                    TimeEnd = time2;
                lowHydroExtTime3.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeBegin, time1);
                upperHydroExtTime3.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeEnd, time2);
                txtHydroCount3.Text = string.Format(EVRALIX.lang.TimeBalance_Count, results.OutputVel.Times.Length);
            }
            if (EVRALIX.Utilities.isEscape)
                return;
            if (IsLounch<OutputBedOrg>(ref results.OutputBedORG))
            {
                double time1 = results.OutputBedORG.Times[0];
                double time2 = results.OutputBedORG.Times[results.OutputBedORG.Times.Length - 1];
                if (TimeBegin < time1)
                    TimeBegin = time1;
                if (TimeEnd > time2)
                    TimeEnd = time2;
                lowHydroExtTime4.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeBegin, time1);
                upperHydroExtTime4.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeEnd, time2);
                txtHydroCount4.Text = string.Format(EVRALIX.lang.TimeBalance_Count, results.OutputBedORG.Times.Length);
            }
            txtExtBegin.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeBegin, TimeBegin);
            txtExtEnd.Text = string.Format(EVRALIX.lang.tsC_Hydrodynamic_TimeEnd, TimeEnd);
            // Selecting the first quantity fires cbBy_SelectedIndexChanged, which sets up the
            // class controls for it.
            if (this.cbBy.Items.Count > 0)
                this.cbBy.SelectedIndex = 0;
        }

        /// <summary>
        /// Sets how many classes the chosen quantity has and binds them to cbMeasureBy. Flow
        /// volume, salinity, temperature and TSS leave the count at 0, so the class controls are
        /// hidden. The cast assumes there is a selected item.
        /// </summary>
        private void cbBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            Parameters didx = (Parameters)((ComboboxItem)cbBy.SelectedItem).Value;
            int count = 0;
            switch (didx)
            {
                case Parameters.Dye:
                    count = m_model.NDYE;
                    cbMeasureBy.DataSource = new BindingSource(m_model.DyeModule.Classes, null);
                    break;
                case Parameters.SED:
                    count = m_model.NSED;
                    // Cohesive classes are the first NSED entries of the sediment class list, and
                    // the Skip below gives the noncohesive ones after them.
                    cbMeasureBy.DataSource = new BindingSource(m_model.SedimentModule.Classes.Take(m_model.NSED), null);
                    break;
                case Parameters.SND:
                    count = m_model.NSND;
                    cbMeasureBy.DataSource = new BindingSource(m_model.SedimentModule.Classes.Skip(m_model.NSED), null);
                    break;
                case Parameters.Toxics:
                    count = m_model.NTOX;
                    cbMeasureBy.DataSource = new BindingSource(m_model.ToxicModule.Classes, null);
                    break;
                case Parameters.WaterQuality:
                    // Water-quality quantities for the 2DH view; the three false flags are passed
                    // as they stand.
                    List<EVRALIX.EFDC.Parameter.Parameter> qs = m_model.Parameters.GetQuatities(Group.WaterQuality, EVRALIX.EFDC.Parameter.Parameter.VIEW_2DH, false, false, false);

                    List<EVRALIX.EFDC.Parameter.Parameter> parameterList = new List<EVRALIX.EFDC.Parameter.Parameter>();
                    int ind = 0;
                    foreach (EVRALIX.EFDC.Parameter.Parameter p in qs)
                    {
                        // The first 19 quantities are kept, and after that only the sand, silt and
                        // clay sedimentation ones. Example: 25 quantities, two of which are
                        // sedimentation entries past position 19, give a list of 21.
                        if (ind < 19)
                        {
                            parameterList.Add(p);
                        }
                        else
                        {
                            if (p.ID == Parameters.Constituent_SedimentationSand |
                                p.ID == Parameters.Constituent_SedimentationSilt |
                                p.ID == Parameters.Constituent_SedimentationClay)
                            {
                                parameterList.Add(p);
                            }
                        }
                        ind++;
                    }

                    cbMeasureBy.DataSource = parameterList;
                    count = parameterList.Count;
                    break;
            }

            // Value is set to 1 before Minimum and Maximum, so a smaller Maximum never has to
            // clamp a larger old value; the Value change also moves cbMeasureBy to its first entry
            // through numericUpDown1_ValueChanged.
            if (count > 0)
            {
                lbNth.Visible = true;
                numNth.Visible = true;
                numNth.Value = 1;
                numNth.Minimum = 1;
                numNth.Maximum = count;
                // The format string takes the class count as its argument.
                lbCount.Text = string.Format(EVRALIX.lang.frmFluxBalance_Count, count);
                lbCount.Visible = true;
                cbMeasureBy.Visible = true;
            }
            else
            {
                cbMeasureBy.Visible = false;
                lbCount.Visible = false;
                lbNth.Visible = false;
                numNth.Visible = false;
            }
        }

        /// <summary>
        /// Keeps cbMeasureBy in step with the 1-based spinner (spinner 3 selects index 2). The
        /// other control's handler is detached for the change, so the two handlers do not trigger
        /// each other back and forth.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // nth item (for sand, silt ...) index = 0 based
            this.cbMeasureBy.SelectedIndexChanged -= new System.EventHandler(this.cbMeasureBy_SelectedIndexChanged);
            // An index past the bound list makes SelectedIndex throw ArgumentOutOfRangeException;
            // that case is swallowed and the combo keeps its old selection.
            try
            {
                int index = (int)numNth.Value - 1;
                cbMeasureBy.SelectedIndex = index;
            }
            catch { }
            this.cbMeasureBy.SelectedIndexChanged += new System.EventHandler(this.cbMeasureBy_SelectedIndexChanged);
        }

        /// <summary>
        /// Inverse of numericUpDown1_ValueChanged: index 2 sets the spinner to 3. With no selection
        /// the index is -1, the value 0 is below Minimum 1, and the exception from NumericUpDown is
        /// swallowed.
        /// </summary>
        private void cbMeasureBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // nth item (for sand, silt ...) index = 0 based
            this.numNth.ValueChanged -= new System.EventHandler(this.numericUpDown1_ValueChanged);
            try
            {
                int index = cbMeasureBy.SelectedIndex + 1;
                numNth.Value = index;
            }
            catch { }
            numNth.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
        }

        /// <summary>
        /// This function launches background worker and start producing the 
        /// balance table for every review time.
        /// </summary>
        private void btCalculate_Click(object sender, EventArgs e)
        {
            // Calculate and cancel share this button: while a run is active, m_Cancel is true and
            // a second click asks the worker to stop.
            if (m_model == null) return;

            if (!m_Cancel && !bgWorkerCal.IsBusy)
            {
                // A null option means no quantity is selected, and nothing starts.
                MassBalanceOption option = SaveOption();
                if (option == null) return;
                m_Cancel = true;
                btCalculate.Text = EVRALIX.lang.Cancel;
                // Close is disabled during a run and enabled again in
                // BgWorkerCal_RunWorkerCompleted.
                this.btCancel.Enabled = false;
                bgWorkerCal.RunWorkerAsync(option);
            }
            else
            {
                // CancelAsync only requests a stop; ComputeMassBalance must see the request, and
                // the UI is reset in RunWorkerCompleted.
                m_Cancel = false;
                bgWorkerCal.CancelAsync();
            }
        }

        /// <summary>
        /// Close the Window
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            // The form closes only when a model is loaded and its Bc output is ready; otherwise
            // the click is ignored.
            if (this.m_model == null) return;
            if (!m_model.Results.IsOutputBcReady) return;
            this.Close();
        }

        /// <summary>
        /// Save the Option to run Calculation
        /// </summary>
        private MassBalanceOption SaveOption()
        {
            // Reads every input on the UI thread and packs it into an option object, so the worker
            // never touches controls. It also sets the wait cursor and turns on the parent's
            // progress display, and both are undone in BgWorkerCal_RunWorkerCompleted.
            ComboboxItem current = (ComboboxItem)this.cbBy.SelectedItem;
            if (current == null) return null;
            Parameters parameter = (Parameters)current.Value;
            this.Cursor = Cursors.WaitCursor;
            double TimeBegin = this.m_model.Timing.TBEGIN;
            double TimeEnd = this.m_model.Timing.TEND;
            // TryParse always assigns its out argument, so when the text does not parse the value
            // is 0 rather than the model time read just above.
            double.TryParse(this.txtExtBegin.Text, out TimeBegin);
            double.TryParse(this.txtExtEnd.Text, out TimeEnd);
            bool SPlot = this.cbDisplayTimeSeries.Checked;
            // 1-based class number; the spinner's minimum of 1 is set only once a quantity with
            // classes has been chosen.
            int nth = (int)numNth.Value;

            FileName = System.IO.Path.Combine(m_model.AnalysisPath, "mass_Balance.dat");
            if (SPlot)
            {
                // The plot form is built hidden and registered with the model before the run; the
                // worker fills its chart through the option, and it is shown only after
                // completion.
                m_frmPlot = new frmPlotTS(m_parent, m_model);
                m_chart = m_frmPlot.EFDC_Chart;
                m_chart.PrePaint += new EventHandler<PaintEventArgs>(((frmMain)m_parent).DrawWaterMark);
                // Bottom axis labelled as a date axis, with day units on both entries.
                m_chart.BottomAxis = new EVRALIX.ChartAxis(m_chart,
                DockStyle.Bottom,
                true,
                EVRALIX.lang.Chart_DateAxis,
                new Units[] { new EVRALIX.UnitTimeDay(),
                new EVRALIX.UnitTimeDay() });
                m_frmPlot.Visible = false;
                this.m_model.AddObject(m_frmPlot);
            }
            else
            {
                m_frmPlot = null;
                m_chart = null;
            }

            // For water quality, the chosen sub-quantity's own ID replaces the group ID and is
            // sent as ParId.
            if (parameter == Parameters.WaterQuality)
            {
                parameter = ((EVRALIX.EFDC.Parameter.Parameter)cbMeasureBy.SelectedItem).ID;
            }
            ((frmMain)m_parent).ShowProgress(true);
            return new MassBalanceOption()
            {
                Model = m_model,
                BeginTime = TimeBegin,
                EndTime = TimeEnd,
                ParId = parameter,
                ClassId = nth,
                Chart = m_chart,
                ShowPlot = SPlot
            };
        }

        /// <summary>
        /// This function is called after background worker finished the computation
        /// to Add the result into the form and chart
        /// </summary>
        private void AddResultToForm(string resultString, bool sPlot)
        {
            // Plot setup runs before the file is written, so the plot window appears even if the
            // write below fails.
            if (sPlot)
            {
                m_frmPlot.UpdateAxis(true, false);
                m_frmPlot.MdiParent = this.m_parent;
                m_frmPlot.EFDC_Chart.MainTitle.Text = this.m_model.Title;
                m_frmPlot.EFDC_Chart.SubTitle.Visible = false;
                // Set the Chart Visible by the user
                m_frmPlot.Show();
            }

            try
            {
                // The report is built inside the using block, so a failure in either writing or
                // showing it goes to the same error message. The file is overwritten on every run.
                using (StreamWriter sw = new StreamWriter(FileName))
                {
                    sw.Write(resultString);

                    frmReport frmRep = new frmReport(lang.frmMassBalance_Title_Balance, resultString, "");
                    frmRep.Size = new Size(649, 610);
                    frmRep.MdiParent = this.m_parent;
                    this.m_model.AddObject(frmRep);
                    frmRep.Show();
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(FileName, ex, true);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The worker and its event args are passed on, so the
        /// computation can report progress and mark the run as cancelled; its return value becomes
        /// e.Result.
        /// </summary>
        private void BgWorkerCal_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            MassBalanceOption opt = (MassBalanceOption)e.Argument;

            e.Result = MassBalance.ComputeMassBalance(opt, worker, e);
        }

        /// <summary>
        /// Progress and cancellation support must be on: btCalculate_Click calls CancelAsync and
        /// the computation reports progress.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            bgWorkerCal.WorkerReportsProgress = true;
            bgWorkerCal.WorkerSupportsCancellation = true;
            bgWorkerCal.DoWork += new DoWorkEventHandler(BgWorkerCal_DoWork);
            bgWorkerCal.ProgressChanged += new ProgressChangedEventHandler(BgWorkerCal_ProgressChanged);
            bgWorkerCal.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgWorkerCal_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs on the UI thread. UserState carries a format string whose first placeholder takes
        /// the percentage, and the percentage must fit the progress bar's range.
        /// </summary>
        private void BgWorkerCal_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string output = (string)e.UserState;
            int index = e.ProgressPercentage;
            progressBar1.Value = index;
            infoLabel.Text = string.Format(output, index);
        }

        /// <summary>
        /// Runs on the UI thread for cancelled, failed and finished runs alike. The steps after the
        /// if-chain undo what SaveOption and btCalculate_Click changed, so the form is ready for
        /// the next run.
        /// </summary>
        private void BgWorkerCal_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                infoLabel.Text = EVRALIX.lang.TimeBalance_Info_Cancel;
            }
            else if (e.Error != null)
            {
                infoLabel.Text = EVRALIX.lang.TimeBalance_Info_Error + e.Error.Message;
            }
            else
            {
                // The checkbox is read again here, so unticking it during the run skips the plot
                // part of AddResultToForm; a run started without plotting has no plot form.
                bool sPlot = this.cbDisplayTimeSeries.Checked && m_frmPlot != null;
                // Result is only read in this branch, because reading it after a cancel or an
                // error would throw.
                string resultString = e.Result.ToString();

                AddResultToForm(resultString, sPlot);
                infoLabel.Text = EVRALIX.lang.TimeBalance_Info_Finish;
                // The plot form is made visible whenever it exists, even when the checkbox was
                // cleared and AddResultToForm skipped its setup.
                if (m_frmPlot != null)
                {
                    m_frmPlot.Visible = true;
                }
            }
            this.Cursor = Cursors.Default;
            ((frmMain)m_parent).ShowProgress(false);
            // Clearing the flag lets the next click on the shared button start a new run instead
            // of cancelling.
            m_Cancel = false;
            btCalculate.Text = EVRALIX.lang.Calculate;
            this.btCancel.Enabled = true;
        }

        /// <summary>
        /// A running calculation is only asked to stop; the close itself goes ahead.
        /// </summary>
        private void frmMassBalance_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bgWorkerCal.IsBusy)
            {
                bgWorkerCal.CancelAsync();
            }
        }
    }
}
