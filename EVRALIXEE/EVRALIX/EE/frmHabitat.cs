/*
 * Sets up a habitat analysis window over a loaded model, in one of two modes chosen by the menu
 * item passed in. The two-argument constructor keeps one of the two tab pages, tags the form and
 * records a tracking code. It then caches the model and its habitat module and calls FillHabitat,
 * which fills the parameter combos, time and date boxes, run name, settings text and result lists
 * from the model. FillHabitat then enables the HSI controls, applies defaults for the menu choice
 * and selects the matching settings list. The parameterless constructor only builds the controls
 * and loads no model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmHabitat : Form
    {
        #region Fields ===============================================================================================

        /// <summary>
        /// Set only by the two-argument constructor or the Model property; it stays null with the
        /// parameterless constructor, and FillHabitat dereferences it throughout.
        /// </summary>
        protected Model m_model = null;                   // The model we are working with
        /// <summary>
        /// The menu choice given to the constructor; FillHabitat uses it to pick which set of
        /// default control values to apply and which settings list to open.
        /// </summary>
        private MainMenuItems m_selectedItem;           // save this passed in variable
        /// <summary>
        /// Built last in the two-argument constructor from the status strip controls, so it is
        /// still null while FillHabitat runs.
        /// </summary>
        protected IODiagnostic m_diag;

        protected List<object> m_data = new List<object>();                     // the plot data series
        protected List<OverlayLayer> m_polygons = new List<OverlayLayer>();     // the polygons with which to interpolate
        protected List<FileItem> m_files = new List<FileItem>();

        /// <summary>
        /// The constructors assign these three again with the same values, so the initializers and
        /// the constructors agree on 8 quads, 3 neighbours and power 3.0.
        /// </summary>
        protected int m_quads = 8;                  // number of quads
        protected int m_neighbours = 3;             // number of nearest neighours
        /// <summary>
        /// With inverse distance weighting at power 3, a point twice as far away gets one eighth of
        /// the weight.
        /// </summary>
        protected double m_power = 3.0;             // IDW power

        /// <summary>
        /// Jagged array with three index levels; it starts null and neither constructor allocates
        /// it.
        /// </summary>
        protected float[][][] Z = null;             // two-dimensional cell array
        #endregion

        #region Local Variables ======================================================================================
        private int LayerCount;
        private double[] calcMinSWQS_HSC;
        private double[] calcMinDO_HSC;
        private double[] calcMinSAL_HSC;
        private double[] calcMinWT_HSC;
        private double[] calcMaxWT_HSC;
        private double[] calcMinWC_HSC;
        private double[] calcMaxWC_HSC;
        private List<Point3D> lstCellIJlayer;
        private float[] zWQC_HSC;
        private int iLeft;
        private double SimulationStartTime;
        private double SimulationEndTime;
        /// <summary>
        /// Taken from the model's result times in FillHabitat; it may be null or empty, and then
        /// the timing block's begin and end are used instead.
        /// </summary>
        private double[] SimulationTime;
        /// <summary>
        /// Set from the grid's LC after FillHabitat returns, so it still holds 0 while the form is
        /// being filled.
        /// </summary>
        private int arrayLength;
        /// <summary>
        /// Sized to five entries in both constructors, the same count as the parameter rows on each
        /// page.
        /// </summary>
        private bool[] vbDisAppHbt;
        private bool boolPauseForm;
        private double[][] LOWERLIMIT;
        private double[][] UPPERLIMIT;
        private double[][] VALUE;
        private List<int> CriticalCells;
        private int layerselected;

        /// <summary>
        /// Starts null; neither constructor creates the list.
        /// </summary>
        private List<TimeSeriesData> mlTimeSeriesData;

        /// <summary>
        /// Both constructors set this and myparameter to empty strings, not null.
        /// </summary>
        private string myrunName;
        private string myparameter;
        #endregion
        /// <summary>
        /// The model's HabitatModule, cached by the constructor before FillHabitat runs, since
        /// FillHabitat reads its run name and settings strings through this field.
        /// </summary>
        private HabitatModule modHabitat;

        #region Controls =============================================================================================
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Panel pnlBottom;
        private ToolTip toolTip;
        /// <summary>
        /// Holds the edit page and the development page; the two-argument constructor removes one,
        /// so only one page is ever shown for a given menu choice.
        /// </summary>
        private TabControl tcHabitat;
        private TabPage tpHabitatEdit;
        private GroupBox grpEditExtremes;
        private ComboBox cboEditRegion;
        private ComboBox cboEditExtreme;
        private Label lblEditRegion;
        private Label lblEditExtreme;
        private Label lblEditLayer;
        private Label lblEditOutput;
        private Button btnEditOutput;
        private TextBox tbEditOutput;
        private Button btnEditLayer;
        private TextBox tbEditLayer;
        private TextBox tbEditCell;
        private GroupBox grpEditTimes;
        private CheckBox chkEditAllTimes;
        private TextBox tbEditEndTime;
        private TextBox tbEditStartTime;
        private Label lblEditEndTime;
        private Label lblEditStartTime;
        private Button btnEditTimes;
        private CheckBox chkEditParameter5;
        private CheckBox chkEditParameter4;
        private CheckBox chkEditParameter3;
        private CheckBox chkEditParameter2;
        private CheckBox chkEditParameter1;
        /// <summary>
        /// The edit page has fifteen limit boxes, while the development page has ten.
        /// </summary>
        private TextBox tbEditLimit15;
        private TextBox tbEditLimit14;
        private TextBox tbEditLimit13;
        private TextBox tbEditLimit12;
        private TextBox tbEditLimit11;
        private TextBox tbEditLimit10;
        private TextBox tbEditLimit9;
        private TextBox tbEditLimit8;
        private TextBox tbEditLimit7;
        private TextBox tbEditLimit6;
        private TextBox tbEditLimit5;
        private TextBox tbEditLimit4;
        private TextBox tbEditLimit3;
        private TextBox tbEditLimit2;
        private TextBox tbEditLimit1;
        private ComboBox cboEditParameter5;
        private ComboBox cboEditParameter4;
        private ComboBox cboEditParameter3;
        private ComboBox cboEditParameter2;
        private ComboBox cboEditParameter1;
        private Label lblEditLimits;
        private Label lblEditParameter5;
        private Label lblEditParameter4;
        private Label lblEditParameter3;
        private Label lblEditParameter2;
        private Label lblEditParameter1;
        private TextBox tbEditRunName;
        private Label lblEditRunName;
        private Button btnEditAction1;
        private Button btnEditAction2;
        private Button btnEditAction3;
        private TabPage tpHabitatDevel;
        private GroupBox grpDevelRun;
        private Button btnDevelRun;
        private GroupBox grpDevelExtremes;
        private ComboBox cboDevelResult;
        private Label lblDevelResult;
        private Label lblDevelLayer;
        private Button btnDevelLayer;
        private Button btnDevelOutput;
        private TextBox tbDevelLayer;
        private TextBox tbDevelOutput;
        private TextBox tbHSILine;
        private GroupBox grpDevelTimes;
        private TextBox tbDevelEndTime;
        private TextBox tbDevelStartTime;
        private Label lblDevelEndTime;
        private Label lblDevelStartTime;
        private Button btnDevelTimes;
        private CheckBox chkDevelParameter5;
        private CheckBox chkDevelParameter4;
        private CheckBox chkDevelParameter3;
        private CheckBox chkDevelParameter2;
        private CheckBox chkDevelParameter1;
        private TextBox tbDevelLimit10;
        private TextBox tbDevelLimit9;
        private TextBox tbDevelLimit8;
        private TextBox tbDevelLimit7;
        private TextBox tbDevelLimit6;
        private TextBox tbDevelLimit5;
        private TextBox tbDevelLimit4;
        private TextBox tbDevelLimit3;
        private TextBox tbDevelLimit2;
        private TextBox tbDevelLimit1;
        private ComboBox cboDevelParameter5;
        private ComboBox cboDevelParameter4;
        private ComboBox cboDevelParameter3;
        private ComboBox cboDevelParameter2;
        private ComboBox cboDevelParameter1;
        private Label lblDevelLimits;
        private Label lblDevelParameter5;
        private Label lblDevelParameter4;
        private Label lblDevelParameter3;
        private Label lblDevelParameter2;
        private Label lblDevelParameter1;
        private TextBox tbRunName;
        private Label lblRunName;
        private Button btnDevelAction1;
        private Button btnDevelAction2;
        private Button bReadHSI;
        private Button btnDevelAction3;
        private Button btnDevelAction4;
        private Button btnDevelAction5;
        private Button btnDevelAction6;
        private Button btnDevelAction7;
        private Button btnDevelAction8;
        private TextBox tbDevelFile;
        private Label lblDevelFile;
        private Button bCalcHabitat;
        private TextBox tbHabitatRun;
        private Label lblHabitatRun;
        private Button bDeleteHSCLine;
        /// <summary>
        /// The strip, its message label and the progress bar's inner ProgressBar are handed to the
        /// IODiagnostic instance, which reports through them.
        /// </summary>
        private StatusStrip statusStrip;
        private ToolStripStatusLabel tsslStatus;
        private ToolStripStatusLabel tsslMessage;
        private ToolStripProgressBar tspbProgress;
        private Panel pnlTop;
        private Panel pnlMain;
        private TextBox tbFile1;
        private Label lblFile1;
        private Button btnFile1;
        private TextBox tbFile2;
        private Label lblFile2;
        private Button btnFile2;
        /// <summary>
        /// The four date boxes show DateBase plus the start or end time in days, formatted with the
        /// shared date-time format.
        /// </summary>
        private TextBox tbEditStartDate;
        private TextBox tbEditEndDate;
        private TextBox tbDevelStartDate;
        private TextBox tbDevelEndDate;
        /// <summary>
        /// Shows the habitat module's HCL settings string; tbHSCSettings shows its HSC settings
        /// string.
        /// </summary>
        private TextBox tbHCLSettings;
        private Label lblHCLSettings;
        private TextBox tbHSCSettings;
        private Label lblHSCSettings;
        #endregion

        /// <summary>
        /// Setting this swaps only the model reference; it does not refresh modHabitat, arrayLength
        /// or the controls, which are set only in the two-argument constructor.
        /// </summary>
        public Model Model { get => m_model; set => m_model = value; }
        #region Constructor ==========================================================================================

        // =============================================================================================
        // this one is for the form called from the menu start
        // ============================================================================================
        public frmHabitat()
        {
            // These repeat the field initializers, so a fresh instance holds empty lists whichever
            // constructor builds it.
            m_data = new List<object>();
            m_polygons = new List<OverlayLayer>();
            m_files = new List<FileItem>();

            m_quads = 8;                // number of quads
            m_neighbours = 3;           // number of nearest neighours
            m_power = 3.0;              // IDW power

            this.vbDisAppHbt = new bool[5];
            this.myrunName = "";
            this.myparameter = "";

            // Must come before any control is touched; the icon line after it and any later setup
            // read controls that exist only after this call.
            this.InitializeComponent();
            // Uses the icon associated with the running executable as the window icon.
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        // =============================================================================================
        // this one is for the form called from the menu options CriticalLimitsTimeSeries or HabitatAnalysis
        // ============================================================================================
        public frmHabitat(Model model, MainMenuItems selectedItem)
        {
            m_data = new List<object>();
            m_polygons = new List<OverlayLayer>();
            m_files = new List<FileItem>();

            m_quads = 8;                // number of quads
            m_neighbours = 3;           // number of nearest neighours
            m_power = 3.0;              // IDW power

            this.vbDisAppHbt = new bool[5];
            this.myrunName = "";
            this.myparameter = "";

            this.InitializeComponent();
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.m_selectedItem = selectedItem;

            // Only these two menu choices keep the edit page; every other choice, including
            // HabitatSuitabilityAnalysis, keeps the development page.
            if (selectedItem == MainMenuItems.CriticalLimitsTimeSeries || selectedItem == MainMenuItems.HabitatAnalysis)
                {
                    // Removing the page takes it out of the tab strip entirely, so the user cannot
                    // switch to it.
                    tcHabitat.TabPages.Remove(tpHabitatDevel);

                    tcHabitat.SelectTab(tpHabitatEdit);

                    // Each branch sets its own string in Tag, so code that checks Tag can tell
                    // which mode the form was opened in.
                    this.Tag = "frmEdHbtcal";
                    // Each branch records its own numeric tracking code, 118002 here and 118001 in
                    // the other branch.
                    EVRALIX.TrackLogs.InsertCode(118002, "");
                } else
                {
                    tcHabitat.TabPages.Remove(tpHabitatEdit);

                    tcHabitat.SelectTab(tpHabitatDevel);

                    this.Tag = "frmHbtcalDevel";
                    EVRALIX.TrackLogs.InsertCode(118001, "");
                }

            // The model and its habitat module must be stored before FillHabitat, which reads
            // both.
            this.m_model = model;
            this.modHabitat = m_model.HabitatModule;

            this.FillHabitat(m_model);

            // LC from the model's grid becomes the length used for per-cell arrays.
            arrayLength = m_model.Grid.LC;

            // The trailing empty string is passed as the diagnostic's last argument.
            this.m_diag = new IODiagnostic(statusStrip, tsslMessage, tspbProgress.ProgressBar, "");
        }
        #endregion

        #region Methods ==============================================================================================

        /// <summary>
        /// Fills both pages from the model, even though one page has already been removed, so the
        /// hidden page's controls also hold valid values.
        /// </summary>
        private void FillHabitat(Model m)
        {
            // These are switched on unconditionally here, but MyEnableHabitatControlsFirst may
            // switch the HSI line box and read button back off a few steps later.
            bCalcHabitat.Enabled = true;
            bReadHSI.Enabled = true;
            tbHSILine.Enabled = true;
            bDeleteHSCLine.Enabled = true;
            tbHabitatRun.Enabled = true;
            // Cleared first and then overwritten with the habitat module's run name further down.
            tbRunName.Text = "";

            EVRALIX.EFDC.HabitatModule mod = m.HabitatModule;

            // The same slot index 0 to 4 feeds both pages; the last argument is false for the edit
            // combos and true for the development combos.
            this.cbParameter(cboEditParameter1, 0, false);
            this.cbParameter(cboEditParameter2, 1, false);
            this.cbParameter(cboEditParameter3, 2, false);
            this.cbParameter(cboEditParameter4, 3, false);
            this.cbParameter(cboEditParameter5, 4, false);

            this.cbParameter(cboDevelParameter1, 0, true);
            this.cbParameter(cboDevelParameter2, 1, true);
            this.cbParameter(cboDevelParameter3, 2, true);
            this.cbParameter(cboDevelParameter4, 3, true);
            this.cbParameter(cboDevelParameter5, 4, true);

            // Holds a reference to the model's result time array.
            this.SimulationTime = m_model.Results.Times;

            // With result times of 0.5, 1.0 and 1.5, all four time boxes get start 0.5 and end
            // 1.5.
            if (this.SimulationTime != null && this.SimulationTime.Length > 0)
            {
                tbEditStartTime.Text = this.SimulationTime[0].ToString();
                tbEditEndTime.Text = this.SimulationTime[this.SimulationTime.Length - 1].ToString();
                tbDevelStartTime.Text = this.SimulationTime[0].ToString();
                tbDevelEndTime.Text = this.SimulationTime[this.SimulationTime.Length - 1].ToString();
            }
            else
            {
                // With no result times, the boxes fall back to the model's configured begin and
                // end times.
                tbEditStartTime.Text = m_model.Timing.TBEGIN.ToString();
                tbEditEndTime.Text = m_model.Timing.TEND.ToString();
                tbDevelStartTime.Text = m_model.Timing.TBEGIN.ToString();
                tbDevelEndTime.Text = m_model.Timing.TEND.ToString();
            }

            // Reads the development boxes back as numbers; all four boxes hold the same text, so
            // these two are enough. If parsing fails, the field keeps its current value, which is
            // 0 on the first call.
            this.SimulationStartTime = Utilities.ParseDbl(tbDevelStartTime.Text, this.SimulationStartTime, "");
            this.SimulationEndTime = Utilities.ParseDbl(tbDevelEndTime.Text, this.SimulationEndTime, "");

            // A start time of 2.5 gives DateBase plus two days and twelve hours.
            tbEditStartDate.Text = (m_model.Timing.DateBase.AddDays(this.SimulationStartTime)).ToString(EVRALIX.StringConstants.FormatDateTime);
            tbEditEndDate.Text = (m_model.Timing.DateBase.AddDays(this.SimulationEndTime)).ToString(EVRALIX.StringConstants.FormatDateTime);
            tbDevelStartDate.Text = (m_model.Timing.DateBase.AddDays(this.SimulationStartTime)).ToString(EVRALIX.StringConstants.FormatDateTime);
            tbDevelEndDate.Text = (m_model.Timing.DateBase.AddDays(this.SimulationEndTime)).ToString(EVRALIX.StringConstants.FormatDateTime);

            // The same run name goes into the run name boxes on both pages.
            tbRunName.Text = modHabitat.HabitatRun;
            tbEditRunName.Text = modHabitat.HabitatRun;

            tbHSCSettings.Text = modHabitat.HSCSettings;
            tbHCLSettings.Text = modHabitat.HCLSettings;

            // A value of 0 fills the critical limit lists; any other value fills the suitability
            // result list, and the other page's combos are left as the designer built them.
            if (mod.HabitatAnalysis == 0)                   //# Critical Limit Analysis
            {
                //# Start Llenado de la lista para calcular extremos Critical Limit Analysis
                cboEditExtreme.Items.Clear();
                // Each list is cleared before filling, so calling this again does not duplicate
                // entries, and index 0 is selected so a choice is always made.
                cboEditExtreme.Items.Add("ListItm_value");
                cboEditExtreme.Items.Add("ListItm_min");
                cboEditExtreme.Items.Add("ListItm_max");
                cboEditExtreme.Items.Add("ListItm_average");
                cboEditExtreme.Items.Add("ListItm_total");
                cboEditExtreme.SelectedIndex = 0;
                //# End Llenado de la lista para calcular extremos Critical Limit Analysis

                //# Start Llenado de la lista para la region de extremos Critical Limit Analysis
                cboEditRegion.Items.Clear();
                cboEditRegion.Items.Add("ListItm_allcells");
                cboEditRegion.Items.Add("ListItm_onlyshoal");
                cboEditRegion.Items.Add("ListItm_onlychannel");
                cboEditRegion.Items.Add("ListItm_all");
                cboEditRegion.SelectedIndex = 0;
                //# End Llenado de la lista para la region de extremos Critical Limit Analysis
            }
            else                                            //# Habitat Suitability Analysis
            {
                //# Start Llenado de la lista para calcular extremos Habitat Suitability Analysis
                cboDevelResult.Items.Clear();
                // Seven result kinds are listed, and the first one is selected.
                cboDevelResult.Items.Add("ListItm_habvalue");
                cboDevelResult.Items.Add("ListItm_wetcvalue");
                cboDevelResult.Items.Add("ListItm_wetadjvalue");
                cboDevelResult.Items.Add("ListItm_weteffvalue");
                cboDevelResult.Items.Add("ListItm_WSIvalue");
                cboDevelResult.Items.Add("ListItm_CSAvalue");
                cboDevelResult.Items.Add("ListItm_AreaHvalue");
                cboDevelResult.SelectedIndex = 0;
                //# End Llenado de la lista para calcular extremos Habitat Suitability Analysis
            }


            //# Check for the input Criterion Files
            if (System.IO.File.Exists(Path.Combine(m.WorkPath, "CRITFILEBINARYLIMITS")) || System.IO.File.Exists(Path.Combine(m.WorkPath, "CRITEFFV5IN")))
            {
                // Combining with the current Enabled state means this block can only switch a
                // control on, never off; the development row follows HabitatAnalysis 1 and the
                // edit row follows 0.
                this.cboDevelParameter1.Enabled = (mod.HabitatAnalysis == 1 || cboDevelParameter1.Enabled);
                this.chkDevelParameter1.Enabled = (mod.HabitatAnalysis == 1 || chkDevelParameter1.Enabled);
                this.cboEditParameter1.Enabled = (mod.HabitatAnalysis == 0 || cboEditParameter1.Enabled);
                this.chkEditParameter1.Enabled = (mod.HabitatAnalysis == 0 || chkEditParameter1.Enabled);
            }

            // Runs after the combos are filled, because it reads their selected indexes.
            this.MyEnableHabitatControlsFirst();

            // The critical limits menu choice gets the second set of defaults; every other choice
            // gets the first.
            if (this.m_selectedItem == MainMenuItems.CriticalLimitsTimeSeries)
            {
                this.SetHabitatControls2ByDefault();
            } else
            {
                this.SetHabitatControlsByDefault();
            }

            // The settings files and maps page opens on the list of the menu choice.
            this.m_sims = this.m_selectedItem == MainMenuItems.HabitatSuitabilityAnalysis ? MainMenuItems.HabitatSuitabilityAnalysis : MainMenuItems.CriticalLimitsTimeSeries;
            // Any choice other than HabitatSuitabilityAnalysis, including HabitatAnalysis, opens
            // the critical limits list.
            tcMain.SelectedTab = this.m_sims == MainMenuItems.HabitatSuitabilityAnalysis ? tabHSC : tabTVS;
            // Runs last, after every control on both pages has its value.
            this.InitData(m);
        }

        /// <summary>
        /// Turns the HSI line box and the read button on when any development parameter combo has
        /// index 1 selected, and off otherwise. For example, if only the third combo has index 1,
        /// both stay enabled; if all five have index 0, both are disabled, overriding what
        /// FillHabitat set.
        /// </summary>
        private void MyEnableHabitatControlsFirst()
        {
            if (cboDevelParameter1.SelectedIndex == 1 ||
                cboDevelParameter2.SelectedIndex == 1 ||
                cboDevelParameter3.SelectedIndex == 1 ||
                cboDevelParameter4.SelectedIndex == 1 ||
                cboDevelParameter5.SelectedIndex == 1)
            {
                tbHSILine.Enabled = true;
                bReadHSI.Enabled = true;
            }
            else
            {
                tbHSILine.Enabled = false;
                bReadHSI.Enabled = false;
            }
        }

        /// <summary>
        /// The body is empty, so a click routed here changes nothing on the form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
