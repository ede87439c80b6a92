/*
 * Lets the user pick a polyline from a line layer file, a model parameter (with an optional class
 * within it) and a time window, then plots that parameter's flux through the line in a new chart
 * window. SetControls stores the model, fills the begin/end boxes and builds the parameter list.
 * Choosing a parameter fills the class list, and Browse loads the line and enables both plot
 * buttons. Each button builds an EFDC.Transect from m_model and m_line, asks it for time series
 * arrays, scales them by a per-parameter factor and opens a frmPlotTS. The ini helpers save and
 * restore control settings under one shared key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace EVRALIX.EE
{
    /// <summary>
    /// Both plot buttons need m_model and m_line to be set first, by SetControls and Browse; every
    /// handler re-reads the chosen settings from the controls when it runs.
    /// </summary>
    public class frmFluxPlots : System.Windows.Forms.Form
    {
        /// <summary>
        /// Becomes the MdiParent of every chart window this form opens; when it is a frmMain, its
        /// date toggle and watermark handlers are also hooked onto each chart.
        /// </summary>
        protected System.Windows.Forms.Form m_parent;
        /// <summary>
        /// Stays null until SetControls receives a model, and every handler returns early while it
        /// is null.
        /// </summary>
        protected EFDC.Model m_model;

        // Transect lines
        protected Polyline3D m_line;
        /// <summary>
        /// Copied from the model timing only to fill the Begin and End boxes; the plot handlers
        /// start again from the model timing, not from this field or m_end.
        /// </summary>
        protected double m_begin;
        protected double m_end;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox lineFile;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Process;
        private System.Windows.Forms.Button btn_Browse;
        private System.Windows.Forms.CheckBox cb_All;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cb_Parameters;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rd_Single;
        private System.Windows.Forms.RadioButton rd_Range;
        private System.Windows.Forms.RadioButton rd_Max;
        private System.Windows.Forms.TextBox txt_End;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_Begin;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cb_Layers;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_Plot;
        private System.Windows.Forms.GroupBox panel3;
        private System.Windows.Forms.ProgressBar progressBar1;

        /// <summary>
        /// Signature of the local lambda in Set_cb_Parameters that adds one parameter to the list
        /// it is building.
        /// </summary>
        private delegate void ComboBox_Add(EFDC.Parameters id);

        #region "Construtor & Initialization"

        /// <summary>
        /// A null model leaves the form without parameters, because SetControls returns before it
        /// touches any control.
        /// </summary>
        public frmFluxPlots(System.Windows.Forms.Form parent, EFDC.Model model)
        {
            InitializeComponent();

            // use the main form icon
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            m_parent = parent;

            // Hidden until a Time Series run shows it along with panel3.
            progressBar1.Visible = false;

            SetControls(model);
        }

        /// <summary>
        /// Passed to Progress&lt;int&gt;; a Progress created on the UI thread posts each report
        /// back to that thread, so the bar is updated safely, but the value must stay within the
        /// bar's Minimum..Maximum (0..100 by default) or ProgressBar throws.
        /// </summary>
        public void SetProgress(int value)
        {
            progressBar1.Value = value;
        }
        /// <summary>
        /// Set the control according to current setting
        /// </summary>
        /// <param name="model"></param>
        public void SetControls(EFDC.Model model)
        {
            // Check if null
            if (model == null)
                return;

            // Replaces any earlier model, so calling this again rebinds the form to a different
            // run.
            m_model = model;
            m_begin = m_model.Timing.TBEGIN;
            m_end = m_model.Timing.TEND;
            txt_Begin.Text = m_begin.ToString();
            txt_End.Text = m_end.ToString();

            // Must run after m_model is set, because the list is built from that model's flags and
            // parameters.
            Set_cb_Parameters();
        }

        /// <summary>
        /// Collects the candidates in a local list and assigns it as DataSource once; VQS is always
        /// tried, and each other entry is tried only when its module flag is on.
        /// </summary>
        private void Set_cb_Parameters()
        {
            if (m_model == null)
                return;

            List<ComboboxItem> temp = new List<ComboboxItem>();
            ComboBox_Add listItem = (id) =>
            {
                // A missing or inactive parameter is skipped, so with every module off and VQS
                // inactive the list ends up empty.
                EFDC.Parameter.Parameter temp_var = m_model.Parameters[id];
                if (temp_var != null && temp_var.Active)
                {
                    temp.Add(new ComboboxItem(temp_var.Name, temp_var));
                }
            };
            // Hydrdynamics
            listItem(EFDC.Parameters.VQS);

            // Water Quality
            if (m_model.IsSalinityOn) listItem(EFDC.Parameters.NACTIVE_SAL);
            if (m_model.IsTemperatureOn) listItem(EFDC.Parameters.NACTIVE_TEM);
            if (m_model.IsDyeOn) listItem(EFDC.Parameters.NACTIVE_DYE);
            if (m_model.IsShellfishOn) listItem(EFDC.Parameters.NACTIVE_SHELLFISH);
            if (m_model.IsSedimentOn) listItem(EFDC.Parameters.NACTIVE_SED);
            if (m_model.IsCohesiveOn) listItem(EFDC.Parameters.NACTIVE_SSED);
            if (m_model.IsNoncohesiveOn) listItem(EFDC.Parameters.NACTIVE_BSND);
            if (m_model.IsToxicsOn) listItem(EFDC.Parameters.NACTIVE_TOX);
            if (m_model.IsWaterQualityOn) listItem(EFDC.Parameters.NACTIVE_WQ);

            cb_Parameters.DataSource = temp;
        }

        /// <summary>
        /// Fills the class list for the selected parameter, or disables the class picker and the
        /// All box when the parameter has no classes.
        /// </summary>
        private void cb_Parameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboboxItem cb_item = cb_Parameters.SelectedItem as ComboboxItem;
            // Cleared before any return, so a class list from an earlier parameter can never stay
            // on show.
            cb_Layers.DataSource = null;
            if (m_model == null || cb_item == null)
                return;

            EFDC.Parameter.Parameter parameter = (EFDC.Parameter.Parameter)cb_item.Value;
            cb_Layers.Enabled = true;
            cb_All.Enabled = true;

            if (parameter.ID == EFDC.Parameters.NACTIVE_DYE && m_model.NDYE > 0 && m_model.DyeModule != null)
            {
                cb_Layers.DataSource = m_model.DyeModule.Classes;
            }
            else if (parameter.ID == EFDC.Parameters.NACTIVE_SSED && m_model.NSED > 0 && m_model.SedimentModule != null)
            {
                // Cohesive uses the first NSED sediment classes and noncohesive uses the rest;
                // with NSED = 2 and five classes, Take gives entries 0 and 1 and Skip gives
                // entries 2 to 4.
                cb_Layers.DataSource = m_model.SedimentModule.Classes.Take(m_model.NSED).ToList();
            }
            else if (parameter.ID == EFDC.Parameters.NACTIVE_BSND && m_model.NSND > 0 && m_model.SedimentModule != null)
            {
                cb_Layers.DataSource = m_model.SedimentModule.Classes.Skip(m_model.NSED).ToList();
            }
            else if (parameter.ID == EFDC.Parameters.NACTIVE_TOX && m_model.NTOX > 0 && m_model.ToxicModule != null)
            {
                cb_Layers.DataSource = m_model.ToxicModule.Classes;
            }
            else if (parameter.ID == EFDC.Parameters.NACTIVE_WQ && m_model.WQModule != null && m_model.WQModule.NWQV > 0)
            {
                // Water quality
                List<ComboboxItem> temp = new List<ComboboxItem>();
                // Walks 58 consecutive enum values (i from 0 to 57) starting at NACTIVE_WQ itself,
                // and keeps only the active ones.
                int startID = (int)EFDC.Parameters.NACTIVE_WQ;
                for (int i = 0; i <= 57; i++)
                {
                    EFDC.Parameter.Parameter temp_var = m_model.Parameters[(EFDC.Parameters)(i + startID)]; ;
                    if (temp_var.Active)
                    {
                        temp.Add(new ComboboxItem(temp_var.Name, temp_var));
                    }
                }
                cb_Layers.DataSource = temp;
            }
            else
            {
                // If there are no parameter fou the two checkbox
                cb_Layers.Enabled = false;
                // Without classes the flux is requested with index -1 whenever All is unchecked,
                // because cb_Layers.SelectedIndex is -1 with no data source.
                cb_All.Enabled = false;
            }
        }

        /// <summary>
        /// With All checked, the class picker is disabled and both plot handlers pass -1 instead of
        /// a class index.
        /// </summary>
        private void cb_All_CheckedChanged(object sender, EventArgs e)
        {
            cb_Layers.Enabled = !cb_All.Checked;
        }

        /// <summary>
        /// Shared by all three radio buttons: Full Period disables both boxes, Time Range enables
        /// both, and Snapshot enables only Begin.
        /// </summary>
        private void rd_Single_CheckedChanged(object sender, EventArgs e)
        {
            txt_Begin.Enabled = !rd_Max.Checked;
            txt_End.Enabled = rd_Range.Checked;
        }

        private void btn_Browse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
                dlg.Filter = "Line layer files(*.lin)|*.lin";
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder();

                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    lineFile.Text = dlg.FileName;

                    // Open the layer
                    OverlayLayer layer = new OverlayLayer();
                    // Only the first object in the file is used, and only when it is a Polyline3D;
                    // otherwise m_line and both buttons keep their previous state.
                    layer.ReadFromFile(lineFile.Text, true);
                    if (layer.Objects.Count > 0 && layer.Objects[0] is Polyline3D)
                    {
                        this.m_line = (Polyline3D)layer.Objects[0];
                        // A line needs at least two points to cut a transect, so a single point
                        // leaves both plot buttons disabled.
                        btn_Process.Enabled = (m_line != null && m_line.PointCount > 1);
                        btn_Plot.Enabled = btn_Process.Enabled;
                    }

                    // Store
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));

                }
            }
            catch (Exception ex)
            {
                // Read failures, and dialog errors, are shown here instead of escaping the click
                // handler.
                MessageBox.Show(ex.Message, "Open line layer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This event handler responds to btn_Process button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Process_Click(object sender, EventArgs e)
        {
            // Check if null
            if (m_model == null)
            {
                // Time Series handler: plots flux through the line against time for the selected
                // window.
                MessageBox.Show("No results available to process fluxes");
                return;
            }
            if (m_line == null)
            {
                MessageBox.Show("A Layer file (.jlin) must be specified to compute fluxes");
                return;
            }

            // Begin and End
            double begin = m_model.Timing.TBEGIN;
            double end = m_model.Timing.TEND;
            // Full Period keeps TBEGIN..TEND, Time Range reads both boxes, and Snapshot sets end =
            // begin so the window holds a single stored step.
            if (rd_Range.Checked)
            {
                // A bad entry keeps TBEGIN or TEND.
                begin = Utilities.ParseDbl(txt_Begin.Text, begin);
                end = Utilities.ParseDbl(txt_End.Text, end);
            }
            else if (rd_Single.Checked)
            {
                begin = Utilities.ParseDbl(txt_Begin.Text, begin);
                end = begin;
            }

            // Get parameter and layer
            ComboboxItem item = cb_Parameters.SelectedItem as ComboboxItem;
            if (item == null)
            {
                MessageBox.Show("Please select a paramenter");
                return;
            }
            EFDC.Parameter.Parameter parameter = (EFDC.Parameter.Parameter)item.Value;
            // -1 asks for every class; the same -1 results from an empty or unselected class list.
            int layerIndex = -1;
            if (!this.cb_All.Checked)
            {
                layerIndex = this.cb_Layers.SelectedIndex;
            }

            // Make sure that all data is known
            if (m_model.Results.Times == null) m_model.Results.ReadTimes(false);

            // Get the selected reesult
            int start = m_model.Results.TimeIndex(begin);
            int stop = m_model.Results.TimeIndex(end);
            // The window is inclusive: start 10 and stop 14 give 5 points, while stop below start
            // gives zero or fewer and no chart is shown.
            int times = stop - start + 1;

            // Get Transect
            EFDC.Transect transect = new EFDC.Transect(m_model, m_line);

            // Get Time Series
            double[] dTimeSeries = m_model.Results.Times;
            // Times is read on demand just before this, so a failed read is caught here before the
            // transect is evaluated.
            if (dTimeSeries == null || dTimeSeries.Length == 0)
            {
                MessageBox.Show("ERROR - Failed to load time series");
                return;
            }

            // Get progress
            panel3.Visible = true;
            // Made visible before the transect call so SetProgress reports can be seen during the
            // run.
            progressBar1.Visible = true;
            var progress1 = new Progress<int>(SetProgress);

            // Get the parameter
            float[][] result = transect.GetTimeSeries(parameter.ID, dTimeSeries, start, stop, layerIndex, progress1);
            // result[0] holds one flux value per step from start to stop, indexed from 0.
            if (result == null || result.Length == 0)
            {
                MessageBox.Show("Failed to find transect");
                return;
            }

            // Convertion factor
            float conv = 1.0f;
            Units[] unitSystems = null;

            // Sets the scale factor and the axis unit pair: VQS is plotted as is, temperature is
            // multiplied by 4.2 and shown in kilojoules per second, and every other parameter is
            // multiplied by 1.0e-6 and shown in tonnes per second.
            switch (parameter.ID)
            {
                case EFDC.Parameters.VQS:
                    conv = 1.0f;
                    unitSystems = new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
                    break;
                case EFDC.Parameters.NACTIVE_TEM:
                    conv = 4.2f; // Heat.... (*1000 is not necessary, since we are using kilojoule)
                    unitSystems = new Units[] { new UnitPowerKiloJoulePerSec(), new UnitPowerKiloJoulePerSec() };
                    break;
                default:
                    conv = 1.0e-6f;
                    unitSystems = new Units[] { new UnitMassFluxTonePerSec(), new UnitMassFluxTonePerSec() };
                    break;
            }

            frmPlotTS plotForm = new frmPlotTS(m_parent, m_model);
            if (m_parent is frmMain) plotForm.OnToggleJulianDates += (m_parent as frmMain).OnToggleJulianDates;
            EFDCChart graph = plotForm.EFDC_Chart;
            if (m_parent is frmMain) graph.PrePaint += (m_parent as frmMain).DrawWaterMark;
            graph.BottomAxis = new ChartAxis(graph, DockStyle.Bottom, true, "Time (yyyy-mm-dd-hh)", new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            graph.BottomAxis.UnitSystem = m_model.Units;
            graph.LeftAxis = new ChartAxis(graph, DockStyle.Left, true, parameter.Desc + " Flux", unitSystems);
            graph.LeftAxis.UnitSystem = m_model.Units;
            EFDCSeries series = new EFDCSeries(graph);
            series.Title = parameter.Name + " along line";
            // i counts from 0 within the window and i1 maps back into the full time array; with
            // start = 10, the first point pairs dTimeSeries[10] with result[0][0].
            for (int i = 0; i < times; i++)
            {
                int i1 = i + start;
                series.Add((float)dTimeSeries[i1], result[0][i] * conv);
            }
            // The chart window is only set up and shown when the window holds at least one point.
            if (times > 0)
            {
                series.XAxis = graph.BottomAxis;
                series.YAxis = graph.LeftAxis;
                graph.Add(series);

                plotForm.MdiParent = m_parent;
                plotForm.EFDC_Chart.MainTitle.Text = m_model.Title;
                plotForm.EFDC_Chart.SubTitle.Visible = false;

                Utilities.SetControlCenter(this, plotForm);
                plotForm.Show();
            }

        }

        /// <summary>
        /// This event handler responds to btn_Plot button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Plot_Click(object sender, EventArgs e)
        {
            // Check if null
            if (m_model == null)
            {
                // Along Line handler: plots the flux against a distance along the line, with one
                // point for each stored time step.
                MessageBox.Show("No results available to process fluxes");
                return;
            }
            if (m_line == null)
            {
                MessageBox.Show("A Layer file (.jlin) must be specified to compute fluxes");
                return;
            }

            // Begin and End
            double begin = m_model.Timing.TBEGIN;
            double end = m_model.Timing.TEND;
            if (rd_Range.Checked)
            {
                double.TryParse(txt_Begin.Text, out begin);
                double.TryParse(txt_End.Text, out end);
            }
            else if (rd_Single.Checked)
            {
                double.TryParse(txt_Begin.Text, out begin);
                end = begin;
            }

            // Get parameter and layer
            ComboboxItem item = cb_Parameters.SelectedItem as ComboboxItem;
            if (item == null)
            {
                MessageBox.Show("Please select a paramenter");
                return;
            }
            EFDC.Parameter.Parameter parameter = (EFDC.Parameter.Parameter)item.Value;
            int layerIndex = -1;
            if (!this.cb_All.Checked)
            {
                layerIndex = this.cb_Layers.SelectedIndex;
            }

            // Get Transect
            EFDC.Transect transect = new EFDC.Transect(m_model, m_line);

            // Make sure that all data is known
            if (m_model.Results.Times == null) m_model.Results.ReadTimes(false);

            // Get Time Series
            double[] dTimeSeries = m_model.Results.Times;
            // Times is read on demand before this, so an empty or failed read stops here before
            // any transect work.
            if (dTimeSeries == null || dTimeSeries.Length == 0)
            {
                MessageBox.Show("ERROR - Failed to load time series");
                return;
            }

            // Get progress
            var progress1 = new Progress<int>(SetProgress);

            // Always covers every stored step, 0 to Length - 1, and needs two arrays back: flux
            // and distance.
            float[][] result = transect.GetTimeSeries(parameter.ID, dTimeSeries, 0, dTimeSeries.Length - 1, layerIndex, progress1);
            if (result == null || result.Length < 2)
            {
                MessageBox.Show("Failed to find transect");
                return;
            }
            float[] dQ = result[0];
            float[] dLength = result[1];

            // Convertion factor
            float conv = 1.0f;
            Units[] unitSystems = null;

            switch (parameter.ID)
            {
                case EFDC.Parameters.VQS:
                    conv = 1.0f;
                    unitSystems = new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
                    break;
                case EFDC.Parameters.NACTIVE_TEM:
                    conv = 4.2f;    // Heat.... (*1000 is not necessary, since we are using kilojoule)
                    unitSystems = new Units[] { new UnitPowerKiloJoulePerSec(), new UnitPowerKiloJoulePerSec() };
                    break;
                default:
                    conv = 1.0e-6f;
                    unitSystems = new Units[] { new UnitMassFluxTonePerSec(), new UnitMassFluxTonePerSec() };
                    break;
            }

            EFDCSeries series = new EFDCSeries();
            series.Title = "Mass along " + parameter.Desc + " line";
            // The x value is the scaled flux and the y value is the second array, so each time
            // step becomes one scattered point.
            for (int i = 0; i < dTimeSeries.Length; i++)
            {
                series.Add(dQ[i] * conv, dLength[i]);
            }

            // At least two stored steps are needed before a chart window is opened.
            if (dTimeSeries.Length > 1)
            {
                frmPlotTS plotForm = new frmPlotTS(m_parent, m_model);
                if (m_parent is frmMain) plotForm.OnToggleJulianDates += (m_parent as frmMain).OnToggleJulianDates;
                EFDCChart chart = plotForm.EFDC_Chart;
                if (m_parent is frmMain) chart.PrePaint += (m_parent as frmMain).DrawWaterMark;
                chart.MainTitle.Text = m_model.Title;
                chart.SubTitle.Visible = false;
                chart.BottomAxis = new ChartAxis(chart, DockStyle.Bottom, true, parameter.Name, unitSystems);
                chart.LeftAxis = new ChartAxis(chart, DockStyle.Left, true, "Distance along line", new Units[] { new UnitLengthMeter(), new UnitLengthFoot() });
                series.XAxis = chart.BottomAxis;
                series.YAxis = chart.LeftAxis;
                // Drawn as red circles with a black outline so that each time step shows as a
                // separate marker.
                series.Symbol = new SymbolObject(SymbolStyle.Circle, System.Drawing.Color.Red);
                series.Symbol.Size = 6;
                series.Symbol.Outline = System.Drawing.Pens.Black;
                series.ShowSymbol = true;
                chart.Add(series);

                // Show result
                plotForm.MdiParent = m_parent;
                Utilities.SetControlCenter(this, plotForm);
                plotForm.Show();

            }
        }
        #endregion

        #region "IniFile tools"
        /// <summary>
        /// Write current control setting on the ini file
        /// </summary>
        /// <param name="fo"></param>
        public void WriteIniFile(StreamWriter fo, string Section)
        {
            // Writes the section header, then the control state under the key "frmFluxPlots".
            fo.WriteLine("[{0}]", Section);
            IniWriter.WriteControl(fo, "frmFluxPlots", this);
        }
        /// <summary>
        /// Read control setting on the in file
        /// </summary>
        /// <param name="fi"></param>
        public void ReadIniFile(IniFile fi, string Section, bool isLocation = true, bool isShow = true)
        {
            string Tag = "frmFlux";
            // Tag + "Plots" gives "frmFluxPlots", the same key WriteIniFile uses, so both must
            // change together.
            fi.ReadControl(this, Section, Tag + "Plots", isLocation, isShow);
        }
        #endregion

        private void frmMFluxPlots_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both help paths open the same help through CommonLib.ShowHelp for this form.
            CommonLib.ShowHelp(this);
        }

        private void frmMFluxPlots_HelpRequested(object sender, HelpEventArgs e)
        {
            Control item = (Control)sender;
            CommonLib.ShowHelp(this);
            // Marks the request as handled so that it does not also bubble up to the parent form.
            e.Handled = true;
        }

        /// <summary>
        /// Disposes the designer components container before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both plot buttons start disabled until Browse loads a usable line, and Full Period
        /// starts checked to match the disabled Begin and End boxes. Both buttons also carry
        /// DialogResult.OK, so when the form is shown with ShowDialog a click closes it after the
        /// handler runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_All = new System.Windows.Forms.CheckBox();
            this.cb_Layers = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_Parameters = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Process = new System.Windows.Forms.Button();
            this.lineFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_Browse = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rd_Single = new System.Windows.Forms.RadioButton();
            this.rd_Range = new System.Windows.Forms.RadioButton();
            this.rd_Max = new System.Windows.Forms.RadioButton();
            this.txt_End = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_Begin = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_Plot = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.GroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_All);
            this.groupBox1.Controls.Add(this.cb_Layers);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cb_Parameters);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(7, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(350, 78);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parameter";
            // 
            // cb_All
            // 
            this.cb_All.AutoSize = true;
            this.cb_All.Location = new System.Drawing.Point(268, 47);
            this.cb_All.Name = "cb_All";
            this.cb_All.Size = new System.Drawing.Size(50, 17);
            this.cb_All.TabIndex = 5;
            this.cb_All.Text = "All";
            this.cb_All.UseVisualStyleBackColor = true;
            this.cb_All.CheckedChanged += new System.EventHandler(this.cb_All_CheckedChanged);
            // 
            // cb_Layers
            // 
            this.cb_Layers.Enabled = false;
            this.cb_Layers.FormattingEnabled = true;
            this.cb_Layers.Location = new System.Drawing.Point(80, 45);
            this.cb_Layers.Name = "cb_Layers";
            this.cb_Layers.Size = new System.Drawing.Size(166, 21);
            this.cb_Layers.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(14, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "Class:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cb_Parameters
            // 
            this.cb_Parameters.FormattingEnabled = true;
            this.cb_Parameters.Location = new System.Drawing.Point(80, 19);
            this.cb_Parameters.Name = "cb_Parameters";
            this.cb_Parameters.Size = new System.Drawing.Size(258, 21);
            this.cb_Parameters.TabIndex = 2;
            this.cb_Parameters.SelectedIndexChanged += new System.EventHandler(this.cb_Parameters_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Parameter:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(368, 178);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 8;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // btn_Process
            // 
            this.btn_Process.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Process.Enabled = false;
            this.btn_Process.Location = new System.Drawing.Point(368, 136);
            this.btn_Process.Name = "btn_Process";
            this.btn_Process.Size = new System.Drawing.Size(75, 23);
            this.btn_Process.TabIndex = 7;
            this.btn_Process.Text = "Time Series";
            this.btn_Process.UseVisualStyleBackColor = true;
            this.btn_Process.Click += new System.EventHandler(this.btn_Process_Click);
            // 
            // lineFile
            // 
            this.lineFile.Location = new System.Drawing.Point(87, 12);
            this.lineFile.Name = "lineFile";
            this.lineFile.Size = new System.Drawing.Size(257, 20);
            this.lineFile.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Line File:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btn_Browse
            // 
            this.btn_Browse.Location = new System.Drawing.Point(368, 9);
            this.btn_Browse.Name = "btn_Browse";
            this.btn_Browse.Size = new System.Drawing.Size(75, 23);
            this.btn_Browse.TabIndex = 3;
            this.btn_Browse.Text = "Browse...";
            this.btn_Browse.UseVisualStyleBackColor = true;
            this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rd_Single);
            this.groupBox2.Controls.Add(this.rd_Range);
            this.groupBox2.Controls.Add(this.rd_Max);
            this.groupBox2.Controls.Add(this.txt_End);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txt_Begin);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(7, 124);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(350, 77);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Time";
            // 
            // rd_Single
            // 
            this.rd_Single.AutoSize = true;
            this.rd_Single.Location = new System.Drawing.Point(238, 19);
            this.rd_Single.Name = "rd_Single";
            this.rd_Single.Size = new System.Drawing.Size(70, 17);
            this.rd_Single.TabIndex = 3;
            this.rd_Single.Text = "Snapshot";
            this.rd_Single.UseVisualStyleBackColor = true;
            this.rd_Single.CheckedChanged += new System.EventHandler(this.rd_Single_CheckedChanged);
            // 
            // rd_Range
            // 
            this.rd_Range.AutoSize = true;
            this.rd_Range.Location = new System.Drawing.Point(123, 19);
            this.rd_Range.Name = "rd_Range";
            this.rd_Range.Size = new System.Drawing.Size(83, 17);
            this.rd_Range.TabIndex = 2;
            this.rd_Range.Text = "Time Range";
            this.rd_Range.UseVisualStyleBackColor = true;
            this.rd_Range.CheckedChanged += new System.EventHandler(this.rd_Single_CheckedChanged);
            // 
            // rd_Max
            // 
            this.rd_Max.AutoSize = true;
            this.rd_Max.Checked = true;
            this.rd_Max.Location = new System.Drawing.Point(14, 19);
            this.rd_Max.Name = "rd_Max";
            this.rd_Max.Size = new System.Drawing.Size(84, 17);
            this.rd_Max.TabIndex = 1;
            this.rd_Max.TabStop = true;
            this.rd_Max.Text = "Full Period";
            this.rd_Max.UseVisualStyleBackColor = true;
            this.rd_Max.CheckedChanged += new System.EventHandler(this.rd_Single_CheckedChanged);
            // 
            // txt_End
            // 
            this.txt_End.Enabled = false;
            this.txt_End.Location = new System.Drawing.Point(232, 42);
            this.txt_End.Name = "txt_End";
            this.txt_End.Size = new System.Drawing.Size(107, 20);
            this.txt_End.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(190, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "End:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_Begin
            // 
            this.txt_Begin.Enabled = false;
            this.txt_Begin.Location = new System.Drawing.Point(73, 42);
            this.txt_Begin.Name = "txt_Begin";
            this.txt_Begin.Size = new System.Drawing.Size(107, 20);
            this.txt_Begin.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(11, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 20);
            this.label5.TabIndex = 4;
            this.label5.Text = "Begin:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btn_Plot
            // 
            this.btn_Plot.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Plot.Enabled = false;
            this.btn_Plot.Location = new System.Drawing.Point(368, 94);
            this.btn_Plot.Name = "btn_Plot";
            this.btn_Plot.Size = new System.Drawing.Size(75, 23);
            this.btn_Plot.TabIndex = 5;
            this.btn_Plot.Text = "Along Line";
            this.btn_Plot.UseVisualStyleBackColor = true;
            this.btn_Plot.Click += new System.EventHandler(this.btn_Plot_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.progressBar1);
            this.panel3.Location = new System.Drawing.Point(7, 207);
            this.panel3.Margin = new System.Windows.Forms.Padding(2);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(2);
            this.panel3.Size = new System.Drawing.Size(350, 35);
            this.panel3.TabIndex = 9;
            this.panel3.TabStop = false;
            this.panel3.Text = "Progress";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(64, 11);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(2);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(273, 19);
            this.progressBar1.TabIndex = 0;
            // 
            // frmFluxPlots
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 252);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Plot);
            this.Controls.Add(this.btn_Process);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_Browse);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lineFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFluxPlots";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "frmFluxPlots";
            this.Text = "Flux Plots";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmMFluxPlots_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMFluxPlots_HelpRequested);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
