using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The habitat form's layout (frmHabitat.Designer.cs is another dialog's: DSS/CSV habitat file input):
    /// the controls frmHabitat.cs declares, in a plain flow on each tab, and the parameter lists it fills.
    /// </summary>
    public partial class frmHabitat
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            FormLayout.CreateControls(this);
            this.toolTip = new ToolTip(this.components);

            FormLayout.Flow(grpEditExtremes, lblEditExtreme, cboEditExtreme, lblEditRegion, cboEditRegion, lblEditLayer, tbEditLayer, btnEditLayer,
                tbEditCell, lblEditOutput, tbEditOutput, btnEditOutput);
            FormLayout.Flow(grpEditTimes, chkEditAllTimes, lblEditStartTime, tbEditStartTime, tbEditStartDate, lblEditEndTime, tbEditEndTime, tbEditEndDate, btnEditTimes);
            FormLayout.Flow(tpHabitatEdit, lblEditRunName, tbEditRunName, lblHCLSettings, tbHCLSettings,
                lblEditParameter1, cboEditParameter1, chkEditParameter1, tbEditLimit1, tbEditLimit2, tbEditLimit3,
                lblEditParameter2, cboEditParameter2, chkEditParameter2, tbEditLimit4, tbEditLimit5, tbEditLimit6,
                lblEditParameter3, cboEditParameter3, chkEditParameter3, tbEditLimit7, tbEditLimit8, tbEditLimit9,
                lblEditParameter4, cboEditParameter4, chkEditParameter4, tbEditLimit10, tbEditLimit11, tbEditLimit12,
                lblEditParameter5, cboEditParameter5, chkEditParameter5, tbEditLimit13, tbEditLimit14, tbEditLimit15,
                lblEditLimits, grpEditTimes, grpEditExtremes, btnEditAction1, btnEditAction2, btnEditAction3);

            FormLayout.Flow(grpDevelExtremes, lblDevelResult, cboDevelResult, lblDevelLayer, tbDevelLayer, btnDevelLayer, tbDevelOutput, btnDevelOutput);
            FormLayout.Flow(grpDevelTimes, lblDevelStartTime, tbDevelStartTime, tbDevelStartDate, lblDevelEndTime, tbDevelEndTime, tbDevelEndDate, btnDevelTimes);
            FormLayout.Flow(grpDevelRun, lblHabitatRun, tbHabitatRun, bCalcHabitat, btnDevelRun);
            FormLayout.Flow(tpHabitatDevel, lblRunName, tbRunName, lblHSCSettings, tbHSCSettings, lblDevelFile, tbDevelFile,
                lblDevelParameter1, cboDevelParameter1, chkDevelParameter1, tbDevelLimit1, tbDevelLimit2,
                lblDevelParameter2, cboDevelParameter2, chkDevelParameter2, tbDevelLimit3, tbDevelLimit4,
                lblDevelParameter3, cboDevelParameter3, chkDevelParameter3, tbDevelLimit5, tbDevelLimit6,
                lblDevelParameter4, cboDevelParameter4, chkDevelParameter4, tbDevelLimit7, tbDevelLimit8,
                lblDevelParameter5, cboDevelParameter5, chkDevelParameter5, tbDevelLimit9, tbDevelLimit10,
                lblDevelLimits, tbHSILine, bReadHSI, bDeleteHSCLine, grpDevelTimes, grpDevelExtremes, grpDevelRun,
                btnDevelAction1, btnDevelAction2, btnDevelAction3, btnDevelAction4, btnDevelAction5, btnDevelAction6, btnDevelAction7, btnDevelAction8);
            foreach (GroupBox g in new[] { grpEditExtremes, grpEditTimes, grpDevelExtremes, grpDevelTimes, grpDevelRun })
                g.Size = new Size(360, 150);

            FormLayout.Flow(pnlTop, lblFile1, tbFile1, btnFile1, lblFile2, tbFile2, btnFile2);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Height = 60;
            tcHabitat.TabPages.AddRange(new[] { tpHabitatEdit, tpHabitatDevel });
            tcHabitat.Dock = DockStyle.Fill;
            pnlMain.Controls.Add(tcHabitat);
            pnlMain.Dock = DockStyle.Fill;
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Click += (sender, e) => SaveHabitat(tcHabitat.TabPages.Contains(tpHabitatEdit));
            FormLayout.Flow(pnlBottom, btnOK, btnCancel).FlowDirection = FlowDirection.RightToLeft;
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Height = 36;
            statusStrip.Items.AddRange(new ToolStripItem[] { tsslStatus, tsslMessage, tspbProgress });

            foreach (Control c in new Control[] { tpHabitatEdit, tpHabitatDevel, pnlTop, pnlBottom })
                foreach (Control box in c.Controls[0].Controls)
                    SetText(box);
            tpHabitatEdit.Text = "Critical Limits";
            tpHabitatDevel.Text = "Habitat Suitability";
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(800, 600);
            this.Controls.AddRange(new Control[] { pnlMain, pnlTop, pnlBottom, statusStrip });
            this.Text = "Habitat";
            LayoutPieces();
        }

        /// <summary>A label, button, check box or group box with no text shows its name less the type prefix.</summary>
        private static void SetText(Control c)
        {
            if ((c is Label || c is ButtonBase || c is GroupBox) && c.Text == "")
                c.Text = c.Name.Substring(c.Name.StartsWith("b") && !c.Name.StartsWith("btn") ? 1 : 3);
            if (c is GroupBox)
                foreach (Control box in c.Controls[0].Controls)
                    SetText(box);
        }

        /// <summary>
        /// Fills one parameter slot: a blank entry, then the habitat parameters (DEPTH first, so index 1
        /// is depth), and selects the slot's stored parameter (the HSC curves for development, else the
        /// critical limits).
        /// </summary>
        private void cbParameter(ComboBox combo, int index, bool isDevelopment)
        {
            combo.Items.Clear();
            combo.Items.AddRange(new object[] { "", "DEPTH", "VELOCITY", "SALINITY", "TEMPERATURE", "WQWC", "SEDERO" });
            EVRALIX.EFDC.HabitatType[] stored = isDevelopment ? modHabitat.HabHSC : modHabitat.HabitatCriteria;
            combo.SelectedIndex = (stored != null && index < stored.Length && stored[index] != null) ? Math.Max(0, combo.FindString(stored[index].Desc ?? "")) : 0;
        }

        /// <summary>Stores the shown tab's run name and time window, and both settings files, in the habitat module.</summary>
        private void SaveHabitat(bool edit)
        {
            modHabitat.HabitatRun = (edit ? tbEditRunName : tbRunName).Text;
            modHabitat.HabStart = Utilities.ParseDbl((edit ? tbEditStartTime : tbDevelStartTime).Text, modHabitat.HabStart, "");
            modHabitat.HabEnd = Utilities.ParseDbl((edit ? tbEditEndTime : tbDevelEndTime).Text, modHabitat.HabEnd, "");
            modHabitat.HSCSettings = tbHSCSettings.Text;
            modHabitat.HCLSettings = tbHCLSettings.Text;
        }

        /// <summary>Development tab: a slot is checked when a parameter is chosen in it.</summary>
        private void SetHabitatControlsByDefault()
        {
            CheckBox[] checks = { chkDevelParameter1, chkDevelParameter2, chkDevelParameter3, chkDevelParameter4, chkDevelParameter5 };
            ComboBox[] combos = { cboDevelParameter1, cboDevelParameter2, cboDevelParameter3, cboDevelParameter4, cboDevelParameter5 };
            for (int i = 0; i < 5; i++)
                checks[i].Checked = combos[i].SelectedIndex > 0;
        }

        /// <summary>Critical limits tab: a slot is checked when a parameter is chosen in it; all times by default.</summary>
        private void SetHabitatControls2ByDefault()
        {
            CheckBox[] checks = { chkEditParameter1, chkEditParameter2, chkEditParameter3, chkEditParameter4, chkEditParameter5 };
            ComboBox[] combos = { cboEditParameter1, cboEditParameter2, cboEditParameter3, cboEditParameter4, cboEditParameter5 };
            for (int i = 0; i < 5; i++)
                checks[i].Checked = combos[i].SelectedIndex > 0;
            chkEditAllTimes.Checked = true;
        }

        #region The pieces' controls and data (frmHabitat.VariableSelection .. .HabitatGrid) ==============================================

        // critical limits (frmHabitat.VariableSelection/.CriteriaFiles): per slot the parameter, its value range, layer, durations and show check
        private TabControl tcMain;
        private TabPage tpHabitatFiles, tabTVS, tabHSC, tabMaps;
        private GroupBox grpCriteria, groupBox14, grpHSIAlgorithm, grpMaps;
        private ComboBox cmbCriteria1, cmbCriteria2, cmbCriteria3, cmbCriteria4, cmbCriteria5;
        private TextBox txtCrit1VMin, txtCrit2VMin, txtCrit3VMin, txtCrit4VMin, txtCrit5VMin;
        private TextBox txtCrit1VMax, txtCrit2VMax, txtCrit3VMax, txtCrit4VMax, txtCrit5VMax;
        private TextBox txtCrit1Layer, txtCrit2Layer, txtCrit3Layer, txtCrit4Layer, txtCrit5Layer;
        private TextBox txtCriteria1, txtCriteria2, txtCriteria3, txtCriteria4, txtCriteria5;
        private TextBox txtCrit1Durations, txtCrit2Durations, txtCrit3Durations, txtCrit4Durations, txtCrit5Durations;
        private CheckBox chkCriteria1, chkCrit2Values, chkCrit3Values, chkCrit4Values, chkCrit5Values;
        private Button cmdCriteria1Edit, cmdCriteria2Edit, cmdCriteria3Edit, cmdCriteria4Edit, cmdCriteria5Edit;
        private TextBox txtCritHabStart, txtCritHabStartDate, txtCritHabEnd, txtCritHabEndDate, txtCritHabTitle, txtCritIndexFile, txtCritSubdomain;
        private ComboBox cboCritAvg;
        private Button cmdReadHCL, cmdSaveHCL, btnModelFile, btnLoadMap;

        // habitat suitability curves (frmHabitat.VariableSelection/.HabitatIndex): per slot the parameter, its curve, layers and show check
        private ComboBox cmbParameter1, cmbParameter2, cmbParameter3, cmbParameter4, cmbParameter5;
        private TextBox txtParameter1HSC, txtParameter2HSC, txtparameter3HSC, txtParameter4HSC, txtParameter5HSC;
        private TextBox txtParameter1HSCDegs, txtParameter2HSCDegs, txtrParameter3HSCDegs, txtParameter4HSCDegs, txtParameter5HSCDegs;
        private CheckBox chkParameter1, chkParameter2, chkParameter3, chkParameter4, chkParameter5;
        private TextBox txtTVS, txtHabStart, txtHabEnd, txtHabTitle, txtHabSubdomain, txtHabIndexFile, m_txtTimeValuedStart, txtHSIOutput;
        private ComboBox cboHabAvg, comboBox9, comboBox8, comboBoxTgtFileType, comboBox7, comboBox3;
        private CheckBox cbAvgIndex, cbAvgIndex2;
        private RadioButton PresentHV, AuthorHV, AddHV, MinHV, MultHV;
        private ListBox listBox1;
        private Label label36, label34, label38, label27, lblUpdatePlot;
        private TextBox textBox7, textBox8, textBox10, LastFound, Kmax2, Power, SaveHabButton, txtOverlayFile, txtWorkingFile;
        private Panel panel1, HSIChart;
        private ProgressBar Progbar1, progHabitatCalc;
        private Button cmdReadHSC, cmdSaveHSC, HSISetV2, RunSeries, btnOverlay, btnWorkingFile;
        private ToolTip cmd_tip;

        // habitat maps and series (frmHabitat.Plots/.HabitatMap/.HabitatGrid)
        private TextBox txtMapStart, txtMapEnd, txtMapDate, txtCellNumber, txtDepthZFile, txtHabGrdFile, txtThresholdConcentrations, txtHabMapOutFile, txtScale;
        private CheckBox chkCompleteMap;
        private Button btnLoadManning, btnFileOpenHabGrd, btnEditThresholdConcentrations, btnHabMapOut, btnHabitatCalc, btnPlotHabitatGrd,
            btnCompute, Forward, btnPlotdTdz, btnPlotVolume, btnPlotDO, btnPlotChlAArea, btnGenHSImages, btnMapAdj;

        /// <summary>Which list the parameter slots show: CriticalLimitsTimeSeries, or HabitatSuitabilityAnalysis (with depth).</summary>
        private MainMenuItems m_sims = MainMenuItems.CriticalLimitsTimeSeries;

        // the HSI run (frmHabitat.HabitatIndex): its cells, times and per-step results
        private int Max_Layer, iRecords, HSISeriesCnt;
        private double HSIStartTime, HSIEndTime;
        private double[] HSITimes, HSIAreaIndex, HSIVolume, HSIVelocity, HSIVolumeIndex, HSIAvgIndex, VDataCell;
        private float[] Interps;
        private bool[] HabRAvgV = new bool[2];

        // the habitat map run and files (frmHabitat.Plots/.HabitatMap/.HabitatGrid): times, per-step sums and per-cell series
        private int m_nSteps, m_nCells, m_criterionIndex, m_cellNumber;
        private double m_mapStartTime, m_mapEndTime;
        private bool m_completeMap;
        private double[] m_resultTimes, m_stepArea, m_stepMeanCriteria, m_stepVolume, m_stepHabitatMean, c1RYqcC7kr, m_stepWeight, m_cellCriteria;
        private double[][] m_profileValues, m_profileTimes, m_profileCriteria;
        private List<int> m_cellIndices;
        private List<TimeSeriesData> m_cellSeries;
        private List<Point3D> m_thresholdPoints;

        /// <summary>
        /// Places the pieces' controls on a page of their own (critical limits, habitat suitability curves,
        /// habitat maps), names those the pieces look up by name, and wires the handlers the pieces define.
        /// </summary>
        private void LayoutPieces()
        {
            cmd_tip = new ToolTip(components);
            ComboBox[] criteria = { cmbCriteria1, cmbCriteria2, cmbCriteria3, cmbCriteria4, cmbCriteria5 };
            TextBox[] vMin = { txtCrit1VMin, txtCrit2VMin, txtCrit3VMin, txtCrit4VMin, txtCrit5VMin };
            TextBox[] vMax = { txtCrit1VMax, txtCrit2VMax, txtCrit3VMax, txtCrit4VMax, txtCrit5VMax };
            TextBox[] layer = { txtCrit1Layer, txtCrit2Layer, txtCrit3Layer, txtCrit4Layer, txtCrit5Layer };
            TextBox[] values = { txtCriteria1, txtCriteria2, txtCriteria3, txtCriteria4, txtCriteria5 };
            TextBox[] durations = { txtCrit1Durations, txtCrit2Durations, txtCrit3Durations, txtCrit4Durations, txtCrit5Durations };
            CheckBox[] show = { chkCriteria1, chkCrit2Values, chkCrit3Values, chkCrit4Values, chkCrit5Values };
            Button[] edit = { cmdCriteria1Edit, cmdCriteria2Edit, cmdCriteria3Edit, cmdCriteria4Edit, cmdCriteria5Edit };
            ComboBox[] hsc = { cmbParameter1, cmbParameter2, cmbParameter3, cmbParameter4, cmbParameter5 };
            TextBox[] curve = { txtParameter1HSC, txtParameter2HSC, txtparameter3HSC, txtParameter4HSC, txtParameter5HSC };
            TextBox[] layers = { txtParameter1HSCDegs, txtParameter2HSCDegs, txtrParameter3HSCDegs, txtParameter4HSCDegs, txtParameter5HSCDegs };
            CheckBox[] hscShow = { chkParameter1, chkParameter2, chkParameter3, chkParameter4, chkParameter5 };
            EventHandler[] criteriaChanged = { cboVariable1_SelectedIndexChanged, cboVariable2_SelectedIndexChanged, cboVariable3_SelectedIndexChanged, cboVariable4_SelectedIndexChanged, cboVariable5_SelectedIndexChanged };
            EventHandler[] hscChanged = { cboCrit1Var_SelectedIndexChanged, cboCrit2Var_SelectedIndexChanged, cboCrit3Var_SelectedIndexChanged, cboCrit4Var_SelectedIndexChanged, cboCrit5Var_SelectedIndexChanged };
            KeyEventHandler[] curveKeys = { OnParameter1Change, OnParameter2Change, OnParameter3Change, OnParameter4Change, OnParameter5Change };

            var criteriaControls = new List<Control>();
            var hscControls = new List<Control>();
            for (int n = 0; n < 5; n++)
            {
                // the names the pieces' OK/save code looks the slots up by (GetControls, OnOkClick)
                criteria[n].Name = "cboCriteri" + (n + 1);
                vMin[n].Name = "txtCriteriaVMin" + (n + 1);
                vMax[n].Name = "txtCriteriaVMax" + (n + 1);
                show[n].Name = "chkCriteriaShow" + (n + 1);
                layer[n].Name = "txtCriteriaLayer" + (n + 1);
                hsc[n].Name = "cboHSC" + (n + 1);
                curve[n].Name = "txtHSCCurve" + (n + 1);
                layers[n].Name = "txtHSCLayers" + (n + 1);
                hscShow[n].Name = "chkHSCShow" + (n + 1);
                criteria[n].DropDownStyle = hsc[n].DropDownStyle = ComboBoxStyle.DropDownList;
                criteria[n].Width = hsc[n].Width = 200;
                criteria[n].SelectedIndexChanged += criteriaChanged[n];
                hsc[n].SelectedIndexChanged += hscChanged[n];
                curve[n].KeyDown += curveKeys[n];
                curve[n].Width = 200;
                show[n].Text = hscShow[n].Text = "Show";
                edit[n].Text = "Edit";
                criteriaControls.AddRange(new Control[] { criteria[n], vMin[n], vMax[n], layer[n], values[n], durations[n], edit[n], show[n] });
                hscControls.AddRange(new Control[] { hsc[n], curve[n], layers[n], hscShow[n] });
            }
            foreach (ComboBox averaging in new[] { cboCritAvg, cboHabAvg })
            {
                averaging.DropDownStyle = ComboBoxStyle.DropDownList;
                averaging.Items.AddRange(new object[] { "Average", "Maximum", "Minimum", "Maximum Diurnal", "Minimum Diurnal" });
                averaging.SelectedIndex = 0;
            }
            criteriaControls.AddRange(new Control[] { txtCritHabStart, txtCritHabStartDate, txtCritHabEnd, txtCritHabEndDate, txtCritHabTitle, cboCritAvg,
                txtCritIndexFile, btnModelFile, txtCritSubdomain, btnLoadMap, cmdReadHCL, cmdSaveHCL });
            FormLayout.Flow(grpCriteria, criteriaControls.ToArray());

            FormLayout.Flow(grpHSIAlgorithm, cbAvgIndex, cbAvgIndex2);
            cbAvgIndex.Tag = "1";
            cbAvgIndex2.Tag = "2";
            hscControls.AddRange(new Control[] { txtTVS, txtHabTitle, txtHabStart, txtHabEnd, m_txtTimeValuedStart, txtHabSubdomain, txtHabIndexFile,
                cboHabAvg, cmdReadHSC, cmdSaveHSC, grpHSIAlgorithm, PresentHV, AuthorHV, AddHV, MinHV, MultHV, HSISetV2, Progbar1,
                txtHSIOutput, HSIChart, comboBox9, comboBoxTgtFileType, comboBox7, listBox1, comboBox3, label36, textBox7, label34, LastFound,
                comboBox8, panel1, Kmax2, label38, label27, Power, textBox8, textBox10, btnOverlay, txtOverlayFile, btnWorkingFile, txtWorkingFile,
                SaveHabButton, RunSeries });
            FormLayout.Flow(groupBox14, hscControls.ToArray());

            FormLayout.Flow(grpMaps, txtMapStart, txtMapEnd, txtMapDate, txtCellNumber, chkCompleteMap, txtDepthZFile, btnLoadManning, txtHabGrdFile,
                btnFileOpenHabGrd, txtThresholdConcentrations, btnEditThresholdConcentrations, txtHabMapOutFile, btnHabMapOut, btnHabitatCalc, progHabitatCalc,
                btnPlotHabitatGrd, lblUpdatePlot, txtScale, btnCompute, Forward, btnPlotdTdz, btnPlotVolume, btnPlotDO, btnPlotChlAArea,
                btnGenHSImages, btnMapAdj);
            foreach (GroupBox g in new[] { grpCriteria, groupBox14, grpMaps })
                g.Dock = DockStyle.Fill;
            grpHSIAlgorithm.Size = new Size(200, 80);
            tabTVS.Controls.Add(grpCriteria);
            tabHSC.Controls.Add(groupBox14);
            tabMaps.Controls.Add(grpMaps);
            tcMain.TabPages.AddRange(new[] { tabTVS, tabHSC, tabMaps });
            tcMain.Dock = DockStyle.Fill;
            tcMain.SelectedIndexChanged += tcMain_SelectedIndexChanged;
            tpHabitatFiles.Controls.Add(tcMain);
            tcHabitat.TabPages.Add(tpHabitatFiles);

            foreach (var (control, text) in new (Control, string)[] {
                (tpHabitatFiles, "Settings Files and Maps"), (tabTVS, "Critical Limits"), (tabHSC, "Suitability Curves"), (tabMaps, "Habitat Maps"),
                (grpCriteria, "Criteria"), (groupBox14, "Curves"), (grpHSIAlgorithm, "Index Averaging"), (grpMaps, "Maps"),
                (cmdReadHCL, "Open HCL..."), (cmdSaveHCL, "Save HCL..."), (btnModelFile, "Index File..."), (btnLoadMap, "Sub-domain..."),
                (cmdReadHSC, "Open HSC..."), (cmdSaveHSC, "Save HSC..."), (cbAvgIndex, "Velocity"), (cbAvgIndex2, "Time"),
                (PresentHV, "Present"), (AuthorHV, "Author"), (AddHV, "Add"), (MinHV, "Min"), (MultHV, "Mult"), (HSISetV2, "Run HSI"),
                (RunSeries, "Interpolate"), (btnOverlay, "Overlay..."), (btnWorkingFile, "Working File..."), (chkCompleteMap, "Complete Map"),
                (btnLoadManning, "Depth/Z..."), (btnFileOpenHabGrd, "Open HAB..."), (btnEditThresholdConcentrations, "Thresholds"),
                (btnHabMapOut, "HAB File..."), (btnHabitatCalc, "Calculate"), (btnPlotHabitatGrd, "Plot Stations"), (lblUpdatePlot, "Update Plot"),
                (btnCompute, "Daily Series"), (Forward, "Cell Series"), (btnPlotdTdz, "Plot dT/dz"), (btnPlotVolume, "Plot Volume"),
                (btnPlotDO, "Plot DO"), (btnPlotChlAArea, "Plot ChlA Area"), (btnGenHSImages, "Images"), (btnMapAdj, "Adjust") })
                control.Text = text;

            cmdReadHCL.Click += LoadHCLFile;
            cmdSaveHCL.Click += SaveHCLFile;
            btnModelFile.Click += btnModelFile_Click;
            btnLoadMap.Click += btnLoadMap_Click;
            cmdReadHSC.Click += cmdReadHSC_Click;
            cmdSaveHSC.Click += SaveHSCFile;
            cbAvgIndex.Click += cbAvgIndex_Click;
            cbAvgIndex2.Click += cbAvgIndex_Click;
            PresentHV.Click += radioButton1_Click;
            AddHV.Click += AddHV_Click;
            MinHV.Click += MinHV_Click;
            MultHV.Click += MultHV_Click;
            comboBox9.SelectedIndexChanged += comboBox9_SelectedIndexChanged;
            comboBox8.SelectedIndexChanged += comboBox8_SelectedIndexChanged;
            HSISetV2.Click += HSISetV2_Click;
            RunSeries.Click += RunSeries_Click;
            btnOverlay.Click += btnOverlay_Click;
            btnWorkingFile.Click += btnWorkingFile_Click;
            txtCritHabStart.TextChanged += StartDay_TextChanged;
            txtCritHabEnd.TextChanged += EndTArea_TextChanged;
            txtMapStart.TextChanged += StationValue_TextChanged;
            txtMapEnd.TextChanged += StationEndTime_TextChanged;
            btnLoadManning.Click += btnLoadManning_Click;
            btnFileOpenHabGrd.Click += btnFileOpenHabGrd_Click;
            btnEditThresholdConcentrations.Click += btnEditThresholdConcentrations_Click;
            txtThresholdConcentrations.KeyDown += txtThresholdConcentrations_KeyDown;
            btnHabMapOut.Click += btnHabMapOut_Click;
            btnHabitatCalc.Click += btnHabitatCalc_Click;
            btnPlotHabitatGrd.Click += btnPlotHabitatGrd_Click;
            lblUpdatePlot.Click += lblUpdatePlot_Click;
            btnCompute.Click += btnCompute_Click;
            Forward.Click += Forward_Click;
            btnPlotdTdz.Click += btnPlotdTdz_Click;
            btnPlotVolume.Click += btnPlotVolume_Click;
            btnPlotDO.Click += btnPlotDO_Click;
            btnPlotChlAArea.Click += btnPlotChlAArea_Click;
            btnGenHSImages.Click += btnGenHSImages_Click;
            btnMapAdj.Click += btnMapAdj_Click;
            this.HelpButtonClicked += frmHabitat_HelpButtonClicked;
            this.HelpRequested += frmHabitat_HelpRequested;
        }

        /// <summary>
        /// Fills the parameter slots of the list m_sims names (the critical limits or the suitability
        /// curves) from the model, each slot usable once the one before holds a parameter, and shows the
        /// criteria or curves the habitat module holds.
        /// </summary>
        private void InitData(Model m)
        {
            bool curves = m_sims == MainMenuItems.HabitatSuitabilityAnalysis;
            ComboBox[] slots = curves ? new[] { cmbParameter1, cmbParameter2, cmbParameter3, cmbParameter4, cmbParameter5 }
                : new[] { cmbCriteria1, cmbCriteria2, cmbCriteria3, cmbCriteria4, cmbCriteria5 };
            for (int n = 0; n < slots.Length; n++)
            {
                _SetUI(slots[n], n, curves);
                slots[n].Enabled = n == 0 || slots[n - 1].SelectedIndex > 0;
            }
            if (curves)
                PopulateUIwithHSC();
            else
                SetControl();
        }

        /// <summary>The number of suitability curves: the leading slots that hold a parameter (as OK counts them).</summary>
        private void _CalcTotalFrequencies()
        {
            int count = 0;
            foreach (ComboBox slot in new[] { cmbParameter1, cmbParameter2, cmbParameter3, cmbParameter4, cmbParameter5 })
            {
                if (!slot.Enabled || slot.SelectedIndex <= 0) break;
                count++;
            }
            modHabitat.nHab = count;
        }
        #endregion
    }
}
