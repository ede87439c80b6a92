namespace EVRALIX.EE
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Linq;

    using EVRALIX.EFDC;
    using EVRALIX.EFDC.Parameter;

    public class frmFluxTools : System.Windows.Forms.Form
    {
        protected Form m_parent = null;
        protected Model m_model = null;
        protected double m_begin = 0;
        protected double m_end = 0;
        protected IODiagnostic m_diag = null;

        public frmFluxTools(Form parent, Model model)
        {
            InitializeComponent();

            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.m_parent = parent;
            this.SetControls(model);
        }

        public void SetControls(Model model)
        {
            if (model == null)
                return;
            this.m_model = model;

            m_begin = m_model.Timing.TBEGIN;
            m_end = m_model.Timing.TEND;

            txtBegin.Text = m_begin.ToString();
            txtEnd.Text = m_end.ToString();

            loadparams();

            txtFileName.Text = EVRALIX.CommonLib.GetSetting("Flux Tool File", "");

            if (cboOptions.Items.Count > 0)
            {
                int i = EVRALIX.CommonLib.GetSetting("Flux Tool Quantity", 0);
                cboOptions.SelectedIndex = (i < 0 || i > cboOptions.Items.Count - 1) ? 0 : i;
            }
            if (cboParameter.Items.Count > 0)
            {
                int i = EVRALIX.CommonLib.GetSetting("Flux Tool Parameter", 0);
                cboParameter.SelectedIndex = (i < 0 || i > cboParameter.Items.Count - 1) ? 0 : i;
            }

            int j = EVRALIX.CommonLib.GetSetting("Flux Tool Direction", 0);

            if (j == 3)
                rdoBoth.Checked = true;
            else if (j == 1)
                rdoInflow.Checked = true;
            else if (j == 2)
                rdoOutflow.Checked = true;
            else if (j == 0)
                rdoNet.Checked = true;

            int k = EVRALIX.CommonLib.GetSetting("Flux Tool Duration", 0);

            if (k == 0)
                rdoAll.Checked = true;
            else if (k == 1)
                rdoSpan.Checked = true;
            else if (k == 2)
                rdoSingle.Checked = true;

            m_diag = new IODiagnostic(this.statusStrip1, this.toolStripStatusLabel2, this.toolStripProgressBar1.ProgressBar, "");
        }

        private void loadparams()
        {
            if (m_model == null)
                return;

            List<EVRALIX.ComboboxItem> roots = new List<EVRALIX.ComboboxItem>();

            ParameterHandler addParameter = delegate (EVRALIX.EFDC.Parameters id)
            {
                EVRALIX.EFDC.Parameter.Parameter parameter = m_model.Parameters[id] as EVRALIX.EFDC.Parameter.Parameter;
                if (parameter != null && parameter.Active)
                    roots.Add(new ComboboxItem(parameter.Name, parameter));
            };

            addParameter(EVRALIX.EFDC.Parameters.WaterDepth);
            if (m_model.IsSalinityOn)
                addParameter(EVRALIX.EFDC.Parameters.Salinity);
            if (m_model.IsTemperatureOn)
                addParameter(EVRALIX.EFDC.Parameters.Temperature);
            if (m_model.IsDyeOn)
                addParameter(EVRALIX.EFDC.Parameters.Dye);
            if (m_model.IsShellfishOn)
                addParameter(EVRALIX.EFDC.Parameters.SFL);
            if (m_model.IsSedimentOn)
                addParameter(EVRALIX.EFDC.Parameters.TSS);
            if (m_model.IsCohesiveOn)
                addParameter(EVRALIX.EFDC.Parameters.SED);
            if (m_model.IsNoncohesiveOn)
                addParameter(EVRALIX.EFDC.Parameters.SND);
            if (m_model.IsToxicsOn)
                addParameter(EVRALIX.EFDC.Parameters.Toxics);
            if (m_model.IsWaterQualityOn)
                addParameter(EVRALIX.EFDC.Parameters.WaterQuality);

            this.cboOptions.DataSource = roots;
        }

        private void cboOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            EVRALIX.ComboboxItem item = cboOptions.SelectedItem as EVRALIX.ComboboxItem;
            cboParameter.DataSource = null;

            if (m_model == null || item == null)
                return;

            EVRALIX.EFDC.Parameter.Parameter parameter = item.Value as EVRALIX.EFDC.Parameter.Parameter;

            this.cboParameter.Enabled = false;

            switch (parameter.ID)
            {
                case EVRALIX.EFDC.Parameters.COHESIVE_TOTAL:
                case EVRALIX.EFDC.Parameters.NONCOHESIVE_TOTAL:
                case EVRALIX.EFDC.Parameters.SED1:
                case EVRALIX.EFDC.Parameters.SED2:
                case EVRALIX.EFDC.Parameters.SED3:
                case EVRALIX.EFDC.Parameters.SAND1:
                case EVRALIX.EFDC.Parameters.SAND2:
                case EVRALIX.EFDC.Parameters.SAND3:
                case EVRALIX.EFDC.Parameters.TSS:
                case EVRALIX.EFDC.Parameters.SESSIONUSED1:
                case EVRALIX.EFDC.Parameters.SESSIONUSED2:
                    if (m_model.NSXD > 0 && m_model.SedimentModule != null)
                    {
                        this.cboParameter.DataSource = m_model.SedimentModule.Classes;
                        this.cboParameter.Enabled = true;
                    }
                    break;
                case EVRALIX.EFDC.Parameters.Toxics:
                    if (m_model.NTOX > 0 && m_model.ToxicModule != null)
                    {
                        this.cboParameter.DataSource = m_model.ToxicModule.Classes;
                        this.cboParameter.Enabled = true;
                    }
                    break;
                case EVRALIX.EFDC.Parameters.Dye:
                    if (m_model.NDYE > 0 && m_model.DyeModule != null)
                    {
                        this.cboParameter.DataSource = m_model.DyeModule.Classes;
                        this.cboParameter.Enabled = true;
                    }
                    break;
                case EVRALIX.EFDC.Parameters.SED:
                    if (m_model.NSED > 0 && m_model.SedimentModule != null)
                    {
                        this.cboParameter.DataSource = m_model.SedimentModule.Classes.Take(m_model.NSED).ToList();
                        this.cboParameter.Enabled = true;
                    }
                    break;
                case EVRALIX.EFDC.Parameters.SND:
                    if (m_model.NSND > 0 && m_model.SedimentModule != null)
                    {
                        this.cboParameter.DataSource = m_model.SedimentModule.Classes.Skip(m_model.NSED).ToList();
                        this.cboParameter.Enabled = true;
                    }
                    break;
                case EVRALIX.EFDC.Parameters.WaterQuality:
                    if (m_model.WQModule != null && m_model.WQModule.NWQV > 0)
                    {
                        List<EVRALIX.EFDC.Parameter.Parameter> quatities = m_model.Parameters.GetQuatities(EVRALIX.EFDC.Group.WaterQuality, EVRALIX.EFDC.Parameter.Parameter.VIEW_2DH, false, false, false);
                        this.cboParameter.DataSource = quatities;
                        this.cboParameter.SelectedIndex = quatities.FindIndex(delegate (EVRALIX.EFDC.Parameter.Parameter a)
                        {
                            return a.ID == EVRALIX.EFDC.Parameters.QCTL2;
                        });
                        this.cboParameter.Enabled = true;
                    }
                    break;
                default:
                    break;
            }

            chkTotal.Visible = cboParameter.Enabled;
            chkTotal.Checked = cboParameter.Enabled ? false : true;
            if (parameter.ID == EVRALIX.EFDC.Parameters.WaterQuality)
                chkTotal.Visible = false;
        }

        private void rdoAll_CheckedChanged(object sender, EventArgs e)
        {
            this.txtBegin.Enabled = !this.rdoAll.Checked;

            this.txtEnd.Enabled = this.rdoSpan.Checked;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "Text File (*.txt)|*.txt|All Files (*.*)|*.*";
                dialog.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    this.txtFileName.Text = dialog.FileName;
                    EVRALIX.FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(dialog.FileName));
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Open", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void addFluxTimeSeries(EVRALIX.EFDC.Station s, BeltaVia chart, EVRALIX.EFDC.TimeSeriesData p, string desc)
        {
            if (p == null || p.Data.Count == 0)
                return;

            EFDCChart myChart = (EFDCChart)chart;

            EFDCSeries series = new EFDCSeries(myChart);
            series.Title = p.Name;

            Units[] yUnits = null;

            switch (s.Parameter.ID)
            {
                case EVRALIX.EFDC.Parameters.WaterDepth:
                    yUnits = new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
                    break;
                case EVRALIX.EFDC.Parameters.Temperature:
                    yUnits = new Units[] { new UnitPowerKiloJoulePerSec(), new UnitPowerKiloJoulePerSec() };
                    break;
                default:
                    yUnits = new Units[] { new UnitMassFluxGramPerSec(), new UnitMassFluxGramPerSec() };
                    break;
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            if (s.Parameter != null && series.YAxis != null)
            {
                if (p.Type == 0)
                {
                    yUnits = new Units[] { new UnitFlowCubicMeterPerSecond(), new UnitFlowCubicFootPerSecond() };
                    series.YAxis = new ChartAxis(myChart, DockStyle.Left, true, "Flux", yUnits);
                    series.YDockType = System.Windows.Forms.DockStyle.Left;
                }
                else if (p.Type == 1)
                {
                    series.YAxis = new ChartAxis(myChart, DockStyle.Left, true, p.Name, yUnits);
                    series.YDockType = System.Windows.Forms.DockStyle.Left;
                }
                else if (p.Type == 2)
                {
                    series.YAxis = new ChartAxis(myChart, DockStyle.Right, true, p.Name, s.Parameter.Units);
                    series.YDockType = System.Windows.Forms.DockStyle.Right;
                }
                else
                    series.YAxis.Title.Text = s.Parameter.Name;
            }
            series.Points.Clear();
            for (int i = 0; i < p.Data.Count; i++)
            {
                series.Add(p.Data[i].X, p.Data[i].Y);
            }

            myChart.Add(series);
        }

        private void btnPlot_Click(object sender, EventArgs e)
        {
            PlotData(false);
        }

        private void PlotData(bool exportData)
        {
            if (this.m_model == null)
            {
                MessageBox.Show("No model available.");
                return;
            }
            string file = txtFileName.Text.Trim();
            if (!System.IO.File.Exists(file))
            {
                MessageBox.Show("Please select a file.");
                return;
            }
            int direction = 0;
            if (rdoBoth.Checked)
                direction = 3;
            else if (rdoInflow.Checked)
                direction = 1;
            else if (rdoOutflow.Checked)
                direction = 2;
            else if (rdoNet.Checked)
                direction = 0;

            int boxflag = 0;
            if (rdoAll.Checked)
                boxflag = 0;
            else if (rdoSpan.Checked)
                boxflag = 1;
            else if (rdoSingle.Checked)
                boxflag = 2;

            EVRALIX.CommonLib.SaveSetting("Flux Tool File", file);
            EVRALIX.CommonLib.SaveSetting("Flux Tool Parameter", this.cboParameter.SelectedIndex.ToString());
            EVRALIX.CommonLib.SaveSetting("Flux Tool Quantity", this.cboOptions.SelectedIndex.ToString());
            EVRALIX.CommonLib.SaveSetting("Flux Tool Direction", direction.ToString());
            EVRALIX.CommonLib.SaveSetting("Flux Tool Duration", boxflag.ToString());
            EVRALIX.CommonLib.SaveSetting("Flux Tool Begin", this.txtBegin.Text);
            EVRALIX.CommonLib.SaveSetting("Flux Tool End", this.txtEnd.Text);

            double timebegin = this.m_model.Timing.TBEGIN;
            double timeend = this.m_model.Timing.TEND;
            if (this.rdoSpan.Checked)
            {
                timebegin = Utilities.ParseDbl(this.txtBegin.Text, timebegin);
                timeend = Utilities.ParseDbl(this.txtEnd.Text, timeend);
            }
            else if (this.rdoSingle.Checked)
            {
                timebegin = Utilities.ParseDbl(this.txtBegin.Text, timebegin);
                timeend = timebegin;
            }

            EVRALIX.ComboboxItem citem = cboOptions.SelectedItem as EVRALIX.ComboboxItem;
            if (citem == null)
            {
                MessageBox.Show("No parameter available.");
                return;
            }

            EVRALIX.EFDC.Parameter.Parameter parameter = citem.Value as EVRALIX.EFDC.Parameter.Parameter;
            string sDesc = parameter.Desc;
            int cell = 0;

            switch(parameter.ID)
            {
                case EVRALIX.EFDC.Parameters.COHESIVE_TOTAL:
                case EVRALIX.EFDC.Parameters.NONCOHESIVE_TOTAL:
                case EVRALIX.EFDC.Parameters.SED1:
                case EVRALIX.EFDC.Parameters.SED2:
                case EVRALIX.EFDC.Parameters.SED3:
                case EVRALIX.EFDC.Parameters.SAND1:
                case EVRALIX.EFDC.Parameters.SAND2:
                case EVRALIX.EFDC.Parameters.SAND3:
                case EVRALIX.EFDC.Parameters.TSS:
                case EVRALIX.EFDC.Parameters.SESSIONUSED1:
                case EVRALIX.EFDC.Parameters.SESSIONUSED2:
                    if (!this.chkTotal.Checked && m_model.NSXD > 0 && m_model.SedimentModule != null)
                    {
                        sDesc = m_model.SedimentModule.Classes[cboParameter.SelectedIndex].Name;
                        cell = cboParameter.SelectedIndex + 1;
                    }
                    break;
                case EVRALIX.EFDC.Parameters.Toxics:
                    if (!this.chkTotal.Checked && m_model.NTOX > 0 && m_model.ToxicModule != null)
                    {
                        sDesc = m_model.ToxicModule.Classes[cboParameter.SelectedIndex].Name;
                        cell = cboParameter.SelectedIndex + 1;
                    }
                    break;
                case EVRALIX.EFDC.Parameters.Dye:
                    if (!this.chkTotal.Checked && m_model.NDYE > 0 && m_model.DyeModule != null)
                    {
                        sDesc = m_model.DyeModule.Classes[cboParameter.SelectedIndex].Name;
                        cell = cboParameter.SelectedIndex + 1;
                    }
                    break;
                case EVRALIX.EFDC.Parameters.SED:
                    if (!this.chkTotal.Checked && m_model.NSED > 0 && m_model.SedimentModule != null)
                    {
                        sDesc = m_model.SedimentModule.Classes[cboParameter.SelectedIndex].Name;
                        cell = cboParameter.SelectedIndex + 1;
                    }
                    break;
                case EVRALIX.EFDC.Parameters.SND:
                    if (!this.chkTotal.Checked && m_model.NSND > 0 && m_model.SedimentModule != null)
                    {
                        sDesc = m_model.SedimentModule.Classes[cboParameter.SelectedIndex + m_model.NSED].Name;
                        cell = cboParameter.SelectedIndex + 1 + m_model.NSED;
                    }
                    break;
                case EVRALIX.EFDC.Parameters.WaterQuality:
                    if (m_model.WQModule != null && m_model.WQModule.NWQV > 0 && this.cboParameter.SelectedItem is EVRALIX.EFDC.Parameter.WaterQuality)
                    {
                        parameter = this.cboParameter.SelectedItem as EVRALIX.EFDC.Parameter.WaterQuality;
                        sDesc = parameter.Name;
                    }
                    break;
                default:
                    break;
            }

            if (m_model.Results.Times == null)
                m_model.Results.ReadTimes(false, null);

            int boxbegin = m_model.Results.TimeIndex(timebegin, -1);
            int boxend = m_model.Results.TimeIndex(timeend, -1);
            double[] timescales = m_model.Results.Times;

            if (timescales == null || timescales.Length == 0)
            {
                MessageBox.Show("No time available.");
                return;
            }

            string message="";
            EVRALIX.EFDC.Station result = new EVRALIX.EFDC.Station(0);
            result.FXLine = file;
            result.ClsID = cell;
            result.Parameter = parameter;
            result.FluxTool(m_model, direction, timescales, boxbegin, boxend, exportData, ref message, -1, m_diag, sDesc);

            if (result.FluxData == null || result.FluxData.Count == 0)
            {
                MessageBox.Show("No data avaliable.");
                return;
            }
            if (exportData)
            {
                MessageBox.Show(message, "Export");
                return;
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;

            EVRALIX.frmPlotTS frmResult = new EVRALIX.frmPlotTS(this, this.m_model);
            if (m_parent is frmMain)
                frmResult.OnToggleJulianDates += ((frmMain)m_parent).OnToggleJulianDates;
            EFDCChart chart = frmResult.EFDC_Chart;
            if (m_parent is frmMain)
                chart.PrePaint += new System.EventHandler<System.Windows.Forms.PaintEventArgs>(((frmMain)m_parent).DrawWaterMark);

            chart.BottomAxis = new ChartAxis(chart, DockStyle.Bottom, true, "Date", new Units[] { new UnitTimeDay(), new UnitTimeDay() });
            chart.BottomAxis.UnitSystem = m_model.Units;
            chart.isFluxTool = true;

            if (result.FluxData != null)
            {
                foreach (EVRALIX.EFDC.TimeSeriesData s in result.FluxData)
                    this.addFluxTimeSeries(result, chart, s, parameter.Desc);
            }

            frmResult.UpdateAxis(true, false);

            if (result.Parameter.Output is EVRALIX.EFDC.OutputWC || result.Parameter.Output is EVRALIX.EFDC.OutputWQ)
            {
                chart.LeftAxis.Units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
                chart.LeftAxis.Title.Text = string.Format("Flux ({0})", new UnitFlowCubicMeterPerSecond().AsPrefix());
            }
            chart.RightAxis.Title.Text = sDesc;
            
            frmResult.EFDC_Chart.MainTitle.Text = this.m_model.Title;
            frmResult.EFDC_Chart.SubTitle.Visible = false;

            EVRALIX.Utilities.SetControlCenter(this, frmResult);
            try
            {
                frmResult.ShowDialog();
            }
            finally
            {
                frmResult.Dispose();
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            PlotData(true);
        }

        public void WriteIniFile(StreamWriter fo, string Section)
        {
            fo.WriteLine("[{0}]", Section);
            EVRALIX.IniWriter.WriteControl(fo, "FORM", this);
        }

        public void ReadIniFile(IniFile fi, string Section, bool isLocation = true, bool isShow = true)
        {
            string RootSection = "FORM";
            fi.ReadControl(this, Section, RootSection + ".", isLocation, isShow);
        }

        private void frmFluxTools_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
            e.Cancel = true;
        }

        private void frmFluxTools_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
        {
            Control ctrl = (Control)sender;

            CommonLib.ShowHelp(this);

            e.Handled = true;
        }

        private void chkTotal_CheckedChanged(object sender, EventArgs e)
        {
            this.cboParameter.Enabled = !this.chkTotal.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkTotal = new System.Windows.Forms.CheckBox();
            this.rdoNet = new System.Windows.Forms.RadioButton();
            this.rdoOutflow = new System.Windows.Forms.RadioButton();
            this.rdoInflow = new System.Windows.Forms.RadioButton();
            this.rdoBoth = new System.Windows.Forms.RadioButton();
            this.cboParameter = new System.Windows.Forms.ComboBox();
            this.lblParameter = new System.Windows.Forms.Label();
            this.cboOptions = new System.Windows.Forms.ComboBox();
            this.lblOptions = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPlot = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdoSingle = new System.Windows.Forms.RadioButton();
            this.rdoSpan = new System.Windows.Forms.RadioButton();
            this.rdoAll = new System.Windows.Forms.RadioButton();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.lblEnd = new System.Windows.Forms.Label();
            this.txtBegin = new System.Windows.Forms.TextBox();
            this.lblBegin = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.btnExport = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkTotal);
            this.groupBox1.Controls.Add(this.rdoNet);
            this.groupBox1.Controls.Add(this.rdoOutflow);
            this.groupBox1.Controls.Add(this.rdoInflow);
            this.groupBox1.Controls.Add(this.rdoBoth);
            this.groupBox1.Controls.Add(this.cboParameter);
            this.groupBox1.Controls.Add(this.lblParameter);
            this.groupBox1.Controls.Add(this.cboOptions);
            this.groupBox1.Controls.Add(this.lblOptions);
            this.groupBox1.Location = new System.Drawing.Point(3, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(426, 95);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // chkTotal
            // 
            this.chkTotal.AutoSize = true;
            this.chkTotal.Location = new System.Drawing.Point(263, 46);
            this.chkTotal.Name = "chkTotal";
            this.chkTotal.Size = new System.Drawing.Size(50, 17);
            this.chkTotal.TabIndex = 7;
            this.chkTotal.Text = "Total";
            this.chkTotal.UseVisualStyleBackColor = true;
            this.chkTotal.CheckedChanged += new System.EventHandler(this.chkTotal_CheckedChanged);
            // 
            // rdoNet
            // 
            this.rdoNet.AutoSize = true;
            this.rdoNet.Location = new System.Drawing.Point(328, 72);
            this.rdoNet.Name = "rdoNet";
            this.rdoNet.Size = new System.Drawing.Size(74, 17);
            this.rdoNet.TabIndex = 6;
            this.rdoNet.Text = "Net Flux";
            this.rdoNet.UseVisualStyleBackColor = true;
            // 
            // rdoOutflow
            // 
            this.rdoOutflow.AutoSize = true;
            this.rdoOutflow.Location = new System.Drawing.Point(222, 72);
            this.rdoOutflow.Name = "rdoOutflow";
            this.rdoOutflow.Size = new System.Drawing.Size(75, 17);
            this.rdoOutflow.TabIndex = 6;
            this.rdoOutflow.Text = "Outflow";
            this.rdoOutflow.UseVisualStyleBackColor = true;
            // 
            // rdoInflow
            // 
            this.rdoInflow.AutoSize = true;
            this.rdoInflow.Location = new System.Drawing.Point(126, 72);
            this.rdoInflow.Name = "rdoInflow";
            this.rdoInflow.Size = new System.Drawing.Size(73, 17);
            this.rdoInflow.TabIndex = 6;
            this.rdoInflow.Text = "Inflow";
            this.rdoInflow.UseVisualStyleBackColor = true;
            // 
            // rdoBoth
            // 
            this.rdoBoth.AutoSize = true;
            this.rdoBoth.Checked = true;
            this.rdoBoth.Location = new System.Drawing.Point(9, 72);
            this.rdoBoth.Name = "rdoBoth";
            this.rdoBoth.Size = new System.Drawing.Size(95, 17);
            this.rdoBoth.TabIndex = 6;
            this.rdoBoth.TabStop = true;
            this.rdoBoth.Text = "Both";
            this.rdoBoth.UseVisualStyleBackColor = true;
            // 
            // cboParameter
            // 
            this.cboParameter.Enabled = false;
            this.cboParameter.FormattingEnabled = true;
            this.cboParameter.Location = new System.Drawing.Point(84, 44);
            this.cboParameter.Name = "cboParameter";
            this.cboParameter.Size = new System.Drawing.Size(170, 21);
            this.cboParameter.TabIndex = 4;
            // 
            // lblParameter
            // 
            this.lblParameter.Location = new System.Drawing.Point(19, 44);
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Size = new System.Drawing.Size(67, 20);
            this.lblParameter.TabIndex = 3;
            this.lblParameter.Text = "Parameter:";
            this.lblParameter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboOptions
            // 
            this.cboOptions.FormattingEnabled = true;
            this.cboOptions.Location = new System.Drawing.Point(84, 18);
            this.cboOptions.Name = "cboOptions";
            this.cboOptions.Size = new System.Drawing.Size(263, 21);
            this.cboOptions.TabIndex = 2;
            this.cboOptions.SelectedIndexChanged += new System.EventHandler(this.cboOptions_SelectedIndexChanged);
            // 
            // lblOptions
            // 
            this.lblOptions.Location = new System.Drawing.Point(9, 18);
            this.lblOptions.Name = "lblOptions";
            this.lblOptions.Size = new System.Drawing.Size(77, 20);
            this.lblOptions.TabIndex = 1;
            this.lblOptions.Text = "Quantity:";
            this.lblOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(435, 128);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnPlot
            // 
            this.btnPlot.Location = new System.Drawing.Point(435, 90);
            this.btnPlot.Name = "btnPlot";
            this.btnPlot.Size = new System.Drawing.Size(75, 23);
            this.btnPlot.TabIndex = 7;
            this.btnPlot.Text = "Plot";
            this.btnPlot.UseVisualStyleBackColor = true;
            this.btnPlot.Click += new System.EventHandler(this.btnPlot_Click);
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(87, 12);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(263, 20);
            this.txtFileName.TabIndex = 2;
            // 
            // lblFile
            // 
            this.lblFile.Location = new System.Drawing.Point(1, 12);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(86, 20);
            this.lblFile.TabIndex = 1;
            this.lblFile.Text = "Flux Line File:";
            this.lblFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(435, 12);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 3;
            this.btnOpen.Text = "Browse";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdoSingle);
            this.groupBox2.Controls.Add(this.rdoSpan);
            this.groupBox2.Controls.Add(this.rdoAll);
            this.groupBox2.Controls.Add(this.txtEnd);
            this.groupBox2.Controls.Add(this.lblEnd);
            this.groupBox2.Controls.Add(this.txtBegin);
            this.groupBox2.Controls.Add(this.lblBegin);
            this.groupBox2.Location = new System.Drawing.Point(3, 140);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(354, 77);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Duration";
            // 
            // rdoSingle
            // 
            this.rdoSingle.AutoSize = true;
            this.rdoSingle.Location = new System.Drawing.Point(238, 19);
            this.rdoSingle.Name = "rdoSingle";
            this.rdoSingle.Size = new System.Drawing.Size(70, 17);
            this.rdoSingle.TabIndex = 3;
            this.rdoSingle.Text = "Single";
            this.rdoSingle.UseVisualStyleBackColor = true;
            this.rdoSingle.Visible = false;
            this.rdoSingle.CheckedChanged += new System.EventHandler(this.rdoAll_CheckedChanged);
            // 
            // rdoSpan
            // 
            this.rdoSpan.AutoSize = true;
            this.rdoSpan.Location = new System.Drawing.Point(123, 19);
            this.rdoSpan.Name = "rdoSpan";
            this.rdoSpan.Size = new System.Drawing.Size(83, 17);
            this.rdoSpan.TabIndex = 2;
            this.rdoSpan.Text = "Time Span";
            this.rdoSpan.UseVisualStyleBackColor = true;
            this.rdoSpan.CheckedChanged += new System.EventHandler(this.rdoAll_CheckedChanged);
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Checked = true;
            this.rdoAll.Location = new System.Drawing.Point(14, 19);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(84, 17);
            this.rdoAll.TabIndex = 1;
            this.rdoAll.TabStop = true;
            this.rdoAll.Text = "All Times";
            this.rdoAll.UseVisualStyleBackColor = true;
            this.rdoAll.CheckedChanged += new System.EventHandler(this.rdoAll_CheckedChanged);
            // 
            // txtEnd
            // 
            this.txtEnd.Enabled = false;
            this.txtEnd.Location = new System.Drawing.Point(240, 41);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(107, 20);
            this.txtEnd.TabIndex = 7;
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point(197, 41);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(37, 20);
            this.lblEnd.TabIndex = 6;
            this.lblEnd.Text = "End:";
            this.lblEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBegin
            // 
            this.txtBegin.Enabled = false;
            this.txtBegin.Location = new System.Drawing.Point(84, 41);
            this.txtBegin.Name = "txtBegin";
            this.txtBegin.Size = new System.Drawing.Size(107, 20);
            this.txtBegin.TabIndex = 5;
            // 
            // lblBegin
            // 
            this.lblBegin.Location = new System.Drawing.Point(9, 41);
            this.lblBegin.Name = "lblBegin";
            this.lblBegin.Size = new System.Drawing.Size(77, 20);
            this.lblBegin.TabIndex = 4;
            this.lblBegin.Text = "Begin:";
            this.lblBegin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 223);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(522, 23);
            this.statusStrip1.TabIndex = 58;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 18);
            this.toolStripStatusLabel1.Text = "Status:";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(283, 18);
            this.toolStripStatusLabel2.Spring = true;
            this.toolStripStatusLabel2.Text = "Ready";
            this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(180, 17);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(435, 58);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // frmFluxTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 246);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnPlot);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFluxTools";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Flux Tools";
            this.Text = "Flux Tools";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmFluxTools_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmFluxTools_HelpRequested);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnPlot;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Label lblOptions;
        private System.Windows.Forms.ComboBox cboOptions;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdoSingle;
        private System.Windows.Forms.RadioButton rdoSpan;
        private System.Windows.Forms.RadioButton rdoAll;
        private System.Windows.Forms.TextBox txtEnd;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.TextBox txtBegin;
        private System.Windows.Forms.Label lblBegin;
        private System.Windows.Forms.ComboBox cboParameter;
        private System.Windows.Forms.Label lblParameter;
        private System.Windows.Forms.RadioButton rdoNet;
        private System.Windows.Forms.RadioButton rdoOutflow;
        private System.Windows.Forms.RadioButton rdoInflow;
        private System.Windows.Forms.RadioButton rdoBoth;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.CheckBox chkTotal;

        private delegate void ParameterHandler(EVRALIX.EFDC.Parameters id);
    }
}
