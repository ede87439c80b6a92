/*
 * A dialog that copies a Model's temperature, bed heat, surface heat exchange and ice settings
 * into controls and writes them back when OK is pressed. The constructor stores the parent and
 * refresh callback, fills the controls through SetControls, then removes or selects tabs according
 * to the menu item that opened it. GetControls reads the controls back, and several on/off options
 * are stored as the sign of a number (TEMO, TEMBO, TEMTHKO, REVC0, RCHC0) rather than as flags.
 * OnOkClick runs GetControls first, then seeds the per-cell bed temperature arrays from TEMBO and
 * TEMTHKO and calls the refresh callback. The ice type handlers write IsIceOn into the model as
 * soon as the selection is applied, not only on OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmTemperature : Form
    {
        /// <summary>
        /// Used as the owner when the ice data series editor is opened.
        /// </summary>
        protected Form m_parent;                      //parent form constructor containg the control center.
        protected Model m_model;                      //pass the model object so the member variables can be accessed directly
        /// <summary>
        /// Points at the first entry of the temperature module's IC array, set in SetControls.
        /// </summary>
        protected float[][] m_values;                 //initial condition for the model.

        //ephemeral heat exchange data properties.
        protected double OriginalAvgTemp;

        /// <summary>
        /// Called with a null EventArgs at the end of every OK click, including the path where the
        /// atmospheric module is missing.
        /// </summary>
        private EventHandler OnRefreshEventHandler;

        /// <summary>
        /// Set true when ice is switched on or an ice series edit starts; the ice editor's out
        /// parameter then overwrites it with its own result.
        /// </summary>
        public bool IsDataSeriesChangedOrIceEnabled;

        private int[] IsComputingTemperature;
        private int SubModelIndex;
        private double savedKeTSS;
        private float savedFsWrAtf;
        double TemperatureInitialCondition;
        private double savedTEMO;
        private int savedISTOPT2;
        float savedNfswrat;
        float savedSWRATNS;
        float saveHTBED1;
        float saveHTBED2;
        private bool SaveIsIceOn;
        private int saveIceType;
        float saveTEMO;
        float savetempTHKO;
        float savedRCHC0;
        float[] localIceThickness;
        float[] saveQRATE1;
        float[] saveTempWindFunction;
        float saveREVC0;
        float saveAIRTMPTS;
        private float saveKTPCAL;
        private float saveC1DCP;
        private double[] saveWindFunc;
        private List<IceDataSeries> localData;
        double savedEnergyBudgetFactor;
        double saveKRomb2;
        double saveKaerob2;
        double saveCHROM1;
        double saveCAEROB1;
        double saveKeDOC;
        double saveKePOC;
        double saveKeChl;
        double saveKeChle;
        private double saveWQKEB;
        private double saveWQKEC3;
        private double saveTempMin;
        private double saveTempMax;
        private double saveC2DCP;
        private double saveOriginalAvgTemp;
        private float[] saveTBedThk;
        List<AtmosphericDataSeries> localAtmosphericData;
        private int incomingISTOPT2;
        private List<TransportDataSeries> savedTSER;
        private float saveTEMBO;
        private float saveSWRATNF;
        float[] saveAirTemperature;
        float[] saveRelHumidity;
        private float[][] saveTBed;
        bool saveAtmosphericUpdate;
        int savedISHWI;
        private int savedIEvap;
        private float[][][] SWAD;
        private float[][] TSMC0D;

        private System.ComponentModel.IContainer components;
        private Button buttonOK;
        private Button buttonCancel;
        private TabControl tabControlTemperature;
        private TabPage tabPageSurface;
        private ComboBox comboBoxEvaporation;
        private TabPage tabPageInitialConditions;
        private TabPage TabPageBedHeat;
        private GroupBox boundaryConditionsPropertiesGroupBox;
        private TextBox textBox14;
        private TextBox textBox13;
        private TextBox textBox12;
        private Label labelWindFuncC;
        private Label labelWindFuncB;
        private Label labelWindFuncA;
        private Label labelWindFunction;
        private TabPage tabPageBoundaryConditions;
        private GroupBox groupBoxHeatExchange;
        private Button buttonHeatSeries;
        private ComboBox comboBoxeheat;
        private Label labelHeatExchange;
        private GroupBox groupBoxSurfaceHeat;
        private CheckBox checkBoxHeatFactors;
        private Button buttonReflectFraction;
        private TextBox textBoxReflectFraction;
        private Label labelReflectFraction;
        private CheckBox checkBoxWindSpeedDependentOn;
        private CheckBox checkBoxReflectFraction;
        private TextBox textBoxWindSpeedCoef;
        private Label labelWindSpeedCoef;
        private GroupBox groupBoxShortWave;
        private Label labelShortWaveAtten;
        private TextBox textBoxShortWaveAtten;
        private TextBox textBoxKeTSS;
        private Label labelKeTSS;
        private Label labelShortWaveNorm;
        private Label labelFSWRATF;
        private Label labelShortWaveUnits1;
        private Label labelShortWaveUnits2;
        private Label labelShortWaveUnits3;
        private TextBox txtFSWRATF;
        private TextBox textBoxShortWaveNorm;
        private CheckBox checkBoxAveraging2;
        private ComboBox comboBox1;
        private GroupBox groupBoxLightExtinction;
        private TextBox textBox16;
        private Label labelKeDOC;
        private TextBox textBox19;
        private TextBox textBox18;
        private TextBox textBox17;
        private Label labelKeChl;
        private Label labelKePOC;
        private Label labelKeChle;
        private Panel panelButtons;
        private Panel panelMain;
        private ToolTip toolTip1;
        private Label labelWindUnits;
        private TabPage tabPageIce;
        private TabPage tabPageBedTemperature;
        private GroupBox groupBoxBedTemperature;
        private TextBox textBoxTEMTHKO;
        private TextBox textBoxTEMBO;
        private Label labelTEMTHKO;
        private Label labelTEMBO;
        private CheckBox checkBoxBedUpdate;
        private Button buttonIncrease;
        private Button buttonTEMBO;
        private GroupBox groupBoxInitialConditions;
        private Button buttonEditIC;
        private Button buttonViewIC;
        private CheckBox checkBoxNoUpdate;
        private Label labelAvgTemp;
        private Button buttonAvgTemp;
        private TextBox textBox5;
        private GroupBox groupBoxSeries;
        private Button buttonEditSeries;
        private Label labelSeriesCount;
        private TextBox textBox9;
        private GroupBox groupBoxAtmospheric;
        private CheckBox checkBoxComputeSolRadFromCloudCover;
        private Button buttonAtmosphericSeries;
        private Button buttonCloudCover;
        private Button button8;
        private Label labelBoundaryCount;
        private TextBox textBox8;
        private GroupBox groupBoxInitialIce;
        private Button btnMap;
        private Label labelInitialIceThickness;
        private TextBox textBoxInitialIceThickness;
        private GroupBox groupBoxWithIce;
        private CheckBox checkBoxWithIce;
        private GroupBox groupBoxIceCover;
        private Button btnEditIceDS;
        private ComboBox comboBoxIceType;
        private GroupBox groupBoxIceBoundary;
        private Label labelIceSeriesCount;
        private Button btnEditIceBC;
        private TextBox textBoxbn;
        private Button buttonMAPIceThickness;
        private GroupBox groupBoxBedHeat;
        private Label labelHTBED1;
        private CheckBox checkBoxIncrease;
        private Label labelHTBED2;
        private Label labelIncrease;
        private TextBox textBoxHTBED1;
        private TextBox textBoxHTBED2;
        private Label labelTEMBOUnits;

        /// <summary>
        /// Parameterless form used by the designer path; the working constructor chains to it so
        /// InitializeComponent runs before any control is touched.
        /// </summary>
        public frmTemperature()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Create from instance
        /// </summary>
        /// <param name="parent">Any form that can serve as the control center (i.e. the model instance that setup the Model object).</param>
        /// <param name="OnRefreshEventHandler">Delegate method call to update the list of default button in the main form.</param>
        /// <param name="model">Reference to the ModelExplore Model object.</param>
        /// <returns>void</returns>
        public frmTemperature(Form parent, EventHandler OnRefreshEventHandler, Model model, MainMenuItems item) : this()
        {
            // SetControls needs the controls created by this() and runs before the tab pages are
            // removed, so every page is filled even if it is later hidden.
            m_parent = parent;
            this.OnRefreshEventHandler = OnRefreshEventHandler;

            //model is not available at design time, so we have to wait to setup controls until exe constructor
            SetControls(model);

            //8/24/2016 SVN Body Heat Exchange Revisions
            switch (item)
            {
                // Both initial condition entries hide the surface, bed heat and boundary tabs,
                // leaving the remaining pages; the index is set to 0 before the pages are removed.
                case MainMenuItems.TemperatureInitialConditions:
                case MainMenuItems.TemperatureIC:
                    {
                        tabControlTemperature.SelectedIndex = 0;
                        tabControlTemperature.TabPages.Remove(tabPageSurface);
                        tabControlTemperature.TabPages.Remove(TabPageBedHeat);
                        tabControlTemperature.TabPages.Remove(tabPageBoundaryConditions);
                    }
                    break;
                // Index 2 assumes all tab pages are still present and in designer order, which
                // holds because nothing is removed on this path.
                case MainMenuItems.TemperatureBC:
                    {
                        tabControlTemperature.SelectedIndex = 2;
                    }
                    break;
                default:
                    tabControlTemperature.SelectedIndex = 0;
                    break;
            }

            UpdateControls();
        }

        /// <summary>
        /// Sets all the dialog box form controls using internal settings from the model.
        /// </summary>
        /// <param name="model">Reference to the ModelExplore Model object.</param>
        /// <returns>void</returns>
        public void SetControls(Model model)
        {
            // With no model or temperature module, m_model stays null, so GetControls writes
            // nothing and OnOkClick only calls the refresh callback.
            if (model == null || model.TempModule == null)
            {
                return;
            }
            //setup local references.  
            m_model = model;
            m_values = m_model.TempModule.IC[0];

            checkBoxWithIce.Checked = m_model.WithIce;

            // The atmospheric series button needs more than one series; a missing atmospheric
            // module also disables it.
            if (m_model.AtmModule == null || (m_model.AtmModule.ASER.Count <= 1))
            {
                //no timeseries exists, so disable the option.
                button8.Enabled = false;
            }
            else
            {
                button8.Enabled = true;
            }

            //8/24/2016 SVN Body Heat Exchange Revisions
            textBox5.Text = string.Format(StringTable.Get(993408909 ^ 993413481), Math.Abs(m_model.TEMO));
            // The sign of TEMO is stripped here because it carries the no-update flag, not the
            // temperature.
            OriginalAvgTemp = Math.Abs(m_model.TEMO);
            // Checked when TEMO is negative or any heat exchange option is chosen; for example
            // TEMO = -12 shows 12 with the box checked.
            checkBoxNoUpdate.Checked = (m_model.TEMO < 0.0) || m_model.ISTOPT[2] > 0;

            // The combo is rebound before its index is set, because assigning a new data source
            // resets the selection.
            SetupHeatExchangeSubModelDataSource();
            
            //heat exchange options setup.
            if (m_model.IsEFDC_GVC)
            {
                // Only a provisional state; the option test near the end of this method enables or
                // disables the same group again.
                boundaryConditionsPropertiesGroupBox.Enabled = false;
            }
            
            {
                // ISTOPT[2] is used directly as the combo index, so it must lie within the entries
                // added by SetupHeatExchangeSubModelDataSource (0 to 3, or 0 to 5 for EVRALIX); a
                // ComboBox throws for any other value except -1.
                int id = m_model.ISTOPT[2];
                comboBoxeheat.SelectedIndex = id;
            }

            UpdateHeatExchangeControls();

            //b - number of boundaries in the series
            textBox8.Text = m_model.NASER.ToString();

            //b - number of waterquality points.
            textBox9.Text = m_model.TSER != null ? m_model.TSER.Count.ToString() : StringTable.Get(unchecked(-(-802676743)) ^ 802677279);

            textBoxKeTSS.Text = model.KeTSS.ToString();

            comboBox1.SelectedIndex = 0;

            // These use whatever the ice combo holds at this point; UpdateIceControls applies the
            // rules again after UpdateGUI sets the ice type from ISICE.
            btnEditIceBC.Enabled = (comboBoxIceType.SelectedIndex == 1);
            btnMap.Enabled = (comboBoxIceType.SelectedIndex == 3) || (comboBoxIceType.SelectedIndex == 4);
            btnEditIceDS.Enabled = (comboBoxIceType.SelectedIndex != 0);

            int id0 = comboBoxeheat.SelectedIndex;
            // Light extinction coefficients are shown and edited only when water quality is on and
            // heat option 4 or 5 is chosen; GetControls uses the same test to write them back.
            if (m_model.IsWaterQualityOn && (id0 == 4 || id0 == 5))
            {
                WaterQualityModule wq = m_model.WQModule;
                groupBoxLightExtinction.Visible = true;
                textBox16.Text = wq.KeDOC.ToString();
                textBox17.Text = wq.KeChl.ToString();
                textBox18.Text = wq.KePOC.ToString();
                textBox19.Text = wq.KeChle.ToString();
            }
            else
            {
                groupBoxLightExtinction.Visible = false;
            }

            // A single average value is shown for the whole grid; the length check keeps Average
            // from throwing on an empty array.
            if (m_model.IsIceOn && m_model.IceModule.IceThickness != null && m_model.IceModule.IceThickness.Length > 0)
            {
                float icethickness = m_model.IceModule.IceThickness.Average();

                textBoxInitialIceThickness.Text = string.Format(StringTable.Get(-78597962 >> 4 ^ -4885009), icethickness);
            }

            if (m_model.AtmModule != null)
            {
                AtmosphericModule at = m_model.AtmModule;

                //COMB
                checkBoxHeatFactors.Checked = at.HeatFactors;

                //REVC0
                if (at.REVC0 < 0.0)
                {
                    checkBoxReflectFraction.Checked = true;
                }

                //RCHC0
                if (at.RCHC0 < 0.0)
                {
                    checkBoxWindSpeedDependentOn.Checked = true;
                }

                //IASWRAD
                checkBoxComputeSolRadFromCloudCover.Checked = at.IsComputeSolRad;

                //REVC0, FSWRATF & WQKEC3 shared a control
                if (comboBoxeheat.SelectedIndex == 4)
                {
                    textBoxReflectFraction.Text = at.FSWRATF.ToString();
                }
                else //FSWRATF RCHC0
                {
                    textBoxReflectFraction.Text = Math.Abs(at.REVC0).ToString();
                }

                // RCHC0
                textBoxWindSpeedCoef.Text = Math.Abs(at.RCHC0).ToString();

                //IEvap
                comboBoxEvaporation.SelectedIndex = at.IEvap;

                //FSWRATF = NFSWRAT when ISTOPT(2) = 1 //solar
                if (comboBoxeheat.SelectedIndex == 1)
                {
                    textBoxShortWaveAtten.Text = at.SWRATNF.ToString();
                    textBoxShortWaveNorm.Text = at.SWRATNS.ToString();
                    txtFSWRATF.Text = at.FSWRATF.ToString();
                }
                else
                {
                    textBoxShortWaveAtten.Text = m_model.WQKEB.ToString();
                }


                //8/24/2016 SVN Body Heat Exchange Revisions
                textBoxHTBED2.Text = at.HTBED2.ToString();
                textBoxHTBED1.Text = at.HTBED1.ToString();
                // A positive TEMBO means the increase option is on; for example TEMBO = -15 leaves
                // the box unchecked and shows 15.
                checkBoxIncrease.Checked = at.TEMBO > 0;
                textBoxTEMBO.Text = Math.Abs(at.TEMBO).ToString();                

                textBoxTEMTHKO.Text = Math.Abs(at.TEMTHKO).ToString();                
                // The GVC build takes the bed update state from ISBEDTEMI being 0; other builds
                // use the sign of TEMTHKO.
                if (m_model.IsEFDC_GVC)
                {
                    checkBoxBedUpdate.Checked = (m_model.ISBEDTEMI == 0);
                }
                else
                {
                    checkBoxBedUpdate.Checked = at.TEMTHKO > 0;
                }                

                // Both bed temperature buttons follow the bed update checkbox as it stands after
                // loading.
                buttonIncrease.Enabled = checkBoxBedUpdate.Checked;
                buttonTEMBO.Enabled = checkBoxBedUpdate.Checked;
            }

            // Wind function coefficients apply only to evaporation options 3 through 10, and
            // WindFunc must hold at least three entries.
            if(comboBoxEvaporation.SelectedIndex >= 3 
                && comboBoxEvaporation.SelectedIndex <= 10
                && m_model.WindModule!=null)
            {
                WindModule atmWind = m_model.WindModule;
                textBox12.Text = atmWind.WindFunc[0].ToString();
                textBox13.Text = atmWind.WindFunc[1].ToString();
                textBox14.Text = atmWind.WindFunc[2].ToString();
            }

            // Besides filling the ice controls, this reaches UpdateIceControls, which already sets
            // IsIceOn and activates quantities on the model while the dialog loads.
            UpdateGUI();

            if (m_model.AtmModule != null)
                this.checkBoxAveraging2.Checked = m_model.AtmModule.IASWRAD == 0;

            // Options 1, 4 and 5 enable the properties group and all others disable it, overriding
            // the earlier GVC setting.
            if (comboBoxeheat.SelectedIndex == 1 || comboBoxeheat.SelectedIndex == 4 || comboBoxeheat.SelectedIndex == 5)
            {
                boundaryConditionsPropertiesGroupBox.Enabled = true;
            }
            else
            {
                boundaryConditionsPropertiesGroupBox.Enabled = false;
            }

            labelWindUnits.Top = labelWindFuncB.Top;
        }

        /// <summary>
        /// Entries are added in a fixed order because the combo index is read and written as
        /// ISTOPT[2]; reordering them would change what each stored value means.
        /// </summary>
        void SetupHeatExchangeSubModelDataSource()
        {
            var data = new Dictionary<SurfaceHeatExchangeSubModel, string>();
            data.Add(SurfaceHeatExchangeSubModel.NoAtmosphericLinkage, Utilities.GetDescription(SurfaceHeatExchangeSubModel.NoAtmosphericLinkage));
            data.Add(SurfaceHeatExchangeSubModel.FullHeatBalanceLegacy, Utilities.GetDescription(SurfaceHeatExchangeSubModel.FullHeatBalanceLegacy));
            data.Add(SurfaceHeatExchangeSubModel.ExternalEquilibriumTemperature, Utilities.GetDescription(SurfaceHeatExchangeSubModel.ExternalEquilibriumTemperature));
            data.Add(SurfaceHeatExchangeSubModel.ConstantEquilibriumTempCoeff, Utilities.GetDescription(SurfaceHeatExchangeSubModel.ConstantEquilibriumTempCoeff));
            // The two extra options, at indices 4 and 5, exist only for the EVRALIX build, so
            // those ISTOPT[2] values can't be shown in other builds.
            if (m_model.IsEFDC_EVRALIX)
            {
                data.Add(SurfaceHeatExchangeSubModel.EquilibriumTempCEQUALW2Method, Utilities.GetDescription(SurfaceHeatExchangeSubModel.EquilibriumTempCEQUALW2Method));
                data.Add(SurfaceHeatExchangeSubModel.FullHeatBalanceWithVariableExtinctionCoeff, Utilities.GetDescription(SurfaceHeatExchangeSubModel.FullHeatBalanceWithVariableExtinctionCoeff));
            }

            // ISTOPT[2] is captured before rebinding and written back afterwards, so the model
            // keeps the option it had before the combo was rebound.
            var id = m_model.ISTOPT[2];

            // Clearing the source first drops the old binding before the new dictionary is
            // attached.
            comboBoxeheat.DataSource = null;
            comboBoxeheat.DataSource = new System.Windows.Forms.BindingSource(data, null);
            comboBoxeheat.DisplayMember = StringTable.Get(-748495839 ^ -748510983);
            comboBoxeheat.ValueMember = StringTable.Get(2131573345 ^ -1795189775 ^ -336488930);

            m_model.ISTOPT[2] = id;
        }

        /// <summary>
        /// Gets the contained data corresponding to the information on the dialog box.
        /// </summary>
        /// <returns>void</returns>
        public void GetControls()
        {
            // Nothing is written when SetControls exited early and left m_model null.
            if (m_model != null)
            {
                m_model.WithIce = checkBoxWithIce.Checked;
                // The combo index is stored directly as the heat exchange option, following the
                // entry order set up for the data source.
                m_model.ISTOPT[2] = comboBoxeheat.SelectedIndex;

                if (m_model.IceModule != null)
                {
                    // ISICE is only written when an ice module exists, matching UpdateGUI, which
                    // reads it under the same condition.
                    m_model.ISICE = comboBoxIceType.SelectedIndex;
                }

                // Only sets the sign; the checkbox decides whether TEMO is stored negative.
                if (checkBoxNoUpdate.Checked)
                {
                    m_model.TEMO = -Math.Abs(m_model.TEMO);
                }
                else
                {
                    m_model.TEMO = Math.Abs(m_model.TEMO);
                }

                // KeTSS is read back only for option 4. For every TryParse below, text that fails
                // to parse writes 0 into the model field; for example "abc" makes KeTSS 0.
                if (comboBoxeheat.SelectedIndex == 4)
                {
                    double.TryParse(textBoxKeTSS.Text, out m_model.KeTSS);
                }

                if (m_model.IsWaterQualityOn && (comboBoxeheat.SelectedIndex == 4 || comboBoxeheat.SelectedIndex == 5))
                {
                    WaterQualityModule wq = m_model.WQModule;
                    float.TryParse(textBox16.Text, out wq.KeDOC);
                    float.TryParse(textBox17.Text, out wq.KeChl);
                    float.TryParse(textBox18.Text, out wq.KePOC);
                    float.TryParse(textBox19.Text, out wq.KeChle);
                }

                if (m_model.AtmModule != null)
                {
                    AtmosphericModule atmModule = m_model.AtmModule;
                    atmModule.HeatFactors = checkBoxHeatFactors.Checked;
                    atmModule.IsComputeSolRad = checkBoxComputeSolRadFromCloudCover.Checked;
                    atmModule.IEvap = comboBoxEvaporation.SelectedIndex;

                    // TEMBO is parsed as typed, then its sign is set from the increase checkbox;
                    // for example text 12 with the box unchecked stores -12.
                    float.TryParse(textBoxTEMBO.Text, out atmModule.TEMBO);
                    atmModule.TEMBO = checkBoxIncrease.Checked ? Math.Abs(atmModule.TEMBO) : -Math.Abs(atmModule.TEMBO);
                    float.TryParse(textBoxTEMTHKO.Text, out atmModule.TEMTHKO);
                    // A negative TEMTHKO (bed update off) is what makes OnOkClick overwrite the
                    // bed temperature arrays.
                    atmModule.TEMTHKO = checkBoxBedUpdate.Checked ? Math.Abs(atmModule.TEMTHKO) : -Math.Abs(atmModule.TEMTHKO);

                    //REVC0, FSWRATF & WQKEC3 shared a control
                    if (comboBoxeheat.SelectedIndex == 4)
                    {
                        float.TryParse(textBoxReflectFraction.Text, out atmModule.FSWRATF);
                    }
                    else //FSWRATF RCHC0
                    {
                        float.TryParse(textBoxReflectFraction.Text, out atmModule.REVC0);
                    }
                    // Only the checked state forces the sign; when unchecked, REVC0 keeps whatever
                    // sign it was parsed with or already had.
                    if (checkBoxReflectFraction.Checked)
                    {
                        atmModule.REVC0 = -Math.Abs(atmModule.REVC0);
                    }

                    // RCHC0
                    float.TryParse(textBoxWindSpeedCoef.Text, out atmModule.RCHC0);
                    // Same rule as REVC0: checked forces RCHC0 negative, and unchecked keeps the
                    // parsed value.
                    if (checkBoxWindSpeedDependentOn.Checked)
                    {
                        atmModule.RCHC0 = -Math.Abs(atmModule.RCHC0);
                    }

                    //8/24/2016 SVN Body Heat Exchange Revisions
                    float.TryParse(textBoxHTBED2.Text, out atmModule.HTBED2);
                    float.TryParse(textBoxHTBED1.Text, out atmModule.HTBED1);

                    //FSWRATF = NFSWRAT when ISTOPT(2) = 1 //solar
                    if (comboBoxeheat.SelectedIndex == 1)
                    {
                        float.TryParse(textBoxShortWaveAtten.Text, out atmModule.SWRATNF);
                        float.TryParse(textBoxShortWaveNorm.Text, out atmModule.SWRATNS);
                        float.TryParse(txtFSWRATF.Text, out atmModule.FSWRATF);
                    }
                    else
                    {
                        float.TryParse(textBoxShortWaveAtten.Text, out m_model.WQKEB);
                    }

                    if (m_model.ISTOPT[2] > 9 && m_model.IsTemperatureOn)
                    {
                        m_model.ISTOPT[2] = m_model.ISTOPT[2] + 10; //put it back
                    }

                    // Wind function coefficients are written back only for evaporation options 3
                    // through 10 with a wind module, matching the range used when loading them.
                    if (comboBoxEvaporation.SelectedIndex != 2
                        && comboBoxEvaporation.SelectedIndex >= 3
                        && comboBoxEvaporation.SelectedIndex <= 10
                        && m_model.WindModule != null)
                    {
                        WindModule atmWind = m_model.WindModule;
                        double.TryParse(textBox12.Text, out atmWind.WindFunc[0]);
                        double.TryParse(textBox13.Text, out atmWind.WindFunc[1]);
                        double.TryParse(textBox14.Text, out atmWind.WindFunc[2]);
                    }
                }
            }
     
            // This runs outside the m_model null check, so it checks the model and its
            // atmospheric module itself.
            if (m_model != null && m_model.AtmModule != null)
                m_model.AtmModule.IASWRAD = checkBoxAveraging2.Checked ? 0 : 1;            
        }

        /// <summary>
        /// GetControls runs first, so the bed array seeding below sees the signs just set from the
        /// checkboxes.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            GetControls();

            // Without an atmospheric module there are no bed arrays to seed, so only the refresh
            // callback runs.
            if (m_model == null || m_model.AtmModule == null)
            {
                if (this.OnRefreshEventHandler != null)
                {
                    OnRefreshEventHandler(sender, null);
                }
                return;
            }

            // Bed update off (negative TEMTHKO) resets every active cell to |TEMBO|, overwriting
            // existing bed temperatures.
            if (m_model.AtmModule.TEMTHKO < 0)
            {
                if (m_model.IsEFDC_GVC)
                {
                    //fill TBed()
                    for (int i = 0; i < m_model.Grid.LC; i++)
                    {
                        // Grid cells are numbered from 1 while the bed arrays are indexed from 0,
                        // hence Cell(i + 1) paired with index i.
                        var cell = m_model.Grid.Cell(i + 1);
                        if (cell == null || !cell.IsActive) continue;

                        // The GVC branch fills all KBH bed layers but leaves thickness alone; the
                        // other branch sets only layer 0 plus the per-cell thickness.
                        for (int j = 0; j < m_model.KBH; j++)
                        {
                            if (m_model.AtmModule.TBed != null)
                                m_model.AtmModule.TBed[j][i] = Math.Abs(m_model.AtmModule.TEMBO);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_model.Grid.LC; i++)
                    {
                        var cell = m_model.Grid.Cell(i + 1);
                        if (cell == null || !cell.IsActive) continue;

                        if (m_model.AtmModule.TBed != null && m_model.AtmModule.TBedThk != null)
                        {
                            m_model.AtmModule.TBed[0][i] = Math.Abs(m_model.AtmModule.TEMBO);
                            m_model.AtmModule.TBedThk[i] = Math.Abs(m_model.AtmModule.TEMTHKO);
                        }
                    }
                }
            }

            // Zero values are replaced by defaults after the seeding above. For example, blank
            // TEMBO text parses to 0, the seeding writes 0, TEMBO becomes 15, and the loop below
            // then replaces those 0 cells with 15.
            if (m_model.AtmModule.TEMTHKO == 0f)
            {
                m_model.AtmModule.TEMTHKO = 1f;
            }

            if (m_model.AtmModule.TEMBO == 0f)
            {
                m_model.AtmModule.TEMBO = 15f;
            }

            // Any active cell whose bed temperature or thickness is at most 0.001 is treated as
            // unset and gets |TEMBO| or |TEMTHKO|; larger values are kept.
            for (int i = 0; i < m_model.Grid.LC; i++)
            {
                var cell = m_model.Grid.Cell(i + 1);
                if (cell == null || !cell.IsActive) continue;

                if (m_model.AtmModule.TBed != null && m_model.AtmModule.TBedThk != null)
                {
                    if (m_model.AtmModule.TBed[0][i] <= .001)
                    {
                        m_model.AtmModule.TBed[0][i] = Math.Abs(m_model.AtmModule.TEMBO);
                    }

                    if (m_model.AtmModule.TBedThk[i] <= .001)
                    {
                        m_model.AtmModule.TBedThk[i] = Math.Abs(m_model.AtmModule.TEMTHKO);
                    }
                }
            }

            if (this.OnRefreshEventHandler != null)
            {
                OnRefreshEventHandler(sender, null);
            }
        }

        private void ShowHeatExchange(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// bc is being edited.
        /// </summary>
        /// <param name="sender">default event parameter</param>
        /// <param name="e">default event parameter</param>
        /// <returns>void</returns>
        private void OnEditDataSeriesIceClick(object sender, EventArgs e)
        {
            // The editor's out parameter replaces this value, so after the call it holds what the
            // editor reports.
            IsDataSeriesChangedOrIceEnabled = true;

            // ISER is passed by ref so the editor can replace the list itself; IceModule must not
            // be null here.
            EE_BoundaryDataEdit.EditBoundaryLayerDataSeries<IceDataSeries>(m_parent, m_model, ref m_model.IceModule.ISER,DataSeriesType.Ice,0,out IsDataSeriesChangedOrIceEnabled);

            // The count is read after the edit so it reflects any list the editor put in place.
            textBoxbn.Text = m_model.IceModule.ISER.Count.ToString();
        }

        /// <summary>
        /// With no ice module the type falls back to 0 (no ice), which UpdateIceControls turns into
        /// IsIceOn = false.
        /// </summary>
        private void UpdateGUI()
        {
            if (m_model.IceModule != null)
            {
                // ISICE is used directly as the index, so it must be within the ice type combo's
                // entries.
                comboBoxIceType.SelectedIndex = m_model.ISICE;
                textBoxbn.Text = m_model.IceModule.ISER.Count.ToString();
            }
            else
            {
                comboBoxIceType.SelectedIndex = 0;
                textBoxbn.Text = StringTable.Get(unchecked(1262018005 - 1646246638) ^ -384229121);
            }

            UpdateIceControls();
        }

        /// <summary>
        /// Sets button states from the ice type and writes IsIceOn to the model at once, then calls
        /// ActivateQuantities; the change stays in the model even if the dialog is cancelled.
        /// </summary>
        private void UpdateIceControls()
        {
            btnEditIceDS.Enabled = (comboBoxIceType.SelectedIndex != 0);
            btnEditIceBC.Enabled = (comboBoxIceType.SelectedIndex == 1);
            btnMap.Enabled = (comboBoxIceType.SelectedIndex == 3) || (comboBoxIceType.SelectedIndex == 4);
            // Disabled first, then enabled only when ice is on, the type is 1 and there is more
            // than one ice series.
            buttonMAPIceThickness.Enabled = false;

            m_model.IsIceOn = comboBoxIceType.SelectedIndex != 0;
            m_model.Parameters.ActivateQuantities();

            // Only ever set to true here, never reset, so turning ice off afterwards leaves the
            // flag as it was.
            if (m_model.IsIceOn)
            {
                IsDataSeriesChangedOrIceEnabled = true;
            }

            if (m_model.IsIceOn)
            {
                buttonMAPIceThickness.Enabled = comboBoxIceType.SelectedIndex == 1 && m_model.IceModule != null && m_model.IceModule.ISER.Count > 1;

                // Ice type 2 also enables the boundary edit button, widening the type 1 only rule
                // applied a few lines above.
                if (comboBoxIceType.SelectedIndex == 1 || comboBoxIceType.SelectedIndex == 2)
                {
                    btnEditIceBC.Enabled = true;
                }
                else
                {
                    btnEditIceBC.Enabled = false;
                }
            }
        }

        private void OnRefreshInterfaceClick(object sender, EventArgs e)
        {
            // The weighting dialog is modal, centred on this form, and disposed by the using block
            // when closed.
            using (frmMapWeighting weightingDialog = new frmMapWeighting(m_model, 3))
            {
                Utilities.SetControlCenter(this, weightingDialog);
                weightingDialog.ShowDialog();
            }
            TrackLogs.InsertCode(61004, "");
        }     
    }
}
