/*
 * Compares the output of two EFDC models picked from the manager's list, a base model and a check
 * model, over a time window taken from the start and end time boxes. Console output is redirected
 * into the owner-drawn list box, so every Console.WriteLine in the checking code shows up as a
 * colored, time-stamped row. The Check Output button runs the parameter-settings dialog on a fresh
 * CheckingOutput list. LoadResult then reads each used parameter for both models and computes its
 * error statistics, and the results are written to Error_statistics.OUT under the check model's
 * Analysis folder and shown in a report window. The Check...WithoutLoadingResult methods compute
 * residual statistics from the models' output readers into the same per-item Statistics arrays.
 * Read Times reloads both models' output times, refills the time boxes and replaces CheckTimes,
 * which is handed on to the report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using EVRALIX.EFDC;
using EVRALIX;

namespace EVRALIX.EE
{
    /// <summary>
    /// Form that hides instead of closing, so one instance keeps its log rows, model selections and
    /// window position between uses and is shown again through ShowForm.
    /// </summary>
    public class frmEFDCCheckOutput : Form
    {

        #region variables
        /// <summary>
        /// The instance created here is replaced by the manager passed to the constructor.
        /// </summary>
        protected ModelManager manager = new ModelManager();
        /// <summary>
        /// basemodel and checkmodel follow the combo boxes: they are set on each selection change
        /// and read again at the start of each button handler.
        /// </summary>
        protected Model basemodel;
        protected Model checkmodel;
        /// <summary>
        /// Created anew on each Check Output run from the status strip, status label and progress
        /// bar; LoadResult writes the name of the parameter being read to its Text.
        /// </summary>
        protected IODiagnostic diag;
        /// <summary>
        /// Separate copy of the manager's model list used only as the check combo box's data
        /// source.
        /// </summary>
        private List<object> _models;
        private Point _location;
        /// <summary>
        /// Each Check Output run replaces this with an empty list before the settings dialog
        /// receives it; the Parameter Settings button passes the current list instead.
        /// </summary>
        protected List<CheckingValues> CheckingOutput = new List<CheckingValues>();
        /// <summary>
        /// Starts as two zeros; Read Times replaces it with the output times common to both models,
        /// which can be any length, and it is passed to LoadResult and to the report writer.
        /// </summary>
        private double[] CheckTimes = new double[2];
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lstDebug;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnParamSetting;
        private System.Windows.Forms.Label lblCheckModel;
        private System.Windows.Forms.Label lblBaseModel;
        private System.Windows.Forms.ComboBox cboCheckModels;
        private System.Windows.Forms.ComboBox cboBaseModel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopy;
        private System.Windows.Forms.ToolStripButton toolStripButtonClear;
        protected System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus;
        protected System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        protected System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.Panel pnlDebug;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnGetParamSetting;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.TextBox txtEndTime;
        private System.Windows.Forms.TextBox txtEndDate;
        private System.Windows.Forms.TextBox txtStartDate;
        private System.Windows.Forms.TextBox txtStartTime;
        private System.Windows.Forms.Button btnReadTimes;
        private System.Windows.Forms.Label lblThreshold;
        private System.Windows.Forms.TextBox txtThreashhold;

        /// <summary>
        /// Binds both combo boxes to the manager's models, redirects Console output into the log
        /// list and, when a base model with loaded times is selected, fills the time and date boxes
        /// from its first and last output time.
        /// </summary>
        public frmEFDCCheckOutput(ModelManager m_manager)
        {
            InitializeComponent();

            // Uses the icon associated with the running executable.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            manager = m_manager;

            // Clearing DataSource first drops any earlier binding before the model list is bound.
            cboBaseModel.DataSource = null;
            cboBaseModel.DataSource = m_manager.Models;

            // Two ComboBoxes bound to the same list share one WinForms currency manager and would
            // keep their selections in step; giving the check box its own list lets base and check
            // selections differ.
            _models = new List<object>();
            foreach (Model m in m_manager.Models)
            {
                _models.Add(m);
            }

            cboCheckModels.DataSource = null;
            cboCheckModels.DataSource = _models;

            // From here on Console writes become rows of lstDebug through ListBoxWriter; the
            // DrawItem handler casts every row to ComboboxItem and formats its Value as a
            // date-time stamp.
            Console.SetOut(new ListBoxWriter(lstDebug));

            // With no model selected the constructor stops here and the time boxes stay empty
            // until Read Times fills them.
            basemodel = (Model) cboBaseModel.SelectedItem;
            if (basemodel == null) return;
            
            checkmodel = (Model)cboCheckModels.SelectedItem;
            if (checkmodel == null) return;

            // Output times are added to DateBase as days, so a time of 1.5 with DateBase at
            // midnight shows a date 1 day and 12 hours later. Nothing is filled when the times are
            // not loaded.
            if ((basemodel.Results.Times != null) && basemodel.Results.Times.Length != 0)
            {
                int n = basemodel.Results.Times.Length - 1;
                txtStartTime.Text = basemodel.Results.Times[0].ToString();
                txtEndTime.Text = basemodel.Results.Times[n].ToString();
                txtStartDate.Text = basemodel.Timing.DateBase.AddDays(basemodel.Results.Times[0]).ToString();
                txtEndDate.Text = basemodel.Timing.DateBase.AddDays(basemodel.Results.Times[n]).ToString();
            }
        }

        /// <summary>
        /// Paints one log row in a color chosen from its text, prefixed with the row's time stamp.
        /// </summary>
        private void lstDebug_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            int i = e.Index;
            // Index is -1 when the list has no rows; only the background has been painted then.
            if (i < 0) return;

            if (i < lstDebug.Items.Count)
            {
                ComboboxItem item;
                item = (ComboboxItem)lstDebug.Items[i];

                String msg = item.Text;
                // Gray unless a test below matches, and the first match wins: a row "WARN Checking
                // x" is orange, not blue. The tests look at item.Text before the time stamp is
                // prepended, so StartsWith sees the raw message; "FATAL ERROR" does not start with
                // "ERROR" and so has its own branch.
                Color msgcolor = Color.Gray;

                if (msg.StartsWith("ERROR"))
                    msgcolor = Color.Red;
                else if (msg.StartsWith("FATAL ERROR"))
                    msgcolor = Color.Red;
                else if (msg.StartsWith("WARN"))
                    msgcolor = Color.Orange;
                else if (msg.Contains("Checking ") == true)
                    msgcolor = Color.Blue;
                else if (msg.Contains("Statistics") == true)
                    msgcolor = Color.Green;
                else if (msg.Contains("Time = ") == true)
                    msgcolor = Color.Green;
                else if (msg.Contains("Read ") == true)
                    msgcolor = Color.Green;

                // Value is printed as month/day/year and 24-hour time, then a space, then the
                // message.
                msg = string.Format(@"{0:MM/dd/yyyy HH:mm:ss} ", item.Value) + item.Text;

                // Rows containing "Cannot load" are removed from the list instead of drawn, which
                // moves the rows after them up one place.
                if (!msg.Contains(@"Cannot load"))
                {
                    using (SolidBrush brush = new SolidBrush(msgcolor)) e.Graphics.DrawString(msg, this.Font, brush, e.Bounds);
                }
                else
                {
                    lstDebug.Items.RemoveAt(i);
                }

            }
        }

        /// <summary>
        /// Check Output: asks for the parameters to check, validates the time window, computes
        /// statistics for both selected models and writes and shows the statistics report.
        /// </summary>
        private void btnParamSetting_Click(object sender, EventArgs e)
        {
            basemodel = (Model)cboBaseModel.SelectedItem;
            checkmodel = (Model)cboCheckModels.SelectedItem;

            CheckingOutput = new List<CheckingValues>();
            String Pathname;
            // The dialog receives the new empty list; whatever it places in the list is what
            // LoadResult processes.
            frmEECheckParamSetting frm = new frmEECheckParamSetting(basemodel, checkmodel, CheckingOutput);
            EVRALIX.Utilities.SetControlCenter(this, frm);
            // Any result other than OK leaves the run here, with CheckingOutput already replaced
            // by the empty list.
            if (frm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;

            diag = new IODiagnostic(statusStrip1, toolStripStatus, toolStripProgressBar1.ProgressBar);

            // The window check happens after the dialog closes; for example start 10 and end 10
            // stops here with a message and nothing is read or written.
            if (Utilities.ParseDbl(txtEndTime.Text, 0) <= Utilities.ParseDbl(txtStartTime.Text, 0))
            {
                MessageBox.Show("Ending time must be greater than beging time. Please check Date range!");
                return;
            }

            // LoadResult fills each used item's time arrays, data arrays and Statistics; the
            // report below reads them from the same CheckingOutput list.
            this.LoadResult(basemodel, checkmodel, CheckingOutput, CheckTimes, diag);

            // The Analysis folder under the check model's work path is created on first use.
            Pathname = Path.Combine(checkmodel.WorkPath, "Analysis");
            if (Directory.Exists(Pathname) == false)
                Directory.CreateDirectory(Pathname);

            Pathname = Path.Combine(Pathname, @"Error_statistics.OUT");
            
            // Any report from an earlier run is deleted before the new one is written.
            Utilities.DeleteFile(Pathname);

            EVRALIX.EFDC.Calibration.ReportErrorStatistics_Results(Pathname, checkmodel.WorkPath, checkmodel.RunID, CheckingOutput, basemodel, checkmodel, CheckTimes);

            // This is the same file just written, as the path is again
            // Analysis\Error_statistics.OUT under the check model's work path.
            string content = File.ReadAllText(Path.Combine(checkmodel.WorkPath, @"Analysis\Error_statistics.OUT"));
            // The report is created as a Control and given this form's parent, so it opens in the
            // same container as this form and not as a modal dialog.
            Control uc = new frmReport(@"Calibration Statistics", content);
            uc.Parent = this.Parent;
            this.Cursor = Cursors.Default;
            uc.Show();
        }

        /// <summary>
        /// For each used item, reads its parameter over the chosen window for both models, reshapes
        /// the results into per-time rows, runs ErrorStatistics with the threshold and logs the
        /// averages.
        /// </summary>
        private void LoadResult(Model basemodel, Model checkmodel, List<CheckingValues> CheckingOutput, double[] Times, IODiagnostic diag)
        {
            // Null entries of Grid.Cells are skipped; the same cell list is passed for both models
            // so their arrays line up cell by cell.
            List<Cell> _cells = new List<Cell>();

            foreach (Cell c in basemodel.Grid.Cells)
            {
                if (c == null) continue;
                _cells.Add(c);
            }

            int ts, te;

            // 5 is the starting value and is passed along with the threshold text to ParseFlt; the
            // result goes to ErrorStatistics for every item.
            float threshhold = 5F;
            threshhold = Utilities.ParseFlt(txtThreashhold.Text, threshhold);


            var xs = 0;
            var xe = Times.Length - 1;
            if (xe >= xs) 
            {
                ts = xs;
                te = xe;
            } 
            else
            {
                ts = xe;
                te = xs;
                xe = te;
                xs = te;
            }

            // Double.TryParse leaves the value at 0 when the text does not parse, so an empty box
            // means time 0. Both indexes come from the base model's times and are used for the
            // check model too, so the two models' times are taken to line up index by index.
            var timeTextStart = Double.TryParse(txtStartTime.Text, out Double timeStart);
            var timeTextEnd = Double.TryParse(txtEndTime.Text, out Double timeEnd);

            ts = basemodel.Results.TimeIndex(timeStart);
            te = basemodel.Results.TimeIndex(timeEnd);

            foreach (var item in CheckingOutput)
            {
                if (item.IsUsed == true)
                {
                    // Pressing Escape ends loading; items not reached keep whatever they held, and
                    // the caller still writes and shows the report.
                    if (Utilities.AskToESC("Loading Model Results to Memory")) return;
                    var lyr = new EFDC_Layer(0);

                    Console.WriteLine("Reading {0} ...", item.Name);

                    diag.Text = String.Format("Reading {0}", item.Name);

                    // te is passed by ref, so each GetDataTS call can change it; the check model's
                    // call starts from the value the base call left, and the time slices below use
                    // the value after both calls.
                    float[][][] basestation = EFDC.EFDC_Layers.GetDataTS(_cells, basemodel, item.ParID, basemodel.Results.Times, ts, ref te, 0, null, null, 0, 0, 0, 0, 0, 0f, 0, 0f, null);
                    float[][][] checkstation = EFDC.EFDC_Layers.GetDataTS(_cells, checkmodel, item.ParID, checkmodel.Results.Times, ts, ref te, 0, null, null, 0, 0, 0, 0, 0, 0f, 0, 0f, null);
                    // The times of the window read (ts to te) and the base date are stored with
                    // the item so the report can turn its rows back into times and dates.
                    item.BaseTimes = basemodel.Results.Times.Skip(ts).Take(te - ts + 1).ToArray();
                    // Same window taken from the check model's times; for example ts = 2 and te =
                    // 5 give Skip(2).Take(4), the times at indexes 2, 3, 4 and 5.
                    item.CheckTimes = checkmodel.Results.Times.Skip(ts).Take(te - ts + 1).ToArray();
                    item.basedate = basemodel.Timing.DateBase;

                    // If either read returns null the item gets no data arrays or statistics, and
                    // a no-data line is logged for it.
                    if (basestation != null && checkstation != null)
                    {

                        // Only element [0] of the innermost dimension is kept for each cell and
                        // time. The copy turns [cell][time][n] into [time][cell].
                        item.BaseData = new float[basestation[0].Length][];
                        // Row count comes from cell 0's time count and row width from the cell
                        // count; with 3 cells of 4 times each BaseData has 4 rows of 3 values, and
                        // BaseData[1][2] = basestation[2][1][0].
                        for (int jj = 0; jj < item.BaseData.Length; jj++)
                        {
                            item.BaseData[jj] = new float[basestation.Length];
                            for (int kk = 0; kk < basestation.Length; kk++)
                            {
                                item.BaseData[jj][kk] = basestation[kk][jj][0];
                            }
                        }

                        // CheckData is built the same way from the check model's array.
                        item.CheckData = new float[checkstation[0].Length][];
                        for (int jj = 0; jj < item.CheckData.Length; jj++)
                        {
                            item.CheckData[jj] = new float[checkstation.Length];
                            for (int kk = 0; kk < checkstation.Length; kk++)
                            {
                                item.CheckData[jj][kk] = checkstation[kk][jj][0];
                            }
                        }

                        // ErrorStatistics receives the item itself and the threshold and writes
                        // the item's Statistics array through the out argument.
                        item.ErrorStatistics(item, threshhold, out item.Statistics);

                        Console.WriteLine(item.Name);
                        Console.WriteLine("Total CL containing Base Data less than threshhold = {0}", item.Statistics[0]);

                        // The averages are printed only when Statistics[0] is positive, so no
                        // division by zero happens here; each printed average divides a running
                        // sum by that count.
                        if (item.Statistics[0] > 0)
                        {
                            Console.WriteLine("- Average Absolute Error = {0}", item.Statistics[3] / item.Statistics[0]);
                            Console.WriteLine("- Average Base Data = {0}", item.Statistics[4] / item.Statistics[0]);
                            Console.WriteLine("- Average Residual = {0}", item.Statistics[5] / item.Statistics[0]);
                            // ErrorStatistics already stores the mean error in Statistics[5].
                            if (item.Statistics[5] > item.ValueCheck)
                            {
                                Console.WriteLine("  Residual UNSATISFIED with threshold = " + item.ValueCheck.ToString());
                            }
                            else
                            {
                                Console.WriteLine("  Residual SATISFIED with threshold = " + item.ValueCheck.ToString());
                            }
                        }
                    }
                    else
                    {
                        Console.WriteLine(item.Name);
                        // Logged when either model's read returned null for this item.
                        Console.WriteLine("NO DATA into CheckingOutput array in 97 spreadhseet");
                    }
                }
            }
        }

        /// <summary>
        /// For each used item whose ParID is a key of the check model's OutputWS items, compares
        /// water depth of the two models at every base output time inside the window and logs
        /// averages, minimum and maximum residual and a pass or fail against ValueCheck.
        /// </summary>
        private void CheckSALTWithoutLoadingResult(Model basemodel, Model checkmodel, double[] Times)
        {
            int xe = 0;
            int i = 0;
            EVRALIX.EFDC.OutputWS OutputWS = new EVRALIX.EFDC.OutputWS(checkmodel);

            // The reader is opened on the check model's file only to look up which parameters it
            // holds; it is closed after all items are done.
            OutputWS.Open(checkmodel.WorkPath + EFDC_Names.OutputWSFilename, false);

            foreach (var item in CheckingOutput)
            {
                if (item.IsUsed == true)
                {
                    foreach (KeyValuePair<Parameters, OutputItem> f1 in OutputWS.Items)
                    {
                        if (f1.Key == item.ParID)
                        {
                            Console.WriteLine(item.Name);

                            // Counters and sums start at zero, and Statistics[3] starts at
                            // double.MaxValue and Statistics[4] at double.MinValue, the most
                            // negative double, so the first residual replaces both.
                            item.Statistics[0] = 0; item.Statistics[1] = 0; item.Statistics[2] = 0; item.Statistics[3] = double.MaxValue; item.Statistics[4] = double.MinValue; item.Statistics[5] = 0;

                            // i is declared outside the item loop and is reset here for each item.
                            for (i = 0; i < basemodel.Results.Times.Length; i++)
                            {
                                var index = i;
                                var time = basemodel.Results.Times[index];
                                // Both ends are inclusive: with Times[0] = 1 and Times[1] = 3 and
                                // output times 0, 1, 2, 3, 4, the times 1, 2 and 3 are compared.
                                if ((time >= Times[0]) && (time <= Times[1]))
                                {
                                    float[] xbase = basemodel.Results.GetWaterDepth(time, index);
                                    // break leaves the time loop only; the averages and log lines
                                    // below still run on the samples gathered so far.
                                    if (xbase == null)
                                    {
                                        Console.WriteLine("Incompatibel Base model EFDC file");
                                        break;
                                    }

                                    float[] xcheck = checkmodel.Results.GetWaterDepth(time, index);
                                    if (xcheck == null)
                                    {
                                        Console.WriteLine(string.Format("Incompatible Check model EFDC file"));
                                        break;
                                    }

                                    // Residual is check minus base per cell: base 2.0 and check
                                    // 2.5 add +0.5 to Statistics[5] and test it against the
                                    // running min and max. Statistics[6] and [8] record the cell
                                    // index of the min and max; this method sets no layer index.
                                    for (xe = 0; xe < xbase.Length; xe++)
                                    {
                                        item.Statistics[0]++;   //Sample
                                        item.Statistics[1] += xbase[xe];        //For AvBase
                                        item.Statistics[2] += xcheck[xe];       //For AveCheck
                                        item.Statistics[5] += (xcheck[xe] - xbase[xe]);   //For Residual
                                        if (item.Statistics[3] > xcheck[xe] - xbase[xe]) //For Min
                                        {
                                            item.Statistics[3] = xcheck[xe] - xbase[xe];
                                            item.Statistics[6] = xe;
                                        }
                                        if (item.Statistics[4] < xcheck[xe] - xbase[xe]) //For Max
                                        {
                                            item.Statistics[4] = xcheck[xe] - xbase[xe];
                                            item.Statistics[8] = xe;
                                        }
                                    }
                                }
                            }
                            // The sums become averages: residuals 0.5, -0.2 and 0.3 give
                            // Statistics[5] = 0.6 / 3 = 0.2.
                            item.Statistics[5] /= item.Statistics[0];
                            item.Statistics[1] /= item.Statistics[0];
                            item.Statistics[2] /= item.Statistics[0];

                            Console.WriteLine(item.Name);
                            Console.WriteLine("Average Base = " + item.Statistics[1].ToString());
                            Console.WriteLine("Average Check = " + item.Statistics[2].ToString());
                            Console.WriteLine("Min  = " + item.Statistics[3].ToString() + " at [" + item.Statistics[6].ToString() + ","
                                                                            + item.Statistics[7].ToString() + "]");
                            Console.WriteLine("Max = " + item.Statistics[4].ToString() + " at [" + item.Statistics[8].ToString() + ","
                                                                            + item.Statistics[9].ToString() + "]");
                            Console.WriteLine("Average Residual = " + item.Statistics[5].ToString());
                            // The signed mean residual is compared, so a mean of -0.4 against a
                            // ValueCheck of 0.1 is reported as SATISFIED.
                            if (item.Statistics[5] > item.ValueCheck)
                            {
                                Console.WriteLine("  Residual UNSATISFIED with threshold = " + item.ValueCheck.ToString());
                            }
                            else
                            {
                                Console.WriteLine("  Residual SATISFIED with threshold = " + item.ValueCheck.ToString());
                            }
                        }
                    }
                }
            }

            OutputWS.Close();
        }

        /// <summary>
        /// Compares water-column output of the two models for every used item present in the check
        /// model's OutputWC items, reading [class][cell][layer] arrays at each base output time
        /// inside the window.
        /// </summary>
        private void CheckWCWithoutLoadingResult(Model basemodel, Model checkmodel, double[] Times)
        {

            int xe = 0;
            int i = 0;

            System.Console.WriteLine("Checking WC ....");

            EVRALIX.EFDC.OutputWC OutputWC = basemodel.Results.OutputWC;
            // Each model's reader is opened on its own model's file and both are closed once all
            // items are processed.
            OutputWC.Open(basemodel.WorkPath + EFDC_Names.OutputWCFilename, false);

            EVRALIX.EFDC.OutputWC OutputWC1 = checkmodel.Results.OutputWC;
            OutputWC1.Open(checkmodel.WorkPath + EFDC_Names.OutputWCFilename, false);

            foreach (var item in CheckingOutput)
            {
                if (item.IsUsed == true)
                {
                    foreach (KeyValuePair<Parameters, OutputItem> f1 in OutputWC1.Items)
                    {
                        if (f1.Key == item.ParID)
                        {
                            Console.WriteLine(item.Name);

                            // Same reset as the other checks: zero counts and sums, min at
                            // double.MaxValue, max at double.MinValue.
                            item.Statistics[0] = 0; item.Statistics[1] = 0; item.Statistics[2] = 0; item.Statistics[3] = double.MaxValue; item.Statistics[4] = double.MinValue; item.Statistics[5] = 0;

                            // The loop also requires both readers to be open; if either failed to
                            // open, no samples are taken for the item.
                            for (i = 0; OutputWC.IsOpened && OutputWC1.IsOpened && (i < basemodel.Results.Times.Length); i++)
                            {
                                var index = i;
                                if ((basemodel.Results.Times[index] >= Times[0]) && (basemodel.Results.Times[index] <= Times[1]))
                                {
                                    float[][][] xbase = OutputWC.ReadData(item.ParID, index);
                                    if (xbase == null)
                                    {
                                        Console.WriteLine("Incompatibel Base model EFDC file");
                                        break;
                                    }

                                    float[][][] xcheck = OutputWC1.ReadData(item.ParID, index);
                                    if (xcheck == null)
                                    {
                                        Console.WriteLine(String.Format("Incompatible Check model EFDC file"));
                                        break;
                                    }

                                    // Cells run over the check grid's LC count, classes and layers
                                    // over the check file's item; positions of the min go to
                                    // Statistics[6], [7] and [10] (cell, layer, class) and of the
                                    // max to [8], [9] and [11].
                                    for (xe = 0; xe < checkmodel.Grid.LC; xe++)
                                    {
                                        for (int k = 0; k < f1.Value.Classes; k++)
                                        {
                                            for (int jj = 0; jj < f1.Value.Layers; jj++)
                                            {
                                                // The residual is computed once and reused for the
                                                // sums and both comparisons.
                                                float residual = xcheck[k][xe][jj] - xbase[k][xe][jj];

                                                item.Statistics[0]++;     //Sample
                                                item.Statistics[1] += xbase[k][xe][jj];   //For AvBase
                                                item.Statistics[2] += xcheck[k][xe][jj];     //For AveCheck
                                                item.Statistics[5] += residual;      //For Residual
                                                if (item.Statistics[3] > residual) //For Min
                                                {
                                                    item.Statistics[3] = residual;
                                                    item.Statistics[6] = xe;
                                                    item.Statistics[7] = jj;
                                                    item.Statistics[10] = k;
                                                }
                                                if (item.Statistics[4] < residual) //For Max
                                                {
                                                    item.Statistics[4] = residual;
                                                    item.Statistics[8] = xe;
                                                    item.Statistics[9] = jj;
                                                    item.Statistics[11] = k;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Sums become averages by dividing by the sample count, as in the
                            // other checks.
                            item.Statistics[5] /= item.Statistics[0];
                            item.Statistics[1] /= item.Statistics[0];
                            item.Statistics[2] /= item.Statistics[0];

                            Console.WriteLine(item.Name);
                            Console.WriteLine("Average Base = " + item.Statistics[1].ToString());
                            Console.WriteLine("Average Check = " + item.Statistics[2].ToString());
                            Console.WriteLine("Min  = " + item.Statistics[3].ToString() + " at [" + item.Statistics[6].ToString() + ","
                                + item.Statistics[7].ToString() + "]");
                            Console.WriteLine("Max = " + item.Statistics[4].ToString() + " at [" + item.Statistics[8].ToString() + ","
                                + item.Statistics[9].ToString() + "]");
                            Console.WriteLine("Average Residual = " + item.Statistics[5].ToString());
                            if (item.Statistics[5] > item.ValueCheck)
                            {
                                Console.WriteLine("  Residual UNSATISFIED with threshold = " + item.ValueCheck.ToString());
                            }
                            else
                            {
                                Console.WriteLine("  Residual SATISFIED with threshold = " + item.ValueCheck.ToString());
                            }
                        }
                    }
                }
            }

            OutputWC.Close();
            OutputWC1.Close();
        }

        /// <summary>
        /// Compares sediment output of the two models in the same way as the water-column check,
        /// reading [class][cell][layer] arrays at each base output time inside the window.
        /// </summary>
        private void CheckSDWithoutLoadingResult(Model basemodel, Model checkmodel, double[] Times)
        {

            int xe = 0;
            int i = 0;

            System.Console.WriteLine("Checking SD ....");

            // OutputSD is the check model's reader opened on the base model's file path, and
            // OutputSD1 is the base model's reader opened on the check model's path; xbase below
            // is read from OutputSD.
            EVRALIX.EFDC.OutputSD OutputSD = checkmodel.Results.OutputSD;
            OutputSD.Open(basemodel.WorkPath + EFDC_Names.OutputSDFilename, false);

            EVRALIX.EFDC.OutputSD OutputSD1 = basemodel.Results.OutputSD;
            OutputSD1.Open(checkmodel.WorkPath + EFDC_Names.OutputSDFilename, false);

            foreach (var item in CheckingOutput)
            {
                if (item.IsUsed == true)
                {
                    // The parameter lookup uses the items of OutputSD1, the reader opened on the
                    // check model's file path.
                    foreach (KeyValuePair<Parameters, OutputItem> f1 in OutputSD1.Items)
                    {
                        if (f1.Key == item.ParID)
                        {
                            Console.WriteLine(item.Name);

                            item.Statistics[0] = 0; item.Statistics[1] = 0; item.Statistics[2] = 0; item.Statistics[3] = double.MaxValue; item.Statistics[4] = double.MinValue; item.Statistics[5] = 0;

                            // Samples are taken only while both readers report being open.
                            for (i = 0; OutputSD.IsOpened && OutputSD1.IsOpened && (i < basemodel.Results.Times.Length); i++)
                            {
                                var index = i;
                                if ((basemodel.Results.Times[index] >= Times[0]) && (basemodel.Results.Times[index] <= Times[1]))
                                {
                                    float[][][] xbase = OutputSD.ReadData(item.ParID, index);
                                    if (xbase == null)
                                    {
                                        Console.WriteLine("Incompatibel Base model EFDC file");
                                        break;
                                    }

                                    float[][][] xcheck = OutputSD1.ReadData(item.ParID, index);
                                    if (xcheck == null)
                                    {
                                        Console.WriteLine(String.Format("Incompatible Check model EFDC file"));
                                        break;
                                    }

                                    // Min and max positions are stored as cell, layer and class in
                                    // Statistics[6], [7], [10] and [8], [9], [11].
                                    for (xe = 0; xe < checkmodel.Grid.LC; xe++)
                                    {
                                        for (int k = 0; k < f1.Value.Classes; k++)
                                        {
                                            for (int jj = 0; jj < f1.Value.Layers; jj++)
                                            {
                                                item.Statistics[0]++;     //Sample
                                                item.Statistics[1] += xbase[k][xe][jj];   //For AvBase
                                                item.Statistics[2] += xcheck[k][xe][jj];     //For AveCheck
                                                item.Statistics[5] += xcheck[k][xe][jj] - xbase[k][xe][jj];      //For Residual
                                                if (item.Statistics[3] > xcheck[k][xe][jj] - xbase[k][xe][jj]) //For Min
                                                {
                                                    item.Statistics[3] = xcheck[k][xe][jj] - xbase[k][xe][jj];
                                                    item.Statistics[6] = xe;
                                                    item.Statistics[7] = jj;
                                                    item.Statistics[10] = k;
                                                }
                                                if (item.Statistics[4] < xcheck[k][xe][jj] - xbase[k][xe][jj]) //For Max
                                                {
                                                    item.Statistics[4] = xcheck[k][xe][jj] - xbase[k][xe][jj];
                                                    item.Statistics[8] = xe;
                                                    item.Statistics[9] = jj;
                                                    item.Statistics[11] = k;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Sums become averages by dividing by the sample count.
                            item.Statistics[5] /= item.Statistics[0];
                            item.Statistics[1] /= item.Statistics[0];
                            item.Statistics[2] /= item.Statistics[0];

                            Console.WriteLine(item.Name);
                            Console.WriteLine("Average Base = " + item.Statistics[1].ToString());
                            Console.WriteLine("Average Check = " + item.Statistics[2].ToString());
                            Console.WriteLine("Min  = " + item.Statistics[3].ToString() + " at [" + item.Statistics[6].ToString() + ","
                                + item.Statistics[7].ToString() + "]");
                            Console.WriteLine("Max = " + item.Statistics[4].ToString() + " at [" + item.Statistics[8].ToString() + ","
                                + item.Statistics[9].ToString() + "]");
                            Console.WriteLine("Average Residual = " + item.Statistics[5].ToString());
                            if (item.Statistics[5] > item.ValueCheck)
                            {
                                Console.WriteLine("  Residual UNSATISFIED with threshold = " + item.ValueCheck.ToString());
                            }
                            else
                            {
                                Console.WriteLine("  Residual SATISFIED with threshold = " + item.ValueCheck.ToString());
                            }
                        }
                    }
                }
            }

            OutputSD.Close();
            OutputSD1.Close();
        }

        /// <summary>
        /// Compares water-quality output of the two models for each used item present in
        /// OutputWQ1's items, summing over every cell and every layer of the check grid at each
        /// base output time inside the window.
        /// </summary>
        private void CheckWQWithoutLoadingResult(Model basemodel, Model checkmodel, double[] Times)
        {

            int xe, id;
            int xj = 0;

            // As in the sediment check, each reader belongs to one model but is opened on the
            // other model's file path.
            EVRALIX.EFDC.OutputWQ OutputWQ = checkmodel.Results.OutputWQ;
            OutputWQ.Open(basemodel.WorkPath + EFDC_Names.OutputWQFilename, false);

            EVRALIX.EFDC.OutputWQ OutputWQ1 = basemodel.Results.OutputWQ;
            OutputWQ1.Open(checkmodel.WorkPath + EFDC_Names.OutputWQFilename, false);

            // Returns only when neither reader opened; if just one opened the loops below still
            // run.
            if ((!OutputWQ.IsOpened) && (!OutputWQ1.IsOpened)) return;

            id = -1;
            foreach (var item in CheckingOutput)
            {
                if (item.IsUsed == true)
                {
                    foreach (KeyValuePair<Parameters, OutputItem> f1 in OutputWQ1.Items)
                    {
                        if (f1.Key == item.ParID)
                        {
                            // id counts matched items across the whole item loop and picks the
                            // first index of the arrays read: the first matching item reads
                            // [0][cell][layer], the second [1][cell][layer].
                            id++;
                            System.Console.WriteLine(item.Name);
                            item.Statistics[0] = 0; item.Statistics[1] = 0; item.Statistics[2] = 0; item.Statistics[3] = double.MaxValue; item.Statistics[4] = double.MinValue; item.Statistics[5] = 0;


                            for (xj = 0; xj < basemodel.Results.Times.Length; xj++)
                            {
                                var index = xj;
                                float[][][] base_wq;
                                float[][][] check_wq;

                                var time = basemodel.Results.Times[index];

                                if ((time >= Times[0]) && (time <= Times[1]))
                                {
                                    // ReadData is given f1.Key, which equals item.ParID here.
                                    base_wq = OutputWQ.ReadData(f1.Key, index);
                                    if (base_wq == null)
                                    {
                                        Console.WriteLine("Incompatibel Base model EFDC file");
                                        break;
                                    }

                                    check_wq = OutputWQ1.ReadData(f1.Key, index);
                                    if (check_wq == null)
                                    {
                                        Console.WriteLine(String.Format("Incompatible Check model EFDC file"));
                                        break;
                                    }

                                    // Layers run over the check grid's KC count; min and max
                                    // positions are stored as cell and layer only, in
                                    // Statistics[6], [7] and [8], [9].
                                    for (xe = 0; xe < checkmodel.Grid.LC; xe++)
                                    {
                                        for (int kk = 0; kk < checkmodel.Grid.KC; kk++)
                                        {
                                            item.Statistics[0]++;     //Sample
                                            item.Statistics[1] += base_wq[id][xe][kk];   //For AvBase
                                            item.Statistics[2] += check_wq[id][xe][kk];     //For AveCheck
                                            item.Statistics[5] += check_wq[id][xe][kk] - base_wq[id][xe][kk];      //For Residual
                                            if (item.Statistics[3] > check_wq[id][xe][kk] - base_wq[id][xe][kk]) //For Min
                                            {
                                                item.Statistics[3] = check_wq[id][xe][kk] - base_wq[id][xe][kk];
                                                item.Statistics[6] = xe;
                                                item.Statistics[7] = kk;
                                            }
                                            if (item.Statistics[4] < check_wq[id][xe][kk] - base_wq[id][xe][kk]) //For Max
                                            {
                                                item.Statistics[4] = check_wq[id][xe][kk] - base_wq[id][xe][kk];
                                                item.Statistics[8] = xe;
                                                item.Statistics[9] = kk;
                                            }
                                        }
                                    }
                                }
                            }

                            // Sums become averages by dividing by the sample count.
                            item.Statistics[5] /= item.Statistics[0];
                            item.Statistics[1] /= item.Statistics[0];
                            item.Statistics[2] /= item.Statistics[0];

                            Console.WriteLine(item.Name);
                            Console.WriteLine("Average Base = " + item.Statistics[1].ToString());
                            Console.WriteLine("Average Check = " + item.Statistics[2].ToString());
                            Console.WriteLine("Min  = " + item.Statistics[3].ToString() + " at [" + item.Statistics[6].ToString() + ","
                                + item.Statistics[7].ToString() + "]");
                            Console.WriteLine("Max = " + item.Statistics[4].ToString() + " at [" + item.Statistics[8].ToString() + ","
                                + item.Statistics[9].ToString() + "]");
                            Console.WriteLine("Average Residual = " + item.Statistics[5].ToString());
                            if (item.Statistics[5] > item.ValueCheck)
                            {
                                Console.WriteLine("  Residual UNSATISFIED with threshold = " + item.ValueCheck.ToString());
                            }
                            else
                            {
                                Console.WriteLine("  Residual SATISFIED with threshold = " + item.ValueCheck.ToString());
                            }
                        }
                    }
                }
            }

            // These Close calls run after the item loop, once every item is checked.
            OutputWQ.Close();
            OutputWQ1.Close();
        }

        /// <summary>
        /// Compares velocity output of the two models for each used item present in OutputVEL1's
        /// items, reading [class][cell][layer] arrays at each base output time inside the window.
        /// </summary>
        private void CheckVELWithoutLoadingResult(Model basemodel, Model checkmodel, double[] Times)
        {

            int xe;
            int i = 0;

            System.Console.WriteLine("Checking VEL ....");

            // As in the sediment and water-quality checks, each reader belongs to one model but is
            // opened on the other model's file path.
            EVRALIX.EFDC.OutputVel OutputVEL = checkmodel.Results.OutputVel;
            OutputVEL.Open(basemodel.WorkPath + EFDC_Names.OutputVelFilename, false);

            EVRALIX.EFDC.OutputVel OutputVEL1 = basemodel.Results.OutputVel;
            OutputVEL1.Open(checkmodel.WorkPath + EFDC_Names.OutputVelFilename, false);

            foreach (var item in CheckingOutput)
            {
                if (item.IsUsed == true)
                {
                    foreach (KeyValuePair<Parameters, OutputItem> f1 in OutputVEL1.Items)
                    {
                        if (f1.Key == item.ParID)
                        {
                            Console.WriteLine(item.Name);
                            // The sample count starts at 0, so every average in this method is
                            // divided by the number of samples read.
                            item.Statistics[0] = 0; item.Statistics[1] = 0; item.Statistics[2] = 0; item.Statistics[3] = double.MaxValue; item.Statistics[4] = double.MinValue; item.Statistics[5] = 0;

                            // The time index walks all base output times; only those inside the
                            // inclusive window are read.
                            for (i = 0; i < basemodel.Results.Times.Length; i++)
                            {
                                var index = i;
                                var time = basemodel.Results.Times[index];

                                if ((time >= Times[0]) && (time <= Times[1]))
                                {
                                    float[][][] xbase_vel = OutputVEL.ReadData(item.ParID, index);
                                    if (xbase_vel == null)
                                    {
                                        Console.WriteLine("Incompatibel Base model EFDC file");
                                        break;
                                    }
                                    float[][][] xcheck_vel = OutputVEL1.ReadData(item.ParID, index);
                                    if (xcheck_vel == null)
                                    {
                                        Console.WriteLine(String.Format("Incompatible Check model EFDC file"));
                                        break;
                                    }

                                    // Min position goes to Statistics[6] (cell), [7] (layer) and
                                    // [10] (class), max position to [8], [9] and [11].
                                    for (xe = 0; xe < checkmodel.Grid.LC; xe++)
                                    {
                                        for (int jj = 0; jj < f1.Value.Classes; jj++)
                                        { 
                                            for (int k = 0; k < f1.Value.Layers; k++)
                                            {
                                                item.Statistics[0]++;     //Sample
                                                item.Statistics[1] += xbase_vel[jj][xe][k];   //For AvBase
                                                item.Statistics[2] += xcheck_vel[jj][xe][k];     //For AveCheck
                                                item.Statistics[5] += xcheck_vel[jj][xe][k] - xbase_vel[jj][xe][k];      //For Residual
                                                if (item.Statistics[3] > xcheck_vel[jj][xe][k] - xbase_vel[jj][xe][k]) //For Min
                                                {
                                                    item.Statistics[3] = xcheck_vel[jj][xe][k] - xbase_vel[jj][xe][k];
                                                    item.Statistics[6] = xe;
                                                    item.Statistics[7] = k;
                                                    item.Statistics[10] = jj;
                                                }
                                                if (item.Statistics[4] < xcheck_vel[jj][xe][k] - xbase_vel[jj][xe][k]) //For Max
                                                {
                                                    item.Statistics[4] = xcheck_vel[jj][xe][k] - xbase_vel[jj][xe][k];
                                                    item.Statistics[8] = xe;
                                                    item.Statistics[9] = k;
                                                    item.Statistics[11] = jj;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Sums become averages by dividing by the sample count.
                            item.Statistics[5] /= item.Statistics[0];
                            item.Statistics[1] /= item.Statistics[0];
                            item.Statistics[2] /= item.Statistics[0];

                            Console.WriteLine(item.Name);
                            Console.WriteLine("Average Base = " + item.Statistics[1].ToString());
                            Console.WriteLine("Average Check = " + item.Statistics[2].ToString());
                            Console.WriteLine("Min  = " + item.Statistics[3].ToString() + " at [" + item.Statistics[6].ToString() + ","
                                + item.Statistics[7].ToString() + "]");
                            Console.WriteLine("Max = " + item.Statistics[4].ToString() + " at [" + item.Statistics[8].ToString() + ","
                                + item.Statistics[9].ToString() + "]");
                            Console.WriteLine("Average Residual = " + item.Statistics[5].ToString());
                            if (item.Statistics[5] > item.ValueCheck)
                            {
                                Console.WriteLine("  Residual UNSATISFIED with threshold = " + item.ValueCheck.ToString());
                            }
                            else
                            {
                                Console.WriteLine("  Residual SATISFIED with threshold = " + item.ValueCheck.ToString());
                            }
                        }
                    }
                }
            }

            OutputVEL.Close();
            OutputVEL1.Close();
        }
        /// <summary>
        /// Closing is cancelled and the form is hidden instead, keeping its log and selections; the
        /// location is saved for ShowForm.
        /// </summary>
        private void frmErrorStatistics_FormClosing(Object sender, FormClosingEventArgs e)
        {
            _location = this.Location;
            this.Visible = false;
            e.Cancel = true;
        }

        /// <summary>
        /// Removes the log rows only; Console output stays redirected to the list.
        /// </summary>
        private void toolStripButtonClear_Click(Object sender, EventArgs e)
        {
            lstDebug.Items.Clear();
        }

        /// <summary>
        /// Copy the message to clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonCopy_Click(object sender, EventArgs e)
        {
            String msg = "";

            foreach (ComboboxItem item in lstDebug.Items)
            {
                // Each row is copied in the same form it is drawn, time stamp then text, one row
                // per line.
                msg += string.Format(@"{0:MM/dd/yyyy HH:mm:ss} ", item.Value) + item.Text + System.Environment.NewLine;
            }

            // With no rows the clipboard is left as it was.
            if (msg != "")
            {
                EVRALIX.CommonLib.ClipboardSetText(msg);
            }
        }

        /// <summary>
        /// Hides the form the same way as closing it, saving its location first.
        /// </summary>
        private void toolStripButtonClose_Click(Object sender, EventArgs e)
        {
            _location = this.Location;
            this.Visible = false;
        }

        /// <summary>
        /// Shows the hidden form again at the location saved when it was hidden; if it was never
        /// hidden, _location is still (0, 0).
        /// </summary>
        public void ShowForm()
        {
            this.Visible = true;
            this.Location = _location;
        }

        /// <summary>
        /// Saves this form's control state to the INI file under the given section and the key
        /// Error_statistics.cboWQConstituent; ReadIniFile reads it back with the same key.
        /// </summary>
        public void WriteIniFile(string fileName, string Section)
        {
            using (IniFile ini = new IniFile(fileName))
            {
                string str = "Error_statistics";
                ini.WriteControl(Section, str + ".cboWQConstituent", this);
            }
        }

        public void ReadIniFile(string fileName, string Section)
        {
            using (IniFile ini = new IniFile(fileName))
            {
                string str = "Error_statistics";
                ini.ReadControl(this, Section, str + ".cboWQConstituent", true, true);
            }
        }

        /// <summary>
        /// Opens the parameter-settings dialog on the current CheckingOutput list without replacing
        /// it; the dialog result is ignored and no check is run.
        /// </summary>
        private void btnGetParamSetting_Click(object sender, EventArgs e)
        {
            basemodel = (Model)cboBaseModel.SelectedItem;
            checkmodel = (Model)cboCheckModels.SelectedItem;

            frmEECheckParamSetting frm = new frmEECheckParamSetting(basemodel, checkmodel, CheckingOutput);
            EVRALIX.Utilities.SetControlCenter(this, frm);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Keeps basemodel in step with the base combo box selection.
        /// </summary>
        private void cboBaseModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            basemodel = (Model)cboBaseModel.SelectedItem;
        }

        /// <summary>
        /// Keeps checkmodel in step with the check combo box selection.
        /// </summary>
        private void cboCheckModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkmodel = (Model)cboCheckModels.SelectedItem;
        }

        /// <summary>
        /// Rereads both models' output times, refills the time and date boxes from the base model's
        /// first and last time and stores the times common to both models in CheckTimes.
        /// </summary>
        private void btnReadTimes_Click(object sender, EventArgs e)
        {
            if (basemodel == null) return;
            basemodel.Results.ReadTimes(false, null);
            int n = basemodel.Results.Times.Length - 1;
            txtStartTime.Text = basemodel.Results.Times[0].ToString();
            txtEndTime.Text = basemodel.Results.Times[n].ToString();
            txtStartDate.Text = basemodel.Timing.DateBase.AddDays(basemodel.Results.Times[0]).ToString();
            txtEndDate.Text = basemodel.Timing.DateBase.AddDays(basemodel.Results.Times[n]).ToString();

            checkmodel.Results.ReadTimes(false, null);
            // Intersect keeps the distinct values present in both lists in base order, using exact
            // double equality: base {0, 1, 2, 3} and check {1, 2, 3, 4} give {1, 2, 3}, and the
            // message reports 3 common times. With none in common no message appears and
            // CheckTimes is empty.
            CheckTimes = basemodel.Results.Times.Intersect(checkmodel.Results.Times).ToArray();
            if (CheckTimes.Length != 0)
            {
                MessageBox.Show(string.Format("{0} output times are common to the base and check models", CheckTimes.Length));
            }
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top panel holding the Models group, a filling panel with the tool
        /// strip above the owner-drawn log list, and a status strip at the bottom. It wires the
        /// list's DrawItem, the four buttons, both combo boxes' selection changes, the tool strip
        /// buttons and FormClosing. The threshold box starts at "5" and the two date boxes are
        /// read-only.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEFDCCheckOutput));
            this.lstDebug = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblThreshold = new System.Windows.Forms.Label();
            this.txtThreashhold = new System.Windows.Forms.TextBox();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.txtEndTime = new System.Windows.Forms.TextBox();
            this.txtEndDate = new System.Windows.Forms.TextBox();
            this.txtStartDate = new System.Windows.Forms.TextBox();
            this.txtStartTime = new System.Windows.Forms.TextBox();
            this.btnGetParamSetting = new System.Windows.Forms.Button();
            this.btnReadTimes = new System.Windows.Forms.Button();
            this.btnParamSetting = new System.Windows.Forms.Button();
            this.lblCheckModel = new System.Windows.Forms.Label();
            this.lblBaseModel = new System.Windows.Forms.Label();
            this.cboCheckModels = new System.Windows.Forms.ComboBox();
            this.cboBaseModel = new System.Windows.Forms.ComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClear = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.pnlDebug = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlDebug.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstDebug
            // 
            this.lstDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDebug.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstDebug.FormattingEnabled = true;
            this.lstDebug.Location = new System.Drawing.Point(0, 27);
            this.lstDebug.Name = "lstDebug";
            this.lstDebug.Size = new System.Drawing.Size(868, 245);
            this.lstDebug.TabIndex = 2;
            this.lstDebug.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstDebug_DrawItem);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblThreshold);
            this.groupBox1.Controls.Add(this.txtThreashhold);
            this.groupBox1.Controls.Add(this.lblEndTime);
            this.groupBox1.Controls.Add(this.lblStartTime);
            this.groupBox1.Controls.Add(this.txtEndTime);
            this.groupBox1.Controls.Add(this.txtEndDate);
            this.groupBox1.Controls.Add(this.txtStartDate);
            this.groupBox1.Controls.Add(this.txtStartTime);
            this.groupBox1.Controls.Add(this.btnGetParamSetting);
            this.groupBox1.Controls.Add(this.btnReadTimes);
            this.groupBox1.Controls.Add(this.btnParamSetting);
            this.groupBox1.Controls.Add(this.lblCheckModel);
            this.groupBox1.Controls.Add(this.lblBaseModel);
            this.groupBox1.Controls.Add(this.cboCheckModels);
            this.groupBox1.Controls.Add(this.cboBaseModel);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(868, 131);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Models";
            // 
            // lblThreshold
            // 
            this.lblThreshold.AutoSize = true;
            this.lblThreshold.Location = new System.Drawing.Point(584, 73);
            this.lblThreshold.Name = "lblThreshold";
            this.lblThreshold.Size = new System.Drawing.Size(132, 13);
            this.lblThreshold.TabIndex = 11;
            this.lblThreshold.Text = "Threshold for Base Data:";
            // 
            // txtThreashhold
            // 
            this.txtThreashhold.Location = new System.Drawing.Point(718, 69);
            this.txtThreashhold.Name = "txtThreashhold";
            this.txtThreashhold.Size = new System.Drawing.Size(51, 20);
            this.txtThreashhold.TabIndex = 12;
            this.txtThreashhold.Text = "5";
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Location = new System.Drawing.Point(25, 98);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(55, 13);
            this.lblEndTime.TabIndex = 13;
            this.lblEndTime.Text = "End Time:";
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new System.Drawing.Point(22, 73);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(58, 13);
            this.lblStartTime.TabIndex = 7;
            this.lblStartTime.Text = "Start Time:";
            // 
            // txtEndTime
            // 
            this.txtEndTime.Location = new System.Drawing.Point(86, 95);
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.Size = new System.Drawing.Size(95, 20);
            this.txtEndTime.TabIndex = 14;
            // 
            // txtEndDate
            // 
            this.txtEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtEndDate.Location = new System.Drawing.Point(206, 95);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.ReadOnly = true;
            this.txtEndDate.Size = new System.Drawing.Size(210, 20);
            this.txtEndDate.TabIndex = 15;
            // 
            // txtStartDate
            // 
            this.txtStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtStartDate.Location = new System.Drawing.Point(206, 69);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.ReadOnly = true;
            this.txtStartDate.Size = new System.Drawing.Size(210, 20);
            this.txtStartDate.TabIndex = 9;
            // 
            // txtStartTime
            // 
            this.txtStartTime.Location = new System.Drawing.Point(86, 69);
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.Size = new System.Drawing.Size(95, 20);
            this.txtStartTime.TabIndex = 8;
            // 
            // btnGetParamSetting
            // 
            this.btnGetParamSetting.Location = new System.Drawing.Point(587, 32);
            this.btnGetParamSetting.Name = "btnGetParamSetting";
            this.btnGetParamSetting.Size = new System.Drawing.Size(106, 23);
            this.btnGetParamSetting.TabIndex = 6;
            this.btnGetParamSetting.Text = "Parameter Settings";
            this.btnGetParamSetting.UseVisualStyleBackColor = true;
            this.btnGetParamSetting.Click += new System.EventHandler(this.btnGetParamSetting_Click);
            // 
            // btnReadTimes
            // 
            this.btnReadTimes.Location = new System.Drawing.Point(462, 62);
            this.btnReadTimes.Name = "btnReadTimes";
            this.btnReadTimes.Size = new System.Drawing.Size(106, 34);
            this.btnReadTimes.TabIndex = 10;
            this.btnReadTimes.Text = "Read Times";
            this.btnReadTimes.UseVisualStyleBackColor = true;
            this.btnReadTimes.Click += new System.EventHandler(this.btnReadTimes_Click);
            // 
            // btnParamSetting
            // 
            this.btnParamSetting.Location = new System.Drawing.Point(462, 32);
            this.btnParamSetting.Name = "btnParamSetting";
            this.btnParamSetting.Size = new System.Drawing.Size(106, 23);
            this.btnParamSetting.TabIndex = 5;
            this.btnParamSetting.Text = "Check Output";
            this.btnParamSetting.UseVisualStyleBackColor = true;
            this.btnParamSetting.Click += new System.EventHandler(this.btnParamSetting_Click);
            // 
            // lblCheckModel
            // 
            this.lblCheckModel.AutoSize = true;
            this.lblCheckModel.Location = new System.Drawing.Point(234, 37);
            this.lblCheckModel.Name = "lblCheckModel";
            this.lblCheckModel.Size = new System.Drawing.Size(73, 13);
            this.lblCheckModel.TabIndex = 3;
            this.lblCheckModel.Text = "Check Model:";
            // 
            // lblBaseModel
            // 
            this.lblBaseModel.AutoSize = true;
            this.lblBaseModel.Location = new System.Drawing.Point(12, 37);
            this.lblBaseModel.Name = "lblBaseModel";
            this.lblBaseModel.Size = new System.Drawing.Size(66, 13);
            this.lblBaseModel.TabIndex = 1;
            this.lblBaseModel.Text = "Base Model:";
            // 
            // cboCheckModels
            // 
            this.cboCheckModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCheckModels.FormattingEnabled = true;
            this.cboCheckModels.Location = new System.Drawing.Point(313, 33);
            this.cboCheckModels.Name = "cboCheckModels";
            this.cboCheckModels.Size = new System.Drawing.Size(121, 21);
            this.cboCheckModels.TabIndex = 4;
            this.cboCheckModels.SelectedIndexChanged += new System.EventHandler(this.cboCheckModels_SelectedIndexChanged);
            // 
            // cboBaseModel
            // 
            this.cboBaseModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaseModel.FormattingEnabled = true;
            this.cboBaseModel.Location = new System.Drawing.Point(86, 33);
            this.cboBaseModel.Name = "cboBaseModel";
            this.cboBaseModel.Size = new System.Drawing.Size(121, 21);
            this.cboBaseModel.TabIndex = 2;
            this.cboBaseModel.SelectedIndexChanged += new System.EventHandler(this.cboBaseModel_SelectedIndexChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonClose,
            this.toolStripSeparator1,
            this.toolStripButtonCopy,
            this.toolStripButtonClear});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(868, 27);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonClose
            // 
            this.toolStripButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonClose.Image")));
            this.toolStripButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonClose.Name = "toolStripButtonClose";
            this.toolStripButtonClose.Size = new System.Drawing.Size(24, 24);
            this.toolStripButtonClose.Text = "Close";
            this.toolStripButtonClose.Click += new System.EventHandler(this.toolStripButtonClose_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // toolStripButtonCopy
            // 
            this.toolStripButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopy.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCopy.Image")));
            this.toolStripButtonCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopy.Name = "toolStripButtonCopy";
            this.toolStripButtonCopy.Size = new System.Drawing.Size(24, 24);
            this.toolStripButtonCopy.Text = "Copy";
            this.toolStripButtonCopy.Click += new System.EventHandler(this.toolStripButtonCopy_Click);
            // 
            // toolStripButtonClear
            // 
            this.toolStripButtonClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonClear.Image")));
            this.toolStripButtonClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonClear.Name = "toolStripButtonClear";
            this.toolStripButtonClear.Size = new System.Drawing.Size(24, 24);
            this.toolStripButtonClear.Text = "Clear";
            this.toolStripButtonClear.Click += new System.EventHandler(this.toolStripButtonClear_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus,
            this.toolStripStatusLabel2,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 409);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(868, 30);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatus
            // 
            this.toolStripStatus.Name = "toolStripStatus";
            this.toolStripStatus.Size = new System.Drawing.Size(45, 25);
            this.toolStripStatus.Text = "Ready";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.AutoSize = false;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(235, 25);
            this.toolStripStatusLabel2.Text = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Visible = false;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(180, 24);
            this.toolStripProgressBar1.Visible = false;
            // 
            // pnlDebug
            // 
            this.pnlDebug.Controls.Add(this.lstDebug);
            this.pnlDebug.Controls.Add(this.toolStrip1);
            this.pnlDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDebug.Location = new System.Drawing.Point(0, 137);
            this.pnlDebug.Name = "pnlDebug";
            this.pnlDebug.Size = new System.Drawing.Size(868, 272);
            this.pnlDebug.TabIndex = 1;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.groupBox1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(868, 137);
            this.pnlTop.TabIndex = 0;
            // 
            // frmEFDCCheckOutput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(868, 439);
            this.Controls.Add(this.pnlDebug);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.statusStrip1);
            this.Name = "frmEFDCCheckOutput";
            this.Text = "Check Model Output";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmErrorStatistics_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlDebug.ResumeLayout(false);
            this.pnlDebug.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
