/*
 * Builds the fixed-size "Water Quality" settings dialog: a header with two read-only text boxes, a
 * six-page tab control of grouped radio buttons, text boxes and labels, and Save and Close
 * buttons. InitializeComponent creates every control first and suspends layout on each container.
 * It then sets positions and text and nests children into group boxes and pages, and only at the
 * end resumes layout, so no container recomputes positions while it is half built. Behaviour comes
 * from handler methods of the partial class, attached here by name to button clicks, radio
 * CheckedChanged, combo selection, a file-path TextChanged and the help events. Every field is
 * null until InitializeComponent assigns it, so that call must come before any control is touched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmWQRPEM : System.Windows.Forms.Form
    {
        /// <summary>
        /// The tooltip and the error provider are constructed with this container, so they are
        /// registered in it and share its lifetime; the controls added to Controls are not
        /// registered here.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblProjectName;

        private System.Windows.Forms.Label lblConfiguration;

        /// <summary>
        /// Read-only in the layout, so users can see the project name but cannot type into it; any
        /// value shown has to be assigned from code.
        /// </summary>
        private System.Windows.Forms.TextBox txtProjectName;

        private System.Windows.Forms.TextBox txtConfigFile;

        /// <summary>
        /// Pages appear in the order of their Controls.Add calls (Run Options, Groundwater, System
        /// Options, Timestep, ParametersA, ParametersB), not by their TabIndex values, which run 0,
        /// 1, 2, 5, 3, 4. Reordering those Add calls changes which page SelectedIndex 0 shows.
        /// </summary>
        private System.Windows.Forms.TabControl tabWQRPEM;

        private System.Windows.Forms.TabPage tabRunOptions;

        /// <summary>
        /// Starts hidden because Visible is false, so its two radio buttons stay off screen unless
        /// code makes the group visible.
        /// </summary>
        private System.Windows.Forms.GroupBox fraThreadCount;

        /// <summary>
        /// Radio buttons exclude each other only among siblings of one container, so each group box
        /// on this page holds an independent pair. No button sets Checked in the layout, so a group
        /// can open with neither option selected.
        /// </summary>
        private System.Windows.Forms.RadioButton optThreadCount;

        private System.Windows.Forms.RadioButton optSuggestedThreadCount;

        private System.Windows.Forms.GroupBox fraHydrodynamics;

        private System.Windows.Forms.RadioButton optWQOnly;

        private System.Windows.Forms.RadioButton optWQAndHydro;

        private System.Windows.Forms.GroupBox fraBarrierKineticsGroundwater;

        private System.Windows.Forms.RadioButton optKABFlushed;

        private System.Windows.Forms.RadioButton optKABReversible;

        private System.Windows.Forms.GroupBox fraKBWaterColumn;

        private System.Windows.Forms.RadioButton optKBWaterColumn2;

        private System.Windows.Forms.RadioButton optKBWaterColumn1;

        private System.Windows.Forms.GroupBox fraRunOptions;

        private System.Windows.Forms.RadioButton optRunExplicit;

        private System.Windows.Forms.RadioButton optRunImplicit;

        private System.Windows.Forms.TabPage tabGroundwater;

        private System.Windows.Forms.GroupBox fraRunOptionsGroundwater;

        private System.Windows.Forms.Label lblMinActiveIterations;

        private System.Windows.Forms.Label lblMaxActiveIterations;

        private System.Windows.Forms.Label lblSurfaceUnits;

        /// <summary>
        /// Labelled "File Select", sits beside txtFilePath and raises RespSearchBtn_Click.
        /// </summary>
        private System.Windows.Forms.Button btnDataExchange;

        /// <summary>
        /// Area entry paired with the "m²" units label; the note label to its left tells the user
        /// that 0 makes the change relative to bulk groundwater area.
        /// </summary>
        private System.Windows.Forms.TextBox txtSurfaceM2;

        private System.Windows.Forms.Label lblSaltPrecipitationLimit;

        private System.Windows.Forms.Label lblSurfaceChangeNote;

        /// <summary>
        /// TextChanged is wired to controlValue_Changed, which therefore runs on every keystroke
        /// and also whenever code assigns Text.
        /// </summary>
        private System.Windows.Forms.TextBox txtFilePath;

        private System.Windows.Forms.TextBox txtMinActiveIterations;

        private System.Windows.Forms.CheckBox chkGWNeverDry;

        private System.Windows.Forms.Label lblRecirculateLimit;

        /// <summary>
        /// Each of the four limit rows on this group pairs a text box, a units label and a button
        /// whose Click handler is named after the row; these buttons have empty Text in the layout.
        /// </summary>
        private System.Windows.Forms.Button btnRecirculateLimit;

        private System.Windows.Forms.TextBox txtMaxActiveIterations;

        private System.Windows.Forms.Button btnSaltPrecipitationLimit;

        /// <summary>
        /// The label marks this value as a percentage, but the text box itself accepts any
        /// characters.
        /// </summary>
        private System.Windows.Forms.TextBox txtSaltPrecipitationLimit;

        private System.Windows.Forms.Button btnMaxActiveIterations;

        private System.Windows.Forms.TextBox txtRecirculateLimit;

        private System.Windows.Forms.Button btnMinActiveIterations;

        private System.Windows.Forms.Label lblMinActiveIterationsUnits;

        private System.Windows.Forms.Label lblRecirculateLimitUnits;

        private System.Windows.Forms.Label lblMaxActiveIterationsUnits;

        private System.Windows.Forms.Label lblSaltPrecipitationLimitUnits;

        private System.Windows.Forms.GroupBox grpGroundwaterEvap;

        private System.Windows.Forms.Label lblEvap3Units;

        private System.Windows.Forms.Label lblEvap3;

        private System.Windows.Forms.TextBox txtEvap3;

        private System.Windows.Forms.Label lblEvap2Units;

        private System.Windows.Forms.Label lblEvap2;

        private System.Windows.Forms.TextBox txtEvap2;

        private System.Windows.Forms.Label lblEvap1Units;

        private System.Windows.Forms.Label lblEvap1;

        private System.Windows.Forms.TextBox txtEvap1;

        private System.Windows.Forms.Label lblReservoirCount;

        private System.Windows.Forms.Button btnReservoirSearch;

        /// <summary>
        /// Wired to both SelectedIndexChanged and SelectedValueChanged; a ComboBox raises both for
        /// one selection change, so both handlers run each time the user picks an entry.
        /// </summary>
        private System.Windows.Forms.ComboBox cboReservoir;

        private System.Windows.Forms.Label lblReservoir;

        private System.Windows.Forms.TabPage tabSystemOptions;

        private System.Windows.Forms.GroupBox fraConstituents;

        private System.Windows.Forms.Label lblMaxIterations;

        private System.Windows.Forms.TextBox txtChargeBalanceLimit;

        private System.Windows.Forms.Label lblMaxWQIterations;

        private System.Windows.Forms.TextBox txtMaxWQIterations;

        private System.Windows.Forms.Label lblTitrationTolerance;

        /// <summary>
        /// The label states a range of 0.001 to 10, but the box accepts any text, so the range
        /// holds only where code checks it, for example through error_provider.
        /// </summary>
        private System.Windows.Forms.TextBox txtTitrationTolerance;

        private System.Windows.Forms.Label lblChargeBalance;

        private System.Windows.Forms.Label lblTitrationValidation;

        private System.Windows.Forms.Label lblIterationValidation;

        private System.Windows.Forms.GroupBox fraSystemMethod;

        private System.Windows.Forms.RadioButton optMethod3;

        private System.Windows.Forms.RadioButton optMethod2;

        /// <summary>
        /// Each of the three method radio buttons has its own CheckedChanged handler. Moving the
        /// selection raises the event on the button losing the check and on the one gaining it, so
        /// each handler runs on both uncheck and check.
        /// </summary>
        private System.Windows.Forms.RadioButton optMethod1;

        private System.Windows.Forms.TextBox txtMethodParam2;

        private System.Windows.Forms.TextBox txtMethodParam1;

        private System.Windows.Forms.Label lblMethodParam2Units;

        private System.Windows.Forms.Label lblMethodParam1Units;

        /// <summary>
        /// Created with no text and zero width; AutoSize lets it grow once text is assigned.
        /// </summary>
        private System.Windows.Forms.Label lblMethodNote;

        private System.Windows.Forms.Label lblMethodParam2;

        private System.Windows.Forms.Label lblMethodParam1;

        private System.Windows.Forms.GroupBox fraSystemParams;

        private System.Windows.Forms.TextBox txtSystemParam3;

        private System.Windows.Forms.TextBox txtSystemParam2;

        private System.Windows.Forms.TextBox txtSystemParam1;

        private System.Windows.Forms.Label lblSystemParam3Units;

        private System.Windows.Forms.Label lblSystemParam2Units;

        private System.Windows.Forms.Label lblSystemParam1Units;

        private System.Windows.Forms.Label lblSystemParam3;

        private System.Windows.Forms.Label lblSystemParam2;

        private System.Windows.Forms.Label lblSystemParam1;

        private System.Windows.Forms.GroupBox fraInitializeModel;

        private System.Windows.Forms.TextBox txtInit6;

        private System.Windows.Forms.TextBox txtInit5;

        private System.Windows.Forms.TextBox txtInit4;

        private System.Windows.Forms.TextBox txtInit3;

        private System.Windows.Forms.TextBox txtInit2;

        private System.Windows.Forms.TextBox txtInit1;

        private System.Windows.Forms.Label lblInit6Units;

        private System.Windows.Forms.Label lblInit4Units;

        private System.Windows.Forms.Label lblInit3Units;

        private System.Windows.Forms.Label lblInit1Units;

        private System.Windows.Forms.Label lblInit6;

        private System.Windows.Forms.Label lblInit5;

        private System.Windows.Forms.Label lblInit4;

        private System.Windows.Forms.Label lblInit3;

        private System.Windows.Forms.Label lblInit2;

        private System.Windows.Forms.Label lblInit1;

        /// <summary>
        /// Added fourth to the tab control, so it is the fourth page shown even though its TabIndex
        /// is 5.
        /// </summary>
        private System.Windows.Forms.TabPage tabTimestep;

        private System.Windows.Forms.GroupBox fraTimestepLimits;

        private System.Windows.Forms.TextBox txtTimestepLimit1;

        private System.Windows.Forms.TextBox txtTimestepLimit2;

        private System.Windows.Forms.Label lblTimestepLimit2;

        private System.Windows.Forms.Label lblTimestepLimit2Units;

        private System.Windows.Forms.Label lblTimestepLimit1Units;

        private System.Windows.Forms.Label lblTimestepLimit1;

        /// <summary>
        /// Holds eight numbered rows of label, text box and units label; only lblTimestep8 carries
        /// text in the layout.
        /// </summary>
        private System.Windows.Forms.GroupBox fraCalcTimestep;

        private System.Windows.Forms.TextBox txtTimestep8;

        private System.Windows.Forms.TextBox txtTimestep4;

        private System.Windows.Forms.TextBox txtTimestep7;

        private System.Windows.Forms.TextBox txtTimestep3;

        private System.Windows.Forms.TextBox txtTimestep6;

        private System.Windows.Forms.TextBox txtTimestep2;

        private System.Windows.Forms.TextBox txtTimestep5;

        private System.Windows.Forms.TextBox txtTimestep1;

        private System.Windows.Forms.Label lblTimestep8;

        private System.Windows.Forms.Label lblTimestep8Units;

        private System.Windows.Forms.Label lblTimestep6Units;

        private System.Windows.Forms.Label lblTimestep5Units;

        /// <summary>
        /// Has a Click handler. A label never takes keyboard focus, so a mouse click is the only
        /// way to raise it.
        /// </summary>
        private System.Windows.Forms.Label lblTimestep7Units;

        private System.Windows.Forms.Label lblTimestep4Units;

        private System.Windows.Forms.Label lblTimestep3Units;

        private System.Windows.Forms.Label lblTimestep2Units;

        private System.Windows.Forms.Label lblTimestep7;

        private System.Windows.Forms.Label lblTimestep6;

        private System.Windows.Forms.Label lblTimestep1Units;

        private System.Windows.Forms.Label lblTimestep4;

        private System.Windows.Forms.Label lblTimestep3;

        private System.Windows.Forms.Label lblTimestep2;

        private System.Windows.Forms.Label lblTimestep5;

        private System.Windows.Forms.Label lblTimestep1;

        private System.Windows.Forms.GroupBox fraTimestepSettings;

        private System.Windows.Forms.TextBox txtTimestepSetting4;

        private System.Windows.Forms.TextBox txtTimestepSetting3;

        private System.Windows.Forms.TextBox txtTimestepSetting2;

        private System.Windows.Forms.TextBox txtTimestepSetting1;

        private System.Windows.Forms.Label lblTimestepSetting4Units;

        private System.Windows.Forms.Label lblTimestepSetting3Units;

        private System.Windows.Forms.Label lblTimestepSetting2Units;

        private System.Windows.Forms.Label lblTimestepSetting1Units;

        private System.Windows.Forms.Label lblTimestepSetting4;

        private System.Windows.Forms.Label lblTimestepSetting3;

        private System.Windows.Forms.Label lblTimestepSetting2;

        private System.Windows.Forms.Label lblTimestepSetting1;

        private System.Windows.Forms.TabPage tabParametersA;

        private System.Windows.Forms.GroupBox fraParamsA3;

        private System.Windows.Forms.TextBox txtParamA3_4;

        private System.Windows.Forms.TextBox txtParamA3_3;

        private System.Windows.Forms.TextBox txtParamA3_2;

        private System.Windows.Forms.TextBox txtParamA3_1;

        private System.Windows.Forms.Label lblParamA3_2Units;

        private System.Windows.Forms.Label lblParamA3_1Units;

        private System.Windows.Forms.Label lblParamA3_4;

        private System.Windows.Forms.Label lblParamA3_3;

        private System.Windows.Forms.Label lblParamA3_2;

        private System.Windows.Forms.Label lblParamA3_1;

        private System.Windows.Forms.GroupBox fraParamsA2;

        private System.Windows.Forms.TextBox txtParamA2_4;

        private System.Windows.Forms.TextBox txtParamA2_3;

        private System.Windows.Forms.TextBox txtParamA2_2;

        private System.Windows.Forms.TextBox txtParamA2_1;

        private System.Windows.Forms.Label lblParamA2_2Units;

        private System.Windows.Forms.Label lblParamA2_1Units;

        private System.Windows.Forms.Label lblParamA2_4;

        private System.Windows.Forms.Label lblParamA2_3;

        private System.Windows.Forms.Label lblParamA2_2;

        private System.Windows.Forms.Label lblParamA2_1;

        private System.Windows.Forms.GroupBox fraParamsA1;

        private System.Windows.Forms.TextBox txtParamA1_4;

        private System.Windows.Forms.TextBox txtParamA1_3;

        private System.Windows.Forms.TextBox txtParamA1_2;

        private System.Windows.Forms.TextBox txtParamA1_1;

        private System.Windows.Forms.Label lblParamA1_2Units;

        private System.Windows.Forms.Label lblParamA1_1Units;

        private System.Windows.Forms.Label lblParamA1_4;

        private System.Windows.Forms.Label lblParamA1_3;

        private System.Windows.Forms.Label lblParamA1_2;

        private System.Windows.Forms.Label lblParamA1_1;

        /// <summary>
        /// Holds four groups. fraParamsB3 has three rows and the others four, and only fraParamsB1
        /// gives every row a units label; the other parameter groups have units labels for their
        /// first two rows only.
        /// </summary>
        private System.Windows.Forms.TabPage tabParametersB;

        private System.Windows.Forms.GroupBox fraParamsB3;

        private System.Windows.Forms.TextBox txtParamB3_3;

        private System.Windows.Forms.TextBox txtParamB3_1;

        private System.Windows.Forms.TextBox txtParamB3_2;

        private System.Windows.Forms.Label lblParamB3_3Units;

        /// <summary>
        /// Wired to lblParamB3_2_Click; the same applies to lblParamB3_1 and all four lblParamB1
        /// labels, so these captions respond to mouse clicks.
        /// </summary>
        private System.Windows.Forms.Label lblParamB3_2;

        private System.Windows.Forms.Label lblParamB3_2Units;

        private System.Windows.Forms.Label lblParamB3_1Units;

        private System.Windows.Forms.Label lblParamB3_3;

        private System.Windows.Forms.Label lblParamB3_1;

        private System.Windows.Forms.GroupBox fraParamsB4;

        private System.Windows.Forms.TextBox txtParamB4_4;

        private System.Windows.Forms.TextBox txtParamB4_3;

        private System.Windows.Forms.TextBox txtParamB4_2;

        private System.Windows.Forms.TextBox txtParamB4_1;

        private System.Windows.Forms.Label lblParamB4_2Units;

        private System.Windows.Forms.Label lblParamB4_1Units;

        private System.Windows.Forms.Label lblParamB4_4;

        private System.Windows.Forms.Label lblParamB4_3;

        private System.Windows.Forms.Label lblParamB4_2;

        private System.Windows.Forms.Label lblParamB4_1;

        private System.Windows.Forms.GroupBox fraParamsB2;

        private System.Windows.Forms.TextBox txtParamB2_4;

        private System.Windows.Forms.TextBox txtParamB2_3;

        private System.Windows.Forms.TextBox txtParamB2_2;

        private System.Windows.Forms.TextBox txtParamB2_1;

        private System.Windows.Forms.Label lblParamB2_2Units;

        private System.Windows.Forms.Label lblParamB2_1Units;

        private System.Windows.Forms.Label lblParamB2_4;

        private System.Windows.Forms.Label lblParamB2_3;

        private System.Windows.Forms.Label lblParamB2_2;

        private System.Windows.Forms.Label lblParamB2_1;

        private System.Windows.Forms.GroupBox fraParamsB1;

        private System.Windows.Forms.TextBox txtParamB1_4;

        private System.Windows.Forms.TextBox txtParamB1_3;

        private System.Windows.Forms.TextBox txtParamB1_2;

        private System.Windows.Forms.TextBox txtParamB1_1;

        private System.Windows.Forms.Label lblParamB1_4Units;

        private System.Windows.Forms.Label lblParamB1_3Units;

        private System.Windows.Forms.Label lblParamB1_2Units;

        private System.Windows.Forms.Label lblParamB1_1Units;

        private System.Windows.Forms.Label lblParamB1_4;

        private System.Windows.Forms.Label lblParamB1_3;

        private System.Windows.Forms.Label lblParamB1_2;

        private System.Windows.Forms.Label lblParamB1_1;

        /// <summary>
        /// DialogResult is Cancel, so a click closes the form with that result when it is shown
        /// with ShowDialog, without any click handler.
        /// </summary>
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// Labelled "Save" and set as the form's AcceptButton, so pressing Enter in a single-line
        /// text box raises RunBtn_Click just like a click.
        /// </summary>
        private System.Windows.Forms.Button btnRun;

        /// <summary>
        /// One tooltip component for the whole form; in this layout only txtFilePath is given a
        /// tip.
        /// </summary>
        private System.Windows.Forms.ToolTip ttoQWRPEM;

        /// <summary>
        /// ContainerControl is set to the form so error icons can be drawn beside its controls;
        /// BeginInit and EndInit bracket its setup.
        /// </summary>
        private System.Windows.Forms.ErrorProvider error_provider;

        /// <summary>
        /// Creates all controls, suspends layout on every container and the form, sets each
        /// control's properties, builds the Controls trees bottom-up, and finally calls
        /// ResumeLayout(false) and PerformLayout so layout is computed once. Calling it a second
        /// time would build a new set of controls and add them alongside the old ones. HelpButton
        /// only shows because MaximizeBox and MinimizeBox are both false, and its click goes to
        /// Form_HelpButtonClicked, while F1 goes to frmWQRPEM_HelpRequested. The form Icon is read
        /// from the resources of frmWQRPEM under "$this.Icon".
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWQRPEM));
            lblProjectName = new System.Windows.Forms.Label();
            lblConfiguration = new System.Windows.Forms.Label();
            txtProjectName = new System.Windows.Forms.TextBox();
            txtConfigFile = new System.Windows.Forms.TextBox();
            tabWQRPEM = new System.Windows.Forms.TabControl();
            tabRunOptions = new System.Windows.Forms.TabPage();
            fraThreadCount = new System.Windows.Forms.GroupBox();
            optThreadCount = new System.Windows.Forms.RadioButton();
            optSuggestedThreadCount = new System.Windows.Forms.RadioButton();
            fraHydrodynamics = new System.Windows.Forms.GroupBox();
            optWQOnly = new System.Windows.Forms.RadioButton();
            optWQAndHydro = new System.Windows.Forms.RadioButton();
            fraBarrierKineticsGroundwater = new System.Windows.Forms.GroupBox();
            optKABFlushed = new System.Windows.Forms.RadioButton();
            optKABReversible = new System.Windows.Forms.RadioButton();
            fraKBWaterColumn = new System.Windows.Forms.GroupBox();
            optKBWaterColumn2 = new System.Windows.Forms.RadioButton();
            optKBWaterColumn1 = new System.Windows.Forms.RadioButton();
            fraRunOptions = new System.Windows.Forms.GroupBox();
            optRunExplicit = new System.Windows.Forms.RadioButton();
            optRunImplicit = new System.Windows.Forms.RadioButton();
            tabGroundwater = new System.Windows.Forms.TabPage();
            fraRunOptionsGroundwater = new System.Windows.Forms.GroupBox();
            lblMinActiveIterations = new System.Windows.Forms.Label();
            lblMaxActiveIterations = new System.Windows.Forms.Label();
            lblSurfaceUnits = new System.Windows.Forms.Label();
            btnDataExchange = new System.Windows.Forms.Button();
            txtSurfaceM2 = new System.Windows.Forms.TextBox();
            lblSaltPrecipitationLimit = new System.Windows.Forms.Label();
            lblSurfaceChangeNote = new System.Windows.Forms.Label();
            txtFilePath = new System.Windows.Forms.TextBox();
            txtMinActiveIterations = new System.Windows.Forms.TextBox();
            chkGWNeverDry = new System.Windows.Forms.CheckBox();
            lblRecirculateLimit = new System.Windows.Forms.Label();
            btnRecirculateLimit = new System.Windows.Forms.Button();
            txtMaxActiveIterations = new System.Windows.Forms.TextBox();
            btnSaltPrecipitationLimit = new System.Windows.Forms.Button();
            txtSaltPrecipitationLimit = new System.Windows.Forms.TextBox();
            btnMaxActiveIterations = new System.Windows.Forms.Button();
            txtRecirculateLimit = new System.Windows.Forms.TextBox();
            btnMinActiveIterations = new System.Windows.Forms.Button();
            lblMinActiveIterationsUnits = new System.Windows.Forms.Label();
            lblRecirculateLimitUnits = new System.Windows.Forms.Label();
            lblMaxActiveIterationsUnits = new System.Windows.Forms.Label();
            lblSaltPrecipitationLimitUnits = new System.Windows.Forms.Label();
            grpGroundwaterEvap = new System.Windows.Forms.GroupBox();
            lblEvap3Units = new System.Windows.Forms.Label();
            lblEvap3 = new System.Windows.Forms.Label();
            txtEvap3 = new System.Windows.Forms.TextBox();
            lblEvap2Units = new System.Windows.Forms.Label();
            lblEvap2 = new System.Windows.Forms.Label();
            txtEvap2 = new System.Windows.Forms.TextBox();
            lblEvap1Units = new System.Windows.Forms.Label();
            lblEvap1 = new System.Windows.Forms.Label();
            txtEvap1 = new System.Windows.Forms.TextBox();
            lblReservoirCount = new System.Windows.Forms.Label();
            btnReservoirSearch = new System.Windows.Forms.Button();
            cboReservoir = new System.Windows.Forms.ComboBox();
            lblReservoir = new System.Windows.Forms.Label();
            tabSystemOptions = new System.Windows.Forms.TabPage();
            fraConstituents = new System.Windows.Forms.GroupBox();
            lblMaxIterations = new System.Windows.Forms.Label();
            txtChargeBalanceLimit = new System.Windows.Forms.TextBox();
            lblMaxWQIterations = new System.Windows.Forms.Label();
            txtMaxWQIterations = new System.Windows.Forms.TextBox();
            lblTitrationTolerance = new System.Windows.Forms.Label();
            txtTitrationTolerance = new System.Windows.Forms.TextBox();
            lblChargeBalance = new System.Windows.Forms.Label();
            lblTitrationValidation = new System.Windows.Forms.Label();
            lblIterationValidation = new System.Windows.Forms.Label();
            fraSystemMethod = new System.Windows.Forms.GroupBox();
            optMethod3 = new System.Windows.Forms.RadioButton();
            optMethod2 = new System.Windows.Forms.RadioButton();
            optMethod1 = new System.Windows.Forms.RadioButton();
            txtMethodParam2 = new System.Windows.Forms.TextBox();
            txtMethodParam1 = new System.Windows.Forms.TextBox();
            lblMethodParam2Units = new System.Windows.Forms.Label();
            lblMethodParam1Units = new System.Windows.Forms.Label();
            lblMethodNote = new System.Windows.Forms.Label();
            lblMethodParam2 = new System.Windows.Forms.Label();
            lblMethodParam1 = new System.Windows.Forms.Label();
            fraSystemParams = new System.Windows.Forms.GroupBox();
            txtSystemParam3 = new System.Windows.Forms.TextBox();
            txtSystemParam2 = new System.Windows.Forms.TextBox();
            txtSystemParam1 = new System.Windows.Forms.TextBox();
            lblSystemParam3Units = new System.Windows.Forms.Label();
            lblSystemParam2Units = new System.Windows.Forms.Label();
            lblSystemParam1Units = new System.Windows.Forms.Label();
            lblSystemParam3 = new System.Windows.Forms.Label();
            lblSystemParam2 = new System.Windows.Forms.Label();
            lblSystemParam1 = new System.Windows.Forms.Label();
            fraInitializeModel = new System.Windows.Forms.GroupBox();
            txtInit6 = new System.Windows.Forms.TextBox();
            txtInit5 = new System.Windows.Forms.TextBox();
            txtInit4 = new System.Windows.Forms.TextBox();
            txtInit3 = new System.Windows.Forms.TextBox();
            txtInit2 = new System.Windows.Forms.TextBox();
            txtInit1 = new System.Windows.Forms.TextBox();
            lblInit6Units = new System.Windows.Forms.Label();
            lblInit4Units = new System.Windows.Forms.Label();
            lblInit3Units = new System.Windows.Forms.Label();
            lblInit1Units = new System.Windows.Forms.Label();
            lblInit6 = new System.Windows.Forms.Label();
            lblInit5 = new System.Windows.Forms.Label();
            lblInit4 = new System.Windows.Forms.Label();
            lblInit3 = new System.Windows.Forms.Label();
            lblInit2 = new System.Windows.Forms.Label();
            lblInit1 = new System.Windows.Forms.Label();
            tabTimestep = new System.Windows.Forms.TabPage();
            fraTimestepLimits = new System.Windows.Forms.GroupBox();
            txtTimestepLimit1 = new System.Windows.Forms.TextBox();
            txtTimestepLimit2 = new System.Windows.Forms.TextBox();
            lblTimestepLimit2 = new System.Windows.Forms.Label();
            lblTimestepLimit2Units = new System.Windows.Forms.Label();
            lblTimestepLimit1Units = new System.Windows.Forms.Label();
            lblTimestepLimit1 = new System.Windows.Forms.Label();
            fraCalcTimestep = new System.Windows.Forms.GroupBox();
            txtTimestep8 = new System.Windows.Forms.TextBox();
            txtTimestep4 = new System.Windows.Forms.TextBox();
            txtTimestep7 = new System.Windows.Forms.TextBox();
            txtTimestep3 = new System.Windows.Forms.TextBox();
            txtTimestep6 = new System.Windows.Forms.TextBox();
            txtTimestep2 = new System.Windows.Forms.TextBox();
            txtTimestep5 = new System.Windows.Forms.TextBox();
            txtTimestep1 = new System.Windows.Forms.TextBox();
            lblTimestep8 = new System.Windows.Forms.Label();
            lblTimestep8Units = new System.Windows.Forms.Label();
            lblTimestep6Units = new System.Windows.Forms.Label();
            lblTimestep5Units = new System.Windows.Forms.Label();
            lblTimestep7Units = new System.Windows.Forms.Label();
            lblTimestep4Units = new System.Windows.Forms.Label();
            lblTimestep3Units = new System.Windows.Forms.Label();
            lblTimestep2Units = new System.Windows.Forms.Label();
            lblTimestep7 = new System.Windows.Forms.Label();
            lblTimestep6 = new System.Windows.Forms.Label();
            lblTimestep1Units = new System.Windows.Forms.Label();
            lblTimestep4 = new System.Windows.Forms.Label();
            lblTimestep3 = new System.Windows.Forms.Label();
            lblTimestep2 = new System.Windows.Forms.Label();
            lblTimestep5 = new System.Windows.Forms.Label();
            lblTimestep1 = new System.Windows.Forms.Label();
            fraTimestepSettings = new System.Windows.Forms.GroupBox();
            txtTimestepSetting4 = new System.Windows.Forms.TextBox();
            txtTimestepSetting3 = new System.Windows.Forms.TextBox();
            txtTimestepSetting2 = new System.Windows.Forms.TextBox();
            txtTimestepSetting1 = new System.Windows.Forms.TextBox();
            lblTimestepSetting4Units = new System.Windows.Forms.Label();
            lblTimestepSetting3Units = new System.Windows.Forms.Label();
            lblTimestepSetting2Units = new System.Windows.Forms.Label();
            lblTimestepSetting1Units = new System.Windows.Forms.Label();
            lblTimestepSetting4 = new System.Windows.Forms.Label();
            lblTimestepSetting3 = new System.Windows.Forms.Label();
            lblTimestepSetting2 = new System.Windows.Forms.Label();
            lblTimestepSetting1 = new System.Windows.Forms.Label();
            tabParametersA = new System.Windows.Forms.TabPage();
            fraParamsA3 = new System.Windows.Forms.GroupBox();
            txtParamA3_4 = new System.Windows.Forms.TextBox();
            txtParamA3_3 = new System.Windows.Forms.TextBox();
            txtParamA3_2 = new System.Windows.Forms.TextBox();
            txtParamA3_1 = new System.Windows.Forms.TextBox();
            lblParamA3_2Units = new System.Windows.Forms.Label();
            lblParamA3_1Units = new System.Windows.Forms.Label();
            lblParamA3_4 = new System.Windows.Forms.Label();
            lblParamA3_3 = new System.Windows.Forms.Label();
            lblParamA3_2 = new System.Windows.Forms.Label();
            lblParamA3_1 = new System.Windows.Forms.Label();
            fraParamsA2 = new System.Windows.Forms.GroupBox();
            txtParamA2_4 = new System.Windows.Forms.TextBox();
            txtParamA2_3 = new System.Windows.Forms.TextBox();
            txtParamA2_2 = new System.Windows.Forms.TextBox();
            txtParamA2_1 = new System.Windows.Forms.TextBox();
            lblParamA2_2Units = new System.Windows.Forms.Label();
            lblParamA2_1Units = new System.Windows.Forms.Label();
            lblParamA2_4 = new System.Windows.Forms.Label();
            lblParamA2_3 = new System.Windows.Forms.Label();
            lblParamA2_2 = new System.Windows.Forms.Label();
            lblParamA2_1 = new System.Windows.Forms.Label();
            fraParamsA1 = new System.Windows.Forms.GroupBox();
            txtParamA1_4 = new System.Windows.Forms.TextBox();
            txtParamA1_3 = new System.Windows.Forms.TextBox();
            txtParamA1_2 = new System.Windows.Forms.TextBox();
            txtParamA1_1 = new System.Windows.Forms.TextBox();
            lblParamA1_2Units = new System.Windows.Forms.Label();
            lblParamA1_1Units = new System.Windows.Forms.Label();
            lblParamA1_4 = new System.Windows.Forms.Label();
            lblParamA1_3 = new System.Windows.Forms.Label();
            lblParamA1_2 = new System.Windows.Forms.Label();
            lblParamA1_1 = new System.Windows.Forms.Label();
            tabParametersB = new System.Windows.Forms.TabPage();
            fraParamsB3 = new System.Windows.Forms.GroupBox();
            txtParamB3_3 = new System.Windows.Forms.TextBox();
            txtParamB3_1 = new System.Windows.Forms.TextBox();
            txtParamB3_2 = new System.Windows.Forms.TextBox();
            lblParamB3_3Units = new System.Windows.Forms.Label();
            lblParamB3_2 = new System.Windows.Forms.Label();
            lblParamB3_2Units = new System.Windows.Forms.Label();
            lblParamB3_1Units = new System.Windows.Forms.Label();
            lblParamB3_3 = new System.Windows.Forms.Label();
            lblParamB3_1 = new System.Windows.Forms.Label();
            fraParamsB4 = new System.Windows.Forms.GroupBox();
            txtParamB4_4 = new System.Windows.Forms.TextBox();
            txtParamB4_3 = new System.Windows.Forms.TextBox();
            txtParamB4_2 = new System.Windows.Forms.TextBox();
            txtParamB4_1 = new System.Windows.Forms.TextBox();
            lblParamB4_2Units = new System.Windows.Forms.Label();
            lblParamB4_1Units = new System.Windows.Forms.Label();
            lblParamB4_4 = new System.Windows.Forms.Label();
            lblParamB4_3 = new System.Windows.Forms.Label();
            lblParamB4_2 = new System.Windows.Forms.Label();
            lblParamB4_1 = new System.Windows.Forms.Label();
            fraParamsB2 = new System.Windows.Forms.GroupBox();
            txtParamB2_4 = new System.Windows.Forms.TextBox();
            txtParamB2_3 = new System.Windows.Forms.TextBox();
            txtParamB2_2 = new System.Windows.Forms.TextBox();
            txtParamB2_1 = new System.Windows.Forms.TextBox();
            lblParamB2_2Units = new System.Windows.Forms.Label();
            lblParamB2_1Units = new System.Windows.Forms.Label();
            lblParamB2_4 = new System.Windows.Forms.Label();
            lblParamB2_3 = new System.Windows.Forms.Label();
            lblParamB2_2 = new System.Windows.Forms.Label();
            lblParamB2_1 = new System.Windows.Forms.Label();
            fraParamsB1 = new System.Windows.Forms.GroupBox();
            txtParamB1_4 = new System.Windows.Forms.TextBox();
            txtParamB1_3 = new System.Windows.Forms.TextBox();
            txtParamB1_2 = new System.Windows.Forms.TextBox();
            txtParamB1_1 = new System.Windows.Forms.TextBox();
            lblParamB1_4Units = new System.Windows.Forms.Label();
            lblParamB1_3Units = new System.Windows.Forms.Label();
            lblParamB1_2Units = new System.Windows.Forms.Label();
            lblParamB1_1Units = new System.Windows.Forms.Label();
            lblParamB1_4 = new System.Windows.Forms.Label();
            lblParamB1_3 = new System.Windows.Forms.Label();
            lblParamB1_2 = new System.Windows.Forms.Label();
            lblParamB1_1 = new System.Windows.Forms.Label();
            btnClose = new System.Windows.Forms.Button();
            btnRun = new System.Windows.Forms.Button();
            ttoQWRPEM = new System.Windows.Forms.ToolTip(components);
            error_provider = new System.Windows.Forms.ErrorProvider(components);
            tabWQRPEM.SuspendLayout();
            tabRunOptions.SuspendLayout();
            fraThreadCount.SuspendLayout();
            fraHydrodynamics.SuspendLayout();
            fraBarrierKineticsGroundwater.SuspendLayout();
            fraKBWaterColumn.SuspendLayout();
            fraRunOptions.SuspendLayout();
            tabGroundwater.SuspendLayout();
            fraRunOptionsGroundwater.SuspendLayout();
            grpGroundwaterEvap.SuspendLayout();
            tabSystemOptions.SuspendLayout();
            fraConstituents.SuspendLayout();
            fraSystemMethod.SuspendLayout();
            fraSystemParams.SuspendLayout();
            fraInitializeModel.SuspendLayout();
            tabTimestep.SuspendLayout();
            fraTimestepLimits.SuspendLayout();
            fraCalcTimestep.SuspendLayout();
            fraTimestepSettings.SuspendLayout();
            tabParametersA.SuspendLayout();
            fraParamsA3.SuspendLayout();
            fraParamsA2.SuspendLayout();
            fraParamsA1.SuspendLayout();
            tabParametersB.SuspendLayout();
            fraParamsB3.SuspendLayout();
            fraParamsB4.SuspendLayout();
            fraParamsB2.SuspendLayout();
            fraParamsB1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)error_provider).BeginInit();
            SuspendLayout();
            //
            // lblProjectName
            //
            lblProjectName.Location = new System.Drawing.Point(12, 9);
            lblProjectName.Name = "lblProjectName";
            lblProjectName.Size = new System.Drawing.Size(174, 20);
            lblProjectName.TabIndex = 0;
            lblProjectName.Text = "Project Name:";
            lblProjectName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblConfiguration
            //
            lblConfiguration.Location = new System.Drawing.Point(270, 9);
            lblConfiguration.Name = "lblConfiguration";
            lblConfiguration.Size = new System.Drawing.Size(179, 20);
            lblConfiguration.TabIndex = 2;
            lblConfiguration.Text = "Configuration File:";
            lblConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtProjectName
            //
            txtProjectName.Location = new System.Drawing.Point(192, 9);
            txtProjectName.Name = "txtProjectName";
            txtProjectName.ReadOnly = true;
            txtProjectName.Size = new System.Drawing.Size(72, 20);
            txtProjectName.TabIndex = 1;
            //
            // txtConfigFile
            //
            txtConfigFile.Location = new System.Drawing.Point(454, 9);
            txtConfigFile.Name = "txtConfigFile";
            txtConfigFile.ReadOnly = true;
            txtConfigFile.Size = new System.Drawing.Size(72, 20);
            txtConfigFile.TabIndex = 3;
            //
            // tabWQRPEM
            //
            tabWQRPEM.Controls.Add(tabRunOptions);
            tabWQRPEM.Controls.Add(tabGroundwater);
            tabWQRPEM.Controls.Add(tabSystemOptions);
            tabWQRPEM.Controls.Add(tabTimestep);
            tabWQRPEM.Controls.Add(tabParametersA);
            tabWQRPEM.Controls.Add(tabParametersB);
            tabWQRPEM.Location = new System.Drawing.Point(3, 36);
            tabWQRPEM.Name = "tabWQRPEM";
            tabWQRPEM.SelectedIndex = 0;
            tabWQRPEM.Size = new System.Drawing.Size(811, 335);
            tabWQRPEM.TabIndex = 4;
            //
            // tabRunOptions
            //
            tabRunOptions.Controls.Add(fraThreadCount);
            tabRunOptions.Controls.Add(fraHydrodynamics);
            tabRunOptions.Controls.Add(fraBarrierKineticsGroundwater);
            tabRunOptions.Controls.Add(fraKBWaterColumn);
            tabRunOptions.Controls.Add(fraRunOptions);
            tabRunOptions.Location = new System.Drawing.Point(4, 22);
            tabRunOptions.Name = "tabRunOptions";
            tabRunOptions.Padding = new System.Windows.Forms.Padding(3);
            tabRunOptions.Size = new System.Drawing.Size(803, 309);
            tabRunOptions.TabIndex = 0;
            tabRunOptions.Text = "Run Options";
            tabRunOptions.UseVisualStyleBackColor = true;
            //
            // fraThreadCount
            //
            fraThreadCount.Controls.Add(optThreadCount);
            fraThreadCount.Controls.Add(optSuggestedThreadCount);
            fraThreadCount.Location = new System.Drawing.Point(6, 204);
            fraThreadCount.Name = "fraThreadCount";
            fraThreadCount.Size = new System.Drawing.Size(331, 74);
            fraThreadCount.TabIndex = 4;
            fraThreadCount.TabStop = false;
            fraThreadCount.Text = "Advanced";
            fraThreadCount.Visible = false;
            //
            // optThreadCount
            //
            optThreadCount.AutoSize = true;
            optThreadCount.Location = new System.Drawing.Point(7, 42);
            optThreadCount.Name = "optThreadCount";
            optThreadCount.Size = new System.Drawing.Size(219, 17);
            optThreadCount.TabIndex = 0;
            optThreadCount.TabStop = true;
            optThreadCount.Text = "Thread Count";
            optThreadCount.UseVisualStyleBackColor = true;
            //
            // optSuggestedThreadCount
            //
            optSuggestedThreadCount.AutoSize = true;
            optSuggestedThreadCount.Location = new System.Drawing.Point(7, 19);
            optSuggestedThreadCount.Name = "optSuggestedThreadCount";
            optSuggestedThreadCount.Size = new System.Drawing.Size(177, 17);
            optSuggestedThreadCount.TabIndex = 0;
            optSuggestedThreadCount.TabStop = true;
            optSuggestedThreadCount.Text = "Suggested Thread Count";
            optSuggestedThreadCount.UseVisualStyleBackColor = true;
            //
            // fraHydrodynamics
            //
            fraHydrodynamics.Controls.Add(optWQOnly);
            fraHydrodynamics.Controls.Add(optWQAndHydro);
            fraHydrodynamics.Location = new System.Drawing.Point(358, 109);
            fraHydrodynamics.Name = "fraHydrodynamics";
            fraHydrodynamics.Size = new System.Drawing.Size(384, 74);
            fraHydrodynamics.TabIndex = 3;
            fraHydrodynamics.TabStop = false;
            fraHydrodynamics.Text = "Hydrodynamics";
            //
            // optWQOnly
            //
            optWQOnly.AutoSize = true;
            optWQOnly.Location = new System.Drawing.Point(10, 42);
            optWQOnly.Name = "optWQOnly";
            optWQOnly.Size = new System.Drawing.Size(239, 17);
            optWQOnly.TabIndex = 0;
            optWQOnly.TabStop = true;
            optWQOnly.Text = "Do not calculate hydrodynamics";
            optWQOnly.UseVisualStyleBackColor = true;
            //
            // optWQAndHydro
            //
            optWQAndHydro.AutoSize = true;
            optWQAndHydro.Location = new System.Drawing.Point(10, 19);
            optWQAndHydro.Name = "optWQAndHydro";
            optWQAndHydro.Size = new System.Drawing.Size(255, 17);
            optWQAndHydro.TabIndex = 0;
            optWQAndHydro.TabStop = true;
            optWQAndHydro.Text = "Calculate both water quality and hydrodynamics";
            optWQAndHydro.UseVisualStyleBackColor = true;
            //
            // fraBarrierKineticsGroundwater
            //
            fraBarrierKineticsGroundwater.Controls.Add(optKABFlushed);
            fraBarrierKineticsGroundwater.Controls.Add(optKABReversible);
            fraBarrierKineticsGroundwater.Location = new System.Drawing.Point(358, 18);
            fraBarrierKineticsGroundwater.Name = "fraBarrierKineticsGroundwater";
            fraBarrierKineticsGroundwater.Size = new System.Drawing.Size(384, 72);
            fraBarrierKineticsGroundwater.TabIndex = 1;
            fraBarrierKineticsGroundwater.TabStop = false;
            fraBarrierKineticsGroundwater.Text = "Type";
            //
            // optKABFlushed
            //
            optKABFlushed.AutoSize = true;
            optKABFlushed.Location = new System.Drawing.Point(10, 42);
            optKABFlushed.Name = "optKABFlushed";
            optKABFlushed.Size = new System.Drawing.Size(247, 17);
            optKABFlushed.TabIndex = 0;
            optKABFlushed.TabStop = true;
            optKABFlushed.Text = "Calculate water column and sediment transport";
            optKABFlushed.UseVisualStyleBackColor = true;
            //
            // optKABReversible
            //
            optKABReversible.AutoSize = true;
            optKABReversible.Location = new System.Drawing.Point(10, 19);
            optKABReversible.Name = "optKABReversible";
            optKABReversible.Size = new System.Drawing.Size(263, 17);
            optKABReversible.TabIndex = 0;
            optKABReversible.TabStop = true;
            optKABReversible.Text = "Calculate water column and sediment kinetics only";
            optKABReversible.UseVisualStyleBackColor = true;
            //
            // fraKBWaterColumn
            //
            fraKBWaterColumn.Controls.Add(optKBWaterColumn2);
            fraKBWaterColumn.Controls.Add(optKBWaterColumn1);
            fraKBWaterColumn.Location = new System.Drawing.Point(6, 109);
            fraKBWaterColumn.Name = "fraKBWaterColumn";
            fraKBWaterColumn.Size = new System.Drawing.Size(331, 75);
            fraKBWaterColumn.TabIndex = 2;
            fraKBWaterColumn.TabStop = false;
            fraKBWaterColumn.Text = "KBWater column";
            //
            // optKBWaterColumn2
            //
            optKBWaterColumn2.AutoSize = true;
            optKBWaterColumn2.Location = new System.Drawing.Point(7, 42);
            optKBWaterColumn2.Name = "optKBWaterColumn2";
            optKBWaterColumn2.Size = new System.Drawing.Size(198, 17);
            optKBWaterColumn2.TabIndex = 0;
            optKBWaterColumn2.TabStop = true;
            optKBWaterColumn2.Text = "";
            optKBWaterColumn2.UseVisualStyleBackColor = true;
            //
            // optKBWaterColumn1
            //
            optKBWaterColumn1.AutoSize = true;
            optKBWaterColumn1.Location = new System.Drawing.Point(7, 19);
            optKBWaterColumn1.Name = "optKBWaterColumn1";
            optKBWaterColumn1.Size = new System.Drawing.Size(140, 17);
            optKBWaterColumn1.TabIndex = 0;
            optKBWaterColumn1.TabStop = true;
            optKBWaterColumn1.Text = "";
            optKBWaterColumn1.UseVisualStyleBackColor = true;
            //
            // fraRunOptions
            //
            fraRunOptions.Controls.Add(optRunExplicit);
            fraRunOptions.Controls.Add(optRunImplicit);
            fraRunOptions.Location = new System.Drawing.Point(6, 18);
            fraRunOptions.Name = "fraRunOptions";
            fraRunOptions.Size = new System.Drawing.Size(331, 72);
            fraRunOptions.TabIndex = 0;
            fraRunOptions.TabStop = false;
            fraRunOptions.Text = "General";
            //
            // optRunExplicit
            //
            optRunExplicit.AutoSize = true;
            optRunExplicit.Location = new System.Drawing.Point(7, 42);
            optRunExplicit.Name = "optRunExplicit";
            optRunExplicit.Size = new System.Drawing.Size(248, 17);
            optRunExplicit.TabIndex = 0;
            optRunExplicit.TabStop = true;
            optRunExplicit.Text = "Calculation using previous timestep";
            optRunExplicit.UseVisualStyleBackColor = true;
            //
            // optRunImplicit
            //
            optRunImplicit.AutoSize = true;
            optRunImplicit.Location = new System.Drawing.Point(7, 19);
            optRunImplicit.Name = "optRunImplicit";
            optRunImplicit.Size = new System.Drawing.Size(233, 17);
            optRunImplicit.TabIndex = 0;
            optRunImplicit.TabStop = true;
            optRunImplicit.Text = "Calculation using current time step";
            optRunImplicit.UseVisualStyleBackColor = true;
            //
            // tabGroundwater
            //
            tabGroundwater.Controls.Add(fraRunOptionsGroundwater);
            tabGroundwater.Controls.Add(grpGroundwaterEvap);
            tabGroundwater.Controls.Add(lblReservoirCount);
            tabGroundwater.Controls.Add(btnReservoirSearch);
            tabGroundwater.Controls.Add(cboReservoir);
            tabGroundwater.Controls.Add(lblReservoir);
            tabGroundwater.Location = new System.Drawing.Point(4, 22);
            tabGroundwater.Name = "tabGroundwater";
            tabGroundwater.Padding = new System.Windows.Forms.Padding(3);
            tabGroundwater.Size = new System.Drawing.Size(803, 309);
            tabGroundwater.TabIndex = 1;
            tabGroundwater.Text = "";
            tabGroundwater.UseVisualStyleBackColor = true;
            //
            // fraRunOptionsGroundwater
            //
            fraRunOptionsGroundwater.Controls.Add(lblMinActiveIterations);
            fraRunOptionsGroundwater.Controls.Add(lblMaxActiveIterations);
            fraRunOptionsGroundwater.Controls.Add(lblSurfaceUnits);
            fraRunOptionsGroundwater.Controls.Add(btnDataExchange);
            fraRunOptionsGroundwater.Controls.Add(txtSurfaceM2);
            fraRunOptionsGroundwater.Controls.Add(lblSaltPrecipitationLimit);
            fraRunOptionsGroundwater.Controls.Add(lblSurfaceChangeNote);
            fraRunOptionsGroundwater.Controls.Add(txtFilePath);
            fraRunOptionsGroundwater.Controls.Add(txtMinActiveIterations);
            fraRunOptionsGroundwater.Controls.Add(chkGWNeverDry);
            fraRunOptionsGroundwater.Controls.Add(lblRecirculateLimit);
            fraRunOptionsGroundwater.Controls.Add(btnRecirculateLimit);
            fraRunOptionsGroundwater.Controls.Add(txtMaxActiveIterations);
            fraRunOptionsGroundwater.Controls.Add(btnSaltPrecipitationLimit);
            fraRunOptionsGroundwater.Controls.Add(txtSaltPrecipitationLimit);
            fraRunOptionsGroundwater.Controls.Add(btnMaxActiveIterations);
            fraRunOptionsGroundwater.Controls.Add(txtRecirculateLimit);
            fraRunOptionsGroundwater.Controls.Add(btnMinActiveIterations);
            fraRunOptionsGroundwater.Controls.Add(lblMinActiveIterationsUnits);
            fraRunOptionsGroundwater.Controls.Add(lblRecirculateLimitUnits);
            fraRunOptionsGroundwater.Controls.Add(lblMaxActiveIterationsUnits);
            fraRunOptionsGroundwater.Controls.Add(lblSaltPrecipitationLimitUnits);
            fraRunOptionsGroundwater.Location = new System.Drawing.Point(13, 39);
            fraRunOptionsGroundwater.Name = "fraRunOptionsGroundwater";
            fraRunOptionsGroundwater.Size = new System.Drawing.Size(731, 193);
            fraRunOptionsGroundwater.TabIndex = 4;
            fraRunOptionsGroundwater.TabStop = false;
            fraRunOptionsGroundwater.Text = "General";
            //
            // lblMinActiveIterations
            //
            lblMinActiveIterations.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblMinActiveIterations.Location = new System.Drawing.Point(6, 25);
            lblMinActiveIterations.Name = "lblMinActiveIterations";
            lblMinActiveIterations.Size = new System.Drawing.Size(208, 20);
            lblMinActiveIterations.TabIndex = 0;
            lblMinActiveIterations.Text = "Minimum Active Iteration:";
            lblMinActiveIterations.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblMaxActiveIterations
            //
            lblMaxActiveIterations.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblMaxActiveIterations.Location = new System.Drawing.Point(6, 52);
            lblMaxActiveIterations.Name = "lblMaxActiveIterations";
            lblMaxActiveIterations.Size = new System.Drawing.Size(208, 20);
            lblMaxActiveIterations.TabIndex = 0;
            lblMaxActiveIterations.Text = "Maximum Active Iteration:";
            lblMaxActiveIterations.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblSurfaceUnits
            //
            lblSurfaceUnits.AutoSize = true;
            lblSurfaceUnits.Location = new System.Drawing.Point(531, 162);
            lblSurfaceUnits.Name = "lblSurfaceUnits";
            lblSurfaceUnits.Size = new System.Drawing.Size(21, 13);
            lblSurfaceUnits.TabIndex = 0;
            lblSurfaceUnits.Text = "m²";
            //
            // btnDataExchange
            //
            btnDataExchange.Location = new System.Drawing.Point(531, 128);
            btnDataExchange.Name = "btnDataExchange";
            btnDataExchange.Size = new System.Drawing.Size(58, 23);
            btnDataExchange.TabIndex = 11;
            btnDataExchange.Text = "File Select";
            btnDataExchange.UseVisualStyleBackColor = true;
            btnDataExchange.Click += new System.EventHandler(RespSearchBtn_Click);
            //
            // txtSurfaceM2
            //
            txtSurfaceM2.Location = new System.Drawing.Point(426, 159);
            txtSurfaceM2.Name = "txtSurfaceM2";
            txtSurfaceM2.Size = new System.Drawing.Size(100, 20);
            txtSurfaceM2.TabIndex = 12;
            //
            // lblSaltPrecipitationLimit
            //
            lblSaltPrecipitationLimit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblSaltPrecipitationLimit.Location = new System.Drawing.Point(6, 79);
            lblSaltPrecipitationLimit.Name = "lblSaltPrecipitationLimit";
            lblSaltPrecipitationLimit.Size = new System.Drawing.Size(208, 20);
            lblSaltPrecipitationLimit.TabIndex = 0;
            lblSaltPrecipitationLimit.Text = "Salt Precipitation Limit (%):";
            lblSaltPrecipitationLimit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblSurfaceChangeNote
            //
            lblSurfaceChangeNote.Location = new System.Drawing.Point(60, 159);
            lblSurfaceChangeNote.Name = "lblSurfaceChangeNote";
            lblSurfaceChangeNote.Size = new System.Drawing.Size(365, 20);
            lblSurfaceChangeNote.TabIndex = 0;
            lblSurfaceChangeNote.Text = "If area is 0 m², the change is calculated relative to bulk groundwater area";
            lblSurfaceChangeNote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtFilePath
            //
            txtFilePath.Location = new System.Drawing.Point(179, 129);
            txtFilePath.Name = "txtFilePath";
            txtFilePath.Size = new System.Drawing.Size(347, 20);
            txtFilePath.TabIndex = 10;
            ttoQWRPEM.SetToolTip(txtFilePath, "A tolerance of 1E-7 is a good value.");
            txtFilePath.TextChanged += new System.EventHandler(controlValue_Changed);
            //
            // txtMinActiveIterations
            //
            txtMinActiveIterations.Location = new System.Drawing.Point(220, 25);
            txtMinActiveIterations.Name = "txtMinActiveIterations";
            txtMinActiveIterations.Size = new System.Drawing.Size(73, 20);
            txtMinActiveIterations.TabIndex = 1;
            //
            // chkGWNeverDry
            //
            chkGWNeverDry.Location = new System.Drawing.Point(6, 129);
            chkGWNeverDry.Name = "chkGWNeverDry";
            chkGWNeverDry.Size = new System.Drawing.Size(167, 20);
            chkGWNeverDry.TabIndex = 9;
            chkGWNeverDry.Text = "Groundwater Never Dry";
            chkGWNeverDry.UseVisualStyleBackColor = true;
            //
            // lblRecirculateLimit
            //
            lblRecirculateLimit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblRecirculateLimit.Location = new System.Drawing.Point(6, 106);
            lblRecirculateLimit.Name = "lblRecirculateLimit";
            lblRecirculateLimit.Size = new System.Drawing.Size(208, 20);
            lblRecirculateLimit.TabIndex = 0;
            lblRecirculateLimit.Text = "Recirculate Limit (m):";
            lblRecirculateLimit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // btnRecirculateLimit
            //
            btnRecirculateLimit.Location = new System.Drawing.Point(369, 104);
            btnRecirculateLimit.Name = "btnRecirculateLimit";
            btnRecirculateLimit.Size = new System.Drawing.Size(157, 23);
            btnRecirculateLimit.TabIndex = 8;
            btnRecirculateLimit.Text = "";
            btnRecirculateLimit.UseVisualStyleBackColor = true;
            btnRecirculateLimit.Click += new System.EventHandler(btnRecirculateLimit_Click);
            //
            // txtMaxActiveIterations
            //
            txtMaxActiveIterations.Location = new System.Drawing.Point(220, 52);
            txtMaxActiveIterations.Name = "txtMaxActiveIterations";
            txtMaxActiveIterations.Size = new System.Drawing.Size(73, 20);
            txtMaxActiveIterations.TabIndex = 3;
            //
            // btnSaltPrecipitationLimit
            //
            btnSaltPrecipitationLimit.Location = new System.Drawing.Point(369, 78);
            btnSaltPrecipitationLimit.Name = "btnSaltPrecipitationLimit";
            btnSaltPrecipitationLimit.Size = new System.Drawing.Size(157, 23);
            btnSaltPrecipitationLimit.TabIndex = 6;
            btnSaltPrecipitationLimit.Text = "";
            btnSaltPrecipitationLimit.UseVisualStyleBackColor = true;
            btnSaltPrecipitationLimit.Click += new System.EventHandler(btnSaltPrecipitationLimit_Click);
            //
            // txtSaltPrecipitationLimit
            //
            txtSaltPrecipitationLimit.Location = new System.Drawing.Point(220, 79);
            txtSaltPrecipitationLimit.Name = "txtSaltPrecipitationLimit";
            txtSaltPrecipitationLimit.Size = new System.Drawing.Size(73, 20);
            txtSaltPrecipitationLimit.TabIndex = 5;
            //
            // btnMaxActiveIterations
            //
            btnMaxActiveIterations.Location = new System.Drawing.Point(369, 51);
            btnMaxActiveIterations.Name = "btnMaxActiveIterations";
            btnMaxActiveIterations.Size = new System.Drawing.Size(157, 23);
            btnMaxActiveIterations.TabIndex = 4;
            btnMaxActiveIterations.Text = "";
            btnMaxActiveIterations.UseVisualStyleBackColor = true;
            btnMaxActiveIterations.Click += new System.EventHandler(btnMaxActiveIterations_Click);
            //
            // txtRecirculateLimit
            //
            txtRecirculateLimit.Location = new System.Drawing.Point(220, 106);
            txtRecirculateLimit.Name = "txtRecirculateLimit";
            txtRecirculateLimit.Size = new System.Drawing.Size(73, 20);
            txtRecirculateLimit.TabIndex = 7;
            //
            // btnMinActiveIterations
            //
            btnMinActiveIterations.Location = new System.Drawing.Point(369, 24);
            btnMinActiveIterations.Name = "btnMinActiveIterations";
            btnMinActiveIterations.Size = new System.Drawing.Size(157, 23);
            btnMinActiveIterations.TabIndex = 2;
            btnMinActiveIterations.Text = "";
            btnMinActiveIterations.UseVisualStyleBackColor = true;
            btnMinActiveIterations.Click += new System.EventHandler(btnMinActiveIterations_Click);
            //
            // lblMinActiveIterationsUnits
            //
            lblMinActiveIterationsUnits.AutoSize = true;
            lblMinActiveIterationsUnits.Location = new System.Drawing.Point(297, 29);
            lblMinActiveIterationsUnits.Name = "lblMinActiveIterationsUnits";
            lblMinActiveIterationsUnits.Size = new System.Drawing.Size(45, 13);
            lblMinActiveIterationsUnits.TabIndex = 0;
            lblMinActiveIterationsUnits.Text = "";
            //
            // lblRecirculateLimitUnits
            //
            lblRecirculateLimitUnits.AutoSize = true;
            lblRecirculateLimitUnits.Location = new System.Drawing.Point(297, 110);
            lblRecirculateLimitUnits.Name = "lblRecirculateLimitUnits";
            lblRecirculateLimitUnits.Size = new System.Drawing.Size(45, 13);
            lblRecirculateLimitUnits.TabIndex = 0;
            lblRecirculateLimitUnits.Text = "";
            //
            // lblMaxActiveIterationsUnits
            //
            lblMaxActiveIterationsUnits.AutoSize = true;
            lblMaxActiveIterationsUnits.Location = new System.Drawing.Point(297, 56);
            lblMaxActiveIterationsUnits.Name = "lblMaxActiveIterationsUnits";
            lblMaxActiveIterationsUnits.Size = new System.Drawing.Size(45, 13);
            lblMaxActiveIterationsUnits.TabIndex = 0;
            lblMaxActiveIterationsUnits.Text = "";
            //
            // lblSaltPrecipitationLimitUnits
            //
            lblSaltPrecipitationLimitUnits.AutoSize = true;
            lblSaltPrecipitationLimitUnits.Location = new System.Drawing.Point(297, 83);
            lblSaltPrecipitationLimitUnits.Name = "lblSaltPrecipitationLimitUnits";
            lblSaltPrecipitationLimitUnits.Size = new System.Drawing.Size(45, 13);
            lblSaltPrecipitationLimitUnits.TabIndex = 0;
            lblSaltPrecipitationLimitUnits.Text = "";
            //
            // grpGroundwaterEvap
            //
            grpGroundwaterEvap.Controls.Add(lblEvap3Units);
            grpGroundwaterEvap.Controls.Add(lblEvap3);
            grpGroundwaterEvap.Controls.Add(txtEvap3);
            grpGroundwaterEvap.Controls.Add(lblEvap2Units);
            grpGroundwaterEvap.Controls.Add(lblEvap2);
            grpGroundwaterEvap.Controls.Add(txtEvap2);
            grpGroundwaterEvap.Controls.Add(lblEvap1Units);
            grpGroundwaterEvap.Controls.Add(lblEvap1);
            grpGroundwaterEvap.Controls.Add(txtEvap1);
            grpGroundwaterEvap.Location = new System.Drawing.Point(13, 243);
            grpGroundwaterEvap.Name = "grpGroundwaterEvap";
            grpGroundwaterEvap.Size = new System.Drawing.Size(731, 60);
            grpGroundwaterEvap.TabIndex = 13;
            grpGroundwaterEvap.TabStop = false;
            grpGroundwaterEvap.Text = "";
            //
            // lblEvap3Units
            //
            lblEvap3Units.AutoSize = true;
            lblEvap3Units.Location = new System.Drawing.Point(675, 27);
            lblEvap3Units.Name = "lblEvap3Units";
            lblEvap3Units.Size = new System.Drawing.Size(38, 13);
            lblEvap3Units.TabIndex = 0;
            lblEvap3Units.Text = "";
            //
            // lblEvap3
            //
            lblEvap3.Location = new System.Drawing.Point(478, 23);
            lblEvap3.Name = "lblEvap3";
            lblEvap3.Size = new System.Drawing.Size(117, 20);
            lblEvap3.TabIndex = 0;
            lblEvap3.Text = "";
            lblEvap3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtEvap3
            //
            txtEvap3.Location = new System.Drawing.Point(598, 23);
            txtEvap3.Name = "txtEvap3";
            txtEvap3.Size = new System.Drawing.Size(73, 20);
            txtEvap3.TabIndex = 3;
            //
            // lblEvap2Units
            //
            lblEvap2Units.AutoSize = true;
            lblEvap2Units.Location = new System.Drawing.Point(422, 27);
            lblEvap2Units.Name = "lblEvap2Units";
            lblEvap2Units.Size = new System.Drawing.Size(38, 13);
            lblEvap2Units.TabIndex = 0;
            lblEvap2Units.Text = "";
            //
            // lblEvap2
            //
            lblEvap2.Location = new System.Drawing.Point(246, 23);
            lblEvap2.Name = "lblEvap2";
            lblEvap2.Size = new System.Drawing.Size(97, 20);
            lblEvap2.TabIndex = 0;
            lblEvap2.Text = "";
            lblEvap2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtEvap2
            //
            txtEvap2.Location = new System.Drawing.Point(346, 23);
            txtEvap2.Name = "txtEvap2";
            txtEvap2.Size = new System.Drawing.Size(73, 20);
            txtEvap2.TabIndex = 2;
            //
            // lblEvap1Units
            //
            lblEvap1Units.AutoSize = true;
            lblEvap1Units.Location = new System.Drawing.Point(195, 27);
            lblEvap1Units.Name = "lblEvap1Units";
            lblEvap1Units.Size = new System.Drawing.Size(38, 13);
            lblEvap1Units.TabIndex = 0;
            lblEvap1Units.Text = "";
            //
            // lblEvap1
            //
            lblEvap1.Location = new System.Drawing.Point(1, 23);
            lblEvap1.Name = "lblEvap1";
            lblEvap1.Size = new System.Drawing.Size(114, 20);
            lblEvap1.TabIndex = 0;
            lblEvap1.Text = "";
            lblEvap1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtEvap1
            //
            txtEvap1.Location = new System.Drawing.Point(118, 23);
            txtEvap1.Name = "txtEvap1";
            txtEvap1.Size = new System.Drawing.Size(73, 20);
            txtEvap1.TabIndex = 1;
            //
            // lblReservoirCount
            //
            lblReservoirCount.AutoSize = true;
            lblReservoirCount.Location = new System.Drawing.Point(535, 16);
            lblReservoirCount.Name = "lblReservoirCount";
            lblReservoirCount.Size = new System.Drawing.Size(35, 13);
            lblReservoirCount.TabIndex = 3;
            lblReservoirCount.Text = "";
            //
            // btnReservoirSearch
            //
            btnReservoirSearch.Location = new System.Drawing.Point(374, 12);
            btnReservoirSearch.Name = "btnReservoirSearch";
            btnReservoirSearch.Size = new System.Drawing.Size(157, 23);
            btnReservoirSearch.TabIndex = 2;
            btnReservoirSearch.Text = "";
            btnReservoirSearch.UseVisualStyleBackColor = true;
            btnReservoirSearch.Click += new System.EventHandler(btnReservoirSearch_Click);
            //
            // cboReservoir
            //
            cboReservoir.FormattingEnabled = true;
            cboReservoir.Location = new System.Drawing.Point(134, 12);
            cboReservoir.Name = "cboReservoir";
            cboReservoir.Size = new System.Drawing.Size(234, 21);
            cboReservoir.TabIndex = 1;
            cboReservoir.SelectedIndexChanged += new System.EventHandler(cboReservoir_SelectedIndexChanged);
            cboReservoir.SelectedValueChanged += new System.EventHandler(cboReservoir_SelectedValueChanged);
            //
            // lblReservoir
            //
            lblReservoir.Location = new System.Drawing.Point(10, 12);
            lblReservoir.Name = "lblReservoir";
            lblReservoir.Size = new System.Drawing.Size(122, 20);
            lblReservoir.TabIndex = 0;
            lblReservoir.Text = "";
            lblReservoir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // tabSystemOptions
            //
            tabSystemOptions.Controls.Add(fraConstituents);
            tabSystemOptions.Controls.Add(fraSystemMethod);
            tabSystemOptions.Controls.Add(fraSystemParams);
            tabSystemOptions.Controls.Add(fraInitializeModel);
            tabSystemOptions.Location = new System.Drawing.Point(4, 22);
            tabSystemOptions.Name = "tabSystemOptions";
            tabSystemOptions.Size = new System.Drawing.Size(803, 309);
            tabSystemOptions.TabIndex = 2;
            tabSystemOptions.Text = "System Options";
            tabSystemOptions.UseVisualStyleBackColor = true;
            //
            // fraConstituents
            //
            fraConstituents.Controls.Add(lblMaxIterations);
            fraConstituents.Controls.Add(txtChargeBalanceLimit);
            fraConstituents.Controls.Add(lblMaxWQIterations);
            fraConstituents.Controls.Add(txtMaxWQIterations);
            fraConstituents.Controls.Add(lblTitrationTolerance);
            fraConstituents.Controls.Add(txtTitrationTolerance);
            fraConstituents.Controls.Add(lblChargeBalance);
            fraConstituents.Controls.Add(lblTitrationValidation);
            fraConstituents.Controls.Add(lblIterationValidation);
            fraConstituents.Location = new System.Drawing.Point(8, 202);
            fraConstituents.Name = "fraConstituents";
            fraConstituents.Size = new System.Drawing.Size(371, 100);
            fraConstituents.TabIndex = 5;
            fraConstituents.TabStop = false;
            fraConstituents.Text = "Water Quality Validation";
            //
            // lblMaxIterations
            //
            lblMaxIterations.AutoSize = true;
            lblMaxIterations.Location = new System.Drawing.Point(313, 23);
            lblMaxIterations.Name = "lblMaxIterations";
            lblMaxIterations.Size = new System.Drawing.Size(48, 13);
            lblMaxIterations.TabIndex = 2;
            lblMaxIterations.Text = "Iteration";
            //
            // txtChargeBalanceLimit
            //
            txtChargeBalanceLimit.Location = new System.Drawing.Point(259, 71);
            txtChargeBalanceLimit.Name = "txtChargeBalanceLimit";
            txtChargeBalanceLimit.Size = new System.Drawing.Size(53, 20);
            txtChargeBalanceLimit.TabIndex = 3;
            //
            // lblMaxWQIterations
            //
            lblMaxWQIterations.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblMaxWQIterations.Location = new System.Drawing.Point(5, 19);
            lblMaxWQIterations.Name = "lblMaxWQIterations";
            lblMaxWQIterations.Size = new System.Drawing.Size(251, 20);
            lblMaxWQIterations.TabIndex = 1;
            lblMaxWQIterations.Text = "Iteration Count Permitted:";
            lblMaxWQIterations.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtMaxWQIterations
            //
            txtMaxWQIterations.Location = new System.Drawing.Point(259, 19);
            txtMaxWQIterations.Name = "txtMaxWQIterations";
            txtMaxWQIterations.Size = new System.Drawing.Size(53, 20);
            txtMaxWQIterations.TabIndex = 1;
            //
            // lblTitrationTolerance
            //
            lblTitrationTolerance.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblTitrationTolerance.Location = new System.Drawing.Point(35, 45);
            lblTitrationTolerance.Name = "lblTitrationTolerance";
            lblTitrationTolerance.Size = new System.Drawing.Size(221, 20);
            lblTitrationTolerance.TabIndex = 1;
            lblTitrationTolerance.Text = "TitrationTolerance (0.001 - 10):";
            lblTitrationTolerance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtTitrationTolerance
            //
            txtTitrationTolerance.Location = new System.Drawing.Point(259, 45);
            txtTitrationTolerance.Name = "txtTitrationTolerance";
            txtTitrationTolerance.Size = new System.Drawing.Size(53, 20);
            txtTitrationTolerance.TabIndex = 2;
            //
            // lblChargeBalance
            //
            lblChargeBalance.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblChargeBalance.Location = new System.Drawing.Point(34, 71);
            lblChargeBalance.Name = "lblChargeBalance";
            lblChargeBalance.Size = new System.Drawing.Size(222, 20);
            lblChargeBalance.TabIndex = 1;
            lblChargeBalance.Text = "Charge Balance Limit (0.001 - 10):";
            lblChargeBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblTitrationValidation
            //
            lblTitrationValidation.AutoSize = true;
            lblTitrationValidation.Location = new System.Drawing.Point(313, 75);
            lblTitrationValidation.Name = "lblTitrationValidation";
            lblTitrationValidation.Size = new System.Drawing.Size(48, 13);
            lblTitrationValidation.TabIndex = 1;
            lblTitrationValidation.Text = "Milligrams";
            //
            // lblIterationValidation
            //
            lblIterationValidation.AutoSize = true;
            lblIterationValidation.Location = new System.Drawing.Point(313, 49);
            lblIterationValidation.Name = "lblIterationValidation";
            lblIterationValidation.Size = new System.Drawing.Size(35, 13);
            lblIterationValidation.TabIndex = 1;
            lblIterationValidation.Text = "Milligrams";
            //
            // fraSystemMethod
            //
            fraSystemMethod.Controls.Add(optMethod3);
            fraSystemMethod.Controls.Add(optMethod2);
            fraSystemMethod.Controls.Add(optMethod1);
            fraSystemMethod.Controls.Add(txtMethodParam2);
            fraSystemMethod.Controls.Add(txtMethodParam1);
            fraSystemMethod.Controls.Add(lblMethodParam2Units);
            fraSystemMethod.Controls.Add(lblMethodParam1Units);
            fraSystemMethod.Controls.Add(lblMethodNote);
            fraSystemMethod.Controls.Add(lblMethodParam2);
            fraSystemMethod.Controls.Add(lblMethodParam1);
            fraSystemMethod.Location = new System.Drawing.Point(390, 193);
            fraSystemMethod.Name = "fraSystemMethod";
            fraSystemMethod.Size = new System.Drawing.Size(374, 100);
            fraSystemMethod.TabIndex = 6;
            fraSystemMethod.TabStop = false;
            fraSystemMethod.Text = "";
            //
            // optMethod3
            //
            optMethod3.AutoSize = true;
            optMethod3.Location = new System.Drawing.Point(182, 17);
            optMethod3.Name = "optMethod3";
            optMethod3.Size = new System.Drawing.Size(104, 17);
            optMethod3.TabIndex = 3;
            optMethod3.TabStop = true;
            optMethod3.Text = "";
            optMethod3.UseVisualStyleBackColor = true;
            optMethod3.CheckedChanged += new System.EventHandler(optMethod3_CheckedChanged);
            //
            // optMethod2
            //
            optMethod2.AutoSize = true;
            optMethod2.Location = new System.Drawing.Point(108, 17);
            optMethod2.Name = "optMethod2";
            optMethod2.Size = new System.Drawing.Size(71, 17);
            optMethod2.TabIndex = 2;
            optMethod2.TabStop = true;
            optMethod2.Text = "";
            optMethod2.UseVisualStyleBackColor = true;
            optMethod2.CheckedChanged += new System.EventHandler(optMethod2_CheckedChanged);
            //
            // optMethod1
            //
            optMethod1.AutoSize = true;
            optMethod1.Location = new System.Drawing.Point(10, 17);
            optMethod1.Name = "optMethod1";
            optMethod1.Size = new System.Drawing.Size(67, 17);
            optMethod1.TabIndex = 1;
            optMethod1.TabStop = true;
            optMethod1.Text = "";
            optMethod1.UseVisualStyleBackColor = true;
            optMethod1.CheckedChanged += new System.EventHandler(optMethod1_CheckedChanged);
            //
            // txtMethodParam2
            //
            txtMethodParam2.Location = new System.Drawing.Point(256, 69);
            txtMethodParam2.Name = "txtMethodParam2";
            txtMethodParam2.Size = new System.Drawing.Size(53, 20);
            txtMethodParam2.TabIndex = 5;
            //
            // txtMethodParam1
            //
            txtMethodParam1.Location = new System.Drawing.Point(256, 42);
            txtMethodParam1.Name = "txtMethodParam1";
            txtMethodParam1.Size = new System.Drawing.Size(53, 20);
            txtMethodParam1.TabIndex = 4;
            //
            // lblMethodParam2Units
            //
            lblMethodParam2Units.AutoSize = true;
            lblMethodParam2Units.Location = new System.Drawing.Point(314, 73);
            lblMethodParam2Units.Name = "lblMethodParam2Units";
            lblMethodParam2Units.Size = new System.Drawing.Size(48, 13);
            lblMethodParam2Units.TabIndex = 1;
            lblMethodParam2Units.Text = "";
            //
            // lblMethodParam1Units
            //
            lblMethodParam1Units.AutoSize = true;
            lblMethodParam1Units.Location = new System.Drawing.Point(314, 46);
            lblMethodParam1Units.Name = "lblMethodParam1Units";
            lblMethodParam1Units.Size = new System.Drawing.Size(51, 13);
            lblMethodParam1Units.TabIndex = 1;
            lblMethodParam1Units.Text = "";
            //
            // lblMethodNote
            //
            lblMethodNote.AutoSize = true;
            lblMethodNote.Location = new System.Drawing.Point(17, 237);
            lblMethodNote.Name = "lblMethodNote";
            lblMethodNote.Size = new System.Drawing.Size(0, 13);
            lblMethodNote.TabIndex = 1;
            //
            // lblMethodParam2
            //
            lblMethodParam2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblMethodParam2.Location = new System.Drawing.Point(2, 69);
            lblMethodParam2.Name = "lblMethodParam2";
            lblMethodParam2.Size = new System.Drawing.Size(252, 20);
            lblMethodParam2.TabIndex = 1;
            lblMethodParam2.Text = "";
            lblMethodParam2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblMethodParam1
            //
            lblMethodParam1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblMethodParam1.Location = new System.Drawing.Point(47, 42);
            lblMethodParam1.Name = "lblMethodParam1";
            lblMethodParam1.Size = new System.Drawing.Size(207, 20);
            lblMethodParam1.TabIndex = 1;
            lblMethodParam1.Text = "";
            lblMethodParam1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // fraSystemParams
            //
            fraSystemParams.Controls.Add(txtSystemParam3);
            fraSystemParams.Controls.Add(txtSystemParam2);
            fraSystemParams.Controls.Add(txtSystemParam1);
            fraSystemParams.Controls.Add(lblSystemParam3Units);
            fraSystemParams.Controls.Add(lblSystemParam2Units);
            fraSystemParams.Controls.Add(lblSystemParam1Units);
            fraSystemParams.Controls.Add(lblSystemParam3);
            fraSystemParams.Controls.Add(lblSystemParam2);
            fraSystemParams.Controls.Add(lblSystemParam1);
            fraSystemParams.Location = new System.Drawing.Point(390, 9);
            fraSystemParams.Name = "fraSystemParams";
            fraSystemParams.Size = new System.Drawing.Size(374, 108);
            fraSystemParams.TabIndex = 3;
            fraSystemParams.TabStop = false;
            fraSystemParams.Text = "";
            //
            // txtSystemParam3
            //
            txtSystemParam3.Location = new System.Drawing.Point(271, 72);
            txtSystemParam3.Name = "txtSystemParam3";
            txtSystemParam3.Size = new System.Drawing.Size(53, 20);
            txtSystemParam3.TabIndex = 3;
            //
            // txtSystemParam2
            //
            txtSystemParam2.Location = new System.Drawing.Point(271, 46);
            txtSystemParam2.Name = "txtSystemParam2";
            txtSystemParam2.Size = new System.Drawing.Size(53, 20);
            txtSystemParam2.TabIndex = 2;
            //
            // txtSystemParam1
            //
            txtSystemParam1.Location = new System.Drawing.Point(271, 20);
            txtSystemParam1.Name = "txtSystemParam1";
            txtSystemParam1.Size = new System.Drawing.Size(53, 20);
            txtSystemParam1.TabIndex = 1;
            //
            // lblSystemParam3Units
            //
            lblSystemParam3Units.AutoSize = true;
            lblSystemParam3Units.Location = new System.Drawing.Point(329, 76);
            lblSystemParam3Units.Name = "lblSystemParam3Units";
            lblSystemParam3Units.Size = new System.Drawing.Size(35, 13);
            lblSystemParam3Units.TabIndex = 1;
            lblSystemParam3Units.Text = "";
            //
            // lblSystemParam2Units
            //
            lblSystemParam2Units.AutoSize = true;
            lblSystemParam2Units.Location = new System.Drawing.Point(329, 50);
            lblSystemParam2Units.Name = "lblSystemParam2Units";
            lblSystemParam2Units.Size = new System.Drawing.Size(35, 13);
            lblSystemParam2Units.TabIndex = 1;
            lblSystemParam2Units.Text = "";
            //
            // lblSystemParam1Units
            //
            lblSystemParam1Units.AutoSize = true;
            lblSystemParam1Units.Location = new System.Drawing.Point(329, 24);
            lblSystemParam1Units.Name = "lblSystemParam1Units";
            lblSystemParam1Units.Size = new System.Drawing.Size(35, 13);
            lblSystemParam1Units.TabIndex = 1;
            lblSystemParam1Units.Text = "";
            //
            // lblSystemParam3
            //
            lblSystemParam3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblSystemParam3.Location = new System.Drawing.Point(7, 72);
            lblSystemParam3.Name = "lblSystemParam3";
            lblSystemParam3.Size = new System.Drawing.Size(262, 20);
            lblSystemParam3.TabIndex = 1;
            lblSystemParam3.Text = "";
            lblSystemParam3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblSystemParam2
            //
            lblSystemParam2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblSystemParam2.Location = new System.Drawing.Point(7, 46);
            lblSystemParam2.Name = "lblSystemParam2";
            lblSystemParam2.Size = new System.Drawing.Size(262, 20);
            lblSystemParam2.TabIndex = 1;
            lblSystemParam2.Text = "";
            lblSystemParam2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblSystemParam1
            //
            lblSystemParam1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblSystemParam1.Location = new System.Drawing.Point(6, 20);
            lblSystemParam1.Name = "lblSystemParam1";
            lblSystemParam1.Size = new System.Drawing.Size(263, 20);
            lblSystemParam1.TabIndex = 1;
            lblSystemParam1.Text = "";
            lblSystemParam1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // fraInitializeModel
            //
            fraInitializeModel.Controls.Add(txtInit6);
            fraInitializeModel.Controls.Add(txtInit5);
            fraInitializeModel.Controls.Add(txtInit4);
            fraInitializeModel.Controls.Add(txtInit3);
            fraInitializeModel.Controls.Add(txtInit2);
            fraInitializeModel.Controls.Add(txtInit1);
            fraInitializeModel.Controls.Add(lblInit6Units);
            fraInitializeModel.Controls.Add(lblInit4Units);
            fraInitializeModel.Controls.Add(lblInit3Units);
            fraInitializeModel.Controls.Add(lblInit1Units);
            fraInitializeModel.Controls.Add(lblInit6);
            fraInitializeModel.Controls.Add(lblInit5);
            fraInitializeModel.Controls.Add(lblInit4);
            fraInitializeModel.Controls.Add(lblInit3);
            fraInitializeModel.Controls.Add(lblInit2);
            fraInitializeModel.Controls.Add(lblInit1);
            fraInitializeModel.Location = new System.Drawing.Point(8, 9);
            fraInitializeModel.Name = "fraInitializeModel";
            fraInitializeModel.Size = new System.Drawing.Size(371, 187);
            fraInitializeModel.TabIndex = 2;
            fraInitializeModel.TabStop = false;
            fraInitializeModel.Text = "Initialize Model";
            //
            // txtInit6
            //
            txtInit6.Location = new System.Drawing.Point(259, 148);
            txtInit6.Name = "txtInit6";
            txtInit6.Size = new System.Drawing.Size(53, 20);
            txtInit6.TabIndex = 6;
            //
            // txtInit5
            //
            txtInit5.Location = new System.Drawing.Point(259, 122);
            txtInit5.Name = "txtInit5";
            txtInit5.Size = new System.Drawing.Size(53, 20);
            txtInit5.TabIndex = 5;
            //
            // txtInit4
            //
            txtInit4.Location = new System.Drawing.Point(259, 96);
            txtInit4.Name = "txtInit4";
            txtInit4.Size = new System.Drawing.Size(53, 20);
            txtInit4.TabIndex = 4;
            //
            // txtInit3
            //
            txtInit3.Location = new System.Drawing.Point(259, 70);
            txtInit3.Name = "txtInit3";
            txtInit3.Size = new System.Drawing.Size(53, 20);
            txtInit3.TabIndex = 3;
            //
            // txtInit2
            //
            txtInit2.Location = new System.Drawing.Point(259, 44);
            txtInit2.Name = "txtInit2";
            txtInit2.Size = new System.Drawing.Size(53, 20);
            txtInit2.TabIndex = 2;
            //
            // txtInit1
            //
            txtInit1.Location = new System.Drawing.Point(259, 18);
            txtInit1.Name = "txtInit1";
            txtInit1.Size = new System.Drawing.Size(53, 20);
            txtInit1.TabIndex = 1;
            //
            // lblInit6Units
            //
            lblInit6Units.AutoSize = true;
            lblInit6Units.Location = new System.Drawing.Point(313, 152);
            lblInit6Units.Name = "lblInit6Units";
            lblInit6Units.Size = new System.Drawing.Size(49, 13);
            lblInit6Units.TabIndex = 1;
            lblInit6Units.Text = "";
            //
            // lblInit4Units
            //
            lblInit4Units.AutoSize = true;
            lblInit4Units.Location = new System.Drawing.Point(313, 100);
            lblInit4Units.Name = "lblInit4Units";
            lblInit4Units.Size = new System.Drawing.Size(35, 13);
            lblInit4Units.TabIndex = 1;
            lblInit4Units.Text = "";
            //
            // lblInit3Units
            //
            lblInit3Units.AutoSize = true;
            lblInit3Units.Location = new System.Drawing.Point(313, 74);
            lblInit3Units.Name = "lblInit3Units";
            lblInit3Units.Size = new System.Drawing.Size(35, 13);
            lblInit3Units.TabIndex = 1;
            lblInit3Units.Text = "";
            //
            // lblInit1Units
            //
            lblInit1Units.AutoSize = true;
            lblInit1Units.Location = new System.Drawing.Point(313, 22);
            lblInit1Units.Name = "lblInit1Units";
            lblInit1Units.Size = new System.Drawing.Size(35, 13);
            lblInit1Units.TabIndex = 1;
            lblInit1Units.Text = "";
            //
            // lblInit6
            //
            lblInit6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblInit6.Location = new System.Drawing.Point(6, 152);
            lblInit6.Name = "lblInit6";
            lblInit6.Size = new System.Drawing.Size(250, 13);
            lblInit6.TabIndex = 1;
            lblInit6.Text = "";
            lblInit6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblInit5
            //
            lblInit5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblInit5.Location = new System.Drawing.Point(6, 126);
            lblInit5.Name = "lblInit5";
            lblInit5.Size = new System.Drawing.Size(250, 13);
            lblInit5.TabIndex = 1;
            lblInit5.Text = "";
            lblInit5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblInit4
            //
            lblInit4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblInit4.Location = new System.Drawing.Point(6, 100);
            lblInit4.Name = "lblInit4";
            lblInit4.Size = new System.Drawing.Size(250, 13);
            lblInit4.TabIndex = 1;
            lblInit4.Text = "";
            lblInit4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblInit3
            //
            lblInit3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblInit3.Location = new System.Drawing.Point(6, 74);
            lblInit3.Name = "lblInit3";
            lblInit3.Size = new System.Drawing.Size(250, 13);
            lblInit3.TabIndex = 1;
            lblInit3.Text = "";
            lblInit3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblInit2
            //
            lblInit2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblInit2.Location = new System.Drawing.Point(6, 48);
            lblInit2.Name = "lblInit2";
            lblInit2.Size = new System.Drawing.Size(250, 13);
            lblInit2.TabIndex = 1;
            lblInit2.Text = "";
            lblInit2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblInit1
            //
            lblInit1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblInit1.Location = new System.Drawing.Point(6, 18);
            lblInit1.Name = "lblInit1";
            lblInit1.Size = new System.Drawing.Size(250, 20);
            lblInit1.TabIndex = 1;
            lblInit1.Text = "";
            lblInit1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // tabTimestep
            //
            tabTimestep.Controls.Add(fraTimestepLimits);
            tabTimestep.Controls.Add(fraCalcTimestep);
            tabTimestep.Controls.Add(fraTimestepSettings);
            tabTimestep.Location = new System.Drawing.Point(4, 22);
            tabTimestep.Name = "tabTimestep";
            tabTimestep.Padding = new System.Windows.Forms.Padding(3);
            tabTimestep.Size = new System.Drawing.Size(803, 309);
            tabTimestep.TabIndex = 5;
            tabTimestep.Text = "";
            tabTimestep.UseVisualStyleBackColor = true;
            //
            // fraTimestepLimits
            //
            fraTimestepLimits.Controls.Add(txtTimestepLimit1);
            fraTimestepLimits.Controls.Add(txtTimestepLimit2);
            fraTimestepLimits.Controls.Add(lblTimestepLimit2);
            fraTimestepLimits.Controls.Add(lblTimestepLimit2Units);
            fraTimestepLimits.Controls.Add(lblTimestepLimit1Units);
            fraTimestepLimits.Controls.Add(lblTimestepLimit1);
            fraTimestepLimits.Location = new System.Drawing.Point(2, 175);
            fraTimestepLimits.Name = "fraTimestepLimits";
            fraTimestepLimits.Size = new System.Drawing.Size(404, 118);
            fraTimestepLimits.TabIndex = 12;
            fraTimestepLimits.TabStop = false;
            fraTimestepLimits.Text = "";
            //
            // txtTimestepLimit1
            //
            txtTimestepLimit1.Location = new System.Drawing.Point(292, 25);
            txtTimestepLimit1.Name = "txtTimestepLimit1";
            txtTimestepLimit1.Size = new System.Drawing.Size(53, 20);
            txtTimestepLimit1.TabIndex = 1;
            //
            // txtTimestepLimit2
            //
            txtTimestepLimit2.Location = new System.Drawing.Point(292, 55);
            txtTimestepLimit2.Name = "txtTimestepLimit2";
            txtTimestepLimit2.Size = new System.Drawing.Size(53, 20);
            txtTimestepLimit2.TabIndex = 2;
            //
            // lblTimestepLimit2
            //
            lblTimestepLimit2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblTimestepLimit2.Location = new System.Drawing.Point(4, 55);
            lblTimestepLimit2.Name = "lblTimestepLimit2";
            lblTimestepLimit2.Size = new System.Drawing.Size(285, 20);
            lblTimestepLimit2.TabIndex = 0;
            lblTimestepLimit2.Text = "";
            lblTimestepLimit2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblTimestepLimit2Units
            //
            lblTimestepLimit2Units.AutoSize = true;
            lblTimestepLimit2Units.Location = new System.Drawing.Point(350, 59);
            lblTimestepLimit2Units.Name = "lblTimestepLimit2Units";
            lblTimestepLimit2Units.Size = new System.Drawing.Size(48, 13);
            lblTimestepLimit2Units.TabIndex = 0;
            lblTimestepLimit2Units.Text = "";
            //
            // lblTimestepLimit1Units
            //
            lblTimestepLimit1Units.AutoSize = true;
            lblTimestepLimit1Units.Location = new System.Drawing.Point(350, 29);
            lblTimestepLimit1Units.Name = "lblTimestepLimit1Units";
            lblTimestepLimit1Units.Size = new System.Drawing.Size(49, 13);
            lblTimestepLimit1Units.TabIndex = 0;
            lblTimestepLimit1Units.Text = "";
            //
            // lblTimestepLimit1
            //
            lblTimestepLimit1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblTimestepLimit1.Location = new System.Drawing.Point(4, 25);
            lblTimestepLimit1.Name = "lblTimestepLimit1";
            lblTimestepLimit1.Size = new System.Drawing.Size(285, 20);
            lblTimestepLimit1.TabIndex = 0;
            lblTimestepLimit1.Text = "";
            lblTimestepLimit1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // fraCalcTimestep
            //
            fraCalcTimestep.Controls.Add(txtTimestep8);
            fraCalcTimestep.Controls.Add(txtTimestep4);
            fraCalcTimestep.Controls.Add(txtTimestep7);
            fraCalcTimestep.Controls.Add(txtTimestep3);
            fraCalcTimestep.Controls.Add(txtTimestep6);
            fraCalcTimestep.Controls.Add(txtTimestep2);
            fraCalcTimestep.Controls.Add(txtTimestep5);
            fraCalcTimestep.Controls.Add(txtTimestep1);
            fraCalcTimestep.Controls.Add(lblTimestep8);
            fraCalcTimestep.Controls.Add(lblTimestep8Units);
            fraCalcTimestep.Controls.Add(lblTimestep6Units);
            fraCalcTimestep.Controls.Add(lblTimestep5Units);
            fraCalcTimestep.Controls.Add(lblTimestep7Units);
            fraCalcTimestep.Controls.Add(lblTimestep4Units);
            fraCalcTimestep.Controls.Add(lblTimestep3Units);
            fraCalcTimestep.Controls.Add(lblTimestep2Units);
            fraCalcTimestep.Controls.Add(lblTimestep7);
            fraCalcTimestep.Controls.Add(lblTimestep6);
            fraCalcTimestep.Controls.Add(lblTimestep1Units);
            fraCalcTimestep.Controls.Add(lblTimestep4);
            fraCalcTimestep.Controls.Add(lblTimestep3);
            fraCalcTimestep.Controls.Add(lblTimestep2);
            fraCalcTimestep.Controls.Add(lblTimestep5);
            fraCalcTimestep.Controls.Add(lblTimestep1);
            fraCalcTimestep.Location = new System.Drawing.Point(412, 25);
            fraCalcTimestep.Name = "fraCalcTimestep";
            fraCalcTimestep.Size = new System.Drawing.Size(376, 268);
            fraCalcTimestep.TabIndex = 13;
            fraCalcTimestep.TabStop = false;
            fraCalcTimestep.Text = "Iterative Timestep Calculation";
            //
            // txtTimestep8
            //
            txtTimestep8.Location = new System.Drawing.Point(258, 221);
            txtTimestep8.Name = "txtTimestep8";
            txtTimestep8.Size = new System.Drawing.Size(53, 20);
            txtTimestep8.TabIndex = 8;
            //
            // txtTimestep4
            //
            txtTimestep4.Location = new System.Drawing.Point(258, 107);
            txtTimestep4.Name = "txtTimestep4";
            txtTimestep4.Size = new System.Drawing.Size(53, 20);
            txtTimestep4.TabIndex = 4;
            //
            // txtTimestep7
            //
            txtTimestep7.Location = new System.Drawing.Point(258, 193);
            txtTimestep7.Name = "txtTimestep7";
            txtTimestep7.Size = new System.Drawing.Size(53, 20);
            txtTimestep7.TabIndex = 7;
            //
            // txtTimestep3
            //
            txtTimestep3.Location = new System.Drawing.Point(258, 79);
            txtTimestep3.Name = "txtTimestep3";
            txtTimestep3.Size = new System.Drawing.Size(53, 20);
            txtTimestep3.TabIndex = 3;
            //
            // txtTimestep6
            //
            txtTimestep6.Location = new System.Drawing.Point(258, 164);
            txtTimestep6.Name = "txtTimestep6";
            txtTimestep6.Size = new System.Drawing.Size(53, 20);
            txtTimestep6.TabIndex = 6;
            //
            // txtTimestep2
            //
            txtTimestep2.Location = new System.Drawing.Point(258, 50);
            txtTimestep2.Name = "txtTimestep2";
            txtTimestep2.Size = new System.Drawing.Size(53, 20);
            txtTimestep2.TabIndex = 2;
            //
            // txtTimestep5
            //
            txtTimestep5.Location = new System.Drawing.Point(258, 136);
            txtTimestep5.Name = "txtTimestep5";
            txtTimestep5.Size = new System.Drawing.Size(53, 20);
            txtTimestep5.TabIndex = 5;
            //
            // txtTimestep1
            //
            txtTimestep1.Location = new System.Drawing.Point(258, 22);
            txtTimestep1.Name = "txtTimestep1";
            txtTimestep1.Size = new System.Drawing.Size(53, 20);
            txtTimestep1.TabIndex = 1;
            //
            // lblTimestep8
            //
            lblTimestep8.Location = new System.Drawing.Point(15, 221);
            lblTimestep8.Name = "lblTimestep8";
            lblTimestep8.Size = new System.Drawing.Size(240, 20);
            lblTimestep8.TabIndex = 0;
            lblTimestep8.Text = "Permit adaptive stepping within timestep:";
            lblTimestep8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblTimestep8Units
            //
            lblTimestep8Units.AutoSize = true;
            lblTimestep8Units.Location = new System.Drawing.Point(316, 225);
            lblTimestep8Units.Name = "lblTimestep8Units";
            lblTimestep8Units.Size = new System.Drawing.Size(50, 13);
            lblTimestep8Units.TabIndex = 0;
            lblTimestep8Units.Text = "";
            //
            // lblTimestep6Units
            //
            lblTimestep6Units.AutoSize = true;
            lblTimestep6Units.Location = new System.Drawing.Point(316, 168);
            lblTimestep6Units.Name = "lblTimestep6Units";
            lblTimestep6Units.Size = new System.Drawing.Size(55, 13);
            lblTimestep6Units.TabIndex = 0;
            lblTimestep6Units.Text = "";
            //
            // lblTimestep5Units
            //
            lblTimestep5Units.AutoSize = true;
            lblTimestep5Units.Location = new System.Drawing.Point(316, 140);
            lblTimestep5Units.Name = "lblTimestep5Units";
            lblTimestep5Units.Size = new System.Drawing.Size(50, 13);
            lblTimestep5Units.TabIndex = 0;
            lblTimestep5Units.Text = "";
            //
            // lblTimestep7Units
            //
            lblTimestep7Units.AutoSize = true;
            lblTimestep7Units.Location = new System.Drawing.Point(316, 197);
            lblTimestep7Units.Name = "lblTimestep7Units";
            lblTimestep7Units.Size = new System.Drawing.Size(51, 13);
            lblTimestep7Units.TabIndex = 0;
            lblTimestep7Units.Text = "";
            lblTimestep7Units.Click += new System.EventHandler(lblTimestep7Units_Click);
            //
            // lblTimestep4Units
            //
            lblTimestep4Units.AutoSize = true;
            lblTimestep4Units.Location = new System.Drawing.Point(316, 111);
            lblTimestep4Units.Name = "lblTimestep4Units";
            lblTimestep4Units.Size = new System.Drawing.Size(51, 13);
            lblTimestep4Units.TabIndex = 0;
            lblTimestep4Units.Text = "";
            //
            // lblTimestep3Units
            //
            lblTimestep3Units.AutoSize = true;
            lblTimestep3Units.Location = new System.Drawing.Point(316, 83);
            lblTimestep3Units.Name = "lblTimestep3Units";
            lblTimestep3Units.Size = new System.Drawing.Size(50, 13);
            lblTimestep3Units.TabIndex = 0;
            lblTimestep3Units.Text = "";
            //
            // lblTimestep2Units
            //
            lblTimestep2Units.AutoSize = true;
            lblTimestep2Units.Location = new System.Drawing.Point(316, 54);
            lblTimestep2Units.Name = "lblTimestep2Units";
            lblTimestep2Units.Size = new System.Drawing.Size(51, 13);
            lblTimestep2Units.TabIndex = 0;
            lblTimestep2Units.Text = "";
            //
            // lblTimestep7
            //
            lblTimestep7.Location = new System.Drawing.Point(31, 193);
            lblTimestep7.Name = "lblTimestep7";
            lblTimestep7.Size = new System.Drawing.Size(224, 20);
            lblTimestep7.TabIndex = 0;
            lblTimestep7.Text = "";
            lblTimestep7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblTimestep6
            //
            lblTimestep6.Location = new System.Drawing.Point(35, 164);
            lblTimestep6.Name = "lblTimestep6";
            lblTimestep6.Size = new System.Drawing.Size(220, 20);
            lblTimestep6.TabIndex = 0;
            lblTimestep6.Text = "";
            lblTimestep6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblTimestep1Units
            //
            lblTimestep1Units.AutoSize = true;
            lblTimestep1Units.Location = new System.Drawing.Point(316, 26);
            lblTimestep1Units.Name = "lblTimestep1Units";
            lblTimestep1Units.Size = new System.Drawing.Size(55, 13);
            lblTimestep1Units.TabIndex = 0;
            lblTimestep1Units.Text = "";
            //
            // lblTimestep4
            //
            lblTimestep4.Location = new System.Drawing.Point(22, 107);
            lblTimestep4.Name = "lblTimestep4";
            lblTimestep4.Size = new System.Drawing.Size(233, 20);
            lblTimestep4.TabIndex = 0;
            lblTimestep4.Text = "";
            lblTimestep4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblTimestep3
            //
            lblTimestep3.Location = new System.Drawing.Point(4, 79);
            lblTimestep3.Name = "lblTimestep3";
            lblTimestep3.Size = new System.Drawing.Size(251, 20);
            lblTimestep3.TabIndex = 0;
            lblTimestep3.Text = "";
            lblTimestep3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblTimestep2
            //
            lblTimestep2.Location = new System.Drawing.Point(17, 50);
            lblTimestep2.Name = "lblTimestep2";
            lblTimestep2.Size = new System.Drawing.Size(238, 20);
            lblTimestep2.TabIndex = 0;
            lblTimestep2.Text = "";
            lblTimestep2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblTimestep5
            //
            lblTimestep5.Location = new System.Drawing.Point(6, 136);
            lblTimestep5.Name = "lblTimestep5";
            lblTimestep5.Size = new System.Drawing.Size(249, 20);
            lblTimestep5.TabIndex = 0;
            lblTimestep5.Text = "";
            lblTimestep5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblTimestep1
            //
            lblTimestep1.Location = new System.Drawing.Point(21, 22);
            lblTimestep1.Name = "lblTimestep1";
            lblTimestep1.Size = new System.Drawing.Size(234, 20);
            lblTimestep1.TabIndex = 0;
            lblTimestep1.Text = "";
            lblTimestep1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // fraTimestepSettings
            //
            fraTimestepSettings.Controls.Add(txtTimestepSetting4);
            fraTimestepSettings.Controls.Add(txtTimestepSetting3);
            fraTimestepSettings.Controls.Add(txtTimestepSetting2);
            fraTimestepSettings.Controls.Add(txtTimestepSetting1);
            fraTimestepSettings.Controls.Add(lblTimestepSetting4Units);
            fraTimestepSettings.Controls.Add(lblTimestepSetting3Units);
            fraTimestepSettings.Controls.Add(lblTimestepSetting2Units);
            fraTimestepSettings.Controls.Add(lblTimestepSetting1Units);
            fraTimestepSettings.Controls.Add(lblTimestepSetting4);
            fraTimestepSettings.Controls.Add(lblTimestepSetting3);
            fraTimestepSettings.Controls.Add(lblTimestepSetting2);
            fraTimestepSettings.Controls.Add(lblTimestepSetting1);
            fraTimestepSettings.Location = new System.Drawing.Point(2, 25);
            fraTimestepSettings.Name = "fraTimestepSettings";
            fraTimestepSettings.Size = new System.Drawing.Size(404, 144);
            fraTimestepSettings.TabIndex = 11;
            fraTimestepSettings.TabStop = false;
            fraTimestepSettings.Text = "";
            //
            // txtTimestepSetting4
            //
            txtTimestepSetting4.Location = new System.Drawing.Point(292, 109);
            txtTimestepSetting4.Name = "txtTimestepSetting4";
            txtTimestepSetting4.Size = new System.Drawing.Size(53, 20);
            txtTimestepSetting4.TabIndex = 4;
            //
            // txtTimestepSetting3
            //
            txtTimestepSetting3.Location = new System.Drawing.Point(292, 81);
            txtTimestepSetting3.Name = "txtTimestepSetting3";
            txtTimestepSetting3.Size = new System.Drawing.Size(53, 20);
            txtTimestepSetting3.TabIndex = 3;
            //
            // txtTimestepSetting2
            //
            txtTimestepSetting2.Location = new System.Drawing.Point(292, 52);
            txtTimestepSetting2.Name = "txtTimestepSetting2";
            txtTimestepSetting2.Size = new System.Drawing.Size(53, 20);
            txtTimestepSetting2.TabIndex = 2;
            //
            // txtTimestepSetting1
            //
            txtTimestepSetting1.Location = new System.Drawing.Point(292, 24);
            txtTimestepSetting1.Name = "txtTimestepSetting1";
            txtTimestepSetting1.Size = new System.Drawing.Size(53, 20);
            txtTimestepSetting1.TabIndex = 1;
            //
            // lblTimestepSetting4Units
            //
            lblTimestepSetting4Units.AutoSize = true;
            lblTimestepSetting4Units.Location = new System.Drawing.Point(349, 113);
            lblTimestepSetting4Units.Name = "lblTimestepSetting4Units";
            lblTimestepSetting4Units.Size = new System.Drawing.Size(48, 13);
            lblTimestepSetting4Units.TabIndex = 0;
            lblTimestepSetting4Units.Text = "";
            //
            // lblTimestepSetting3Units
            //
            lblTimestepSetting3Units.AutoSize = true;
            lblTimestepSetting3Units.Location = new System.Drawing.Point(349, 85);
            lblTimestepSetting3Units.Name = "lblTimestepSetting3Units";
            lblTimestepSetting3Units.Size = new System.Drawing.Size(48, 13);
            lblTimestepSetting3Units.TabIndex = 0;
            lblTimestepSetting3Units.Text = "";
            //
            // lblTimestepSetting2Units
            //
            lblTimestepSetting2Units.AutoSize = true;
            lblTimestepSetting2Units.Location = new System.Drawing.Point(349, 56);
            lblTimestepSetting2Units.Name = "lblTimestepSetting2Units";
            lblTimestepSetting2Units.Size = new System.Drawing.Size(49, 13);
            lblTimestepSetting2Units.TabIndex = 0;
            lblTimestepSetting2Units.Text = "";
            //
            // lblTimestepSetting1Units
            //
            lblTimestepSetting1Units.AutoSize = true;
            lblTimestepSetting1Units.Location = new System.Drawing.Point(349, 28);
            lblTimestepSetting1Units.Name = "lblTimestepSetting1Units";
            lblTimestepSetting1Units.Size = new System.Drawing.Size(49, 13);
            lblTimestepSetting1Units.TabIndex = 0;
            lblTimestepSetting1Units.Text = "";
            //
            // lblTimestepSetting4
            //
            lblTimestepSetting4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblTimestepSetting4.Location = new System.Drawing.Point(7, 109);
            lblTimestepSetting4.Name = "lblTimestepSetting4";
            lblTimestepSetting4.Size = new System.Drawing.Size(282, 20);
            lblTimestepSetting4.TabIndex = 0;
            lblTimestepSetting4.Text = "";
            lblTimestepSetting4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblTimestepSetting3
            //
            lblTimestepSetting3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblTimestepSetting3.Location = new System.Drawing.Point(7, 81);
            lblTimestepSetting3.Name = "lblTimestepSetting3";
            lblTimestepSetting3.Size = new System.Drawing.Size(282, 20);
            lblTimestepSetting3.TabIndex = 0;
            lblTimestepSetting3.Text = "";
            lblTimestepSetting3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblTimestepSetting2
            //
            lblTimestepSetting2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblTimestepSetting2.Location = new System.Drawing.Point(7, 52);
            lblTimestepSetting2.Name = "lblTimestepSetting2";
            lblTimestepSetting2.Size = new System.Drawing.Size(282, 20);
            lblTimestepSetting2.TabIndex = 0;
            lblTimestepSetting2.Text = "";
            lblTimestepSetting2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblTimestepSetting1
            //
            lblTimestepSetting1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblTimestepSetting1.Location = new System.Drawing.Point(7, 24);
            lblTimestepSetting1.Name = "lblTimestepSetting1";
            lblTimestepSetting1.Size = new System.Drawing.Size(282, 20);
            lblTimestepSetting1.TabIndex = 0;
            lblTimestepSetting1.Text = "";
            lblTimestepSetting1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // tabParametersA
            //
            tabParametersA.Controls.Add(fraParamsA3);
            tabParametersA.Controls.Add(fraParamsA2);
            tabParametersA.Controls.Add(fraParamsA1);
            tabParametersA.Location = new System.Drawing.Point(4, 22);
            tabParametersA.Name = "tabParametersA";
            tabParametersA.Size = new System.Drawing.Size(803, 309);
            tabParametersA.TabIndex = 3;
            tabParametersA.Text = "";
            tabParametersA.UseVisualStyleBackColor = true;
            //
            // fraParamsA3
            //
            fraParamsA3.Controls.Add(txtParamA3_4);
            fraParamsA3.Controls.Add(txtParamA3_3);
            fraParamsA3.Controls.Add(txtParamA3_2);
            fraParamsA3.Controls.Add(txtParamA3_1);
            fraParamsA3.Controls.Add(lblParamA3_2Units);
            fraParamsA3.Controls.Add(lblParamA3_1Units);
            fraParamsA3.Controls.Add(lblParamA3_4);
            fraParamsA3.Controls.Add(lblParamA3_3);
            fraParamsA3.Controls.Add(lblParamA3_2);
            fraParamsA3.Controls.Add(lblParamA3_1);
            fraParamsA3.Location = new System.Drawing.Point(392, 164);
            fraParamsA3.Name = "fraParamsA3";
            fraParamsA3.Size = new System.Drawing.Size(390, 133);
            fraParamsA3.TabIndex = 7;
            fraParamsA3.TabStop = false;
            fraParamsA3.Text = "";
            //
            // txtParamA3_4
            //
            txtParamA3_4.Location = new System.Drawing.Point(293, 104);
            txtParamA3_4.Name = "txtParamA3_4";
            txtParamA3_4.Size = new System.Drawing.Size(53, 20);
            txtParamA3_4.TabIndex = 4;
            //
            // txtParamA3_3
            //
            txtParamA3_3.Location = new System.Drawing.Point(293, 77);
            txtParamA3_3.Name = "txtParamA3_3";
            txtParamA3_3.Size = new System.Drawing.Size(53, 20);
            txtParamA3_3.TabIndex = 3;
            //
            // txtParamA3_2
            //
            txtParamA3_2.Location = new System.Drawing.Point(293, 50);
            txtParamA3_2.Name = "txtParamA3_2";
            txtParamA3_2.Size = new System.Drawing.Size(53, 20);
            txtParamA3_2.TabIndex = 2;
            //
            // txtParamA3_1
            //
            txtParamA3_1.Location = new System.Drawing.Point(293, 23);
            txtParamA3_1.Name = "txtParamA3_1";
            txtParamA3_1.Size = new System.Drawing.Size(53, 20);
            txtParamA3_1.TabIndex = 1;
            //
            // lblParamA3_2Units
            //
            lblParamA3_2Units.AutoSize = true;
            lblParamA3_2Units.Location = new System.Drawing.Point(351, 54);
            lblParamA3_2Units.Name = "lblParamA3_2Units";
            lblParamA3_2Units.Size = new System.Drawing.Size(24, 13);
            lblParamA3_2Units.TabIndex = 1;
            lblParamA3_2Units.Text = "";
            //
            // lblParamA3_1Units
            //
            lblParamA3_1Units.AutoSize = true;
            lblParamA3_1Units.Location = new System.Drawing.Point(351, 27);
            lblParamA3_1Units.Name = "lblParamA3_1Units";
            lblParamA3_1Units.Size = new System.Drawing.Size(24, 13);
            lblParamA3_1Units.TabIndex = 1;
            lblParamA3_1Units.Text = "";
            //
            // lblParamA3_4
            //
            lblParamA3_4.Location = new System.Drawing.Point(3, 104);
            lblParamA3_4.Name = "lblParamA3_4";
            lblParamA3_4.Size = new System.Drawing.Size(288, 20);
            lblParamA3_4.TabIndex = 1;
            lblParamA3_4.Text = "";
            lblParamA3_4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamA3_3
            //
            lblParamA3_3.Location = new System.Drawing.Point(3, 77);
            lblParamA3_3.Name = "lblParamA3_3";
            lblParamA3_3.Size = new System.Drawing.Size(288, 20);
            lblParamA3_3.TabIndex = 1;
            lblParamA3_3.Text = "";
            lblParamA3_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamA3_2
            //
            lblParamA3_2.Location = new System.Drawing.Point(3, 50);
            lblParamA3_2.Name = "lblParamA3_2";
            lblParamA3_2.Size = new System.Drawing.Size(288, 20);
            lblParamA3_2.TabIndex = 1;
            lblParamA3_2.Text = "";
            lblParamA3_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamA3_1
            //
            lblParamA3_1.Location = new System.Drawing.Point(3, 23);
            lblParamA3_1.Name = "lblParamA3_1";
            lblParamA3_1.Size = new System.Drawing.Size(288, 20);
            lblParamA3_1.TabIndex = 1;
            lblParamA3_1.Text = "";
            lblParamA3_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // fraParamsA2
            //
            fraParamsA2.Controls.Add(txtParamA2_4);
            fraParamsA2.Controls.Add(txtParamA2_3);
            fraParamsA2.Controls.Add(txtParamA2_2);
            fraParamsA2.Controls.Add(txtParamA2_1);
            fraParamsA2.Controls.Add(lblParamA2_2Units);
            fraParamsA2.Controls.Add(lblParamA2_1Units);
            fraParamsA2.Controls.Add(lblParamA2_4);
            fraParamsA2.Controls.Add(lblParamA2_3);
            fraParamsA2.Controls.Add(lblParamA2_2);
            fraParamsA2.Controls.Add(lblParamA2_1);
            fraParamsA2.Location = new System.Drawing.Point(392, 14);
            fraParamsA2.Name = "fraParamsA2";
            fraParamsA2.Size = new System.Drawing.Size(390, 144);
            fraParamsA2.TabIndex = 6;
            fraParamsA2.TabStop = false;
            fraParamsA2.Text = "";
            //
            // txtParamA2_4
            //
            txtParamA2_4.Location = new System.Drawing.Point(293, 113);
            txtParamA2_4.Name = "txtParamA2_4";
            txtParamA2_4.Size = new System.Drawing.Size(53, 20);
            txtParamA2_4.TabIndex = 4;
            //
            // txtParamA2_3
            //
            txtParamA2_3.Location = new System.Drawing.Point(293, 86);
            txtParamA2_3.Name = "txtParamA2_3";
            txtParamA2_3.Size = new System.Drawing.Size(53, 20);
            txtParamA2_3.TabIndex = 3;
            //
            // txtParamA2_2
            //
            txtParamA2_2.Location = new System.Drawing.Point(293, 59);
            txtParamA2_2.Name = "txtParamA2_2";
            txtParamA2_2.Size = new System.Drawing.Size(53, 20);
            txtParamA2_2.TabIndex = 2;
            //
            // txtParamA2_1
            //
            txtParamA2_1.Location = new System.Drawing.Point(293, 32);
            txtParamA2_1.Name = "txtParamA2_1";
            txtParamA2_1.Size = new System.Drawing.Size(53, 20);
            txtParamA2_1.TabIndex = 1;
            //
            // lblParamA2_2Units
            //
            lblParamA2_2Units.AutoSize = true;
            lblParamA2_2Units.Location = new System.Drawing.Point(351, 63);
            lblParamA2_2Units.Name = "lblParamA2_2Units";
            lblParamA2_2Units.Size = new System.Drawing.Size(24, 13);
            lblParamA2_2Units.TabIndex = 1;
            lblParamA2_2Units.Text = "";
            //
            // lblParamA2_1Units
            //
            lblParamA2_1Units.AutoSize = true;
            lblParamA2_1Units.Location = new System.Drawing.Point(351, 36);
            lblParamA2_1Units.Name = "lblParamA2_1Units";
            lblParamA2_1Units.Size = new System.Drawing.Size(24, 13);
            lblParamA2_1Units.TabIndex = 1;
            lblParamA2_1Units.Text = "";
            //
            // lblParamA2_4
            //
            lblParamA2_4.Location = new System.Drawing.Point(3, 113);
            lblParamA2_4.Name = "lblParamA2_4";
            lblParamA2_4.Size = new System.Drawing.Size(288, 20);
            lblParamA2_4.TabIndex = 1;
            lblParamA2_4.Text = "";
            lblParamA2_4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamA2_3
            //
            lblParamA2_3.Location = new System.Drawing.Point(3, 86);
            lblParamA2_3.Name = "lblParamA2_3";
            lblParamA2_3.Size = new System.Drawing.Size(288, 20);
            lblParamA2_3.TabIndex = 1;
            lblParamA2_3.Text = "";
            lblParamA2_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamA2_2
            //
            lblParamA2_2.Location = new System.Drawing.Point(3, 59);
            lblParamA2_2.Name = "lblParamA2_2";
            lblParamA2_2.Size = new System.Drawing.Size(288, 20);
            lblParamA2_2.TabIndex = 1;
            lblParamA2_2.Text = "";
            lblParamA2_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamA2_1
            //
            lblParamA2_1.Location = new System.Drawing.Point(3, 32);
            lblParamA2_1.Name = "lblParamA2_1";
            lblParamA2_1.Size = new System.Drawing.Size(288, 20);
            lblParamA2_1.TabIndex = 1;
            lblParamA2_1.Text = "";
            lblParamA2_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // fraParamsA1
            //
            fraParamsA1.Controls.Add(txtParamA1_4);
            fraParamsA1.Controls.Add(txtParamA1_3);
            fraParamsA1.Controls.Add(txtParamA1_2);
            fraParamsA1.Controls.Add(txtParamA1_1);
            fraParamsA1.Controls.Add(lblParamA1_2Units);
            fraParamsA1.Controls.Add(lblParamA1_1Units);
            fraParamsA1.Controls.Add(lblParamA1_4);
            fraParamsA1.Controls.Add(lblParamA1_3);
            fraParamsA1.Controls.Add(lblParamA1_2);
            fraParamsA1.Controls.Add(lblParamA1_1);
            fraParamsA1.Location = new System.Drawing.Point(3, 14);
            fraParamsA1.Name = "fraParamsA1";
            fraParamsA1.Size = new System.Drawing.Size(383, 144);
            fraParamsA1.TabIndex = 5;
            fraParamsA1.TabStop = false;
            fraParamsA1.Text = "";
            //
            // txtParamA1_4
            //
            txtParamA1_4.Location = new System.Drawing.Point(292, 110);
            txtParamA1_4.Name = "txtParamA1_4";
            txtParamA1_4.Size = new System.Drawing.Size(53, 20);
            txtParamA1_4.TabIndex = 4;
            //
            // txtParamA1_3
            //
            txtParamA1_3.Location = new System.Drawing.Point(292, 83);
            txtParamA1_3.Name = "txtParamA1_3";
            txtParamA1_3.Size = new System.Drawing.Size(53, 20);
            txtParamA1_3.TabIndex = 3;
            //
            // txtParamA1_2
            //
            txtParamA1_2.Location = new System.Drawing.Point(292, 56);
            txtParamA1_2.Name = "txtParamA1_2";
            txtParamA1_2.Size = new System.Drawing.Size(53, 20);
            txtParamA1_2.TabIndex = 2;
            //
            // txtParamA1_1
            //
            txtParamA1_1.Location = new System.Drawing.Point(292, 25);
            txtParamA1_1.Name = "txtParamA1_1";
            txtParamA1_1.Size = new System.Drawing.Size(53, 20);
            txtParamA1_1.TabIndex = 1;
            //
            // lblParamA1_2Units
            //
            lblParamA1_2Units.AutoSize = true;
            lblParamA1_2Units.Location = new System.Drawing.Point(350, 60);
            lblParamA1_2Units.Name = "lblParamA1_2Units";
            lblParamA1_2Units.Size = new System.Drawing.Size(24, 13);
            lblParamA1_2Units.TabIndex = 0;
            lblParamA1_2Units.Text = "";
            //
            // lblParamA1_1Units
            //
            lblParamA1_1Units.AutoSize = true;
            lblParamA1_1Units.Location = new System.Drawing.Point(350, 29);
            lblParamA1_1Units.Name = "lblParamA1_1Units";
            lblParamA1_1Units.Size = new System.Drawing.Size(24, 13);
            lblParamA1_1Units.TabIndex = 0;
            lblParamA1_1Units.Text = "";
            //
            // lblParamA1_4
            //
            lblParamA1_4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamA1_4.Location = new System.Drawing.Point(2, 110);
            lblParamA1_4.Name = "lblParamA1_4";
            lblParamA1_4.Size = new System.Drawing.Size(288, 20);
            lblParamA1_4.TabIndex = 0;
            lblParamA1_4.Text = "";
            lblParamA1_4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamA1_3
            //
            lblParamA1_3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamA1_3.Location = new System.Drawing.Point(2, 83);
            lblParamA1_3.Name = "lblParamA1_3";
            lblParamA1_3.Size = new System.Drawing.Size(288, 20);
            lblParamA1_3.TabIndex = 0;
            lblParamA1_3.Text = "";
            lblParamA1_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamA1_2
            //
            lblParamA1_2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamA1_2.Location = new System.Drawing.Point(2, 56);
            lblParamA1_2.Name = "lblParamA1_2";
            lblParamA1_2.Size = new System.Drawing.Size(288, 20);
            lblParamA1_2.TabIndex = 0;
            lblParamA1_2.Text = "";
            lblParamA1_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamA1_1
            //
            lblParamA1_1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamA1_1.Location = new System.Drawing.Point(2, 25);
            lblParamA1_1.Name = "lblParamA1_1";
            lblParamA1_1.Size = new System.Drawing.Size(288, 20);
            lblParamA1_1.TabIndex = 0;
            lblParamA1_1.Text = "";
            lblParamA1_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // tabParametersB
            //
            tabParametersB.Controls.Add(fraParamsB3);
            tabParametersB.Controls.Add(fraParamsB4);
            tabParametersB.Controls.Add(fraParamsB2);
            tabParametersB.Controls.Add(fraParamsB1);
            tabParametersB.Location = new System.Drawing.Point(4, 22);
            tabParametersB.Name = "tabParametersB";
            tabParametersB.Size = new System.Drawing.Size(803, 309);
            tabParametersB.TabIndex = 4;
            tabParametersB.Text = "";
            tabParametersB.UseVisualStyleBackColor = true;
            //
            // fraParamsB3
            //
            fraParamsB3.Controls.Add(txtParamB3_3);
            fraParamsB3.Controls.Add(txtParamB3_1);
            fraParamsB3.Controls.Add(txtParamB3_2);
            fraParamsB3.Controls.Add(lblParamB3_3Units);
            fraParamsB3.Controls.Add(lblParamB3_2);
            fraParamsB3.Controls.Add(lblParamB3_2Units);
            fraParamsB3.Controls.Add(lblParamB3_1Units);
            fraParamsB3.Controls.Add(lblParamB3_3);
            fraParamsB3.Controls.Add(lblParamB3_1);
            fraParamsB3.Location = new System.Drawing.Point(8, 150);
            fraParamsB3.Name = "fraParamsB3";
            fraParamsB3.Size = new System.Drawing.Size(397, 134);
            fraParamsB3.TabIndex = 10;
            fraParamsB3.TabStop = false;
            fraParamsB3.Text = "";
            //
            // txtParamB3_3
            //
            txtParamB3_3.Location = new System.Drawing.Point(266, 75);
            txtParamB3_3.Name = "txtParamB3_3";
            txtParamB3_3.Size = new System.Drawing.Size(53, 20);
            txtParamB3_3.TabIndex = 3;
            //
            // txtParamB3_1
            //
            txtParamB3_1.Location = new System.Drawing.Point(266, 19);
            txtParamB3_1.Name = "txtParamB3_1";
            txtParamB3_1.Size = new System.Drawing.Size(53, 20);
            txtParamB3_1.TabIndex = 1;
            //
            // txtParamB3_2
            //
            txtParamB3_2.Location = new System.Drawing.Point(266, 47);
            txtParamB3_2.Name = "txtParamB3_2";
            txtParamB3_2.Size = new System.Drawing.Size(53, 20);
            txtParamB3_2.TabIndex = 2;
            //
            // lblParamB3_3Units
            //
            lblParamB3_3Units.AutoSize = true;
            lblParamB3_3Units.Location = new System.Drawing.Point(322, 79);
            lblParamB3_3Units.Name = "lblParamB3_3Units";
            lblParamB3_3Units.Size = new System.Drawing.Size(48, 13);
            lblParamB3_3Units.TabIndex = 1;
            lblParamB3_3Units.Text = "";
            //
            // lblParamB3_2
            //
            lblParamB3_2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB3_2.Location = new System.Drawing.Point(6, 47);
            lblParamB3_2.Name = "lblParamB3_2";
            lblParamB3_2.Size = new System.Drawing.Size(260, 20);
            lblParamB3_2.TabIndex = 1;
            lblParamB3_2.Text = "";
            lblParamB3_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblParamB3_2.Click += new System.EventHandler(lblParamB3_2_Click);
            //
            // lblParamB3_2Units
            //
            lblParamB3_2Units.AutoSize = true;
            lblParamB3_2Units.Location = new System.Drawing.Point(323, 51);
            lblParamB3_2Units.Name = "lblParamB3_2Units";
            lblParamB3_2Units.Size = new System.Drawing.Size(53, 13);
            lblParamB3_2Units.TabIndex = 1;
            lblParamB3_2Units.Text = "";
            //
            // lblParamB3_1Units
            //
            lblParamB3_1Units.AutoSize = true;
            lblParamB3_1Units.Location = new System.Drawing.Point(323, 23);
            lblParamB3_1Units.Name = "lblParamB3_1Units";
            lblParamB3_1Units.Size = new System.Drawing.Size(60, 13);
            lblParamB3_1Units.TabIndex = 1;
            lblParamB3_1Units.Text = "";
            //
            // lblParamB3_3
            //
            lblParamB3_3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB3_3.Location = new System.Drawing.Point(6, 75);
            lblParamB3_3.Name = "lblParamB3_3";
            lblParamB3_3.Size = new System.Drawing.Size(260, 20);
            lblParamB3_3.TabIndex = 1;
            lblParamB3_3.Text = "";
            lblParamB3_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamB3_1
            //
            lblParamB3_1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB3_1.Location = new System.Drawing.Point(6, 19);
            lblParamB3_1.Name = "lblParamB3_1";
            lblParamB3_1.Size = new System.Drawing.Size(260, 20);
            lblParamB3_1.TabIndex = 1;
            lblParamB3_1.Text = "";
            lblParamB3_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblParamB3_1.Click += new System.EventHandler(lblParamB3_1_Click);
            //
            // fraParamsB4
            //
            fraParamsB4.Controls.Add(txtParamB4_4);
            fraParamsB4.Controls.Add(txtParamB4_3);
            fraParamsB4.Controls.Add(txtParamB4_2);
            fraParamsB4.Controls.Add(txtParamB4_1);
            fraParamsB4.Controls.Add(lblParamB4_2Units);
            fraParamsB4.Controls.Add(lblParamB4_1Units);
            fraParamsB4.Controls.Add(lblParamB4_4);
            fraParamsB4.Controls.Add(lblParamB4_3);
            fraParamsB4.Controls.Add(lblParamB4_2);
            fraParamsB4.Controls.Add(lblParamB4_1);
            fraParamsB4.Location = new System.Drawing.Point(411, 150);
            fraParamsB4.Name = "fraParamsB4";
            fraParamsB4.Size = new System.Drawing.Size(389, 134);
            fraParamsB4.TabIndex = 11;
            fraParamsB4.TabStop = false;
            fraParamsB4.Text = "";
            //
            // txtParamB4_4
            //
            txtParamB4_4.Location = new System.Drawing.Point(300, 102);
            txtParamB4_4.Name = "txtParamB4_4";
            txtParamB4_4.Size = new System.Drawing.Size(53, 20);
            txtParamB4_4.TabIndex = 4;
            //
            // txtParamB4_3
            //
            txtParamB4_3.Location = new System.Drawing.Point(300, 76);
            txtParamB4_3.Name = "txtParamB4_3";
            txtParamB4_3.Size = new System.Drawing.Size(53, 20);
            txtParamB4_3.TabIndex = 3;
            //
            // txtParamB4_2
            //
            txtParamB4_2.Location = new System.Drawing.Point(300, 48);
            txtParamB4_2.Name = "txtParamB4_2";
            txtParamB4_2.Size = new System.Drawing.Size(53, 20);
            txtParamB4_2.TabIndex = 2;
            //
            // txtParamB4_1
            //
            txtParamB4_1.Location = new System.Drawing.Point(300, 20);
            txtParamB4_1.Name = "txtParamB4_1";
            txtParamB4_1.Size = new System.Drawing.Size(53, 20);
            txtParamB4_1.TabIndex = 1;
            //
            // lblParamB4_2Units
            //
            lblParamB4_2Units.AutoSize = true;
            lblParamB4_2Units.Location = new System.Drawing.Point(358, 52);
            lblParamB4_2Units.Name = "lblParamB4_2Units";
            lblParamB4_2Units.Size = new System.Drawing.Size(24, 13);
            lblParamB4_2Units.TabIndex = 1;
            lblParamB4_2Units.Text = "";
            //
            // lblParamB4_1Units
            //
            lblParamB4_1Units.AutoSize = true;
            lblParamB4_1Units.Location = new System.Drawing.Point(358, 24);
            lblParamB4_1Units.Name = "lblParamB4_1Units";
            lblParamB4_1Units.Size = new System.Drawing.Size(24, 13);
            lblParamB4_1Units.TabIndex = 1;
            lblParamB4_1Units.Text = "";
            //
            // lblParamB4_4
            //
            lblParamB4_4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB4_4.Location = new System.Drawing.Point(20, 102);
            lblParamB4_4.Name = "lblParamB4_4";
            lblParamB4_4.Size = new System.Drawing.Size(278, 20);
            lblParamB4_4.TabIndex = 1;
            lblParamB4_4.Text = "";
            lblParamB4_4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamB4_3
            //
            lblParamB4_3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB4_3.Location = new System.Drawing.Point(20, 76);
            lblParamB4_3.Name = "lblParamB4_3";
            lblParamB4_3.Size = new System.Drawing.Size(278, 20);
            lblParamB4_3.TabIndex = 1;
            lblParamB4_3.Text = "";
            lblParamB4_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamB4_2
            //
            lblParamB4_2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB4_2.Location = new System.Drawing.Point(3, 48);
            lblParamB4_2.Name = "lblParamB4_2";
            lblParamB4_2.Size = new System.Drawing.Size(295, 20);
            lblParamB4_2.TabIndex = 1;
            lblParamB4_2.Text = "";
            lblParamB4_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamB4_1
            //
            lblParamB4_1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB4_1.Location = new System.Drawing.Point(3, 20);
            lblParamB4_1.Name = "lblParamB4_1";
            lblParamB4_1.Size = new System.Drawing.Size(295, 20);
            lblParamB4_1.TabIndex = 1;
            lblParamB4_1.Text = "";
            lblParamB4_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // fraParamsB2
            //
            fraParamsB2.Controls.Add(txtParamB2_4);
            fraParamsB2.Controls.Add(txtParamB2_3);
            fraParamsB2.Controls.Add(txtParamB2_2);
            fraParamsB2.Controls.Add(txtParamB2_1);
            fraParamsB2.Controls.Add(lblParamB2_2Units);
            fraParamsB2.Controls.Add(lblParamB2_1Units);
            fraParamsB2.Controls.Add(lblParamB2_4);
            fraParamsB2.Controls.Add(lblParamB2_3);
            fraParamsB2.Controls.Add(lblParamB2_2);
            fraParamsB2.Controls.Add(lblParamB2_1);
            fraParamsB2.Location = new System.Drawing.Point(411, 14);
            fraParamsB2.Name = "fraParamsB2";
            fraParamsB2.Size = new System.Drawing.Size(389, 130);
            fraParamsB2.TabIndex = 9;
            fraParamsB2.TabStop = false;
            fraParamsB2.Text = "";
            //
            // txtParamB2_4
            //
            txtParamB2_4.Location = new System.Drawing.Point(300, 100);
            txtParamB2_4.Name = "txtParamB2_4";
            txtParamB2_4.Size = new System.Drawing.Size(53, 20);
            txtParamB2_4.TabIndex = 4;
            //
            // txtParamB2_3
            //
            txtParamB2_3.Location = new System.Drawing.Point(300, 73);
            txtParamB2_3.Name = "txtParamB2_3";
            txtParamB2_3.Size = new System.Drawing.Size(53, 20);
            txtParamB2_3.TabIndex = 3;
            //
            // txtParamB2_2
            //
            txtParamB2_2.Location = new System.Drawing.Point(300, 46);
            txtParamB2_2.Name = "txtParamB2_2";
            txtParamB2_2.Size = new System.Drawing.Size(53, 20);
            txtParamB2_2.TabIndex = 2;
            //
            // txtParamB2_1
            //
            txtParamB2_1.Location = new System.Drawing.Point(300, 19);
            txtParamB2_1.Name = "txtParamB2_1";
            txtParamB2_1.Size = new System.Drawing.Size(53, 20);
            txtParamB2_1.TabIndex = 1;
            //
            // lblParamB2_2Units
            //
            lblParamB2_2Units.AutoSize = true;
            lblParamB2_2Units.Location = new System.Drawing.Point(358, 50);
            lblParamB2_2Units.Name = "lblParamB2_2Units";
            lblParamB2_2Units.Size = new System.Drawing.Size(24, 13);
            lblParamB2_2Units.TabIndex = 1;
            lblParamB2_2Units.Text = "";
            //
            // lblParamB2_1Units
            //
            lblParamB2_1Units.AutoSize = true;
            lblParamB2_1Units.Location = new System.Drawing.Point(358, 23);
            lblParamB2_1Units.Name = "lblParamB2_1Units";
            lblParamB2_1Units.Size = new System.Drawing.Size(24, 13);
            lblParamB2_1Units.TabIndex = 1;
            lblParamB2_1Units.Text = "";
            //
            // lblParamB2_4
            //
            lblParamB2_4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB2_4.Location = new System.Drawing.Point(20, 100);
            lblParamB2_4.Name = "lblParamB2_4";
            lblParamB2_4.Size = new System.Drawing.Size(278, 20);
            lblParamB2_4.TabIndex = 1;
            lblParamB2_4.Text = "";
            lblParamB2_4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamB2_3
            //
            lblParamB2_3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB2_3.Location = new System.Drawing.Point(20, 73);
            lblParamB2_3.Name = "lblParamB2_3";
            lblParamB2_3.Size = new System.Drawing.Size(278, 20);
            lblParamB2_3.TabIndex = 1;
            lblParamB2_3.Text = "";
            lblParamB2_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamB2_2
            //
            lblParamB2_2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB2_2.Location = new System.Drawing.Point(3, 47);
            lblParamB2_2.Name = "lblParamB2_2";
            lblParamB2_2.Size = new System.Drawing.Size(295, 20);
            lblParamB2_2.TabIndex = 1;
            lblParamB2_2.Text = "";
            lblParamB2_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblParamB2_1
            //
            lblParamB2_1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB2_1.Location = new System.Drawing.Point(3, 19);
            lblParamB2_1.Name = "lblParamB2_1";
            lblParamB2_1.Size = new System.Drawing.Size(295, 20);
            lblParamB2_1.TabIndex = 1;
            lblParamB2_1.Text = "";
            lblParamB2_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // fraParamsB1
            //
            fraParamsB1.Controls.Add(txtParamB1_4);
            fraParamsB1.Controls.Add(txtParamB1_3);
            fraParamsB1.Controls.Add(txtParamB1_2);
            fraParamsB1.Controls.Add(txtParamB1_1);
            fraParamsB1.Controls.Add(lblParamB1_4Units);
            fraParamsB1.Controls.Add(lblParamB1_3Units);
            fraParamsB1.Controls.Add(lblParamB1_2Units);
            fraParamsB1.Controls.Add(lblParamB1_1Units);
            fraParamsB1.Controls.Add(lblParamB1_4);
            fraParamsB1.Controls.Add(lblParamB1_3);
            fraParamsB1.Controls.Add(lblParamB1_2);
            fraParamsB1.Controls.Add(lblParamB1_1);
            fraParamsB1.Location = new System.Drawing.Point(8, 14);
            fraParamsB1.Name = "fraParamsB1";
            fraParamsB1.Size = new System.Drawing.Size(397, 130);
            fraParamsB1.TabIndex = 8;
            fraParamsB1.TabStop = false;
            fraParamsB1.Text = "";
            //
            // txtParamB1_4
            //
            txtParamB1_4.Location = new System.Drawing.Point(266, 99);
            txtParamB1_4.Name = "txtParamB1_4";
            txtParamB1_4.Size = new System.Drawing.Size(53, 20);
            txtParamB1_4.TabIndex = 4;
            //
            // txtParamB1_3
            //
            txtParamB1_3.Location = new System.Drawing.Point(266, 72);
            txtParamB1_3.Name = "txtParamB1_3";
            txtParamB1_3.Size = new System.Drawing.Size(53, 20);
            txtParamB1_3.TabIndex = 3;
            //
            // txtParamB1_2
            //
            txtParamB1_2.Location = new System.Drawing.Point(266, 45);
            txtParamB1_2.Name = "txtParamB1_2";
            txtParamB1_2.Size = new System.Drawing.Size(53, 20);
            txtParamB1_2.TabIndex = 2;
            //
            // txtParamB1_1
            //
            txtParamB1_1.Location = new System.Drawing.Point(266, 18);
            txtParamB1_1.Name = "txtParamB1_1";
            txtParamB1_1.Size = new System.Drawing.Size(53, 20);
            txtParamB1_1.TabIndex = 1;
            //
            // lblParamB1_4Units
            //
            lblParamB1_4Units.AutoSize = true;
            lblParamB1_4Units.Location = new System.Drawing.Point(324, 103);
            lblParamB1_4Units.Name = "lblParamB1_4Units";
            lblParamB1_4Units.Size = new System.Drawing.Size(49, 13);
            lblParamB1_4Units.TabIndex = 1;
            lblParamB1_4Units.Text = "";
            //
            // lblParamB1_3Units
            //
            lblParamB1_3Units.AutoSize = true;
            lblParamB1_3Units.Location = new System.Drawing.Point(325, 76);
            lblParamB1_3Units.Name = "lblParamB1_3Units";
            lblParamB1_3Units.Size = new System.Drawing.Size(35, 13);
            lblParamB1_3Units.TabIndex = 1;
            lblParamB1_3Units.Text = "";
            //
            // lblParamB1_2Units
            //
            lblParamB1_2Units.AutoSize = true;
            lblParamB1_2Units.Location = new System.Drawing.Point(325, 49);
            lblParamB1_2Units.Name = "lblParamB1_2Units";
            lblParamB1_2Units.Size = new System.Drawing.Size(35, 13);
            lblParamB1_2Units.TabIndex = 1;
            lblParamB1_2Units.Text = "";
            //
            // lblParamB1_1Units
            //
            lblParamB1_1Units.AutoSize = true;
            lblParamB1_1Units.Location = new System.Drawing.Point(325, 22);
            lblParamB1_1Units.Name = "lblParamB1_1Units";
            lblParamB1_1Units.Size = new System.Drawing.Size(35, 13);
            lblParamB1_1Units.TabIndex = 1;
            lblParamB1_1Units.Text = "";
            //
            // lblParamB1_4
            //
            lblParamB1_4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB1_4.Location = new System.Drawing.Point(6, 99);
            lblParamB1_4.Name = "lblParamB1_4";
            lblParamB1_4.Size = new System.Drawing.Size(260, 20);
            lblParamB1_4.TabIndex = 1;
            lblParamB1_4.Text = "";
            lblParamB1_4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblParamB1_4.Click += new System.EventHandler(lblParamB1_4_Click);
            //
            // lblParamB1_3
            //
            lblParamB1_3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB1_3.Location = new System.Drawing.Point(6, 72);
            lblParamB1_3.Name = "lblParamB1_3";
            lblParamB1_3.Size = new System.Drawing.Size(260, 20);
            lblParamB1_3.TabIndex = 0;
            lblParamB1_3.Text = "";
            lblParamB1_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblParamB1_3.Click += new System.EventHandler(lblParamB1_3_Click);
            //
            // lblParamB1_2
            //
            lblParamB1_2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB1_2.Location = new System.Drawing.Point(6, 45);
            lblParamB1_2.Name = "lblParamB1_2";
            lblParamB1_2.Size = new System.Drawing.Size(260, 20);
            lblParamB1_2.TabIndex = 0;
            lblParamB1_2.Text = "";
            lblParamB1_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblParamB1_2.Click += new System.EventHandler(lblParamB1_2_Click);
            //
            // lblParamB1_1
            //
            lblParamB1_1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblParamB1_1.Location = new System.Drawing.Point(6, 18);
            lblParamB1_1.Name = "lblParamB1_1";
            lblParamB1_1.Size = new System.Drawing.Size(260, 20);
            lblParamB1_1.TabIndex = 0;
            lblParamB1_1.Text = "";
            lblParamB1_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblParamB1_1.Click += new System.EventHandler(lblParamB1_1_Click);
            //
            // btnClose
            //
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(714, 377);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 39;
            btnClose.Text = "&Close";
            btnClose.UseVisualStyleBackColor = true;
            //
            // btnRun
            //
            btnRun.Location = new System.Drawing.Point(620, 377);
            btnRun.Name = "btnRun";
            btnRun.Size = new System.Drawing.Size(75, 23);
            btnRun.TabIndex = 38;
            btnRun.Text = "Save";
            btnRun.UseVisualStyleBackColor = true;
            btnRun.Click += new System.EventHandler(RunBtn_Click);
            //
            // error_provider
            //
            error_provider.ContainerControl = this;
            //
            // frmWQRPEM
            //
            AcceptButton = btnRun;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(815, 409);
            Controls.Add(btnClose);
            Controls.Add(btnRun);
            Controls.Add(tabWQRPEM);
            Controls.Add(txtConfigFile);
            Controls.Add(txtProjectName);
            Controls.Add(lblConfiguration);
            Controls.Add(lblProjectName);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            HelpButton = true;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmWQRPEM";
            Tag = "177";
            Text = "Water Quality";
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(Form_HelpButtonClicked);
            HelpRequested += new System.Windows.Forms.HelpEventHandler(frmWQRPEM_HelpRequested);
            tabWQRPEM.ResumeLayout(false);
            tabRunOptions.ResumeLayout(false);
            fraThreadCount.ResumeLayout(false);
            fraThreadCount.PerformLayout();
            fraHydrodynamics.ResumeLayout(false);
            fraHydrodynamics.PerformLayout();
            fraBarrierKineticsGroundwater.ResumeLayout(false);
            fraBarrierKineticsGroundwater.PerformLayout();
            fraKBWaterColumn.ResumeLayout(false);
            fraKBWaterColumn.PerformLayout();
            fraRunOptions.ResumeLayout(false);
            fraRunOptions.PerformLayout();
            tabGroundwater.ResumeLayout(false);
            tabGroundwater.PerformLayout();
            fraRunOptionsGroundwater.ResumeLayout(false);
            fraRunOptionsGroundwater.PerformLayout();
            grpGroundwaterEvap.ResumeLayout(false);
            grpGroundwaterEvap.PerformLayout();
            tabSystemOptions.ResumeLayout(false);
            fraConstituents.ResumeLayout(false);
            fraConstituents.PerformLayout();
            fraSystemMethod.ResumeLayout(false);
            fraSystemMethod.PerformLayout();
            fraSystemParams.ResumeLayout(false);
            fraSystemParams.PerformLayout();
            fraInitializeModel.ResumeLayout(false);
            fraInitializeModel.PerformLayout();
            tabTimestep.ResumeLayout(false);
            fraTimestepLimits.ResumeLayout(false);
            fraTimestepLimits.PerformLayout();
            fraCalcTimestep.ResumeLayout(false);
            fraCalcTimestep.PerformLayout();
            fraTimestepSettings.ResumeLayout(false);
            fraTimestepSettings.PerformLayout();
            tabParametersA.ResumeLayout(false);
            fraParamsA3.ResumeLayout(false);
            fraParamsA3.PerformLayout();
            fraParamsA2.ResumeLayout(false);
            fraParamsA2.PerformLayout();
            fraParamsA1.ResumeLayout(false);
            fraParamsA1.PerformLayout();
            tabParametersB.ResumeLayout(false);
            fraParamsB3.ResumeLayout(false);
            fraParamsB3.PerformLayout();
            fraParamsB4.ResumeLayout(false);
            fraParamsB4.PerformLayout();
            fraParamsB2.ResumeLayout(false);
            fraParamsB2.PerformLayout();
            fraParamsB1.ResumeLayout(false);
            fraParamsB1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)error_provider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
